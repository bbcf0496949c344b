/*
 * Requests the header of one file and builds a ReadFileHeaderResponseTSQ from a three-packet
 * reply. Packet 0 goes to the base class, packet 1 supplies H123Struct and packet 2 supplies
 * H4Struct; higher packets are ignored. Initialize lets the base class prepare Data from null
 * args, then writes the 16-bit file number at offsets 5 and 6.
 */
using PQProFramework.Communication.Commands.Base;
using PQProFramework.Communication.Responses.Base;
using PQProFramework.Communication.Responses.TSQ;
using PQProFramework.Helpers;
using System;

namespace PQProFramework.Communication.Commands.TSQ
{
    public class ReadFileHeaderCommandTSQ : Command
    {
        public const int FileNumberMSBOffset = 5;
        public const int FileNumberLSBOffset = 6;
        public ReadFileHeaderCommandTSQ(Mode mode, ReadFileHeaderArgsTSQ args) : base(mode, CommandType.READ_FILE_HEADER, 0, args) { }

        protected override void Initialize(CommandArgs args)
        {
            // With null or wrongly typed args, the as-cast gives null and the first write below
            // throws NullReferenceException.
            ReadFileHeaderArgsTSQ parsedArgs = args as ReadFileHeaderArgsTSQ;
            base.Initialize(null);
            Data[FileNumberMSBOffset] = ByteHelper.GetMSB(parsedArgs.FileNumber);
            Data[FileNumberLSBOffset] = ByteHelper.GetLSB(parsedArgs.FileNumber);
        }
        public override void ProcessResponse(CommandResponse response, int packetNum)
        {

            if (packetNum == 0)
            {
                base.ProcessResponse(response, packetNum);
                return;
            }
            // This is fetched before the packet checks. A failed as-cast here or below throws only
            // when a field is assigned.
            ReadFileHeaderResponseTSQ CumResponse = Response as ReadFileHeaderResponseTSQ;
            if (packetNum == 1)
            {
                ReadFileHeader123ResponseTSQ NewResponse = response as ReadFileHeader123ResponseTSQ;
                CumResponse.H123Struct = NewResponse.H123Struct;
                return;
            }
            if (packetNum == 2)
            {
                ReadFileHeader4ResponseTSQ NewResponse = response as ReadFileHeader4ResponseTSQ;
                CumResponse.H4Struct = NewResponse.H4Struct;
                return;
            }
        }
        public class ReadFileHeaderArgsTSQ : CommandArgs
        {
            public UInt16 FileNumber;
            public ReadFileHeaderArgsTSQ(UInt16 fileNumber)
            {
                FileNumber = fileNumber;
            }
        }
    }
}
