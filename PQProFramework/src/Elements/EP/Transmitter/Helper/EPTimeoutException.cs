/*
 * An exception that carries a message and, optionally, the exception that caused it.
 */
using System;

namespace PQProFramework.Elements.EP.Transmitter.Helper
{
    [Serializable()]
    public class EPTimeoutException : Exception
    {
        public EPTimeoutException(string TheMessage) : base(TheMessage)
        {
        }

        /// <summary>
        /// Keeps the underlying exception as InnerException.
        /// </summary>
        public EPTimeoutException(string TheMessage, Exception TheInnerException) : base(TheMessage, TheInnerException)
        {
        }
    }
}
