/*
 * Builds a CLOCK_READ command from a mode, giving the base constructor 5.
 */
using PQProFramework.Communication.Commands.Base;

namespace PQProFramework.Communication.Commands.Common
{
    public class ClockReadCommand : Command
    {
        public ClockReadCommand(Mode mode) : base(mode, CommandType.CLOCK_READ, 5) { }
    }
}
