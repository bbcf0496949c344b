/*
 * Holds one measured series as parallel X and Y arrays, together with a quantity code, display
 * metadata and a set of DataEntryType tags, and turns it into DataTableEntry rows. The table
 * methods can take the minimum, average or maximum over the whole series or over an index range.
 * They can also give the percentage of samples above, below or within a DataLimit, or the import,
 * export and net values stored by SetEnergyValues. Samples equal to -999 are left out of every
 * statistic, and power factor quantities are mapped through PFHandler.GetValue before they are
 * compared. The tags also choose trace visibility, colour and line style from a
 * TrendConfiguration. The nested Comparer sorts entries by packing their tags into one integer
 * rank.
 */
using System;
using System.Linq;
using System.Diagnostics;
using System.Collections.Generic;
using PowerView2.Elements.Pair;
using PowerView2.Elements.PF;
using PowerView2.Configurations;
using PowerView2.Elements.Data.Table;
using PowerView2.Elements.Data.Limit;
using PowerView2.Elements.Data.Enumerations;
using Gigasoft.ProEssentials.Enums;

namespace PowerView2.Elements.Data.Result
{
    [DebuggerDisplay("Label = {Label}, Unit = {Unit}")]
    public class DataResultEntry
    {
        /// <summary>
        /// Set only by SetEnergyValues and read only by GetIENTableEntry. Both stay 0 until
        /// SetEnergyValues is called.
        /// </summary>
        private float Import;
        private float Export;

        public QuantityUUID Code { get; private set; }
        public string Label { get; private set; }
        public string Precision { get; private set; }
        public string Unit { get; private set; }
        /// <summary>
        /// Starts empty and is filled by callers. The tags choose which statistic the parameterless
        /// table method uses, which trace settings apply, and the sort rank. GetRank throws if two
        /// tags come from the same group.
        /// </summary>
        public HashSet<DataEntryType> Types { get; private set; }
        /// <summary>
        /// XData[i] and YData[i] describe the same sample. Every statistic finds a position in
        /// YData and then reads XData at that same position.
        /// </summary>
        public double[] XData { get; private set; }
        public float[] YData { get; private set; }

        public DataResultEntry(QuantityUUID TheCode, string TheLabel, string ThePrecision, string TheUnit, int TheDataLength)
        {
            this.Code = TheCode;
            this.Label = TheLabel;
            this.Precision = ThePrecision;
            this.Unit = TheUnit;
            this.Types = new HashSet<DataEntryType>();

            // Both arrays are created zero-filled with the same length. The setters are private,
            // but the elements can still be written, so callers fill the arrays in place.
            this.XData = new double[TheDataLength];
            this.YData = new float[TheDataLength];
        }

        private bool IsTrendHarmonics()
        {
            // Used only by GetLineStyle, so that an average trend of harmonics does not take the
            // average line style.
            return Code.TabType == TabType.TREND && Code.Qualifier == QUALIFIER.HARMONICS;
        }

        private float[] GetFilteredYData()
        {
            // Filtering keeps the order but loses the original positions, which is why the
            // statistics search YData again for the value they picked.
            return YData.Where(Value => Value != -999).ToArray();
        }

        private float[] GetFilteredYData(MinMaxPair<int> TheRange)
        {
            // The indexed Where keeps only samples whose position lies in the inclusive range
            // Min..Max. For example, the range 2..4 keeps at most the samples at positions 2, 3
            // and 4.
            return YData.Where((Value, Index) => TheRange.Min <= Index && Index <= TheRange.Max && Value != -999).ToArray();
        }

