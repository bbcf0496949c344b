/*
 * Event data carrying the device names found by a Bluetooth discovery.
 */
using System;
using System.Collections.Generic;

namespace PQProFramework.Wireless {
    public class BluetoothDiscoveryCompleteEventArgs : EventArgs {
        #region Attributes
        public List<String> DeviceNames;
        #endregion
    }
}
