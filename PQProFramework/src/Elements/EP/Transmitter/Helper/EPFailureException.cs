/*
 * An exception that carries only a message supplied by the caller.
 */
using System;

namespace PQProFramework.Elements.EP.Transmitter.Helper
{
    [Serializable()]
    public class EPFailureException : Exception
    {
        public EPFailureException(string TheMessage) : base(TheMessage)
        {
        }
    }
}