        /// <summary>
        /// Finds the smallest kept value and returns the X and Y at the first position in YData
        /// that holds it. If every sample is -999 or the array is empty, Min throws
        /// InvalidOperationException.
        /// </summary>
        private void GetMinimum(out double TheXValue, out float TheYValue)
        {
            float[] FilteredData = GetFilteredYData();
            int Index;
            switch (Code.Quantity)
            {
                case QUANTITY.POWER_FACTOR:
                case QUANTITY.PF_CH4:
                    // For power factor the full series and the kept samples are both mapped, so
                    // the mapped minimum can be found in the mapped full series at a position that
                    // matches XData and YData. The Y that is returned is still the raw YData
                    // value, not the mapped one.
                    float[] FilteredPFYData = YData.Select(PFHandler.GetValue).ToArray();
                    float[] FilteredPhasePFYData = FilteredData.Select(PFHandler.GetValue).ToArray();
                    Index = Array.IndexOf(FilteredPFYData, FilteredPhasePFYData.Min());
                    break;

                default:
                    // The minimum was taken from YData, so IndexOf always finds it and returns its
                    // first occurrence.
                    Index = Array.IndexOf(YData, FilteredData.Min());
                    break;
            }
            TheXValue = XData[Index];
            TheYValue = YData[Index];
        }

        /// <summary>
        /// Sets no X value, so callers keep their default of 0.0. With no kept samples, Average
        /// throws InvalidOperationException.
        /// </summary>
        private void GetAverage(out float TheYValue)
        {
            float[] FilteredData = GetFilteredYData();
            TheYValue = FilteredData.Average();
        }

        /// <summary>
        /// Works the same way as GetMinimum but picks the largest kept value, with the same power
        /// factor mapping and the same first-occurrence lookup.
        /// </summary>
        private void GetMaximum(out double TheXValue, out float TheYValue)
        {
            float[] FilteredData = GetFilteredYData();
            int Index;
            switch (Code.Quantity)
            {
                case QUANTITY.POWER_FACTOR:
                case QUANTITY.PF_CH4:
                    float[] FilteredPFYData = YData.Select(PFHandler.GetValue).ToArray();
                    float[] FilteredPhasePFYData = FilteredData.Select(PFHandler.GetValue).ToArray();
                    Index = Array.IndexOf(FilteredPFYData, FilteredPhasePFYData.Max());
                    break;

                default:
                    Index = Array.IndexOf(YData, FilteredData.Max());
                    break;
            }
            TheXValue = XData[Index];
            TheYValue = YData[Index];
        }

        private void GetMinimumForDemand(MinMaxPair<int> TheRange, out double TheXValue, out float TheYValue)
        {
            // Only samples inside the inclusive range count, and IndexOf starts its scan at the
            // range start, so an equal value before the range is not returned.
            float[] FilteredData = GetFilteredYData(TheRange);
            // Math.Max turns a negative range start into 0, because IndexOf throws if the start
            // index is negative.
            int Index = Array.IndexOf(YData, FilteredData.Min(), Math.Max(TheRange.Min, 0));
            TheXValue = XData[Index];
            TheYValue = YData[Index];
        }

        private void GetAverageForDemand(MinMaxPair<int> TheRange, out float TheYValue)
        {
            // Averages only the kept samples in the range. An empty range, or a range holding only
            // -999 samples, makes Average throw.
            float[] FilteredData = GetFilteredYData(TheRange);
            TheYValue = FilteredData.Average();
        }

        private void GetMaximumForDemand(MinMaxPair<int> TheRange, out double TheXValue, out float TheYValue)
        {
            float[] FilteredData = GetFilteredYData(TheRange);
            // Like the demand minimum, this compares raw YData values with no PFHandler mapping,
            // and it searches from the start of the range.
            int Index = Array.IndexOf(YData, FilteredData.Max(), Math.Max(TheRange.Min, 0));
            TheXValue = XData[Index];
            TheYValue = YData[Index];
        }

        /// <summary>
        /// Gives the percentage of kept samples that are strictly greater than TheLimit.Maximum.
        /// For example, 3 samples above out of 12 kept gives 25.
        /// </summary>
        private void GetAbove(DataLimit TheLimit, out float TheYValue)
        {
            float[] FilteredData = GetFilteredYData();
            float[] FilteredPhaseData;
            switch (Code.Quantity)
            {
                case QUANTITY.POWER_FACTOR:
                case QUANTITY.PF_CH4:
                    FilteredPhaseData = FilteredData.Select(PFHandler.GetValue).ToArray();
                    break;

                default:
                    FilteredPhaseData = FilteredData;
                    break;
            }
            // The mapping gives one value per kept sample, so dividing by FilteredData.Length
            // divides by the same count. The float cast comes before the division, so 3/12 gives
            // 0.25 and not integer 0. If no samples are kept, 0/0 in float gives NaN instead of
            // throwing.
            float Percentage = (float)FilteredPhaseData.Count(Value => Value > TheLimit.Maximum) / FilteredData.Length * 100;
            TheYValue = Percentage;
        }

