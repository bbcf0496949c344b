using System;
using System.Collections.Generic;
using System.Linq;

using PowerView2.Records;
using PowerView2.Records.EventRecords;

namespace PowerView2.Files.FileHelpers.Processor
{
    /// <summary>
    /// Tracks information used to create calculated event records.
    /// </summary>
    public class CalculatedEventTracker
    {
        #region Constant Members

        /// <summary>
        /// Defines the maximum amount of channels for which calculated event records can be created.
        /// </summary>
        public const int ChannelLimit = 4;

        #endregion
        #region Inherent Properties

        /// <summary>
        /// Gets or sets the record number of the trigger that triggered the event.
        /// </summary>
        public int TriggerRecordNumber { get; set; }

        /// <summary>
        /// Gets or sets the duration of the event in seconds.
        /// </summary>
        public int Duration { get; set; }

        /// <summary>
        /// Gets or sets the channel number to which the event applies.
        /// </summary>
        public int ChannelNumber { get; set; }

        /// <summary>
        /// Gets or sets the type of the event.
        /// </summary>
        public CalculatedEventRecord.Type Type { get; set; }

        /// <summary>
        /// Gets the magnitudes of the event.
        /// </summary>
        public List<float> Magnitudes { get; private set; }

        #endregion
        #region Constructors

        /// <summary>
        /// Constructs a calculated event tracker.
        /// </summary>
        public CalculatedEventTracker()
        {
            Magnitudes = new List<float>();
        }

        #endregion
        #region Methods

        /// <summary>
        /// Converts this instance into a calculated event record.
        /// </summary>
        /// <param name="TheFile">The file to which the converted calcualted event record applies.</param>
        /// <param name="TheQuantity">The quantity about which the converted calcualted event record speaks.</param>
        /// <param name="TheNumber">The number to give to the converted calcualted event record.</param>
        /// <param name="TheEntriesPerChannel">The amount of entries per channel associated with the specified quantity.</param>
        /// <param name="TheChannelAmount">The total amount of channels already present in the specified file.</param>
        /// <param name="ThePreTriggerCount">The portion of a trend's duration that was recorded before the trigger.</param>
        /// <param name="TheWindowWidth">The amount of record to include in the converted event.</param>
        /// <returns>The converted calculated event record.</returns>
        public CalculatedEventRecord GetEventRecord(FileBase TheFile, QUANTITY TheQuantity, int TheNumber, int TheEntriesPerChannel, int TheChannelAmount, int ThePreTriggerCount, int TheWindowWidth)
        {
            float Comparator;
            float WorstMagnitude;
            float Magnitude;

            int NumberOfRecords = TheFile.GetNumRecord();

            DateTime EventTime = TheFile.GetRecordTime(TriggerRecordNumber).Time;

            float MagnitudeDivisor;
            // The window starts ThePreTriggerCount records before the trigger, clamped to record
            // 0; with trigger 3 and pre-trigger 5 it starts at 0.
            int FileRecordNumber = Math.Max(TriggerRecordNumber - ThePreTriggerCount, 0);
            // One more than the window width is taken so both ends are included, cut short at the
            // end of the file; with 100 records, start 95 and width 10, only 5 are taken.
            int RecordAmount = Math.Min(TheWindowWidth + 1, NumberOfRecords - FileRecordNumber);

            // Each quantity picks the divisor that turns stored magnitudes into scaled values; THD
            // and unbalance use 1 so they pass through unchanged.
            if (TheQuantity == QUANTITY.THDV)
            {
                MagnitudeDivisor = 1.0f;
            }
            else if (TheQuantity == QUANTITY.THDI)
            {
                MagnitudeDivisor = 1.0f;
            }
            else if (TheQuantity == QUANTITY.WATTS)
            {
                MagnitudeDivisor = TheFile.GetWScale();
            }
            else if (TheQuantity == QUANTITY.VA)
            {
                MagnitudeDivisor = TheFile.GetVAScale();
            }
            else if (TheQuantity == QUANTITY.VAR)
            {
                MagnitudeDivisor = TheFile.GetVARScale();
            }
            else if (TheQuantity == QUANTITY.POWER_FACTOR)
            {
                MagnitudeDivisor = TheFile.GetPFScale();
            }
            else if (TheQuantity == QUANTITY.WATTS_CH4)
            {
                MagnitudeDivisor = TheFile.GetW4Scale();
            }
            else if (TheQuantity == QUANTITY.VA_CH4)
            {
                MagnitudeDivisor = TheFile.GetVA4Scale();
            }
            else if (TheQuantity == QUANTITY.VAR_CH4)
            {
                MagnitudeDivisor = TheFile.GetVAR4Scale();
            }
            else if (TheQuantity == QUANTITY.PF_CH4)
            {
                MagnitudeDivisor = TheFile.GetPF4Scale();
            }
            else if (TheQuantity == QUANTITY.UNBAL_V)
            {
                MagnitudeDivisor = 1.0f;
            }
            else if (TheQuantity == QUANTITY.UNBAL_I)
            {
                MagnitudeDivisor = 1.0f;
            }
            else
            {
                // Any quantity not listed here is rejected before a record is built.
                throw new NotSupportedException(string.Format("The quantity '{0}' is not supported.", TheQuantity));
            }

            // Stays 0 when the power factor event is not of the Under type, since only Under is
            // handled for power factor.
            WorstMagnitude = 0.0f;

            if (TheQuantity == QUANTITY.POWER_FACTOR || TheQuantity == QUANTITY.PF_CH4)
            {
                // For power factor the worst value is the one whose magnitude is closest to 1 by
                // absolute value, keeping its sign; with 0.8 and -0.95 the comparators are 0.2 and
                // 0.05, so -0.95 wins.
                if (Type == CalculatedEventRecord.Type.Under)
                {
                    float ShiftedWorstMagnitude = 0.0f;
                    // Starting at the largest float lets the first magnitude always replace the
                    // initial value.
                    float ComparatorDifferenceOfShiftedWorstMagnitude = Single.MaxValue;
                    for (int Count = 0; Count < Magnitudes.Count; Count++)
                    {
                        Magnitude = Magnitudes[Count];
                        Comparator = 1.0f - Math.Abs(Magnitude);
                        if (Comparator < ComparatorDifferenceOfShiftedWorstMagnitude)
                        {
                            ShiftedWorstMagnitude = Magnitude;
                            ComparatorDifferenceOfShiftedWorstMagnitude = Comparator;
                        }
                    }

                    WorstMagnitude = ShiftedWorstMagnitude;
                }
            }
            else
            {
                if (Type == CalculatedEventRecord.Type.Under)
                {
                    // Min and Max throw on an empty Magnitudes list, so at least one magnitude
                    // must be added before conversion.
                    WorstMagnitude = Magnitudes.Min();
                }
                if (Type == CalculatedEventRecord.Type.Over)
                {
                    WorstMagnitude = Magnitudes.Max();
                }
            }

            // The worst magnitude is divided by the quantity's divisor so the record holds scaled
            // units.
            return new CalculatedEventRecord(TheFile, TheQuantity, TheNumber, EventTime, Duration, ChannelNumber, TheEntriesPerChannel, TheChannelAmount, Type, WorstMagnitude / MagnitudeDivisor, FileRecordNumber, RecordAmount);
        }

        #endregion
    }
}
