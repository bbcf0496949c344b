/*
 * Reads voltage event headers by fixing ReadEventHeadersCommandTSQ to the
 * READ_EVENT_VOLTAGE_HEADERS command type.
 */
using PQProFramework.Communication.Commands.Base;

namespace PQProFramework.Communication.Commands.TSQ
{
    public class ReadEventVoltageHeadersCommandTSQ : ReadEventHeadersCommandTSQ
    {
        public ReadEventVoltageHeadersCommandTSQ(Mode TheMode, ReadEventHeadersArgsTSQ TheCommandArgs)
            : base(TheMode, CommandType.READ_EVENT_VOLTAGE_HEADERS, TheCommandArgs) { }
    }
}
