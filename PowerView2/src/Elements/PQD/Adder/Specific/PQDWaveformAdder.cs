using System;
using System.Collections.Generic;
using System.Linq;
using PowerView2.Elements.Data.Result;
using PowerView2.Elements.PQD.Data;
using PowerView2.Elements.PQD.Descriptor;
using PowerView2.Elements.PQD.Details;
using PowerView2.Elements.PQD.Details.Detailed;
using PQD_Library.Elements.PQD;
using PQD_Library.Elements.PQD.Definition.Specific;
using PQD_Library.Elements.PQD.Record;
using PQD_Library.Elements.PQD.Record.Specific;

namespace PowerView2.Elements.PQD.Adder.Specific
{
    /// <summary>
    /// Adds the recorded waveforms to the PQD source: one descriptor per waveform code, then one
    /// observation per record holding that record's cycles.
    /// </summary>
    public class PQDWaveformAdder : PQDAdder
    {
        /// <summary>
        /// Constructs a new instance with the provided source file.
        /// </summary>
        /// <param name="TheFile">The source file for which this adder will supply data.</param>
        public PQDWaveformAdder(FileBase TheFile) : base(TheFile) { }

        /// <summary>
        /// Returns the series descriptor based upon the provided data request result entry.
        /// </summary>
        /// <param name="TheEntry">The entry on which to base the descriptor.</param>
        /// <param name="Time">A flag that is true indicating that the time signal should be returned; otherwise, false.</param>
        /// <returns>The series descriptor for the provided entry.</returns>
        private PQDSeriesDescriptor GetSeriesDescriptor(DataResultEntry TheEntry, bool Time)
        {
            PQDSeriesDescriptor Result = new PQDSeriesDescriptor();

            switch (TheEntry.Code.Quantity)
            {
                case QUANTITY.VOLTAGE:
                    Result.QU = 6;
                    break;
                case QUANTITY.CURRENT:
                    Result.QU = 7;
                    break;
                case QUANTITY.INSTPOWER:
                case QUANTITY.INSTPOWER_CH4:
                    Result.QU = 9;
                    break;
                default:
                    throw new NotSupportedException(string.Format("Quantity '{0}' is not supported.", TheEntry.Code.Quantity));
            }
            Result.ValueType = PQDCreator.Tags.ID_SERIES_VALUE_TYPE_VAL;
            Result.QC = PQDCreator.Tags.ID_QC_INSTANTANEOUS;

            // A time series keeps the quality characteristic but takes a time unit and value type.
            if (Time)
            {
                Result.QU = 2;
                Result.ValueType = PQDCreator.Tags.ID_SERIES_VALUE_TYPE_TIME;
            }

            return Result;
        }

        /// <summary>
        /// Returns the channel descriptor based upon the provided data request result entries.
        /// </summary>
        /// <param name="TheEntries">The entries of one channel.</param>
        /// <returns>The channel descriptor for the provided entries.</returns>
        private PQDChannelDescriptor GetChannelDescriptor(DataResultEntry[] TheEntries)
        {
            DataResultEntry FirstEntry = TheEntries.First();
            int ChannelNumber = GetChannelNumber(FirstEntry);
            // Channel numbers are 1-based, while the phase arrays are indexed from 0.
            int ChannelIndex = ChannelNumber - 1;
            int[] PPhases = new int[] { 1, 2, 3, 13 };
            PQDChannelDescriptor Result = new PQDChannelDescriptor();

            switch (FirstEntry.Code.Quantity)
            {
                case QUANTITY.VOLTAGE:
                    Result.Name = String.Format("CH{0} Voltage Waveform", ChannelNumber);
                    Result.Phase = GetVPhases()[ChannelIndex];
                    Result.QM = 1;
                    break;
                case QUANTITY.CURRENT:
                    Result.Name = String.Format("CH{0} Current Waveform", ChannelNumber);
                    Result.Phase = GetIPhases()[ChannelIndex];
                    Result.QM = 2;
                    break;
                case QUANTITY.INSTPOWER:
                    // Channel 4 of the INSTPOWER quantity carries the total power.
                    Result.Name = ChannelNumber == 4 ? "Total Instantaneous Power" : String.Format("CH{0} Instantaneous Power", ChannelNumber);
                    Result.Phase = PPhases[ChannelIndex];
                    Result.QM = 3;
                    break;
                case QUANTITY.INSTPOWER_CH4:
                    Result.Name = "CH4 Instantaneous Power";
                    Result.Phase = 4;
                    Result.QM = 3;
                    break;
                default:
                    throw new NotSupportedException(string.Format("Quantity '{0}' is not supported.", FirstEntry.Code.Quantity));
            }
            Result.QT = PQDCreator.Tags.ID_QT_WAVEFORM;

            // The time series always comes first in the channel, followed by one value series per
            // entry, in entry order.
            Result.SeriesDescriptors.Add(GetSeriesDescriptor(FirstEntry, true));
            foreach (DataResultEntry Entry in TheEntries)
            {
                Result.SeriesDescriptors.Add(GetSeriesDescriptor(Entry, false));
            }
            return Result;
        }

