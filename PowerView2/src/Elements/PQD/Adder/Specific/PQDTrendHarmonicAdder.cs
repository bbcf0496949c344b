using System;
using System.Collections.Generic;
using System.Linq;
using PowerView2.Elements.Data.Enumerations;
using PowerView2.Elements.Data.Result;
using PowerView2.Elements.PQD.Data;
using PowerView2.Elements.PQD.Descriptor;
using PowerView2.Elements.PQD.Details;
using PowerView2.Elements.PQD.Details.Detailed;
using PowerView2.Files.FileHelpers;
using PQD_Library.Elements.PQD;
using PQD_Library.Elements.PQD.Definition.Specific;
using PQD_Library.Elements.PQD.Record;
using PQD_Library.Elements.PQD.Record.Specific;
using PQProFramework.Helpers;

namespace PowerView2.Elements.PQD.Adder.Specific
{
    /// <summary>
    /// Adds the voltage and current harmonic trends to an interchange file: one descriptor per
    /// code, then one observation per chunk of records holding every chosen harmonic of every
    /// code, each series tagged with its frequency.
    /// </summary>
    public class PQDTrendHarmonicAdder : PQDAdder
    {
        #region Constants

        /// <summary>
        /// The harmonic channel that asks for every channel at one harmonic.
        /// </summary>
        private const int AllChannels = 5;

        #endregion

        #region Constructors

        public PQDTrendHarmonicAdder(FileBase TheFile) : base(TheFile)
        {
        }

        #endregion

        #region Methods

        #region Getters

        private PQDSeriesDescriptor GetSeriesDescriptor(DataResultEntry TheEntry, bool Time)
        {
            PQDSeriesDescriptor Descriptor = new PQDSeriesDescriptor();

            switch (TheEntry.Code.Quantity)
            {
                case QUANTITY.VOLTAGE:
                    Descriptor.QU = 6;
                    break;
                case QUANTITY.CURRENT:
                    Descriptor.QU = 7;
                    break;
                default:
                    throw new NotSupportedException(string.Format("Quantity '{0}' is not supported.", TheEntry.Code.Quantity));
            }

            // As in the trend adder, Minimum wins over Maximum and an entry with neither is an
            // average series.
            if (TheEntry.Types.Contains(DataEntryType.Minimum))
            {
                Descriptor.ValueType = PQDCreator.Tags.ID_SERIES_VALUE_TYPE_MIN;
            }
            else if (TheEntry.Types.Contains(DataEntryType.Maximum))
            {
                Descriptor.ValueType = PQDCreator.Tags.ID_SERIES_VALUE_TYPE_MAX;
            }
            else
            {
                Descriptor.ValueType = PQDCreator.Tags.ID_SERIES_VALUE_TYPE_AVG;
            }
            Descriptor.QC = PQDCreator.Tags.ID_QC_SPECTRA;

            if (Time)
            {
                Descriptor.QU = 2;
                Descriptor.ValueType = PQDCreator.Tags.ID_SERIES_VALUE_TYPE_TIME;
                Descriptor.QC = PQDCreator.Tags.ID_QC_INSTANTANEOUS;
            }

            return Descriptor;
        }

        private PQDChannelDescriptor GetChannelDescriptor(DataResultEntry[] TheEntries)
        {
            DataResultEntry Entry = TheEntries.First();
            int Channel = GetChannelNumber(Entry);
            // Channel numbers start at 1 while the phase arrays start at 0.
            int Index = Channel - 1;
            PQDChannelDescriptor Descriptor = new PQDChannelDescriptor();

            switch (Entry.Code.Quantity)
            {
                case QUANTITY.VOLTAGE:
                    Descriptor.Name = string.Format("CH{0} Voltage Harmonics", Channel);
                    Descriptor.Phase = GetVPhases()[Index];
                    Descriptor.QM = 1;
                    break;
                case QUANTITY.CURRENT:
                    Descriptor.Name = string.Format("CH{0} Current Harmonics", Channel);
                    Descriptor.Phase = GetIPhases()[Index];
                    Descriptor.QM = 2;
                    break;
                default:
                    throw new NotSupportedException(string.Format("Quantity '{0}' is not supported.", Entry.Code.Quantity));
            }
            Descriptor.QT = PQDCreator.Tags.ID_QT_VALUELOG;

            // The time series comes first, followed by one value series per entry.
            Descriptor.SeriesDescriptors.Add(GetSeriesDescriptor(Entry, true));
            foreach (DataResultEntry TheEntry in TheEntries)
            {
                Descriptor.SeriesDescriptors.Add(GetSeriesDescriptor(TheEntry, false));
            }

            return Descriptor;
        }

