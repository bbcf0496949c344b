/*
 * Handler signature taking the sender and received command packet arguments.
 */
using PQProFramework.EventArgument;

namespace PQProFramework
{
	namespace Delegate
	{
		public delegate void ReceivedCommandPacketEventHandler(object Sender, ReceivedCommandPacketEventArgs EventArguments);
	}
}
