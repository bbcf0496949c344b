/*
 * Reads voltage event records by fixing ReadEventCommandTSQ to the READ_EVENT_VOLTAGE command
 * type.
 */
using PQProFramework.Communication.Commands.Base;

namespace PQProFramework.Communication.Commands.TSQ
{
    public class ReadEventVoltageCommandTSQ : ReadEventCommandTSQ
    {
        public ReadEventVoltageCommandTSQ(Mode TheMode, ReadEventArgsTSQ TheCommandArgs)
            : base(TheMode, CommandType.READ_EVENT_VOLTAGE, TheCommandArgs) { }
    }
}
