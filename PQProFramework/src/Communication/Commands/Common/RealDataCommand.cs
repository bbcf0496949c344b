/*
 * Builds a REAL_DATA command whose two-packet reply is merged into a RealTimeDataResponseTSQ.
 * Packet 0 goes to the base handling, packet 1 contributes its DataStruct, and later packets are
 * ignored.
 */
using PQProFramework.Communication.Commands.Base;
using PQProFramework.Communication.Responses.Base;
using PQProFramework.Communication.Responses.TSQ;

namespace PQProFramework.Communication.Commands.Common
{
    public class RealDataCommand : Command
    {
        /// <summary>
        /// Both operands are cast to double, so the division gives about 0.333 instead of integer
        /// 0.
        /// </summary>
        public const double CommandTransmissionPercent = (double) 1 / (double) 3;
        public RealDataCommand(Mode mode) : base(mode, CommandType.REAL_DATA) { }

        public override void ProcessResponse(CommandResponse response, int packetNum)
        {
            if (packetNum == 0)
            {
                base.ProcessResponse(response, packetNum);
                return;
            }

            if (packetNum == 1)
            {
                RealTimeDataResponseTSQ CumResponse = Response as RealTimeDataResponseTSQ;
                RealTimeDataDataResponseTSQ NewResponse = response as RealTimeDataDataResponseTSQ;
                CumResponse.DataStruct = NewResponse.DataStruct;
                return;
            }
        }
    }
}
