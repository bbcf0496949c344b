using PQProFramework;

using PQProFramework.Communication.Commands;
using PQProFramework.Communication.Commands.Base;
using PQProFramework.Communication.Commands.TSQ;

namespace PQProFramework.Communication
{
	/// <summary>
	/// Adds nothing yet, so a concrete subclass must implement CreateCommand.
	/// </summary>
	public abstract class TSECommandCreator : ICommandCreator
	{
	}
}
