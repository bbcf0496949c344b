/*
 * Payloads for the three Bluetooth completion events: how many radios enumeration found, the names
 * of discovered devices, and whether a connection succeeded.
 */
using System;
using System.Collections.Generic;

namespace PQProFramework.Wireless
{
    public class BluetoothEnumerationCompleteEventArgs : EventArgs
    {
        public uint NumberOfRadios { get; set; } = 0;
    }

    public class BluetoothDiscoveryCompleteEventArgs : EventArgs
    {
        public List<string> DeviceNames { get; set; }
    }

    public class BluetoothDeviceConnectedEventArgs : EventArgs
    {
        public bool Success { get; set; } = false;
    }
}
