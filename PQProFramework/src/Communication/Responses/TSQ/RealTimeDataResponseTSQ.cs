/*
 * Covers TSQ real-time replies: a leading REAL_DATA reply, a data reply parsed into
 * RealTimeDataResponseStructTSQ that can be serialized again into a checksummed 516-byte packet,
 * and waveform replies whose 512-byte payload is copied out raw. The data reply keeps its raw
 * bytes so their first two can lead the rebuilt packet. Only the leading replies dispatch to TSQ
 * handlers.
 */
using PQProFramework.Communication.Commands.Base;
using PQProFramework.Communication.Data.ResponseStructs.TSQ;
using PQProFramework.Communication.Responses.Base;
using PQProFramework.Helpers;
using System.Collections.Generic;
using System;

namespace PQProFramework.Communication.Responses.TSQ
{
    public class RealTimeDataResponseTSQ : CommandResponseTSQ
    {
        #region Constructor

        public RealTimeDataResponseTSQ(Mode mode, byte[] data)
            : base(mode, CommandType.REAL_DATA, data, true)
        {

        }
        #endregion

        #region Public         Fields

        public RealTimeDataResponseStructTSQ DataStruct;
        

        #endregion

        #region Base Class Overriding Methods

        public override void AcceptPre(IPreAndPostMessageHandlerTSQ handler)
        {
            handler.PreHandleMessage(this);
        }

        public override void Accept(IMessageHandlerTSQ handler)
        {
            handler.HandleMessage(this);
        }

        public override void AcceptPost(IPreAndPostMessageHandlerTSQ handler)
        {
            handler.PostHandleMessage(this);
        }

        #endregion
    }

    public class RealTimeDataDataResponseTSQ : CommandResponseTSQ
    {
        #region Constructor
        /// <summary>
        /// Private copy of the whole received packet; only its first two bytes are used again, as
        /// the lead of the rebuilt packet.
        /// </summary>
        private byte[] Data;

        /// <summary>
        /// Unlike the other parsers here, this one takes its byte order from the caller's
        /// application argument instead of always using Main.
        /// </summary>
        public RealTimeDataDataResponseTSQ(Mode mode, byte[] data, RealTimeDataApplication application)
            : base(mode, CommandType.REAL_DATA, data,false)
        {
            Data = new byte[data.Length];
            // Because of this copy, later changes to the caller's array do not alter the lead
            // bytes that ConstructPacket reuses.
            data.CopyTo(Data, 0);
            DataStruct = EndianConverter.BytesToStruct<RealTimeDataResponseStructTSQ>(MessageHelper.TrimPacketHeader(data), application);
        }

        #endregion

        #region Public Fields

        public RealTimeDataResponseStructTSQ DataStruct;

        #endregion

        #region Base Class Overriding Methods
        /// <summary>
        /// Builds a packet from the current DataStruct, so changes to that public field appear in
        /// the output: 2 lead bytes, the serialized struct from offset 2, and a checksum in the
        /// final two bytes.
        /// </summary>
        public byte[] ConstructPacket()
        {
            byte[] DataPacket = EndianConverter.StructToBytes(DataStruct);
            ushort checksum;
            byte[] data = new byte[516];
            Array.Copy(Data, 0, data, 0, 2);
            Array.Copy(DataPacket, 0, data, 2, DataPacket.Length);
            // The checksum covers the whole 516-byte buffer before the checksum bytes are written,
            // and is then stored high byte first. Example: a checksum of 0x1234 puts 0x12 at index
            // 514 and 0x34 at 515.
            checksum = MessageHelper.CalculateCheckSum(data);
            data[data.Length - 2] = (byte)((checksum >> 8) & 0xFF);
            data[data.Length - 1] = (byte)(checksum & 0xFF);
            return data;
        }

        #endregion
    }

    public class RealWaveFormResponseTSQ : CommandResponseTSQ
    {
        #region Constructor

        public RealWaveFormResponseTSQ(Mode mode, byte[] data)
            : base(mode, CommandType.REAL_WAVE_FORM, data, true)
        {

        }
        #endregion

        #region Public         Fields

        public byte[] Data;


        #endregion

        #region Base Class Overriding Methods

        /// <summary>
        /// Dispatches the leading waveform reply to the TSQ handler overload for its type; the
        /// waveform data reply below has no such overrides.
        /// </summary>
        public override void AcceptPre(IPreAndPostMessageHandlerTSQ handler)
        {
            handler.PreHandleMessage(this);
        }

        public override void Accept(IMessageHandlerTSQ handler)
        {
            handler.HandleMessage(this);
        }

        public override void AcceptPost(IPreAndPostMessageHandlerTSQ handler)
        {
            handler.PostHandleMessage(this);
        }

        #endregion
    }
    public class RealWaveFormDataResponseTSQ : CommandResponseTSQ
    {
        #region Constructor

        public RealWaveFormDataResponseTSQ(Mode mode, byte[] data)
            : base(mode, CommandType.REAL_WAVE_FORM, data,false)
        {
            // Copies exactly 512 bytes starting at index 2, so the packet must hold at least 514
            // bytes; anything past index 513 is ignored.
            Data = new byte[512];
            Array.Copy(data, 2, Data, 0, Data.Length);
        }

        #endregion

      
        #region Public Fields

        public byte[] Data;

        #endregion
    }
}
