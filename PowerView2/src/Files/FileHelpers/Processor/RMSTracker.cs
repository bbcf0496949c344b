using System;
using System.Collections.Generic;
using System.Linq;

using PowerView2.Extensions;

namespace PowerView2.Files.FileHelpers.Processor
{
    /// <summary>
    /// Tracks a bunch of RMS calculations for rouhgly twelve cycles on either side of a trigger.
    /// </summary>
    public class RMSTracker
    {
        #region Member Variables

        /// <summary>
        /// Both arrays are indexed by zero-based channel, so indices 0 to 3 cover channels 1 to 4.
        /// </summary>
        private const int MaximumChannelAmount = 4;

        #endregion
        #region Inherent Properties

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
        /// Constructs an RMS tracker.
        /// </summary>
        public RMSTracker()
        {
            VoltageRMSValues = new ValueTracker[MaximumChannelAmount];
            CurrentRMSValues = new ValueTracker[MaximumChannelAmount];
        }

        #endregion
        #region Methods

        /// <summary>
        /// Supplies this instance with values to track.
        /// </summary>
        /// <param name="TheVoltageWaveforms">The voltages from which to get values.</param>
        /// <param name="TheCurrentWaveforms">The currents from which to get values.</param>
        public void Supply(float[][] TheVoltageWaveforms, float[][] TheCurrentWaveforms)
        {
            // Handle voltages:
            float[] VoltageWaveform;
            float VoltageRMS;
            // Each waveform array must have at least four entries; a null entry means the channel
            // is absent and gets no tracker.
            for (int Count = 0; Count < MaximumChannelAmount; Count++)
            {
                VoltageWaveform = TheVoltageWaveforms[Count];
                if (VoltageWaveform == null)
                {
                    continue;
                }
                // One RMS value is appended per supplied waveform, so the list grows by one per
                // Supply call for each present channel.
                VoltageRMS = Calculator.RMS(VoltageWaveform);
                if (VoltageRMSValues[Count] == null)
                {
                    VoltageRMSValues[Count] = new ValueTracker();
                }
                VoltageRMSValues[Count].Values.Add(VoltageRMS);
            }

            // Handle currents:
            float[] CurrentWaveform;
            float CurrentRMS;
            for (int Count = 0; Count < MaximumChannelAmount; Count++)
            {
                CurrentWaveform = TheCurrentWaveforms[Count];
                if (CurrentWaveform == null)
                {
                    continue;
                }
                CurrentRMS = Calculator.RMS(CurrentWaveform);
                if (CurrentRMSValues[Count] == null)
                {
                    CurrentRMSValues[Count] = new ValueTracker();
                }
                CurrentRMSValues[Count].Values.Add(CurrentRMS);
            }
        }

        /// <summary>
        /// Transfers this instance's information to the specified event tracker.
        /// </summary>
        /// <param name="TheTracker">The event tracker to which to transfer.</param>
        public void Transfer(PowerView2.Files.FileHelpers.Processor.Events.EventTracker TheTracker, int ThePreTriggerRMSValueAmount, int TheRMSValuesPerWindow)
        {
            // Holds the per-channel source tracker for both loops, including the current loop.
            ValueTracker VoltageRMSValueTracker;
            float[] Holder;

            // Handle the voltages:
            for (int Count = 0; Count < MaximumChannelAmount; Count++)
            {
                VoltageRMSValueTracker = VoltageRMSValues[Count];
                if (VoltageRMSValueTracker == null)
                {
                    continue;
                }
                if (TheTracker.VoltageRMSValues[Count] == null)
                {
                    TheTracker.VoltageRMSValues[Count] = new ValueTracker();
                }

                ValueTracker Tracker = TheTracker.VoltageRMSValues[Count];

                // The window starts ThePreTriggerRMSValueAmount values before the trigger count,
                // shifted one later; with trigger count 20 and pre-trigger 12 it skips 9 values.
                IEnumerable<float> Beginning = VoltageRMSValueTracker.Values.Skip(TheTracker.TriggerRMSValueCount - ThePreTriggerRMSValueAmount + 1); // ADD 1: Because to include pre-trigger showing.
                float[] BeginningArray = Beginning.Take(TheRMSValuesPerWindow).ToArray();

                // Every window is padded to exactly TheRMSValuesPerWindow entries, using -999
                // where too few values were tracked, so appended windows stay aligned.
                Holder = new float[TheRMSValuesPerWindow];
                Holder.Fill(-999.0f);
                BeginningArray.CopyTo(Holder, 0);
                Tracker.Values.AddRange(Holder);
            }

            // Handle the currents:
            for (int Count = 0; Count < MaximumChannelAmount; Count++)
            {
                VoltageRMSValueTracker = CurrentRMSValues[Count];
                if (VoltageRMSValueTracker == null)
                {
                    continue;
                }
                if (TheTracker.CurrentRMSValues[Count] == null)
                {
                    TheTracker.CurrentRMSValues[Count] = new ValueTracker();
                }

                ValueTracker Tracker = TheTracker.CurrentRMSValues[Count];

                // Same window selection as for the voltages, applied to the current RMS values.
                IEnumerable<float> Beginning = VoltageRMSValueTracker.Values.Skip(TheTracker.TriggerRMSValueCount - ThePreTriggerRMSValueAmount + 1); // ADD 1: Because to include pre-trigger showing.
                float[] BeginningArray = Beginning.Take(TheRMSValuesPerWindow).ToArray();

                Holder = new float[TheRMSValuesPerWindow];
                Holder.Fill(-999.0f);
                BeginningArray.CopyTo(Holder, 0);
                Tracker.Values.AddRange(Holder);
            }
        }

        #endregion
    }
}
