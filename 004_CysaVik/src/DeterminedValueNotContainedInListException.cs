/*
 * Defines an exception type with the three standard constructors: no arguments, a message, and a
 * message with an inner exception.
 */
using System;

namespace CysaVik
{
    public class DeterminedValueNotContainedInListException : Exception
    {
        public DeterminedValueNotContainedInListException() { }

        public DeterminedValueNotContainedInListException(string message) : base(message) { }

        public DeterminedValueNotContainedInListException(string message, Exception inner) : base(message, inner) { }
    }
}