        private void GetBelow(DataLimit TheLimit, out float TheYValue)
        {
            float[] FilteredData = GetFilteredYData();
            float[] FilteredPhaseData;
            switch (Code.Quantity)
            {
                case QUANTITY.POWER_FACTOR:
                case QUANTITY.PF_CH4:
                    FilteredPhaseData = FilteredData.Select(PFHandler.GetValue).ToArray();
                    break;

                default:
                    FilteredPhaseData = FilteredData;
                    break;
            }
            // The comparison is strict, so a sample exactly equal to TheLimit.Minimum is counted
            // only by GetWithin.
            float Percentage = (float)FilteredPhaseData.Count(Value => Value < TheLimit.Minimum) / FilteredData.Length * 100;
            TheYValue = Percentage;
        }

        private void GetWithin(DataLimit TheLimit, out float TheYValue)
        {
            float[] FilteredData = GetFilteredYData();
            float[] FilteredPhaseData;
            switch (Code.Quantity)
            {
                case QUANTITY.POWER_FACTOR:
                case QUANTITY.PF_CH4:
                    FilteredPhaseData = FilteredData.Select(PFHandler.GetValue).ToArray();
                    break;

                default:
                    FilteredPhaseData = FilteredData;
                    break;
            }
            // Both bounds are inclusive, so when Minimum <= Maximum each kept sample falls into
            // exactly one of Above, Below or Within, and the three percentages add up to 100.
            float Percentage = (float)FilteredPhaseData.Count(Value => TheLimit.Minimum <= Value && Value <= TheLimit.Maximum) / FilteredData.Length * 100;
            TheYValue = Percentage;
        }

        /// <summary>
        /// Uses the first statistic tag found, in the order Minimum, then Average, then Maximum,
        /// and copies every tag unchanged into the row. With none of the three tags it throws.
        /// </summary>
        public DataTableEntry GetMAMTableEntry()
        {
            // Stays 0.0 when the average is chosen, because GetAverage gives no X position.
            double TheXValue = 0.0;
            float TheYValue;
            // Pick the first available type in the list type.
            if (this.Types.Contains(DataEntryType.Minimum))
            {
                GetMinimum(out TheXValue, out TheYValue);
            }
            else if (Types.Contains(DataEntryType.Average))
            {
                GetAverage(out TheYValue);
            }
            else if (Types.Contains(DataEntryType.Maximum))
            {
                GetMaximum(out TheXValue, out TheYValue);
            }
            else
            {
                throw new NotSupportedException("Entry does not contain a required type.");
            }
            // The row keeps a reference back to this result entry. Its own new Types set receives
            // copies of the tags, so changing the row's tags does not touch this entry.
            DataTableEntry Entry = new DataTableEntry(this, Code, Label, Precision, Unit);
            Entry.Types.UnionWith(Types);
            Entry.XValue = TheXValue;
            Entry.YValue = TheYValue;
            return Entry;
        }

        /// <summary>
        /// Computes the statistic named by TheType. In the copied tags, Minimum, Average and
        /// Maximum are replaced by TheType alone, so the row carries exactly one statistic tag even
        /// if this entry had several or none.
        /// </summary>
        public DataTableEntry GetMAMTableEntry(DataEntryType TheType)
        {
            double TheXValue = 0.0;
            float TheYValue;
            // Pick the specified type.
            if (TheType == DataEntryType.Minimum)
            {
                GetMinimum(out TheXValue, out TheYValue);
            }
            else if (TheType == DataEntryType.Average)
            {
                GetAverage(out TheYValue);
            }
            else if (TheType == DataEntryType.Maximum)
            {
                GetMaximum(out TheXValue, out TheYValue);
            }
            else
            {
                throw new ArgumentException(String.Format("Type '{0}' is not the expected type.", TheType));
            }
            DataTableEntry Entry = new DataTableEntry(this, Code, Label, Precision, Unit);
            Entry.Types.UnionWith(Types);
            Entry.Types.Remove(DataEntryType.Minimum);
            Entry.Types.Remove(DataEntryType.Average);
            Entry.Types.Remove(DataEntryType.Maximum);
            Entry.Types.Add(TheType);
            Entry.XValue = TheXValue;
            Entry.YValue = TheYValue;
            return Entry;
        }

