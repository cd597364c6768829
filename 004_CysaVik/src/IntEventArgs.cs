/*
 * Event data carrying one integer, assigned through Value after construction.
 */
using System;

namespace CysaVik
{
    public class IntEventArgs : EventArgs
    {
        private int value;

        public IntEventArgs() { }

        public int Value
        {
            get { return this.value; }
            set { this.value = value; }
        }
    }
}
