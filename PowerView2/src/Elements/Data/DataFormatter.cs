/*
 * Turns flat float arrays of measured values into DataResult objects. Each result holds labelled,
 * unit-tagged DataResultEntry series, a shared x axis and a chosen y range. Each public Format
 * method first builds its x values (record time offsets, sample seconds, harmonic numbers, or
 * demand and cost buckets). It then calls GetInformation for the label, precision, unit and
 * channel layout. Next it walks every used channel and every entry within that channel, calling
 * GetEntry or a costing variant to cut that series out of the y array. Last, it calls
 * GetMinimumMaximum for the axis bounds. The class keeps no instance state, only the static lookup
 * tables that map an index to a DataEntryType tag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PowerView2.Constants;
using PowerView2.Files.FileHelpers;
using PowerView2.Files.FileHelpers.Aggregator;
using PowerView2.Helpers;
using PowerView2.Extensions;
using PQProFramework;
using PQProFramework.Data;
using PQProFramework.Extensions;

using DataResult = PowerView2.Elements.Data.Result.DataResult;
using PowerView2.Elements.Data.Result;
using PowerView2.Elements.Data.Threshold;
using PowerView2.Elements.Data.Enumerations;
using PowerView2.Elements.Data.Limit;
using NumberStyles = System.Globalization.NumberStyles;
using PowerView2.Elements.Pair;
using PowerView2.EventRecords;
using PowerView2.Records.EventRecords;
using System.Diagnostics;

namespace PowerView2.Elements.Data
{
    /// <summary>
    /// The y data handed to every Format method is one flat array made of equal-length blocks, one
    /// block per entry. Block number entryI = channelIndex × entriesPerChannel + entryIndex, and
    /// the label, precision and unit arrays from GetInformation are indexed the same way.
    /// </summary>
    public class DataFormatter
    {
        /// <summary>
        /// Maps the entry index within a channel to Minimum, Average or Maximum. GetEntry uses it
        /// when a channel has more than one entry and neither the import/export case nor the IEC
        /// case applies. An index of 3 or more is not in the table and would make the lookup throw
        /// KeyNotFoundException.
        /// </summary>
        private static readonly Dictionary<int, DataEntryType> IndexToMAMMapping
            = new Dictionary<int, DataEntryType>()
            {
                {0, DataEntryType.Minimum},
                {1, DataEntryType.Average},
                {2, DataEntryType.Maximum},
            };

        /// <summary>
        /// Used only when HasImportExport is true, and that needs exactly two entries per channel.
        /// So only indices 0 (Import) and 1 (Export) can be looked up.
        /// </summary>
        private static readonly Dictionary<int, DataEntryType> IndexToIEMapping
            = new Dictionary<int, DataEntryType>()
            {
                {0, DataEntryType.Import},
                {1, DataEntryType.Export}
            };

        /// <summary>
        /// For IEC_61000 codes with several entries per channel, maps the entry index to its
        /// aggregation-period tag, in the order the IEC label generator lays out the entries.
        /// </summary>
        private static readonly Dictionary<int, DataEntryType> IndexToPeriodMapping
            = new Dictionary<int, DataEntryType>()
            {
                {0, DataEntryType._10Minute},
                {1, DataEntryType._10_12Cycle},
                {2, DataEntryType._150_180Cycle},
            };

        /// <summary>
        /// Maps a zero-based channel index to channel tags _1 through _4. A channel index of 4 or
        /// more is not in the table and throws on lookup.
        /// </summary>
        private static readonly Dictionary<int, DataEntryType> IndexToChannelMapping
            = new Dictionary<int, DataEntryType>()
            {
                {0, DataEntryType._1},
                {1, DataEntryType._2},
                {2, DataEntryType._3},
                {3, DataEntryType._4},
            };

        /// <summary>
        /// Holds no state, so a single instance can serve any number of Format calls.
        /// </summary>
        public DataFormatter()
        {
        }

        #region Helpers

        private enum CostingSection
        {
            None,
            Rate,
            Cost,
            Energy,
        }

        /// <summary>
        /// Looks up a display precision for TheUnit in the file header's precision table. GetPrec4
        /// is used instead of GetPrec when the entry belongs to channel 4.
        /// </summary>
        private string GetPrecision(FileBase TheFile, QuantityUUID TheCode, string TheUnit, bool TheCH4)
        {
            var precision = TheFile.HeadersInfoBase.precision;
            var unit = TheUnit;

            // Energy units are looked up under their power unit by dropping the last character. A
            // unit of "kWh", for example, is looked up as "kW". An empty unit here would make
            // Substring throw ArgumentOutOfRangeException.
            if (TheCode.Qualifier == QUALIFIER.ENERGY)
            {
                unit = TheUnit.Substring(0, TheUnit.Length - 1);
            }

            string prec = precision.GetPrec(unit);
            if (TheCH4)
            {
                prec = precision.GetPrec4(unit);
            }

            return prec;
        }

        /// <summary>
        /// True only for trend-tab codes with exactly two entries per channel whose quantity is DC
        /// watts, WATTS_CH4, VAR or VAR_CH4. In every other case GetEntry falls back to the
        /// IEC-period or min/avg/max tags.
        /// </summary>
        private bool HasImportExport(QuantityUUID TheCode, int TheEntriesPerChannel)
        {
            if (TheEntriesPerChannel != 2) { return false; }
            if (TheCode.TabType != TabType.TREND) { return false; }

            if ((TheCode.Quantity == QUANTITY.WATTS) && (TheCode.Qualifier == QUALIFIER.DC))
            {
                return true;
            }
            if ((TheCode.Quantity == QUANTITY.WATTS_CH4) || (TheCode.Quantity == QUANTITY.VAR) || (TheCode.Quantity == QUANTITY.VAR_CH4))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Trend harmonics, together with the IEC harmonic and interharmonic checks below, decide
        /// channel-4 handling by the selected harmonic channel rather than by label text, both here
        /// and in GetEntry.
        /// </summary>
        private bool IsTrendHarmonics(QuantityUUID TheCode)
        {
            if (TheCode.TabType != TabType.TREND) { return false; }
            if (TheCode.Qualifier != QUALIFIER.HARMONICS) { return false; }

            return true;
        }

        /// <summary>
        /// IEC unbalance series are tagged NEG or ZERO from their label in GetEntry instead of by
        /// channel number.
        /// </summary>
        private bool IsIECUnbalance(QuantityUUID TheCode)
        {
            if (TheCode.Quantity == QUANTITY.IEC_VUNBALANCE) { return true; }
            if (TheCode.Quantity == QUANTITY.IEC_IUNBALANCE) { return true; }
            return false;
        }

        private bool IsIECHarmonics(QuantityUUID TheCode)
        {
            if (TheCode.Quantity == QUANTITY.IEC_HARMONICS) { return true; }
            if (TheCode.Quantity == QUANTITY.IEC_CURRENT_HARMONICS) { return true; }
            return false;
        }

        private bool IsIECInterharmonics(QuantityUUID TheCode)
        {
            if (TheCode.Quantity == QUANTITY.IEC_INTERHARMONICS) { return true; }
            if (TheCode.Quantity == QUANTITY.IEC_CURRENT_INTERHARMONICS) { return true; }
            return false;
        }

        /// <summary>
        /// Produces the parallel layout arrays every Format method relies on. The labels and the
        /// channel and entry counts come from a GraphHelper subset generator chosen by tab type.
        /// Precision and unit arrays are then filled to length channelAmount × entriesPerChannel,
        /// and a per-channel used flag is added. A tab type outside the handled list throws
        /// NotSupportedException, so calculated-event codes must be swapped for a supported code
        /// before they get here.
        /// </summary>
        private void GetInformation
        (
            FileBase TheFile, QuantityUUID TheCode,
            double[] TheHarmonics, int TheHarmonicChannel, HarmonicMode TheMode, AggregationPeriod ThePeriod, I4Mode TheI4Mode, bool ShowImportExport, float[] TheIECHarmonicSettings,
            out string[] TheLabels, out string[] ThePrecisions, out string[] TheUnits, out int TheChannelAmount, out int TheEntriesPerChannel, out bool[] TheChannelUsedDescriptor
        )
        {
            var info = TheFile.HeadersInfoBase;
            var precision = info.precision;

            // Passed to the wave and RMS label generators together with TheI4Mode; those
            // generators decide how it affects the labels they return.
            var enabledGuessI4 = I4Mode.IsComboBoxEnabled(TheFile, TheCode);
            var numV = info.numVChan;
            var numI = info.numIChan;
            var connection = info.ConnectionType;

            // Trend codes also receive the harmonic selection, aggregation period and
            // import/export switch. Waveform and event tabs use only the channel wiring and I4
            // settings. IEC codes add the harmonic selection and the IEC flag settings.
            switch (TheCode.TabType)
            {
                case TabType.TREND:
                {
                    TheLabels = GraphHelper.GetSubsetsRMS
                    (
                        TheCode, numV, numI, connection, ShowImportExport, TheHarmonics, TheHarmonicChannel, TheMode, ThePeriod,
                        true, TheI4Mode, enabledGuessI4, out TheChannelAmount, out TheEntriesPerChannel
                    );
                    break;
                }
                case TabType.WAVEFORM: 
                case TabType.CURRENT_INRUSH: case TabType.VOLTAGE_SPIKE: case TabType.VOLTAGE_UO:
                case TabType.CW_CURRENT_INRUSH: case TabType.CW_VOLTAGE_SPIKE: case TabType.CW_VOLTAGE_UO:
                {
                    TheLabels = GraphHelper.GetSubsetsWave
                    (
                        TheCode, numV, numI, connection,
                        TheI4Mode, enabledGuessI4, out TheChannelAmount, out TheEntriesPerChannel
                    );
                    break;
                }
                case TabType.IEC_61000:
                {
                    TheLabels = GraphHelper.GetSubsetsIEC
                    (
                        TheCode, numV, numI, connection,
                        TheHarmonics, TheHarmonicChannel,
                        out TheChannelAmount, out TheEntriesPerChannel, TheIECHarmonicSettings
                    );
                    break;
                }
                default: throw new NotSupportedException(string.Format("Tab type '{0}' is not supported.", TheCode.TabType));
            }

            string unit;
            string unit4;

            // The file supplies two unit strings: unit for ordinary channels and unit4 for channel
            // 4.
            TheFile.GetUnitLabels(TheCode, out unit, out unit4);

            // The label generator must return at least totalEntries labels, because the loop below
            // reads TheLabels[eI] for each index.
            var totalEntries = TheEntriesPerChannel * TheChannelAmount;
            ThePrecisions = new string[totalEntries];
            TheUnits = new string[totalEntries];
            for (int eI = 0; eI < totalEntries; eI++)
            {
                // Converts the flat entry index to a 1-based channel number. With 3 entries per
                // channel, for example, eI 7 gives 7 / 3 + 1 = 3.
                var channelI = (eI / TheEntriesPerChannel) + 1;
                var label = TheLabels[eI];
                var is4 = channelI == 4;

                // Harmonic series use the harmonic channel choice: 4 means every entry is channel
                // 4, and 5 means only the fourth channel's entries are. Other series look at the
                // label. A label containing "4" wins over "Total" because it is tested first. A
                // "Total" label keeps the ordinary unit even when it sits in the fourth channel
                // slot.
                if (IsTrendHarmonics(TheCode) || IsIECHarmonics(TheCode) || IsIECInterharmonics(TheCode))
                {
                    is4 = ((TheHarmonicChannel == 4) || ((TheHarmonicChannel == 5) && (channelI == 4)));
                }
                else if (label.Contains("4"))
                {
                    is4 = true;
                }
                else if (label.Contains("Total"))
                {
                    is4 = false;
                }

                // The ordinary precision and unit are written first and replaced only for
                // channel-4 entries, so every slot ends up filled.
                ThePrecisions[eI] = GetPrecision(TheFile, TheCode, unit, false);
                TheUnits[eI] = unit;

                if (is4)
                {
                    ThePrecisions[eI] = GetPrecision(TheFile, TheCode, unit4, true);
                    TheUnits[eI] = unit4;
                }
            }

            // The flags returned here decide which channels the Format loops turn into entries.
            // Unused channels are skipped, but their blocks still take space in the y array.
            TheChannelUsedDescriptor = UsedHelper.GetChannelUsedDescriptor(TheFile, TheCode, TheChannelAmount);
        }

        /// <summary>
        /// Builds one series. It finds the series' block in TheWholeYData by its flat index and
        /// copies TheDataLength values starting TheDataOffset into that block. The x values are
        /// copied from the same offset. The entry is then tagged with a channel type and, when a
        /// channel has several entries, a second type. For example, with 3 entries per channel,
        /// channel 1, entry 2 and a whole length of 500, entryI is 5 and the y copy starts at 2500
        /// + TheDataOffset.
        /// </summary>
        private DataResultEntry GetEntry
        (
            FileBase TheFile, QuantityUUID TheCode, double[] TheXData, float[] TheWholeYData,
            string[] TheLabels, string[] ThePrecisions, string[] TheUnits,
            int TheDataOffset, int TheDataLength,
            int TheWholeDataLength, int TheEntriesPerChannel, int TheChannelCount, int TheEntryCount
        )
        {
            var entryI = (TheEntriesPerChannel * TheChannelCount) + TheEntryCount;
            var start = TheWholeDataLength * entryI;

            var label = TheLabels[entryI];
            var precision = ThePrecisions[entryI];
            var unit = TheUnits[entryI];

            var entry = new DataResultEntry(TheCode, label, precision, unit, TheDataLength);

            // Non-harmonic series whose label mentions "4" or "Total" get the _4 tag even when
            // they are not in the fourth slot. IEC unbalance series get NEG or ZERO from the
            // label, and get no channel tag if the label has neither. Every other series is tagged
            // from its channel index.
            if ((!IsTrendHarmonics(TheCode)) && (!IsIECHarmonics(TheCode)) && (!IsIECInterharmonics(TheCode)) && (label.Contains("4") || label.Contains("Total")))
            {
                entry.Types.Add(DataEntryType._4);
            }
            else if (IsIECUnbalance(TheCode))
            {
                if (label.Contains("NEG"))
                {
                    entry.Types.Add(DataEntryType.NEG);
                }
                else if (label.Contains("ZERO"))
                {
                    entry.Types.Add(DataEntryType.ZERO);
                }
            }
            else
            {
                entry.Types.Add(IndexToChannelMapping[TheChannelCount]);
            }

            // A single-entry channel gets no second tag. Otherwise import/export is checked first;
            // then IEC_61000 codes get a period tag, and everything else gets Minimum, Average or
            // Maximum by entry index.
            if (TheEntriesPerChannel > 1)
            {
                if (HasImportExport(TheCode, TheEntriesPerChannel))
                {
                    entry.Types.Add(IndexToIEMapping[TheEntryCount]);
                }
                else if (TheCode.TabType == TabType.IEC_61000)
                {
                    entry.Types.Add(IndexToPeriodMapping[TheEntryCount]);
                }
                else
                {
                    entry.Types.Add(IndexToMAMMapping[TheEntryCount]);
                }
            }

            // Both copies throw ArgumentException if offset plus length runs past the end of the
            // source, so callers must keep TheDataOffset + TheDataLength within the x array and
            // within the chosen block.
            Array.Copy(TheXData, TheDataOffset, entry.XData, 0, TheDataLength);
            Array.Copy(TheWholeYData, start + TheDataOffset, entry.YData, 0, TheDataLength);

            // Energy series also carry the file's stored import and export totals for this
            // quantity and channel index. These totals do not come from the copied y values.
            if (TheCode.Qualifier == QUALIFIER.ENERGY)
            {
                var energy = TheFile.Energies[TheCode.Quantity].Channels[TheChannelCount];
                entry.SetEnergyValues(energy.Import, energy.Export);
            }

            return entry;
        }

        /// <summary>
        /// The single tariff-rate series for the interval cost view. It is labelled with the power
        /// unit plus " Rate" and measured in "$". It takes the first TheXData.Length values of the
        /// rates array, so that array has no per-channel blocks. A code whose qualifier is not COST
        /// throws after the entry has been built.
        /// </summary>
        private DataResultEntry GetCostingRateEntry(FileBase TheFile, QuantityUUID TheCode, double[] TheXData, float[] TheWholeYData)
        {
            var precision = TheFile.GetPrecisionTable();

            var unit = precision.GetUnit("kW");
            var unit2 = "$";
            var unitPrec = precision.GetPrec(unit2);
            
            var entry = new DataResultEntry(TheCode, unit + " Rate", unitPrec, unit2, TheXData.Length);
            
            if (TheCode.Qualifier != QUALIFIER.COST) 
            {
                throw new ArgumentException("The qualifier is incorrect.");
            }

            entry.Types.Add(DataEntryType.Rate);

            Array.Copy(TheXData, 0, entry.XData, 0, TheXData.Length);
            Array.Copy(TheWholeYData, 0, entry.YData, 0, TheXData.Length);

            return entry;
        }

        /// <summary>
        /// One cost series per channel entry in "$". The last channel (channelNum equal to
        /// TheChannelAmount) is labelled "Total Cost" and tagged _4; the others are labelled "ChN
        /// Cost". For example, with 4 channels, index 3 becomes "Total Cost" and index 1 becomes
        /// "Ch2 Cost". Its block starts at TheXData.Length × entryI, so the cost array must use
        /// blocks as long as the chosen x axis.
        /// </summary>
        private DataResultEntry GetCostingCostEntry
        (
            FileBase TheFile, QuantityUUID TheCode, double[] TheXData, float[] TheWholeYData,
            int TheChannelAmount, int TheEntriesPerChannel, int TheChannelCount, int TheEntryCount
        )
        {
            var precision = TheFile.GetPrecisionTable();

            var channelNum = TheChannelCount + 1;
            var header = channelNum == TheChannelAmount ? "Total Cost" : "Ch" + channelNum + " Cost";
            var unit = "$";
            var unitPrec = precision.GetPrec(unit);
            var entryI = (TheEntriesPerChannel * TheChannelCount) + TheEntryCount;
            var start = TheXData.Length * entryI;

            var entry = new DataResultEntry(TheCode, header, unitPrec, unit, TheXData.Length);

            if (TheCode.Qualifier != QUALIFIER.COST)
            {
                throw new ArgumentException("The qualifier is incorrect.");
            }

            if (channelNum == TheChannelAmount)
            {
                entry.Types.Add(DataEntryType._4);
            }
            else
            {
                entry.Types.Add(IndexToChannelMapping[TheChannelCount]);
            }

            entry.Types.Add(DataEntryType.Cost);
            
            // Import/export tags are added only when the cost code passes HasImportExport;
            // otherwise no second tag is added, whatever the entry count.
            if ((TheEntriesPerChannel > 1) && (HasImportExport(TheCode, TheEntriesPerChannel)))
            {
                entry.Types.Add(IndexToIEMapping[TheEntryCount]);
            }

            Array.Copy(TheXData, 0, entry.XData, 0, TheXData.Length);
            Array.Copy(TheWholeYData, start, entry.YData, 0, TheXData.Length);

            return entry;
        }

        /// <summary>
        /// Matches GetCostingCostEntry but reads the energy array and names the series "Total
        /// Energy" or "ChN Energy". Precision is looked up under the power unit, while the
        /// displayed unit gets an "h" appended, so a power unit of "kW" is shown as "kWh".
        /// </summary>
        private DataResultEntry GetCostingEnergyEntry
        (
            FileBase TheFile, QuantityUUID TheCode, double[] TheXData, float[] TheWholeYData,
            int TheChannelAmount, int TheEntriesPerChannel, int TheChannelCount, int TheEntryCount
        )
        {
            var precision = TheFile.GetPrecisionTable();

            var channelNum = TheChannelCount + 1;
            var header = channelNum == TheChannelAmount ? "Total Energy" : "Ch" + channelNum + " Energy";
            var unit = precision.GetUnit("kW");
            var unit2 = unit + "h";
            var unitPrec = precision.GetPrec(unit);
            var entryI = (TheEntriesPerChannel * TheChannelCount) + TheEntryCount;
            var start = TheXData.Length * entryI;

            var entry = new DataResultEntry(TheCode, header, unitPrec, unit2, TheXData.Length);

            if (TheCode.Qualifier != QUALIFIER.COST)
            {
                throw new ArgumentException("The qualifier is incorrect.");
            }

            if (channelNum == TheChannelAmount)
            {
                entry.Types.Add(DataEntryType._4);
            }
            else
            {
                entry.Types.Add(IndexToChannelMapping[TheChannelCount]);
            }

            entry.Types.Add(DataEntryType.Energy);

            if ((TheEntriesPerChannel > 1) && (HasImportExport(TheCode, TheEntriesPerChannel)))
            {
                entry.Types.Add(IndexToIEMapping[TheEntryCount]);
            }

            Array.Copy(TheXData, 0, entry.XData, 0, TheXData.Length);
            Array.Copy(TheWholeYData, start, entry.YData, 0, TheXData.Length);

            return entry;
        }

        /// <summary>
        /// Chooses the y-axis range. It starts from the file's stored minimum and maximum for a
        /// normalised copy of the code, then overrides that range per tab. Trend frequency is
        /// fitted around the data and power factor is fixed. Other trend series that stay below a
        /// tenth of the rated value get small fixed ranges. Waveform and event axes are made
        /// symmetric. Entries must not be empty: First() throws InvalidOperationException when no
        /// channel produced an entry.
        /// </summary>
        private void GetMinimumMaximum(
            FileBase TheFile, QuantityUUID TheCode, float TheRatedValue,
            List<DataResultEntry> Entries, out double TheMinimumY, out double TheMaximumY
        )
        {
            var tabType = TheCode.TabType;

            // The adjustments below change only code, a new QuantityUUID built from TheCode, and
            // only code is passed to GetMinMaxes.
            var code = new QuantityUUID(TheCode);
            #region Measurable Data Tab Adjustments

            switch (tabType)
            {
                case TabType.WAVEFORM:
                case TabType.CURRENT_INRUSH:
                case TabType.VOLTAGE_SPIKE:
                case TabType.VOLTAGE_UO:
                case TabType.CW_CURRENT_INRUSH:
                case TabType.CW_VOLTAGE_SPIKE:
                case TabType.CW_VOLTAGE_UO:
                {
                    // For waveform and event tabs, the qualifier becomes AC unless it is power,
                    // energy, or a harmonics code whose second qualifier is not MAGNITUDE. So
                    // harmonic magnitudes are looked up as AC, while other harmonic variants keep
                    // their qualifier.
                    if ((code.Qualifier != QUALIFIER.POWER) && (code.Qualifier != QUALIFIER.ENERGY) && ((code.Qualifier != QUALIFIER.HARMONICS) || (code.SecondQualifier == SECOND_QUALIFIER.MAGNITUDE)))
                    {
                        code.Qualifier = QUALIFIER.AC;
                    }
                    // Line-to-line voltage is looked up under the plain voltage min/max.
                    if (code.Quantity == QUANTITY.LL_VOLTAGE)
                    {
                        code.Quantity = QUANTITY.VOLTAGE;
                    }

                    break;
                }
            }

            #endregion


            #region Minimums and Maximums for the Data

            // Only the first entry's y values are read here, and only the frequency case uses
            // them, so the other channels do not affect the frequency window.
            var bounds = Entries.First();
            var minValue = bounds.YData.Min();
            var maxValue = bounds.YData.Max();
            // A tenth of the rated value is the ceiling used for small trend signals. A rating of
            // 480, for example, gives 48.
            var nominalTenth = TheRatedValue * 0.1;
            int highestRead;

            // Step size for rounding the power minimum down. A rating up to 10 gives 1, up to 100
            // gives 5, up to 1000 gives 10, and anything larger gives 50. A rating of 480, for
            // example, gives 10.
            if (TheRatedValue <= 10)
            {
                highestRead = 1;
            }
            else if (TheRatedValue <= 100)
            {
                highestRead = 5;
            }
            else if (TheRatedValue <= 1000)
            {
                highestRead = 10;
            }
            else
            {
                highestRead = 50;
            }

            // These stored values are the result unless a case below overrides them.
            TheFile.GetMinMaxes(code, out TheMinimumY, out TheMaximumY);

            switch (tabType)
            {
                case TabType.TREND:
                {
                    switch (code.Quantity)
                    {
                        case QUANTITY.FREQUENCY:
                        {
                            // Data strictly inside 59.5–60.5 gets that window, and data inside
                            // 59–61 gets that one. Anything else gets the data range widened by 1
                            // on each side. For example, 59.8–60.1 gives 59.5–60.5, and 49.9–50.1
                            // gives 48.9–51.1.
                            if ((minValue > 59.5) && (maxValue < 60.5))
                            {
                                TheMinimumY = 59.5;
                                TheMaximumY = 60.5;
                            }
                            else if ((minValue > 59) && (maxValue < 61))
                            {
                                TheMinimumY = 59.0;
                                TheMaximumY = 61;
                            }
                            else
                            {
                                TheMinimumY = minValue - 1;
                                TheMaximumY = maxValue + 1;
                            }
                            break;
                        }
                        case QUANTITY.POWER_FACTOR:
                        // Power factors always get a fixed -1 to 1 axis, whatever the data.
                        case QUANTITY.PF_CH4:
                        {
                            TheMinimumY = -1;
                            TheMaximumY = 1;
                            break;
                        }
                        default:
                        {
                            // Used only when the stored maximum is below a tenth of the rated
                            // value. DC gets a range symmetric around zero. Power gets its rounded
                            // minimum lowered to the step below, with a ceiling of one tenth; for
                            // example, rating 480 (step 10) and minimum −23.4 rounds to −23, and
                            // −23 % 10 is −3, giving −23 − (10 − 3) = −30 and a top of 48. Other
                            // qualifiers get 0 up to one tenth.
                            if (TheMaximumY < nominalTenth)
                            {
                                switch (code.Qualifier)
                                {
                                    case QUALIFIER.DC:
                                    {
                                        TheMinimumY = -nominalTenth;
                                        TheMaximumY = nominalTenth;
                                        break;
                                    }
                                    case QUALIFIER.POWER:
                                    {
                                        TheMinimumY = Math.Round(TheMinimumY) - (highestRead + (Math.Round(TheMinimumY) % highestRead));
                                        TheMaximumY = nominalTenth;
                                        break;
                                    }
                                    default:
                                    {
                                        TheMinimumY = 0;
                                        TheMaximumY = nominalTenth;
                                        break;
                                    }
                                }
                            }
                            break;
                        }
                    }
                    
                    break;
                }
                case TabType.WAVEFORM:
                {
                    // Checked against the normalised qualifier, so harmonic magnitudes rewritten
                    // to AC also get the doubling. A stored maximum of 170, for example, gives an
                    // axis of −340 to 340.
                    if ((code.Qualifier != QUALIFIER.POWER) && (code.Qualifier != QUALIFIER.ENERGY) && (code.Qualifier != QUALIFIER.HARMONICS))
                    {
                        TheMinimumY = -(TheMaximumY * 2);
                        TheMaximumY = TheMaximumY * 2;
                    }
                    break;
                }
                case TabType.CURRENT_INRUSH: case TabType.VOLTAGE_SPIKE: case TabType.VOLTAGE_UO:
                case TabType.CW_CURRENT_INRUSH: case TabType.CW_VOLTAGE_SPIKE: case TabType.CW_VOLTAGE_UO:
                {
                    // Event captures follow the waveform rule except for RMS series, which keep
                    // the stored range.
                    if ((code.Qualifier != QUALIFIER.POWER) && (code.Qualifier != QUALIFIER.ENERGY) && (code.Qualifier != QUALIFIER.HARMONICS))
                    {
                        if (code.SecondQualifier != SECOND_QUALIFIER.RMS)
                        {
                            TheMinimumY = -(TheMaximumY * 2);
                            TheMaximumY = TheMaximumY * 2;
                        }
                    }
                    break;
                }
            }

            #endregion
        }

        #endregion

        #region Aggregated Data

        /// <summary>
        /// Formats one or two aggregation results, A and B, that share one time axis. Each
        /// selection's points supply a minimum, average and maximum value, or their angle versions.
        /// These are written into the block layout GetEntry expects, and one DataResult is returned
        /// per dataset present, A first. At least one dataset must be non-null, because the x axis
        /// is built from pointsList.
        /// </summary>
        public DataResult[] FormatAggregated(
            FileBase TheFile, bool WantAnglesInstead,
            QuantityUUID TheACode, double[] TheAHarmonics, int TheAHarmonicChannel, HarmonicMode TheAMode, AggregationPeriod TheAPeriod, I4Mode TheAI4Mode, AggregationResultData TheAData, bool AHasMinMax, float TheARatedValue,
            QuantityUUID TheBCode, double[] TheBHarmonics, int TheBHarmonicChannel, HarmonicMode TheBMode, AggregationPeriod TheBPeriod, I4Mode TheBI4Mode, AggregationResultData TheBData, bool BHasMinMax, float TheBRatedValue,
            bool TheAutoZoomed
        )
        {
            var precision = TheFile.GetPrecisionTable();

            // When WantAnglesInstead is set, every unit and precision is swapped for degrees after
            // GetInformation.
            var unitA = "°";
            var unitPrecA = precision.GetPrec(unitA);

            AggregationPoint[] pointsList = null;

            string[] alabelsA = null;
            string[] aprecisionsA = null;
            string[] aunitsA = null;
            int achannelAmountA = 0;
            int aentriesPerChannelA = 0;
            bool[] achannelUsedDescriptorA = null;
            var sA = TheAData.WhenNotNull(Data => Data.Selections);
            if (TheAData != null)
            {
                // The x axis comes from the first selection's points. When B is also given, B's
                // first selection replaces it, and A's selections are then read at every point
                // index of that B selection.
                pointsList = sA.First().Points.ToArray();
                GetInformation(TheFile, TheACode, TheAHarmonics, TheAHarmonicChannel, TheAMode, TheAPeriod, TheAI4Mode, false, null, out alabelsA, out aprecisionsA, out aunitsA, out achannelAmountA, out aentriesPerChannelA, out achannelUsedDescriptorA);

                if (WantAnglesInstead)
                {
                    for (int i = 0; i < aunitsA.Length; i++) { aunitsA[i] = unitA; aprecisionsA[i] = unitPrecA; }
                }
            }

            string[] alabelsB = null;
            string[] aprecisionsB = null;
            string[] aunitsB = null;
            int achannelAmountB = 0;
            int aentriesPerChannelB = 0;
            bool[] achannelUsedDescriptorB = null;
            var sB = TheBData.WhenNotNull(Data => Data.Selections);
            if (TheBData != null)
            {
                pointsList = sB.First().Points.ToArray();
                GetInformation(TheFile, TheBCode, TheBHarmonics, TheBHarmonicChannel, TheBMode, TheBPeriod, TheBI4Mode, false, null, out alabelsB, out aprecisionsB, out aunitsB, out achannelAmountB, out aentriesPerChannelB, out achannelUsedDescriptorB);

                if (WantAnglesInstead)
                {
                    for (int i = 0; i < aunitsB.Length; i++) { aunitsB[i] = unitA; aprecisionsB[i] = unitPrecA; }
                }
            }

            #region Dates and Data

            // A y array holds one block per stored value, and each block is the point count long.
            // Without min/max, block j is selection j's average. With min/max, block 3j + k holds
            // value k (0 minimum, 1 average, 2 maximum) of selection j. For example, with 100
            // points, selection 2's average lands at 700 + i.
            var xDataA = new double[pointsList.Length];
            float[] yDataA = null;
            if (sA != null)
            {
                yDataA = new float[pointsList.Length * aentriesPerChannelA * sA.Length];
            }
            
            float[] yDataB = null;
            if (sB != null)
            {
                yDataB = new float[pointsList.Length * aentriesPerChannelB * sB.Length];
            }

            for (int i = 0; i < pointsList.Length; i++)
            {
                var time = pointsList[i].Time;
                // Each point's Time is converted with ToDaysOffset, which the trend x axes also
                // use.
                xDataA[i] = time.ToDaysOffset();

                if (TheAData != null)
                {
                    for (int j = 0; j < sA.Length; j++)
                    {
                        var point = sA[j].Points[i];
                        // The order minimum, average, maximum matches IndexToMAMMapping, so entry
                        // index k in GetEntry gets the right tag. Without min/max only r1[1], the
                        // average, is stored.
                        var r1 = new float[] { point.MinimumValue, point.AverageValue, point.MaximumValue };
                        if (WantAnglesInstead)
                        {
                            r1 = new float[] { point.MinimumValueAngle, point.AverageValueAngle, point.MaximumValueAngle };
                        }

                        if (!AHasMinMax)
                        {
                            yDataA[(pointsList.Length * j) + i] = r1[1];
                        }
                        else
                        {
                            for (int k = 0; k < r1.Length; k++)
                            {
                                yDataA[(pointsList.Length * ((r1.Length * j) + k)) + i] = r1[k];
                            }
                        }
                    }
                }

                if (TheBData != null)
                {
                    for (int j = 0; j < sB.Length; j++)
                    {
                        var point = sB[j].Points[i];
                        var r1 = new float[] { point.MinimumValue, point.AverageValue, point.MaximumValue };
                        if (WantAnglesInstead)
                        {
                            r1 = new float[] { point.MinimumValueAngle, point.AverageValueAngle, point.MaximumValueAngle };
                        }

                        if (!BHasMinMax)
                        {
                            yDataB[(pointsList.Length * j) + i] = r1[1];
                        }
                        else
                        {
                            for (int k = 0; k < r1.Length; k++)
                            {
                                yDataB[(pointsList.Length * ((r1.Length * j) + k)) + i] = r1[k];
                            }
                        }
                    }
                }
            }

            #endregion


            // The entries list is reused for both datasets. ToArray copies it into each DataResult
            // before Clear runs, so clearing for B does not empty A's result.
            var results = new List<DataResult>();
            var entries = new List<DataResultEntry>();

            if (TheAData != null)
            {
                entries.Clear();

                for (int i = 0; i < achannelAmountA; i++)
                {
                    if (achannelUsedDescriptorA[i])
                    {
                        for (int j = 0; j < aentriesPerChannelA; j++)
                        {
                            // The whole block length equals the point count, matching the layout
                            // written above.
                            var entry = GetEntry(TheFile, TheACode, xDataA, yDataA, alabelsA, aprecisionsA, aunitsA, 0, xDataA.Length, xDataA.Length, aentriesPerChannelA, i, j);
                            entries.Add(entry);
                        }
                    }
                }

                double minY;
                double maxY;
                GetMinimumMaximum(TheFile, TheACode, TheARatedValue, entries, out minY, out maxY);
                results.Add(new DataResult(TheACode, entries.ToArray(), xDataA.Min(), xDataA.Max(), TheAutoZoomed, minY, maxY));
            }

            if (TheBData != null)
            {
                entries.Clear();

                for (int i = 0; i < achannelAmountB; i++)
                {
                    if (achannelUsedDescriptorB[i])
                    {
                        for (int j = 0; j < aentriesPerChannelB; j++)
                        {
                            // B's series use xDataA, the shared time axis, together with B's own y
                            // array and layout.
                            var entry = GetEntry(TheFile, TheBCode, xDataA, yDataB, alabelsB, aprecisionsB, aunitsB, 0, xDataA.Length, xDataA.Length, aentriesPerChannelB, i, j);
                            entries.Add(entry);
                        }
                    }
                }

                double minY;
                double maxY;
                GetMinimumMaximum(TheFile, TheBCode, TheBRatedValue, entries, out minY, out maxY);
                results.Add(new DataResult(TheBCode, entries.ToArray(), xDataA.Min(), xDataA.Max(), TheAutoZoomed, minY, maxY));
            }

            return results.ToArray();
        }

        #endregion

        #region Trend Data

        /// <summary>
        /// Formats a window of ordinary trend records. The x values are the record times as day
        /// offsets, starting at TheStartRecord for TheRecordAmount records. TheWholeYData must hold
        /// one TheRecordAmount-long block per entry.
        /// </summary>
        public DataResult FormatTrend
        (
            FileBase TheFile, QuantityUUID TheCode, int TheStartRecord, int TheRecordAmount, I4Mode TheI4Mode, bool ShowImportExport, bool FixYIfPF,
            bool TheAutoZoomed, float[] TheWholeYData, float TheRatedValue
        )
        {
            var xData = TheFile.GetRecordTimesAsDaysOffsets().Skip(TheStartRecord).Take(TheRecordAmount).ToArray();

            var wholeYData = TheWholeYData;
            // Power-factor values are folded when FixYIfPF is set. A positive v becomes 1 − v, a
            // negative v becomes −(1 + v), and 0 becomes 1. For example, 0.2 becomes 0.8 and −0.3
            // becomes −0.7. The value −999 is passed through unchanged. The input array is not
            // modified; a new array is built.
            if (FixYIfPF)
            {
                if ((TheCode.Quantity == QUANTITY.POWER_FACTOR) || (TheCode.Quantity == QUANTITY.PF_CH4))
                {
                    wholeYData = TheWholeYData.Select(
                        Value =>
                        {
                            var value = Value;
                            if (Value != -999)
                            {
                                if (Value > 0)
                                {
                                    value = 1 - Value;
                                }
                                else if (Value < 0)
                                {
                                    value = -(1 + Value);
                                }
                                else
                                {
                                    value = 1;
                                }
                            }
                            return value;
                        }
                    ).ToArray();
                }
            }

            string[] labels;
            string[] precisions;
            string[] units;
            int channelAmount;
            int entriesPerChannel;
            bool[] channelUsedDescriptor;
            // Plain trend data has no harmonic selection or aggregation period, so null and None
            // are passed. ShowImportExport decides whether the label generator lays out
            // import/export pairs.
            GetInformation(TheFile, TheCode, null, 0, HarmonicMode.None, null, TheI4Mode, ShowImportExport, null, out labels, out precisions, out units, out channelAmount, out entriesPerChannel, out channelUsedDescriptor);

            var entries = new List<DataResultEntry>();
            for (int i = 0; i < channelAmount; i++)
            {
                if (channelUsedDescriptor[i])
                {
                    for (int j = 0; j < entriesPerChannel; j++)
                    {
                        // Offset 0 and block length TheRecordAmount copy each entry's whole block.
                        var entry = GetEntry(TheFile, TheCode, xData, wholeYData, labels, precisions, units, 0, TheRecordAmount, TheRecordAmount, entriesPerChannel, i, j);
                        entries.Add(entry);
                    }
                }
            }

            double minimumY;
            double maximumY;
            GetMinimumMaximum(TheFile, TheCode, TheRatedValue, entries, out minimumY, out maximumY);
            // The x range is taken from the actual times, so unevenly spaced records still give
            // the correct bounds.
            return new DataResult(TheCode, entries.ToArray(), xData.Min(), xData.Max(), TheAutoZoomed, minimumY, maximumY);
        }

        #endregion

        #region Trend Demand and Cost

        #region Demand Helpers

        /// <summary>
        /// Formats demand data in one of three views chosen by TheSecondQualifier: the interval
        /// series as recorded, or daily or weekly summaries. TheCode itself must carry the DEMAND
        /// qualifier and DEMAND_ONE_PER_INTEGRATION; otherwise ArgumentException is thrown. Both
        /// summaries are always computed, and their bucket ranges are returned through the out
        /// parameters whichever view is shown.
        /// </summary>
        public DataResult FormatTrendDemand
        (
            FileBase TheFile, QuantityUUID TheCode, SECOND_QUALIFIER TheSecondQualifier, int TheStartRecord, int TheRecordAmount, int TheIntervalInMinutes, int TheIntervalAmount, I4Mode TheI4Mode, bool ShowImportExport,
            bool TheAutoZoomed, float[] TheWholeYData, float TheRatedValue, out MinMaxPair<int>[] TheDailyRanges, out MinMaxPair<int>[] TheWeeklyRanges, string TheCodeTextOverride = null
        )
        {
            var startTime = TheFile.GetRecordTime(TheStartRecord).Time;
            var lastTime = TheFile.GetRecordTime(TheStartRecord + TheRecordAmount - 1).Time;

            // The start time is passed through FloorToTicks with one interval's worth of ticks,
            // for example 15 × TimeSpan.TicksPerMinute for a 15-minute interval. Every demand x
            // array is built from that value.
            var startTimeRounded = startTime.FloorToTicks(TimeSpan.TicksPerMinute * TheIntervalInMinutes);
            var endTimeRounded = startTimeRounded.AddMinutes(TheIntervalInMinutes * TheIntervalAmount);

            if (TheCode.Qualifier != QUALIFIER.DEMAND) { throw new ArgumentException("The qualifier is incorrect."); }
            if (TheCode.SecondQualifier != SECOND_QUALIFIER.DEMAND_ONE_PER_INTEGRATION) { throw new ArgumentException("The second qualifier is incorrect."); }

            string[] labels;
            string[] prec;
            string[] units;
            int channelAmount;
            int entriesPerChannel;
            bool[] channelUsedDescriptor;
            GetInformation(TheFile, TheCode, null, 0, HarmonicMode.None, null, TheI4Mode, ShowImportExport, null, out labels, out prec, out units, out channelAmount, out entriesPerChannel, out channelUsedDescriptor);

            bool oneEntryOnly;
            // Daily and weekly summaries need exactly one entry per channel on input; Trace.Assert
            // reports a mismatch but does not stop execution.
            switch (TheSecondQualifier)
            {
                case SECOND_QUALIFIER.DAILY:
                case SECOND_QUALIFIER.WEEKLY:
                {
                    Trace.Assert(entriesPerChannel == 1);

                    oneEntryOnly = true;
                    break;
                }
                default: oneEntryOnly = false; break;
            }

            double[] xData;
            // The interval view's x values come from DemandHelper, one per interval starting at
            // the rounded start.
            DemandHelper.GetIntervalXData(startTimeRounded, TheIntervalInMinutes, TheIntervalAmount, out xData);

            var wholeYData = TheWholeYData;

            double[] xDataDaily;
            float[] yDataDaily;
            // The summary helpers receive the original entriesPerChannel and the oneEntryOnly
            // flag, so these calls must stay ahead of the change to 3 below.
            DemandHelper.GetDailyXYData(startTimeRounded, entriesPerChannel, oneEntryOnly, channelUsedDescriptor, TheIntervalInMinutes, TheIntervalAmount, TheWholeYData, out TheDailyRanges, out xDataDaily, out yDataDaily);

            double[] xDataWeekly;
            float[] yDataWeekly;
            DemandHelper.GetWeeklyXYData(startTimeRounded, entriesPerChannel, oneEntryOnly, channelUsedDescriptor, TheIntervalInMinutes, TheIntervalAmount, TheWholeYData, out TheWeeklyRanges, out xDataWeekly, out yDataWeekly);

            // In the summary views each channel's single input entry comes back as three blocks,
            // so the layout is widened to 3. GetEntry then tags them Minimum, Average and Maximum,
            // because none of its import/export or IEC cases can apply.
            if (oneEntryOnly)
            {
                entriesPerChannel = 3;
            }

            switch (TheSecondQualifier)
            {
                case SECOND_QUALIFIER.DAILY:
                {
                    // The label, precision and unit arrays are passed through Stretch with the new
                    // per-channel count, so they line up with the three-block layout.
                    labels = labels.Stretch(entriesPerChannel);
                    prec = prec.Stretch(entriesPerChannel);
                    units = units.Stretch(entriesPerChannel);

                    xData = xDataDaily;
                    wholeYData = yDataDaily;
                    break;
                }
                case SECOND_QUALIFIER.WEEKLY:
                {
                    labels = labels.Stretch(entriesPerChannel);
                    prec = prec.Stretch(entriesPerChannel);
                    units = units.Stretch(entriesPerChannel);

                    xData = xDataWeekly;
                    wholeYData = yDataWeekly;
                    break;
                }
                // The interval view keeps the interval x grid and the caller's y array unchanged.
                // Any other view throws NotSupportedException.
                case SECOND_QUALIFIER.INTERVAL: { break; }
                default: throw new NotSupportedException(string.Format("The second qualifier '{0}' is not supported.", TheCode.SecondQualifier));
            }
            
            var entries = new List<DataResultEntry>();
            for (int i = 0; i < channelAmount; i++)
            {
                if (channelUsedDescriptor[i])
                {
                    for (int j = 0; j < entriesPerChannel; j++)
                    {
                        // Each block's length is the chosen x array's length, so the y array
                        // chosen above must use blocks of exactly that size.
                        var entry = GetEntry(TheFile, TheCode, xData, wholeYData, labels, prec, units, 0, xData.Length, xData.Length, entriesPerChannel, i, j);
                        entries.Add(entry);
                    }
                }
            }

            double minimumY;
            double maximumY;
            GetMinimumMaximum(TheFile, TheCode, TheRatedValue, entries, out minimumY, out maximumY);
            // TheCodeTextOverride is passed through to the result unchanged.
            return new DataResult(TheCode, entries.ToArray(), xData.Min(), xData.Max(), TheAutoZoomed, minimumY, maximumY, TheCodeTextOverride);
        }

        #endregion

        /// <summary>
        /// Formats cost data. TheCode must carry COST and DEMAND_ONE_PER_INTEGRATION. CostHelper
        /// builds hourly, interval, daily and weekly data from the same input up front. One set is
        /// then picked by TheSecondQualifier and, for the interval view, by WantHourlyInstead. The
        /// result lists an optional rate series, then every cost series, then every energy series.
        /// The daily ranges are always returned.
        /// </summary>
        public DataResult FormatTrendCost
        (
            FileBase TheFile, DemandForm TheDemand, QuantityUUID TheCode, SECOND_QUALIFIER TheSecondQualifier, int TheStartRecord, int TheRecordAmount, int TheIntervalInMinutes, int TheIntervalAmount, I4Mode TheI4Mode, bool ShowImportExport,
            bool WantHourlyInstead, bool TheAutoZoomed, float[] TheWholeYData, float TheRatedValue, out MinMaxPair<int>[] TheDailyRangesWithHours
        )
        {
            var startTime = TheFile.GetRecordTime(TheStartRecord).Time;
            var lastTime = TheFile.GetRecordTime(TheStartRecord + TheRecordAmount - 1).Time;

            var startTimeRounded = startTime.FloorToTicks(TimeSpan.TicksPerMinute * TheIntervalInMinutes);
            var endTimeRounded = startTimeRounded.AddMinutes(TheIntervalInMinutes * TheIntervalAmount);

            if (TheCode.Qualifier != QUALIFIER.COST) { throw new ArgumentException("The qualifier is incorrect."); }
            if (TheCode.SecondQualifier != SECOND_QUALIFIER.DEMAND_ONE_PER_INTEGRATION) { throw new ArgumentException("The second qualifier is incorrect."); }
            
            string[] labels;
            string[] prec;
            string[] units;
            int channelAmount;
            int entriesPerChannel;
            bool[] channelUsedDescriptor;
            GetInformation(TheFile, TheCode, null, 0, HarmonicMode.None, null, TheI4Mode, ShowImportExport, null, out labels, out prec, out units, out channelAmount, out entriesPerChannel, out channelUsedDescriptor);

            double[] hourlyTimes;
            float[] hourlyValues;
            float[] hourlyPowers;
            CostHelper.GetHourlyXYData(startTimeRounded, endTimeRounded, entriesPerChannel, channelUsedDescriptor, TheDemand, TheIntervalInMinutes, TheIntervalAmount, TheWholeYData, out hourlyTimes, out hourlyValues, out hourlyPowers);

            double[] intervalTimes;
            float[] intervalRates;
            float[] intervalValues;
            float[] intervalPowers;
            CostHelper.GetIntervalXYData(startTimeRounded, endTimeRounded, entriesPerChannel, channelUsedDescriptor, TheDemand, TheIntervalInMinutes, TheIntervalAmount, TheWholeYData, out intervalTimes, out intervalRates, out intervalValues, out intervalPowers);

            double[] dailyTimes;
            float[] dailyValues;
            float[] dailyPowers;
            CostHelper.GetDailyXYData(startTimeRounded, endTimeRounded, entriesPerChannel, channelUsedDescriptor, TheDemand, TheIntervalInMinutes, TheIntervalAmount, TheWholeYData, out TheDailyRangesWithHours, out dailyTimes, out dailyValues, out dailyPowers);

            double[] weeklyTimes;
            float[] weeklyValues;
            float[] weeklyPowers;
            CostHelper.GetWeeklyXYData(startTimeRounded, endTimeRounded, entriesPerChannel, channelUsedDescriptor, TheDemand, TheIntervalInMinutes, TheIntervalAmount, TheWholeYData, out weeklyTimes, out weeklyValues, out weeklyPowers);

            double[] xData;
            float[] rates;
            float[] yData;
            float[] yData2;
            // Only the interval view without WantHourlyInstead has a rate series. The hourly,
            // daily and weekly views set rates to null, so no rate entry is added.
            switch (TheSecondQualifier)
            {
                case SECOND_QUALIFIER.INTERVAL:
                {
                    if (WantHourlyInstead)
                    {
                        xData = hourlyTimes;
                        rates = null;
                        yData = hourlyValues;
                        yData2 = hourlyPowers;
                    }
                    else
                    {
                        xData = intervalTimes;
                        rates = intervalRates;
                        yData = intervalValues;
                        yData2 = intervalPowers;
                    }
                    break;
                }
                case SECOND_QUALIFIER.DAILY:
                {
                    xData = dailyTimes;
                    rates = null;
                    yData = dailyValues;
                    yData2 = dailyPowers;
                    break;
                }
                case SECOND_QUALIFIER.WEEKLY:
                {
                    xData = weeklyTimes;
                    rates = null;
                    yData = weeklyValues;
                    yData2 = weeklyPowers;
                    break;
                }
                default: throw new NotSupportedException(string.Format("The second qualifier '{0}' is not supported.", TheCode.SecondQualifier));
            }

            // Order matters to callers: the rate entry comes first when present, then all used
            // channels' cost entries, then all their energy entries.
            var entries = new List<DataResultEntry>();
            
            DataResultEntry entry;
            if (rates != null)
            {
                entry = GetCostingRateEntry(TheFile, TheCode, xData, rates);
                entries.Add(entry);
            }

            for (int i = 0; i < channelAmount; i++)
            {
                if (channelUsedDescriptor[i])
                {
                    for (int j = 0; j < entriesPerChannel; j++)
                    {
                        // yData holds the cost values, one x-length block per entry.
                        entry = GetCostingCostEntry(TheFile, TheCode, xData, yData, channelAmount, entriesPerChannel, i, j);
                        entries.Add(entry);
                    }
                }
            }

            for (int i = 0; i < channelAmount; i++)
            {
                if (channelUsedDescriptor[i])
                {
                    for (int j = 0; j < entriesPerChannel; j++)
                    {
                        // yData2 is the power/energy array from the same CostHelper call, with the
                        // same block layout as the costs.
                        entry = GetCostingEnergyEntry(TheFile, TheCode, xData, yData2, channelAmount, entriesPerChannel, i, j);
                        entries.Add(entry);
                    }
                }
            }

            double minimumY;
            double maximumY;
            // The axis range is chosen from the cost code, and the frequency window, if it
            // applied, would use the first entry, which is the rate series when present.
            GetMinimumMaximum(TheFile, TheCode, TheRatedValue, entries, out minimumY, out maximumY);
            return new DataResult(TheCode, entries.ToArray(), xData.Min(), xData.Max(), TheAutoZoomed, minimumY, maximumY);
        }

        #endregion

        #region Trend Harmonic Data

        /// <summary>
        /// Formats a window of trend harmonic records. The harmonic selection, harmonic channel,
        /// mode and period go to GetInformation, which decides how many entries each channel gets.
        /// When AreAngles is set, every unit and precision becomes degrees after GetInformation, so
        /// the same layout can carry angle values.
        /// </summary>
        public DataResult FormatTrendHarmonic
        (
            FileBase TheFile, QuantityUUID TheCode, int TheStartRecord, int TheRecordAmount,
            double[] TheHarmonics, int TheHarmonicChannel, HarmonicMode TheMode, AggregationPeriod ThePeriod, I4Mode TheI4Mode,
            bool AreAngles, bool TheAutoZoomed, float[] TheWholeYData, float TheRatedValue
        )
        {
            var precision = TheFile.GetPrecisionTable();

            var unit = "°";
            var unitPrec = precision.GetPrec(unit);

            var xData = TheFile.GetRecordTimesAsDaysOffsets().Skip(TheStartRecord).Take(TheRecordAmount).ToArray();

            string[] labels;
            string[] prec;
            string[] units;
            int channelAmount;
            int entriesPerChannel;
            bool[] channelUsedDescriptor;
            GetInformation(TheFile, TheCode, TheHarmonics, TheHarmonicChannel, TheMode, ThePeriod, TheI4Mode, false, null, out labels, out prec, out units, out channelAmount, out entriesPerChannel, out channelUsedDescriptor);

            if (AreAngles)
            {
                for (int i = 0; i < units.Length; i++) { units[i] = unit; prec[i] = unitPrec; }
            }

            var entries = new List<DataResultEntry>();
            for (int i = 0; i < channelAmount; i++)
            {
                if (channelUsedDescriptor[i])
                {
                    for (int j = 0; j < entriesPerChannel; j++)
                    {
                        var entry = GetEntry(TheFile, TheCode, xData, TheWholeYData, labels, prec, units, 0, TheRecordAmount, TheRecordAmount, entriesPerChannel, i, j);
                        entries.Add(entry);
                    }
                }
            }

            double minimumY;
            double maximumY;
            GetMinimumMaximum(TheFile, TheCode, TheRatedValue, entries, out minimumY, out maximumY);
            return new DataResult(TheCode, entries.ToArray(), xData.Min(), xData.Max(), TheAutoZoomed, minimumY, maximumY);
        }

        /// <summary>
        /// Builds the magnitude and angle results with two calls using the same layout, then tags
        /// each entry Magnitude or Angle. The two results are joined with DataResult.MergeResults.
        /// TheWholeAngles must use the same block layout as TheWholeYData.
        /// </summary>
        public DataResult FormatTrendHarmonic
        (
            FileBase TheFile, QuantityUUID TheCode, int TheStartRecord, int TheRecordAmount,
            double[] TheHarmonics, int TheHarmonicChannel, HarmonicMode TheMode, AggregationPeriod ThePeriod, I4Mode TheI4Mode,
            bool TheAutoZoomed, float[] TheWholeYData, float[] TheWholeAngles, float TheRatedValue
        )
        {
            var mag = FormatTrendHarmonic(TheFile, TheCode, TheStartRecord, TheRecordAmount, TheHarmonics, TheHarmonicChannel, TheMode, ThePeriod, TheI4Mode, false, TheAutoZoomed, TheWholeYData, TheRatedValue);
            var angle = FormatTrendHarmonic(TheFile, TheCode, TheStartRecord, TheRecordAmount, TheHarmonics, TheHarmonicChannel, TheMode, ThePeriod, TheI4Mode, true, TheAutoZoomed, TheWholeAngles, TheRatedValue);

            // The tags are added after formatting because GetEntry has no magnitude/angle
            // information.
            foreach (var entry in mag.Entries) { entry.Types.Add(DataEntryType.Magnitude); }
            foreach (var entry in angle.Entries) { entry.Types.Add(DataEntryType.Angle); }

            return DataResult.MergeResults(mag, angle);
        }

        #endregion

        #region Waveform Data

        /// <summary>
        /// Formats TheCycleAmount waveform cycles starting at TheStartRecord. Each record holds
        /// wavesPerRecord cycles of samplesPerCycle samples. The x values are seconds since the
        /// first sample of the start record. Each entry's y block is a whole number of records
        /// long, but only the requested samples are copied.
        /// </summary>
        public DataResult FormatWaveform
        (
            FileBase TheFile, QuantityUUID TheCode, int TheStartRecord, int TheCycleAmount, I4Mode TheI4Mode,
            bool TheAutoZoomed, float[] TheWholeYData, float TheRatedValue
        )
        {
            var wavesPerRecord = TheFile.NumWavesPerRecord();
            var samplesPerCycle = TheFile.GetNumSamplesPerCycle();
            var samplePerRecord = samplesPerCycle * wavesPerRecord;
            // The decimal division keeps the fraction so Ceiling can round up. For example, 25
            // cycles at 10 cycles per record needs 3 records, not 2.
            var recordAmount = (int)Math.Ceiling((decimal)TheCycleAmount / wavesPerRecord);
            var sampleAmount = samplesPerCycle * TheCycleAmount;

            var startDate = TheFile.GetRecordSampleTime(TheStartRecord, 0).Time;

            var xData = new List<double>();
            for (int i = 0; i < recordAmount; i++)
            {
                var recordInfoI = TheStartRecord + i;
                
                // Samples are read record by record until sampleAmount is reached. For example,
                // 128 samples per cycle and 10 cycles per record gives 1280 per record, so 25
                // cycles (3200 samples) are read as 1280, 1280 and 640.
                var readAmount = Math.Min(samplePerRecord, sampleAmount - xData.Count);
                for (int j = 0; j < readAmount; j++)
                {
                    var index = j;

                    // Sample times come from the file for each record and index, so gaps between
                    // records show up in x.
                    var duration = TheFile.GetRecordSampleTime(recordInfoI, index).Time - startDate;
                    xData.Add(duration.TotalSeconds);
                }
            }

            string[] labels;
            string[] prec;
            string[] units;
            int channelAmount;
            int entriesPerChannel;
            bool[] channelUsedDescriptor;
            GetInformation(TheFile, TheCode, null, 0, HarmonicMode.None, null, TheI4Mode, false, null, out labels, out prec, out units, out channelAmount, out entriesPerChannel, out channelUsedDescriptor);

            var entries = new List<DataResultEntry>();
            for (int i = 0; i < channelAmount; i++)
            {
                if (channelUsedDescriptor[i])
                {
                    for (int j = 0; j < entriesPerChannel; j++)
                    {
                        // The block length is the full record span (3840 in the example above),
                        // while the copy length is the 3200 requested samples.
                        var entry = GetEntry(TheFile, TheCode, xData.ToArray(), TheWholeYData, labels, prec, units, 0, sampleAmount, samplePerRecord * recordAmount, entriesPerChannel, i, j);
                        entries.Add(entry);
                    }
                }
            }

            double minimumY;
            double maximumY;
            GetMinimumMaximum(TheFile, TheCode, TheRatedValue, entries, out minimumY, out maximumY);
            // The start date and start record are passed into the result along with the axis data.
            return new DataResult(TheCode, entries.ToArray(), xData.Min(), xData.Max(), TheAutoZoomed, minimumY, maximumY, null, null, startDate, null, TheStartRecord, null, null);
        }

        /// <summary>
        /// Formats a waveform window that starts at TheStartRecordSample in the first record and
        /// ends at TheFinishRecordSample in the last of TheRecordAmount records. The x values cover
        /// every sample of those records. The y blocks are samplePerRecord × TheRecordAmount long.
        /// </summary>
        public DataResult FormatWaveform
        (
            FileBase TheFile, QuantityUUID TheCode, int TheStartRecord, int TheRecordAmount, int TheStartRecordSample, int TheFinishRecordSample,  I4Mode TheI4Mode,
            bool TheAutoZoomed, float[] TheWholeYData, float TheRatedValue
        )
        {
            var wavesPerRecord = TheFile.NumWavesPerRecord();
            var samplePerRecord = TheFile.GetNumSamplesPerCycle() * wavesPerRecord;
            var startDate = TheFile.GetRecordSampleTime(TheStartRecord, 0).Time;

            
            var xData = new List<double>();
            for (int i = 0; i < TheRecordAmount; i++)
            {
                var recordInfoI = TheStartRecord + i;

                for (int j = 0; j < samplePerRecord; j++)
                {
                    var index = j;

                    var duration = TheFile.GetRecordSampleTime(recordInfoI, index).Time - startDate;
                    xData.Add(duration.TotalSeconds);
                }
            }

            string[] labels;
            string[] prec;
            string[] units;
            int channelAmount;
            int entriesPerChannel;
            bool[] channelUsedDescriptor;
            GetInformation(TheFile, TheCode, null, 0, HarmonicMode.None, null, TheI4Mode, false, null, out labels, out prec, out units, out channelAmount, out entriesPerChannel, out channelUsedDescriptor);

            var startIndex = TheStartRecordSample;
            // endIndex is a sample count, not an index: the samples from start to finish, plus one
            // full record for each record after the first. For example, with 1280 samples per
            // record, 3 records, start 100 and finish 200, the count is 101 + 2560 = 2661. That
            // covers x indices 100 through 2760.
            var endIndex = TheFinishRecordSample - TheStartRecordSample + 1;
            if (TheRecordAmount >= 2)
            {
                endIndex += samplePerRecord * (TheRecordAmount - 1);
            }

            var entries = new List<DataResultEntry>();
            for (int i = 0; i < channelAmount; i++)
            {
                if (channelUsedDescriptor[i])
                {
                    for (int j = 0; j < entriesPerChannel; j++)
                    {
                        var entry = GetEntry(TheFile, TheCode, xData.ToArray(), TheWholeYData, labels, prec, units, startIndex, endIndex, samplePerRecord * TheRecordAmount, entriesPerChannel, i, j);
                        entries.Add(entry);
                    }
                }
            }

            double minimumY;
            double maximumY;
            GetMinimumMaximum(TheFile, TheCode, TheRatedValue, entries, out minimumY, out maximumY);
            // The x range is the first and last sample of the window rather than the minimum and
            // maximum of all x values.
            return new DataResult(TheCode, entries.ToArray(), xData[startIndex], xData[startIndex + endIndex - 1], TheAutoZoomed, minimumY, maximumY, null, null, startDate, null, TheStartRecord, null, null);
        }

        #endregion

        #region Waveform Harmonic Data

        /// <summary>
        /// Formats a harmonic spectrum for one capture. The x values are harmonic numbers from the
        /// rounded start to the rounded finish. With WantInterharmonics, the step is
        /// 1/TheCycleAmount, so there are TheCycleAmount points per harmonic. The local
        /// entriesPerChannel is the number of spectrum points, while channelEntriesPerChannel is
        /// the layout from GetInformation.
        /// </summary>
        public DataResult FormatWaveformHarmonic
        (
            FileBase TheFile, QuantityUUID TheCode, int TheStartRecord, int TheCycleAmount, double TheStartHarmonic, double TheFinishHarmonic, int TheRoundedStartHarmonic, int TheRoundedFinishHarmonic, bool WantInterharmonics, I4Mode TheI4Mode,
            bool TheAutoZoomed, float[] TheWholeYData, float TheRatedValue
        )
        {
            var samplesPerCycle = TheFile.GetNumSamplesPerCycle();

            var Multiplier = WantInterharmonics ? TheCycleAmount : 1;
            var date = TheFile.GetRecordSampleTime(TheStartRecord, 0).Time;
            // Spectrum points and x spacing. For example, start 1, finish 5 and 10 cycles with
            // interharmonics gives (5 − 1) × 10 + 1 = 41 points: x runs 10…50 divided by 10, that
            // is 1.0 to 5.0 in steps of 0.1. Without interharmonics the multiplier is 1, giving
            // 1…5.
            var entriesPerChannel = (TheRoundedFinishHarmonic - TheRoundedStartHarmonic) * Multiplier + 1;
            // Half a step of padding for the axis: 0.05 in the interharmonic example and 0.5 for
            // whole harmonics. It is applied to the unrounded start and finish in the result.
            var lastIncrement = 1.0 / Multiplier / 2;

            var xData = Enumerable.Range(TheRoundedStartHarmonic * Multiplier, entriesPerChannel).Select(Value => (double)Value / Multiplier).ToArray();

            string[] labels;
            string[] prec;
            string[] units;
            int channelAmount;
            int channelEntriesPerChannel;
            bool[] channelUsedDescriptor;

            GetInformation(TheFile, TheCode, null, 0, HarmonicMode.None, null, TheI4Mode, false, null, out labels, out prec, out units, out channelAmount, out channelEntriesPerChannel, out channelUsedDescriptor);

            // The y array is split evenly per channel, with integer division. GetEntry multiplies
            // this length by the flat entry index, so the offset matches a channel's block when
            // channelEntriesPerChannel is 1.
            var wholeAmount = TheWholeYData.Length / channelAmount;

            var entries = new List<DataResultEntry>();
            for (int i = 0; i < channelAmount; i++)
            {
                if (channelUsedDescriptor[i])
                {
                    for (int j = 0; j < channelEntriesPerChannel; j++)
                    {
                        var entry = GetEntry(TheFile, TheCode, xData.ToArray(), TheWholeYData, labels, prec, units, 0, entriesPerChannel, wholeAmount, channelEntriesPerChannel, i, j);
                        entries.Add(entry);
                    }
                }
            }

            double minimumY;
            double maximumY;
            GetMinimumMaximum(TheFile, TheCode, TheRatedValue, entries, out minimumY, out maximumY);
            return new DataResult(TheCode, entries.ToArray(), TheStartHarmonic - lastIncrement, TheFinishHarmonic + lastIncrement, TheAutoZoomed, minimumY, maximumY, null, null, date, null, TheStartRecord, null, null);
        }

        /// <summary>
        /// Formats one harmonic number across a window of records, as magnitudes or, with
        /// AreAngles, as angles in degrees. The x values are record time offsets. The result also
        /// carries the capture time of the start record and TheHarmonicNumber.
        /// </summary>
        public DataResult FormatWaveformHarmonic
        (
            FileBase TheFile, QuantityUUID TheCode, int TheStartRecord, int TheRecordAmount,
            double TheHarmonicNumber, I4Mode TheI4Mode, bool AreAngles, bool TheAutoZoomed, float[] TheWholeYData, float TheRatedValue
        )
        {
            var precision = TheFile.GetPrecisionTable();

            var unit = "°";
            var unitPrec = precision.GetPrec(unit);

            var date = TheFile.GetRecordSampleTime(TheStartRecord, 0).Time;

            var xData = TheFile.GetRecordTimesAsDaysOffsets().Skip(TheStartRecord).Take(TheRecordAmount).ToArray();

            string[] labels;
            string[] prec;
            string[] units;
            int channelAmount;
            int entriesPerChannel;
            bool[] channelUsedDescriptor;

            GetInformation(TheFile, TheCode, null, 0, HarmonicMode.None, null, TheI4Mode, false, null, out labels, out prec, out units, out channelAmount, out entriesPerChannel, out channelUsedDescriptor);

            if (AreAngles)
            {
                for (int i = 0; i < units.Length; i++) { units[i] = unit; prec[i] = unitPrec; }
            }

            var entries = new List<DataResultEntry>();
            for (int i = 0; i < channelAmount; i++)
            {
                if (channelUsedDescriptor[i])
                {
                    for (int j = 0; j < entriesPerChannel; j++)
                    {
                        var entry = GetEntry(TheFile, TheCode, xData, TheWholeYData, labels, prec, units, 0, TheRecordAmount, TheRecordAmount, entriesPerChannel, i, j);
                        entries.Add(entry);
                    }
                }
            }

            double minimumY;
            double maximumY;
            GetMinimumMaximum(TheFile, TheCode, TheRatedValue, entries, out minimumY, out maximumY);
            return new DataResult(TheCode, entries.ToArray(), xData.Min(), xData.Max(), TheAutoZoomed, minimumY, maximumY, null, null, date, TheHarmonicNumber, TheStartRecord, null, null);
        }

        #endregion

        #region Event Data

        /// <summary>
        /// Formats an event capture. With the WAVE second qualifier the x values are waveform
        /// sample times, and with RMS they are RMS sample times; any other second qualifier throws
        /// NotSupportedException. A window starting at TheStartSample is copied from blocks that
        /// are the full capture length.
        /// </summary>
        public DataResult FormatEvent
        (
            FileBase TheFile, QuantityUUID TheCode, EventRecord TheEventRecord, DataEventThreshold[] TheEventThresholds, int TheStartSample, int TheSampleAmount,
            bool TheAutoZoomed, float[] TheWholeYData, float TheRatedValue
        )
        {
            double[] xData;
            switch (TheCode.SecondQualifier)
            {
                case SECOND_QUALIFIER.WAVE: xData = TheEventRecord.GetWaveformSampleTimes(); break;
                case SECOND_QUALIFIER.RMS: xData = TheEventRecord.GetRMSSampleTimes(); break;
                default: throw new NotSupportedException(string.Format("Qualifier '{0}' is not supported.", TheCode.SecondQualifier));
            }
            
            // The window is clipped to the samples left after the start. For example, 1000
            // samples, start 900 and amount 500 copy 100.
            var sampleAmount = Math.Min(TheSampleAmount, xData.Length - TheStartSample);

            string[] labels;
            string[] prec;
            string[] units;
            int channelAmount;
            int entriesPerChannel;
            bool[] channelUsedDescriptor;
            // Event layouts always use I4Mode.Default.
            GetInformation(TheFile, TheCode, null, 0, HarmonicMode.None, null, I4Mode.Default, false, null, out labels, out prec, out units, out channelAmount, out entriesPerChannel, out channelUsedDescriptor);
            var entries = new List<DataResultEntry>();
            for (int i = 0; i < channelAmount; i++)
            {
                if (channelUsedDescriptor[i])
                {
                    for (int j = 0; j < entriesPerChannel; j++)
                    {
                        var entry = GetEntry(TheFile, TheCode, xData, TheWholeYData, labels, prec, units, TheStartSample, sampleAmount, xData.Length, entriesPerChannel, i, j);
                        entries.Add(entry);
                    }
                }
            }

            double minimumY;
            double maximumY;
            GetMinimumMaximum(TheFile, TheCode, TheRatedValue, entries, out minimumY, out maximumY);
            // The x range in the result spans the whole capture, not only the copied window, and
            // the thresholds are attached for display.
            return new DataResult(TheCode, entries.ToArray(), xData.Min(), xData.Max(), TheAutoZoomed, minimumY, maximumY, null, null, null, null, null, null, TheEventThresholds);
        }
        public DataResult FormatEvent
        (
            FileBase TheFile, QuantityUUID TheCode, EventRecord TheEventRecord, DataEventThreshold[] TheEventThresholds,
            bool TheAutoZoomed, float[] TheWholeYData, float TheRatedValue
        )
        {
            // Formats the whole capture. int.MaxValue is clipped by the Math.Min in the main
            // overload to the full sample count.
            return FormatEvent(TheFile, TheCode, TheEventRecord, TheEventThresholds, 0, int.MaxValue, TheAutoZoomed, TheWholeYData, TheRatedValue);
        }

        /// <summary>
        /// Formats a calculated-event record. TheCode must be a CALCULATED_EVENTS code with the
        /// record's quantity; otherwise ArgumentException is thrown. The layout and axis range come
        /// from a substitute code built by CalculatedEventHelper, since GetInformation rejects this
        /// tab type. TheCode is still used on the entries and the result, and the file's interval
        /// is attached to the result.
        /// </summary>
        public DataResult FormatCalculatedEvent
        (
            FileBase TheFile, QuantityUUID TheCode, CalculatedEventRecord TheEventRecord,
            bool FixYIfPF, bool TheAutoZoomed, float[] TheWholeYData, float TheRatedValue
        )
        {
            if (TheCode.TabType != TabType.CALCULATED_EVENTS) { throw new ArgumentException("The tab type is incorrect."); }
            if (TheCode.Quantity != TheEventRecord.Quantity) { throw new ArgumentException("The quantity does not match."); }

            var times = TheEventRecord.GetTimes(false);
            var sampleAmount = times.Length;

            var newCode = CalculatedEventHelper.GetCodeForHelper(TheCode.Quantity);

            var wholeYData = TheWholeYData;
            // Uses the same power-factor fold as FormatTrend, with −999 passed through unchanged.
            if (FixYIfPF)
            {
                if ((TheCode.Quantity == QUANTITY.POWER_FACTOR) || (TheCode.Quantity == QUANTITY.PF_CH4))
                {
                    wholeYData = TheWholeYData.Select(
                        Value =>
                        {
                            var value = Value;
                            if (Value != -999)
                            {
                                if (Value > 0)
                                {
                                    value = 1 - Value;
                                }
                                else if (Value < 0)
                                {
                                    value = -(1 + Value);
                                }
                                else
                                {
                                    value = 1;
                                }
                            }
                            return value;
                        }
                    ).ToArray();
                }
            }
            
            string[] labels;
            string[] prec;
            string[] units;
            int channelAmount;
            int entriesPerChannel;
            bool[] channelUsedDescriptor;
            GetInformation(TheFile, newCode, null, 0, HarmonicMode.None, null, I4Mode.Default, false, null, out labels, out prec, out units, out channelAmount, out entriesPerChannel, out channelUsedDescriptor);

            var entries = new List<DataResultEntry>();
            for (int i = 0; i < channelAmount; i++)
            {
                if (channelUsedDescriptor[i])
                {
                    for (int j = 0; j < entriesPerChannel; j++)
                    {
                        // The entries carry TheCode, while their labels and units come from
                        // newCode's layout. Each block is the record's time count long.
                        var entry = GetEntry(TheFile, TheCode, times, wholeYData, labels, prec, units, 0, sampleAmount, sampleAmount, entriesPerChannel, i, j);
                        entries.Add(entry);
                    }
                }
            }

            double minimumY;
            double maximumY;
            // newCode is used here as well, so the axis rules for its tab type apply.
            GetMinimumMaximum(TheFile, newCode, TheRatedValue, entries, out minimumY, out maximumY);
            return new DataResult(TheCode, entries.ToArray(), times.Min(), times.Max(), TheAutoZoomed, minimumY, maximumY, null, TheFile.GetInterval(), null, null, null, null, null);
        }

        /// <summary>
        /// Formats a window of trend records as FormatTrend does, without import/export layout or
        /// power-factor folding, and attaches TheLimit to the result.
        /// </summary>
        public DataResult FormatLimit
        (
            FileBase TheFile, QuantityUUID TheCode, int TheStartRecord, int TheRecordAmount, I4Mode TheI4Mode, DataLimit TheLimit,
            bool TheAutoZoomed, float[] TheWholeYData, float TheRatedValue
        )
        {
            var xData = TheFile.GetRecordTimesAsDaysOffsets().Skip(TheStartRecord).Take(TheRecordAmount).ToArray();
            
            string[] labels;
            string[] prec;
            string[] units;
            int channelAmount;
            int entriesPerChannel;
            bool[] channelUsedDescriptor;
            GetInformation(TheFile, TheCode, null, 0, HarmonicMode.None, null, TheI4Mode, false, null, out labels, out prec, out units, out channelAmount, out entriesPerChannel, out channelUsedDescriptor);

            var entries = new List<DataResultEntry>();
            for (int i = 0; i < channelAmount; i++)
            {
                if (channelUsedDescriptor[i])
                {
                    for (int j = 0; j < entriesPerChannel; j++)
                    {
                        var entry = GetEntry(TheFile, TheCode, xData, TheWholeYData, labels, prec, units, 0, TheRecordAmount, TheRecordAmount, entriesPerChannel, i, j);
                        entries.Add(entry);
                    }
                }
            }

            double minimumY;
            double maximumY;
            GetMinimumMaximum(TheFile, TheCode, TheRatedValue, entries, out minimumY, out maximumY);
            return new DataResult(TheCode, entries.ToArray(), xData.Min(), xData.Max(), TheAutoZoomed, minimumY, maximumY, null, null, null, null, null, TheLimit, null);
        }

        #endregion

        #region IEC-61000 Data

        /// <summary>
        /// Formats a window of IEC 61000 records. The file's IEC flag settings go to GetInformation
        /// for the IEC label generator. With several entries per channel, GetEntry tags them by
        /// aggregation period, because the import/export check needs the trend tab.
        /// </summary>
        public DataResult FormatIEC(
            FileBase TheFile,   QuantityUUID TheCode, 
            int TheStartRecord, int TheRecordAmount, double[] TheHarmonics, int TheHarmonicChannel, 
            bool TheAutoZoomed, float[] TheWholeYData, float TheRatedValue)
        {
            var xData = TheFile.GetRecordTimesAsDaysOffsets().Skip(TheStartRecord).Take(TheRecordAmount).ToArray();

            string[] labels;
            string[] prec;
            string[] units;
            int channelAmount;
            int entriesPerChannel;
            bool[] channelUsedDescriptor;
            GetInformation(TheFile, TheCode, TheHarmonics, TheHarmonicChannel, HarmonicMode.None, null, I4Mode.Default, false, TheFile.IECStorage.Get_IEC_FlagSettings(), out labels, out prec, out units, out channelAmount, out entriesPerChannel, out channelUsedDescriptor);

            var entries = new List<DataResultEntry>();
            for (int i = 0; i < channelAmount; i++)
            {
                if (channelUsedDescriptor[i])
                {
                    for (int j = 0; j < entriesPerChannel; j++)
                    {
                        var entry = GetEntry(TheFile, TheCode, xData, TheWholeYData, labels, prec, units, 0, TheRecordAmount, TheRecordAmount, entriesPerChannel, i, j);
                        entries.Add(entry);
                    }
                }
            }

            double minimumY;
            double maximumY;
            GetMinimumMaximum(TheFile, TheCode, TheRatedValue, entries, out minimumY, out maximumY);
            // Beyond the code, entries, x range, zoom flag and y range, every optional DataResult
            // argument is null.
            return new DataResult(TheCode, entries.ToArray(), xData.Min(), xData.Max(), TheAutoZoomed, minimumY, maximumY, null, null, null, null, null, null, null);
        }

        #endregion

    }
}
