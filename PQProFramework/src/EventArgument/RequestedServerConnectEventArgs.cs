/*
 * Read-only event data for a server connect request; it carries only the name of the device.
 */
using System;

namespace PQProFramework.EventArgument {
    public class RequestedServerConnectEventArgs : EventArgs {
        #region Properties
        private String _DeviceName;

        public String DeviceName {
            get {
                return (this._DeviceName);
            }
        }
        #endregion

        #region Constructor
        public RequestedServerConnectEventArgs(String TheDeviceName) {
            this._DeviceName = TheDeviceName;
        }
        #endregion
    }
}
