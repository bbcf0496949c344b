/*
 * Read-only event data for a server discovery request; it carries one flag, Fast.
 */
using System;

namespace PQProFramework.EventArgument {
    public class RequestedServerDiscoverEventArgs : EventArgs {
        #region Properties
        private Boolean _Fast;

        public Boolean Fast {
            get {
                return (this._Fast);
            }
        }
        #endregion

        #region Constructor
        public RequestedServerDiscoverEventArgs(Boolean TheFast) {
            this._Fast = TheFast;
        }
        #endregion
    }
}
