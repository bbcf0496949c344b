/*
 * Builds a SERVER_ASK command from a mode, using only the mode and command type.
 */
using PQProFramework.Communication.Commands.Base;

namespace PQProFramework.Communication.Commands.Special
{
    public class ServerAskCommand : Command
    {
        public ServerAskCommand(Mode TheMode) : base(TheMode, CommandType.SERVER_ASK) { }
    }
}
