/*
 * Holds the export choices, made up of a report configuration plus a demand form and event tabs,
 * and answers the queries that CSV building asks. These include which channels and minimum,
 * average or maximum types are shown, which quantity codes are exported, and the I4 mode and
 * harmonic state for a code. It also gives the harmonic numbers that become columns. Every query
 * here reads Configuration, so it must be set before use. A code's position in Configuration.subs
 * decides per-channel choices: the first code is channel one and the second is channel two. The
 * event tab properties are only stored.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using PowerView2.Controls;
using PowerView2.Constants;
using PowerView2.Events;
using PowerView2.Files.IEC;
using PowerView2.Files.FileHelpers;
using PowerView2.Forms;
using PowerView2.Interfaces;
using PowerView2.Tabs;
using PowerView2.Tabs.CWEvents;
using PowerView2.Elements.Data;
using PowerView2.Elements.Data.Enumerations;

namespace PowerView2.Elements.CSV.Details
{
    public sealed class CSVDetails
    {
        // Properties
        public DemandForm Demand { get; set; }
        public IReport Configuration { get; set; }

        public SpikeEventTab Spike { get; set; }
        public RushEventTab Inrush { get; set; }
        public SagSwellEventTab SagSwell { get; set; }

        public CWSpikeEventTab CWSpike { get; set; }
        public CWInrushEventTab CWInrush { get; set; }
        public CWSagSwellEventTab CWSagSwell { get; set; }

        public CalculatedEventsTab Calculated { get; set; }

        // Constructors
        public CSVDetails()
        {
            
        }

        // Methods
        private double[] GetIECHarmonicNumbers(float[] TheSettings)
        {
            // Each helper value's Value is projected and then converted element by element to
            // double.
            return Array.ConvertAll(IECHarmonicsHelper.GetHarmonicValues(TheSettings).Select(Value => Value.Value).ToArray(), Convert.ToDouble);
        }
        private static double[] GetIECInterharmonicNumbers(float[] TheSettings)
        {
            return Array.ConvertAll(IECHarmonicsHelper.GetInterharmonicValues(TheSettings).Select(Value => Value.Value).ToArray(), Convert.ToDouble);
        }
        /// <summary>
        /// TheNumber counts from 1, so channel 1 reads index 0 of the channel flags; 0 or a number
        /// past the flags throws an index exception.
        /// </summary>
        public bool IsNumberShown(int TheNumber)
        {
            // Return based on configuration
            return Configuration.GetChannels()[TheNumber - 1];
        }
        /// <summary>
        /// The flags are read as index 0 for minimum, 1 for average and 2 for maximum; any other
        /// entry type, such as a channel number, throws.
        /// </summary>
        public bool IsMAMTypeShown(DataEntryType TheMAMType)
        {
            // Get configuration
            bool[] IsShown = Configuration.GetMinAvgMax();

            // Switch between MAM types
            switch (TheMAMType)
            {
                case DataEntryType.Minimum:
                    // Return configuration
                    return IsShown[0];
                case DataEntryType.Average:
                    // Return configuration
                    return IsShown[1];
                case DataEntryType.Maximum:
                    // Return configuration
                    return IsShown[2];
                default:
                    // Unknown type
                    throw new NotSupportedException($"The MAM type '{TheMAMType}' is not supported.");
            }
        }
        /// <summary>
        /// True only when there are at most two codes, all of them trend harmonics, and each has
        /// aggregated minimum and maximum available for its mode and period. With no codes at all,
        /// All returns true and neither channel is requested, so the result is true.
        /// </summary>
        public bool IsAllAggregated()
        {
            // Get the codes
            QuantityUUID[] Codes = GetCodes();

            // Variables
            bool IsOnlyHarmonics;

            // Validate the amount of codes
            if (Codes.Length <= 2)
            {
                // Check if all are harmonics
                IsOnlyHarmonics = Codes.All(Code => Code.TabType == TabType.TREND && Code.Qualifier == QUALIFIER.HARMONICS);

                // Validate the result
                if (IsOnlyHarmonics == true)
                {
                    // Retrieve the aggregated harmonics
                    HarmonicMode Mode;
                    AggregationPeriod Period;
                    bool ChannelOneRequested = false;
                    bool ChannelOneHasAggregated = false;
                    bool ChannelTwoRequested = false;
                    bool ChannelTwoHasAggregated = false;

                    // Check if at least one code was specified
                    if (Codes.Length >= 1)
                    {
                        // Retrieve the state of the harmonics for channel one
                        var State = GetHarmonicsState(Codes[0]);

                        // Retrieve configuration
                        Mode = HarmonicMode.Normal;
                        // Harmonics without interharmonics use the aggregation mode; with
                        // interharmonics they stay in normal mode.
                        if (State.Interharmonics == false)
                            Mode = HarmonicMode.Aggregation;
                        Period = State.Period;

                        // Retrieve configuration
                        ChannelOneRequested = true;
                        ChannelOneHasAggregated = AggregationMinMax.IsAvailable(Mode, Period, true);
                    }

                    // Check if at least two codes were specified
                    if (Codes.Length >= 2)
                    {
                        // Retrieve the state of the harmonics for channel two
                        var State = GetHarmonicsState(Codes[1]);

                        // Retrieve configuration
                        Mode = HarmonicMode.Normal;
                        if (State.Interharmonics == false)
                            Mode = HarmonicMode.Aggregation;
                        Period = State.Period;

                        // Retrieve configuration
                        ChannelTwoRequested = true;
                        ChannelTwoHasAggregated = AggregationMinMax.IsAvailable(Mode, Period, true);
                    }

                    // Check if all harmonic channels are correct
                    IsOnlyHarmonics = ((!ChannelOneRequested | ChannelOneHasAggregated) & (!ChannelTwoRequested | ChannelTwoHasAggregated));
                }
            }
            else
            {
                // More than two codes can not all be aggregated harmonics
                IsOnlyHarmonics = false;
            }

            // Return the result
            return IsOnlyHarmonics;
        }
        /// <summary>
        /// ToArray returns a new array, so callers cannot change the configuration's list through
        /// it.
        /// </summary>
        public QuantityUUID[] GetCodes()
        {
            // Return all codes
            return Configuration.subs.ToArray();
        }
        /// <summary>
        /// A common mode takes priority. Otherwise both per-channel modes must exist, and the
        /// code's position picks between them: the first code gets GetI4Mode(false) and the second
        /// gets GetI4Mode(true). A code that is not in the list has index -1 and throws
        /// NotSupportedException. Having only one per-channel mode throws ArgumentException.
        /// </summary>
        public I4Mode GetI4Mode(QuantityUUID TheCode)
        {
            // Get configuration
            int Index = Configuration.subs.IndexOf(TheCode);

            I4Mode CommonMode = Configuration.GetI4Mode();
            I4Mode I4Mode1 = Configuration.GetI4Mode(false);
            I4Mode I4Mode2 = Configuration.GetI4Mode(true);

            // Retrieve based on index
            I4Mode Mode;
            if (CommonMode != null)
                Mode = CommonMode;
            else if (I4Mode1 != null && I4Mode2 != null)
            {
                // Switch between indices
                switch (Index)
                {
                    case 0:
                        Mode = I4Mode1;
                        break;
                    case 1:
                        Mode = I4Mode2;
                        break;
                    default:
                        throw new NotSupportedException("Higher indices are not supported.");
                }
            }
            else
            {
                // Unknown I4 type
                throw new ArgumentException("The I4 type is not specified.");
            }

            // Return the I4 type
            return Mode;
        }
        /// <summary>
        /// The code must be a trend harmonic or ArgumentException is thrown. The forms are checked
        /// in order (VI, then ZPN, then LR), so a later form that matches overwrites an earlier
        /// one. LR chooses by the code's position, not by its quantity. The result is null when
        /// nothing matches.
        /// </summary>
        public HarmonicsSelector.State GetHarmonicsState(QuantityUUID TheCode)
        {
            // Get configuration
            int Index = Configuration.subs.IndexOf(TheCode);

            // Get configuration
            HarmonicsForm.Harmonics HarmonicsVI = Configuration.TrendHarmonicsVI;
            SequenceHarmonicsForm.Harmonics HarmonicsZPN = Configuration.TrendHarmonicsZPN;
            GraphSettings.Harmonics HarmonicsLR = Configuration.TrendHarmonicsLR;

            // Variables
            HarmonicsSelector.State State = null;

            // Check the tab and sub-tab
            if (TheCode.TabType != TabType.TREND)
                throw new ArgumentException("The tab type is incorrect.");
            if (TheCode.Qualifier != QUALIFIER.HARMONICS)
                throw new ArgumentException("The qualifier is incorrect.");

            // Retrieve state
            if (HarmonicsVI != null)
            {
                if (TheCode.Quantity == QUANTITY.VOLTAGE)
                    State = HarmonicsVI.VState;
                if (TheCode.Quantity == QUANTITY.CURRENT)
                    State = HarmonicsVI.IState;
            }
            if (HarmonicsZPN != null)
            {
                if (TheCode.Quantity == QUANTITY.VZERO || TheCode.Quantity == QUANTITY.IZERO)
                    State = HarmonicsZPN.ZState;
                if (TheCode.Quantity == QUANTITY.VPOSITIVE || TheCode.Quantity == QUANTITY.IPOSITIVE)
                    State = HarmonicsZPN.PState;
                if (TheCode.Quantity == QUANTITY.VNEGATIVE || TheCode.Quantity == QUANTITY.INEGATIVE)
                    State = HarmonicsZPN.NState;
            }
            if (HarmonicsLR != null)
            {
                if (Index == 0)
                    State = HarmonicsLR.LState;
                if (Index == 1)
                    State = HarmonicsLR.RState;
            }

            // Return the state
            return State;
        }
        public double[] GetWaveformHarmonicNumbers()
        {
            double Minimum = Configuration.GetMinHarm();
            double Maximum = Configuration.GetMaxHarm();

            int MinimalInteger = (int)Math.Floor(Minimum);
            int MaximalInteger = (int)Math.Ceiling(Maximum);
            int CycleAmount = Configuration.GetNumHarmCycles();
            // Numbers step by 1/CycleAmount from floor(min) to ceil(max). For example, min 1.5,
            // max 3 and 2 cycles give a range of (3-1)*2+1 = 5, so the integers 2 to 6 divided by
            // 2 become 1, 1.5, 2, 2.5 and 3.
            int Range = (MaximalInteger - MinimalInteger) * CycleAmount + 1;

            // Filtering happens only when interharmonics are hidden or there is one cycle. With
            // interharmonics shown and several cycles, every number is kept, whatever its parity.
            // In the example, hiding interharmonics leaves 1, 2 and 3.
            bool ShowInterharmonics = Configuration.ShowInterharmonics();
            // The flag from true is used as "even shown" and the flag from false as "odd shown";
            // with only odd shown, the example leaves 1 and 3.
            bool IsEvenShown = Configuration.GetHarmOddEven(true);
            bool IsOddShown = Configuration.GetHarmOddEven(false);

            // Get the numbers
            double[] Numbers = Enumerable.Range(MinimalInteger * CycleAmount, Range).Select(Integer => Integer / (double)CycleAmount).ToArray();

            // Filter out when needed
            if (!ShowInterharmonics || CycleAmount == 1)
            {
                // Variables
                List<double> NewNumbers = new List<double>();

                // Filter out interharmonics if needed
                if (CycleAmount > 1)
                {
                    // Clear the list
                    NewNumbers.Clear();

                    // Remove all the interharmonics
                    foreach (double Number in Numbers)
                    {
                        // Check this number is not an interharmonic
                        if (Number % 1 == 0)
                            NewNumbers.Add(Number);
                    }

                    // Store back
                    Numbers = NewNumbers.ToArray();
                }

                // Clear the list
                NewNumbers.Clear();

                // Filter out on odd/even
                foreach (double Number in Numbers)
                {
                    // Variables
                    bool IsEven = (int)Number % 2 == 0;
                    // Parity comes from the truncated integer part, and zero counts as even.
                    bool IsOdd = !IsEven;

                    // Check {odd/even} is {required}
                    if ((IsEven && IsEvenShown) ||
                        (IsOdd && IsOddShown))
                    {
                        // Include
                        NewNumbers.Add(Number);
                    }
                }

                // Store back
                Numbers = NewNumbers.ToArray();
            }

            // Return the numbers
            return Numbers;
        }
        /// <summary>
        /// The voltage and current IEC quantities of each kind share one number list built from the
        /// given settings; any other quantity throws NotSupportedException.
        /// </summary>
        public double[] GetIECHINumbers(QuantityUUID TheCode, float[] TheIECSettings)
        {
            // Retrieve based on quantity
            switch (TheCode.Quantity)
            {
                case QUANTITY.IEC_HARMONICS:
                case QUANTITY.IEC_CURRENT_HARMONICS:
                    return GetIECHarmonicNumbers(TheIECSettings);
                case QUANTITY.IEC_INTERHARMONICS:
                case QUANTITY.IEC_CURRENT_INTERHARMONICS:
                    return GetIECInterharmonicNumbers(TheIECSettings);
                default:
                    throw new NotSupportedException($"Quantity '{TheCode.Quantity}' is not supported.");
            }
        }
    }
}
