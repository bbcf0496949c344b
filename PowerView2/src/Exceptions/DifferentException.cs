/*
 * An exception type with only a default and a message constructor and no added state.
 */
using System;

namespace PowerView2.Exceptions
{
    public class DifferentException : Exception
    {
        public DifferentException() : base() { }

        public DifferentException(string message) : base(message) { }
    }
}
