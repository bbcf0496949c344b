/*
 * Read-only event data for one received Bluetooth packet: the command type it belongs to, its
 * number, its raw bytes and whether it is the last one. The constructor sets all four values once,
 * and no setter exists.
 */
using System;
using PQProFramework.Communication.Commands.Base;

namespace PQProFramework.EventArgument {
    public class ReceivedBluetoothPacketEventArgs : EventArgs {
        #region Properties
        private CommandType _CommandType;

        public CommandType CommandType {
            get {
                return (this._CommandType);
            }
        }

        private Int32 _PacketNumber;

        public Int32 PacketNumber {
            get {
                return (this._PacketNumber);
            }
        }

        private Byte[] _Packet;

        /// <summary>
        /// Returns the same array passed to the constructor, so a handler that changes its bytes
        /// changes them for every other handler.
        /// </summary>
        public Byte[] Packet {
            get {
                return (this._Packet);
            }
        }

        private Boolean _Last;

        public Boolean Last {
            get {
                return (this._Last);
            }
        }
        #endregion

        #region Constructor
        public ReceivedBluetoothPacketEventArgs(CommandType TheCommandType, Int32 ThePacketNumber, Byte[] ThePacket, Boolean Thelast) {
            this._CommandType = TheCommandType;
            this._PacketNumber = ThePacketNumber;
            this._Packet = ThePacket;
            this._Last = Thelast;
        }
        #endregion
    }
}
