/*
 * Scans a run of RMS records for one setup quantity and turns threshold crossings into calculated
 * event records. Calculate reads the records through the file's callback and, for each record,
 * GetRecordData picks the scaled per-channel values. It then hands them to ProcessRecordDataForPF
 * for the power factor quantities or to ProcessRecordData for the rest. Those two keep one open
 * event per channel in a four-slot tracker array that persists between callbacks, append finished
 * events to a shared list, and flush open ones on the last record. GetUniqueEventRecords then
 * sorts finished records by trigger time and drops records that start inside the window of the one
 * kept before them.
 */
using PowerView2.Constants;
using PowerView2.Events.Arguments;
using PowerView2.Files;
using PowerView2.Files.FileHelpers.Processor;
using PowerView2.Records.EventRecords;
using PowerView2.RMSRecords;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PowerView2.Helpers
{
    /// <summary>
    /// A helper class for calculated event detection, extraction, and subsetting.
    /// </summary>
    public static class CalculatedEventHelper
    {
        #region CONSTANTS

        /// <summary>
        /// Offsets of the minimum and average entries inside a channel's subset; the two threshold
        /// reads in ProcessRecordData also use them as positions 0 and 1 of the request's
        /// Thresholds array.
        /// </summary>
        private const int MinimumIndex = 0;
        private const int AverageIndex = 1;
        private const int MaximumIndex = 2;

        /// <summary>
        /// The amount of channels the TSQ supports.
        /// </summary>
        public const int ChannelLimit = 4;

        /// <summary>
        /// The value to write when a null data value is found.
        /// </summary>
        public const double NullDataValue = -999;

        #endregion

        #region FIELDS

        /// <summary>
        /// An array of the quantities supported by calculated event detection.
        /// </summary>
        public static readonly QUANTITY[] Quantities = new QUANTITY[]
        {
            QUANTITY.THDV,
            QUANTITY.THDI,
            QUANTITY.WATTS,
            QUANTITY.VA,
            QUANTITY.VAR,
            QUANTITY.POWER_FACTOR,
            QUANTITY.WATTS_CH4,
            QUANTITY.VA_CH4,
            QUANTITY.VAR_CH4,
            QUANTITY.PF_CH4,
            QUANTITY.UNBAL_V,
            QUANTITY.UNBAL_I
        };

        #endregion

        #region METHODS

        #region Private Methods

        /// <summary>
        /// Returns one array per record: the three-phase quantities yield one block per channel
        /// sized by TheChannelAmount, while the channel 4 power quantities are wrapped as a
        /// single-element array. Every scale is read from the file before the quantity is known,
        /// whichever branch is taken.
        /// </summary>
        private static float[] GetRecordData(FileBase TheFile, RMSRecord TheRecord, QUANTITY TheSetupQuantity, int TheChannelAmount)
        {
            float WScale = TheFile.GetWScale();
            float VAScale = TheFile.GetVAScale();
            float VARScale = TheFile.GetVARScale();
            float PFScale = TheFile.GetPFScale();
            float W4Scale = TheFile.GetW4Scale();
            float VA4Scale = TheFile.GetVA4Scale();
            float VAR4Scale = TheFile.GetVAR4Scale();
            float PF4Scale = TheFile.GetPF4Scale();
            float[] RecordData;

            if (TheSetupQuantity == QUANTITY.THDV)
            {
                RecordData = TheRecord.ReadTHDV(TheChannelAmount);
            }
            else if (TheSetupQuantity == QUANTITY.THDI)
            {
                RecordData = TheRecord.ReadTHDI(TheChannelAmount);
            }
            else if (TheSetupQuantity == QUANTITY.WATTS)
            {
                RecordData = TheRecord.ReadRPower(WScale, TheChannelAmount);
            }
            else if (TheSetupQuantity == QUANTITY.VA)
            {
                RecordData = TheRecord.ReadAPower(VAScale, TheChannelAmount);
            }
            else if (TheSetupQuantity == QUANTITY.VAR)
            {
                RecordData = TheRecord.ReadKVAR(VARScale, TheChannelAmount);
            }
            else if (TheSetupQuantity == QUANTITY.POWER_FACTOR)
            {
                RecordData = TheRecord.ReadPowerFactor(PFScale, TheChannelAmount, true);
            }
            else if (TheSetupQuantity == QUANTITY.WATTS_CH4)
            {
                RecordData = new float[] { TheRecord.ReadR4Power(W4Scale) };
            }
            else if (TheSetupQuantity == QUANTITY.VA_CH4)
            {
                RecordData = new float[] { TheRecord.ReadA4Power(VA4Scale) };
            }
            else if (TheSetupQuantity == QUANTITY.VAR_CH4)
            {
                RecordData = new float[] { TheRecord.ReadCh4KVAR(VAR4Scale) };
            }
            else if (TheSetupQuantity == QUANTITY.PF_CH4)
            {
                RecordData = new float[] { TheRecord.ReadPF4(PF4Scale, true) };
            }
            else if (TheSetupQuantity == QUANTITY.UNBAL_V)
            {
                RecordData = TheRecord.ReadUnbalV();
            }
            else if (TheSetupQuantity == QUANTITY.UNBAL_I)
            {
                RecordData = TheRecord.ReadUnbalI();
            }
            else
            {
                // Any quantity outside the twelve handled here throws, including NONE, which
                // GetCodeForHelper does accept.
                throw new NotSupportedException(string.Format("The quantity '{0}' is not supported.", TheSetupQuantity));
            }

            return RecordData;
        }

        /// <summary>
        /// Advances each requested channel's event state by one record. A tracker opens on the
        /// first record that crosses a threshold and stores one magnitude per record until Duration
        /// reaches RecordLength. It then keeps counting records while the same kind of crossing
        /// continues and is logged on the first record where it stops. Channel numbers are 1-based
        /// and index TheTrackers directly, so they must lie between 1 and ChannelLimit.
        /// </summary>
        private static void ProcessRecordData(FileBase TheFile, int TheRecordNumber, float[] TheRecordData, CalculatedEventTracker[] TheTrackers, List<CalculatedEventRecord> TheEventRecords, UpdateCalculatedEventsEventArgs TheEventArguments, QuantityUUID TheCodeForHelper, int TheChannelAmount, bool IsLastRecord)
        {
            double Interval = TheFile.GetInterval();
            QUANTITY Quantity = TheEventArguments.Quantity;
            int[] Channels = TheEventArguments.Channels;
            // Thresholds[0] is the under limit and Thresholds[1] the over limit; any third
            // threshold entry is ignored here.
            double MinimumThresholdMagnitude = TheEventArguments.Thresholds[MinimumIndex];
            double MaximumThresholdMagnitude = TheEventArguments.Thresholds[AverageIndex];
            bool Unders = TheEventArguments.Unders;
            bool Overs = TheEventArguments.Overs;
            double Range = TheEventArguments.Range;
            bool IsPower = Quantity == QUANTITY.WATTS || Quantity == QUANTITY.VA || Quantity == QUANTITY.VAR;
            bool IsCh4Power = Quantity == QUANTITY.WATTS_CH4 || Quantity == QUANTITY.VA_CH4 || Quantity == QUANTITY.VAR_CH4;
            // Range is divided into whole record intervals, rounding up. For example, Range 10 and
            // Interval 3 give MaximumRecords 4; with TriggerLength 1, RecordLength is 3.
            int MaximumRecords = (int)Math.Ceiling(Range / Interval);
            int TriggerLength = 1;
            int RecordLength = MaximumRecords - TriggerLength;
            // The layout is either one value per channel or three values (minimum, average,
            // maximum) per channel stored side by side; any other count is rejected below.
            int EntriesPerChannel = GraphHelper.GetNumMinMaxAvgSubsetsRMS(TheCodeForHelper, false, HarmonicMode.None, null, false);

            foreach (int ChannelNumber in Channels)
            {
                int ChannelIndex = ChannelNumber - 1;
                // Channel 2 with three entries per channel starts at index 3, so its minimum is
                // read from 3 and its maximum from 5.
                int ChannelSubsetIndex = EntriesPerChannel * ChannelIndex;
                CalculatedEventTracker Tracker = TheTrackers[ChannelIndex];

                if (ChannelNumber == ChannelLimit)
                {
                    // If the current record is the Channel 4 quantity and
                    // Quantity is a RMS power or Channel 4 RMS power, then treat the last channel as the 3-phase channel.
                    if (IsPower || IsCh4Power)
                    {
                        // With four channels of three entries, channel 4 power reads from index 9,
                        // the last subset in the record. Channel 4 of any other quantity keeps the
                        // ordinary offset.
                        ChannelSubsetIndex = EntriesPerChannel * (TheChannelAmount - 1);
                    }
                }

                float Minimum, Average, Maximum;
                bool IsUnder, IsOver;
                float UnderMagnitude, OverMagnitude;

                if (EntriesPerChannel == 1)
                {
                    // An entry.
                    Average = TheRecordData[ChannelSubsetIndex];
                    // The -999 marker never counts as a crossing, so a record with missing data
                    // cannot open or extend an event.
                    IsUnder = Unders && (Average != NullDataValue && Average < MinimumThresholdMagnitude);
                    UnderMagnitude = Average;
                    IsOver = Overs && (Average != NullDataValue && Average > MaximumThresholdMagnitude);
                    OverMagnitude = Average;
                }
                else if (EntriesPerChannel == 3)
                {
                    // The magnitudes to compare.
                    Minimum = TheRecordData[ChannelSubsetIndex];
                    // In the three-entry layout, unders are judged on the minimum and overs on the
                    // maximum, and the average is not compared.
                    Maximum = TheRecordData[ChannelSubsetIndex + 2];

                    // Detect under and overs.
                    IsUnder = Unders && (Minimum != NullDataValue && Minimum < MinimumThresholdMagnitude);
                    UnderMagnitude = Minimum;
                    IsOver = Overs && (Maximum != NullDataValue && Maximum > MaximumThresholdMagnitude);
                    OverMagnitude = Maximum;
                }
                else
                {
                    string Problem = string.Format(@"An entries/channel of {0} is not supported.", EntriesPerChannel);
                    throw new NotSupportedException(Problem);
                }

                // If the calculated event has not been tripped and an under or over has been detected, trip it.
                if (Tracker == null && (IsUnder || IsOver))
                {
                    // A tracker opens only when none is active, so one channel never has two
                    // events at once. The first record's number becomes the trigger that later
                    // records are measured against.
                    Tracker = new CalculatedEventTracker();
                    Tracker.TriggerRecordNumber = TheRecordNumber;
                    Tracker.ChannelNumber = ChannelNumber;

                    if (IsUnder)
                    {
                        Tracker.Type = CalculatedEventRecord.Type.Under;
                    }

                    if (IsOver)
                    {
                        // When the minimum is under and the maximum over on the same record, this
                        // later assignment makes the event an Over.
                        Tracker.Type = CalculatedEventRecord.Type.Over;
                    }
                }

                // If the calculated event has been tripped.
                if (Tracker != null)
                {
                    // If the calculated event has not achieved its maximum length, record the magnitude for its type.
                    if (Tracker.Duration < RecordLength)
                    {
                        // Magnitudes are stored for the trigger record and for each record before
                        // Duration reaches RecordLength. With RecordLength 3, records T through
                        // T+3 add four values (MaximumRecords), and later records add none.
                        if (Tracker.Type == CalculatedEventRecord.Type.Under)
                        {
                            Tracker.Magnitudes.Add(UnderMagnitude);
                        }

                        if (Tracker.Type == CalculatedEventRecord.Type.Over)
                        {
                            Tracker.Magnitudes.Add(OverMagnitude);
                        }
                    }
                    
                    // If the calculated event is not tripped on this record.
                    if (TheRecordNumber > Tracker.TriggerRecordNumber)
                    {
                        // And has not reached its maximum length, or it is still detecting continuous unders or overs.
                        if (Tracker.Duration < RecordLength
                            || (Tracker.Type == CalculatedEventRecord.Type.Under && IsUnder)
                            || (Tracker.Type == CalculatedEventRecord.Type.Over && IsOver))
                        {
                            // Update its duration.
                            Tracker.Duration++;
                        }
                        else
                        {
                            // Log and restart everything.
                            TheEventRecords.Add(Tracker.GetEventRecord(TheFile, Quantity, TheEventRecords.Count + 1, EntriesPerChannel, TheChannelAmount, TriggerLength, MaximumRecords));
                            // The record that ends an event is not checked again as a new trigger.
                            // A crossing of the opposite type on this record can only open an
                            // event from the next record on. Event numbers are 1-based, taken from
                            // how many records the list already holds.
                            Tracker = null;
                        }
                    }
                }

                // Save tracker state.
                TheTrackers[ChannelIndex] = Tracker;
            }

            // On the final record, every still-open event is logged as it stands, and all trackers
            // are cleared.
            if (IsLastRecord)
            {
                foreach (int ChannelNumber in Channels)
                {
                    int ChannelIndex = ChannelNumber - 1;
                    CalculatedEventTracker Tracker = TheTrackers[ChannelIndex];

                    if (Tracker != null)
                    {
                        TheEventRecords.Add(Tracker.GetEventRecord(TheFile, Quantity, TheEventRecords.Count + 1, EntriesPerChannel, TheChannelAmount, TriggerLength, MaximumRecords));
                        Tracker = null;
                    }

                    // Save tracker state.
                    TheTrackers[ChannelIndex] = Tracker;
                }
            }
        }

        /// <summary>
        /// Performs the same per-channel event tracking as ProcessRecordData, but for power factor.
        /// Both limits are first turned into bounds centred on zero, every event is typed Under,
        /// and only the one-value-per-channel layout is accepted.
        /// </summary>
        private static void ProcessRecordDataForPF(FileBase TheFile, int TheRecordNumber, float[] TheRecordData, CalculatedEventTracker[] TheTrackers, List<CalculatedEventRecord> TheEventRecords, UpdateCalculatedEventsEventArgs TheEventArguments, QuantityUUID TheCodeForHelper, int TheChannelAmount, bool IsLastRecord)
        {
            double Interval = TheFile.GetInterval();
            QUANTITY Quantity = TheEventArguments.Quantity;
            int[] Channels = TheEventArguments.Channels;
            double MinimumThresholdMagnitude = TheEventArguments.Thresholds[0];
            // With thresholds 0.9 and 0.9, the bounds become -0.1 and 0.1, and a value is tripped
            // when it falls below -0.1 or above 0.1.
            double MinimumThresholdMagnitudeForLagAndLead = -(1 - MinimumThresholdMagnitude);
            double MaximumThresholdMagnitude = TheEventArguments.Thresholds[1];
            double MaximumThresholdMagnitudeForLagAndLead = 1 - MaximumThresholdMagnitude;
            double Range = TheEventArguments.Range;
            int MaximumRecords = (int)Math.Ceiling(Range / Interval);
            int TriggerLength = 1;
            int RecordLength = MaximumRecords - TriggerLength;
            int EntriesPerChannel = GraphHelper.GetNumMinMaxAvgSubsetsRMS(TheCodeForHelper, false, HarmonicMode.None, null, false);

            foreach (int ChannelNumber in Channels)
            {
                int ChannelIndex = ChannelNumber - 1;
                int ChannelSubsetIndex = EntriesPerChannel * ChannelIndex;
                CalculatedEventTracker Tracker = TheTrackers[ChannelIndex];

                if (ChannelNumber == ChannelLimit)
                {
                    // If the current record is the Channel 4 quantity, then treat the last channel as the 3-phase channel.
                    ChannelSubsetIndex = EntriesPerChannel * (TheChannelAmount - 1);
                }

                float Value;
                bool IsThresholdTripped;
                float PowerFactorValue;

                if (EntriesPerChannel == 1)
                {
                    // An entry.
                    Value = TheRecordData[ChannelSubsetIndex];
                    // Missing data (-999) is excluded before the bounds are compared, so it never
                    // trips.
                    IsThresholdTripped = Value != NullDataValue && (Value < MinimumThresholdMagnitudeForLagAndLead || Value > MaximumThresholdMagnitudeForLagAndLead);
                    PowerFactorValue = Value;
                }
                else
                {
                    string Problem = string.Format(@"An entries/channel of {0} is not supported.", EntriesPerChannel);
                    throw new NotSupportedException(Problem);
                }

                // If the calculated event has not been tripped and a threshold trip has been detected, trip it.
                if (Tracker == null && IsThresholdTripped)
                {
                    Tracker = new CalculatedEventTracker();
                    Tracker.TriggerRecordNumber = TheRecordNumber;
                    Tracker.ChannelNumber = ChannelNumber;

                    if (IsThresholdTripped)
                    {
                        Tracker.Type = CalculatedEventRecord.Type.Under;
                    }
                }

                // If the calculated event has been tripped.
                if (Tracker != null)
                {
                    // If the calculated event has not achieved its maximum length, and the quantity is under.
                    if (Tracker.Duration < RecordLength && Tracker.Type == CalculatedEventRecord.Type.Under)
                    {
                        // As in ProcessRecordData, magnitudes stop being stored once Duration
                        // reaches RecordLength, so at most MaximumRecords values are kept.
                        Tracker.Magnitudes.Add(PowerFactorValue);
                    }

                    // If the calculated event is not tripped on this record.
                    if (TheRecordNumber > Tracker.TriggerRecordNumber)
                    {
                        // And has not reached its maximum length, or it is still detecting continuous threshold trips.
                        if (Tracker.Duration < RecordLength
                            || (Tracker.Type == CalculatedEventRecord.Type.Under && IsThresholdTripped))
                        {
                            // Update its duration.
                            Tracker.Duration++;
                        }
                        else
                        {
                            // Log and restart everything.
                            TheEventRecords.Add(Tracker.GetEventRecord(TheFile, Quantity, TheEventRecords.Count + 1, EntriesPerChannel, TheChannelAmount, TriggerLength, MaximumRecords));
                            // The event is logged once it has reached RecordLength and the current
                            // record no longer trips. The same record cannot start the next event.
                            Tracker = null;
                        }
                    }
                }

                // Save tracker state.
                TheTrackers[ChannelIndex] = Tracker;
            }

            if (IsLastRecord)
            {
                foreach (int ChannelNumber in Channels)
                {
                    int ChannelIndex = ChannelNumber - 1;
                    CalculatedEventTracker Tracker = TheTrackers[ChannelIndex];

                    if (Tracker != null)
                    {
                        // Open events are logged on the final record so that a crossing that runs
                        // to the end of the range is not lost.
                        TheEventRecords.Add(Tracker.GetEventRecord(TheFile, Quantity, TheEventRecords.Count + 1, EntriesPerChannel, TheChannelAmount, TriggerLength, MaximumRecords));
                        Tracker = null;
                    }

                    // Save tracker state.
                    TheTrackers[ChannelIndex] = Tracker;
                }
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Gets the QuantityUUID required to get quantity data.
        /// </summary>
        /// <param name="TheQuantity">The setup quantity.</param>
        /// <returns>The resulting code.</returns>
        public static QuantityUUID GetCodeForHelper(QUANTITY TheQuantity)
        {
            // Maps each supported setup quantity to its short form and builds a TREND-tab code
            // from it. Calculate uses this code to get the channel count and the per-channel entry
            // layout.
            CODE_SHORT_FORM ShortForm;

            if (TheQuantity == QUANTITY.THDV)
            {
                ShortForm = CODE_SHORT_FORM.THDV;
            }
            else if (TheQuantity == QUANTITY.THDI)
            {
                ShortForm = CODE_SHORT_FORM.THDI;
            }
            else if (TheQuantity == QUANTITY.WATTS)
            {
                ShortForm = CODE_SHORT_FORM.WATT;
            }
            else if (TheQuantity == QUANTITY.VA)
            {
                ShortForm = CODE_SHORT_FORM.VA;
            }
            else if (TheQuantity == QUANTITY.VAR)
            {
                ShortForm = CODE_SHORT_FORM.Var;
            }
            else if (TheQuantity == QUANTITY.POWER_FACTOR)
            {
                ShortForm = CODE_SHORT_FORM.PF;
            }
            else if (TheQuantity == QUANTITY.WATTS_CH4)
            {
                ShortForm = CODE_SHORT_FORM.WATT4;
            }
            else if (TheQuantity == QUANTITY.VA_CH4)
            {
                ShortForm = CODE_SHORT_FORM.VA4;
            }
            else if (TheQuantity == QUANTITY.VAR_CH4)
            {
                ShortForm = CODE_SHORT_FORM.Var4;
            }
            else if (TheQuantity == QUANTITY.PF_CH4)
            {
                ShortForm = CODE_SHORT_FORM.PF4;
            }
            else if (TheQuantity == QUANTITY.UNBAL_V)
            {
                ShortForm = CODE_SHORT_FORM.VUB;
            }
            else if (TheQuantity == QUANTITY.UNBAL_I)
            {
                ShortForm = CODE_SHORT_FORM.IUB;
            }
            else if (TheQuantity == QUANTITY.NONE)
            {
                // NONE is accepted here and maps to the NONE short form.
                ShortForm = CODE_SHORT_FORM.NONE;
            }
            else
            {
                string Problem = string.Format("The quantity '{0}' is not supported.", TheQuantity);
                // Any other quantity throws instead of falling back to a default code.
                throw new NotSupportedException(Problem);
            }

            return QuantityUUID.FromShortForm(TabType.TREND, ShortForm);
        }

        /// <summary>
        /// Calculates the calculated events for the file and provided request.
        /// </summary>
        /// <param name="TheFile">The file.</param>
        /// <param name="TheRequest">The request.</param>
        /// <returns>The resulting data.</returns>
        public static CalculatedEventRecordResultData Calculate(FileBase TheFile, DataRequest TheRequest)
        {
            // Filled in inside the record callback, because the channel count is computed per
            // record from the helper code and the file's channel counts.
            int ChannelAmount;
            int VAmount = TheFile.GetNumVChan();
            int IAmount = TheFile.GetNumIChan();
            PQProFramework.Data.Info.ConnectionType ConnectionType = TheFile.HeadersInfoBase.ConnectionType;
            DataRequestArgs Args = TheRequest.Args;
            QuantityUUID Code = Args.Code;
            int StartRecord = Args.StartRecord;
            int RecordAmount = Args.NumRecord;

            UpdateCalculatedEventsEventArgs EventArguments = Args.UpdateCalculatedEventsArgument;
            QUANTITY SetupQuantity = EventArguments.Quantity;
            QuantityUUID CodeForHelper = GetCodeForHelper(SetupQuantity);
            float[] RecordData;
            // Both power factor quantities take the centred-bound path; all other quantities use
            // the under/over path.
            bool IsPF = SetupQuantity == QUANTITY.POWER_FACTOR || SetupQuantity == QUANTITY.PF_CH4;

            // One slot per channel, up to ChannelLimit. Because the array persists across
            // callbacks, an event can span many records.
            CalculatedEventTracker[] Trackers = new CalculatedEventTracker[ChannelLimit];
            List<CalculatedEventRecord> EventRecords = new List<CalculatedEventRecord>();

            TheFile.ReadRMSRecords(StartRecord, RecordAmount, false, (int RecordCount, RMSRecord Record) =>
            {
                ChannelAmount = GraphHelper.GetNumSubsetChannels(CodeForHelper, VAmount, IAmount, ConnectionType, null, 0);
                RecordData = GetRecordData(TheFile, Record, SetupQuantity, ChannelAmount);

                if (IsPF)
                {
                    // The absolute record number is StartRecord plus the callback's zero-based
                    // count. The last-record flush depends on that count reaching RecordAmount -
                    // 1.
                    ProcessRecordDataForPF(TheFile, StartRecord + RecordCount, RecordData, Trackers, EventRecords, EventArguments, CodeForHelper, ChannelAmount, RecordCount == RecordAmount - 1);
                }
                else
                {
                    ProcessRecordData(TheFile, StartRecord + RecordCount, RecordData, Trackers, EventRecords, EventArguments, CodeForHelper, ChannelAmount, RecordCount == RecordAmount - 1);
                }
                
                return true;
            });

            // Events appear in the order they were logged, which is by the record that ended or
            // flushed them.
            return new CalculatedEventRecordResultData(EventRecords.ToArray());
        }

        /// <summary>
        /// Gets unique event records. When subsetting is done, overlapping event records near each other may exist, and should be grouped together if their subset times are within each other.
        /// </summary>
        /// <param name="TheEventRecords">The event records.</param>
        /// <returns>The unique event records.</returns>
        public static CalculatedEventRecord[] GetUniqueEventRecords(CalculatedEventRecord[] TheEventRecords)
        {
            // The cloned array keeps the caller's order untouched; Array.Sort is not stable, so
            // records with equal trigger times may come out in either order.
            List<CalculatedEventRecord> Return = new List<CalculatedEventRecord>();
            CalculatedEventRecord LastEventRecord = null;
            CalculatedEventRecord[] Sorted = (CalculatedEventRecord[])TheEventRecords.Clone();

            Array.Sort(Sorted, (L, R) => { return DateTime.Compare(L.TriggerTime, R.TriggerTime); });

            foreach (CalculatedEventRecord EventRecord in Sorted)
            {
                bool ShouldLog = false;

                if(LastEventRecord == null)
                {
                    ShouldLog = true;
                }
                else
                {
                    DateTime Time = EventRecord.TriggerTime;
                    // The window is the last kept record's trigger time offset by its first and
                    // last sample times. For a trigger at 12:00:00 with times from -2 to 8
                    // seconds, the window runs from 11:59:58 to 12:00:08.
                    double[] SampleTimes = LastEventRecord.GetTimes(true);
                    DateTime TriggerTime = LastEventRecord.TriggerTime;
                    DateTime MinimumTime = TriggerTime.AddSeconds(SampleTimes.First());
                    DateTime MaximumTime = TriggerTime.AddSeconds(SampleTimes.Last());

                    // Continuing the example, a record triggered at 12:00:05 is dropped, while one
                    // at 12:00:09 is kept. Later records are compared with the last kept record,
                    // not with the last one seen.
                    if(!(MinimumTime <= Time && Time <= MaximumTime))
                    {
                        ShouldLog = true;
                    }
                }

                if(ShouldLog)
                {
                    // A kept record becomes the new reference window. The first record is always
                    // kept, and an empty input yields an empty array.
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
