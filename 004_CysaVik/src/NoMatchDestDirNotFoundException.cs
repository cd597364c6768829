using System;

namespace CysaVik
{
    /// <summary>
    /// This exception will be thrown if the folder which is defined as archive destination folder could not be found.
    /// </summary>
    public class NoMatchDestDirNotFoundException : Exception
    {
        public NoMatchDestDirNotFoundException()
        {
        }

        public NoMatchDestDirNotFoundException(string message) : base(message)
        {
        }

        public NoMatchDestDirNotFoundException(string message, Exception inner) : base(message, inner)
        {
        }
    }
}
