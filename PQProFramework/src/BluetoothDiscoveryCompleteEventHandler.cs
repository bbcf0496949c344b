/*
 * Handler signature taking the sender and Bluetooth discovery completion arguments.
 */
using System;

namespace PQProFramework
{
	namespace Wireless
	{
		public delegate void BluetoothDiscoveryCompleteEventHandler(object Sender,
																   BluetoothDiscoveryCompleteEventArgs EventArgs);
	}
}
