/*
 * Holds the parameters of one update request: quantity, channels, thresholds, which directions to
 * report, range, divider, a time window and a record range. Every value is fixed except
 * Continuing, which starts false and may be set later. The two copy constructors derive a new
 * request from an existing one, replacing either the thresholds or the time window. Both clone the
 * arrays, while the main constructor keeps the arrays it is given.
 */
using System;
using PowerView2.Records.EventRecords;

namespace PowerView2.Events.Arguments
{
    [Serializable]
    public class UpdateCalculatedEventsEventArgs : EventArgs
    {
        /// <summary>
        /// Two pairs of names for positions 0 and 1, for two-element arrays laid out as under/over
        /// or lead/lag.
        /// </summary>
        public const int UnderIndex = 0;
        public const int OverIndex  = 1;

        public const int LeadIndex = 0;
        public const int LagIndex  = 1;

        public QUANTITY Quantity        { get; private set; }
        public int[]    Channels        { get; private set; }
        public double[] Thresholds      { get; private set; }
        public bool     Unders          { get; private set; }
        public bool     Overs           { get; private set; }
        public double   Range           { get; private set; }
        public double   Divider         { get; private set; }
        public double   StartTime       { get; private set; }
        public double   EndTime         { get; private set; }
        public int      StartRecord     { get; private set; }
        public int      NumberOfRecords { get; private set; }
        public bool     Continuing      { get; set; }

        public UpdateCalculatedEventsEventArgs(QUANTITY TheQuantity, int[] TheChannels, double[] TheThresholds, bool WantUnders, bool WantOvers, double TheRange, double TheDivider, double TheStartTime, double TheEndTime, int TheStartRecord, int TheNumberOfRecords)
        {
            Quantity        = TheQuantity;
            Channels        = TheChannels;
            Thresholds      = TheThresholds;
            Unders          = WantUnders;
            Overs           = WantOvers;
            Range           = TheRange;
            Divider         = TheDivider;
            StartTime       = TheStartTime;
            EndTime         = TheEndTime;
            StartRecord     = TheStartRecord;
            NumberOfRecords = TheNumberOfRecords;
            Continuing      = false;
        }

        /// <summary>
        /// Clones the channels and the supplied thresholds, so the new request shares no array with
        /// the old one or the caller; Continuing resets to false rather than being copied.
        /// </summary>
        public UpdateCalculatedEventsEventArgs(UpdateCalculatedEventsEventArgs e, double[] TheThresholds) : this(e.Quantity, (int[])e.Channels.Clone(), (double[])TheThresholds.Clone(), e.Unders, e.Overs, e.Range, e.Divider, e.StartTime, e.EndTime, e.StartRecord, e.NumberOfRecords) { }
        public UpdateCalculatedEventsEventArgs(UpdateCalculatedEventsEventArgs e, double TheStartTime, double TheEndTime) : this(e.Quantity, (int[])e.Channels.Clone(), (double[])e.Thresholds.Clone(), e.Unders, e.Overs, e.Range, e.Divider, TheStartTime, TheEndTime, e.StartRecord, e.NumberOfRecords) { }
    }
}
