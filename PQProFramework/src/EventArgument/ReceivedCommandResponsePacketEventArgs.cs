/*
 * Read-only event data reporting progress on a multi-packet command response: the command type,
 * how many packets have arrived and how many are expected.
 */
using System;
using PQProFramework.Communication.Commands.Base;

namespace PQProFramework.EventArgument {
    public class ReceivedCommandResponsePacketEventArgs : EventArgs {
        #region Properties
        private CommandType _CommandType;

        public CommandType CommandType {
            get {
                return (this._CommandType);
            }
        }

        /// <summary>
        /// Both counts are stored exactly as passed, so their relation, for example 3 of 10,
        /// depends only on the caller.
        /// </summary>
        private Int32 _NumberOfPackets;

        public Int32 NumberOfPackets {
            get {
                return (this._NumberOfPackets);
            }
        }

        private Int32 _TotalNumberOfPackets;

        public Int32 TotalNumberOfPackets {
            get {
                return (this._TotalNumberOfPackets);
            }
        }
        #endregion

        #region Constructor
        public ReceivedCommandResponsePacketEventArgs(CommandType TheCommandType, Int32 TheNumberOfPackets, Int32 TheTotalNumberOfPackets) {
            this._CommandType = TheCommandType;
            this._NumberOfPackets = TheNumberOfPackets;
            this._TotalNumberOfPackets = TheTotalNumberOfPackets;
        }
        #endregion
    }
}
