/*
 * Exports IEC 61000 measurement results from an open file into a PQD record. Add asks the export
 * mode for the quantity codes, builds one PQDDescriptor per code, and registers each descriptor
 * with the data source. It then walks the requested record range in chunks of at most SampleLimit
 * records and creates one observation per chunk. For every export value and every code, each chunk
 * fetches and formats the data through GetResult and attaches it to the observation. Channel and
 * series descriptors are derived from an entry's quantity, and any quantity outside the switch
 * cases raises NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PowerView2.Elements.Data;
using PowerView2.Files.IEC;
using PowerView2.Elements.Data.Result;
using PowerView2.Elements.PQD.Mode;
using PowerView2.Elements.Data.Enumerations;
using PowerView2.Elements.PQD.Descriptor;
using PowerView2.Elements.PQD.Details;
using PowerView2.Elements.PQD.Details.Detailed;
using PQD_Library.Elements.PQD;
using PQD_Library.Elements.PQD.Record;
using PQD_Library.Elements.PQD.Record.Specific;
using PowerView2.Elements.PQD.Data;
using PQD_Library.Elements.PQD.Definition.Specific;
using PQProFramework.Helpers;

namespace PowerView2.Elements.PQD.Adder.Specific
{
    public class PQDIECAdder : PQDAdder
    {
        #region Constructor
        public PQDIECAdder(FileBase TheFile)
            : base(TheFile)
        {
        }
        #endregion

        #region Private
        static readonly DataEntryType[] ChannelTypes = new[]
        {
            DataEntryType._1,
            DataEntryType._2,
            DataEntryType._3,
            DataEntryType._4
        };

        /// <summary>
        /// Picks the series QC for an unbalance entry from its sequence component. NEG is checked
        /// first, so an entry carrying both NEG and ZERO gets the S2S1 tag. An entry with neither
        /// gets Guid.Empty, and any non-unbalance quantity throws.
        /// </summary>
        private Guid GetUnbalanceQC(DataResultEntry TheEntry)
        {
            QuantityUUID Code = TheEntry.Code;

            if (Code.Quantity != QUANTITY.IEC_VUNBALANCE &&
                Code.Quantity != QUANTITY.IEC_IUNBALANCE)
            {
                throw new NotSupportedException("Quantity is not an unbalance.");
            }

            Guid QC = Guid.Empty;

            if (TheEntry.Types.Contains(DataEntryType.NEG))
            {
                QC = PQDCreator.Tags.ID_QC_S2S1;
            }
            else if (TheEntry.Types.Contains(DataEntryType.ZERO))
            {
                QC = PQDCreator.Tags.ID_QC_S0S1;
            }

            return QC;
        }

        /// <summary>
        /// Gives the channel-name prefix that matches GetUnbalanceQC, with NEG taking precedence.
        /// It returns null when neither type is present, and string.Format then renders that null
        /// as an empty string, giving " V-Unbalance".
        /// </summary>
        private string GetUnbalanceLabel(DataResultEntry TheEntry)
        {
            QuantityUUID Code = TheEntry.Code;

            if (Code.Quantity != QUANTITY.IEC_VUNBALANCE &&
                Code.Quantity != QUANTITY.IEC_IUNBALANCE)
            {
                throw new NotSupportedException("Quantity is not an unbalance.");
            }

            string Label = null;

            if (TheEntry.Types.Contains(DataEntryType.NEG))
            {
                Label = "NEG";
            }
            else if (TheEntry.Types.Contains(DataEntryType.ZERO))
            {
                Label = "ZERO";
            }

            return Label;
        }

        /// <summary>
        /// Maps the entry's quantity to a QU and QC pair and marks the series as an average.
        /// Voltage and current variants of the same measurement differ only in QU (6 versus 7),
        /// while unbalance and THD share QU 19.
        /// </summary>
        private PQDSeriesDescriptor GetSeriesDescriptor(DataResultEntry TheEntry, bool Time)
        {
            QuantityUUID Code = TheEntry.Code;

            int QU;
            Guid QC;
            PQDSeriesDescriptor Descriptor = new PQDSeriesDescriptor();

            switch (Code.Quantity)
            {
                case QUANTITY.IEC_MAGNITUDE:

                    QU = 6;
                    QC = PQDCreator.Tags.ID_QC_RMS;
                    break;

                case QUANTITY.IEC_CURRENT_MAGNITUDE:

                    QU = 7;
                    QC = PQDCreator.Tags.ID_QC_RMS;
                    break;

                case QUANTITY.POWER_FREQUENCY:

                    QU = 15;
                    QC = PQDCreator.Tags.ID_QC_FREQUENCY;
                    break;

                case QUANTITY.IEC_FLICKER_PINST:

                    QU = 0;
                    QC = PQDCreator.Tags.ID_QC_FLKR_MAG_AVG;
                    break;

                case QUANTITY.IEC_FLICKER_PST:

                    QU = 0;
                    QC = PQDCreator.Tags.ID_QC_FLKR_PST;
                    break;

                case QUANTITY.IEC_FLICKER_PLT:

                    QU = 0;
                    QC = PQDCreator.Tags.ID_QC_FLKR_PLT;
                    break;

                case QUANTITY.IEC_VUNBALANCE:

                    QU = 19;
                    QC = GetUnbalanceQC(TheEntry);
                    break;

                case QUANTITY.IEC_IUNBALANCE:

                    QU = 19;
                    QC = GetUnbalanceQC(TheEntry);
                    break;

                case QUANTITY.IEC_THDV:

                    QU = 19;
                    QC = PQDCreator.Tags.ID_QC_TOTAL_THD;
                    break;

                case QUANTITY.IEC_THDI:

                    QU = 19;
                    QC = PQDCreator.Tags.ID_QC_TOTAL_THD;
                    break;

                case QUANTITY.IEC_HARMONICS:

                    QU = 6;
                    QC = PQDCreator.Tags.ID_QC_SPECTRA;
                    break;

                case QUANTITY.IEC_CURRENT_HARMONICS:

                    QU = 7;
                    QC = PQDCreator.Tags.ID_QC_SPECTRA;
                    break;

                case QUANTITY.IEC_INTERHARMONICS:

                    QU = 6;
                    QC = PQDCreator.Tags.ID_QC_SPECTRA;
                    break;

                case QUANTITY.IEC_CURRENT_INTERHARMONICS:

                    QU = 7;
                    QC = PQDCreator.Tags.ID_QC_SPECTRA;
                    break;

                case QUANTITY.IEC_MAINSSIGNALLING:

                    QU = 6;
                    QC = PQDCreator.Tags.ID_QC_RMS;
                    break;

                case QUANTITY.IEC_RAPIDVCHANGE:

                    QU = 6;
                    QC = PQDCreator.Tags.ID_QC_RMS;
                    break;
                default:
                    throw new NotSupportedException(string.Format("Quantity '{0}' is not supported.", Code.Quantity));
            }

            Descriptor.QU = QU;
            Descriptor.ValueType = PQDCreator.Tags.ID_SERIES_VALUE_TYPE_AVG;
            Descriptor.QC = QC;

            // A time series overwrites all three fields. The switch above still runs first, so an
            // unsupported quantity throws even when only the time axis is wanted.
            if (Time)
            {
                Descriptor.QU = 2;
                Descriptor.ValueType = PQDCreator.Tags.ID_SERIES_VALUE_TYPE_TIME;
                Descriptor.QC = PQDCreator.Tags.ID_QC_INSTANTANEOUS;
            }

            return Descriptor;
        }

        /// <summary>
        /// Builds one channel descriptor from a group of result entries, and is handed to
        /// PQDDescriptor.Create as a callback. The quantity, channel number and suffix come from
        /// the first entry only, so an empty array makes First throw. Series order is fixed: index
        /// 0 is the time series built from the first entry, followed by one value series per entry
        /// in array order.
        /// </summary>
        private PQDChannelDescriptor GetChannelDescriptor(DataResultEntry[] TheEntries)
        {
            DataResultEntry Entry = TheEntries.First();
            QuantityUUID Code = Entry.Code;
            int Channel = GetChannelNumber(Entry);
            // Channel numbers are treated as 1-based when indexing the phase arrays. For example,
            // channel 3 reads VPhases[2] or IPhases[2].
            int Index = Channel - 1;
            // The detected class suffix is appended to every channel name at the end of this
            // method.
            string Suffix = IECClassDetector.Detect(File, Code, false);
            int[] VPhases = GetVPhases();
            int[] IPhases = GetIPhases();

            string Name;
            int Phase;
            int QM;
            PQDChannelDescriptor Descriptor = new PQDChannelDescriptor();

            switch (Code.Quantity)
            {
                case QUANTITY.IEC_MAGNITUDE:
                    Name = string.Format("CH{0} V-Magnitude", Channel);
                    Phase = VPhases[Index];
                    QM = 1;
                    break;

                case QUANTITY.IEC_CURRENT_MAGNITUDE:
                    Name = string.Format("CH{0} I-Magnitude", Channel);
                    Phase = IPhases[Index];
                    QM = 2;
                    break;

                case QUANTITY.POWER_FREQUENCY:
                    Name = "Frequency";
                    Phase = 0;
                    QM = 1;  // NOTE: All frequencies must go in the same channel.
                    break;

                // All three flicker quantities take their phase from the voltage phase array, the
                // same as voltage magnitude.
                case QUANTITY.IEC_FLICKER_PINST:
                    Name = string.Format("CH{0} PInst", Channel);
                    Phase = VPhases[Index];
                    QM = 1;
                    break;

                case QUANTITY.IEC_FLICKER_PST:
                    Name = string.Format("CH{0} PST", Channel);
                    Phase = VPhases[Index];
                    QM = 1;
                    break;

                case QUANTITY.IEC_FLICKER_PLT:
                    Name = string.Format("CH{0} PLT", Channel);
                    Phase = VPhases[Index];
                    QM = 1;
                    break;

                // Unbalance channels are named by sequence component rather than by channel
                // number, and all use the same fixed phase value.
                case QUANTITY.IEC_VUNBALANCE:
                    Name = string.Format("{0} V-Unbalance", GetUnbalanceLabel(Entry));
                    Phase = 13;
                    QM = 1;
                    break;

                case QUANTITY.IEC_IUNBALANCE:
                    Name = string.Format("{0} I-Unbalance", GetUnbalanceLabel(Entry));
                    Phase = 13;
                    QM = 2;
                    break;

                case QUANTITY.IEC_THDV:
                    Name = string.Format("CH{0} V-THD", Channel);
                    Phase = VPhases[Index];
                    QM = 1;
                    break;

                case QUANTITY.IEC_THDI:
                    Name = string.Format("CH{0} I-THD", Channel);
                    Phase = IPhases[Index];
                    QM = 2;
                    break;

                case QUANTITY.IEC_HARMONICS:
                    Name = string.Format("CH{0} V-Harmonics", Channel);
                    Phase = VPhases[Index];
                    QM = 1;
                    break;

                case QUANTITY.IEC_CURRENT_HARMONICS:
                    Name = string.Format("CH{0} I-Harmonics", Channel);
                    Phase = IPhases[Index];
                    QM = 2;
                    break;

                case QUANTITY.IEC_INTERHARMONICS:
                    Name = string.Format("CH{0} V-Interharmonics", Channel);
                    Phase = VPhases[Index];
                    QM = 1;
                    break;

                case QUANTITY.IEC_CURRENT_INTERHARMONICS:
                    Name = string.Format("CH{0} I-Interharmonics", Channel);
                    Phase = IPhases[Index];
                    QM = 2;
                    break;

                // Unlike the other cases, the name carries no channel number, so every channel
                // yields the same name "MSV".
                case QUANTITY.IEC_MAINSSIGNALLING:
                    Name = "MSV";
                    Phase = VPhases[0];  // NOTE: All phases should be added in the same PQD channel.
                    QM = 1;
                    break;

                case QUANTITY.IEC_RAPIDVCHANGE:
                    Name = string.Format("CH{0} RVC", Channel);
                    Phase = VPhases[Index];
                    QM = 1;
                    break;

                default:
                    throw new NotSupportedException(string.Format("Quantity '{0}' is not supported.", Code.Quantity));
            }

            // For example, channel 2 THDV produces "CH2 V-THD" followed by a space and the suffix.
            Name = Name + ' ' + Suffix;

            Descriptor.Name = Name;
            Descriptor.Phase = Phase;
            Descriptor.QM = QM;
            Descriptor.QT = PQDCreator.Tags.ID_QT_VALUELOG;
            Descriptor.SeriesDescriptors.Add(GetSeriesDescriptor(TheEntries.First(), true));

            foreach (DataResultEntry TheEntry in TheEntries)
            {
                Descriptor.SeriesDescriptors.Add(GetSeriesDescriptor(TheEntry, false));
            }

            return Descriptor;
        }

        /// <summary>
        /// Codes come entirely from the export mode and depend on the file.
        /// </summary>
        private QuantityUUID[] GetCodes(PQDIECDetails TheIEC)
        {
            return TheIEC.ExportMode.GetCodes(File);
        }

        /// <summary>
        /// Builds the descriptor layout for one code from a request over the whole file. Only the
        /// first export value is used, or 0.0 when the mode returns null, and a non-null empty
        /// array makes First throw.
        /// </summary>
        private PQDDescriptor GetDescriptor(QuantityUUID TheCode, PQDIECDetails TheIEC)
        {
            double[] YData = TheIEC.ExportMode.GetValues(File);
            double Value = 0.0;

            if (YData != null)
            {
                Value = YData.First();
            }

            // The request covers record 0 through File.GetNumRecord() with a no-op progress
            // callback. Only the shape of the result is needed here; the chunked data is requested
            // later in AddData.
            return PQDDescriptor.Create(GetResult(TheCode, 0, File.GetNumRecord(), Value, Index => { }),
                GetChannelDescriptor);
        }

        /// <summary>
        /// Fetches IEC data for one code and one export value and formats it into a DataResult. The
        /// single value is wrapped in a one-element list, and Points is fixed at 5 for both the
        /// request and the formatter. Only IEC_61000 tab types are accepted.
        /// </summary>
        private DataResult GetResult(QuantityUUID TheCode, int TheStartRecord, int TheRecordAmount, double TheValue, Action<int> Report)
        {
            double[] ValueList = new double[] { TheValue };
            int Points = 5;
            DataResult Result;

            switch (TheCode.TabType)
            {
                case TabType.IEC_61000:

                    DataRequestResult IECResult = File.GetIECData(TheCode, TheRecordAmount, TheStartRecord, Points, ValueList, null, Report);
                    // OnCheck runs after the library request returns and before formatting, once
                    // per GetResult call.
                    OnCheck(EventArgs.Empty);
                    Result = Formatter.FormatIEC(File, TheCode, TheStartRecord, TheRecordAmount, ValueList, Points, false, IECResult.Data.YData, IECResult.RatedValue);
                    break;

                default:
                    throw new NotSupportedException(string.Format("Tab type '{0}' is not supported.", TheCode.TabType));
            }

            return Result;
        }

        private double[] GetXValues(double[] TheXData, DateTime TheStartTime)
        {
            // Converts each X value to a DateTime with TimeHelper.FromDaysOffset and returns the
            // seconds elapsed since TheStartTime. A point taken exactly at the observation start
            // therefore maps to 0, and one taken 1.5 s later maps to 1.5.
            return TheXData.Select(Value => TimeHelper.FromDaysOffset(Value).Subtract(TheStartTime).TotalSeconds).ToArray();
        }

        private double[] GetYValues(double[] TheYData)
        {
            // The value -999 is replaced with zero and all other values pass through. For example,
            // [230.1, -999] becomes [230.1, 0.0].
            return TheYData.Select(Value => (Value != -999) ? Value : 0.0).ToArray();
        }

        /// <summary>
        /// Adds one chunk of data to an observation. The outer loop runs over export values and the
        /// inner loop over codes. TheCodes and TheDescriptors are read in parallel, so both must
        /// keep the order built in Add.
        /// </summary>
        private void AddData(PQDObservation TheObservation, DateTime TheTime, QuantityUUID[] TheCodes, PQDDescriptor[] TheDescriptors,
            int TheStartRecord, int TheRecordAmount, PQDIECDetails TheIEC, Action<int> Report)
        {
            int NominalFrequency = File.GetNominalFrequency();
            double[] ExportValues = TheIEC.ExportMode.GetValues(File);

            // A mode with no export values still runs the loop once, with the value 0.0.
            if (ExportValues == null)
            {
                ExportValues = new double[1];
            }

            foreach (double TheValue in ExportValues)
            {
                for (int Index = 0; Index < TheCodes.Length; ++Index)
                {
                    QuantityUUID Code = TheCodes[Index];
                    PQDDescriptor Descriptor = TheDescriptors[Index];

                    // IMPORTANT: It is necessary to request data from the library for EACH code and value.
                    DataResult Result = GetResult(Code, TheStartRecord, TheRecordAmount, TheValue, Report);

                    double? Frequency = null;

                    // For harmonics the export value is used as the order. At a nominal 50 Hz,
                    // order 5 gives 250 Hz.
                    if(TheIEC.ExportMode == PQDIECExportMode.Harmonics)
                    {
                        Frequency = NominalFrequency * TheValue;
                    }
                    else if(TheIEC.ExportMode == PQDIECExportMode.Interharmonics)
                    {
                        // Interharmonic values are shifted by half an order. At 50 Hz, value 5
                        // gives 50 × 5.5 = 275 Hz. All other modes pass a null frequency.
                        Frequency = NominalFrequency * (TheValue + 0.5);
                    }

                    // X values are made relative to the chunk's start time, so each observation's
                    // time axis begins near zero.
                    PQDData.Create(Result, XData => GetXValues(XData, TheTime), GetYValues, Frequency)
                        .AddTo(TheObservation, Descriptor);
                }
            }
        }
        #endregion

        #region Override PQDAdder
        /// <summary>
        /// Does nothing when IEC export is disabled. Otherwise it registers every descriptor once,
        /// then appends one "IEC Data" observation per chunk and leaves TheRecord pointing at the
        /// last observation created. A RecordAmount of zero or less registers the descriptors but
        /// adds no observations.
        /// </summary>
        public override void Add(PQDCreator TheCreator, PQDDataSource TheDataSource, PQDMonitorSettings TheMonitorSettings, PQDDetails TheDetails, ref PQDRecord TheRecord, Action<int> Report)
        {
            PQDIECDetails IEC = TheDetails.IEC;
            int SamplesPerRequest = SampleLimit;

            if(IEC.Enabled)
            {
                QuantityUUID[] Codes = GetCodes(IEC);
                List<PQDDescriptor> Descriptors = new List<PQDDescriptor>();

                // Descriptors are added to the data source before any observation exists, in the
                // same order as Codes, which AddData relies on.
                foreach(QuantityUUID Code in Codes)
                {
                    PQDDescriptor Descriptor = GetDescriptor(Code, IEC);
                    Descriptor.AddTo(TheDataSource);
                    Descriptors.Add(Descriptor);
                }

                int Remaining = TheDetails.RecordAmount;
                int Offset = 0;

                // Splits the range into chunks no larger than SampleLimit. For example,
                // StartRecord 100, RecordAmount 2500 and SampleLimit 1000 give chunks starting at
                // 100, 1100 and 2100, with sizes 1000, 1000 and 500.
                while(Remaining > 0)
                {
                    int TheStartRecord = TheDetails.StartRecord + Offset;
                    int TheRecordAmount = Math.Min(Remaining, SamplesPerRequest);
                    // The first record's time in each chunk serves as the observation's start, end
                    // and reference time, and as the zero point for its X values.
                    DateTime Time = File.GetRecordTime(TheStartRecord).Time;
                    PQDObservation Observation = TheCreator.AddObservation(TheRecord, "IEC Data", Time, Time, 2, Time, new PQDChannelDefinition[0]);
                    // Each new observation is created from the record left by the previous
                    // iteration. The caller receives the final one through the ref parameter.
                    TheRecord = Observation;

                    AddData(Observation, Time, Codes, Descriptors.ToArray(), TheStartRecord, TheRecordAmount, IEC, Report);

                    Offset += TheRecordAmount;
                    Remaining -= TheRecordAmount;
                }
            }
        }
        #endregion
    }
}
