/*
 * Reads spike event headers by fixing ReadEventHeadersCommandTSQ to the READ_EVENT_SPIKE_HEADERS
 * command type.
 */
using PQProFramework.Communication.Commands.Base;

namespace PQProFramework.Communication.Commands.TSQ
{
    public class ReadEventSpikeHeadersCommandTSQ : ReadEventHeadersCommandTSQ
    {
        public ReadEventSpikeHeadersCommandTSQ(Mode TheMode, ReadEventHeadersArgsTSQ TheCommandArgs)
            : base(TheMode, CommandType.READ_EVENT_SPIKE_HEADERS, TheCommandArgs) { }
    }
}
