using System;

namespace PowerView2.Controls {
    /// <summary>
    /// Request event that indicates that a channel change was requested. 
    /// </summary>
    public class RequestedChannelsChangeEventArgs : EventArgs {
        /// <summary>
        /// Holds the harmonic channel selected in the channel dialog when the request was raised.
        /// </summary>
        private int _HarmonicChannel;
        /// <summary>
        /// Shows the Harmonic Channel Number that is now requested.
        /// </summary>
        public int HarmonicChannel {
            get { return _HarmonicChannel; }
        }
        /// <summary>
        /// Constructor that defines the current harmonic channel that is requested      
        /// </summary>
        /// <param name="TheHarmonicChannel">The Harmonic Channel Number that is for the request.</param>
        public RequestedChannelsChangeEventArgs(int TheHarmonicChannel) {
            _HarmonicChannel = TheHarmonicChannel;
        }

    }
}
