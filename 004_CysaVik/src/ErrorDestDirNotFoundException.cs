/*
 * Thrown when a required destination folder is missing and the configured status is Error; the
 * constructors only forward to Exception.
 */
using System;

namespace CysaVik
{
    public class ErrorDestDirNotFoundException : Exception
    {
        public ErrorDestDirNotFoundException()
        { }

        public ErrorDestDirNotFoundException(string message) : base(message)
        { }

        public ErrorDestDirNotFoundException(string message, Exception inner) : base(message, inner)
        { }
    }
}
