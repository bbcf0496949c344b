/*
 * Builds a FILE_QUERY_SD command and merges its two-packet reply. Packet 0 goes to the base
 * handling; packet 1 supplies NamesStruct, copied onto the FileQuerySDResponse that packet 0
 * produced.
 */
using PQProFramework.Communication.Commands.Base;
using PQProFramework.Communication.Responses.Base;
using PQProFramework.Communication.Responses.Common;

namespace PQProFramework.Communication.Commands.Common
{
    public class FileQuerySDCommand : Command
    {
        public FileQuerySDCommand(Mode mode) : base(mode, CommandType.FILE_QUERY_SD, 6) { }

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
                FileQuerySDResponse CumResponse = Response as FileQuerySDResponse;
                FileQuerySDNamesResponse NewResponse = response as FileQuerySDNamesResponse;
                CumResponse.NamesStruct = NewResponse.NamesStruct;
                return;
            }
        }
    }
}
