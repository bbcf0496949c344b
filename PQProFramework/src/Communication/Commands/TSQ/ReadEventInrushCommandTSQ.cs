/*
 * Reads inrush event records by fixing ReadEventCommandTSQ to READ_EVENT_INRUSH; encoding and
 * chunk merging come from that base class.
 */
using PQProFramework.Communication.Commands.Base;
using PQProFramework.Communication.Responses.Base;
using PQProFramework.Communication.Responses.TSQ;
using PQProFramework.Helpers;

namespace PQProFramework.Communication.Commands.TSQ
{
    public class ReadEventInrushCommandTSQ : ReadEventCommandTSQ
    {
        public ReadEventInrushCommandTSQ(Mode TheMode, ReadEventArgsTSQ TheCommandArgs)
            : base(TheMode, CommandType.READ_EVENT_INRUSH, TheCommandArgs) { }
    }
}
