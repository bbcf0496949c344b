/*
 * An exception that carries an EPERRNumber and builds its message from it.
 */
using System;

namespace PQProFramework.Elements.EP.Transmitter.Helper
{
    [Serializable()]
    public class EPException : Exception
    {
        private readonly EPERRNumber _ERRNumber;
        public EPERRNumber ERRNumber
        {
            get
            {
                return _ERRNumber;
            }
        }

        public EPException(EPERRNumber TheERRNumber) : base(CreateMessage(TheERRNumber))
        {
            _ERRNumber = TheERRNumber;
        }

        /// <summary>
        /// Static because it runs as an argument to the base constructor, before the instance
        /// exists; the number is formatted with its ToString.
        /// </summary>
        private static string CreateMessage(EPERRNumber TheERRNumber)
        {
            return string.Format("An error with code '{0}' has occurred.", TheERRNumber);
        }
    }
}
