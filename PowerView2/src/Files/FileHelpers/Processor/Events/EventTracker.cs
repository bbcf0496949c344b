using System.Collections.Generic;

namespace PowerView2.Files.FileHelpers.Processor.Events
{
    /// <summary>
    /// Tracks information used to create TSQ events.
    /// </summary>
    public class EventTracker
    {
        #region Constant Members

        /// <summary>
        /// The maximum amount of channels.
        /// </summary>
        public const int MaximumChannelAmount = 4;

        #endregion
        #region Inherent Properties

        /// <summary>
        /// Gets or sets the channel to which the event being tracked belongs.
        /// </summary>
        public int Channel { get; set; }

        /// <summary>
        /// Gets or sets the sample number of the trigger that produced the event being tracked.
        /// </summary>
        public int TriggerSampleNumber { get; set; }

        /// <summary>
        /// Gets or sets the count of RMS values already offered before the trigger.
        /// </summary>
        public int TriggerRMSValueCount { get; set; }

        /// <summary>
        /// Gets the magnitudes of the event being tracked.
        /// </summary>
        public List<float> Magnitudes { get; private set; }

        /// <summary>
        /// Gets the relative magnitudes of the event being tracked.
        /// </summary>
        public List<float> RelativeMagnitudes { get; private set; }

        /// <summary>
        /// Gets the voltage RMS value trackers.
        /// </summary>
        public ValueTracker[] VoltageRMSValues { get; private set; }

        /// <summary>
        /// Gets the current RMS value trackers.
        /// </summary>
        public ValueTracker[] CurrentRMSValues { get; private set; }

        #endregion
        #region Constructors

        /// <summary>
        /// Constructs an event tracker.
        /// </summary>
        public EventTracker()
        {
            // Magnitudes and relative magnitudes are collected in parallel and reduced by the
            // specific trackers when an event is made.
            Magnitudes = new List<float>();
            RelativeMagnitudes = new List<float>();

            // Entries stay null until a channel's RMS values are transferred in, and a null entry
            // marks an absent channel.
            VoltageRMSValues = new ValueTracker[MaximumChannelAmount];
            CurrentRMSValues = new ValueTracker[MaximumChannelAmount];
        }

        #endregion
    }
}
