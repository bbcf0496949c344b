/*
 * Reads inrush event headers by fixing ReadEventHeadersCommandTSQ to the READ_EVENT_INRUSH_HEADERS
 * command type.
 */
using PQProFramework.Communication.Commands.Base;

namespace PQProFramework.Communication.Commands.TSQ
{
    public class ReadEventInrushHeadersCommandTSQ : ReadEventHeadersCommandTSQ
    {
        public ReadEventInrushHeadersCommandTSQ(Mode TheMode, ReadEventHeadersArgsTSQ TheCommandArgs)
            : base(TheMode, CommandType.READ_EVENT_INRUSH_HEADERS, TheCommandArgs) { }
    }
}
