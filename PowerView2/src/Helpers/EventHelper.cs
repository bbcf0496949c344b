using PowerView2.EventRecords;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PowerView2.Helpers
{
    /// <summary>
    /// Helps with event handling end to end.
    /// </summary>
    public static class EventHelper
    {
        #region METHODS

        #region Public Methods

        /// <summary>
        /// Gets unique event records. When subsetting is done, overlapping event records near each other may exist, and should be grouped together if their subset times are within each other.
        /// </summary>
        /// <param name="TheEvents">The event records.</param>
        /// <returns>The unique event records.</returns>
        public static EventRecord[] GetUniqueEvents(EventRecord[] TheEvents)
        {
            List<EventRecord> Return = new List<EventRecord>();
            EventRecord LastEventRecord = null;
            // Sorted on a copy so that the caller's array keeps its original order.
            EventRecord[] Sorted = (EventRecord[])TheEvents.Clone();

            Array.Sort(Sorted, (L, R) => { return DateTime.Compare(L.GetEventTriggerTime(), R.GetEventTriggerTime()); });

            foreach (EventRecord EventRecord in Sorted)
            {
                bool ShouldLog = false;

                if (LastEventRecord == null)
                {
                    ShouldLog = true;
                }
                else
                {
                    DateTime Time = EventRecord.GetEventTriggerTime();
                    // Sample times are offsets in seconds from the trigger; an empty array makes
                    // First throw.
                    double[] SampleTimes = LastEventRecord.GetWaveformSampleTimes();
                    DateTime TriggerTime = LastEventRecord.GetEventTriggerTime();
                    DateTime MinimumTime = TriggerTime.AddSeconds(SampleTimes.First());
                    DateTime MaximumTime = TriggerTime.AddSeconds(SampleTimes.Last());

                    // A trigger inside the last kept event's waveform window is merged into that
                    // event; windows are chained only through kept events.
                    if (!(MinimumTime <= Time && Time <= MaximumTime))
                    {
                        ShouldLog = true;
                    }
                }

                if (ShouldLog)
                {
                    LastEventRecord = EventRecord;
                    Return.Add(LastEventRecord);
                }
            }

            return Return.ToArray();
        }

        #endregion

        #endregion
    }
}