        /// <summary>
        /// The value comes from SetEnergyValues, not from YData, and X stays 0.0. Net is the plain
        /// sum, so Import 5 and Export -2 give 3. The copied tags keep only TheType among Import,
        /// Export and Net.
        /// </summary>
        public DataTableEntry GetIENTableEntry(DataEntryType TheType)
        {
            double TheXValue = 0.0;
            float TheYValue;
            // Pick the specified type.
            if (TheType == DataEntryType.Import)
            {
                TheYValue = Import;
            }
            else if (TheType == DataEntryType.Export)
            {
                TheYValue = Export;
            }
            else if (TheType == DataEntryType.Net)
            {
                TheYValue = Import + Export;
            }
            else
            {
                throw new ArgumentException(String.Format("Type '{0}' is not the expected type.", TheType));
            }
            DataTableEntry Entry = new DataTableEntry(this, Code, Label, Precision, Unit);
            Entry.Types.UnionWith(Types);
            Entry.Types.Remove(DataEntryType.Import);
            Entry.Types.Remove(DataEntryType.Export);
            Entry.Types.Remove(DataEntryType.Net);
            Entry.Types.Add(TheType);
            Entry.XValue = TheXValue;
            Entry.YValue = TheYValue;
            return Entry;
        }

        /// <summary>
        /// Only the Above, Below and Within types are accepted; any other type throws
        /// ArgumentException.
        /// </summary>
        public DataTableEntry GetLimitTableEntry(DataEntryType TheType, DataLimit TheLimit)
        {
            double TheXValue = 0.0;
            float TheYValue;
            // Pick the specified type.
            if (TheType == DataEntryType.Above)
            {
                GetAbove(TheLimit, out TheYValue);
            }
            else if (TheType == DataEntryType.Below)
            {
                GetBelow(TheLimit, out TheYValue);
            }
            else if (TheType == DataEntryType.Within)
            {
                GetWithin(TheLimit, out TheYValue);
            }
            else
            {
                throw new ArgumentException(String.Format("Type '{0}' is not the expected type.", TheType));
            }
            // The precision is always "0.0" and the unit always "%", whatever this series uses,
            // because the value is a percentage.
            DataTableEntry Entry = new DataTableEntry(this, Code, Label, "0.0", "%");
            Entry.Types.UnionWith(Types);
            Entry.Types.Remove(DataEntryType.Above);
            Entry.Types.Remove(DataEntryType.Below);
            Entry.Types.Remove(DataEntryType.Within);
            Entry.Types.Add(TheType);
            Entry.XValue = TheXValue;
            Entry.YValue = TheYValue;
            return Entry;
        }

        /// <summary>
        /// The same as the typed GetMAMTableEntry, except that only samples inside the inclusive
        /// index range TheRange are considered.
        /// </summary>
        public DataTableEntry GetMAMTableEntryForDemand(DataEntryType TheType, MinMaxPair<int> TheRange)
        {
            double TheXValue = 0.0;
            float TheYValue;
            // Pick the specified type.
            if (TheType == DataEntryType.Minimum)
            {
                GetMinimumForDemand(TheRange, out TheXValue, out TheYValue);
            }
            else if (TheType == DataEntryType.Average)
            {
                GetAverageForDemand(TheRange, out TheYValue);
            }
            else if (TheType == DataEntryType.Maximum)
            {
                GetMaximumForDemand(TheRange, out TheXValue, out TheYValue);
            }
            else
            {
                throw new ArgumentException(String.Format("Type '{0}' is not the expected type.", TheType));
            }
            DataTableEntry Entry = new DataTableEntry(this, Code, Label, Precision, Unit);
            Entry.Types.UnionWith(Types);
            Entry.Types.Remove(DataEntryType.Minimum);
            Entry.Types.Remove(DataEntryType.Average);
            Entry.Types.Remove(DataEntryType.Maximum);
            Entry.Types.Add(TheType);
            Entry.XValue = TheXValue;
            Entry.YValue = TheYValue;
            return Entry;
        }