        /// <summary>
        /// Returns the waveform codes of the file that this adder writes: voltage, current and
        /// instantaneous power, without harmonics, line-to-line voltage or transients.
        /// </summary>
        private QuantityUUID[] GetCodes()
        {
            QUANTITY[] Quantities = new QUANTITY[] { QUANTITY.VOLTAGE, QUANTITY.CURRENT, QUANTITY.INSTPOWER, QUANTITY.INSTPOWER_CH4 };

            return WaveTab.GetMap(File).Codes.Where(Code => Code.Qualifier != QUALIFIER.HARMONICS && Quantities.Contains(Code.Quantity)).ToArray();
        }

        /// <summary>
        /// Returns the data request result for the specified code and record.
        /// </summary>
        /// <param name="TheCode">The code.</param>
        /// <param name="TheDetails">The details of the waveform classifier.</param>
        /// <param name="TheRecord">The record whose cycles are returned.</param>
        /// <param name="Report">The action that reports the current process count.</param>
        /// <returns>The data request result for the specified code.</returns>
        private DataResult GetResult(QuantityUUID TheCode, PQDWaveformDetails TheDetails, int TheRecord, Action<int> Report)
        {
            DataRequestResult DataRequestResult = File.GetWaveData(TheCode, TheRecord, 1, TheDetails.I4Mode, null, Report);
            // OnCheck is raised once per requested result, before the result is formatted.
            OnCheck(EventArgs.Empty);
            return Formatter.FormatWaveform(File, TheCode, TheRecord, File.NumWavesPerRecord(), TheDetails.I4Mode, false, DataRequestResult.Data.YData, DataRequestResult.RatedValue);
        }

        /// <summary>
        /// Returns the transformation of the provided Y values.
        /// </summary>
        /// <param name="TheYData">The input Y values.</param>
        /// <param name="TheCode">The code with which the transformation will be found.</param>
        /// <returns>The transformation of the provided Y values.</returns>
        private double[] GetYValues(double[] TheYData, QuantityUUID TheCode)
        {
            // -999 marks a missing sample and is written as 0. Power values are multiplied by
            // 1000, as in the event adders.
            int Multiplier = TheCode.Qualifier == QUALIFIER.POWER ? 1000 : 1;
            return TheYData.Select(Value => -999d != Value ? (Value * Multiplier) : NullReplaceValue).ToArray();
        }

        /// <summary>
        /// Adds the PQD waveform data to the specified PQD source and record.
        /// </summary>
        /// <param name="TheCreator">The PQD record to which the data will be added.</param>
        /// <param name="TheDataSource">The PQD data source to be created.</param>
        /// <param name="TheMonitorSettings">The PQD monitor settings to be created.</param>
        /// <param name="TheDetails">The details for the adder.</param>
        /// <param name="TheRecord">The PQD record to be updated.</param>
        /// <param name="Report">The action that reports the current process count.</param>
        public override void Add(PQDCreator TheCreator, PQDDataSource TheDataSource, PQDMonitorSettings TheMonitorSettings, PQDDetails TheDetails, ref PQDRecord TheRecord, Action<int> Report)
        {
            PQDWaveformDetails TheWaveform = TheDetails.Waveform;

            // When waveform export is disabled or the file holds no waveforms, nothing is added.
            if (TheWaveform.Enabled && File.HasWaveData())
            {
                QuantityUUID[] Codes = GetCodes();
                List<PQDDescriptor> Descriptors = new List<PQDDescriptor>();

                // Each descriptor is built from the first record and added to the data source
                // once, before any observation refers to it.
                foreach (QuantityUUID Code in Codes)
                {
                    PQDDescriptor Descriptor = PQDDescriptor.Create(GetResult(Code, TheWaveform, TheDetails.StartRecord, delegate { }), GetChannelDescriptor);
                    Descriptor.AddTo(TheDataSource);
                    Descriptors.Add(Descriptor);
                }

                for (int Record = TheDetails.StartRecord; Record < TheDetails.StartRecord + TheDetails.RecordAmount; Record++)
                {
                    // The X values are seconds from the record's first sample, so that sample's
                    // time anchors the observation.
                    DateTime Timestamp = File.GetRecordSampleTime(Record, 0).Time;
                    PQDObservation TheObservation = TheCreator.AddObservation(TheRecord, "Waveform Data", Timestamp, Timestamp, 2, Timestamp, new PQDChannelDefinition[0]);
                    TheRecord = TheObservation;

                    // Descriptors were filled in the same order as Codes, so the index pairs each
                    // code with its own descriptor.
                    for (int Index = 0; Index < Codes.Length; Index++)
                    {
                        QuantityUUID Code = Codes[Index];
                        PQDData.Create(GetResult(Code, TheWaveform, Record, Report), XData => XData, YData => GetYValues(YData, Code))
                            .AddTo(TheObservation, Descriptors[Index]);
                    }
                }
            }
        }
    }
}
