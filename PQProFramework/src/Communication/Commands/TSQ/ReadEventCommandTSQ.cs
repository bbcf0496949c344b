/*
 * Shared base for event-record reads; each subclass supplies only its CommandType. Initialize
 * encodes file number, start record and record count as three 16-bit values over offsets 5 to 10,
 * each split by ByteHelper.GetMSB and GetLSB. ProcessResponse passes packet 0 to the base class
 * and appends each later packet to the ReadEventResponseTSQ from packet 0.
 */
using PQProFramework.Communication.Commands.Base;
using PQProFramework.Communication.Responses.Base;
using PQProFramework.Communication.Responses.TSQ;
using PQProFramework.Helpers;
using System;
using System.Collections.Generic;

namespace PQProFramework.Communication.Commands.TSQ
{
    public abstract class ReadEventCommandTSQ : Command
    {
        public const int FileNumberMSBOffset = 5;
        public const int FileNumberLSBOffset = 6;
        public const int StartRecordMSBOffset = 7;
        public const int StartRecordLSBOffset = 8;
        public const int NumberOfRecordsMSBOffset = 9;
        public const int NumberOfRecordsLSBOffset = 10;

        public ReadEventCommandTSQ(Mode TheMode, CommandType TheCommandType, ReadEventArgsTSQ TheCommandArgs)
            : base(TheMode, TheCommandType, 0, TheCommandArgs) { }

        public override void ProcessResponse(CommandResponse response, int packetNum)
        {
            if (packetNum == 0)
            {
                base.ProcessResponse(response, packetNum);
                return;
            }

            // These direct casts throw InvalidCastException if packet 0 did not leave a
            // ReadEventResponseTSQ or a later packet has another type.
            ReadEventResponseTSQ MergedReadEventResponse = (ReadEventResponseTSQ)Response;
            ReadEventDataResponseTSQ ReadEventDataResponse = (ReadEventDataResponseTSQ)response;
            // The copy gives each list entry its own array, so later changes to the data
            // response's array do not reach DataList; entries follow packet order.
            byte[] DataCopy = new byte[ReadEventDataResponse.Data.Length];
            ReadEventDataResponse.Data.CopyTo(DataCopy, 0);
            MergedReadEventResponse.DataList.Add(DataCopy);
        }

        protected override void Initialize(CommandArgs args)
        {
            ReadEventArgsTSQ ParsedArgs = (ReadEventArgsTSQ)args;
            // The args go to the base class first, and the six writes below then set offsets 5 to
            // 10.
            base.Initialize(ParsedArgs);
            Data[FileNumberMSBOffset] = ByteHelper.GetMSB(ParsedArgs.FileNumber);
            Data[FileNumberLSBOffset] = ByteHelper.GetLSB(ParsedArgs.FileNumber);
            Data[StartRecordMSBOffset] = ByteHelper.GetMSB(ParsedArgs.StartRecord);
            Data[StartRecordLSBOffset] = ByteHelper.GetLSB(ParsedArgs.StartRecord);
            Data[NumberOfRecordsMSBOffset] = ByteHelper.GetMSB(ParsedArgs.NumberOfRecords);
            Data[NumberOfRecordsLSBOffset] = ByteHelper.GetLSB(ParsedArgs.NumberOfRecords);
        }

        public class ReadEventArgsTSQ : CommandArgs
        {
            public UInt16 FileNumber;
            public UInt16 StartRecord;
            public UInt16 NumberOfRecords;
            public ReadEventArgsTSQ(UInt16 TheFileNumber, UInt16 TheStartRecord, UInt16 TheNumberOfRecords)
            {
                FileNumber = TheFileNumber;
                StartRecord = TheStartRecord;
                NumberOfRecords = TheNumberOfRecords;
            }
        }
    }
}
