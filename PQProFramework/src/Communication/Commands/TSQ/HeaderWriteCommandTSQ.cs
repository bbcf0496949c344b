/*
 * Builds a HEADER_WRITE payload: header number, system frequency pointer and data length, then a
 * 16-bit write start location over two bytes, then the raw data from offset 10. Initialize lets
 * the base class prepare Data from null args before filling these fields.
 */
using PQProFramework.Communication.Commands.Base;
using PQProFramework.Helpers;
using System;

namespace PQProFramework.Communication.Commands.TSQ
{
    public class HeaderWriteCommandTSQ : Command
    {
        public const int HeaderNumOffset = 5;
        public const int SystemFreqPointerOffset = 6;
        public const int DataLengthOffset = 7;
        public const int WriteStartMSBOffset = 8;
        public const int WriteStartLSBOffset = 9;
        public const int DataOffset = 10;

        public HeaderWriteCommandTSQ(Mode mode, HeaderWriteArgs args) : base(mode, CommandType.HEADER_WRITE, 0, args) { }

        protected override void Initialize(CommandArgs args)
        {
            base.Initialize(null);
            HeaderWriteArgs parsedArgs = args as HeaderWriteArgs;
            Data[HeaderNumOffset] = parsedArgs.HeaderNumber;
            Data[SystemFreqPointerOffset] = parsedArgs.SystemFrequencyPointer;
            // The length is cast to byte, so 300 bytes of data record 44, while the copy below
            // still moves all 300.
            Data[DataLengthOffset] = (byte)parsedArgs.Data.Length;
            Data[WriteStartMSBOffset] = ByteHelper.GetMSB(parsedArgs.WriteStartLocation);
            Data[WriteStartLSBOffset] = ByteHelper.GetLSB(parsedArgs.WriteStartLocation);
            // Array.Copy throws ArgumentException if Data is shorter than 10 plus the data length;
            // null data already throws at .Length above.
            Array.Copy(parsedArgs.Data, 0, Data, DataOffset, parsedArgs.Data.Length);
        }
        public class HeaderWriteArgs : CommandArgs
        {
            public byte HeaderNumber;
            public byte[] Data;
            public UInt16 WriteStartLocation;
            public byte SystemFrequencyPointer;
            public HeaderWriteArgs(byte headerNum, byte[] data, UInt16 writeStartLoc = 68, byte systemFreqPointer = 0)
            {
                HeaderNumber = headerNum;
                Data = data;
                WriteStartLocation = writeStartLoc;
                SystemFrequencyPointer = systemFreqPointer;
            }
        }
    }
}
