/*
 * Handler signature taking the sender and Bluetooth enumeration completion arguments.
 */
using System;


namespace PQProFramework
{
	namespace Wireless
	{
		public delegate void BluetoothEnumerationCompleteEventHandler(object Sender, BluetoothEnumerationCompleteEventArgs EventArgs);
	}
}
