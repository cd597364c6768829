/*
 * Event data carrying a single settable Active flag.
 */
using System;

namespace CysaVik
{
  public class TaskActiveEventArgs : EventArgs
  {
    bool _Active;
    public bool Active { get { return _Active; } set { _Active = value; } }
  }
}
