/*
 * Event arguments that carry one calculated event record, set once by the constructor and
 * read-only to handlers.
 */
using System;
using PowerView2.Records.EventRecords;

namespace PowerView2.Events.Arguments
{
    public class DisplayCalculatedEventEventArgs : EventArgs
    {
        public CalculatedEventRecord EventRecord { get; private set; }

        public DisplayCalculatedEventEventArgs(CalculatedEventRecord TheEventRecord)
        {
            EventRecord = TheEventRecord;
        }
    }
}
