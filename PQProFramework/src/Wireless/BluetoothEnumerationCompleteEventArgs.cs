/*
 * Event data carrying the number of Bluetooth radios found by an enumeration.
 */
using System;

namespace PQProFramework.Wireless {
    public class BluetoothEnumerationCompleteEventArgs : EventArgs {
        #region Attributes
        public UInt32 NumberOfRadios;
        #endregion
    }
}
