/*
 * Read-only event data that wraps a single received command response. The response is set once in
 * the constructor and exposed only through a getter.
 */
using System;
using PQProFramework.Communication.Responses.Base;

namespace PQProFramework.EventArgument {
    public class ReceivedCommandResponseEventArgs : EventArgs {
        #region Properties
        private CommandResponse _CommandResponse;

        public CommandResponse CommandResponse {
            get {
                return (this._CommandResponse);
            }
        }
        #endregion

        #region Constructor
        public ReceivedCommandResponseEventArgs(CommandResponse TheCommandResponse) {
            this._CommandResponse = TheCommandResponse;
        }
        #endregion
    }
}
