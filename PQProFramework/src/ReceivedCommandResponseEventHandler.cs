/*
 * Handler signature taking the sender and received command response arguments.
 */
using PQProFramework.EventArgument;

namespace PQProFramework
{
	namespace Delegate
	{
		public delegate void ReceivedCommandResponseEventHandler(object Sender, ReceivedCommandResponseEventArgs EventArguments);
	}
}
