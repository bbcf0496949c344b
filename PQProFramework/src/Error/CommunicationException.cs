/*
 * Exception type for communication failures, with the four usual constructors, including the
 * serialization one, each passing its arguments straight to Exception.
 */
using System;
using System.Runtime.Serialization;

namespace PQProFramework.Error {
    public class CommunicationException : Exception {
        #region Constructor
        public CommunicationException() {
        }
        public CommunicationException(String TheMessage) : base(TheMessage) {
        }
        public CommunicationException(SerializationInfo TheInfo, StreamingContext TheContext) : base(TheInfo, TheContext) {
        }
        public CommunicationException(String TheMessage, Exception TheInnerException) : base(TheMessage, TheInnerException) {
        }
        #endregion
    }
}
