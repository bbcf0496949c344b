using PQProFramework.Communication.Commands.Base;
using PQProFramework.Communication.Responses.Base;

namespace PQProFramework.Communication
{
	/// <summary>
	/// Adds no responses of its own yet, so every type goes to the shared responses.
	/// </summary>
	public class TSECommandResponseCreator : ICommandResponseCreator
	{
		override public CommandResponse CreateCommandResponse(CommandType commandType, byte[] packetData, int packetNum, Mode mode)
		{
			return CreateCommandResponseCommon(commandType, packetData, packetNum, mode);
		}
	}
}