        /// <summary>
        /// The channel tag is checked first, in the order _1 to _4, and an entry with no channel
        /// tag throws. That result is then ANDed with the MIN, AVG or MAX flag for the first
        /// statistic tag found. If there is no statistic tag, the channel flag alone decides.
        /// </summary>
        public bool GetSelected(TrendConfiguration TheTraces)
        {
            bool TheResult;
            // Pick first matching type from list.
            if (Types.Contains(DataEntryType._1))
            {
                TheResult = TheTraces.CH1Selected;
            }
            else if (Types.Contains(DataEntryType._2))
            {
                TheResult = TheTraces.CH2Selected;
            }
            else if (Types.Contains(DataEntryType._3))
            {
                TheResult = TheTraces.CH3Selected;
            }
            else if (Types.Contains(DataEntryType._4))
            {
                TheResult = TheTraces.CH4Selected;
            }
            else
            {
                throw new NotSupportedException("Entry does not contain a required type.");
            }
            // Pick first matching type from list.
            if (Types.Contains(DataEntryType.Minimum))
            {
                TheResult = TheResult && TheTraces.MINSelected;
            }
            else if (Types.Contains(DataEntryType.Average))
            {
                TheResult = TheResult && TheTraces.AVGSelected;
            }
            else if (Types.Contains(DataEntryType.Maximum))
            {
                TheResult = TheResult && TheTraces.MAXSelected;
            }
            return TheResult;
        }

        /// <summary>
        /// The colour depends only on the channel tag; statistic tags play no part here.
        /// </summary>
        public System.Drawing.Color GetColour(TrendConfiguration TheTraces)
        {
            System.Drawing.Color TheResult;
            // Pick first matching type from list.
            if (Types.Contains(DataEntryType._1))
            {
                TheResult = TheTraces.CH1Colour;
            }
            else if (Types.Contains(DataEntryType._2))
            {
                TheResult = TheTraces.CH2Colour;
            }
            else if (Types.Contains(DataEntryType._3))
            {
                TheResult = TheTraces.CH3Colour;
            }
            else if (Types.Contains(DataEntryType._4))
            {
                TheResult = TheTraces.CH4Colour;
            }
            else
            {
                throw new NotSupportedException("Entry does not contain a required type.");
            }
            return TheResult;
        }

        /// <summary>
        /// A statistic tag takes precedence over a channel tag. An Average tag on a trend of
        /// harmonics is skipped, so that entry falls through to the Maximum check and then to its
        /// channel's line style.
        /// </summary>
        public LineType GetLineStyle(TrendConfiguration TheTraces)
        {
            LineType TheResult;
            // Pick first matching type from list.
            if (Types.Contains(DataEntryType.Minimum))
            {
                TheResult = TheTraces.MINLineStyle;
            }
            else if (Types.Contains(DataEntryType.Average) && !IsTrendHarmonics())
            {
                TheResult = TheTraces.AVGLineStyle;
            }
            else if (Types.Contains(DataEntryType.Maximum))
            {
                TheResult = TheTraces.MAXLineStyle;
            }
            else if (Types.Contains(DataEntryType._1))
            {
                TheResult = TheTraces.CH1LineStyle;
            }
            else if (Types.Contains(DataEntryType._2))
            {
                TheResult = TheTraces.CH2LineStyle;
            }
            else if (Types.Contains(DataEntryType._3))
            {
                TheResult = TheTraces.CH3LineStyle;
            }
            else if (Types.Contains(DataEntryType._4))
            {
                TheResult = TheTraces.CH4LineStyle;
            }
            else
            {
                throw new NotSupportedException("Entry does not contain a required type.");
            }
            return TheResult;
        }

        /// <summary>
        /// Must be called before GetIENTableEntry, or Import, Export and Net all read 0.
        /// </summary>
        public void SetEnergyValues(float TheImport, float TheExport)
        {
            this.Import = TheImport;
            this.Export = TheExport;
        }

