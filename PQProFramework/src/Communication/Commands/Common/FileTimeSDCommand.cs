/*
 * Builds a FILE_TIME_SD command and merges its two-packet reply. Packet 0 goes to the base
 * handling; packet 1 supplies DataStruct, copied onto the FileTimeSDResponse that packet 0
 * produced.
 */
using PQProFramework.Communication.Commands.Base;
using PQProFramework.Communication.Responses.Base;
using PQProFramework.Communication.Responses.Common;

namespace PQProFramework.Communication.Commands.Common
{
    public class FileTimeSDCommand : Command
    {
        public FileTimeSDCommand(Mode mode) : base(mode, CommandType.FILE_TIME_SD) { }

        public override void ProcessResponse(CommandResponse response, int packetNum)
        {
            if (packetNum == 0)
            {
                base.ProcessResponse(response, packetNum);
                return;
            }

            if (packetNum == 1)
            {
                // If either object has another type, its as-cast gives null and the assignment
                // throws; packets after 1 are ignored.
                FileTimeSDResponse CumResponse = Response as FileTimeSDResponse;
                FileTimeSDDataResponse NewResponse = response as FileTimeSDDataResponse;
                CumResponse.DataStruct = NewResponse.DataStruct;
                return;
            }
        }
    }
}
