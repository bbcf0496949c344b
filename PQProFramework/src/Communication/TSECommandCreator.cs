using PQProFramework;

using PQProFramework.Communication.Commands;
using PQProFramework.Communication.Commands.Base;
using PQProFramework.Communication.Commands.TSQ;

namespace PQProFramework.Communication
{
	/// <summary>
	/// Adds no commands of its own yet, so every type goes to the shared commands.
	/// </summary>
	public class TSECommandCreator : ICommandCreator
	{
		override public Command CreateCommand(CommandType type, Mode mode, CommandArgs args = null)
		{
			return CreateCommonCommand(type, mode, args);
		}
	}
}
