/*
 * Builds a CALIBRATING command from a mode, giving the base constructor 5.
 */
using PQProFramework.Communication.Commands.Base;

namespace PQProFramework.Communication.Commands.Common
{
    public class CalibrateCommand : Command
    {
        public CalibrateCommand(Mode mode) : base(mode, CommandType.CALIBRATING, 5) { }
    }
}
