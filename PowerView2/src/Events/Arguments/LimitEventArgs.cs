/*
 * Event arguments carrying a drawing point; Location has a public setter, so a handler may
 * overwrite it.
 */
using System;
using PowerView2.Records.EventRecords;
using System.Drawing;
using PowerView2.Elements;

namespace PowerView2.Events.Arguments
{
    public class LimitEventArgs : EventArgs
    {
        public Point Location { get; set; }

        public LimitEventArgs(Point TheLocation)
        {
            Location = TheLocation;
        }
    }
}
