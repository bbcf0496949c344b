using System;

namespace PowerView2
{
    /// <summary>
    /// Event data for the ReportProgressHandler delegate of File, naming the quantity the progress
    /// refers to.
    /// </summary>
    public class ProgressArgs : EventArgs
    {
        public QuantityUUID code;

        /// <summary>
        /// Used in events of the class <c>File</c> to indicate status updates 
        /// </summary>
        /// <param name="type">indicates the fields used</param>
        public ProgressArgs(QuantityUUID type) {
            code = type;
        }
    } 
}
