using System;

namespace PowerView2.Controls
{
    /// <summary>
    /// Request event that indicates that a time change was requested. 
    /// </summary>
    public class RequestedTimesChangeEventArgs : EventArgs {
        /// <summary>
        /// StartRecord is one-based: the graph adds one to the time form's zero-based record index
        /// before building these arguments. NumberOfRecords is passed through unchanged.
        /// </summary>
        private int _StartRecord;
        private int _NumberOfRecords;

        /// <summary>
        /// The Current StartRecord is the Initial Time the System will labeled the Signal
        /// </summary>
        public int StartRecord
        {
            get { return _StartRecord; }
        }

        /// <summary>
        /// The Current NumberOfRecords is the NumberOfRecords per harmonics on the System
        /// </summary>
        public int NumberOfRecords
        {
            get { return _NumberOfRecords; }
        }


        /// <summary>
        /// Constructor that defines the current starting waveform that is used to begin the requested 
        /// numbers and number of waveform.      
        /// </summary>
        /// <param name="TheStartRecord">The Start Waveform number that is for the request.</param>
        /// <param name="TheNumberOfRecords">The Number of Waveforms to be shown</param>
        public RequestedTimesChangeEventArgs(int TheStartRecord, int TheNumberOfRecords) {
            _StartRecord = TheStartRecord;
            _NumberOfRecords = TheNumberOfRecords;
        }

    }
}
