/*
 * Handler signature taking the sender and in-progress command response packet arguments.
 */
using PQProFramework.EventArgument;

namespace PQProFramework
{
	namespace Delegate
	{
		public delegate void ReceivingCommandResponsePacketEventHandler(object Sender, ReceivingCommandResponsePacketEventArgs EventArguments);
	}
}
