/*
 * Dialog that lets the user choose the horizontal range of a waveform view and keeps three linked
 * views of each end in step: a date/time, a one-based record and sample-in-record pair, and a
 * cycle count between the two ends. Every edit is reduced to a zero-based global sample number
 * (samples per record × record + sample in record). That number is clamped by the Fix methods
 * against the bounds that SetRecordRange stores, then written back to every box by
 * SetStartSampleNumber or SetFinishSampleNumber. Times become sample numbers by gathering the
 * sample times of the record found in RecordTimes and its neighbours, then taking the nearest one.
 * SetSurveryTime must supply the file before SetOriginal or any other member that reads File or
 * RecordTimes, and callers read the chosen span back through the IXAxisSettings getters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PowerView2.Helpers;
using PowerView2.Interfaces;
using PQProFramework.Extensions;
using PQProFramework.Helpers;
using PowerView2.Framework;
using AppContext = PowerView2.Framework.AppContext;
using System.Windows.Forms;
using System.ComponentModel;
using PowerView2.Extensions;
using PowerView2.Controls.TextBoxes;

namespace PowerView2.Forms
{
    public partial class WaveformXAxisForm : PopupForm, IXAxisSettings
    {
        #region [ Properties ]

        private FileBase File;
        /// <summary>
        /// Time of each record as listed in File.RecordTimes, indexed by zero-based record number;
        /// filled by SetFile and searched when a time is mapped to a record.
        /// </summary>
        private DateTime[] RecordTimes;
        /// <summary>
        /// Display bounds rounded to milliseconds so they compare cleanly with the
        /// millisecond-precision masked date/time boxes; set only by SetRecordRange.
        /// </summary>
        private DateTime MinimumTime;
        private DateTime MaximumTime;
        /// <summary>
        /// Inclusive zero-based global sample bounds of the current record range, e.g. records 2..5
        /// with 256 samples per record give 512..1535.
        /// </summary>
        private int MinimumSampleNumber;
        private int MaximumSampleNumber;
        private int MinimumRecordNumber;
        private int MaximumRecordNumber;
        /// <summary>
        /// Bounds for a sample inside one record: always 0 and samples-per-record minus one.
        /// </summary>
        private int MinimumRecordSampleNumber;
        private int MaximumRecordSampleNumber;
        /// <summary>
        /// Text of a date/time box captured on Enter, so Validating can tell whether the user
        /// changed it.
        /// </summary>
        private string StartTextBackup;
        private string FinishTextBackup;

        /// <summary>
        /// Zero-based values, converted from the one-based numbers shown in the boxes.
        /// </summary>
        public int SelectedStartRecordNumber
        {
            get
            {
                return StartRecordNumberTextBox.getInt() - 1;
            }
        }

        public int SelectedStartRecordSampleNumber
        {
            get
            {
                return StartRecordSampleNumberTextBox.getInt() - 1;
            }
        }

        public int SelectedFinishRecordNumber
        {
            get
            {
                return FinishRecordNumberTextBox.getInt() - 1;
            }
        }

        public int SelectedFinishRecordSampleNumber
        {
            get
            {
                return FinishRecordSampleNumberTextBox.getInt() - 1;
            }
        }

        #endregion

        #region [ Constructors ]

        public WaveformXAxisForm()
        {
            InitializeComponent();
            // Runs after InitializeComponent because it configures the text boxes that call
            // creates.
            Initialize();
        }

        #endregion

        #region [ Methods ]

        private void Initialize()
        {
            // The cycles box gets different settings from the four record/sample boxes, which all
            // share the same pair.
            CyclesNumberTextBox.SetSettings(true, false);
            StartRecordNumberTextBox.SetSettings(false, false);
            StartRecordSampleNumberTextBox.SetSettings(false, false);
            FinishRecordNumberTextBox.SetSettings(false, false);
            FinishRecordSampleNumberTextBox.SetSettings(false, false);
        }

        /// <summary>
        /// Returns the record found by the ceiling search over RecordTimes plus the records either
        /// side, each clamped to the current record range, with duplicates removed in order. With
        /// MinimumRecordNumber 0 and a match at record 0, {-1, 0, 1} becomes {0, 0, 1} and then {0,
        /// 1}. The result is always consecutive and ascending, which GetSampleTimes relies on.
        /// </summary>
        private int[] GetRecordNumbers(DateTime TheSampleTime)
        {
            int record = RecordTimes.SearchForCeiling(TheSampleTime);
            int[] records = new int[] { record - 1, record, record + 1 };

            for (int i = 0; i < records.Length; i++)
            {
                if (records[i] < MinimumRecordNumber)
                {
                    records[i] = MinimumRecordNumber;
                }

                if (records[i] > MaximumRecordNumber)
                {
                    records[i] = MaximumRecordNumber;
                }
            }

            return records.PreservedDistinct().ToArray();
        }

        /// <summary>
        /// Rounds at millisecond granularity so computed times match what the masked date/time
        /// boxes can show and hold.
        /// </summary>
        private DateTime GetTruncatedSampleTime(DateTime TheSampleTime)
        {
            return TheSampleTime.RoundToTicks(TimeSpan.TicksPerMillisecond);
        }

        /// <summary>
        /// Concatenates the times of every sample in the records from GetRecordNumbers, in record
        /// order. TheFirstSampleNumber is the global number of sample 0 of the first record, so an
        /// index into the returned array plus that number gives a global sample number. It stays
        /// int.MinValue if no record passes the range check.
        /// </summary>
        private DateTime[] GetSampleTimes(DateTime TheSampleTime, out int TheFirstSampleNumber)
        {
            int numRecordSamples = File.GetSamplesPerRecord();
            int[] recordNumbers = GetRecordNumbers(TheSampleTime);

            bool first = true;
            DateTime sampleTime;
            List<DateTime> sampleTimes = new List<DateTime>();

            TheFirstSampleNumber = int.MinValue;

            foreach (int recordNumber in recordNumbers)
            {
                if (MinimumRecordNumber <= recordNumber && recordNumber <= MaximumRecordNumber)
                {
                    if (first)
                    {
                        TheFirstSampleNumber = CombineToSampleNumber(recordNumber, 0);
                        first = false;
                    }

                    for (int j = 0; j < numRecordSamples; j++)
                    {
                        sampleTime = File.GetRecordSampleTime(recordNumber, j).Time;
                        sampleTimes.Add(sampleTime);
                    }
                }
            }

            return sampleTimes.ToArray();
        }

        private DateTime[] GetTruncatedSampleTimes(DateTime TheSampleTime, out int TheFirstSampleNumber)
        {
            return GetSampleTimes(TheSampleTime, out TheFirstSampleNumber)
                .Select(GetTruncatedSampleTime)
                .ToArray();
        }

        /// <summary>
        /// Clamps a time into MinimumTime..MaximumTime so a typed date outside the loaded records
        /// is pulled back to the nearest end.
        /// </summary>
        private DateTime FixSampleTime(DateTime TheSampleTime)
        {
            DateTime TheFixedTime = TheSampleTime;

            if (TheFixedTime < MinimumTime)
            {
                TheFixedTime = MinimumTime;
            }

            if (TheFixedTime > MaximumTime)
            {
                TheFixedTime = MaximumTime;
            }

            return TheFixedTime;
        }

        /// <summary>
        /// Limits a cycle count to between one sample and every sample from the current start
        /// through MaximumSampleNumber. With 128 samples per cycle, MaximumSampleNumber 1023 and
        /// start 512, the limits are 1/128 and 512/128 = 4 cycles.
        /// </summary>
        private double FixCycleAmount(double TheCycleAmount)
        {
            int numSamplesPerCycle = File.GetNumSamplesPerCycle();

            // Reads the start from the boxes, so the start boxes must already hold a validated
            // value.
            int startRecordNumber = StartRecordNumberTextBox.getInt() - 1;
            int startRecordSampleNumber = StartRecordSampleNumberTextBox.getInt() - 1;
            int startSampleNumber = CombineToSampleNumber(startRecordNumber, startRecordSampleNumber);

            int minimumSampleNumber = 1;
            int maximumSampleNumber = MaximumSampleNumber - startSampleNumber + 1;

            double minimumCycleAmount = (double)minimumSampleNumber / (double)numSamplesPerCycle;
            double maximumCycleAmount = (double)maximumSampleNumber / (double)numSamplesPerCycle;
            double fixedCycleAmount = TheCycleAmount;

            if (fixedCycleAmount < minimumCycleAmount)
            {
                fixedCycleAmount = minimumCycleAmount;
            }

            if (fixedCycleAmount > maximumCycleAmount)
            {
                fixedCycleAmount = maximumCycleAmount;
            }

            return fixedCycleAmount;
        }

        private int FixRecordNumber(int TheRecordNumber)
        {
            int TheFixedRecordNumber = TheRecordNumber;

            if (TheFixedRecordNumber < MinimumRecordNumber)
            {
                TheFixedRecordNumber = MinimumRecordNumber;
            }

            if (TheFixedRecordNumber > MaximumRecordNumber)
            {
                TheFixedRecordNumber = MaximumRecordNumber;
            }

            return TheFixedRecordNumber;
        }

        private int FixRecordSampleNumber(int TheRecordSampleNumber)
        {
            int TheFixedRecordSampleNumber = TheRecordSampleNumber;

            if (TheFixedRecordSampleNumber < MinimumRecordSampleNumber)
            {
                TheFixedRecordSampleNumber = MinimumRecordSampleNumber;
            }

            if (TheFixedRecordSampleNumber > MaximumRecordSampleNumber)
            {
                TheFixedRecordSampleNumber = MaximumRecordSampleNumber;
            }

            return TheFixedRecordSampleNumber;
        }

        /// <summary>
        /// Keeps the start at or before the finish currently shown, then inside the global range.
        /// The global bounds are applied last, so they win if the finish boxes hold something
        /// outside them.
        /// </summary>
        private int FixStartSampleNumber(int TheStartSampleNumber)
        {
            int finishRecordNumber = FinishRecordNumberTextBox.getInt() - 1;
            int finishRecordSampleNumber = FinishRecordSampleNumberTextBox.getInt() - 1;
            int finishSampleNumber = CombineToSampleNumber(finishRecordNumber, finishRecordSampleNumber);
            int fixedSampleNumber = TheStartSampleNumber;

            if (fixedSampleNumber > finishSampleNumber)
            {
                fixedSampleNumber = finishSampleNumber;
            }

            if (fixedSampleNumber < MinimumSampleNumber)
            {
                fixedSampleNumber = MinimumSampleNumber;
            }

            if (fixedSampleNumber > MaximumSampleNumber)
            {
                fixedSampleNumber = MaximumSampleNumber;
            }

            return fixedSampleNumber;
        }

        /// <summary>
        /// Mirror of FixStartSampleNumber: the finish is kept at or after the shown start, then
        /// clamped to the global range.
        /// </summary>
        private int FixFinishSampleNumber(int TheFinishSampleNumber)
        {
            int startRecordNumber = StartRecordNumberTextBox.getInt() - 1;
            int startRecordSampleNumber = StartRecordSampleNumberTextBox.getInt() - 1;
            int startSampleNumber = CombineToSampleNumber(startRecordNumber, startRecordSampleNumber);
            int fixedFinishSampleNumber = TheFinishSampleNumber;

            if (fixedFinishSampleNumber < startSampleNumber)
            {
                fixedFinishSampleNumber = startSampleNumber;
            }

            if (fixedFinishSampleNumber < MinimumSampleNumber)
            {
                fixedFinishSampleNumber = MinimumSampleNumber;
            }

            if (fixedFinishSampleNumber > MaximumSampleNumber)
            {
                fixedFinishSampleNumber = MaximumSampleNumber;
            }

            return fixedFinishSampleNumber;
        }

        /// <summary>
        /// Picks the nearest sample time around the given time and offsets it by the first sample
        /// number. With 256 samples per record, records {4, 5, 6} and nearest index 300, the result
        /// is 4 × 256 + 300 = 1324, which is record 5, sample 44.
        /// </summary>
        private int ConvertSampleTimeToSampleNumber(DateTime TheSampleTime)
        {
            int firstSampleNumber;
            DateTime[] sampleTimes = GetSampleTimes(TheSampleTime, out firstSampleNumber);
            return firstSampleNumber + sampleTimes.SearchForNearest(TheSampleTime);
        }

        /// <summary>
        /// Splits a global sample number back into record and sample-in-record, e.g. 1324 with 256
        /// samples per record gives record 5, sample 44, then looks up and rounds that sample's
        /// time.
        /// </summary>
        private DateTime ConvertSampleNumberToSampleTime(int TheSampleNumber)
        {
            int numSamplesPerRecord = File.GetSamplesPerRecord();
            int recordNumber = TheSampleNumber / numSamplesPerRecord;
            int recordSampleNumber = TheSampleNumber % numSamplesPerRecord;

            return GetTruncatedSampleTime(File.GetRecordSampleTime(recordNumber, recordSampleNumber).Time);
        }

        /// <summary>
        /// Zero-based global sample number, e.g. record 2, sample 10 with 256 samples per record
        /// gives 522; the boxes would show 3 and 11.
        /// </summary>
        private int CombineToSampleNumber(int TheRecordNumber, int TheRecordSampleNumber)
        {
            return File.GetSamplesPerRecord() * TheRecordNumber + TheRecordSampleNumber;
        }

        /// <summary>
        /// Writes a new start into the date/time, cycles and one-based record/sample boxes. The
        /// finish is read from its boxes before anything is written. Cycles count both ends, so
        /// start 512 and finish 831 at 128 samples per cycle gives 320 / 128 = 2.5.
        /// </summary>
        private void SetStartSampleNumber(int TheStartSampleNumber)
        {
            int numSamplesPerCycle = File.GetNumSamplesPerCycle();
            int numSamplesPerRecord = File.GetSamplesPerRecord();

            int finishRecordNumber = FinishRecordNumberTextBox.getInt() - 1;
            int finishRecordSampleNumber = FinishRecordSampleNumberTextBox.getInt() - 1;
            int finishSampleNumber = CombineToSampleNumber(finishRecordNumber, finishRecordSampleNumber);

            double cycles = (double)(finishSampleNumber - TheStartSampleNumber + 1) / (double)numSamplesPerCycle;
            DateTime startSampleTime = ConvertSampleNumberToSampleTime(TheStartSampleNumber);
            int startRecordNumber = TheStartSampleNumber / numSamplesPerRecord;
            int startRecordSampleNumber = TheStartSampleNumber % numSamplesPerRecord;

            StartSampleDateTimeTextBox.Value = startSampleTime;
            CyclesNumberTextBox.Text = cycles.ToString();
            StartRecordNumberTextBox.Text = (startRecordNumber + 1).ToString();
            StartRecordSampleNumberTextBox.Text = (startRecordSampleNumber + 1).ToString();
        }

        /// <summary>
        /// Writes a new finish to its boxes and recomputes cycles from the start boxes, counting
        /// both ends as SetStartSampleNumber does.
        /// </summary>
        private void SetFinishSampleNumber(int TheFinishSampleNumber)
        {
            int numSamplesPerCycle = File.GetNumSamplesPerCycle();
            int numSamplesPerRecord = File.GetSamplesPerRecord();

            int startRecordNumber = StartRecordNumberTextBox.getInt() - 1;
            int startRecordSampleNumber = StartRecordSampleNumberTextBox.getInt() - 1;
            int startSampleNumber = CombineToSampleNumber(startRecordNumber, startRecordSampleNumber);

            double cycles = (double)(TheFinishSampleNumber - startSampleNumber + 1) / (double)numSamplesPerCycle;
            DateTime finishSampleTime = ConvertSampleNumberToSampleTime(TheFinishSampleNumber);
            int finishRecordNumber = TheFinishSampleNumber / numSamplesPerRecord;
            int finishRecordSampleNumber = TheFinishSampleNumber % numSamplesPerRecord;

            FinishSampleDateTimeTextBox.Value = finishSampleTime;
            CyclesNumberTextBox.Text = cycles.ToString();
            FinishRecordNumberTextBox.Text = (finishRecordNumber + 1).ToString();
            FinishRecordSampleNumberTextBox.Text = (finishRecordSampleNumber + 1).ToString();
        }

        /// <summary>
        /// Must run before SetOriginal or any member that reads File or RecordTimes.
        /// </summary>
        private void SetFile(FileBase TheFile)
        {
            File = TheFile;
            RecordTimes = File.RecordTimes
                .Select(delegate (RecordTime Time) { return Time.Time; })
                .ToArray();
        }

        /// <summary>
        /// Sets the selectable range to whole records, recomputes every bound field and resets the
        /// boxes to the full range. The record boxes are read-only when the file is not continuous,
        /// so only the sample-in-record boxes can be edited then. The two handlers run at the end
        /// to fill the date/time and cycles boxes. Start is validated first because the finish
        /// handler reads the start boxes.
        /// </summary>
        private void SetRecordRange(int TheMinimumRecordNumber, int TheMaximumRecordNumber)
        {
            bool continuous = File.IsContinuous();
            int numWavesPerRecord = File.NumWavesPerRecord();
            int numRecordSamples = File.GetSamplesPerRecord();

            int numRecords = TheMaximumRecordNumber - TheMinimumRecordNumber + 1;
            int numSamples = numRecordSamples * numRecords;

            MinimumTime = GetTruncatedSampleTime(File.GetRecordSampleTime(TheMinimumRecordNumber, 0).Time);
            MaximumTime = GetTruncatedSampleTime(File.GetRecordSampleTime(TheMaximumRecordNumber, numRecordSamples - 1).Time);
            MinimumSampleNumber = numRecordSamples * TheMinimumRecordNumber;
            MaximumSampleNumber = MinimumSampleNumber + numSamples - 1;
            MinimumRecordNumber = TheMinimumRecordNumber;
            MaximumRecordNumber = TheMaximumRecordNumber;
            MinimumRecordSampleNumber = 0;
            MaximumRecordSampleNumber = numRecordSamples - 1;

            StartRecordNumberTextBox.ReadOnly = !continuous;
            StartRecordNumberTextBox.Text = (MinimumRecordNumber + 1).ToString();
            StartRecordSampleNumberTextBox.Text = (MinimumRecordSampleNumber + 1).ToString();
            FinishRecordNumberTextBox.ReadOnly = !continuous;
            FinishRecordNumberTextBox.Text = (MaximumRecordNumber + 1).ToString();
            FinishRecordSampleNumberTextBox.Text = (MaximumRecordSampleNumber + 1).ToString();

            MinimumButton.Text = MinimumTime.ToString("yyyy/MM/dd HH:mm:ss.fff");
            MaximumButton.Text = MaximumTime.ToString("yyyy/MM/dd HH:mm:ss.fff");
            // Total cycles in the range, e.g. 4 waves per record over 3 records shows 12.
            CyclesButton.Text = (numWavesPerRecord * numRecords).ToString();

            // The handlers ignore sender and e, so passing null is enough to run their
            // clamp-and-write logic.
            StartRecordSampleNumberTextBox_Validating(null, null);
            FinishRecordSampleNumberTextBox_Validating(null, null);
        }

        public void SetWaveformStartRecord(int startRecord)
        {
            // Keeps the current last record and moves only the first one.
            SetRecordRange(startRecord, MaximumRecordNumber);
        }

        public void SetEventRecord(EventRecords.EventRecord record, SECOND_QUALIFIER qualifier)
        {
            // Event records cannot be set on this form; this call always throws.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Maps both day offsets to their nearest samples and writes them to the record/sample
        /// boxes. It then runs the validating handlers, which clamp the values and fill in the
        /// date/time and cycles boxes.
        /// </summary>
        public void SetTimeSpan(double start, double end)
        {
            int numRecordSamples = File.GetSamplesPerRecord();

            DateTime startTime = start.FromDaysOffset();
            int startSampleNumber = ConvertSampleTimeToSampleNumber(startTime);
            int startRecordNumber = startSampleNumber / numRecordSamples;
            int startRecordSampleNumber = startSampleNumber % numRecordSamples;

            DateTime finishTime = end.FromDaysOffset();
            int finishSampleNumber = ConvertSampleTimeToSampleNumber(finishTime);
            int finishRecordNumber = finishSampleNumber / numRecordSamples;
            int finishRecordSampleNumber = finishSampleNumber % numRecordSamples;

            StartRecordNumberTextBox.Text = (startRecordNumber + 1).ToString();
            StartRecordSampleNumberTextBox.Text = (startRecordSampleNumber + 1).ToString();
            FinishRecordNumberTextBox.Text = (finishRecordNumber + 1).ToString();
            FinishRecordSampleNumberTextBox.Text = (finishRecordSampleNumber + 1).ToString();

            StartRecordSampleNumberTextBox_Validating(null, null);
            FinishRecordSampleNumberTextBox_Validating(null, null);
        }

        /// <summary>
        /// The extra arguments are not used; both longer overloads pass only start and end on.
        /// </summary>
        public void SetTimeSpan(double start, double end, double[] starts)
        {
            SetTimeSpan(start, end);
        }

        public void SetTimeSpan(double start, double end, double[] starts, int numWaves, double samplesPerCycle)
        {
            SetTimeSpan(start, end);
        }

        /// <summary>
        /// Converts both day offsets to times and makes the records they fall in the selectable
        /// range, which also resets the selection to that full range.
        /// </summary>
        public void SetOriginal(double start, double end, bool timeMode, double timeBetween)
        {
            DateTime startTime = start.FromDaysOffset();
            DateTime endTime = end.FromDaysOffset();
            // The start is mapped to a record with the same ceiling search used for sample
            // lookups. The end is mapped to the last record that starts at or before it.
            int startRecordNumber = RecordTimes.SearchForCeiling(startTime);
            int endRecordNumber = Array.FindLastIndex(RecordTimes, delegate (DateTime Time) { return Time <= endTime; });

            SetRecordRange(startRecordNumber, endRecordNumber);
        }

        public void SetOriginal(double start, double end, bool timeMode, double timeBetween, double freq)
        {
            SetOriginal(start, end, timeMode, timeBetween);
        }

        /// <summary>
        /// Gives the selected start as a day offset. When milli is true, it is instead the distance
        /// from the original start multiplied by 86400, which is seconds; 0.0001 days becomes 8.64.
        /// </summary>
        public double GetStart(bool milli)
        {
            double start = GetStartDate().ToDaysOffset();

            if (milli)
            {
                start = (start - GetOriginalStart()) * (double)24 * 60 * 60;
            }

            return start;
        }

        /// <summary>
        /// Reads the exact, unrounded sample time of the selection's first sample from the
        /// one-based boxes.
        /// </summary>
        public DateTime GetStartDate()
        {
            int recordNumber = StartRecordNumberTextBox.getInt() - 1;
            int recordSampleNumber = StartRecordSampleNumberTextBox.getInt() - 1;

            return File.GetRecordSampleTime(recordNumber, recordSampleNumber).Time;
        }

        public DateTime GetEndDate()
        {
            int recordNumber = FinishRecordNumberTextBox.getInt() - 1;
            int recordSampleNumber = FinishRecordSampleNumberTextBox.getInt() - 1;

            return File.GetRecordSampleTime(recordNumber, recordSampleNumber).Time;
        }

        public double GetEnd(bool milli)
        {
            double end = GetEndDate().ToDaysOffset();

            if (milli)
            {
                end = (end - GetOriginalStart()) * (double)24 * 60 * 60;
            }

            return end;
        }

        /// <summary>
        /// First sample of the first record in range, as a day offset; unlike MinimumTime it is not
        /// rounded to milliseconds.
        /// </summary>
        public double GetOriginalStart()
        {
            return File.GetRecordSampleTime(MinimumRecordNumber, 0).Time.ToDaysOffset();
        }

        public double GetOriginalEnd()
        {
            return File.GetRecordSampleTime(MaximumRecordNumber, File.GetSamplesPerRecord() - 1).Time.ToDaysOffset();
        }

        public int GetStartRecord()
        {
            return StartRecordNumberTextBox.getInt() - 1;
        }

        /// <summary>
        /// Inclusive record count, e.g. start box 3 and finish box 5 give 3.
        /// </summary>
        public int GetNumRecord()
        {
            return FinishRecordNumberTextBox.getInt() - StartRecordNumberTextBox.getInt() + 1;
        }

        public bool GetAuto()
        {
            return true;
        }

        /// <summary>
        /// The start and end arguments are not used; the call only loads the application's current
        /// file.
        /// </summary>
        public void SetSurveryTime(DateTime start, DateTime end)
        {
            SetFile(AppContext.File);
        }

        /// <summary>
        /// Cycles in the whole range, e.g. 1024 samples at 128 samples per cycle gives 8.
        /// </summary>
        public double GetCycleLimit()
        {
            int numSamplesPerCycle = File.GetNumSamplesPerCycle();
            return (double)(MaximumSampleNumber - MinimumSampleNumber + 1) / (double)numSamplesPerCycle;
        }

        /// <summary>
        /// Counts cycles from global sample 0, not from the range minimum: sample 1324 at 128
        /// samples per cycle gives about 10.34.
        /// </summary>
        public double ConvertStartTimeToStartCycle(double startTime)
        {
            int numSamplesPerCycle = File.GetNumSamplesPerCycle();
            DateTime startSampleTime = startTime.FromDaysOffset();
            return (double)ConvertSampleTimeToSampleNumber(startSampleTime) / (double)numSamplesPerCycle;
        }

        /// <summary>
        /// Inclusive of both end samples, like the cycles box.
        /// </summary>
        public double ConvertTimeRangeToCycleAmount(double startTime, double endTime)
        {
            int numSamplesPerCycle = File.GetNumSamplesPerCycle();
            DateTime startSampleTime = startTime.FromDaysOffset();
            int startSampleNumber = ConvertSampleTimeToSampleNumber(startSampleTime);
            DateTime endSampleTime = endTime.FromDaysOffset();

            return (double)(ConvertSampleTimeToSampleNumber(endSampleTime) - startSampleNumber + 1) / (double)numSamplesPerCycle;
        }

        public DialogResult ShowForm()
        {
            // The result follows the designer's button setup: OK returns DialogResult.OK, and
            // Cancel or Escape returns DialogResult.Cancel.
            return this.ShowPopUpForm();
        }

        #endregion

        #region [ Events ]

        private void WaveformXAxisForm_Load(object sender, EventArgs e)
        {
            // Puts the initial focus in the time scale group when the form opens.
            TimeScaleGroupBox.Select();
        }

        private void WaveformXAxisForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Moving focus to OK takes it away from any text box still being edited, which in
            // WinForms raises that box's Validating handler, so its value is clamped and
            // propagated before the form closes.
            OKButton.Select();
        }

        private void StartSampleDateTimeTextBox_Enter(object sender, EventArgs e)
        {
            StartTextBackup = StartSampleDateTimeTextBox.Text;
        }

        /// <summary>
        /// The clamped sample number is always computed, but the boxes are rewritten only if the
        /// text differs from what it held on Enter. Tabbing through unchanged keeps the exact
        /// sample already chosen rather than snapping to the nearest rounded time.
        /// </summary>
        private void StartSampleDateTimeTextBox_Validating(object sender, CancelEventArgs e)
        {
            DateTime fixedTime = FixSampleTime(StartSampleDateTimeTextBox.Value);
            int fixedNumber = FixStartSampleNumber(ConvertSampleTimeToSampleNumber(fixedTime));

            if (StartSampleDateTimeTextBox.Text != StartTextBackup)
            {
                SetStartSampleNumber(fixedNumber);
            }
        }

        private void FinishSampleDateTimeTextBox_Enter(object sender, EventArgs e)
        {
            FinishTextBackup = FinishSampleDateTimeTextBox.Text;
        }

        private void FinishSampleDateTimeTextBox_Validating(object sender, CancelEventArgs e)
        {
            DateTime fixedTime = FixSampleTime(FinishSampleDateTimeTextBox.Value);
            int fixedNumber = FixFinishSampleNumber(ConvertSampleTimeToSampleNumber(fixedTime));

            if (FinishSampleDateTimeTextBox.Text != FinishTextBackup)
            {
                SetFinishSampleNumber(fixedNumber);
            }
        }

        /// <summary>
        /// Turns a cycle count into a finish: round(start + samples per cycle × cycles − 1). Start
        /// 512, 128 samples per cycle and 2.5 cycles give 831. The finish is then clamped again and
        /// written back, which also normalises the cycles text.
        /// </summary>
        private void CyclesNumberTextBox_Validating(object sender, CancelEventArgs e)
        {
            int numSamplesPerCycle = File.GetNumSamplesPerCycle();

            int startRecordNumber = StartRecordNumberTextBox.getInt() - 1;
            int startRecordSampleNumber = StartRecordSampleNumberTextBox.getInt() - 1;
            int startSampleNumber = CombineToSampleNumber(startRecordNumber, startRecordSampleNumber);
            double fixedCycleAmount = FixCycleAmount(CyclesNumberTextBox.getDouble());
            int fixedFinishSampleNumber = FixFinishSampleNumber((int)Math.Round(startSampleNumber + (double)(numSamplesPerCycle) * fixedCycleAmount - 1));

            SetFinishSampleNumber(fixedFinishSampleNumber);
        }

        /// <summary>
        /// Both record/sample handlers for the start run the same clamp and write, so editing
        /// either box re-derives the whole start from the pair.
        /// </summary>
        private void StartRecordNumberTextBox_Validating(object sender, CancelEventArgs e)
        {
            int fixedRecordNumber = FixRecordNumber(StartRecordNumberTextBox.getInt() - 1);
            int fixedRecordSampleNumber = FixRecordSampleNumber(StartRecordSampleNumberTextBox.getInt() - 1);
            int fixedStartSampleNumber = FixStartSampleNumber(CombineToSampleNumber(fixedRecordNumber, fixedRecordSampleNumber));

            SetStartSampleNumber(fixedStartSampleNumber);
        }

        private void StartRecordSampleNumberTextBox_Validating(object sender, CancelEventArgs e)
        {
            int fixedRecordNumber = FixRecordNumber(StartRecordNumberTextBox.getInt() - 1);
            int fixedRecordSampleNumber = FixRecordSampleNumber(StartRecordSampleNumberTextBox.getInt() - 1);
            int fixedStartSampleNumber = FixStartSampleNumber(CombineToSampleNumber(fixedRecordNumber, fixedRecordSampleNumber));

            SetStartSampleNumber(fixedStartSampleNumber);
        }

        /// <summary>
        /// Clamps record and sample separately, then the combined finish against the start and
        /// global range, before writing it back.
        /// </summary>
        private void FinishRecordNumberTextBox_Validating(object sender, CancelEventArgs e)
        {
            int numRecordSamples = File.GetSamplesPerRecord();

            int fixedRecordNumber = FixRecordNumber(FinishRecordNumberTextBox.getInt() - 1);
            int fixedRecordSampleNumber = FixRecordSampleNumber(FinishRecordSampleNumberTextBox.getInt() - 1);
            int fixedFinishSampleNumber = FixFinishSampleNumber(CombineToSampleNumber(fixedRecordNumber, fixedRecordSampleNumber));

            SetFinishSampleNumber(fixedFinishSampleNumber);
        }

        private void FinishRecordSampleNumberTextBox_Validating(object sender, CancelEventArgs e)
        {
            int fixedRecordNumber = FixRecordNumber(FinishRecordNumberTextBox.getInt() - 1);
            int fixedRecordSampleNumber = FixRecordSampleNumber(FinishRecordSampleNumberTextBox.getInt() - 1);
            int fixedFinishSampleNumber = FixFinishSampleNumber(CombineToSampleNumber(fixedRecordNumber, fixedRecordSampleNumber));

            SetFinishSampleNumber(fixedFinishSampleNumber);
        }

        /// <summary>
        /// Resets the start to the first sample of the first record in range; the validating
        /// handler then updates the date/time and cycles boxes.
        /// </summary>
        private void MinimumButton_Click(object sender, EventArgs e)
        {
            StartRecordNumberTextBox.Text = (MinimumRecordNumber + 1).ToString();
            StartRecordSampleNumberTextBox.Text = (MinimumRecordSampleNumber + 1).ToString();
            StartRecordNumberTextBox_Validating(null, null);
        }

        /// <summary>
        /// Resets the finish to the last sample of the last record in range, then updates the
        /// dependent boxes the same way.
        /// </summary>
        private void MaximumButton_Click(object sender, EventArgs e)
        {
            FinishRecordNumberTextBox.Text = (MaximumRecordNumber + 1).ToString();
            FinishRecordSampleNumberTextBox.Text = (MaximumRecordSampleNumber + 1).ToString();
            FinishRecordNumberTextBox_Validating(null, null);
        }

        #endregion
    }
}
