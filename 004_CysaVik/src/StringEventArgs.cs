/*
 * Event arguments carrying one settable string value to event handlers.
 */
using System;

namespace CysaVik
{
	public class StringEventArgs : EventArgs
	{
		private string _myValue;
		public string Value
		{
			get
			{
				return _myValue;
			}
			set
			{
				_myValue = value;
			}
		}
	}
}
