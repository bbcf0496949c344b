/*
 * Requests a range of records from one file and collects the multi-packet reply. Initialize gives
 * the args to the base class. It then encodes file number, start record and record count as 16-bit
 * values over offsets 5 to 10, each split by ByteHelper.GetMSB and GetLSB. ProcessResponse passes
 * packet 0 to the base class. Each later packet is copied and appended to the ReadFileResponseTSQ
 * from packet 0.
 */
using PQProFramework.Communication.Commands.Base;
using PQProFramework.Communication.Responses.Base;
using PQProFramework.Communication.Responses.TSQ;
using PQProFramework.Helpers;
using System;
using System.Collections.Generic;

namespace PQProFramework.Communication.Commands.TSQ
{
    public class ReadFileCommandTSQ : Command
    {
        public const int FileNumberMSBOffset = 5;
        public const int FileNumberLSBOffset = 6;
        public const int StartRecordNumMSBOffset = 7;
        public const int StartRecordNumLSBOffset = 8;
        public const int NumberOfRecordsMSBOffset = 9;
        public const int NumberOfRecordsLSBOffset = 10;

        /// <summary>
        /// The caller picks the CommandType, so this encoding serves whichever file-read command
        /// type is passed in.
        /// </summary>
        public ReadFileCommandTSQ(Mode TheMode, CommandType TheCommandType, ReadFileArgsTSQ TheCommandArgs)
            : base(TheMode, TheCommandType, 0, TheCommandArgs) { }


        public override void ProcessResponse(CommandResponse response, int packetNum)
        {
            if (packetNum == 0)
            {
                base.ProcessResponse(response, packetNum);
                return;
            }

            // These direct casts throw InvalidCastException when a packet's type does not match.
            ReadFileResponseTSQ MergedReadFilePartResponse = (ReadFileResponseTSQ)Response;
            ReadFileDataResponseTSQ ReadFilePartDataResponse = (ReadFileDataResponseTSQ)response;
            // A fresh array per chunk keeps DataList entries separate from the response object's
            // buffer; list order matches the order of ProcessResponse calls.
            byte[] DataCopy = new byte[ReadFilePartDataResponse.Data.Length];
            ReadFilePartDataResponse.Data.CopyTo(DataCopy, 0);
            MergedReadFilePartResponse.DataList.Add(DataCopy);
        }

        protected override void Initialize(CommandArgs args)
        {
            ReadFileArgsTSQ ParsedArgs = (ReadFileArgsTSQ)args;
            base.Initialize(ParsedArgs);
            Data[FileNumberMSBOffset] = ByteHelper.GetMSB(ParsedArgs.FileNumber);
            Data[FileNumberLSBOffset] = ByteHelper.GetLSB(ParsedArgs.FileNumber);
            Data[StartRecordNumMSBOffset] = ByteHelper.GetMSB(ParsedArgs.StartRecordNumber);
            Data[StartRecordNumLSBOffset] = ByteHelper.GetLSB(ParsedArgs.StartRecordNumber);
            Data[NumberOfRecordsMSBOffset] = ByteHelper.GetMSB(ParsedArgs.NumberOfRecords);
            Data[NumberOfRecordsLSBOffset] = ByteHelper.GetLSB(ParsedArgs.NumberOfRecords);
        }

        public class ReadFileArgsTSQ : CommandArgs
        {
            public UInt16 FileNumber;
            public UInt16 StartRecordNumber;
            public UInt16 NumberOfRecords;
            public ReadFileArgsTSQ(UInt16 TheFileNumber, UInt16 TheStartRecordNumber, UInt16 TheNumberOfRecords)
            {
                FileNumber = TheFileNumber;
                StartRecordNumber = TheStartRecordNumber;
                NumberOfRecords = TheNumberOfRecords;
            }
        }
    }
}
