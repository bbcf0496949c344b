using System;

namespace PowerView2.Controls
{
    /// <summary>
    /// Request event that indicates that a magnitude change was requested. 
    /// </summary>
    public class RequestedMagnitudesChangeEventArgs : EventArgs {
        /// <summary>
        /// The graph raises its magnitude event with its current unit and channel-4 flag.
        /// </summary>
        private string _Unit;
        private bool _Channel4;


        /// <summary>
        /// The Current Unit of the System
        /// </summary>
        public string Unit
        {
            get { return _Unit; }
        }

        /// <summary>
        /// The Boolean Value of CurrentChannel4 
        /// </summary>
        public bool Channel4
        {
            get { return _Channel4; }

        }

        /// <summary>
        /// Constructor that defines the current Unit and Boolean Value of CurrentChannel4   
        /// </summary>
        /// <param name="TheUnit">The Unit that is for the Value of the System.</param> 
        /// <param name="TheChannel4">Determines whether or not the current channel was bracketed as channel 4.</param>
        public RequestedMagnitudesChangeEventArgs(string TheUnit, bool TheChannel4) {
            _Unit = TheUnit;
            _Channel4 = TheChannel4;
        }

    }
}
