/*
 * Event data carrying one string; LManager4's OnFileRead passes the license key text in Key.
 */
using System;

namespace Decryption.Version4
{
    public class StringEventArgs : EventArgs
    {
        private string _Key;

        public string Key
        {
            get
            {
                return _Key;
            }
            set
            {
                _Key = value;
            }
        }
    }
}
