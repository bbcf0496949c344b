/*
 * Turns waveform results into CSV columns. GetColumnsForResult is the entry point. For the first
 * result it adds record, sample, date, time and sub-second columns, driven by the first entry's X
 * values and the time of sample 0 of the configured start record. It then adds one data column per
 * entry, picking a builder by quantity and qualifier. A builder returns null when the channel is
 * hidden in the details, and such entries are skipped. Harmonic results give harmonic data
 * columns, which SortColumnsForHarmonic orders with their own comparer.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using PowerView2.Elements.Data.Result;
using PowerView2.Elements.CSV.Details;
using PowerView2.Elements.CSV.Region;
using PowerView2.Elements.CSV.Column;
using PowerView2.Elements.CSV.Column.Specific;
using PowerView2.Constants;

namespace PowerView2.Elements.CSV.Producer.Specific
{
    public class CSVWaveformProducer : CSVProducer
    {
        public CSVWaveformProducer(FileBase TheFile)
            : base(TheFile)
        {

        }

        /// <summary>
        /// Returns null when the channel is hidden. For example, channel 2 of a current result in A
        /// becomes I2 with description (A). Channel 4 is relabelled through the I4 mode only when
        /// the combo box is enabled for this file and quantity.
        /// </summary>
        private CSVColumn GetColumnForVoltageOrCurrent(int TheNumber, DataResultEntry TheResultEntry, CSVDetails TheDetails)
        {
            QuantityUUID quantity = TheResultEntry.Code;
            String unit = TheResultEntry.Unit;

            Boolean isShown = TheDetails.IsNumberShown(TheNumber);
            I4Mode i4Mode = TheDetails.GetI4Mode(quantity);
            Boolean isComboboxEnabled = I4Mode.IsComboBoxEnabled(File, quantity);

            CSVColumn result = null;
            if (isShown)
            {
                String prefix;
                switch (quantity.Quantity)
                {
                    case QUANTITY.VOLTAGE: prefix = "V"; break;
                    case QUANTITY.CURRENT: prefix = "I"; break;
                    default: throw new NotSupportedException(String.Format("The quantity '{0}' is not supported.", quantity.Quantity));
                }

                String name = prefix + TheNumber;
                String description = "(" + unit + ")";

                // Using & on two bools evaluates both sides but gives the same result as &&, since
                // both operands are plain values already computed.
                if (TheNumber == 4 & isComboboxEnabled)
                {
                    name = i4Mode.FormatLabel(name);
                }

                result = new CSVDataColumn(name, description, TheResultEntry);
            }

            return result;
        }

        /// <summary>
        /// Line-to-line pairs wrap around three channels with number2 = number % 3 + 1, so 1 gives
        /// V12, 2 gives V23 and 3 gives V31. The column is shown when either channel of the pair is
        /// shown.
        /// </summary>
        private CSVColumn GetColumnForVoltageLL(int TheNumber, DataResultEntry TheResultEntry, CSVDetails TheDetails)
        {
            QuantityUUID quantity = TheResultEntry.Code;
            String unit = TheResultEntry.Unit;

            Int32 number1 = TheNumber;
            Int32 number2 = TheNumber % 3 + 1;

            Boolean isShown = TheDetails.IsNumberShown(number1) || TheDetails.IsNumberShown(number2);

            String name = "V" + number1 + number2;
            String description = "(" + unit + ")";

            CSVColumn result = null;
            if (isShown)
            {
                result = new CSVDataColumn(name, description, TheResultEntry);
            }

            return result;
        }

        /// <summary>
        /// Number 4 of instantaneous power is shown whatever the details say and is labelled PT.
        /// Numbers 1 to 3 follow the shown flags, giving for example P2.
        /// </summary>
        private CSVColumn GetColumnForPower(int TheNumber, DataResultEntry TheResultEntry, CSVDetails TheDetails)
        {
            QuantityUUID quantity = TheResultEntry.Code;
            String unit = TheResultEntry.Unit;

            Boolean isShown = (TheNumber == 4) || TheDetails.IsNumberShown(TheNumber);

            String name = "P" + TheNumber;
            String description = "(" + unit + ")";

            CSVColumn result = null;
            if (isShown)
            {
                if (TheNumber == 4)
                {
                    name = "PT";
                }

                result = new CSVDataColumn(name, description, TheResultEntry);
            }

            return result;
        }

        /// <summary>
        /// The channel-4 power quantity is labelled P4 and follows channel 4's shown flag, unlike
        /// number 4 of INSTPOWER, which becomes PT.
        /// </summary>
        private CSVColumn GetColumnForPowerCH4(DataResultEntry TheResultEntry, CSVDetails TheDetails)
        {
            QuantityUUID quantity = TheResultEntry.Code;
            String unit = TheResultEntry.Unit;

            Boolean isShown = TheDetails.IsNumberShown(4);

            String name = "P4";
            String description = "(" + unit + ")";

            CSVColumn result = null;
            if (isShown)
            {
                result = new CSVDataColumn(name, description, TheResultEntry);
            }

            return result;
        }

        /// <summary>
        /// The harmonic number is read from the result, not the entry, so every entry of one
        /// harmonic result gets the same number. It is written with no decimals unless more than
        /// one harmonic cycle is set and interharmonics are shown, in which case it gets three
        /// decimals. With the Hz option it is first multiplied by the nominal frequency, so
        /// harmonic 3 at 50 Hz gives 150, and 2.5 with three decimals gives 125.000.
        /// </summary>
        private CSVColumn GetColumnForHarmonic(Int32 TheNumber, DataResult TheResult, DataResultEntry TheResultEntry, CSVDetails TheDetails)
        {
            Int32 frequency = File.GetNominalFrequency();
            QuantityUUID quantity = TheResultEntry.Code;
            String unit = TheResultEntry.Unit;
            Double harmonicNumber = TheResult.WaveformHarmonicNumber.Value;
            Int32 numCycles = TheDetails.Configuration.GetNumHarmCycles();
            Boolean useHertz = TheDetails.Configuration.GetHzChecked();
            Boolean showInterharmonics = TheDetails.Configuration.ShowInterharmonics();

            Boolean isShown = TheDetails.IsNumberShown(TheNumber);
            I4Mode i4Mode = TheDetails.GetI4Mode(quantity);
            Boolean isComboboxEnabled = I4Mode.IsComboBoxEnabled(File, quantity);

            CSVColumn result = null;
            if (isShown)
            {
                String prefix;
                switch (quantity.Quantity)
                {
                    case QUANTITY.VOLTAGE: prefix = "V"; break;
                    case QUANTITY.CURRENT: prefix = "I"; break;
                    default: throw new NotSupportedException(String.Format("The quantity '{0}' is not supported.", quantity.Quantity));
                }

                String format = "0";
                if (numCycles > 1 & showInterharmonics)
                {
                    format = "0.000";
                }

                String stringHarmonicNumber = harmonicNumber.ToString(format);

                String name = prefix + TheNumber;
                if (useHertz)
                {
                    stringHarmonicNumber = (frequency * harmonicNumber).ToString(format);
                }

                if (TheNumber == 4 & isComboboxEnabled)
                {
                    name = i4Mode.FormatLabel(name);
                }

                String value = stringHarmonicNumber;
                // The description joins the channel label, possibly relabelled for channel 4, with
                // the unit, for example V1 (V). The value carries the harmonic or frequency text.
                String description = name + " (" + unit + ")";

                result = new CSVWaveformHarmonicDataColumn(harmonicNumber, prefix, TheNumber, unit, value, description, TheResultEntry);
            }

            return result;
        }

        /// <summary>
        /// Returns a new region made with the default constructor, whatever the code or details
        /// are.
        /// </summary>
        public override CSVRegion GetRegionForOther(QuantityUUID TheCode, CSVDetails TheDetails)
        {
            // Create the waveform region.
            CSVRegion result = new CSVRegion();

            return result;
        }

        public override CSVColumn[] GetColumnsForResult(DataResult TheResult, Boolean IsFirstResult, CSVDetails TheDetails)
        {
            Int32 numSamplesPerCycle = File.GetNumSamplesPerCycle();
            Int32 numWavesPerRecord = File.NumWavesPerRecord();
            // Samples per cycle times waves per record gives the sample count of one record; for
            // example, 256 × 10 gives 2560. This count drives the record and sample columns.
            Int32 numSamplesPerRecord = numSamplesPerCycle * numWavesPerRecord;
            Int32 startRecord = TheDetails.Configuration.GetStartRecord();
            Int32 numRecord = TheDetails.Configuration.GetNumRecord();
            Int32 recordSetup = TheDetails.Configuration.GetSRSS();

            QuantityUUID quantity = TheResult.Code;
            DataResultEntry[] entries = TheResult.Entries;
            // First throws InvalidOperationException when the result has no entries, and this
            // happens before the tab type is checked.
            DataResultEntry firstEntry = entries.First();
            // All three time columns start from this time of sample 0 of the start record and read
            // the first entry's X values as seconds from it.
            DateTime firstTime = File.GetRecordSampleTime(startRecord, 0).Time;

            if (quantity.TabType != TabType.WAVEFORM)
            {
                throw new ArgumentException("The tab type is incorrect.");
            }

            List<CSVColumn> columns = new List<CSVColumn>();

            if (IsFirstResult)
            {
                // Handle the columns.
                if (quantity.Qualifier == QUALIFIER.HARMONICS)
                {
                    // A harmonic result passed first throws. Callers must pass a non-harmonic
                    // waveform result first to get the record and time columns.
                    throw new NotSupportedException("The waveform harmonics must not be the first result.");
                }

                String format = "ms";
                String precise_format = "fff";
                // Ten ticks are one microsecond, and this is the rounding step for the date, time
                // and sub-second columns.
                Int64 multiple_in_ticks = 10;

                // With GPS time stamps the sub-second column is labelled μs and shows six fraction
                // digits; otherwise it is labelled ms and shows three.
                if (File.HasGPSTimeStamps)
                {
                    format = "μs";
                    precise_format = "ffffff";
                }

                // This order sets the CSV layout: record, sample, date, time and sub-second,
                // followed by the data columns in entry order.
                columns.Add(new CSVWaveformRecordColumn(numSamplesPerRecord, startRecord, recordSetup, firstEntry));
                columns.Add(new CSVWaveformSampleColumn(numSamplesPerRecord, recordSetup, firstEntry));
                columns.Add(new CSVWaveformDateColumn(firstTime, multiple_in_ticks, firstEntry));
                columns.Add(new CSVWaveformTimeColumn(firstTime, multiple_in_ticks, firstEntry));
                columns.Add(new CSVWaveformPreciseColumn(firstTime, format, precise_format, multiple_in_ticks, firstEntry));
            }

            foreach (DataResultEntry entry in entries)
            {
                CSVColumn item = null;

                Int32 number = this.GetNumber(entry);
                switch (quantity.Quantity)
                {
                    case QUANTITY.VOLTAGE:
                    case QUANTITY.CURRENT:
                        // Voltage and current split on the qualifier. Harmonic results go to the
                        // harmonic builder, and all others go to the plain channel builder.
                        if (quantity.Qualifier == QUALIFIER.HARMONICS)
                        {
                            item = this.GetColumnForHarmonic(number, TheResult, entry, TheDetails);
                        }
                        else
                        {
                            item = this.GetColumnForVoltageOrCurrent(number, entry, TheDetails);
                        }
                        break;
                    case QUANTITY.LL_VOLTAGE:
                        item = this.GetColumnForVoltageLL(number, entry, TheDetails);
                        break;
                    case QUANTITY.INSTPOWER:
                        item = this.GetColumnForPower(number, entry, TheDetails);
                        break;
                    case QUANTITY.INSTPOWER_CH4:
                        item = this.GetColumnForPowerCH4(entry, TheDetails);
                        break;
                    default: throw new NotSupportedException(String.Format("The quantity '{0}' is not supported.", quantity.Quantity));
                }

                // Hidden channels yield null and are left out. The returned array can therefore be
                // shorter than the entry count, or hold only the leading columns.
                if (item != null)
                {
                    columns.Add(item);
                }
            }

            return columns.ToArray();
        }

        /// <summary>
        /// Casts every column to CSVWaveformHarmonicDataColumn, so any other column, such as a time
        /// column, throws InvalidCastException; pass only harmonic columns. The sort runs on a new
        /// array, so the input array keeps its order.
        /// </summary>
        public static CSVColumn[] SortColumnsForHarmonic(CSVColumn[] TheColumns)
        {
            var comparer = new CSVWaveformHarmonicDataColumn.Comparer();

            CSVWaveformHarmonicDataColumn[] shortenedList = TheColumns.Cast<CSVWaveformHarmonicDataColumn>().ToArray();
            Array.Sort(shortenedList, comparer);

            CSVColumn[] result = shortenedList;

            return result;
        }
    }
}