        /// <summary>
        /// Orders entries by a single integer rank built from their tags, so an entry without tags
        /// ranks lowest.
        /// </summary>
        public class Comparer : IComparer<DataResultEntry>
        {
            /// <summary>
            /// 0 means the entry has no tag from that group. It also lets GetRank detect a second
            /// tag in the same group.
            /// </summary>
            private const uint NONE = 0;

            /// <summary>
            /// Each group numbers its tags from 1, so a present tag always ranks above an absent
            /// one.
            /// </summary>
            private const uint RATE = 1;
            private const uint COST = 2;
            private const uint ENERGY = 3;

            private const uint ONE = 1;
            private const uint TWO = 2;
            private const uint THREE = 3;
            private const uint FOUR = 4;
            private const uint NEG = 5;
            private const uint ZERO = 6;

            private const uint IMPORT = 1;
            private const uint EXPORT = 2;
            private const uint NET = 3;
            private const uint MINIMUM = 4;
            private const uint AVERAGE = 5;
            private const uint MAXIMUM = 6;
            private const uint MINUTE10 = 7;
            private const uint CYCLE150 = 8;
            private const uint CYCLE10 = 9;
            private const uint ABOVE = 10;
            private const uint BELOW = 11;
            private const uint WITHIN = 12;

            private const uint MAGNITUDE = 1;
            private const uint ANGLE = 2;

            public Comparer()
            {
            }

