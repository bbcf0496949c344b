/*
 * Handler signature taking the sender and in-progress Bluetooth packet reception arguments.
 */
using PQProFramework.EventArgument;

namespace PQProFramework
{
	namespace Delegate
	{
		public delegate void ReceivingBluetoothPacketEventHandler(object Sender, ReceivingBluetoothPacketEventArgs EventArguments);
	}
}
