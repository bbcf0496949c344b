/*
 * Builds a CSV export table for one measurement file from the codes and settings in a CSVDetails.
 * AddToTable is the entry point: it writes a header region of file name, serial number, title and
 * notes, then an extra region chosen by the first code, then one block of columns per code. Data
 * reaches the table in three steps: a Get…Result method fetches raw values from the file, the
 * DataFormatter shapes them into DataResult objects, and a CSVProducer turns each result into
 * columns. Harmonic and aggregated columns are held back as "delayed" columns. They are reordered
 * by a sort function and written into their reserved cells only after every code has been
 * processed.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Drawing;

using PowerView2.Constants;
using PowerView2.Controls;
using static PowerView2.Controls.HarmonicsSelector;
using PowerView2.Elements.CSV.Column;
using PowerView2.Elements.CSV.Details;
using PowerView2.Elements.CSV.Producer;
using PowerView2.Elements.CSV.Producer.Specific;
using PowerView2.Elements.CSV.Region;
using PowerView2.Elements.CSV.Table;
using PowerView2.Elements.Data;
using PowerView2.Elements.Data.Result;
using PowerView2.Elements.Pair;
using PowerView2.EventRecords;
using PowerView2.Extensions;
using PowerView2.Files.FileHelpers;
using PowerView2.Files.FileHelpers.Aggregator;
using PowerView2.Helpers;
using PowerView2.Records.EventRecords;
using PowerView2.Tabs;

using PQProFramework.Data;
using PQProFramework.Data.Info.TSQ;

namespace PowerView2.Elements.CSV.Adder
{
    /// <summary>
    /// Holds per-export state in DelayedColumns, DelayedColumnsLocations and SortDelayedColumns.
    /// AddToTable resets that state at the start of each call, so one instance can run several
    /// exports in sequence but not two at the same time.
    /// </summary>
    public class CSVAdder
    {
        /// <summary>
        /// A single formatter serves every result kind, turning raw Y data plus request parameters
        /// into DataResult objects.
        /// </summary>
        private DataFormatter Formatter;
        /// <summary>
        /// Every data request in this class goes to this file. GetEventResult also casts it to
        /// TSQFile, so event tabs expect that subtype.
        /// </summary>
        private FileBase File;

        /// <summary>
        /// One producer per tab family. GetProducer selects among them by tab type, and each one is
        /// created once and reused for every result.
        /// </summary>
        private CSVTrendProducer TrendProducer;
        private CSVWaveformProducer WaveformProducer;
        private CSVEventProducer EventProducer;
        private CSVCWEventProducer CWEventProducer;
        private CSVCalculatedEventProducer CalculatedEventProducer;
        private CSVIECProducer IECProducer;

        /// <summary>
        /// Columns held back for ordering, with the cells reserved for them in
        /// DelayedColumnsLocations. The two lists are filled together and stay in step by index.
        /// </summary>
        private List<CSVColumn> DelayedColumns = new List<CSVColumn>();
        private List<Point> DelayedColumnsLocations = new List<Point>();

        /// <summary>
        /// Reorders the delayed columns before they are written. Each path that adds delayed
        /// columns sets it. It has to return exactly as many columns as it receives, because the
        /// result is indexed against DelayedColumnsLocations.
        /// </summary>
        private Func<CSVColumn[], CSVColumn[]> SortDelayedColumns;

        /// <summary>
        /// Raised after each successful data fetch, before that data is formatted.
        /// </summary>
        public event EventHandler Check;

        /// <summary>
        /// Only stores the file and builds the formatter and producers. No data is read until
        /// AddToTable runs.
        /// </summary>
        public CSVAdder(FileBase TheFile)
        {
            Formatter = new DataFormatter();
            File = TheFile;

            TrendProducer = new CSVTrendProducer(TheFile);
            WaveformProducer = new CSVWaveformProducer(TheFile);
            EventProducer = new CSVEventProducer(TheFile);
            CWEventProducer = new CSVCWEventProducer(TheFile);
            CalculatedEventProducer = new CSVCalculatedEventProducer(TheFile);
            IECProducer = new CSVIECProducer(TheFile);
        }

        #region Results

        /// <summary>
        /// Fetches aggregated harmonic data for one or two codes and brings their time bases into
        /// line. For each code it reads the harmonic settings, requests the data, and keeps the
        /// result in a "first" or "second" slot. If the two aggregation periods differ in length,
        /// the longer-period selections are aligned to the first selection of the shorter one. The
        /// formatter is then called twice with the same inputs, once for magnitudes (the method's
        /// return value) and once for angles (TheAnglesResults). With a single code, every "second"
        /// argument stays null or zero.
        /// </summary>
        private DataResult[] GetAggregatedResults(QuantityUUID[] TheCodes, CSVDetails TheDetails, out DataResult[] TheAnglesResults, Action<int> Report)
        {
            QuantityUUID code;

            int TheStartRecord = TheDetails.Configuration.GetStartRecord();
            int TheNumRecords = TheDetails.Configuration.GetNumRecord();

            QuantityUUID firstCode = null;
            double[] firstHarmonics = null;
            int firstNumHarmonics = 0;
            HarmonicMode firstHarmonicMode = HarmonicMode.None;
            AggregationPeriod firstAggregationPeriod = null;
            I4Mode firstI4Mode = null;
            AggregationResultData firstData = null;
            AggregationSelection[] firstSelections = null;
            AggregationSelection[] firstAlignedSelections = null;
            bool firstIsRMS = false;
            float firstRatedValue = 0;

            QuantityUUID secondCode = null;
            double[] secondHarmonics = null;
            int secondNumHarmonics = 0;
            HarmonicMode secondHarmonicMode = HarmonicMode.None;
            AggregationPeriod secondAggregationPeriod = null;
            I4Mode secondI4Mode = null;
            AggregationResultData secondData = null;
            AggregationSelection[] secondSelections = null;
            AggregationSelection[] secondAlignedSelections = null;
            bool secondIsRMS = false;
            float secondRatedValue = 0;

            // The slot variables hold exactly two codes, so a third code cannot be represented.
            if (TheCodes.Length > 2)
            {
                throw new NotSupportedException("There are too many codes provided.");
            }

            for (int i = 0; i < TheCodes.Length; i++)
            {
                code = TheCodes[i];

                State state = TheDetails.GetHarmonicsState(code);
                I4Mode I4Mode = TheDetails.GetI4Mode(code);

                int numHarmonics = state.Number;

                // In All mode the harmonic count is fixed at 5, whatever number the state holds.
                if (state.Mode == ChannelMode.All)
                {
                    numHarmonics = 5;
                }

                // Only enabled selections are requested here. The trend harmonic paths further
                // down take every selection, enabled or not.
                double[] harmonics = state.Selections.Where(Selection => Selection.Enabled).Select(Selection => Selection.Harmonic).ToArray();

                int cycles = state.Resolution.Cycles;

                HarmonicMode harmonicMode = HarmonicMode.Normal;

                // Turning interharmonics off switches the request to aggregation mode.
                if (!state.Interharmonics)
                {
                    harmonicMode = HarmonicMode.Aggregation;
                }

                AggregationPeriod period = state.Period;

                DataRequestResult result = File.GetRMSHarmonicsData(code, numHarmonics, harmonics, TheStartRecord, TheNumRecords, cycles, harmonicMode, period, false, null, I4Mode, null, Report);

                // The loop index decides the slot: code 0 fills the "first" variables and code 1
                // fills the "second" ones.
                switch (i)
                {
                    case 0:
                        firstCode = code;
                        firstHarmonics = harmonics;
                        firstNumHarmonics = numHarmonics;
                        firstHarmonicMode = harmonicMode;
                        firstI4Mode = I4Mode;
                        firstData = (AggregationResultData)result.Data;
                        firstSelections = firstData.Selections;
                        // The period used later for alignment comes from the first returned
                        // selection. First() throws if the file returns no selections.
                        firstAggregationPeriod = firstSelections.First().Period;
                        // Records whether RMS min/max is available for this mode and period; the
                        // value is passed to the formatter.
                        firstIsRMS = AggregationMinMax.IsAvailable(harmonicMode, period, true);
                        firstRatedValue = result.RatedValue;
                        break;
                    case 1:
                        secondCode = code;
                        secondHarmonics = harmonics;
                        secondNumHarmonics = numHarmonics;
                        secondHarmonicMode = harmonicMode;
                        secondI4Mode = I4Mode;
                        secondData = (AggregationResultData)result.Data;
                        secondSelections = secondData.Selections;
                        secondAggregationPeriod = secondSelections.First().Period;
                        secondIsRMS = AggregationMinMax.IsAvailable(harmonicMode, period, true);
                        secondRatedValue = result.RatedValue;
                        break;
                }
            }

            // By default each code keeps its own selections. The two blocks below replace them
            // only when both codes have data.
            if (firstData != null)
            {
                firstAlignedSelections = firstSelections;
            }

            if (secondData != null)
            {
                secondAlignedSelections = secondSelections;
            }

            if (firstData != null && secondData != null)
            {
                // If the first code has the shorter period, every selection of the second code is
                // aligned to the first code's first selection. For example, a 10-minute first
                // period against a 2-hour second period aligns the second code's selections. When
                // the lengths are equal, neither branch runs and both keep their original
                // selections.
                if (firstAggregationPeriod.Length < secondAggregationPeriod.Length)
                {
                    secondAlignedSelections = new AggregationSelection[secondSelections.Length];

                    for (int i = 0; i < secondAlignedSelections.Length; i++)
                    {
                        AggregationSelection second = secondSelections[i];

                        secondAlignedSelections[i] = second.AlignTo(firstSelections.First());
                    }
                }

                // The mirror case: when the second code has the shorter period, the first code's
                // selections are aligned to the second code's first selection.
                if (firstAggregationPeriod.Length > secondAggregationPeriod.Length)
                {
                    firstAlignedSelections = new AggregationSelection[firstSelections.Length];

                    for (int i = 0; i < firstAlignedSelections.Length; i++)
                    {
                        AggregationSelection first = firstSelections[i];

                        firstAlignedSelections[i] = first.AlignTo(secondSelections.First());
                    }
                }
            }
            
            // Rebuilds each result with the same Y data but the aligned selections, so the
            // formatter only ever sees aligned time bases.
            if (firstData != null)
            {
                firstData = new AggregationResultData(firstData.YData, firstAlignedSelections);
            }

            if (secondData != null)
            {
                secondData = new AggregationResultData(secondData.YData, secondAlignedSelections);
            }

            // The second argument, false, asks for magnitude results. The call below passes true
            // to get the angle results from the same inputs.
            DataResult[] results = Formatter.FormatAggregated(File, false,
                firstCode, firstHarmonics, firstNumHarmonics,
                firstHarmonicMode, firstAggregationPeriod, firstI4Mode,
                firstData, firstIsRMS, firstRatedValue,
                secondCode, secondHarmonics, secondNumHarmonics,
                secondHarmonicMode, secondAggregationPeriod, secondI4Mode,
                secondData, secondIsRMS, secondRatedValue, false);

            TheAnglesResults = Formatter.FormatAggregated(File, true,
                firstCode, firstHarmonics, firstNumHarmonics,
                firstHarmonicMode, firstAggregationPeriod, firstI4Mode,
                firstData, firstIsRMS, firstRatedValue,
                secondCode, secondHarmonics, secondNumHarmonics,
                secondHarmonicMode, secondAggregationPeriod, secondI4Mode,
                secondData, secondIsRMS, secondRatedValue, false);

            return results;
        }

        /// <summary>
        /// Reads plain trend data for a single code. Any trend code reaching this method must not
        /// have the HARMONICS qualifier, because harmonics go through GetTrendHarmonicResult.
        /// </summary>
        private DataResult GetTrendResult(QuantityUUID TheCode, CSVDetails TheDetails, Action<int> Report)
        {
            int TheStartRecord = TheDetails.Configuration.GetStartRecord();
            int TheNumRecords = TheDetails.Configuration.GetNumRecord();

            I4Mode TheI4Mode = TheDetails.GetI4Mode(TheCode);
            // Import/export splitting applies only when the configuration enables it and the
            // quantity is non-DC watts, WATTS_CH4, VAR or VAR_CH4. For example, a DC watts code
            // always gets false.
            bool TheShowImportExport = TheDetails.Configuration.ShowImportExport() && ((TheCode.Quantity == QUANTITY.WATTS && TheCode.Qualifier != QUALIFIER.DC) || TheCode.Quantity == QUANTITY.WATTS_CH4 || TheCode.Quantity == QUANTITY.VAR || TheCode.Quantity == QUANTITY.VAR_CH4);

            if (TheCode.TabType != TabType.TREND)
            {
                throw new ArgumentException("The tab type is incorrect.");
            }

            if (TheCode.Qualifier == QUALIFIER.HARMONICS)
            {
                throw new ArgumentException("The qualifier is incorrect.");
            }

            RMSExtraInfo ExtraInfo = null;
            
            // Only TDD requests carry extra information: the rated current from Preferences. Every
            // other quantity passes null.
            if (TheCode.Quantity == QUANTITY.TDD)
            {
                ExtraInfo = new RMSExtraInfo()
                {
                    RatedI = Preferences.GetRatedI()
                };
            }

            // The true argument is passed alike to the request and to FormatTrend.
            DataRequestResult result = File.GetRMSData(TheCode, TheNumRecords, TheStartRecord, true, ExtraInfo, TheI4Mode, TheShowImportExport, null, Report);

            OnCheck(EventArgs.Empty);

            return Formatter.FormatTrend(File, TheCode, TheStartRecord, TheNumRecords, TheI4Mode, TheShowImportExport, true, false, result.Data.YData, result.RatedValue);
        }

        /// <summary>
        /// Reads demand data through the costing request, using the demand interval from the
        /// details. The code's SecondQualifier is switched to DEMAND_ONE_PER_INTEGRATION for the
        /// request and formatting, then put back, so the caller's code object ends up unchanged.
        /// </summary>
        private DataResult GetTrendDemandResult(QuantityUUID TheCode, CSVDetails TheDetails, Action<int> Report)
        {
            int TheStartRecord = TheDetails.Configuration.GetStartRecord();
            int TheNumRecords = TheDetails.Configuration.GetNumRecord();
            I4Mode TheI4Mode = TheDetails.GetI4Mode(TheCode);
            int TheInterval = TheDetails.Demand.getInterval();
            // Saved before the temporary change, both to restore it and to pass the formatter the
            // qualifier the user chose.
            SECOND_QUALIFIER OldQualifier = TheCode.SecondQualifier;

            // Computed before the temporary change, so it tests the original second qualifier.
            // Only watts with an INTERVAL second qualifier can show import/export.
            bool TheShowImportExport = TheDetails.Configuration.ShowImportExport()
                        && (TheCode.Quantity == QUANTITY.WATTS && TheCode.SecondQualifier == SECOND_QUALIFIER.INTERVAL);

            if (TheCode.Qualifier != QUALIFIER.DEMAND)
            {
                throw new ArgumentException("The qualifier is incorrect.");
            }

            TheCode.SecondQualifier = SECOND_QUALIFIER.DEMAND_ONE_PER_INTEGRATION;

            // Since the qualifier was checked to be DEMAND, Cost is always false here. This is
            // what sets this request apart from the cost path.
            DataRequestExtraInfo ExtraInfo = new CustomCSVExtraInfo()
            {
                Cost = TheCode.Qualifier == QUALIFIER.COST
            };

            DataRequestResult result = File.GetRMSCostingData(TheCode, TheNumRecords, TheStartRecord, TheInterval,
                                    ExtraInfo, TheI4Mode, TheShowImportExport, null, Report);

            OnCheck(EventArgs.Empty);

            // The formatter fills these two min/max pair arrays, but this method does not use
            // them.
            MinMaxPair<int>[] TheCombinedDemandMinMaxXPairsArray, TheCombinedDemandWindowOrPeriodMinMaxXPairsArray = null;
            DataResult result2 = Formatter.FormatTrendDemand(File, TheCode, OldQualifier, TheStartRecord, TheNumRecords, TheInterval,
                                        result.NumRecords, TheI4Mode, TheShowImportExport, false,
                                        result.Data.YData, result.RatedValue, out TheCombinedDemandMinMaxXPairsArray, out TheCombinedDemandWindowOrPeriodMinMaxXPairsArray,
                                        null );

            // Restores the second qualifier only after formatting, because the formatter reads the
            // code while it still carries the integration qualifier.
            TheCode.SecondQualifier = OldQualifier;

            return result2;
        }

        /// <summary>
        /// Follows the same steps as GetTrendDemandResult, with three differences: it requires the
        /// COST qualifier, it sends Cost = true in the extra info, and it passes the DemandForm to
        /// FormatTrendCost.
        /// </summary>
        private DataResult GetTrendCostResult(QuantityUUID TheCode, CSVDetails TheDetails, Action<int> Report)
        {
            DemandForm TheDemand = TheDetails.Demand;
            int TheStartRecord = TheDetails.Configuration.GetStartRecord();
            int TheNumRecords = TheDetails.Configuration.GetNumRecord();
            I4Mode TheI4Mode = TheDetails.GetI4Mode(TheCode);
            int TheInterval = TheDetails.Demand.getInterval();
            SECOND_QUALIFIER OldQualifier = TheCode.SecondQualifier;

            bool TheShowImportExport = TheDetails.Configuration.ShowImportExport()
                        && (TheCode.Quantity == QUANTITY.WATTS && TheCode.SecondQualifier == SECOND_QUALIFIER.INTERVAL);

            if (TheCode.Qualifier != QUALIFIER.COST)
            {
                throw new ArgumentException("The qualifier is incorrect.");
            }

            // Same temporary change as in the demand path. It is undone after formatting, so the
            // code leaves this method unchanged.
            TheCode.SecondQualifier = SECOND_QUALIFIER.DEMAND_ONE_PER_INTEGRATION;

            DataRequestExtraInfo ExtraInfo = new CustomCSVExtraInfo()
            {
                Cost = TheCode.Qualifier == QUALIFIER.COST
            };

            DataRequestResult result = File.GetRMSCostingData(TheCode, TheNumRecords, TheStartRecord, TheInterval,
                                    ExtraInfo, TheI4Mode, TheShowImportExport, null, Report);

            OnCheck(EventArgs.Empty);

            // Filled by the formatter and not used here.
            MinMaxPair<int>[] TheDemandMinMaxXPairsArray;
            DataResult result2 = Formatter.FormatTrendCost(File, TheDemand, TheCode, OldQualifier, TheStartRecord, TheNumRecords,
                                TheInterval, result.NumRecords, TheI4Mode, TheShowImportExport, false, false,
                                result.Data.YData, result.RatedValue, out TheDemandMinMaxXPairsArray);

            TheCode.SecondQualifier = OldQualifier;

            return result2;
        }

        /// <summary>
        /// Reads trend harmonic magnitudes for one code, plus matching angle data from the file. It
        /// returns the magnitudes and gives back an angles result built with the same harmonic
        /// parameters.
        /// </summary>
        private DataResult GetTrendHarmonicResult(QuantityUUID TheCode, CSVDetails TheDetails, out DataResult TheAnglesResult, Action<int> Report)
        {
            int TheStartRecord = TheDetails.Configuration.GetStartRecord();
            int TheNumRecords = TheDetails.Configuration.GetNumRecord();
            I4Mode TheI4Mode = TheDetails.GetI4Mode(TheCode);

            State TheState = TheDetails.GetHarmonicsState(TheCode);

            // Sets the code's second qualifier from the harmonic state type. Unlike the demand and
            // cost paths, this change is not undone, so it stays on the caller's code.
            TheCode.SecondQualifier = TheState.Type.Qualifier;

            int TheNumHarmonics = TheState.Number;

            if (TheState.Mode == ChannelMode.All)
            {
                TheNumHarmonics = 5;
            }

            // Every selection's harmonic is requested here, enabled or not. This differs from the
            // aggregated path, which keeps only enabled selections.
            double[] TheHarmonics = TheState.Selections.Select(Selection => Selection.Harmonic).ToArray();
            int TheHarmonicCycles = TheState.Resolution.Cycles;
            HarmonicMode TheHarmonicMode = HarmonicMode.Normal;

            if (!TheState.Interharmonics)
            {
                TheHarmonicMode = HarmonicMode.Aggregation;
            }

            AggregationPeriod TheAggregationPeriod = TheState.Period;

            DataRequestResult result = File.GetRMSHarmonicsData(TheCode, TheNumHarmonics, TheHarmonics, TheStartRecord, TheNumRecords, TheHarmonicCycles, TheHarmonicMode, TheAggregationPeriod,
                        true, null, TheI4Mode, null, Report);
            // The angles come from a separate file call made right after the harmonic request, not
            // from the request result.
            float[] TheAngles = File.GetTrendHarmonicAngles();

            OnCheck(EventArgs.Empty);

            DataResult theHarmonicResult = Formatter.FormatTrendHarmonic(File, TheCode, TheStartRecord, TheNumRecords, TheHarmonics, TheNumHarmonics,
                       TheHarmonicMode, TheAggregationPeriod, TheI4Mode,
                       false, false, result.Data.YData, result.RatedValue);

            // The angles reuse the magnitude request's rated value; the true argument marks them
            // as angles.
            TheAnglesResult = Formatter.FormatTrendHarmonic(File, TheCode, TheStartRecord, TheNumRecords, TheHarmonics, TheNumHarmonics,
                       TheHarmonicMode, TheAggregationPeriod, TheI4Mode,
                       true, false, TheAngles, result.RatedValue);

            return theHarmonicResult;
        }

        /// <summary>
        /// Applies to unbalance sequence codes that carry the HARMONICS qualifier. It sets up the
        /// request exactly like GetTrendHarmonicResult but produces no angles result, so these
        /// columns are written at once rather than delayed.
        /// </summary>
        private DataResult GetTrendUnbalanceSequenceResult(QuantityUUID TheCode, CSVDetails TheDetails, Action<int> Report)
        {
            int TheStartRecord = TheDetails.Configuration.GetStartRecord();
            int TheNumRecords = TheDetails.Configuration.GetNumRecord();
            I4Mode TheI4Mode = TheDetails.GetI4Mode(TheCode);

            State TheState = TheDetails.GetHarmonicsState(TheCode);

            if (!UnbalanceHelper.IsUnbalanceSequence(TheCode))
            {
                throw new NotSupportedException("The code must be of unbalance sequence type.");
            }

            TheCode.SecondQualifier = TheState.Type.Qualifier;

            int TheNumHarmonics = TheState.Number;

            if (TheState.Mode == ChannelMode.All)
            {
                TheNumHarmonics = 5;
            }

            double[] TheHarmonics = TheState.Selections.Select(Selection => Selection.Harmonic).ToArray();
            int TheHarmonicCycles = TheState.Resolution.Cycles;
            HarmonicMode TheHarmonicMode = HarmonicMode.Normal;

            if (!TheState.Interharmonics)
            {
                TheHarmonicMode = HarmonicMode.Aggregation;
            }

            AggregationPeriod TheAggregationPeriod = TheState.Period;

            DataRequestResult result = File.GetRMSHarmonicsData(TheCode, TheNumHarmonics, TheHarmonics, TheStartRecord, TheNumRecords,
                       TheHarmonicCycles, TheHarmonicMode, TheAggregationPeriod,
                       true, null, TheI4Mode, null, Report);

            OnCheck(EventArgs.Empty);

            DataResult theUnbalanceSequenceResult = Formatter.FormatTrendHarmonic(File, TheCode, TheStartRecord, TheNumRecords, TheHarmonics, TheNumHarmonics,
                       TheHarmonicMode, TheAggregationPeriod, TheI4Mode,
                       false, false, result.Data.YData, result.RatedValue);

            return theUnbalanceSequenceResult;
        }

        /// <summary>
        /// Reads raw waveform samples for a run of records. Continuous files return them in one
        /// request. Otherwise the records are fetched one at a time and regrouped so that each
        /// channel's records sit next to each other.
        /// </summary>
        private DataResult GetWaveformResult(QuantityUUID TheCode, CSVDetails TheDetails, Action<int> Report)
        {
            bool IsContinuous = File.IsContinuous();
            int TheNumSamplesPerCycle = File.GetNumSamplesPerCycle();
            int TheNumWavesPerRecord = File.NumWavesPerRecord();
            // The number of samples in one record for one channel: samples per cycle times waves
            // per record, for example 128 × 10 = 1280.
            int TheNumSamplesPerRecord = TheNumSamplesPerCycle * TheNumWavesPerRecord;
            int TheStartRecord = TheDetails.Configuration.GetStartRecord();
            int TheNumRecords = TheDetails.Configuration.GetNumRecord();
            // SRSS and FRFS are read from the configuration as they are and handed to the
            // formatter.
            int TheSRSS = TheDetails.Configuration.GetSRSS();
            int TheFRFS = TheDetails.Configuration.GetFRFS();
            I4Mode TheI4Mode = TheDetails.GetI4Mode(TheCode);

            if (TheCode.TabType != TabType.WAVEFORM)
            {
                throw new ArgumentException("The tab type is incorrect.");
            }

            float[] y;
            float ratedValue;

            // For continuous files, one request covers every record, and its rated value is used.
            if (IsContinuous)
            {
                DataRequestResult result = File.GetWaveData(TheCode, TheStartRecord, TheNumRecords, TheI4Mode, null, Report);

                y = result.Data.YData;
                ratedValue = result.RatedValue;
            }
            else
            {
                // On this branch ratedValue stays 0, because each single-record request's rated
                // value is not read.
                float[] array = null;
                int num = 0;
                y = null;
                ratedValue = 0;

                for (int i = 0; i < TheNumRecords; i++)
                {
                    // Each single-record request gets an empty progress callback. Progress is
                    // reported once per record below instead.
                    array = File.GetWaveData(TheCode, TheStartRecord + i, 1, TheI4Mode, null, (int _) => { }).Data.YData;

                    // The first record sets the layout. num is the number of per-record blocks in
                    // a reply, treated as the channel count, and y holds every record for every
                    // block.
                    if (y == null)
                    {
                        num = array.Length / TheNumSamplesPerRecord;
                        y = new float[array.Length * TheNumRecords];
                    }

                    for (int j = 0; j < num; j++)
                    {
                        // Block j of record i goes to offset SamplesPerRecord × (NumRecords × j +
                        // i). For example, with 1280 samples, 3 records and 2 channels, channel 1
                        // of record 2 starts at 1280 × (3 + 2) = 6400. The result is
                        // channel-major.
                        Array.Copy(array, TheNumSamplesPerRecord * j, y, TheNumSamplesPerRecord * (TheNumRecords * j + i), TheNumSamplesPerRecord);
                    }

                    ProgressHelper.ReportProgress(i, TheNumRecords, Report);
                }
            }

            OnCheck(EventArgs.Empty);

            return Formatter.FormatWaveform(File, TheCode, TheStartRecord, TheNumRecords, TheSRSS, TheFRFS, TheI4Mode, true, y, ratedValue);
        }

        /// <summary>
        /// Reads one harmonic value per channel for each record, plus its angle when the harmonic
        /// number is above 0. The output is laid out channel-major: index NumRecords × channel +
        /// record.
        /// </summary>
        private DataResult GetWaveformHarmonicResult(QuantityUUID TheCode, CSVDetails TheDetails, double TheHarmonicNumber, out DataResult TheAnglesResult, Action<int> Report)
        {
            bool IsContinuous = File.IsContinuous();
            int TheNumSamplesPerCycle = File.GetNumSamplesPerCycle();
            int TheNumWavesPerRecord = File.NumWavesPerRecord();
            int TheNumVCh = File.GetNumVChan();
            int TheNumICh = File.GetNumIChan();
            int TheStartRecord = TheDetails.Configuration.GetStartRecord();
            int TheNumRecords = TheDetails.Configuration.GetNumRecord();
            int TheNumHarmCycles = TheDetails.Configuration.GetNumHarmCycles();
            bool TheAnglesRelative = TheDetails.Configuration.AreAnglesRelative();
            I4Mode TheI4Mode = TheDetails.GetI4Mode(TheCode);

            if (TheCode.TabType != TabType.WAVEFORM)
            {
                throw new ArgumentException("The tab type is incorrect.");
            }

            if (TheCode.Qualifier != QUALIFIER.HARMONICS)
            {
                throw new ArgumentException("The qualifier is incorrect.");
            }

            // Only the relative-angle setting is accepted; any other value throws.
            if (TheAnglesRelative == false)
            {
                throw new NotImplementedException("The code for non-relative angles is not yet written.");
            }

            // Stays null unless angles are collected, and the caller checks for null before adding
            // angle columns.
            TheAnglesResult = null;
            
            int TheNumChannels;

            // The channel count comes from the quantity: voltage channels for VOLTAGE, current
            // channels for CURRENT. Any other quantity throws.
            switch (TheCode.Quantity)
            {
                case QUANTITY.VOLTAGE:
                    TheNumChannels = TheNumVCh;
                    break;
                case QUANTITY.CURRENT:
                    TheNumChannels = TheNumICh;
                    break;
                default:
                    throw new NotSupportedException("The quantity '" + TheCode.Quantity + "' is not supported.");
            }

            float[] array2 = null;
            float[] y = new float[TheNumChannels * TheNumRecords];
            float ratedValue_copy = 0;
            float[] array2_2 = null;
            
            // Angles are collected only for harmonic numbers above 0. With 0, array2_2 stays null
            // and no angles result is produced.
            if (TheHarmonicNumber > 0)
            {
                array2_2 = new float[TheNumChannels * TheNumRecords];
            }

            for (int i = 0; i < TheNumRecords; i++)
            {
                // The request is positioned in waves: record StartRecord + i begins at wave
                // NumWavesPerRecord × (StartRecord + i). The harmonic number is passed as both the
                // lower and upper bound.
                DataRequestResult result = File.GetWaveHarmonicsData(TheCode, TheNumWavesPerRecord * (TheStartRecord + i),
                               TheNumHarmCycles, TheHarmonicNumber, TheHarmonicNumber,
                               true, true, TheI4Mode, null, (int _) => { });

                array2 = result.Data.YData;
                
                // The reply is divided into equal blocks, one per channel. Only the first value of
                // each block is copied.
                int num2 = array2.Length / TheNumChannels;

                for (int j = 0; j < TheNumChannels; j++)
                {
                    // The value goes to NumRecords × j + i. For example, with 4 records, channel 2
                    // of record 1 lands at index 9.
                    Array.Copy(array2, num2 * j, y, TheNumRecords * j + i, 1);
                }

                if (array2_2 != null)
                {
                    // Angles are read from the file right after each record's request and placed
                    // with the same channel-major indexing as the magnitudes.
                    float[] array5 = File.GetHarmAngles();
                    int num5 = array5.Length / TheNumChannels;

                    for (int l = 0; l < TheNumChannels; l++)
                    {
                        Array.Copy(array5, num5 * l, array2_2, TheNumRecords * l + i, 1);
                    }
                }

                ProgressHelper.ReportProgress(i, TheNumRecords, Report);
            }

            OnCheck(EventArgs.Empty);

            DataResult TheResult = Formatter.FormatWaveformHarmonic(File, TheCode, TheStartRecord, TheNumRecords, TheHarmonicNumber, TheI4Mode, false, true, y, ratedValue_copy);

            if (array2_2 != null)
            {
                TheAnglesResult = Formatter.FormatWaveformHarmonic(File, TheCode, TheStartRecord, TheNumRecords, TheHarmonicNumber, TheI4Mode, true, true, array2_2, ratedValue_copy);
            }

            return TheResult;
        }

        /// <summary>
        /// Reads one stored event's samples from a TSQ file and formats the range from the
        /// configured start sample through the end sample.
        /// </summary>
        private DataResult GetEventResult(QuantityUUID TheCode, CSVDetails TheDetails, Action<int> Report)
        {
            TSQFile TheTSQFile = (TSQFile)File;
            int TheStartSample = TheDetails.Configuration.GetEventStartSample();
            int EndSample = TheDetails.Configuration.GetEventFinishSample();
            int EventNumber = TheDetails.Configuration.GetEventNum();
            EventType EventType = EventTypeHelper.TabTypeToEventType(TheCode.TabType);
            // The configured event number counts from 1, but the record and data lookups use index
            // EventNumber − 1.
            EventRecord EventRecord = TheTSQFile.GetEventRecord(EventType, EventNumber - 1);

            if (TheCode.TabType != TabType.VOLTAGE_SPIKE && TheCode.TabType != TabType.CURRENT_INRUSH && TheCode.TabType != TabType.VOLTAGE_UO)
            {
                throw new ArgumentException("The tab type is incorrect.");
            }

            double[] TheSamplePeriods;

            // The second qualifier chooses which sample-time table is used, RMS or waveform. Its
            // length also sets the default end sample. Any other qualifier throws.
            if (TheCode.SecondQualifier == SECOND_QUALIFIER.RMS)
            {
                TheSamplePeriods = EventRecord.GetRMSSampleTimes();
            }
            else if (TheCode.SecondQualifier == SECOND_QUALIFIER.WAVE)
            {
                TheSamplePeriods = EventRecord.GetWaveformSampleTimes();
            }
            else
            {
                throw new NotSupportedException("The qualifier '" + TheCode.SecondQualifier + "' is not supported.");
            }

            DataRequestResult result = File.GetWaveData(TheCode, EventNumber - 1, I4Mode.Default, null, Report);

            // A negative end sample means "through the last sample". For example, with start 10,
            // end −1 and 500 sample times, the end becomes 499 and 490 samples are formatted.
            if (EndSample < 0)
            {
                EndSample = TheSamplePeriods.Length - 1;
            }

            OnCheck(EventArgs.Empty);

            return Formatter.FormatEvent(File, TheCode, EventRecord, null, TheStartSample, EndSample - TheStartSample + 1, false,
                        result.Data.YData, result.RatedValue);
        }

        /// <summary>
        /// Same range rules as GetEventResult, but the event comes from the continuous-waveform
        /// event lists held in the details, and the data comes from the event record itself rather
        /// than from the file.
        /// </summary>
        private DataResult GetCWEventResult(QuantityUUID TheCode, CSVDetails TheDetails, Action<int> Report)
        {
            int TheStartSample = TheDetails.Configuration.GetEventStartSample();
            int EndSample = TheDetails.Configuration.GetEventFinishSample();
            int EventNumber = TheDetails.Configuration.GetEventNum();
            CWEventRecord[] Events = null;

            if (TheCode.TabType != TabType.CW_VOLTAGE_SPIKE && TheCode.TabType != TabType.CW_CURRENT_INRUSH && TheCode.TabType != TabType.CW_VOLTAGE_UO)
            {
                throw new ArgumentException("The tab type is incorrect.");
            }

            // Exactly one of these three branches runs, because the tab type was checked above.
            if (TheCode.TabType == TabType.CW_VOLTAGE_SPIKE)
            {
                Events = TheDetails.CWSpike.GetEvents();
            }

            if (TheCode.TabType == TabType.CW_CURRENT_INRUSH)
            {
                Events = TheDetails.CWInrush.GetEvents();
            }

            if (TheCode.TabType == TabType.CW_VOLTAGE_UO)
            {
                Events = TheDetails.CWSagSwell.GetEvents();
            }

            // Matches the configured event number directly, without the −1 used for TSQ events.
            // Array.Find returns null when nothing matches, and the next call would then throw.
            CWEventRecord Event = Array.Find(Events, Value => Value.GetEventNumber() == EventNumber);

            DataRequestResult result = Event.GetRequestResult(TheCode);

            if (EndSample < 0)
            {
                EndSample = Event.NumberOfSamples - 1;
            }

            OnCheck(EventArgs.Empty);

            return Formatter.FormatEvent(File, TheCode, Event, null, TheStartSample, EndSample - TheStartSample + 1, false,
                        result.Data.YData, result.RatedValue);
        }

        /// <summary>
        /// Wraps the chosen calculated event's Y data in a request result, so it can be formatted
        /// like fetched data. RatedValue is left at its default.
        /// </summary>
        private DataResult GetCalculatedEventResult(QuantityUUID TheCode, CSVDetails TheDetails, Action<int> Report)
        {
            int EventNumber = TheDetails.Configuration.GetEventNum();
            CalculatedEventsTab Tab = TheDetails.Calculated;

            if (TheCode.TabType != TabType.CALCULATED_EVENTS)
            {
                throw new ArgumentException("The tab type is incorrect.");
            }

            // Events are looked up by quantity on the calculated-events tab, then matched on their
            // Number.
            CalculatedEventRecord Event = Array.Find(Tab.GetEventRecords(TheCode.Quantity), Value => Value.Number == EventNumber);

            ResultData Data = new ResultData(Event.GetYData());

            DataRequestResult result = new DataRequestResult()
            {
                Code = TheCode,
                Data = Data
            };

            OnCheck(EventArgs.Empty);

            return Formatter.FormatCalculatedEvent(File, TheCode, Event, true, false, result.Data.YData, result.RatedValue);
        }

        /// <summary>
        /// Requests IEC 61000 data for a single harmonic or interharmonic number. GetResult passes
        /// 0, and the IEC harmonic path in SetResultsToTable passes each selected number in turn.
        /// </summary>
        private DataResult GetIECResult(QuantityUUID TheCode, CSVDetails TheDetails, double TheHINumber, Action<int> Report)
        {
            double[] TheTargetHarmonicNumbers = new double[] { TheHINumber };
            int IECMag = 5;
            int TheStartRecord = TheDetails.Configuration.GetStartRecord();
            int TheNumRecords = TheDetails.Configuration.GetNumRecord();

            if (TheCode.TabType != TabType.IEC_61000)
            {
                throw new ArgumentException("The tab type is incorrect.");
            }

            DataRequestResult result = File.GetIECData(TheCode, TheNumRecords, TheStartRecord, IECMag, TheTargetHarmonicNumbers, null, Report);

            OnCheck(EventArgs.Empty);

            return Formatter.FormatIEC(File, TheCode, TheStartRecord, TheNumRecords, TheTargetHarmonicNumbers, IECMag, false,
                        result.Data.YData, result.RatedValue);
        }

        /// <summary>
        /// Routes a code that needs no special handling to the matching Get…Result method, using
        /// its tab type. For trend codes, the qualifier then selects demand, cost or plain trend.
        /// Unknown tab types throw.
        /// </summary>
        private DataResult GetResult(QuantityUUID TheCode, CSVDetails TheDetails, Action<int> Report)
        {
            DataResult result;

            switch (TheCode.TabType)
            {
                case TabType.TREND:

                    if (TheCode.Qualifier == QUALIFIER.DEMAND)
                    {
                        result = GetTrendDemandResult(TheCode, TheDetails, Report);
                    }
                    else if (TheCode.Qualifier == QUALIFIER.COST)
                    {
                        result = GetTrendCostResult(TheCode, TheDetails, Report);
                    }
                    else
                    {
                        result = GetTrendResult(TheCode, TheDetails, Report);
                    }

                    break;
                case TabType.WAVEFORM:

                    result = GetWaveformResult(TheCode, TheDetails, Report);
                    break;
                case TabType.CURRENT_INRUSH:
                case TabType.VOLTAGE_SPIKE:
                case TabType.VOLTAGE_UO:

                    result = GetEventResult(TheCode, TheDetails, Report);
                    break;
                case TabType.CW_CURRENT_INRUSH:
                case TabType.CW_VOLTAGE_SPIKE:
                case TabType.CW_VOLTAGE_UO:

                    result = GetCWEventResult(TheCode, TheDetails, Report);
                    break;
                case TabType.CALCULATED_EVENTS:

                    result = GetCalculatedEventResult(TheCode, TheDetails, Report);
                    break;
                case TabType.IEC_61000:

                    result = GetIECResult(TheCode, TheDetails, 0, Report);
                    break;
                default:
                    throw new NotSupportedException("The tab type '" + TheCode.TabType + "' is not supported.");
            }

            return result;
        }

        #endregion Results

        #region Columns Producers

        /// <summary>
        /// Maps a tab type to the producer that turns its results into columns. The three event
        /// tabs share one producer, and so do the three continuous-waveform event tabs.
        /// </summary>
        private CSVProducer GetProducer(TabType TheTabType)
        {
            CSVProducer Producer;

            switch (TheTabType)
            {
                case TabType.TREND:

                    Producer = TrendProducer;
                    break;
                case TabType.WAVEFORM:

                    Producer = WaveformProducer;
                    break;
                case TabType.CURRENT_INRUSH:
                case TabType.VOLTAGE_SPIKE:
                case TabType.VOLTAGE_UO:

                    Producer = EventProducer;
                    break;
                case TabType.CW_CURRENT_INRUSH:
                case TabType.CW_VOLTAGE_SPIKE:
                case TabType.CW_VOLTAGE_UO:

                    Producer = CWEventProducer;
                    break;
                case TabType.CALCULATED_EVENTS:

                    Producer = CalculatedEventProducer;
                    break;
                case TabType.IEC_61000:

                    Producer = IECProducer;
                    break;
                default:
                    throw new NotSupportedException("The tab type '" + TheTabType + "' is not supported.");
            }

            return Producer;
        }

        /// <summary>
        /// Asks the code's producer for the extra region placed under the header. AddToTable uses
        /// only the first code for this.
        /// </summary>
        private CSVRegion GetRegionForOther(QuantityUUID TheCode, CSVDetails TheDetails)
        {
            return GetProducer(TheCode.TabType).GetRegionForOther(TheCode, TheDetails);
        }

        /// <summary>
        /// IsFirstResult reaches the producer as it is and is then cleared. Only the first result
        /// written in an export sees true, whichever path it came from.
        /// </summary>
        private CSVColumn[] GetColumnsForResult(DataResult TheResult, ref bool IsFirstResult, CSVDetails TheDetails)
        {
            QuantityUUID Code = TheResult.Code;
            CSVColumn[] TheColumns = GetProducer(Code.TabType).GetColumnsForResult(TheResult, IsFirstResult, TheDetails);

            IsFirstResult = false;

            return TheColumns;
        }

        #endregion Columns Producers

        #region Table Operations

        /// <summary>
        /// Writes the header rows at (TheX, TheY) and moves TheY past them. The rows are file name
        /// and serial number, then, only when a title or notes exist, a blank row, the title, and
        /// one row per line of the notes.
        /// </summary>
        private void SetCommonToTable(CSVTable TheTable, CSVDetails TheDetails, int TheX, ref int TheY)
        {
            CSVRegionMaker TheRegionMaker = new CSVRegionMaker();

            string TheTitle = TheDetails.Configuration.GetTitle();
            string TheNotes = TheDetails.Configuration.GetNotes();

            TheRegionMaker.AddRow(File.Filename);
            TheRegionMaker.AddRow(File.SerialNumber);

            if (!string.IsNullOrWhiteSpace(TheTitle) || !string.IsNullOrWhiteSpace(TheNotes))
            {
                TheRegionMaker.AddRow();

                if (!string.IsNullOrWhiteSpace(TheTitle))
                {
                    TheRegionMaker.AddRow(TheTitle);
                }

                if (!string.IsNullOrWhiteSpace(TheNotes))
                {
                    string[] TheLines = TheNotes.SplitIntoLines();

                    foreach (string Line in TheLines)
                    {
                        TheRegionMaker.AddRow(Line);
                    }
                }
            }

            // TheY advances by the region's height, so the next region starts directly below the
            // header.
            CSVRegion TheRegion = TheRegionMaker.GetRegion();
            TheTable.SetRegion(TheRegion, new Point(TheX, TheY));
            TheY += TheRegion.YLength;
        }

        /// <summary>
        /// Adds the producer's extra region only when it has at least one column and one row. When
        /// it does, one blank row is left above it.
        /// </summary>
        private void SetOtherToTable(CSVTable TheTable, QuantityUUID TheCode, CSVDetails TheDetails, int TheX, ref int TheY)
        {
            CSVRegion TheOtherRegion = GetRegionForOther(TheCode, TheDetails);

            if (TheOtherRegion.XLength > 0 && TheOtherRegion.YLength > 0)
            {
                ++TheY;
                TheTable.SetRegion(TheOtherRegion, new Point(TheX, TheY));
                TheY += TheOtherRegion.YLength;
            }
        }

        /// <summary>
        /// Each column takes the next X position on the shared row TheY, and TheX moves forward as
        /// it goes. Delayed columns reserve their cell the same way but are only recorded. So
        /// reordering them later can only move them among the cells they reserved.
        /// </summary>
        private void SetColumnsToTable(CSVTable TheTable, CSVColumn[] TheColumns, ref int TheX, int TheY, bool IsDelayed = false)
        {
            foreach (CSVColumn Column in TheColumns)
            {
                Point Location = new Point(TheX++, TheY);

                if (!IsDelayed)
                {
                    TheTable.SetColumn(Column, Location);
                }
                else
                {
                    DelayedColumns.Add(Column);
                    DelayedColumnsLocations.Add(Location);
                }
            }
        }

        /// <summary>
        /// Converts one result to columns through its producer and places them, delayed or not,
        /// from TheX onwards.
        /// </summary>
        private void SetResultToTable(CSVTable TheTable, DataResult TheResult, ref bool IsFirstResult, CSVDetails TheDetails, ref int TheX, int TheY, bool IsDelayed = false)
        {
            CSVColumn[] TheColumns = GetColumnsForResult(TheResult, ref IsFirstResult, TheDetails);

            SetColumnsToTable(TheTable, TheColumns, ref TheX, TheY, IsDelayed);
        }

        /// <summary>
        /// Adds every result column for one code. Some code kinds need more than one result or no
        /// result at all. Trend harmonic codes that are not unbalance sequence, and all waveform
        /// harmonic codes, add magnitude and angle columns as delayed columns and set the matching
        /// sort. IEC harmonic and interharmonic codes add one result per selected number.
        /// Event-list and calculated-table codes add no columns. Everything else falls through to
        /// GetResult.
        /// </summary>
        private void SetResultsToTable(CSVTable TheTable, QuantityUUID TheCode, CSVDetails TheDetails, ref int TheX, int TheY, ref bool IsFirstResult, Action<int> Report)
        {
            if (TheCode.TabType == TabType.TREND)
            {
                if (TheCode.Qualifier == QUALIFIER.HARMONICS)
                {
                    if (UnbalanceHelper.IsUnbalanceSequence(TheCode))
                    {
                        DataResult OtherResult = GetTrendUnbalanceSequenceResult(TheCode, TheDetails, Report);

                        SetResultToTable(TheTable, OtherResult, ref IsFirstResult, TheDetails, ref TheX, TheY);
                    }
                    else
                    {
                        DataResult result = GetTrendHarmonicResult(TheCode, TheDetails, out DataResult anglesResult, Report);

                        // Magnitudes and then angles are delayed, so the harmonic sort can
                        // interleave them before they are written.
                        SetResultToTable(TheTable, result, ref IsFirstResult, TheDetails, ref TheX, TheY, true);
                        SetResultToTable(TheTable, anglesResult, ref IsFirstResult, TheDetails, ref TheX, TheY, true);

                        SortDelayedColumns = CSVTrendProducer.SortColumnsForHarmonic;
                    }

                    return;
                }
            }
            else if (TheCode.TabType == TabType.WAVEFORM)
            {
                if (TheCode.Qualifier == QUALIFIER.HARMONICS)
                {
                    // One magnitude result, and possibly one angles result, per selected harmonic
                    // number. All of them share the delayed lists.
                    foreach (double TheHarmonicNumber in TheDetails.GetWaveformHarmonicNumbers())
                    {
                        DataResult result = GetWaveformHarmonicResult(TheCode, TheDetails, TheHarmonicNumber, out DataResult anglesResult, Report);

                        SetResultToTable(TheTable, result, ref IsFirstResult, TheDetails, ref TheX, TheY, true);
                        
                        if (anglesResult != null)
                        {
                            SetResultToTable(TheTable, anglesResult, ref IsFirstResult, TheDetails, ref TheX, TheY, true);
                        }
                    }

                    SortDelayedColumns = CSVWaveformProducer.SortColumnsForHarmonic;

                    return;
                }
            }
            else if (TheCode.TabType == TabType.CURRENT_INRUSH || TheCode.TabType == TabType.VOLTAGE_SPIKE || TheCode.TabType == TabType.VOLTAGE_UO
                            || TheCode.TabType == TabType.CW_CURRENT_INRUSH || TheCode.TabType == TabType.CW_VOLTAGE_SPIKE || TheCode.TabType == TabType.CW_VOLTAGE_UO)
            {
                // Event codes with the EVENTS quantity return without adding result columns.
                if (TheCode.Quantity == QUANTITY.EVENTS)
                {
                    return;
                }
            }
            else if (TheCode.TabType == TabType.CALCULATED_EVENTS)
            {
                // A calculated-events code with the TABLE qualifier returns without adding result
                // columns.
                if (TheCode.Qualifier == QUALIFIER.TABLE)
                {
                    return;
                }
            }
            else if (TheCode.TabType == TabType.IEC_61000)
            {
                if (TheCode.Quantity == QUANTITY.IEC_HARMONICS || TheCode.Quantity == QUANTITY.IEC_CURRENT_HARMONICS
                            || TheCode.Quantity == QUANTITY.IEC_INTERHARMONICS || TheCode.Quantity == QUANTITY.IEC_CURRENT_INTERHARMONICS)
                {
                    // The IEC numbers depend on the code and the file's IEC flag settings. Each
                    // number gets its own columns, written immediately.
                    foreach (double TheHINumber in TheDetails.GetIECHINumbers(TheCode, File.IECStorage.Get_IEC_FlagSettings()))
                    {
                        DataResult result = GetIECResult(TheCode, TheDetails, TheHINumber, Report);

                        SetResultToTable(TheTable, result, ref IsFirstResult, TheDetails, ref TheX, TheY);
                    }

                    return;
                }
            }

            DataResult result2 = GetResult(TheCode, TheDetails, Report);

            SetResultToTable(TheTable, result2, ref IsFirstResult, TheDetails, ref TheX, TheY);
        }

        /// <summary>
        /// When every code is aggregated, all codes are handled together in one request, which
        /// allows at most two codes. Otherwise each code is added in turn, moving right along the
        /// same row.
        /// </summary>
        private void SetCodesToTable(CSVTable TheTable, QuantityUUID[] TheCodes, CSVDetails TheDetails, ref int TheX, int TheY, ref bool IsFirstResult, Action<int> Report)
        {
            if (TheDetails.IsAllAggregated())
            {
                DataResult[] TheAnglesResults;

                DataResult[] results = GetAggregatedResults(TheCodes, TheDetails, out TheAnglesResults, Report);

                foreach (DataResult result in results)
                {
                    // Every magnitude result is placed before any angle result, all as delayed
                    // columns. The trend harmonic sort then fixes their final order.
                    SetResultToTable(TheTable, result, ref IsFirstResult, TheDetails, ref TheX, TheY, true);
                }

                foreach (DataResult result in TheAnglesResults)
                {
                    SetResultToTable(TheTable, result, ref IsFirstResult, TheDetails, ref TheX, TheY, true);
                }

                SortDelayedColumns = CSVTrendProducer.SortColumnsForHarmonic;

                return;
            }

            foreach (QuantityUUID Code in TheCodes)
            {
                SetResultsToTable(TheTable, Code, TheDetails, ref TheX, TheY, ref IsFirstResult, Report);
            }
        }

        /// <summary>
        /// Writes the delayed columns only after every code has been processed. The i-th sorted
        /// column goes to the i-th reserved location, in the order the locations were reserved.
        /// </summary>
        private void SetDelayedColumnsToTable(CSVTable TheTable)
        {
            if (DelayedColumns.Count > 0)
            {
                CSVColumn[] Columns = SortDelayedColumns(DelayedColumns.ToArray());

                for (int i = 0; i < Columns.Length; i++)
                {
                    TheTable.SetColumn(Columns[i], DelayedColumnsLocations[i]);
                }
            }
        }

        /// <summary>
        /// Raises Check with this adder as the sender. Nothing happens when there are no
        /// subscribers.
        /// </summary>
        protected virtual void OnCheck(EventArgs e)
        {
            Check?.Invoke(this, e);
        }

        /// <summary>
        /// Fills the table for one export: header, extra region, a blank row, then every code's
        /// columns starting at X = 0, and finally the delayed columns. Report receives progress
        /// from the data requests. The details must supply at least one code, because First()
        /// throws on an empty array.
        /// </summary>
        public void AddToTable(CSVTable TheTable, CSVDetails TheDetails, Action<int> Report)
        {
            QuantityUUID[] TheCodes = TheDetails.GetCodes();
            QuantityUUID TheCode = TheCodes.First();
            int TheX = 0;
            int TheY = 0;
            bool IsFirstResult = true;

            // Clears state left by an earlier export, so delayed columns from a previous call
            // cannot reach this table.
            SortDelayedColumns = null;
            DelayedColumns.Clear();
            DelayedColumnsLocations.Clear();

            SetCommonToTable(TheTable, TheDetails, TheX, ref TheY);
            SetOtherToTable(TheTable, TheCode, TheDetails, TheX, ref TheY);

            // Leaves one blank row between the header area and the data columns. Every column then
            // starts on this same row.
            ++TheY;

            SetCodesToTable(TheTable, TheCodes, TheDetails, ref TheX, TheY, ref IsFirstResult, Report);
            // Must run last, after every code has reserved its delayed cells and set the sort
            // function.
            SetDelayedColumnsToTable(TheTable);
        }

        #endregion Table Operations
    }
}
