/*
 * Builds a SERVER_DISCONNECT command from a mode, using only the mode and command type.
 */
using PQProFramework.Communication.Commands.Base;

namespace PQProFramework.Communication.Commands.Special
{
    public class ServerDisconnectCommand : Command
    {
        public ServerDisconnectCommand(Mode TheMode) : base(TheMode, CommandType.SERVER_DISCONNECT) { }
    }
}
