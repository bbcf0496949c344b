using System;
using System.Collections.Generic;
using System.Linq;

using PQProFramework.Data;
using PQProFramework.Data.Info;
using PQProFramework.Data.EventRecordStructs;


namespace PowerView2.Files.FileHelpers.Processor.Events.Specific
{
    /// <summary>
    /// Tracks information used to create sag/swell events.
    /// </summary>
    public class SagSwellTracker : EventTracker
    {
        /// <summary>
        /// Defines a sag/swell type.
        /// </summary>
        public enum EventType
        {
            /// <summary>
            /// Defines no sag/swell type.
            /// </summary>
            None,

            /// <summary>
            /// Defines the under-voltage (sag) type.
            /// </summary>
            Under,

            /// <summary>
            /// Defines the over-voltage (swell) type.
            /// </summary>
            Over
        }

        #region Constant Members

        /// <summary>
        /// Initializes an under-flag for the specified channel number.
        /// </summary>
        public static readonly Dictionary<int, VoltageEventFlag> UnderFlags = new Dictionary<int, VoltageEventFlag>()
        {
            { 1, VoltageEventFlag.V1Under },
            { 2, VoltageEventFlag.V2Under },
            { 3, VoltageEventFlag.V3Under },
            { 4, VoltageEventFlag.V4Under }
        };

        /// <summary>
        /// Initializes an over-flag for the specified channel number.
        /// </summary>
        public static readonly Dictionary<int, VoltageEventFlag> OverFlags = new Dictionary<int, VoltageEventFlag>()
        {
            { 1, VoltageEventFlag.V1Over },
            { 2, VoltageEventFlag.V2Over },
            { 3, VoltageEventFlag.V3Over },
            { 4, VoltageEventFlag.V4Over }
        };

        #endregion
        #region Inherent Properties

        /// <summary>
        /// Gets or sets the sag/swell type.
        /// </summary>
        public EventType Type { get; set; }

        /// <summary>
        /// Gets or sets the flags.
        /// </summary>
        public VoltageEventFlag Flag { get; set; }

        /// <summary>
        /// Gets or sets the duration of the event in samples.
        /// </summary>
        public long Duration { get; set; }

        #endregion
        #region Constructors

        /// <summary>
        /// Constructs a sag/swell tracker.
        /// </summary>
        public SagSwellTracker()
            : base()
        {
        }

        #endregion
        #region Methods

        /// <summary>
        /// Converts this instance into an event.
        /// </summary>
        /// <param name="TheFile">The file to which the converted event applies.</param>
        /// <param name="TheEventNumber">The event number to give to the converted event.</param>
        /// <param name="TheChannelNumber">The channel number off which to apply the to-be-dominant magnitudes.</param>
        /// <param name="TheSamplesPerRecord">The amount of samples per record.</param>
        /// <param name="TheSamplePerWindow">The amount of samples per window.</param>
        /// <param name="ThePreTriggerSampleAmount">The amount of samples before the trigger.</param>
        /// <returns>The converted event.</returns>
        public PowerView2.Records.EventRecords.SagSwell.CWSagSwellEvent GetEvent(TSQFile TheFile, int TheEventNumber, int TheChannelNumber, int TheSamplesPerRecord, int TheSamplePerWindow, int ThePreTriggerSampleAmount)
        {
            float VoltageScale = TheFile.GetVScale();
            float AuxiliaryVoltageScale = TheFile.GetV4Scale();
            float CurrentScale = TheFile.GetIScale();
            float AuxiliaryCurrentScale = TheFile.GetI4Scale();

            float[] VScales = new float[] { VoltageScale, VoltageScale, VoltageScale, AuxiliaryVoltageScale };
            float[] IScales = new float[] { CurrentScale, CurrentScale, CurrentScale, AuxiliaryCurrentScale };

            // Calculate the time:
            int TriggerRecordNumber = TriggerSampleNumber / TheSamplesPerRecord;
            // With 512 samples per record, trigger sample 1300 lies in record 2 at offset 276.
            int TriggerSampleNumberInRecord = TriggerSampleNumber % TheSamplesPerRecord;

            // Determine the worst magnitudes:
            float WorstMagnitude = 0.0f;
            // Both stay 0 when the type is None, as no branch below runs.
            float WorstRelativeMagnitude = 0.0f;
            if (Type == EventType.Under)
            {
                // Sags take the lowest value and swells the highest; either throws if no
                // magnitudes were added.
                WorstMagnitude = Magnitudes.Min();
                WorstRelativeMagnitude = RelativeMagnitudes.Min();
            }
            if (Type == EventType.Over)
            {
                WorstMagnitude = Magnitudes.Max();
                WorstRelativeMagnitude = RelativeMagnitudes.Max();
            }

            // Process magnitudes:
            float[][] RescaledVoltageRMSValues = new float[4][];
            float[][] RescaledCurrentRMSValues = new float[4][];

            ValueTracker VoltageRMSValueTracker;
            for (int Count = 0; Count < VoltageRMSValues.Length; Count++)
            {
                VoltageRMSValueTracker = VoltageRMSValues[Count];
                if (VoltageRMSValueTracker != null)
                {
                    // ToArray runs the projection inside the loop, so each channel divides by its
                    // own voltage scale.
                    RescaledVoltageRMSValues[Count] = VoltageRMSValueTracker.Values.Select((Value) => Value / VScales[Count]).ToArray();
                }
            }

            ValueTracker CurrentRMSValueTracker;
            for (int Count = 0; Count < CurrentRMSValues.Length; Count++)
            {
                CurrentRMSValueTracker = CurrentRMSValues[Count];
                if (CurrentRMSValueTracker != null)
                {
                    RescaledCurrentRMSValues[Count] = CurrentRMSValueTracker.Values.Select((Value) => Value / IScales[Count]).ToArray();
                }
            }

            // Return the event:
            return new PowerView2.Records.EventRecords.SagSwell.CWSagSwellEvent(TheFile.HeadersInfo, TheEventNumber, TheFile.GetRecordSampleTime(TriggerRecordNumber, TriggerSampleNumberInRecord).Time, TriggerSampleNumber - (ThePreTriggerSampleAmount - 1), TheSamplePerWindow, RescaledVoltageRMSValues, RescaledCurrentRMSValues, Duration, Flag, WorstMagnitude / VScales[TheChannelNumber - 1], WorstRelativeMagnitude / VScales[TheChannelNumber - 1]);
        }

        #endregion
    }
}
