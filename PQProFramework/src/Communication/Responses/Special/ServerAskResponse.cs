/*
 * Reads an optional device name from a SERVER_ASK reply and builds the single-packet header for
 * such a reply. The name occupies a fixed 11-byte slot at offset 18 in both directions, so parsing
 * and ConstructPacket must agree on that offset. Handler dispatch goes through the special-command
 * handler interfaces instead of the common ones.
 */
using PQProFramework.Communication.Commands.Base;
using PQProFramework.Helpers;
using System;
using System.Text;
using PQProFramework.Communication.Data.ResponseStructs.Common;
using PQProFramework.Communication.Responses.Base;

namespace PQProFramework.Communication.Responses.Special
{
    public class ServerAskResponse : SpecialCommandResponse
    {
        #region Constants

        /// <summary>
        /// The exact number of bytes read as a device name, and the only name length
        /// ConstructPacket will write.
        /// </summary>
        public const int SerialNumberLength = 11;
        public const int MaximumSerialNumberLength = 16;
        private const int DeviceNameLocation = 18;

        #endregion

        #region Constructor

        public ServerAskResponse(Mode TheMode, byte[] TheData)
            : base(TheMode, CommandType.SERVER_ASK, TheData,true)
        {
            ExtractDeviceName(TheData);
        }

        /// <summary>
        /// Decodes 11 bytes from offset 18 as UTF-8, so the packet needs at least 29 bytes. A zero
        /// first byte marks an empty slot, and DeviceName then becomes null instead of a string of
        /// NUL characters.
        /// </summary>
        private void ExtractDeviceName(byte[] Data)
        {
            DeviceName = Encoding.UTF8.GetString(Data, DeviceNameLocation, SerialNumberLength);
            if ( DeviceName[0] == 0 )
            {
                DeviceName = null;
            }
        }

        public static byte[] ConstructPacket(string RequestedDeviceName, out ResponseStruct FirstStruct)
        {
            FirstStruct = new ResponseStruct();
            // Declares a single packet with zero size for any following packets.
            FirstStruct.NumberOfPackets = 1;
            FirstStruct.SubsequentPacketSize = 0;
            
            byte[] FirstPacket =EndianConverter.StructToBytes(FirstStruct);
            
            // A name is written only when it is exactly 11 characters; null or any other length
            // leaves the slot as the struct serialization produced it.
            if ( RequestedDeviceName != null && RequestedDeviceName.Length == SerialNumberLength )
            {
                byte[] RequestedDeviceNameBytes = Encoding.UTF8.GetBytes(RequestedDeviceName);
                Array.Copy(RequestedDeviceNameBytes, 0, FirstPacket, DeviceNameLocation, RequestedDeviceNameBytes.Length);
            }

            return FirstPacket;
        }

        #endregion

        #region Public Fields

        /// <summary>
        /// The Device Name contained in the response.  Will be null if the response carries no device name
        /// </summary>
        public string DeviceName;
        
        #endregion

        #region Base Class Overriding Methods

        /// <summary>
        /// Always OK, so the status check never rejects this reply.
        /// </summary>
        public override PacketStatus CheckPacketStatus()
        {
            return PacketStatus.OK;
        }

        public override void AcceptPre(IPreAndPostMessageHandlerSpecial Handler)
        {
            Handler.PreHandleMessage(this);
        }

        public override void Accept(IMessageHandlerSpecial Handler)
        {
            Handler.HandleMessage(this);
        }

        public override void AcceptPost(IPreAndPostMessageHandlerSpecial Handler)
        {
            Handler.PostHandleMessage(this);
        }
        #endregion
    }
}