        /// <summary>
        /// The voltage and current harmonic codes of the trend tab; the unbalance sequences are
        /// left to the trend adder. The series are magnitudes, which a harmonic request takes from
        /// the second qualifier.
        /// </summary>
        private QuantityUUID[] GetCodes()
        {
            QuantityUUID[] Codes = RMSTab.GetMap(File).Codes.Where(Code => Code.Qualifier == QUALIFIER.HARMONICS &&
                (Code.Quantity == QUANTITY.VOLTAGE || Code.Quantity == QUANTITY.CURRENT) &&
                !UnbalanceHelper.IsUnbalanceSequence(Code)).ToArray();
            foreach (QuantityUUID Code in Codes)
            {
                Code.SecondQualifier = SECOND_QUALIFIER.MAGNITUDE;
            }
            return Codes;
        }

        private PQDDescriptor GetDescriptor(QuantityUUID TheCode, double TheHarmonic, PQDTrendHarmonicDetails TheTrendHarmonic)
        {
            // One record is enough to learn which entries the result has.
            return PQDDescriptor.Create(GetResult(TheCode, TheHarmonic, 0, 1, TheTrendHarmonic, Index => { }), GetChannelDescriptor);
        }

        private DataResult GetResult(QuantityUUID TheCode, double TheHarmonic, int TheStartRecord, int TheRecordAmount,
            PQDTrendHarmonicDetails TheTrendHarmonic, Action<int> Report)
        {
            double[] Harmonics = new double[] { TheHarmonic };
            DataRequestResult Result = File.GetRMSHarmonicsData(TheCode, AllChannels, Harmonics, TheStartRecord, TheRecordAmount,
                TheTrendHarmonic.Resolution.Cycles, TheTrendHarmonic.Mode, TheTrendHarmonic.Period, true, null, TheTrendHarmonic.I4Mode, null, Report);
            // OnCheck is raised after each data fetch and before formatting.
            OnCheck(EventArgs.Empty);
            return Formatter.FormatTrendHarmonic(File, TheCode, TheStartRecord, TheRecordAmount, Harmonics, AllChannels,
                TheTrendHarmonic.Mode, TheTrendHarmonic.Period, TheTrendHarmonic.I4Mode, false, false, Result.Data.YData, Result.RatedValue);
        }

        private double[] GetXValues(double[] TheXData, DateTime TheStartTime)
        {
            // Day offsets become seconds since the chunk's first record.
            return TheXData.Select(Value => (TimeHelper.FromDaysOffset(Value) - TheStartTime).TotalSeconds).ToArray();
        }

        private double[] GetYValues(double[] TheYData)
        {
            // A value of -999 marks a missing reading and is written as 0.
            return TheYData.Select(Value => Value != -999d ? Value : NullReplaceValue).ToArray();
        }

        #endregion

        public override void Add(PQDCreator TheCreator, PQDDataSource TheDataSource, PQDMonitorSettings TheMonitorSettings, PQDDetails TheDetails, ref PQDRecord TheRecord, Action<int> Report)
        {
            PQDTrendHarmonicDetails TrendHarmonic = TheDetails.TrendHarmonic;

            if (TrendHarmonic.Enabled && TrendHarmonic.Harmonics != null && TrendHarmonic.Harmonics.Length > 0)
            {
                int NominalFrequency = File.GetNominalFrequency();
                QuantityUUID[] Codes = GetCodes();
                List<PQDDescriptor> Descriptors = new List<PQDDescriptor>();

                // The descriptor of each code is built from its first harmonic and serves every
                // harmonic of that code, which the frequency on each series tells apart.
                foreach (QuantityUUID Code in Codes)
                {
                    PQDDescriptor Descriptor = GetDescriptor(Code, TrendHarmonic.Harmonics.First(), TrendHarmonic);
                    Descriptor.AddTo(TheDataSource);
                    Descriptors.Add(Descriptor);
                }

                int Remaining = TheDetails.RecordAmount;
                int Offset = 0;

                while (Remaining > 0)
                {
                    int TheStartRecord = TheDetails.StartRecord + Offset;
                    int TheRecordAmount = Math.Min(Remaining, SampleLimit);
                    DateTime Time = File.GetRecordTime(TheStartRecord).Time;
                    PQDObservation Observation = TheCreator.AddObservation(TheRecord, "Harmonic Data", Time, Time, 2, Time, new PQDChannelDefinition[0]);
                    TheRecord = Observation;

                    foreach (double Harmonic in TrendHarmonic.Harmonics)
                    {
                        // Codes and Descriptors were filled in the same order, so the index pairs
                        // them.
                        for (int Index = 0; Index < Codes.Length; Index++)
                        {
                            DataResult Result = GetResult(Codes[Index], Harmonic, TheStartRecord, TheRecordAmount, TrendHarmonic, Report);
                            PQDData.Create(Result, XData => GetXValues(XData, Time), GetYValues, NominalFrequency * Harmonic)
                                .AddTo(Observation, Descriptors[Index]);
                        }
                    }

                    Offset += TheRecordAmount;
                    Remaining -= TheRecordAmount;
                }
            }
        }

        #endregion
    }
}
