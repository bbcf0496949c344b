/*
 * Exports RMS trend data from a measurement file into a PQD record. Add runs only when trend
 * export is enabled. It picks the exportable quantity codes, builds one descriptor per code from a
 * one-record sample and registers each with the data source. It then walks the requested record
 * range in chunks of at most SampleLimit records. For each chunk it starts a new observation,
 * fetches and formats every code's data, rescales x to seconds from the chunk start and y by
 * quantity, and attaches the data under that code's descriptor, while the two quantity switches
 * map each supported quantity to PQD tags, names and phases.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PowerView2.Constants;
using PowerView2.Elements.Data.Result;
using PowerView2.Elements.PQD.Descriptor;
using PowerView2.Elements.PQD.Details;
using PowerView2.Elements.PQD.Details.Detailed;
using PowerView2.Files.FileHelpers;
using PQD_Library.Elements.PQD;
using PQD_Library.Elements.PQD.Record;
using PQD_Library.Elements.PQD.Record.Specific;
using PQProFramework.Helpers;
using PowerView2.Elements.PQD.Data;
using PQD_Library.Elements.PQD.Definition.Specific;
using PowerView2.Elements.Data.Enumerations;

namespace PowerView2.Elements.PQD.Adder.Specific
{
    /// <summary>
    /// Trend-specific PQDAdder; every data fetch, record time and map lookup below goes through the
    /// inherited File that the constructor hands to the base class.
    /// </summary>
    public class PQDTrendAdder : PQDAdder
    {
        #region Constructors

        public PQDTrendAdder(FileBase TheFile) : base(TheFile)
        {
        }

        #endregion

        #region Methods

        #region Getters

        /// <summary>
        /// Builds the PQD series description for one result entry: the quantity picks the QU number
        /// and QC tag, and the entry's types pick min, max or average. When Time is true, all three
        /// fields are overwritten with the time-series values, so the quantity only has to be
        /// supported and its tags are discarded.
        /// </summary>
        private PQDSeriesDescriptor GetSeriesDescriptor(DataResultEntry TheEntry, bool Time)
        {
            QuantityUUID lvCode = TheEntry.Code;

            int lvQU;

            Guid lvValueType;

            Guid lvQC;

            PQDSeriesDescriptor lvSeriesDescriptor = new PQDSeriesDescriptor();

            // This switch must accept the same quantities as the one in GetChannelDescriptor and
            // every code GetCodes lets through; any other quantity throws NotSupportedException.
            switch (lvCode.Quantity)
            {
                case QUANTITY.VOLTAGE:
                    lvQU = 6;
                    lvQC = PQDCreator.Tags.ID_QC_RMS;
                    break;
                case QUANTITY.LL_VOLTAGE:
                    lvQU = 6;
                    lvQC = PQDCreator.Tags.ID_QC_RMS;
                    break;
                case QUANTITY.PLT:
                    lvQU = 0;
                    lvQC = PQDCreator.Tags.ID_QC_FLKR_PLT;
                    break;
                case QUANTITY.PST:
                    lvQU = 0;
                    lvQC = PQDCreator.Tags.ID_QC_FLKR_PST;
                    break;
                case QUANTITY.CURRENT:
                    lvQU = 7;
                    lvQC = PQDCreator.Tags.ID_QC_RMS;
                    break;
                case QUANTITY.WATTS:
                    lvQU = 9;
                    lvQC = PQDCreator.Tags.ID_QC_P;
                    break;
                case QUANTITY.WATTS_CH4:
                    lvQU = 9;
                    lvQC = PQDCreator.Tags.ID_QC_P;
                    break;
                case QUANTITY.POWER_FACTOR:
                    lvQU = 0;
                    lvQC = PQDCreator.Tags.ID_QC_PF;
                    break;
                case QUANTITY.PF_CH4:
                    lvQU = 0;
                    lvQC = PQDCreator.Tags.ID_QC_PF;
                    break;
                case QUANTITY.VAR:
                    lvQU = 10;
                    lvQC = PQDCreator.Tags.ID_QC_Q;
                    break;
                case QUANTITY.VAR_CH4:
                    lvQU = 10;
                    lvQC = PQDCreator.Tags.ID_QC_Q;
                    break;
                case QUANTITY.VA:
                    lvQU = 8;
                    lvQC = PQDCreator.Tags.ID_QC_S;
                    break;
                case QUANTITY.VA_CH4:
                    lvQU = 8;
                    lvQC = PQDCreator.Tags.ID_QC_S;
                    break;
                case QUANTITY.THDV:
                    lvQU = 19;
                    lvQC = PQDCreator.Tags.ID_QC_TOTAL_THD;
                    break;
                case QUANTITY.THDI:
                    lvQU = 19;
                    lvQC = PQDCreator.Tags.ID_QC_TOTAL_THD;
                    break;
                case QUANTITY.TDD:
                    lvQU = 19;
                    lvQC = PQDCreator.Tags.ID_QC_TDD;
                    break;
                case QUANTITY.UNBAL_V:
                    lvQU = 19;
                    lvQC = PQDCreator.Tags.ID_QC_AVG_IMBAL;
                    break;
                case QUANTITY.VZERO:
                    lvQU = 6;
                    lvQC = PQDCreator.Tags.ID_QC_SZERO;
                    break;
                case QUANTITY.VPOSITIVE:
                    lvQU = 6;
                    lvQC = PQDCreator.Tags.ID_QC_SPOS;
                    break;
                case QUANTITY.VNEGATIVE:
                    lvQU = 6;
                    lvQC = PQDCreator.Tags.ID_QC_SNEG;
                    break;
                case QUANTITY.UNBAL_I:
                    lvQU = 19;
                    lvQC = PQDCreator.Tags.ID_QC_AVG_IMBAL;
                    break;
                case QUANTITY.IZERO:
                    lvQU = 7;
                    lvQC = PQDCreator.Tags.ID_QC_SZERO;
                    break;
                case QUANTITY.IPOSITIVE:
                    lvQU = 7;
                    lvQC = PQDCreator.Tags.ID_QC_SPOS;
                    break;
                case QUANTITY.INEGATIVE:
                    lvQU = 7;
                    lvQC = PQDCreator.Tags.ID_QC_SNEG;
                    break;
                case QUANTITY.FREQUENCY:
                    lvQU = 15;
                    lvQC = PQDCreator.Tags.ID_QC_FREQUENCY;
                    break;
                default:
                    throw new NotSupportedException(string.Format("Quantity '{0}' is not supported.", lvCode.Quantity));
            }

            // Minimum takes precedence over Maximum: an entry whose types contain both is
            // described as a minimum series, and one with neither falls back to average.
            if (TheEntry.Types.Contains(DataEntryType.Minimum))
            {
                lvValueType = PQDCreator.Tags.ID_SERIES_VALUE_TYPE_MIN;
            }
            else if (TheEntry.Types.Contains(DataEntryType.Maximum))
            {
                lvValueType = PQDCreator.Tags.ID_SERIES_VALUE_TYPE_MAX;
            }
            else
            {
                lvValueType = PQDCreator.Tags.ID_SERIES_VALUE_TYPE_AVG;
            }

            lvSeriesDescriptor.QU = lvQU;
            lvSeriesDescriptor.ValueType = lvValueType;
            lvSeriesDescriptor.QC = lvQC;

            // The time series shares the quantity switch above, so an unsupported quantity still
            // throws even though none of its values are kept.
            if (Time)
            {
                lvSeriesDescriptor.QU = 2;
                lvSeriesDescriptor.ValueType = PQDCreator.Tags.ID_SERIES_VALUE_TYPE_TIME;
                lvSeriesDescriptor.QC = PQDCreator.Tags.ID_QC_INSTANTANEOUS;
            }

            return lvSeriesDescriptor;
        }

        /// <summary>
        /// Builds one channel from a group of entries, using only the first entry's code and
        /// channel number for the name, phase and QM. The group is therefore treated as sharing one
        /// quantity and channel, and an empty array throws InvalidOperationException from First().
        /// </summary>
        private PQDChannelDescriptor GetChannelDescriptor(DataResultEntry[] TheEntries, PQDTrendDetails TheTrend)
        {
            //Get the first 1
            DataResultEntry lvFirst = TheEntries.First();

            //Get the code
            QuantityUUID lvCode = lvFirst.Code;

            //Get the I4Mode
            I4Mode lvI4Mode = TheTrend.I4Mode;

            // Get whether I4 is enabled
            Boolean lvI4Enabled = I4Mode.IsComboBoxEnabled(File, lvCode);

            //Get channel info
            int lvChannel = GetChannelNumber(lvFirst);
            // Channel numbers are 1-based while the phase arrays are 0-based, so channel 1 reads
            // index 0; a channel past the end of the chosen array throws IndexOutOfRangeException.
            int lvChanneli0 = lvChannel - 1;
            int[] lvVPhases = GetVPhases();
            // Only three line-to-line phase entries exist, so LL_VOLTAGE supports channels 1 to 3.
            int[] lvLLPhases = new int[] { 5, 6, 7 };
            int[] lvIPhases = GetIPhases();
            // The fourth entry serves the channel-4 power quantities, which are also renamed to a
            // "Total" label below.
            int[] lvWPhases = new int[] { 1, 2, 3, 13 };

            string lvName;

            int lvPhase;

            int lvQM;

            PQDChannelDescriptor lvChannelDescriptor = new PQDChannelDescriptor();

            #region Set up

            switch (lvCode.Quantity)
            {
                case QUANTITY.VOLTAGE:
                    lvName = string.Format("CH{0} Voltage AC", lvChannel);
                    lvPhase = lvVPhases[lvChanneli0];
                    lvQM = 1;
                    break;
                case QUANTITY.LL_VOLTAGE:
                    // The second number wraps back to 1 after 3: channel 1 gives "1-2 L-L
                    // Voltage", and channel 3 gives (3 % 3) + 1 = 1, so "3-1 L-L Voltage".
                    lvName = string.Format("{0}-{1} L-L Voltage", lvChannel, (lvChannel % 3) + 1);
                    lvPhase = lvLLPhases[lvChanneli0];
                    lvQM = 1;
                    break;
                case QUANTITY.PLT:
                    lvName = string.Format("CH{0} PLT", lvChannel);
                    lvPhase = lvVPhases[lvChanneli0];
                    lvQM = 1;
                    break;
                case QUANTITY.PST:
                    lvName = string.Format("CH{0} PST", lvChannel);
                    lvPhase = lvVPhases[lvChanneli0];
                    lvQM = 1;
                    break;
                case QUANTITY.CURRENT:
                    lvName = string.Format("CH{0} Current AC", lvChannel);
                    lvPhase = lvIPhases[lvChanneli0];
                    lvQM = 2;
                    break;
                case QUANTITY.WATTS:
                    lvName = string.Format("CH{0} Watts", lvChannel);
                    // Channel 4 of WATTS takes the "Total Watts" name and phase lvWPhases[3];
                    // POWER_FACTOR, VAR and VA follow the same pattern below.
                    if (lvChannel == 4) lvName = "Total Watts";
                    lvPhase = lvWPhases[lvChanneli0];
                    lvQM = 3;
                    break;
                case QUANTITY.WATTS_CH4:
                    // The *_CH4 quantities ignore the channel number entirely and always use this
                    // fixed name and phase 4.
                    lvName = string.Format("CH4 Watts");
                    lvPhase = 4;
                    lvQM = 3;
                    break;
                case QUANTITY.POWER_FACTOR:
                    lvName = string.Format("CH{0} PF", lvChannel);
                    if (lvChannel == 4) lvName = "Total PF";
                    lvPhase = lvWPhases[lvChanneli0];
                    lvQM = 3;
                    break;
                case QUANTITY.PF_CH4:
                    lvName = string.Format("CH4 PF");
                    lvPhase = 4;
                    lvQM = 3;
                    break;
                case QUANTITY.VAR:
                    lvName = string.Format("CH{0} VAR", lvChannel);
                    if (lvChannel == 4) lvName = "Total VAR";
                    lvPhase = lvWPhases[lvChanneli0];
                    lvQM = 3;
                    break;
                case QUANTITY.VAR_CH4:
                    lvName = string.Format("CH4 VAR");
                    lvPhase = 4;
                    lvQM = 3;
                    break;
                case QUANTITY.VA:
                    lvName = string.Format("CH{0} VA", lvChannel);
                    if (lvChannel == 4) lvName = "Total VA";
                    lvPhase = lvWPhases[lvChanneli0];
                    lvQM = 3;
                    break;
                case QUANTITY.VA_CH4:
                    lvName = string.Format("CH4 VA");
                    lvPhase = 4;
                    lvQM = 3;
                    break;
                case QUANTITY.THDV:
                    lvName = string.Format("CH{0} THDV", lvChannel);
                    lvPhase = lvVPhases[lvChanneli0];
                    lvQM = 1;
                    break;
                case QUANTITY.THDI:
                    lvName = string.Format("CH{0} THDI", lvChannel);
                    lvPhase = lvIPhases[lvChanneli0];
                    lvQM = 2;
                    break;
                case QUANTITY.TDD:
                    lvName = string.Format("CH{0} TDD", lvChannel);
                    lvPhase = lvIPhases[lvChanneli0];
                    lvQM = 2;
                    break;
                // Unbalance, sequence and frequency quantities are not tied to one channel, so
                // they get a fixed name and phase 0.
                case QUANTITY.UNBAL_V:
                    lvName = "Voltage Unbalance";
                    lvPhase = 0;
                    lvQM = 1;
                    break;
                case QUANTITY.VZERO:
                    lvName = "Voltage Zero Sequence";
                    lvPhase = 0;
                    lvQM = 1;
                    break;
                case QUANTITY.VPOSITIVE:
                    lvName = "Voltage Positive Sequence";
                    lvPhase = 0;
                    lvQM = 1;
                    break;
                case QUANTITY.VNEGATIVE:
                    lvName = "Voltage Negative Sequence";
                    lvPhase = 0;
                    lvQM = 1;
                    break;
                case QUANTITY.UNBAL_I:
                    lvName = "Current Unbalance";
                    lvPhase = 0;
                    lvQM = 2;
                    break;
                case QUANTITY.IZERO:
                    lvName = "Current Zero Sequence";
                    lvPhase = 0;
                    lvQM = 2;
                    break;
                case QUANTITY.IPOSITIVE:
                    lvName = "Current Positive Sequence";
                    lvPhase = 0;
                    lvQM = 2;
                    break;
                case QUANTITY.INEGATIVE:
                    lvName = "Current Negative Sequence";
                    lvPhase = 0;
                    lvQM = 2;
                    break;
                case QUANTITY.FREQUENCY:
                    lvName = "Frequency";
                    lvPhase = 0;
                    lvQM = 1;
                    break;
                default:
                    throw new NotSupportedException(string.Format("Quantity '{0}' is not supported.", lvCode.Quantity));
            }
            #endregion

            /*Different name if this channel is 4*/
            if (lvChannel == 4 & lvI4Enabled)
            {
                // Runs only when the channel is 4 and I4Mode reports the combo box enabled for
                // this code; the label from the switch, possibly already "Total ...", is passed
                // through FormatLabel.
                lvName = lvI4Mode.FormatLabel(lvName);
            }

            //Set the name
            lvChannelDescriptor.Name = lvName;

            //Set the phase
            lvChannelDescriptor.Phase = lvPhase;

            //Set the QM
            lvChannelDescriptor.QM = lvQM;

            //Set the QT
            lvChannelDescriptor.QT = PQDCreator.Tags.ID_QT_VALUELOG;

            //Add the time series to this channel
            lvChannelDescriptor.SeriesDescriptors.Add(GetSeriesDescriptor(TheEntries.First(), true));

            //Add all the series to this channel
            foreach (DataResultEntry lvEntry in TheEntries)
            {
                // A channel with n entries ends up holding n + 1 series, with the time series
                // always first.
                lvChannelDescriptor.SeriesDescriptors.Add(GetSeriesDescriptor(lvEntry, false));
            }

            return lvChannelDescriptor;
        }

        /// <summary>
        /// Selects the trend codes to export from the file's RMS map. It drops IT, TIF, vector
        /// angles and the transient summary, demand, cost and DC qualifiers. Harmonics codes
        /// survive only when they are unbalance sequences, which matches the only harmonics case
        /// GetResult accepts.
        /// </summary>
        private QuantityUUID[] GetCodes()
        {
            return RMSTab.GetMap(File).Codes.Where(delegate (QuantityUUID Code)
            {
                return Code.Quantity != QUANTITY.IT &&
                    Code.Quantity != QUANTITY.TIF &&
                    Code.Quantity != QUANTITY.VOLTAGE_VECTOR_ANGLE &&
                    Code.Quantity != QUANTITY.CURRENT_VECTOR_ANGLE &&
                    Code.Qualifier != QUALIFIER.TRANSIENTSUMMARY &&
                    (Code.Qualifier != QUALIFIER.HARMONICS || UnbalanceHelper.IsUnbalanceSequence(Code)) &&
                    Code.Qualifier != QUALIFIER.DEMAND &&
                    Code.Qualifier != QUALIFIER.COST &&
                    Code.Qualifier != QUALIFIER.DC;
            }).ToArray();
        }

        /// <summary>
        /// Fetches a single record starting at record 0 with a no-op progress callback, only so
        /// PQDDescriptor.Create has a result to build channel descriptors from. Each entry group it
        /// produces is turned into a channel by GetChannelDescriptor with this trend's I4 mode.
        /// </summary>
        private PQDDescriptor GetDescriptor(QuantityUUID TheCode, PQDTrendDetails TheTrend)
        {
            return PQDDescriptor.Create(GetResult(TheCode, 0, 1, TheTrend, delegate (int a) { return; }), delegate (DataResultEntry[] Entries)
            {
                return GetChannelDescriptor(Entries, TheTrend);
            });
        }

        /// <summary>
        /// Fetches and formats TheRecordAmount records starting at TheStartRecord for one code.
        /// Only TREND tab codes are accepted, and every other tab type throws
        /// NotSupportedException.
        /// </summary>
        private DataResult GetResult(QuantityUUID TheCode, int TheStartRecord, int TheRecordAmount, PQDTrendDetails TheTrend, Action<int> Report)
        {
            DataRequestExtraInfo lvExtra = null;
            DataRequestResult lvResult;
            DataResult lvDataResult;
            switch (TheCode.TabType)
            {
                case TabType.TREND:
                    // Harmonics-qualified codes are read through the harmonics API, and anything
                    // in that qualifier other than an unbalance sequence throws here.
                    if (TheCode.Qualifier == QUALIFIER.HARMONICS)
                    {
                        if (!UnbalanceHelper.IsUnbalanceSequence(TheCode))
                        {
                            throw new NotSupportedException("The only supported codes are unbalance sequences.");
                        }
                        // Note the argument order: this call takes the start record before the
                        // record amount, while GetRMSData below takes the amount first.
                        lvResult = File.GetRMSHarmonicsData
                            (
                            TheCode,
                            1,
                            new Double[] { 1 },
                            TheStartRecord,
                            TheRecordAmount,
                            1,
                            HarmonicMode.Normal,
                            AggregationPeriod.None,
                            false,
                            null,
                            TheTrend.I4Mode,
                            null,
                            Report
                            );
                    }
                    else
                    {
                        if (TheCode.Quantity == QUANTITY.TDD)
                        {
                            // TDD is the only quantity that needs extra request info: the rated
                            // current read from preferences.
                            lvExtra = new RMSExtraInfo()
                            {
                                RatedI = Preferences.GetRatedI()
                            };
                        }

                        lvResult = File.GetRMSData
                            (
                            TheCode,
                            TheRecordAmount,
                            TheStartRecord,
                            true,
                            lvExtra,
                            TheTrend.I4Mode,
                            false,
                            null,
                            Report
                            );
                    }
                    // Called once per fetch, after the raw data is read and before it is
                    // formatted, for both branches.
                    OnCheck(EventArgs.Empty);
                    // Formatting uses only the fetched Y data and the rated value. X values come
                    // from the formatted DataResult and are later rebased by GetXValues.
                    lvDataResult = Formatter.FormatTrend
                        (
                        File,
                        TheCode,
                        TheStartRecord,
                        TheRecordAmount,
                        TheTrend.I4Mode,
                        false,
                        true,
                        false,
                        lvResult.Data.YData,
                        lvResult.RatedValue
                        );
                    break;
                default:
                    throw new NotSupportedException(string.Format("Tab type '{0}' is not supported.", TheCode.TabType));

            }
            return lvDataResult;
        }

        /// <summary>
        /// Converts x values stored as day offsets into seconds since TheStartTime. For example, a
        /// value that maps to 90 seconds after the chunk's first record time becomes 90, and values
        /// earlier than the start come out negative.
        /// </summary>
        private double[] GetXValues(double[] TheXData, DateTime TheStartTime)
        {
            return TheXData.Select(delegate (double Value)
            {
                return (TimeHelper.FromDaysOffset(Value) - TheStartTime).TotalSeconds;
            }).ToArray();
        }

        /// <summary>
        /// Prepares y values for the PQD output, scaling power quantities and replacing the -999
        /// value with zero.
        /// </summary>
        private double[] GetYValues(double[] TheYData, QuantityUUID TheCode)
        {
            // TDD is excluded from scaling even though the check covers every other
            // POWER-qualified code.
            Boolean lvIsPower = TheCode.Qualifier == QUALIFIER.POWER && !(TheCode.Quantity == QUANTITY.TDD);

            //Get the muliplier to convert back to normal power
            int lvMultiplier = lvIsPower ? 1000 : 1;

            // The -999 check happens before scaling, so -999 becomes 0 rather than -999000. A
            // power reading of 2.5 becomes 2500, and a non-power 2.5 stays 2.5.
            return TheYData.Select(delegate (double Value) { return Value != -999d ? Value * lvMultiplier : 0; }).ToArray();
        }

        #endregion

        /// <summary>
        /// Exports the requested record range as a chain of observations. TheRecord is passed by
        /// ref and ends up holding the last observation added, and when trend export is disabled or
        /// RecordAmount is zero or less, nothing is added and TheRecord is unchanged.
        /// </summary>
        public override void Add(PQDCreator TheCreator, PQDDataSource TheDataSource, PQDMonitorSettings TheMonitorSettings, PQDDetails TheDetails, ref PQDRecord TheRecord, Action<int> Report)
        {
            #region Initialization
            PQDTrendDetails lvTrend = TheDetails.Trend;

            // SampleLimit caps how many records each observation holds.
            int lvLimit = SampleLimit;
            #endregion

            if (lvTrend.Enabled)
            {
                #region Get the codes
                // The codes are fixed once here, and lvDescriptors is filled in the same order so
                // index i pairs each code with its descriptor in the chunk loop.
                QuantityUUID[] lvCodes = GetCodes();
                #endregion

                #region Get the descriptors
                List<PQDDescriptor> lvDescriptors = new List<PQDDescriptor>();
                for (int i = 0; i < lvCodes.Length; i++)
                {
                    QuantityUUID lvCode = lvCodes[i];

                    PQDDescriptor lvDescriptor = GetDescriptor(lvCode, lvTrend);

                    // Each descriptor is registered with the data source once, before any
                    // observation data is added against it.
                    lvDescriptor.AddTo(TheDataSource);

                    lvDescriptors.Add(lvDescriptor);
                }
                #endregion

                #region Get the details
                int lvRecordIndex = 0;
                int lvRecordAmount = TheDetails.RecordAmount;
                #endregion

                #region Get the trends
                // For example, a StartRecord of 100, a RecordAmount of 2500 and a limit of 1000
                // give three observations: records 100 to 1099, 1100 to 2099 and 2100 to 2599.
                while (lvRecordAmount > 0)
                {
                    #region Get This Record
                    int lvStartRecord = TheDetails.StartRecord + lvRecordIndex;
                    // The last chunk takes whatever is left, so it can be shorter than the limit.
                    int lvThisRecordAmount = Math.Min(lvRecordAmount, lvLimit);
                    #endregion

                    #region Get the observation
                    // The chunk's first record time serves as every time stamp of the observation
                    // and as the zero point for its x values.
                    DateTime lvTime = File.GetRecordTime(lvStartRecord).Time;

                    PQDObservation lvObservation = TheCreator.AddObservation(TheRecord, "RMS Data", lvTime, lvTime, 2, lvTime, new PQDChannelDefinition[0]);

                    // Each new observation is chained after the previous one, and the ref
                    // parameter is moved forward so the next chunk, and the caller, build on the
                    // latest observation.
                    TheRecord = lvObservation;
                    #endregion

                    #region Loop for this Record
                    for (int i = 0; i < lvCodes.Length; i++)
                    {
                        #region Get info
                        QuantityUUID lvCode = lvCodes[i];

                        PQDDescriptor lvDescriptor = lvDescriptors[i];

                        // Data is fetched per code per chunk, so a run makes one fetch for each
                        // code in each chunk, plus one sample fetch per code when building the
                        // descriptors.
                        DataResult lvResult = GetResult(lvCode, lvStartRecord, lvThisRecordAmount, lvTrend, Report);
                        #endregion

                        #region Add observation
                        // The x transform closes over this chunk's lvTime, and the y transform
                        // over this code, so each series is rebased and scaled for its own chunk
                        // and quantity before being attached under its descriptor.
                        PQDData.Create(lvResult, TheXData => GetXValues(TheXData, lvTime), TheYData => GetYValues(TheYData, lvCode)).AddTo(lvObservation, lvDescriptor);
                        #endregion
                    }
                    #endregion

                    #region Update the remainder
                    // Advancing the index and shrinking the remainder by the same amount keeps
                    // StartRecord + lvRecordIndex pointing at the first record not yet exported.
                    lvRecordIndex += lvThisRecordAmount;
                    lvRecordAmount -= lvThisRecordAmount;
                    #endregion
                }
                #endregion
            }
        }
        #endregion
    }
}
