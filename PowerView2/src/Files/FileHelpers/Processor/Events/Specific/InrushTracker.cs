using System.Collections.Generic;
using System.Linq;

using PQProFramework.Data;
using PQProFramework.Data.Info;
using PQProFramework.Data.EventRecordStructs;


namespace PowerView2.Files.FileHelpers.Processor.Events.Specific
{
    /// <summary>
    /// Tracks information used to create inrush events.
    /// </summary>
    public class InrushTracker : EventTracker
    {
        #region Constant Members

        /// <summary>
        /// Initializes an overflag for the specified channel number.
        /// </summary>
        public static readonly Dictionary<int, InrushChannelFlag> OverFlags = new Dictionary<int, InrushChannelFlag>()
        {
            { 1, InrushChannelFlag.Ch1 },
            { 2, InrushChannelFlag.Ch2 },
            { 3, InrushChannelFlag.Ch3 },
            { 4, InrushChannelFlag.Ch4 }
        };

        #endregion
        #region Inherent Properties

        /// <summary>
        /// Gets or sets the flags.
        /// </summary>
        public InrushChannelFlag Flag { get; set; }

        #endregion
        #region Constructors

        /// <summary>
        /// Constructs an inrush tracker.
        /// </summary>
        public InrushTracker()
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
        public PowerView2.Records.EventRecords.Inrush.CWInrushEvent GetEvent(TSQFile TheFile, int TheEventNumber, int TheChannelNumber, int TheSamplesPerRecord, int TheSamplePerWindow, int ThePreTriggerSampleAmount)
        {
            // Channels 1 to 3 share the main scale and channel 4 uses the auxiliary scale, indexed
            // by zero-based channel.
            float VoltageScale = TheFile.GetVScale();
            float AuxiliaryVoltageScale = TheFile.GetV4Scale();
            float CurrentScale = TheFile.GetIScale();
            float AuxiliaryCurrentScale = TheFile.GetI4Scale();

            float[] VScales = new float[] { VoltageScale, VoltageScale, VoltageScale, AuxiliaryVoltageScale };
            float[] IScales = new float[] { CurrentScale, CurrentScale, CurrentScale, AuxiliaryCurrentScale };

            // Calculate the time:
            int TriggerRecordNumber = TriggerSampleNumber / TheSamplesPerRecord;
            // Splits the absolute sample number into a record and an offset; with 512 samples per
            // record, sample 1300 is record 2, offset 276.
            int TriggerSampleNumberInRecord = TriggerSampleNumber % TheSamplesPerRecord;

            // Determine the worst magnitudes:
            float WorstMagnitude = Magnitudes.Max();
            // For inrush the worst value is always the maximum; Max throws when no magnitude was
            // added.
            float WorstRelativeMagnitude = RelativeMagnitudes.Max();

            // Process magnitudes:
            float[][] RescaledVoltageRMSValues = new float[4][];
            float[][] RescaledCurrentRMSValues = new float[4][];

            ValueTracker VoltageRMSValueTracker;
            for (int Count = 0; Count < VoltageRMSValues.Length; Count++)
            {
                VoltageRMSValueTracker = VoltageRMSValues[Count];
                if (VoltageRMSValueTracker != null)
                {
                    // Count is captured by the lambda but ToArray runs it at once, so each channel
                    // uses its own scale.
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
            return new PowerView2.Records.EventRecords.Inrush.CWInrushEvent(TheFile.HeadersInfo, TheEventNumber, TheFile.GetRecordSampleTime(TriggerRecordNumber, TriggerSampleNumberInRecord).Time, TriggerSampleNumber - (ThePreTriggerSampleAmount - 1), TheSamplePerWindow, RescaledVoltageRMSValues, RescaledCurrentRMSValues, Flag, WorstMagnitude / IScales[TheChannelNumber - 1], WorstRelativeMagnitude / IScales[TheChannelNumber - 1]);
        }

        #endregion
    }
}
