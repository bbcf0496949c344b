/*
 * Handler signature taking the sender and received Bluetooth packet arguments.
 */
using PQProFramework.EventArgument;

namespace PQProFramework
{
	namespace Delegate
	{
		public delegate void ReceivedBluetoothPacketEventHandler(object Sender, ReceivedBluetoothPacketEventArgs EventArguments);
	}
}
