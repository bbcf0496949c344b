/*
 * Read-only event data that pairs a received command type with its arguments. Both values are set
 * once in the constructor and are exposed only through getters.
 */
using System;
using PQProFramework.Communication.Commands.Base;

namespace PQProFramework.EventArgument {
    public class ReceivedCommandPacketEventArgs : EventArgs {
        #region Properties
        private CommandType _CommandType;

        public CommandType CommandType {
            get {
                return (this._CommandType);
            }
        }

        /// <summary>
        /// The constructor stores whatever reference it is given, including null.
        /// </summary>
        private CommandArgs _CommandArgs;

        public CommandArgs CommandArgs {
            get {
                return (this._CommandArgs);
            }
        }
        #endregion

        #region Constructor
        public ReceivedCommandPacketEventArgs(CommandType TheCommandType, CommandArgs TheCommandArgs) {
            this._CommandType = TheCommandType;
            this._CommandArgs = TheCommandArgs;
        }
        #endregion
    }
}
