/*
 * Requests event headers for one file, with the CommandType chosen by the caller or a subclass.
 * Initialize writes the 16-bit file number at offsets 5 and 6 after the base class has received
 * the args. ProcessResponse passes packet 0 to the base class. It appends a copy of each later
 * packet's data to the ReadEventHeadersResponseTSQ from packet 0.
 */
using PQProFramework.Communication.Commands.Base;
using PQProFramework.Communication.Responses.Base;
using PQProFramework.Communication.Responses.TSQ;
using PQProFramework.Helpers;
using System;
using System.Collections.Generic;

namespace PQProFramework.Communication.Commands.TSQ
{
    public class ReadEventHeadersCommandTSQ : Command
    {
        public const int FileNumberMSBOffset = 5;
        public const int FileNumberLSBOffset = 6;

        public ReadEventHeadersCommandTSQ(Mode TheMode, CommandType TheCommandType, ReadEventHeadersArgsTSQ TheCommandArgs)
            : base(TheMode, TheCommandType, 0, TheCommandArgs) { }


        public override void ProcessResponse(CommandResponse response, int packetNum)
        {
            if (packetNum == 0)
            {
                base.ProcessResponse(response, packetNum);
                return;
            }

            ReadEventHeadersResponseTSQ MergedReadEventHeadersResponse = (ReadEventHeadersResponseTSQ)Response;
            ReadEventHeadersDataResponseTSQ ReadEventHeadersDataResponse = (ReadEventHeadersDataResponseTSQ)response;
            // The copy separates each stored chunk from the response object's array. Chunks keep
            // packet order, and the casts above throw on a mismatched type.
            byte[] DataCopy = new byte[ReadEventHeadersDataResponse.Data.Length];
            ReadEventHeadersDataResponse.Data.CopyTo(DataCopy, 0);
            MergedReadEventHeadersResponse.DataList.Add(DataCopy);
        }

        protected override void Initialize(CommandArgs args)
        {
            ReadEventHeadersArgsTSQ ParsedArgs = (ReadEventHeadersArgsTSQ)args;
            base.Initialize(ParsedArgs);
            Data[FileNumberMSBOffset] = ByteHelper.GetMSB(ParsedArgs.FileNumber);
            Data[FileNumberLSBOffset] = ByteHelper.GetLSB(ParsedArgs.FileNumber);
        }

        public class ReadEventHeadersArgsTSQ : CommandArgs
        {
            public UInt16 FileNumber;
            public ReadEventHeadersArgsTSQ(UInt16 TheFileNumber)
            {
                FileNumber = TheFileNumber;
            }
        }
    }
}
