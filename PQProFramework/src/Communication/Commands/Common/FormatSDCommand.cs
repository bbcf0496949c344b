/*
 * Builds a FORMAT_SD command from a mode, using only the mode and command type.
 */
using PQProFramework.Communication.Commands.Base;

namespace PQProFramework.Communication.Commands.Common
{
    public class FormatSDCommand : Command
    {
        public FormatSDCommand(Mode mode) : base(mode, CommandType.FORMAT_SD) { }
    }
}
