/*
 * Event data raised before a Bluetooth packet is received. Continue is the only writable property,
 * so a handler can change the value the raiser passed in on this same object.
 */
using System;
using PQProFramework.Communication.Commands.Base;

namespace PQProFramework.EventArgument {
    public class ReceivingBluetoothPacketEventArgs : EventArgs {
        #region Properties
        private CommandType _CommandType;

        public CommandType CommandType {
            get {
                return (this._CommandType);
            }
        }

        private Boolean _Continue;

        public Boolean Continue {
            get {
                return (this._Continue);
            }
            set {
                this._Continue = value;
            }
        }
        #endregion

        #region Constructor
        public ReceivingBluetoothPacketEventArgs(CommandType TheCommandType, Boolean TheContinue) {
            this._CommandType = TheCommandType;
            this._Continue = TheContinue;
        }
        #endregion
    }
}
