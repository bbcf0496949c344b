/*
 * Shows recorded waveforms, or their harmonic spectra, for a left and a right measurement on one
 * graph. A selection change, a record move or a harmonic setting change starts asynchronous
 * requests to AppContext.File. Each result returns on the UI thread through FileRequestComplete to
 * ChangeYData. ChangeYData stores that side's samples, rebuilds the shared x axis with ChangeXData
 * or ChangeContinuousXData, and draws through UpdateGraph. Navigation converts the graph's visible
 * window (pesgo1.minTime/maxTime, in seconds from the first sample of a record) to and from global
 * sample numbers, where a sample number is record × samples-per-record + sample. Bubbles, data
 * boxes and delta-time states are kept per record, saved before a move and restored after each
 * draw.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using PowerView2.Framework;
using AppContext = PowerView2.Framework.AppContext;
using PowerView2.Constants;
using System.Drawing;
using System.Timers;
using Gigasoft.ProEssentials.Enums;
using PowerView2.Files.FileHelpers;
using PQProFramework.Helpers;
using PowerView2.Helpers;
using PowerView2.Extensions;
using PowerView2.States.Organizers;
using PQProFramework.Data.Info;

using PQProFramework.Extensions;

namespace PowerView2 {
    public class WaveTab : MyTab {
        /// <summary>
        /// X-axis values shared by every plotted subset. It holds one block per subset, each a copy
        /// of the same axis: seconds from the start record for waveforms, harmonic numbers or Hz
        /// for spectra.
        /// </summary>
        private double[] xdata;
        /// <summary>
        /// Holds the timeBetween value last passed to ChangeYData.
        /// </summary>
        private double interval;

        /// <summary>
        /// Set when the graph itself changes its x-axis scale and cleared by TrackBarValueChanged.
        /// While it is set, GoToRecord takes the start record from the graph and UpdateMINMAXTimes
        /// leaves the window alone.
        /// </summary>
        private bool FromGraph;
        /// <summary>
        /// True only while Prev or Next is running in scroll-by-sample mode. WantScrollBySample
        /// requires it, so any record change made outside that span is treated as scrolling by
        /// record.
        /// </summary>
        private bool FromButtons;

        /// <summary>
        /// Global sample numbers of the visible window before the last scroll-by-sample step,
        /// written by CalculateScrollBySampleRanges. GoToRecord reads the start value to find the
        /// previous graph record.
        /// </summary>
        private int ScrollBySamplePreviousStartSampleNumber;
        private int ScrollBySamplePreviousFinishSampleNumber;

        /// <summary>
        /// Global sample numbers of the window after the step: the previous window shifted by its
        /// own width, each end clamped to 0 .. total samples - 1.
        /// </summary>
        private int ScrollBySampleStartSampleNumber;
        private int ScrollBySampleFinishSampleNumber;

        /// <summary>
        /// Per-record annotation stores indexed by record number (m_ActiveRecordNum). Init sizes
        /// them to the record count, and SetSettings replaces them wholesale.
        /// </summary>
        DataBoxInfo[][] waveDataBoxes;
        BubbleInfo[][] waveBubbles;
        DeltaTimeOrganizerState[] DeltaTimeOrganizerStates;

        /// <summary>
        /// Tracks whether minHarm, maxHarm and xdata are currently in Hz. HertzCheckChanged uses it
        /// so each direction of conversion is applied only once.
        /// </summary>
        bool harmsInHz = false;

        public delegate void clickNext(Object sender, EventArgs e);
        /// <summary>
        /// Passes true to the base constructor and shows the CSV export control, which this tab
        /// enables or disables in MeasurementChanged.
        /// </summary>
        public WaveTab(string text, MainWindow parent, bool doSimplerLoad = false)
            : base(parent, true, doSimplerLoad) {
            this.Text = text;
            this.csv.Visible = true;
        }

        public override TabType GetTabType()
        {
            return TabType.WAVEFORM;
        }

        /// <summary>
        /// Sets up the combos and the seconds-based x axis, and hooks harmonic setting changes. It
        /// then picks the starting measurements and allocates one slot per record in each
        /// annotation store. The store sizes come from GetNumRecord and must stay in step with the
        /// record indices used by GoToRecord.
        /// </summary>
        protected override void Init() {
            rightCombo.Items.AddRange(new object[] { "Voltage", "Current", "L-L Voltage", "Voltage Harmonics", "Current Harmonics", "None" });
            leftCombo.Items.AddRange(new object[] { "Voltage", "Current", "L-L Voltage", "Voltage Harmonics", "Current Harmonics" });
            pesgo1.PeData.DateTimeMode = false;
            pesgo1.PeData.DateTimeMode = false;
            pesgo1.PeString.XAxisLabel = Properties.Resources.Seconds;
            pesgo1.harmChange += new MyGraph.HarmonicsChanged(pesgo1_harmChange);
            numLabel.Text = "Record #:";
            numLabel.Visible = true;
            // Continuous files show several records from a starting one, so the label names the
            // first record.
            if (AppContext.File.IsContinuous()) {
                numLabel.Text = "Start Record #:";
            }
            HarmonicsModifier = SECOND_QUALIFIER.MAGNITUDE;
            pesgo1.startTime = new DateTime(1986, 10, 10);
            // The real-record count goes to the graph, and the same count together with the
            // channel counts and total records goes to PostInit.
            pesgo1.numRecordsInFile = AppContext.File.GetNumberOfRealRecords();
            PostInit(AppContext.File.GetNumberOfRealRecords(), AppContext.File.GetNumVChan(), AppContext.File.GetNumIChan(), AppContext.File.GetNumRecord());
            // A simpler load leaves the right side on its last entry (None in the default item
            // list), so only one request is made.
            if (this.DoSimplerLoad)
            {
                leftCombo.SelectedIndex = 0;
                rightCombo.SelectedIndex = rightCombo.Items.Count - 1;
            }
            else
            {
                leftCombo.SelectedIndex = 0;
                // The right side starts on map index 1 unless that entry is a harmonic
                // measurement. In that case it falls back to the last entry so that the tab does
                // not start in harmonic mode.
                if (RightComboIndexMap.GetMeasurement(1).Qualifier != QUALIFIER.HARMONICS)
                {
                    rightCombo.SelectedIndex = 1;
                }
                else
                {
                    rightCombo.SelectedIndex = rightCombo.Items.Count - 1;
                }
            }
            waveDataBoxes = new DataBoxInfo[AppContext.File.GetNumRecord()][];
            waveBubbles = new BubbleInfo[AppContext.File.GetNumRecord()][];
            DeltaTimeOrganizerStates = new DeltaTimeOrganizerState[AppContext.File.GetNumRecord()];
            // When the file's interval is below 1, the x maximum is pinned to 1. The graph may
            // then ask for record start times through WantsStarts, which SetTimes answers.
            if (AppContext.File.GetInterval() < 1) {
                pesgo1.PeGrid.Configure.ManualMaxX = 1;
                pesgo1.WantsStarts += pesgo1_WantsStarts;
            }
        }

        /// <summary>
        /// Called after either combo changes. It first updates the enable state of delta time and
        /// CSV for the pair. It then re-requests data for the side that changed: waveform data over
        /// the crop range, or, for a harmonic measurement, the whole harmonic path through
        /// GetHarmonics.
        /// </summary>
        protected override void MeasurementChanged(bool rightSide)
        {
            UpdateHarmonicsModifier();
            bool isLHarm;
            bool isRHarm;
            bool isRTrans;
            // The enable flags are only updated once both sides have a measurement. Delta time
            // needs both sides in the time domain. CSV needs right = None, or both sides of the
            // same kind.
            if (LeftMeasurement != null && RightMeasurement != null)
            {
                isLHarm = LeftMeasurement.Qualifier == QUALIFIER.HARMONICS;
                isRHarm = RightMeasurement.Qualifier == QUALIFIER.HARMONICS;
                isRTrans = RightMeasurement.Quantity == QUANTITY.NONE;
                SetDeltaTimeEnabled(!isLHarm && !isRHarm);
                SetCSVEnabled(isRTrans || (isLHarm == isRHarm));
            }

            QuantityUUID measurement = rightSide ? RightMeasurement : LeftMeasurement;
            I4Mode i4Mode = rightSide ? this.rightI4Mode : this.leftI4Mode;

            if (measurement.Qualifier != QUALIFIER.HARMONICS) {

                int cropStartRecord, cropFinishRecord;
                CalculateCropValues(out cropStartRecord, out cropFinishRecord);
                // Example: a continuous file with an unbounded window gives crop 0..4. With
                // m_RecordsToShow = 3 the finish becomes 2 and three records are shown. With
                // m_RecordsToShow = 10 the finish stays 4 and m_RecordsToShow drops to 5.
                cropFinishRecord = Math.Min(cropFinishRecord, m_RecordsToShow - 1);

                if (AppContext.File.IsContinuous())
                {
                    // Continuous files request from the track-bar record (1-based, hence -1)
                    // through the crop finish. The crop start and count let the file return only
                    // the cropped part.
                    m_RecordsToShow = cropFinishRecord + 1;
                    int cropNumberOfRecords = cropFinishRecord - cropStartRecord + 1;
                    RequestData(measurement, this.tb.Value - 1, this.m_RecordsToShow, cropStartRecord, cropNumberOfRecords, i4Mode, rightSide);
                }
                else
                {
                    RequestData(measurement, this.tb.Value - 1, this.m_RecordsToShow, i4Mode, rightSide);
                }
            }

            else
            {
                GetHarmonics();
            }
        }

        /// <summary>
        /// Shows progress and queues an asynchronous waveform read. The completion delegate
        /// marshals to this control's thread with Invoke before FileRequestComplete touches any
        /// controls. Progress callbacks go straight to MainWindow.UpdateProgress.
        /// </summary>
        protected void RequestData(QuantityUUID quantity, int startRecord, int numRecords, int cropStartRecord, int cropNumberOfRecords, I4Mode i4Mode, bool rightSide)
        {
            MainWindow.StartProgress(false, false);
            AppContext.File.GetWaveDataAsync(quantity, startRecord, numRecords, cropStartRecord, cropNumberOfRecords, i4Mode, this, delegate(DataRequestResult result)
            {
                this.Invoke(new Action(() => this.FileRequestComplete(result, rightSide)));
            }, delegate(int progress) {
                MainWindow.UpdateProgress(progress);
            });
        }

        /// <summary>
        /// Non-cropped overload. Because the crop count is 0, ChangeYData later builds the x axis
        /// with ChangeXData rather than ChangeContinuousXData.
        /// </summary>
        protected void RequestData(QuantityUUID quantity, int startRecord, int numRecords, I4Mode i4Mode, bool rightSide)
        {
            this.RequestData(quantity, startRecord, numRecords, 0, 0, i4Mode, rightSide);
        }

        /// <summary>
        /// Same request pattern as RequestData, but for a harmonic spectrum. It starts at a cycle
        /// position that may be fractional and covers numHarmWave cycles.
        /// </summary>
        protected void RequestHarmonicsData(QuantityUUID quantity, double startCycle, int numHarmWave, double minHarm, double maxHarm, bool wantInterharmonics, bool showDC, I4Mode i4Mode, bool rightSide)
        {
            MainWindow.StartProgress(false, false);
            AppContext.File.GetWaveHarmonicsDataAsync(quantity, startCycle, numHarmWave, minHarm, maxHarm, wantInterharmonics, showDC, i4Mode, this, delegate(DataRequestResult result)
            {
                this.Invoke(new Action(() => this.FileRequestComplete(result, rightSide)));
            }, delegate(int progress) {
                MainWindow.UpdateProgress(progress);
            });
        }

        /// <summary>
        /// Shapes CSV export for the current view. A harmonic side adds a frequency column at the
        /// front and tags each harmonic column with the current modifier. Export covers only the
        /// current record, with every harmonic option switched on. In Hz mode the graph limits are
        /// converted back to harmonic numbers: for example, at 60 Hz a range of 120..3000 becomes
        /// 2..50.
        /// </summary>
        protected override void ModifyCSVDetails(ReportDetails TheDetails)
        {
            if (this.LeftMeasurement.Qualifier == QUALIFIER.HARMONICS || this.RightMeasurement.Qualifier == QUALIFIER.HARMONICS)
            {
                TheDetails.subs.Insert(0, new QuantityUUID("FRQ"));
            }
            foreach (QuantityUUID quantity in TheDetails.subs)
            {
                if (quantity.Qualifier == QUALIFIER.HARMONICS) {
                    quantity.SecondQualifier = this.HarmonicsModifier;
                }
            }
            TheDetails.StartRecord = this.tb.Value - 1;
            TheDetails.RecordAmount = 1;
            TheDetails.Interharmonics = true;
            TheDetails.Hz = hertz.Checked;
            TheDetails.Even = true;
            TheDetails.Odd = true;
            TheDetails.Angles = true;
            TheDetails.AnglesRelative = true;
            TheDetails.Cycles = pesgo1.numHarmWave;
            TheDetails.MinimumHarmonic = pesgo1.minHarm;
            TheDetails.MaximumHarmonic = pesgo1.maxHarm;

            if(TheDetails.Hz)
            {
                TheDetails.MinimumHarmonic = pesgo1.minHarm / TheDetails.Frequency;
                TheDetails.MaximumHarmonic = pesgo1.maxHarm / TheDetails.Frequency;
            }
        }
        
        /// <summary>
        /// Runs on the UI thread for every completed request, cancelled or not. The progress bar
        /// ends only when no further request for this tab is queued. A cancelled request restores
        /// the previous combo selection without drawing anything.
        /// </summary>
        private void FileRequestComplete(DataRequestResult result, bool right)
        {
            try
            {
                if (!AppContext.File.QueueContainsMoreRequestsForTab(this))
                {
                    MainWindow.EndProgress();
                }
                if (result is CancelledDataRequestResult)
                {
                    this.RevertToLastMeasurementSelection(right);
                    return;
                }
                // If the requestor still has requests queued (for example, the second side of a
                // left/right pair), MakeWait is called before the data is applied.
                if (AppContext.File.QueueContainsMoreRequestsForTab(result.Requestor))
                {
                    this.MakeWait();
                }
                SetAxisMinMaxes();
                // The end time is the last sample of the file's final record for continuous files,
                // and the last sample of the returned record otherwise. The last sample index is
                // samplesPerCycle × waves per record - 1; for example, 128 × 10 gives 1279.
                ChangeYData(right, result.Data.YData, result.RecordNum, AppContext.File.GetRecordSampleTime(result.RecordNum, 0).Time, AppContext.File.IsContinuous() ? AppContext.File.GetRecordSampleTime(AppContext.File.GetNumRecord() - 1, this.samplesPerCycle * AppContext.File.NumWavesPerRecord() - 1).Time : AppContext.File.GetRecordSampleTime(result.RecordNum, this.samplesPerCycle * AppContext.File.NumWavesPerRecord() - 1).Time, AppContext.File.GetInterval(), result.Unit, result.Unit4, result.CropStartRecord, result.CropNumberOfRecords);
                if (result.Code.Qualifier == QUALIFIER.HARMONICS)
                {
                    SetHarmAngles(AppContext.File.GetHarmAngles(), right);
                }
                // Trend configuration is released only after the last queued result for the
                // requestor, so intermediate results do not reconfigure the graph.
                if (!AppContext.File.QueueContainsMoreRequestsForTab(result.Requestor))
                {
                    pesgo1.DoNotSetTrendConfiguration = false;
                }
            }
            catch (Exception e)
            {
                Forms.ErrorForm.Show(e);
            }
        }

        /// <summary>
        /// Works on a copy, so the caller's measurement keeps its qualifiers. The lookup maps to AC
        /// every quantity except power, and every harmonic except non-magnitude ones. It also maps
        /// L-L voltage to voltage, because the file's min/max table is read for those keys.
        /// </summary>
        protected override void GetAxisMinMaxValues(QuantityUUID originalMeasurement, out double min, out double max)
        {
            QuantityUUID measurement = new QuantityUUID(originalMeasurement.Quantity, originalMeasurement.Qualifier, originalMeasurement.SecondQualifier);
            if (measurement.Qualifier != QUALIFIER.POWER &&
                 (measurement.Qualifier != QUALIFIER.HARMONICS
                 || measurement.SecondQualifier == SECOND_QUALIFIER.MAGNITUDE))
            {
                measurement.Qualifier = QUALIFIER.AC;
            }

            if (measurement.Quantity == QUANTITY.LL_VOLTAGE)
            {
                measurement.Quantity = QUANTITY.VOLTAGE;
            }

            AppContext.File.GetMinMaxes(measurement, out min, out max);
            // Raw waveforms get a symmetric range of twice the reported maximum. Transients then
            // square 20% of that value and start at zero. Example: max 120 gives -240..240, and
            // for a transient 0..(0.2 × 240)² = 0..2304.
            if (originalMeasurement.Qualifier != QUALIFIER.POWER && originalMeasurement.Qualifier != QUALIFIER.HARMONICS)
            {
                min = max * -2;
                max = max * 2;
            }

            if(originalMeasurement.Qualifier == QUALIFIER.TRANSIENT) {
                max = Math.Pow(max * .20, 2);
                min = 0;
            }
        }

        /// <summary>
        /// Issues every request for a harmonic view and does nothing when neither side is harmonic.
        /// An unset startHarmWave (-1) starts at the active record's first wave. A harmonic side
        /// asks for a spectrum. A non-harmonic partner asks for the raw records covering the same
        /// cycles, so both sides describe the same span.
        /// </summary>
        private void pesgo1_harmChange(Object sender, HarmonicsChangeArgs hc) {
            int numWavesPerRecord = AppContext.File.NumWavesPerRecord();
            int SamplesInHarm = AppContext.File.GetNumSamplesPerCycle();
            int truncated = SamplesInHarm * numWavesPerRecord;
            if (LeftMeasurement != null && RightMeasurement != null)
            {
                bool isLHarm = LeftMeasurement.Qualifier == QUALIFIER.HARMONICS;
                bool isRHarm = RightMeasurement.Qualifier == QUALIFIER.HARMONICS;
                if (isLHarm || isRHarm)
                {
                    if (this.pesgo1.startHarmWave == -1)
                    {
                        this.pesgo1.startHarmWave = this.m_ActiveRecordNum * hc.numWaveInRecord;
                    }
                    hc.startWave = this.pesgo1.startHarmWave;
                    int RecordAmount;
                    if (hc.numWave > 0 && AppContext.File.IsContinuous() && hc.startWave >= 0)
                    {
                        // Counts the records touched by the cycle span on a continuous file.
                        // Example: 10 waves per record, start 25, 10 waves: ceil(35/10) -
                        // floor(25/10) = 4 - 2 = 2 records. In every other case, one record is
                        // read.
                        RecordAmount = (int)Math.Ceiling((hc.startWave + hc.numWave) / hc.numWaveInRecord) - (int)Math.Floor(hc.startWave / hc.numWaveInRecord);
                    }
                    else
                    {
                        RecordAmount = 1;
                    }

                    double minHarm = this.pesgo1.minHarm;
                    double maxHarm = this.pesgo1.maxHarm;
                    double freq = Math.Round(this.m_Freq);
                    // In Hz mode the limits become harmonic numbers, rounding the frequency first.
                    // The upper limit is capped at half the samples per cycle (integer division),
                    // which is the highest harmonic one cycle of samples can resolve.
                    if (this.hertz.Checked)
                    {
                        minHarm = this.pesgo1.minHarm / freq;
                        maxHarm = this.pesgo1.maxHarm / freq;
                        if (maxHarm > samplesPerCycle / 2)
                        {
                            maxHarm = samplesPerCycle / 2;
                        }
                    }

                    minHarm = 0;

                    // Converts the start cycle to the record that holds it. Example: 128 samples
                    // per cycle and 10 waves per record make 1280 samples per record; start 25
                    // gives sample 3200 and record 2.
                    int startRecordNumber = (int)Math.Round(SamplesInHarm * hc.startWave) / truncated;
                    // Both harmonic: two spectra. One harmonic: its spectrum plus raw samples for
                    // the other side, which are skipped when the right side is None.
                    if (isLHarm && isRHarm)
                    {
                        this.RequestHarmonicsData(this.LeftMeasurement, hc.startWave, hc.numWave, minHarm, maxHarm, this.pesgo1.wantInterharmonics, this.pesgo1.dcHarm, this.leftI4Mode, false);
                        this.RequestHarmonicsData(this.RightMeasurement, hc.startWave, hc.numWave, minHarm, maxHarm, this.pesgo1.wantInterharmonics, this.pesgo1.dcHarm, this.rightI4Mode, true);
                    }
                    else
                    {
                        if (isRHarm)
                        {
                            this.RequestData(this.LeftMeasurement, startRecordNumber, RecordAmount, this.leftI4Mode, false);
                            this.RequestHarmonicsData(this.RightMeasurement, hc.startWave, hc.numWave, minHarm, maxHarm, this.pesgo1.wantInterharmonics, this.pesgo1.dcHarm, this.rightI4Mode, true);
                        }
                        else if (isLHarm)
                        {
                            this.RequestHarmonicsData(this.LeftMeasurement, hc.startWave, hc.numWave, minHarm, maxHarm, this.pesgo1.wantInterharmonics, this.pesgo1.dcHarm, this.leftI4Mode, false);
                            if (this.RightMeasurement.Quantity != QUANTITY.NONE)
                            {
                                this.RequestData(this.RightMeasurement, startRecordNumber, RecordAmount, this.rightI4Mode, true);
                            }
                        }
                    }
                }
            }
        }

        private void fun_Click(object sender, EventArgs e) {
            MessageBox.Show("% Fundamental and % RMS options are only available with 1 cycle harmonics.");
        }

        /// <summary>
        /// Replays the harmonic path with the graph's current cycle count and start.
        /// </summary>
        protected override void GetHarmonics() {
            pesgo1_harmChange(pesgo1, new HarmonicsChangeArgs(pesgo1.numHarmWave, pesgo1.startHarmWave, AppContext.File.NumWavesPerRecord()));
        }

        /// <summary>
        /// Answers the graph's request for record start times with day offsets and the last
        /// record's frequency.
        /// </summary>
        private void pesgo1_WantsStarts(Object sender, EventArgs e) {
            SetTimes(AppContext.File.GetRecordTimesAsDaysOffsets(), AppContext.File.GetFrequency(AppContext.File.GetNumRecord() - 1));
        }

        public void SetTimes(double[] times, double lastRecFreq) {
            pesgo1.times = times;
            pesgo1.lastRecordFrequency = lastRecFreq;
        }

        /// <summary>
        /// Marks the next reload as graph-driven. On continuous files it adopts the graph's visible
        /// record count and refreshes only when the graph window starts at record 0.
        /// </summary>
        private void pesgo1_XAxisScaleChanged(Object sender, XAxisChangedArgs xa)
        {
            FromGraph = true;
            if (AppContext.File.IsContinuous())
            {
                m_RecordsToShow = xa.records;
                if (xa.startRecord == 0) {
                    RefreshData();
                }
            }
        }

        /// <summary>
        /// Counts records from TheStartRecordNumber, up to the file end, until the time from its
        /// first sample to a record's last sample reaches TheFinalTime seconds. Example: contiguous
        /// 0.2 s records and 0.5 s give about 0.2, 0.4, then 0.6, so the result is 3; callers
        /// subtract 1 to get offset 2. A start past the file end returns 0, which callers clamp to
        /// 0.
        /// </summary>
        private int CalculateRecordsRequired(int TheStartRecordNumber, double TheFinalTime)
        {
            FileBase TheFile = AppContext.File;

            int SamplesPerRecord = TheFile.GetSamplesPerRecord();
            int NumberOfRecords = TheFile.GetNumRecord();

            int RecordNumber;
            DateTime StartTime = TheFile.GetRecordSampleTime(TheStartRecordNumber, 0).Time;

            int iteration = 0;
            TimeSpan TimeDifference = new TimeSpan();
            do
            {
                RecordNumber = TheStartRecordNumber + iteration;
                if(RecordNumber < NumberOfRecords)
                {
                    DateTime FinalTime = TheFile.GetRecordSampleTime(RecordNumber, SamplesPerRecord - 1).Time;
                    iteration++;
                    TimeDifference = FinalTime - StartTime;
                }
            } while (RecordNumber < NumberOfRecords && TimeDifference.TotalSeconds < TheFinalTime);

            return iteration;
        }

        /// <summary>
        /// Returns record offsets from the active record for the window edges. An unbounded window
        /// (infinite min or max time) gives a default of five records for continuous files and one
        /// otherwise. Otherwise each edge maps to the offset of the record that contains its time.
        /// </summary>
        private void CalculateCropValues(out int CropStartRecord, out int CropFinishRecord)
        {
            int ActiveRecordNumber = this.tb.Value - 1;

            if (Double.IsNegativeInfinity(pesgo1.minTime) || Double.IsPositiveInfinity(pesgo1.maxTime))
            {
                int numberOfCropRecordsForContinuous;
                if (AppContext.File.IsContinuous())
                {
                    numberOfCropRecordsForContinuous = 5;
                }
                else
                {
                    numberOfCropRecordsForContinuous = 1;
                }
                CropStartRecord = 0; CropFinishRecord = numberOfCropRecordsForContinuous - 1;
            }
            else
            {
                CropStartRecord = Math.Max(CalculateRecordsRequired(ActiveRecordNumber, pesgo1.minTime) - 1, 0);
                CropFinishRecord = Math.Max(CalculateRecordsRequired(ActiveRecordNumber, pesgo1.maxTime) - 1, 0);
            }
        }

        /// <summary>
        /// Picks up to three neighbouring records around the one that SearchForCeiling finds for
        /// the time. Each is clamped into the allowed range, and duplicates are then dropped in
        /// order. Example: range 3..4 and ceiling 5 give 4, 5, 6, then 4, 4, 4, then [4].
        /// </summary>
        private int[] GetRecordNumbers(int TheMinimumRecordNumber, int TheMaximumRecordNumber, DateTime TheSampleTime)
        {
            DateTime[] RecordTimes = AppContext.File.RecordTimes.Select(Time => Time.Time).ToArray();
            int Ceiling = SearchHelper.SearchForCeiling(RecordTimes, TheSampleTime);
            int[] RecordNumbers = new int[] { Ceiling - 1, Ceiling, Ceiling+1 };
            for (int i = 0; i < RecordNumbers.Length; i++)
            {
                if (RecordNumbers[i] < TheMinimumRecordNumber)
                {
                    RecordNumbers[i] = TheMinimumRecordNumber;
                }
                if (RecordNumbers[i] > TheMaximumRecordNumber)
                {
                    RecordNumbers[i] = TheMaximumRecordNumber;
                }
            }
            RecordNumbers = RecordNumbers.PreservedDistinct().ToArray();

            return RecordNumbers;
        }

        /// <summary>
        /// Concatenates the sample times of the candidate records and reports the global sample
        /// number of the first record's sample 0. The candidates are consecutive and ascending, so
        /// an index into the result plus that first number is a global sample number. If no record
        /// is in range, the first number stays int.MinValue.
        /// </summary>
        private DateTime[] GetSampleTimes(int TheMinimumRecordNumber, int TheMaximumRecordNumber, DateTime TheSampleTime, out int TheFirstSampleNumber)
        {
            FileBase TheFile = AppContext.File;

            int SamplesPerRecord = TheFile.GetSamplesPerRecord();
            int[] RecordNumbers = GetRecordNumbers(TheMinimumRecordNumber, TheMaximumRecordNumber, TheSampleTime);
            bool IsFirstRecord = true;

            List<DateTime> SampleTimes = new List<DateTime>();
            TheFirstSampleNumber = int.MinValue;

            foreach (int RecordNumber in RecordNumbers)
            {
                if (TheMinimumRecordNumber <= RecordNumber && RecordNumber <= TheMaximumRecordNumber)
                {
                    if (IsFirstRecord)
                    {
                        TheFirstSampleNumber = CombineToSampleNumber(RecordNumber, 0);
                        IsFirstRecord = false;
                    }
                    for (int SampleCount = 0; SampleCount < SamplesPerRecord; SampleCount++)
                    {
                        DateTime SampleTime = TheFile.GetRecordSampleTime(RecordNumber, SampleCount).Time;
                        SampleTimes.Add(SampleTime);
                    }
                }
            }

            return SampleTimes.ToArray();
        }

        /// <summary>
        /// Finds the sample nearest to the time within the few records around it, as a global
        /// sample number.
        /// </summary>
        private int ConvertSampleTimeToSampleNumber(int TheMinimumRecordNumber, int TheMaximumRecordNumber, DateTime TheSampleTime)
        {
            int FirstSampleNumber;

            DateTime[] SampleTimes = GetSampleTimes(TheMinimumRecordNumber, TheMaximumRecordNumber, TheSampleTime, out FirstSampleNumber);
            
            int SearchResult = FirstSampleNumber + SearchHelper.SearchForNearest(SampleTimes, TheSampleTime);
            return SearchResult;
        }

        /// <summary>
        /// Splits a global sample number into record and in-record sample. Example: 1280 samples
        /// per record and sample 3000 give record 2, sample 440.
        /// </summary>
        private DateTime ConvertSampleNumberToSampleTime(int TheSampleNumber)
        {
            FileBase TheFile = AppContext.File;
            int SamplesPerRecord = TheFile.GetSamplesPerRecord();
            int RecordNumber = TheSampleNumber / SamplesPerRecord;
            int RecordSampleNumber = TheSampleNumber % SamplesPerRecord;

            return TheFile.GetRecordSampleTime(RecordNumber, RecordSampleNumber).Time;
        }

        /// <summary>
        /// Inverse of the split in ConvertSampleNumberToSampleTime: record 2, sample 440 with 1280
        /// per record gives 3000.
        /// </summary>
        private int CombineToSampleNumber(int TheRecordNumber, int TheRecordSampleNumber)
        {
            FileBase TheFile = AppContext.File;
            int SamplesPerRecord = TheFile.GetSamplesPerRecord();
            return (SamplesPerRecord * TheRecordNumber) + TheRecordSampleNumber;
        }

        /// <summary>
        /// Scrolling by record is the default whenever the scroll group is disabled or the move did
        /// not come from Prev/Next.
        /// </summary>
        private bool WantScrollByRecord()
        {
            return (!ScrollTypeGroupBox.Enabled || !FromButtons || ScrollByRecordRadioButton.Checked);
        }

        private bool WantScrollBySample()
        {
            return (ScrollTypeGroupBox.Enabled && FromButtons && ScrollBySampleRadioButton.Checked);
        }

        /// <summary>
        /// Moves the visible window by whole window widths in sample units. It first maps the
        /// window edges to sample numbers searched only within the graph's previous records.
        /// Example: previous window 1000..1499 is 500 samples wide, so a multiplier of +1 gives
        /// 1500..1999. Both ends are clamped to 0 and to the last sample of the file. It throws
        /// unless scrolling by sample with a bounded window.
        /// </summary>
        private void CalculateScrollBySampleRanges(int TheMultiplier, int TheGraphPreviousRecordNumber, int TheGraphPreviousRecordAmount)
        {
            FileBase TheFile = AppContext.File;
            int RecordNumber = TheFile.GetNumRecord();
            int MaximumSampleNumber = TheFile.GetSamplesPerRecord() * RecordNumber;

            if (!WantScrollBySample())
            {
                throw new InvalidOperationException(String.Format("This method is only valid for '{0}'.", ScrollBySampleRadioButton.Text));
            }

            if (Double.IsNegativeInfinity(pesgo1.minTime) || Double.IsPositiveInfinity(pesgo1.maxTime))
            {
                throw new InvalidOperationException(String.Format("This method is not there is no previous minimum/maximum times."));
            }

            // minTime and maxTime are seconds relative to the first sample of the record the graph
            // started on.
            DateTime recordTime = TheFile.GetRecordSampleTime(TheGraphPreviousRecordNumber, 0).Time;
            DateTime ScrollByPreviousStartSampleTime = recordTime.AddSecondsHighResolution(pesgo1.minTime);
            ScrollBySamplePreviousStartSampleNumber = ConvertSampleTimeToSampleNumber(TheGraphPreviousRecordNumber, TheGraphPreviousRecordNumber + TheGraphPreviousRecordAmount - 1, ScrollByPreviousStartSampleTime);
            DateTime ScrollBySamplePreviousFinishSampleTime = recordTime.AddSecondsHighResolution(pesgo1.maxTime);
            ScrollBySamplePreviousFinishSampleNumber = ConvertSampleTimeToSampleNumber(TheGraphPreviousRecordNumber, TheGraphPreviousRecordNumber + TheGraphPreviousRecordAmount - 1, ScrollBySamplePreviousFinishSampleTime);

            int ScrollByAmount = ((ScrollBySamplePreviousFinishSampleNumber - ScrollBySamplePreviousStartSampleNumber) + 1) * TheMultiplier;
            ScrollBySampleStartSampleNumber = ScrollBySamplePreviousStartSampleNumber + ScrollByAmount;
            if (ScrollBySampleStartSampleNumber < 0)
            {
                ScrollBySampleStartSampleNumber = 0;
            }
            if (ScrollBySampleStartSampleNumber > MaximumSampleNumber - 1)
            {
                ScrollBySampleStartSampleNumber = MaximumSampleNumber - 1;
            }
            ScrollBySampleFinishSampleNumber = ScrollBySamplePreviousFinishSampleNumber + ScrollByAmount;
            if (ScrollBySampleFinishSampleNumber < 0)
            {
                ScrollBySampleFinishSampleNumber = 0;
            }
            if (ScrollBySampleFinishSampleNumber > MaximumSampleNumber - 1)
            {
                ScrollBySampleFinishSampleNumber = MaximumSampleNumber - 1;
            }
        }

        /// <summary>
        /// Re-expresses the window in seconds from the new record's first sample after a button or
        /// track-bar move. It is skipped for graph-driven moves and for unbounded windows.
        /// </summary>
        private void UpdateMINMAXTimes(int TheRecordNumber, int TheGraphPreviousRecordNumber, int TheGraphRecordNumber)
        {
            FileBase TheFile = AppContext.File;
            int SamplesPerRecord = TheFile.GetSamplesPerRecord();
            if (!FromGraph && !Double.IsNegativeInfinity(pesgo1.minTime) && !Double.IsPositiveInfinity(pesgo1.maxTime))
            {
                // By record: each edge keeps its sample position inside its record. The start
                // moves to the new graph record, and the finish moves to the last record shown.
                // The locals here shadow the fields of the same name, so the stored
                // scroll-by-sample state is left unchanged.
                if (WantScrollByRecord())
                {
                    DateTime recordTime = TheFile.GetRecordSampleTime(TheGraphPreviousRecordNumber, 0).Time;
                    DateTime ScrollByPreviousStartSampleTime = recordTime.AddSecondsHighResolution(pesgo1.minTime);
                    int ScrollBySamplePreviousStartSampleNumber = ConvertSampleTimeToSampleNumber(TheGraphPreviousRecordNumber, TheGraphPreviousRecordNumber + m_RecordsToShow - 1, ScrollByPreviousStartSampleTime);
                    int ScrollByPreviousStartSampleRecordNumber = ScrollBySamplePreviousStartSampleNumber / SamplesPerRecord;
                    int ScrollByPreviousSampleStartSampleNumber = ScrollBySamplePreviousStartSampleNumber % SamplesPerRecord;
                    DateTime ScrollByPreviousFinishSampleTime = recordTime.AddSecondsHighResolution(pesgo1.maxTime);
                    int ScrollBySamplePreviousFinishSampleNumber = ConvertSampleTimeToSampleNumber(TheGraphPreviousRecordNumber, TheGraphPreviousRecordNumber + m_RecordsToShow - 1, ScrollByPreviousFinishSampleTime);
                    int ScrollByPreviousFinishSampleRecordNumber = ScrollBySamplePreviousFinishSampleNumber / SamplesPerRecord;
                    int ScrollByPreviousSampleFinishSampleNumber = ScrollBySamplePreviousFinishSampleNumber % SamplesPerRecord;

                    recordTime = TheFile.GetRecordSampleTime(TheRecordNumber, 0).Time;

                    ScrollByPreviousStartSampleRecordNumber = TheGraphRecordNumber;
                    ScrollBySamplePreviousStartSampleNumber = CombineToSampleNumber(ScrollByPreviousStartSampleRecordNumber, ScrollByPreviousSampleStartSampleNumber);
                    ScrollByPreviousStartSampleTime = ConvertSampleNumberToSampleTime(ScrollBySamplePreviousStartSampleNumber);
                    pesgo1.minTime = ScrollByPreviousStartSampleTime.Subtract(recordTime).TotalSeconds;

                    ScrollByPreviousFinishSampleRecordNumber = TheGraphRecordNumber + m_RecordsToShow - 1;
                    ScrollBySamplePreviousFinishSampleNumber = CombineToSampleNumber(ScrollByPreviousFinishSampleRecordNumber, ScrollByPreviousSampleFinishSampleNumber);
                    ScrollByPreviousFinishSampleTime = ConvertSampleNumberToSampleTime(ScrollBySamplePreviousFinishSampleNumber);
                    pesgo1.maxTime = ScrollByPreviousFinishSampleTime.Subtract(recordTime).TotalSeconds;
                }
                // By sample: the window comes straight from the sample numbers that
                // CalculateScrollBySampleRanges stored.
                if (WantScrollBySample())
                {
                    DateTime recordTime = TheFile.GetRecordSampleTime(TheRecordNumber, 0).Time;
                    DateTime ScrollByPreviousStartSampleTime = ConvertSampleNumberToSampleTime(ScrollBySampleStartSampleNumber);
                    pesgo1.minTime = ScrollByPreviousStartSampleTime.Subtract(recordTime).TotalSeconds;
                    DateTime ScrollByPreviousFinishSampleTime = ConvertSampleNumberToSampleTime(ScrollBySampleFinishSampleNumber);
                    pesgo1.maxTime = ScrollByPreviousFinishSampleTime.Subtract(recordTime).TotalSeconds;
                }
            }
        }

        protected override void TrackBarValueChanged()
        {
            // A track-bar move is never graph-driven, so FromGraph is cleared before the base
            // handler runs.
            FromGraph = false;
            base.TrackBarValueChanged();
        }

        protected override void HarmonicsModifierChanged() {
            pesgo1_harmChange(pesgo1, new HarmonicsChangeArgs(pesgo1.numHarmWave, pesgo1.startHarmWave, AppContext.File.NumWavesPerRecord()));
        }

        /// <summary>
        /// Switches the harmonic axis between harmonic numbers and Hz using the rounded frequency.
        /// It converts xdata, the limits and any zoom. Example: at 59.97 Hz the factor is 60, so
        /// harmonic 5 becomes 300 Hz. The bar offset stays 0.4% of the range in harmonic units.
        /// Screen annotations are removed first because their x positions are in the old unit.
        /// </summary>
        protected override void HertzCheckChanged() {
            RemoveAllBubblesAndDataboxesOnScreen();
            UpdateFrequency(tb.Value - 1);
            double freq = Math.Round(m_Freq);
            if (hertz.Checked) {
                pesgo1.PeString.XAxisLabel = "Hz";
                pesgo1.barOffset = (float)(pesgo1.maxHarm - pesgo1.minHarm) * .004f * (float)freq;
                
                for (int i = 0; i < xdata.Length; i++) {
                    xdata[i] = xdata[i] * freq;
                }
                // First switch to Hz: existing limits are scaled. If no maximum is set yet, the
                // limits are taken from the ends of xdata, which is already in Hz.
                if (pesgo1.maxHarm > 0 && !harmsInHz) {
                    pesgo1.minHarm = pesgo1.minHarm * (double)freq;
                    pesgo1.maxHarm = pesgo1.maxHarm * (double)freq;
                    harmsInHz = true;
                } else if(!harmsInHz) {
                    pesgo1.minHarm = xdata[0];
                    pesgo1.maxHarm = xdata.Last();
                    harmsInHz = true;
                }
                if (pesgo1.PeGrid.Zoom.Mode) {
                    pesgo1.PeGrid.Zoom.MinX *= freq;
                    pesgo1.PeGrid.Zoom.MaxX *= freq;
                }
            } else {
                if (harmsInHz) {
                    pesgo1.PeString.XAxisLabel = "Harmonic Number";
                    for (int i = 0; i < xdata.Length; i++) {
                        xdata[i] = xdata[i] / freq;
                    }
                    pesgo1.maxHarm = pesgo1.maxHarm / freq;
                    pesgo1.minHarm = pesgo1.minHarm / freq;
                    pesgo1.barOffset = (float)(pesgo1.maxHarm - pesgo1.minHarm) * .004f;
                    if (pesgo1.PeGrid.Zoom.Mode) {
                        pesgo1.PeGrid.Zoom.MinX /= freq;
                        pesgo1.PeGrid.Zoom.MaxX /= freq;
                    }
                    harmsInHz = false;
                }
            }
            pesgo1.SetXAxisPrecision();
            pesgo1.changeXData(xdata);
        }

        /// <summary>
        /// Stores the on-screen annotations under the active record. Data boxes are kept only for
        /// waveform views. Bubbles and delta-time state are stored every time.
        /// </summary>
        protected void SaveCurrentRecordBubblesAndDataBoxes() {
            waveBubbles[m_ActiveRecordNum] = GetBubbles();
            if (this.LeftMeasurement.Qualifier != QUALIFIER.HARMONICS && this.RightMeasurement.Qualifier != QUALIFIER.HARMONICS) {
                waveDataBoxes[m_ActiveRecordNum] = GetDataBoxes();
            }
            DeltaTimeOrganizerStates[m_ActiveRecordNum] = GetDeltaTimeOrganizerState();
        }

        /// <summary>
        /// Restores whatever the active record has stored, skipping empty slots, then repaints.
        /// </summary>
        protected void SetCurrentRecordBubblesAndDataBoxes() {
            if (waveDataBoxes[m_ActiveRecordNum] != null)
                SetDataBoxes(waveDataBoxes[m_ActiveRecordNum].ToArray());
            if (waveBubbles[m_ActiveRecordNum] != null)
                SetBubbles(waveBubbles[m_ActiveRecordNum]);
            if(DeltaTimeOrganizerStates[m_ActiveRecordNum] != null)
                SetDeltaTimeOrganizerState(DeltaTimeOrganizerStates[m_ActiveRecordNum]);
            pesgo1.Invalidate();
        }

        /// <summary>
        /// Scrolling by record defers to the base class. Scrolling by sample first finds the record
        /// offsets that hold the current window's edges. Example: active record 10 with edges in
        /// offsets 2 and 4 passes record 12 and an amount of 3. It then shifts one window width
        /// back.
        /// </summary>
        protected override void Prev(bool singleStep)
        {
            if (ScrollByRecordRadioButton.Checked)
            {
                base.Prev(singleStep);
            }
            if(ScrollBySampleRadioButton.Checked)
            {
                FromButtons = true;
                int GraphPreviousRecordNumber = 0;
                int GraphPreviousRecordAmount = 1;
                if (!Double.IsNegativeInfinity(pesgo1.minTime) && !Double.IsPositiveInfinity(pesgo1.maxTime))
                {
                    GraphPreviousRecordNumber = Math.Max(CalculateRecordsRequired(m_ActiveRecordNum, pesgo1.minTime ) - 1, 0 );
                    GraphPreviousRecordAmount = Math.Max(CalculateRecordsRequired(m_ActiveRecordNum, pesgo1.maxTime) - 1, 0) - GraphPreviousRecordNumber + 1;
                }
                CalculateScrollBySampleRanges(-1, m_ActiveRecordNum + GraphPreviousRecordNumber, GraphPreviousRecordAmount);
                if (singleStep)
                {
                    m_IsPlaying = false;
                    IsPlayingChanged(m_IsPlaying);
                }
                // TrackBarValueChanged is called while FromButtons is still true, so
                // WantScrollBySample holds during any reload it causes. FromButtons is cleared
                // afterwards.
                if (ScrollBySampleStartSampleNumber >= 0)
                {
                    this.TrackBarValueChanged();
                }
                else
                {
                    m_IsPlaying = false;
                    IsPlayingChanged(m_IsPlaying);
                }
                FromButtons = false;
            }
        }

        /// <summary>
        /// Mirror of Prev, stepping one window width forward. Playback stops when the new finish
        /// would pass the file's last sample.
        /// </summary>
        protected override void Next(bool singleStep)
        {
            FileBase TheFile = AppContext.File;
            int RecordNumber = TheFile.GetNumRecord();
            int MaximumSampleNumber = TheFile.GetSamplesPerRecord() * RecordNumber;

            if (ScrollByRecordRadioButton.Checked)
            {
                base.Next(singleStep);
            }
            if (ScrollBySampleRadioButton.Checked)
            {
                FromButtons = true;
                int GraphPreviousRecordNumber = 0;
                int GraphPreviousRecordAmount = 1;
                if (!Double.IsNegativeInfinity(pesgo1.minTime) && !Double.IsPositiveInfinity(pesgo1.maxTime))
                {
                    GraphPreviousRecordNumber = Math.Max(CalculateRecordsRequired(m_ActiveRecordNum, pesgo1.minTime) - 1, 0);
                    GraphPreviousRecordAmount = Math.Max(CalculateRecordsRequired(m_ActiveRecordNum, pesgo1.maxTime) - 1, 0) - GraphPreviousRecordNumber + 1;
                }
                CalculateScrollBySampleRanges(+1, m_ActiveRecordNum + GraphPreviousRecordNumber, GraphPreviousRecordAmount);
                if (singleStep)
                {
                    m_IsPlaying = false;
                    IsPlayingChanged(m_IsPlaying);
                }
                if (ScrollBySampleFinishSampleNumber <= MaximumSampleNumber - 1)
                {
                    this.TrackBarValueChanged();
                }
                else
                {
                    m_IsPlaying = false;
                    IsPlayingChanged(m_IsPlaying);
                }
                FromButtons = false;
            }            
        }

        /// <summary>
        /// Moves to recordNumber. It saves the old record's annotations, clears the screen and
        /// points the graph at the new record. Waveform views then work out which record the graph
        /// window starts on and request both sides. Harmonic views shift the cycle start by the
        /// record difference and rerun the harmonic path.
        /// </summary>
        protected override void GoToRecord(int recordNumber) {
            int previousRecordNumber = m_ActiveRecordNum;
            SaveCurrentRecordBubblesAndDataBoxes();
            RemoveAllBubblesAndDataboxesOnScreen();
            m_ActiveRecordNum = recordNumber;
            pesgo1.DoNotSetSubsetLabels = true;
            pesgo1.SetWaveformStartRecord(recordNumber);

            if (this.LeftMeasurement.Qualifier != QUALIFIER.HARMONICS && this.RightMeasurement.Qualifier != QUALIFIER.HARMONICS) {
                FileBase TheFile = AppContext.File;
                int SamplesPerRecord = TheFile.GetSamplesPerRecord();
                int RecordNumber = TheFile.GetNumRecord();
                int CropStartRecord;
                int CropFinishRecord;
                int GraphRecordNumber = 0;
                int GraphPreviousRecordNumber = 0;
                // A graph-driven move takes the start record from the graph and marks the previous
                // graph record as unknown (-1).
                if (FromGraph)
                {
                    GraphRecordNumber = pesgo1.GetStartRecordNumber();
                    GraphPreviousRecordNumber = -1;
                }
                else
                {
                    // By record: the window's record offset from the old record is applied to both
                    // the old and new positions.
                    if (WantScrollByRecord())
                    {
                        CropStartRecord = 0;
                        if (!Double.IsNegativeInfinity(pesgo1.minTime))
                        {
                            CropStartRecord = Math.Max(CalculateRecordsRequired(previousRecordNumber, pesgo1.minTime) - 1, 0);
                        }
                        GraphRecordNumber = recordNumber + CropStartRecord;
                        GraphPreviousRecordNumber = previousRecordNumber + CropStartRecord;
                    }
                    // By sample: the graph records come from the window start samples, and the old
                    // crop offset is kept. The active record is then recomputed. Example: previous
                    // start sample 15660 with 1280 per record is record 12, and passed record 10
                    // gives offset 2. A new start sample of 17000 is record 13, so the active
                    // record becomes 11.
                    if (WantScrollBySample())
                    {
                        GraphRecordNumber = (ScrollBySampleStartSampleNumber / SamplesPerRecord);
                        GraphPreviousRecordNumber = (ScrollBySamplePreviousStartSampleNumber / SamplesPerRecord);
                        previousRecordNumber = recordNumber;
                        CropStartRecord = GraphPreviousRecordNumber - previousRecordNumber;
                        recordNumber = GraphRecordNumber - CropStartRecord;
                        m_ActiveRecordNum = recordNumber;
                        SetTrackBarRecordNumber(recordNumber, false);
                        pesgo1.SetWaveformStartRecord(recordNumber);
                    }
                }
                if (TheFile.IsContinuous())
                {
                    // Continuous files cannot show records past the end, so the count shrinks to
                    // the records left after the graph start.
                    m_RecordsToShow = Math.Min(this.m_RecordsToShow, RecordNumber - GraphRecordNumber);
                    UpdateMINMAXTimes(recordNumber, GraphPreviousRecordNumber, GraphRecordNumber);
                    CalculateCropValues(out CropStartRecord, out CropFinishRecord);
                    int cropNumberOfRecords = CropFinishRecord - CropStartRecord + 1;
                    RequestData(this.LeftMeasurement, recordNumber, this.m_RecordsToShow, CropStartRecord, cropNumberOfRecords, this.leftI4Mode, false);
                    RequestData(this.RightMeasurement, recordNumber, this.m_RecordsToShow, CropStartRecord, cropNumberOfRecords, this.rightI4Mode, true);
                }
                else
                {
                    m_RecordsToShow = 1;
                    UpdateMINMAXTimes(recordNumber, GraphPreviousRecordNumber, GraphRecordNumber);
                    RequestData(this.LeftMeasurement, recordNumber, this.m_RecordsToShow, this.leftI4Mode, false);
                    RequestData(this.RightMeasurement, recordNumber, this.m_RecordsToShow, this.rightI4Mode, true);
                }
            }
            else
            {
                // Keeps the cycle start's offset inside its record while moving by whole records.
                // Example: 1280 samples per record and start 25 waves give sample 3200 (record 2,
                // offset 640). A move of +1 gives 4480, which is 35 waves.
                int RecordChange = recordNumber - previousRecordNumber;
                int NumWaveInRecord = AppContext.File.NumWavesPerRecord();
                int SamplesInHarm = AppContext.File.GetNumSamplesPerCycle();
                int truncated = SamplesInHarm * NumWaveInRecord;

                int SampleNumber = (int)Math.Round(SamplesInHarm * this.pesgo1.startHarmWave);

                int UntruncatedRecordNumber =  SampleNumber / truncated;
                int UntruncatedRecordSampleNumber =  SampleNumber % truncated;
                int NewSampleNumber = truncated * (UntruncatedRecordNumber + RecordChange) + UntruncatedRecordSampleNumber;
                this.pesgo1.startHarmWave = (double)NewSampleNumber / (double)SamplesInHarm;

                this.pesgo1_harmChange(this.tb, new HarmonicsChangeArgs(this.pesgo1.numHarmWave, this.pesgo1.startHarmWave, NumWaveInRecord));
            }
            pesgo1.Invalidate();
        }
                                
        /// <summary>
        /// Packs left then right samples into one array with the matching subset labels, sets the
        /// axis label and units, and draws. It then restores the active record's annotations and
        /// marks the graph ready.
        /// </summary>
        private void UpdateGraph()
        {
            float[] allY = new float[xdata.Length];

            int allSLength = 0;
            if (rightSubsets != null && this.RightMeasurement.Quantity != QUANTITY.NONE) {
                allSLength = rightSubsets.Length;
            }
            // divider is the point count per subset, shared by both sides: xdata length over the
            // number of plotted subsets. A right side of None does not count.
            int divider = allY.Length / (allSLength + leftSubsets.Length);
            // If a side's data is not a multiple of divider, each of its subsets is treated as
            // divider + 1 points and the last point of each is dropped. Example: divider 1280 and
            // three right subsets of 1281 points copy 1280 values from offsets 0, 1281 and 2562.
            if (yRData.Length % divider > 0) {
                int rightCount = rightSubsets.Length;
                float[] newYR = new float[(divider) * rightCount];
                for (int i = 0; i < rightCount; i++) {
                    Array.Copy(yRData, (i * divider) + i, newYR, (i * divider), divider);
                }
                yRData = newYR;
            }
            if (yLData.Length % divider > 0) {
                int leftCount = leftSubsets.Length;
                float[] newYL = new float[(divider) * leftCount];
                for(int i=0; i < leftCount; i++) {
                    Array.Copy(yLData, (i * divider) + i, newYL, (i * divider), divider);
                }
                yLData = newYL;
            }

            Array.Copy(yLData, allY, yLData.Length);
            Array.Copy(yRData, 0, allY, yLData.Length, yRData.Length);

            string[] allSubsets;
            // Right labels are added only when the first one is set, so a cleared right side
            // contributes no legend entries.
            if (rightSubsets != null && rightSubsets.Length != 0 && rightSubsets[0] != null)
            {
                allSubsets = new string[leftSubsets.Length + rightSubsets.Length];
                Array.Copy(leftSubsets, allSubsets, leftSubsets.Length);
                Array.Copy(rightSubsets, 0, allSubsets, leftSubsets.Length, rightSubsets.Length);
            }
            else
            {
                allSubsets = new string[leftSubsets.Length];
                Array.Copy(leftSubsets, allSubsets, leftSubsets.Length);
            }

            if (this.LeftMeasurement.Qualifier == QUALIFIER.HARMONICS || this.RightMeasurement.Qualifier == QUALIFIER.HARMONICS) 
            {
                if (hertz.Checked)
                {
                    pesgo1.PeString.XAxisLabel = "Hz";
                }
                else
                {
                    pesgo1.PeString.XAxisLabel = "Harmonic Number";
                }
            }         
            else
            {
                pesgo1.PeString.XAxisLabel = "Seconds";
            }

            pesgo1.SetFreqInterval(this.m_Freq);

            // The harmonic display type is appended to the label once. The Contains checks stop it
            // from growing on every redraw.
            if(this.LeftMeasurement.Qualifier == QUALIFIER.HARMONICS) {
                if(mag.Checked && !this.LeftMeasurement.Text.Contains("Magnitudes")) {
                    this.LeftMeasurement.Text = this.LeftMeasurement.Text + " Magnitudes";
                } else if(fun.Checked && !this.LeftMeasurement.Text.Contains("Fundamental")) {
                    this.LeftMeasurement.Text = this.LeftMeasurement.Text + " % of Fundamental";
                } else if(rms.Checked && !this.LeftMeasurement.Text.Contains("RMS")) {
                    this.LeftMeasurement.Text = this.LeftMeasurement.Text + " % of RMS";
                }
            }
            if(this.RightMeasurement.Qualifier == QUALIFIER.HARMONICS) {
                if(mag.Checked && !this.RightMeasurement.Text.Contains("Magnitudes")) {
                    this.RightMeasurement.Text = this.RightMeasurement.Text + " Magnitudes";
                } else if(fun.Checked && !this.RightMeasurement.Text.Contains("Fundamental")) {
                    this.RightMeasurement.Text = this.RightMeasurement.Text + " % of Fundamental";
                } else if(rms.Checked && !this.RightMeasurement.Text.Contains("RMS")) {
                    this.RightMeasurement.Text = this.RightMeasurement.Text + " % of RMS";
                }
            }
            
            pesgo1.drawGraph(divider, allY, xdata, unitL, unit4L, unitR, unit4R, LeftMeasurement, RightMeasurement, allSubsets, GetRightSubsetsLength(), this.GetTabType(), -1);
            SetCurrentRecordBubblesAndDataBoxes();
            m_GraphIsReady = true;
        }

        public void SwitchToRecord(int RecordNumber)
        {
            this.SetTrackBarRecordNumber(RecordNumber, true);
        }

        public bool showDC() {
                return pesgo1.dcHarm;
        }

        /// <summary>
        /// Applies one side's result. It stores the samples, units and subset labels, and records
        /// the combo index as the last good choice. It then draws only when both sides are
        /// consistent and no reload is pending. At the end it updates which control groups are
        /// visible for waveform versus harmonic views, and always clears m_Wait.
        /// </summary>
        public void ChangeYData(bool right, float[] dataY, int StartRecord, DateTime date, DateTime endDate, double timeBetween, string unit, string unit4, int cropStartRecord, int cropNumberOfRecords) {
            pesgo1.SetTime(date, endDate, AppContext.File.NumWavesPerRecord(), this.samplesPerCycle, false, true);
            pesgo1.Shift = 0;
            interval = timeBetween;
            if (!prev.Visible) {
                play.Visible = true;
            }
            QuantityUUID measurement;
            I4Mode i4mode;
            if (!right) {
                measurement = this.LeftMeasurement;
                this.yLData = dataY;
                lastOKLeft = leftCombo.SelectedIndex;
                i4mode = this.leftI4Mode;
            } else {
                measurement = this.RightMeasurement;
                lastOKRight = rightCombo.SelectedIndex;
                this.yRData = dataY;
                i4mode = this.rightI4Mode;
            }
            string graphLabel = GraphHelper.GetGraphLabelWave(measurement);
            int numSubs;
            int self;
            string[] subsets = GraphHelper.GetSubsetsWave(measurement, numVChan, numIChan, m_ConnectionType, i4mode, I4Mode.IsComboBoxEnabled(AppContext.File, measurement), out numSubs, out self);
            pesgo1.setSubsL(right, numSubs, self, graphLabel);
            // The graph's x-scale listener is attached only for waveform views and detached once
            // either side is harmonic.
            if (this.LeftMeasurement.Qualifier != QUALIFIER.HARMONICS && this.RightMeasurement.Qualifier != QUALIFIER.HARMONICS && !pesgo1.hasListener()) {
                pesgo1.XAxisScaleChanged += new MyGraph.XAxisChangedHandler(pesgo1_XAxisScaleChanged);
            } else if (this.LeftMeasurement.Qualifier == QUALIFIER.HARMONICS || this.RightMeasurement.Qualifier == QUALIFIER.HARMONICS) {
                if (pesgo1.hasListener()) {
                    pesgo1.XAxisScaleChanged -= new MyGraph.XAxisChangedHandler(pesgo1_XAxisScaleChanged);
                }
            }
            if (!right) {
                this.leftSubsets = subsets;
                this.unitL = unit;
                this.unit4L = unit4;
            } else {
                this.rightSubsets = subsets;
                this.unitR = unit;
                this.unit4R = unit4;
            }
            // True when a right result arrives for None just after a harmonic right view. It
            // forces the re-request branch below once.
            bool preventInfinteLoop = right && rightWasHarm && this.RightMeasurement.Quantity == QUANTITY.NONE;
            leftWasHarm = false;
            rightWasHarm = false;
            if (rightSubsets != null && leftSubsets != null){
            // Because && binds tighter than ||, preventInfinteLoop alone triggers this branch.
            // Otherwise it runs when both sides are waveforms with different points per subset. It
            // re-requests the other side, and sets m_Wait so this half-updated pair is not drawn.
            if (!m_Wait &&
                    (this.RightMeasurement.Quantity != QUANTITY.NONE)
                    && rightSubsets != null
                    && (yLData.Length / leftSubsets.Length != yRData.Length / rightSubsets.Length)
                    && LeftMeasurement.Qualifier != QUALIFIER.HARMONICS
                    && !(this.RightMeasurement.Qualifier == QUALIFIER.HARMONICS) || preventInfinteLoop) {
                if (right) {
                    this.Type_Changed(leftCombo, EventArgs.Empty);
                } else {
                    this.Type_Changed(rightCombo, EventArgs.Empty);
                }
                m_Wait = true;
            }
            }
            if (!m_Wait) {
                UpdateFrequency(tb.Value - 1);
                // The x axis is rebuilt on a frequency change, for continuous files, for harmonic
                // views, or when xdata is missing or its length no longer matches the data.
                if(freqChange || AppContext.File.IsContinuous() || xdata == null || xdata.Length != this.yLData.Length + this.yRData.Length || leftCombo.Text.Contains("Harm") || rightCombo.Text.Contains("Harm"))
                {
                    if (AppContext.File.IsContinuous() && cropNumberOfRecords > 0 && RightMeasurement.Qualifier != QUALIFIER.HARMONICS && LeftMeasurement.Qualifier != QUALIFIER.HARMONICS)
                    {
                        ChangeContinuousXData(StartRecord, cropStartRecord, cropNumberOfRecords);
                    }
                    else
                    {
                        ChangeXData(StartRecord);
                    }
                }
                if (xdata != null) {
                    UpdateGraph();
                    pesgo1.SetTime(date, endDate, AppContext.File.NumWavesPerRecord(), this.samplesPerCycle, false, true);
                }
            }
            if (this.LeftMeasurement.Qualifier == QUALIFIER.HARMONICS || this.RightMeasurement.Qualifier == QUALIFIER.HARMONICS) {
                if (AppContext.File.IsContinuous()) {
                    this.ScrollTypeGroupBox.Enabled = false;
                    this.ScrollTypeGroupBox.Visible = this.ScrollTypeGroupBox.Enabled;
                }
                this.HarmonicTypeGroupBox.Visible = true;
                this.HarmonicUnitTypeGroupBox.Visible = true;
            } else {
                if (AppContext.File.IsContinuous()) {
                    this.ScrollTypeGroupBox.Enabled = true;
                    this.ScrollTypeGroupBox.Visible = this.ScrollTypeGroupBox.Enabled;
                }
                this.HarmonicTypeGroupBox.Visible = false;
                this.HarmonicUnitTypeGroupBox.Visible = false;
            }
            this.label.Visible = true;
            this.currentRec.Visible = true;
            this.m_Wait = false;
        }

        public void SetRightToNone()
        {
            rightSubsets = new string[0];
            this.yRData = new float[0];
            pesgo1.setSubsL(true, 0, 0, "");
        }

        /// <summary>
        /// Builds the axis for cropped continuous data in seconds from the first sample of
        /// StartRecord, not of the crop start. The axis therefore begins at the crop offset. For
        /// example, a crop start of 2 with 0.2 s records begins near 0.4 s. The loop writes
        /// CropNumberOfRecords × samples-per-record values, so the left data must hold that many
        /// points per subset.
        /// </summary>
        public void ChangeContinuousXData(int StartRecord, int CropStartRecord, int CropNumberOfRecords)
        {
            if (!this.m_Wait || freqChange || AppContext.File.IsContinuous()) {
                if (leftSubsets != null)
                {
                    if (this.RightMeasurement.Quantity == QUANTITY.NONE || rightSubsets != null)
                    {
                        double startDate = AppContext.File.GetRecordSampleTime(StartRecord, 0).Time.ToDaysOffset();
                        int countPerChan = yLData.Length / leftSubsets.Length;
                        xdata = new double[countPerChan];
                        int counter = 0;
                        for (int RecordNumber = StartRecord + CropStartRecord; RecordNumber < StartRecord + CropStartRecord + CropNumberOfRecords; RecordNumber++)
                        {
                            for (int SampleNumber = 0; SampleNumber < this.samplesPerCycle * AppContext.File.NumWavesPerRecord(); SampleNumber++)
                            {
                                xdata[counter] = (AppContext.File.GetRecordSampleTime(RecordNumber, SampleNumber).Time.ToDaysOffset() - startDate) * 24 * 60 * 60;
                                counter = counter + 1;
                            }
                        }
                        // The axis is repeated once per plotted subset because the graph takes one
                        // x value per y value.
                        if (this.RightMeasurement.Quantity != QUANTITY.NONE)
                        {
                            double[] temp = new double[xdata.Length * (leftSubsets.Length + rightSubsets.Length)];
                            for (int i = 0; i < leftSubsets.Length + rightSubsets.Length; i++)
                            {
                                Array.Copy(xdata, 0, temp, xdata.Length * i, xdata.Length);
                            }
                            xdata = temp;
                            temp = null;
                        }
                        else
                        {
                            double[] temp = new double[xdata.Length * leftSubsets.Length];
                            for (int i = 0; i < leftSubsets.Length; i++)
                            {
                                Array.Copy(xdata, 0, temp, xdata.Length * i, xdata.Length);
                            }
                            xdata = temp;
                            temp = null;
                        }
                        xLData = null;
                        xRData = null;
                        // The graph is told the sample offset of the crop. Example: 1280 samples
                        // per record with a crop start of 2 gives 2560.
                        pesgo1.Shift = this.samplesPerCycle * AppContext.File.NumWavesPerRecord() * CropStartRecord;
                    }
                }
            }
        }

        /// <summary>
        /// Builds the axis for uncropped data. For waveforms it uses seconds from StartRecord, over
        /// as many records as the points per subset cover; for example, 2560 points at 128 samples
        /// per cycle and 10 waves gives 2 records. For harmonic views it calls HarmonicAxisHelper,
        /// which may also rewrite the y arrays in the mixed case. The result is then tiled per
        /// subset.
        /// </summary>
        public void ChangeXData(int StartRecord) {
            int nominalFrequency = AppContext.File.GetNominalFrequency();
            if (!this.m_Wait || freqChange || AppContext.File.IsContinuous()) {
                if (leftSubsets != null) {
                    if (this.RightMeasurement.Quantity == QUANTITY.NONE || rightSubsets != null) {
                        int halfSampleCount = samplesPerCycle / 2;
                        int countPerChan = yLData.Length / leftSubsets.Length;
                        int countPerChanR;
                        if (this.RightMeasurement.Quantity != QUANTITY.NONE)
                        {
                            countPerChanR = yRData.Length / rightSubsets.Length;
                        }
                        if (this.RightMeasurement.Qualifier != QUALIFIER.HARMONICS && this.LeftMeasurement.Qualifier != QUALIFIER.HARMONICS) {
                            int numRecords = (int)Math.Round((double)countPerChan / this.samplesPerCycle / AppContext.File.NumWavesPerRecord());
                            xdata = new double[countPerChan];
                            int counter = 0;
                            double startDate = AppContext.File.GetRecordSampleTime(StartRecord, 0).Time.ToDaysOffset();
                            for (int RecordNumber = StartRecord; RecordNumber < StartRecord + numRecords; RecordNumber++) {
                                for (int SampleNumber = 0; SampleNumber < this.samplesPerCycle * AppContext.File.NumWavesPerRecord(); SampleNumber++) {
                                    xdata[counter] = (AppContext.File.GetRecordSampleTime(RecordNumber, SampleNumber).Time.ToDaysOffset() - startDate) * 24 * 60 * 60;
                                    counter = counter + 1;
                                }
                            }
                        } else if (LeftMeasurement.Qualifier == QUALIFIER.HARMONICS) {
                            // Values equal to -999 are removed from the harmonic side before its
                            // axis is computed.
                            yLData = yLData.Where((Y) => !(Y == -999)).ToArray();
                            countPerChan = yLData.Length / leftSubsets.Length;
                            if (RightMeasurement.Quantity == QUANTITY.NONE || this.RightMeasurement.Qualifier == QUALIFIER.HARMONICS) {
                                HarmonicAxisHelper.CalculateForSoloScenario(samplesPerCycle, nominalFrequency, yLData, leftSubsets.Length, pesgo1.numHarmWave, pesgo1.wantInterharmonics, this.hertz.Checked, out xdata);
                            } else {
                                HarmonicAxisHelper.CalculateForMixedScenario(samplesPerCycle, nominalFrequency, yLData, yRData, leftSubsets.Length, rightSubsets.Length, pesgo1.startHarmWave, pesgo1.numHarmWave, pesgo1.wantInterharmonics, hertz.Checked, out xdata, out yLData, out yRData);
                            }
                        } else if (RightMeasurement.Qualifier == QUALIFIER.HARMONICS) {
                            yRData = yRData.Where((Y) => !(Y == -999)).ToArray();
                            countPerChan = yRData.Length / rightSubsets.Length;
                            // The right-harmonic case passes the sides swapped, so the helper
                            // always gets the harmonic data first.
                            HarmonicAxisHelper.CalculateForMixedScenario(samplesPerCycle, nominalFrequency, yRData, yLData, rightSubsets.Length, leftSubsets.Length, pesgo1.startHarmWave, pesgo1.numHarmWave, pesgo1.wantInterharmonics, hertz.Checked, out xdata, out yRData, out yLData);
                        }
                        if (this.RightMeasurement.Quantity != QUANTITY.NONE) {
                            double[] temp = new double[xdata.Length * (leftSubsets.Length + rightSubsets.Length)];
                            for (int i = 0; i < leftSubsets.Length + rightSubsets.Length; i++) {
                                Array.Copy(xdata, 0, temp, xdata.Length * i, xdata.Length);
                            }
                            xdata = temp;
                            temp = null;
                        } else {
                            double[] temp = new double[xdata.Length * leftSubsets.Length];
                            for (int i = 0; i < leftSubsets.Length; i++) {
                                Array.Copy(xdata, 0, temp, xdata.Length * i, xdata.Length);
                            }
                            xdata = temp;
                            temp = null;
                        }
                        xRData = null;
                        xLData = null;
                    }
                }
            }
        }

        /// <summary>
        /// Tests for the same -999 value that ChangeXData filters out.
        /// </summary>
        private bool is999(float f)
        {
            return (f == -999);
        }

        /// <summary>
        /// Collects stored data boxes for records in the half-open range [startRecord, endRecord).
        /// GetWaveBubbles and GetWaveDeltaTimeOrganizerStates do the same for their stores.
        /// </summary>
        private List<DataBoxInfo[]> GetWaveDataBoxes(int startRecord, int endRecord) {
            List<DataBoxInfo[]> wave = new List<DataBoxInfo[]>();
            for (int i = startRecord; i < endRecord; i++) {
                wave.Add(this.waveDataBoxes[i]);
            }
            return wave;
        }

        private List<BubbleInfo[]> GetWaveBubbles(int startRecord, int endRecord) {
            List<BubbleInfo[]> wave = new List<BubbleInfo[]>();
            for (int i = startRecord; i < endRecord; i++) {
                wave.Add(this.waveBubbles[i]);
            }
            return wave;
        }

        private List<DeltaTimeOrganizerState> GetWaveDeltaTimeOrganizerStates(int startRecord, int endRecord)
        {
            List<DeltaTimeOrganizerState> wave = new List<DeltaTimeOrganizerState>();
            for (int i = startRecord; i < endRecord; i++)
            {
                wave.Add(this.DeltaTimeOrganizerStates[i]);
            }
            return wave;
        }

        /// <summary>
        /// Saves the active record's annotations first, so the snapshot includes what is on screen.
        /// Per-record data uses the half-open record range, and the harmonic and x-axis settings
        /// are stored alongside.
        /// </summary>
        public Settings.WaveTabSettings GetSettings(int startRecord, int endRecord) {
            SaveCurrentRecordBubblesAndDataBoxes();
            return new Settings.WaveTabSettings(this.Text, GetGraphTabSettings(startRecord, endRecord, pesgo1.PeGrid.Configure.ManualMinX, pesgo1.PeGrid.Configure.ManualMaxX, null, null) ,GetWaveDataBoxes(startRecord,endRecord), GetWaveBubbles(startRecord, endRecord), GetWaveDeltaTimeOrganizerStates(startRecord, endRecord), hertz.Checked, pesgo1.numHarmWave, pesgo1.startHarmWave, pesgo1.wantInterharmonics, pesgo1.minHarm, pesgo1.maxHarm, pesgo1.PeGrid.Configure.ManualMinX, pesgo1.PeGrid.Configure.ManualMaxX);
        }

        /// <summary>
        /// Restores a saved tab after the graph is ready: the record, the graph settings, the
        /// harmonic or x-axis range, then the per-record annotations. harmsInHz is synced to the
        /// checkbox so HertzCheckChanged does not convert the limits again. The limits are written
        /// again after the request is issued. The margin is 0.4% of the range on each side; for
        /// example, 0..50 shows -0.2..50.2. dcHarm is on when the minimum is zero.
        /// </summary>
        public void SetSettings(Settings.WaveTabSettings settings)
        {
            WaitForGraphToBeReady();
            this.Text = settings.TabName;
            this.m_ActiveRecordNum = settings.GraphTabSettings.SelectedRecord;
            this.SetTrackBarRecordNumber(settings.GraphTabSettings.SelectedRecord, false);
            this.pesgo1.SetWaveformStartRecord(settings.GraphTabSettings.SelectedRecord);
            SetGraphTabSettings(settings.GraphTabSettings);
            if (LeftMeasurement.Qualifier == QUALIFIER.HARMONICS || this.RightMeasurement.Qualifier == QUALIFIER.HARMONICS)
            {
                double harmX = (settings.MaxHarm - settings.MinHarm) * .004;
                this.hertz.Checked = settings.HertzChecked;
                this.harmsInHz = hertz.Checked;
                this.pesgo1.numHarmWave = settings.NumHarmWave;
                this.pesgo1.startHarmWave = settings.StartHarmWave;
                this.pesgo1.wantInterharmonics = settings.WantInterharmonics;
                this.pesgo1.minHarm = settings.MinHarm;
                this.pesgo1.maxHarm = settings.MaxHarm;
                this.pesgo1_harmChange(this.pesgo1, new HarmonicsChangeArgs(this.pesgo1.numHarmWave, this.pesgo1.startHarmWave, AppContext.File.NumWavesPerRecord()));
                this.pesgo1.PeGrid.Configure.ManualScaleControlX = ManualScaleControl.MinAndMax;

                this.pesgo1.minHarm = settings.MinHarm;
                this.pesgo1.maxHarm = settings.MaxHarm;
                this.pesgo1.dcHarm = settings.MinHarm == 0;
                this.pesgo1.PeGrid.Configure.ManualMinX = settings.MinHarm - harmX;
                this.pesgo1.PeGrid.Configure.ManualMaxX = settings.MaxHarm + harmX;
                this.pesgo1.ResetHarmXAxis();
            }
            else
            {
                pesgo1.SetXaxisMinMax(settings.MinX, settings.MaxX);
            }
            pesgo1.DoNotSetSubsetLabels = true;
            this.waveDataBoxes = settings.WaveDataBoxes.ToArray();
            this.waveBubbles = settings.WaveBubbles.ToArray();
            this.DeltaTimeOrganizerStates = settings.WaveDeltaTimeOrganizerStates.ToArray();
            SetCurrentRecordBubblesAndDataBoxes();
        }

        /// <summary>
        /// Applies saved settings to a file that may differ from the one they came from, so values
        /// are clamped to its size. Example: 128 samples per cycle, 1280 per record and 5 records
        /// give 50 waves. A start of 60 becomes 49, 10 waves become 1, and a maximum harmonic of
        /// 100 becomes 64. Per-record annotations are not copied.
        /// </summary>
        public void SetTemplate(Settings.WaveTabSettings settings)
        {
            FileBase TheFile = AppContext.File;
            int NumSamplesPerCycle = TheFile.GetNumSamplesPerCycle();
            int SamplesPerRecord = TheFile.GetSamplesPerRecord();
            int RecordNumber = TheFile.GetNumRecord();
            int WavesPerFile = SamplesPerRecord * RecordNumber / NumSamplesPerCycle;
            int HalfSampleCount = NumSamplesPerCycle / 2;
            int SelectedRecord = Math.Min(settings.GraphTabSettings.SelectedRecord, RecordNumber-1);
            
            this.WaitForGraphToBeReady();
            this.Text = settings.TabName;
            this.m_ActiveRecordNum = SelectedRecord;

            SetTrackBarRecordNumber(this.m_ActiveRecordNum, false);
            this.pesgo1.SetWaveformStartRecord(this.m_ActiveRecordNum);
            this.SetGraphTabTemplate(settings.GraphTabSettings);

            if (LeftMeasurement.Qualifier == QUALIFIER.HARMONICS || this.RightMeasurement.Qualifier == QUALIFIER.HARMONICS)
            {
                double harmsMin = settings.MinHarm;
                double harmsMax = Math.Min(settings.MaxHarm, HalfSampleCount);
                double startHarmWave = Math.Min(settings.StartHarmWave, (double)(WavesPerFile - 1));
                int combNumHarmWave = (int)Math.Min((double)settings.NumHarmWave, WavesPerFile - startHarmWave);
                double harmX = (harmsMax - harmsMin) * .004;
                this.hertz.Checked = settings.HertzChecked;
                this.harmsInHz = hertz.Checked;
                this.pesgo1.numHarmWave = combNumHarmWave;
                this.pesgo1.startHarmWave = startHarmWave;
                this.pesgo1.wantInterharmonics = settings.WantInterharmonics;
                this.pesgo1.minHarm = harmsMin;
                this.pesgo1.maxHarm = harmsMax;
                this.pesgo1_harmChange(this.pesgo1, new HarmonicsChangeArgs(combNumHarmWave, startHarmWave, TheFile.NumWavesPerRecord()));
                this.pesgo1.PeGrid.Configure.ManualScaleControlX = ManualScaleControl.MinAndMax;

                this.pesgo1.minHarm = harmsMin;
                this.pesgo1.maxHarm = harmsMax;
                this.pesgo1.dcHarm = harmsMin == 0;
                this.pesgo1.PeGrid.Configure.ManualMinX = harmsMin - harmX;
                this.pesgo1.PeGrid.Configure.ManualMaxX = harmsMax + harmX;
                this.pesgo1.ResetHarmXAxis();
            }
            pesgo1.DoNotSetSubsetLabels = true;
        }

        /// <summary>
        /// The window limits and the record and sample positions below come straight from the
        /// graph.
        /// </summary>
        public override DateTime getMinDate() {
            return this.pesgo1.startTime;
        }

        public override DateTime getMaxDate() {
            return this.pesgo1.endTime;
        }

        public override int GetStartRecordNumber() {
            return this.pesgo1.GetStartRecordNumber();
        }

        public override int GetFinishRecordNumber() {
            return this.pesgo1.GetFinishRecordNumber();
        }

        public override int GetStartRecordSampleNumber()
        {
            return this.pesgo1.GetStartRecordSampleNumber();
        }

        public override int GetFinishRecordSampleNumber()
        {
            return this.pesgo1.GetFinishRecordSampleNumber();
        }

        public void SetHarmAngles(float[] angles, bool right) {
            this.pesgo1.SetHarmAngles(angles, right);
        }

        /// <summary>
        /// The right list is the left list plus None, so the right side can be left empty while the
        /// left side cannot.
        /// </summary>
        public override void SetAvailableMeasurements()
        {
            LeftComboIndexMap = GetMap(AppContext.File);
            RightComboIndexMap = new MeasurementComboIndexMap(LeftComboIndexMap);
            RightComboIndexMap.AddMeasurement(CODE_SHORT_FORM.NONE);
            leftCombo.Items.Clear();
            leftCombo.Items.AddRange(LeftComboIndexMap.GetComboBoxItems());
            rightCombo.Items.Clear();
            rightCombo.Items.AddRange(RightComboIndexMap.GetComboBoxItems());
        }

        /// <summary>
        /// Flags both sides as wanting data and waits for the graph to finish drawing.
        /// </summary>
        public override void Renew()
        {
            MakeWantData(false);
            MakeWantData(true);
            WaitForGraphToBeReady();
        }

        /// <summary>
        /// Data boxes and bubbles are reset to empty arrays and delta-time states to null.
        /// SetCurrentRecordBubblesAndDataBoxes then applies the empty arrays and skips the null
        /// states.
        /// </summary>
        public override void DeleteSavedBubblesAndDataboxes()
        {
            base.DeleteSavedBubblesAndDataboxes();
            if (this.waveDataBoxes != null)
            {
                for (int i = 0; i < waveDataBoxes.Length; i++)
                {
                    waveDataBoxes[i] = new DataBoxInfo[0];
                }
            }
            if (this.waveBubbles != null)
            {
                for (int i = 0; i < waveBubbles.Length; i++)
                {
                    waveBubbles[i] = new BubbleInfo[0];
                }
            }
            if (this.DeltaTimeOrganizerStates != null)
            {
                for (int i = 0; i < DeltaTimeOrganizerStates.Length; i++)
                {
                    DeltaTimeOrganizerStates[i] = null;
                }
            }
        }

        public override string GetBMPLMessage() {
                return this.pesgo1.GetTimestampText();
        }


        /// <summary>
        /// tb.Value is the 1-based record number that the rest of the tab converts with -1.
        /// </summary>
        public override string GetBMPRMessage() {
            string quantity = "Record #";
            if (AppContext.File.IsContinuous()) {
                quantity = "Start Record #";
            }
            return this.Text + "          " + fileLabel.Text + "   " + quantity + tb.Value;
        }

        /// <summary>
        /// Hides the on-graph timestamp for the capture and refreshes so that the hidden state is
        /// painted. The bitmap messages carry that text instead.
        /// </summary>
        public override Bitmap GetBMP() {
            pesgo1.SetTimeStampVisible(false);
            this.Refresh();
            Bitmap bmp = base.GetBMP();
            pesgo1.SetTimeStampVisible(true);
            return bmp;
        }


        /// <summary>
        /// Builds the measurement list from the file's channels and connection. Voltage and voltage
        /// harmonics are always offered, and current and its harmonics only with current channels.
        /// Transients are offered only for continuous files. Instantaneous power needs both channel
        /// kinds and is left out for a non-continuous 3P3W file; the four-channel version needs at
        /// least four of each.
        /// </summary>
        public static MeasurementComboIndexMap GetMap(FileBase TheFile)
        {
            bool IsContinuous = TheFile.IsContinuous();
            int VoltageChannels = TheFile.GetNumVChan();
            int CurrentChannels = TheFile.GetNumIChan();
            ConnectionType TheConnection = TheFile.HeadersInfoBase.ConnectionType;
            MeasurementComboIndexMap TheMap = new MeasurementComboIndexMap(TabType.WAVEFORM);
            TheMap.AddMeasurement(CODE_SHORT_FORM.V);
            if (CurrentChannels > 0) TheMap.AddMeasurement(CODE_SHORT_FORM.I);
            TheMap.AddMeasurement(CODE_SHORT_FORM.VH);
            if (CurrentChannels > 0) TheMap.AddMeasurement(CODE_SHORT_FORM.IH);
            if (VLLHelper.HasVLL(VoltageChannels, TheConnection)) TheMap.AddMeasurement(CODE_SHORT_FORM.VLL);
            if (IsContinuous)
            {
                if (VoltageChannels > 0) TheMap.AddMeasurement(CODE_SHORT_FORM.VTRANSIENT);
                if (CurrentChannels > 0)TheMap.AddMeasurement(CODE_SHORT_FORM.ITRANSIENT);
            }
            if (IsContinuous || TheConnection != ConnectionType._3P3W)
            {
                if (VoltageChannels > 0 && CurrentChannels > 0) TheMap.AddMeasurement(CODE_SHORT_FORM.INSTPOWER);
                if (VoltageChannels >= 4 && CurrentChannels >= 4) TheMap.AddMeasurement(CODE_SHORT_FORM.INSTPOWER4);
            }
            return TheMap;
        }
    }
}
