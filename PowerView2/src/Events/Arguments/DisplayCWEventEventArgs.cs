/*
 * Event arguments that carry one CW event record, fixed at construction, to a handler.
 */
using System;
using PowerView2.Records.EventRecords;

namespace PowerView2.Events.Arguments
{
    public class DisplayCWEventEventArgs : EventArgs
    {
        public CWEventRecord Event { get; private set; }

        public DisplayCWEventEventArgs(CWEventRecord TheEvent)
        {
            Event = TheEvent;
        }
    }
}
