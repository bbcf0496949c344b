/*
 * Delegate types that pair each Bluetooth event with its payload class; WCL exposes the
 * enumeration and discovery ones as static events.
 */
using System;

namespace PQProFramework.Wireless
{
    public delegate void BluetoothEnumerationCompleteEventHandler(object Sender, BluetoothEnumerationCompleteEventArgs EventArgs);
    public delegate void BluetoothDiscoveryCompleteEventHandler(object Sender, BluetoothDiscoveryCompleteEventArgs EventArgs);
    public delegate void BluetoothDeviceConnectedEventHandler(object Sender, BluetoothDeviceConnectedEventArgs EventArgs);
}