            /// <summary>
            /// Each tag belongs to one of four groups: unit, trace, type or component. At most one
            /// tag per group is allowed, and a second tag or an unknown tag throws
            /// NotSupportedException. With one tag per group, the order in which the HashSet is
            /// enumerated does not change the result.
            /// </summary>
            private int GetRank(DataResultEntry TheEntry)
            {
                // Unit comparison
                HashSet<DataEntryType> Types = TheEntry.Types;
                uint UnitRank = NONE, TraceRank = NONE, TypeRank = NONE, ComponentRank = NONE;
                foreach (DataEntryType Type in Types)
                {
                    if (Type == DataEntryType.Rate)
                    {
                        if (UnitRank > NONE)
                        {
                            throw new NotSupportedException("Entry contains too many of this type.");
                        }
                        UnitRank = RATE;
                    }
                    else if (Type == DataEntryType.Cost)
                    {
                        if (UnitRank > NONE)
                        {
                            throw new NotSupportedException("Entry contains too many of this type.");
                        }
                        UnitRank = COST;
                    }
                    else if (Type == DataEntryType.Energy)
                    {
                        if (UnitRank > NONE)
                        {
                            throw new NotSupportedException("Entry contains too many of this type.");
                        }
                        UnitRank = ENERGY;
                    }

                    // Trace comparison
                    else if (Type == DataEntryType._1)
                    {
                        if (TraceRank > NONE)
                        {
                            throw new NotSupportedException("Entry contains too many of this type.");
                        }
                        TraceRank = ONE;
                    }
                    else if (Type == DataEntryType._2)
                    {
                        if (TraceRank > NONE)
                        {
                            throw new NotSupportedException("Entry contains too many of this type.");
                        }
                        TraceRank = TWO;
                    }
                    else if (Type == DataEntryType._3)
                    {
                        if (TraceRank > NONE)
                        {
                            throw new NotSupportedException("Entry contains too many of this type.");
                        }
                        TraceRank = THREE;
                    }
                    else if (Type == DataEntryType._4)
                    {
                        if (TraceRank > NONE)
                        {
                            throw new NotSupportedException("Entry contains too many of this type.");
                        }
                        TraceRank = FOUR;
                    }
                    else if (Type == DataEntryType.NEG)
                    {
                        if (TraceRank > NONE)
                        {
                            throw new NotSupportedException("Entry contains too many of this type.");
                        }
                        TraceRank = NEG;
                    }
                    else if (Type == DataEntryType.ZERO)
                    {
                        if (TraceRank > NONE)
                        {
                            throw new NotSupportedException("Entry contains too many of this type.");
                        }
                        TraceRank = ZERO;
                    }

                    // Type comparison
                    else if (Type == DataEntryType.Import)
                    {
                        if (TypeRank > NONE)
                        {
                            throw new NotSupportedException("Entry contains too many of this type.");
                        }
                        TypeRank = IMPORT;
                    }
                    else if (Type == DataEntryType.Export)
                    {
                        if (TypeRank > NONE)
                        {
                            throw new NotSupportedException("Entry contains too many of this type.");
                        }
                        TypeRank = EXPORT;
                    }
                    else if (Type == DataEntryType.Net)
                    {
                        if (TypeRank > NONE)
                        {
                            throw new NotSupportedException("Entry contains too many of this type.");
                        }
                        TypeRank = NET;
                    }
                    else if (Type == DataEntryType.Minimum)
                    {
                        if (TypeRank > NONE)
                        {
                            throw new NotSupportedException("Entry contains too many of this type.");
                        }
                        TypeRank = MINIMUM;
                    }
                    else if (Type == DataEntryType.Average)
                    {
                        if (TypeRank > NONE)
                        {
                            throw new NotSupportedException("Entry contains too many of this type.");
                        }
                        TypeRank = AVERAGE;
                    }
                    else if (Type == DataEntryType.Maximum)
                    {
                        if (TypeRank > NONE)
                        {
                            throw new NotSupportedException("Entry contains too many of this type.");
                        }
                        TypeRank = MAXIMUM;
                    }
                    else if (Type == DataEntryType._10Minute)
                    {
                        if (TypeRank > NONE)
                        {
                            throw new NotSupportedException("Entry contains too many of this type.");
                        }
                        TypeRank = MINUTE10;
                    }
                    else if (Type == DataEntryType._150_180Cycle)
                    {
                        if (TypeRank > NONE)
                        {
                            throw new NotSupportedException("Entry contains too many of this type.");
                        }
                        TypeRank = CYCLE150;
                    }
                    else if (Type == DataEntryType._10_12Cycle)
                    {
                        if (TypeRank > NONE)
                        {
                            throw new NotSupportedException("Entry contains too many of this type.");
                        }
                        TypeRank = CYCLE10;
                    }
                    else if (Type == DataEntryType.Above)
                    {
                        if (TypeRank > NONE)
                        {
                            throw new NotSupportedException("Entry contains too many of this type.");
                        }
                        TypeRank = ABOVE;
                    }
                    else if (Type == DataEntryType.Below)
                    {
                        if (TypeRank > NONE)
                        {
                            throw new NotSupportedException("Entry contains too many of this type.");
                        }
                        TypeRank = BELOW;
                    }
                    else if (Type == DataEntryType.Within)
                    {
                        if (TypeRank > NONE)
                        {
                            throw new NotSupportedException("Entry contains too many of this type.");
                        }
                        TypeRank = WITHIN;
                    }

                    // Component comparison
                    else if (Type == DataEntryType.Magnitude)
                    {
                        if (ComponentRank > NONE)
                        {
                            throw new NotSupportedException("Entry contains too many of this type.");
                        }
                        ComponentRank = MAGNITUDE;
                    }
                    else if (Type == DataEntryType.Angle)
                    {
                        if (ComponentRank > NONE)
                        {
                            throw new NotSupportedException("Entry contains too many of this type.");
                        }
                        ComponentRank = ANGLE;
                    }
                    else
                    {
                        throw new NotSupportedException("Entry contains unknown type.");
                    }
                }
                // Each group gets its own byte, so unit outranks trace, trace outranks type, and
                // type outranks component. For example, Energy, _2, Maximum and Magnitude give
                // 3<<24 | 2<<16 | 6<<8 | 1 = 50464257.
                return
                    ((int)UnitRank << 24) |
                    ((int)TraceRank << 16) |
                    ((int)TypeRank << 8) |
                    (int)ComponentRank;
            }

            public int Compare(DataResultEntry x, DataResultEntry y)
            {
                // No rank exceeds 4<<24, so the subtraction cannot overflow int. The result is
                // negative when x sorts first and 0 when the tags rank the same.
                return GetRank(x) - GetRank(y);
            }
        }
    }
}
