using PQProFramework.Communication.Commands.Base;
using PQProFramework.Communication.Responses.Base;

namespace PQProFramework.Communication
{
	/// <summary>
	/// Adds nothing yet, so a concrete subclass must implement CreateCommandResponse.
	/// </summary>
	public abstract class TSECommandResponseCreator : ICommandResponseCreator
	{
	}
}
