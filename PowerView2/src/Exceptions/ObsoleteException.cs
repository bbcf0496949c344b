/*
 * Plain exception type with default and message constructors and no extra data.
 */
using System;

namespace PowerView2.Exceptions
{
    public class ObsoleteException : Exception
    {
        public ObsoleteException() : base() { }

        public ObsoleteException(string message) : base(message) { }
    }
}
