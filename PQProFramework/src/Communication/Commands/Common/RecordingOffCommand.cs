/*
 * Builds a RECORDING_OFF command from a mode, using only the mode and command type.
 */
using PQProFramework.Communication.Commands.Base;

namespace PQProFramework.Communication.Commands.Common
{
    public class RecordingOffCommand : Command
    {
        public RecordingOffCommand(Mode mode) : base(mode, CommandType.RECORDING_OFF) { }
    }
}
