/*
 * Handler signature taking the sender and received command response packet arguments.
 */
using PQProFramework.EventArgument;

namespace PQProFramework
{
	namespace Delegate
	{
		public delegate void ReceivedCommandResponsePacketEventHandler(object Sender, ReceivedCommandResponsePacketEventArgs EventArguments);
	}
}
