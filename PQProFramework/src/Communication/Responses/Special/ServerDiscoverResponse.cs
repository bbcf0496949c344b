/*
 * Handles SERVER_DISCOVER replies as one header packet followed by data packets of up to 256
 * device names each. ConstructPacket sizes the header from the name count, ConstructPackets fills
 * the data packets, and ServerDiscoverDataResponse parses one received data packet back into
 * names. Each name takes an 11-byte field inside a 16-byte slot, with slots starting at offset 2.
 * Only the header class takes part in handler dispatch.
 */
using PQProFramework.Communication.Commands.Base;
using System;
using PQProFramework.Communication.Data.ResponseStructs.Common;
using System.Collections.Generic;
using PQProFramework.Communication.Responses.Base;
using System.Text;
using PQProFramework.Helpers;

namespace PQProFramework.Communication.Responses.Special
{
    /// <summary>
    ///  Response packets for <see cref="Command"/> type SERVER_DISCOVER.
    /// </summary>
    public class ServerDiscoverResponse : SpecialCommandResponse
    {
        #region Constructor

        public ServerDiscoverResponse(Mode TheMode, byte[] TheData)
            : base(TheMode, CommandType.SERVER_DISCOVER, TheData, true)
        {
        }
        public static byte[] ConstructPacket(int NumberOfDeviceNames, out ResponseStruct FirstStruct)
        {
            FirstStruct = new ResponseStruct();
            // One header packet plus one data packet for each started block of 256 names. Example:
            // 300 names gives ceil(300/256) = 2, so NumberOfPackets is 3; zero names gives 1.
            FirstStruct.NumberOfPackets = (int)(1 + Math.Ceiling(((decimal)NumberOfDeviceNames) / 256));
            // Equals BlockSize: 256 slots of 16 bytes.
            FirstStruct.SubsequentPacketSize = 4096;

            return EndianConverter.StructToBytes(FirstStruct);

        }
        #endregion

        #region Public Fields
        public List<string> DeviceNames = new List<string>();
        #endregion
        #region Base Class Overriding Methods

        /// <summary>
        /// Always OK, so a status check never rejects the header reply.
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

    /// <summary>
    /// Response for SERVER Data. CommandType=SERVER_DISCOVER
    /// </summary>
    public class ServerDiscoverDataResponse : SpecialCommandResponse
    {
        #region Constructor

        public const int SerialNumberLength = 11;
        public const int MaximumSerialNumberLength = 16;
        public const int BlockSize = 4096;
        /// <summary>
        /// 256 names in 16-byte slots fill exactly the 4096-byte BlockSize.
        /// </summary>
        public const int DeviceNamesPerBlock = 256;
        public ServerDiscoverDataResponse(Mode TheMode, byte[] TheData)
            : base(TheMode, CommandType.SERVER_DISCOVER, TheData,false)
        {
            ExtractDeviceNames(TheData);
        }

        /// <summary>
        /// Reads all 256 slots whatever the number of names sent; slot i starts at 2 + i*16 and its
        /// first 11 bytes are decoded. Slots with a zero first byte are skipped, so the list keeps
        /// the sent order without gaps. The last read ends before byte 4093, so the packet needs at
        /// least 4093 bytes.
        /// </summary>
        private void ExtractDeviceNames( byte[] Data )
        {
            for ( int i = 0; i < DeviceNamesPerBlock; ++i )
            {
                string DeviceName = Encoding.UTF8.GetString(Data, 2 + i*MaximumSerialNumberLength, SerialNumberLength);

                if (DeviceName[0] != 0)
                {
                    DeviceNames.Add(DeviceName);
                }
            }
        }

        /// <summary>
        /// Packs the requested names into 4100-byte packets in input order. Names whose length is
        /// not exactly 11 are skipped without taking a slot, and a packet left with no valid name
        /// is dropped, so an empty or all-invalid input returns an empty array. A null entry throws
        /// on its Length check.
        /// </summary>
        public static byte[][] ConstructPackets(string[] RequestedDeviceNames)
        {
            List<byte[]> DataPackets = new List<byte[]>();
            int DeviceIndex = 0;
            while (DeviceIndex < RequestedDeviceNames.Length)
            {
                // 4100 bytes: 2 leading bytes, 4096 bytes of slots, and 2 more that this method
                // leaves zero.
                byte[] Packet = new byte[4100];

                int NumberOfDeviceNames = 0;
                // The loop stops at 256 valid names, not 256 inputs, so skipped names do not
                // shorten a packet; DeviceIndex carries over into the next packet. Example: 600
                // valid names fill packets of 256, 256 and 88.
                for ( ; ( DeviceIndex < RequestedDeviceNames.Length && NumberOfDeviceNames < DeviceNamesPerBlock ); ++DeviceIndex )
                {
                    string DeviceName = RequestedDeviceNames[DeviceIndex];
                    if (DeviceName.Length == SerialNumberLength)
                    {
                        byte[] RequestedDeviceNameBytes = Encoding.UTF8.GetBytes(DeviceName);
                        // Slot k starts at 2 + k*16, so the third name starts at byte 34; the
                        // bytes after the 11-byte name stay zero.
                        Array.Copy(RequestedDeviceNameBytes, 0, Packet, 2 + NumberOfDeviceNames * MaximumSerialNumberLength, RequestedDeviceNameBytes.Length);
                        ++NumberOfDeviceNames;
                    }
                }

                if ( NumberOfDeviceNames > 0 )
                {
                    DataPackets.Add(Packet);
                }
            }

            return DataPackets.ToArray();
        }
        #endregion

        #region Public Fields
        /// <summary>
        /// A List of Found Response DeviceNames
        /// </summary>
        public List<string> DeviceNames = new List<string>();
        #endregion

        #region Base Class Overriding Methods
        /// <summary>
        /// Always OK, so no data packet is rejected by a status check.
        /// </summary>
        public override PacketStatus CheckPacketStatus()
        {
            return PacketStatus.OK;
        }
        #endregion
    }
}
