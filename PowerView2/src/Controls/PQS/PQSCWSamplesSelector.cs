/*
 * A Windows Forms control for choosing a span of waveform samples in a continuous file, shown
 * three ways at once: start and finish date/times, one-based record and in-record sample numbers,
 * and a cycle count. SetFile must be called first; it loads the record times and calls SetRanges,
 * which fixes every minimum and maximum and then calls Reset. Each Validating handler reads the
 * edited box, clamps the value into range and against the other end of the span, and then calls
 * SetStartSampleNumber or SetFinishSampleNumber. Those two rewrite the date/time, record, sample
 * and cycle boxes, so the boxes stay in agreement. Internally every position is a zero-based
 * absolute sample number, equal to record times samples-per-record plus the sample within the
 * record.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Linq;

using PQProFramework.Extensions;

using PowerView2.Elements.PQS.Details;
using PowerView2.Elements.PQS.Selection;
using PowerView2.Helpers;

namespace PowerView2.Controls.PQS
{
    public partial class PQSCWSamplesSelector : UserControl
    {
        #region Fields

        /// <summary>
        /// Set only by SetFile. Almost every method reads it, so none of them work until a file
        /// with wave data has been accepted.
        /// </summary>
        FileBase File;

        /// <summary>
        /// One time per record, taken from File.RecordTimes. GetSampleTimes searches it to find
        /// which records lie near a typed date/time.
        /// </summary>
        DateTime[] RecordTimes;

        /// <summary>
        /// Limits set by SetRanges. They are snapped to millisecond steps, so a typed time can be
        /// compared with them directly.
        /// </summary>
        DateTime MinimumTime;
        DateTime MaximumTime;

        /// <summary>
        /// Absolute zero-based sample numbers covering the whole allowed range, inclusive at both
        /// ends.
        /// </summary>
        int MinimumSampleNumber;
        int MaximumSampleNumber;

        int MinimumRecordNumber;
        int MaximumRecordNumber;

        /// <summary>
        /// Always 0 and SamplesPerRecord - 1 after SetRanges. They bound the sample position within
        /// a single record.
        /// </summary>
        int MinimumRecordSampleNumber;
        int MaximumRecordSampleNumber;

        /// <summary>
        /// Date/time box text saved on Enter. The Validating handlers compare against it so that a
        /// box the user did not change does not move the selection.
        /// </summary>
        string StartTextBackup;
        string FinishTextBackup;

        #endregion

        #region Properties

        /// <summary>
        /// Hidden from the designer because the value is only meaningful after SetFile.
        /// </summary>
        [Browsable(false), 
            DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PQSSampleSelection Samples
        {
            get
            {
                // The boxes show one-based numbers, so 1 is subtracted before clamping. Each part
                // is clamped on its own; start-before-finish is enforced by the Validating
                // handlers instead.
                int StartRecordNumber = FixRecordNumber(StartRecordNumberTextBox.getInt() - 1);
                int StartRecordSampleNumber = FixRecordSampleNumber(StartRecordSampleNumberTextBox.getInt() - 1);
                int FinishRecordNumber = FixRecordNumber(FinishRecordNumberTextBox.getInt() - 1);
                int FinishRecordSampleNumber = FixRecordSampleNumber(FinishRecordSampleNumberTextBox.getInt() - 1);

                return new PQSSampleSelection(StartRecordNumber, StartRecordSampleNumber, FinishRecordNumber, FinishRecordSampleNumber);
            }
            set
            {
                // All four boxes are written before any validation runs. That way the start check
                // reads the new finish rather than the previous one.
                StartRecordNumberTextBox.Text = (value.StartRecord + 1).ToString();
                StartRecordSampleNumberTextBox.Text = (value.StartRecordSample + 1).ToString();
                FinishRecordNumberTextBox.Text = (value.FinishRecord + 1).ToString();
                FinishRecordSampleNumberTextBox.Text = (value.FinishRecordSample + 1).ToString();

                // Start is validated first, against the new finish; finish is then validated
                // against that corrected start. Both calls also refresh the date/time and cycle
                // boxes.
                StartRecordNumberTextBox_Validating(null, null);
                FinishRecordNumberTextBox_Validating(null, null);
            }
        }

        #endregion

        #region Methods

        public PQSCWSamplesSelector()
        {
            // InitializeComponent must run first, because Initialize configures the text boxes it
            // creates.
            InitializeComponent();
            Initialize();
        }

        private void Initialize()
        {
            // The cycle box gets different settings from the four record and sample boxes, which
            // all share the same settings.
            CyclesNumberTextBox.SetSettings(true, false);

            StartRecordNumberTextBox.SetSettings(false, false);
            StartRecordSampleNumberTextBox.SetSettings(false, false);
            FinishRecordNumberTextBox.SetSettings(false, false);
            FinishRecordSampleNumberTextBox.SetSettings(false, false);
        }

        /// <summary>
        /// 10,000 ticks is one millisecond, which matches the millisecond precision of the
        /// date/time mask and the button text.
        /// </summary>
        DateTime GetTruncatedSampleTime(DateTime TheSampleTime)
            => TheSampleTime.RoundToTicks(10000L);

        /// <summary>
        /// Returns every sample time in the record at the index from SearchForCeiling, plus the
        /// record on each side of it. Those three records are enough for a nearest-sample search
        /// around the given time. The out value is the absolute number of the first sample
        /// returned.
        /// </summary>
        DateTime[] GetSampleTimes(DateTime TheSampleTime, out int TheFirstSampleNumber)
        {
            int SamplesPerRecord = File.GetSamplesPerRecord();
            int Ceiling = SearchHelper.SearchForCeiling(RecordTimes, TheSampleTime);
            // Neighbours that fall outside 0..RecordTimes.Length-1 are skipped in the loop, so at
            // either end of the file only two records are read.
            int[] RecordNumbers = new int[] { Ceiling - 1, Ceiling, Ceiling + 1 };
            bool first = true;

            DateTime SampleTime;
            List<DateTime> SampleTimes = new List<DateTime>();

            // Stays int.MinValue only if none of the three candidate records exists.
            TheFirstSampleNumber = int.MinValue;

            foreach (int RecordNumber in RecordNumbers)
            {
                if ((0 <= RecordNumber) && (RecordNumber < RecordTimes.Length))
                {
                    if (first)
                    {
                        // Only the first existing record sets the base, because the times that
                        // follow run on consecutively from it. For example, with 256 samples per
                        // record and records 4, 5 and 6, the base is 1024 and list index 300 is
                        // absolute sample 1324.
                        TheFirstSampleNumber = CombineToSampleNumber(RecordNumber, 0);
                        first = false;
                    }

                    for (int RecordSampleNumber = 0; RecordSampleNumber < SamplesPerRecord; ++RecordSampleNumber)
                    {
                        SampleTime = File.GetRecordSampleTime(RecordNumber, RecordSampleNumber).Time;
                        SampleTimes.Add(SampleTime);
                    }
                }
            }

            return SampleTimes.ToArray();
        }

        DateTime[] GetTruncatedSampleTimes(DateTime TheSampleTime, out int TheFirstSampleNumber)
            => GetSampleTimes(TheSampleTime, out TheFirstSampleNumber).Select(GetTruncatedSampleTime).ToArray();

        /// <summary>
        /// Clamps into [MinimumTime, MaximumTime] before conversion, so a typed time outside the
        /// file still lands on its first or last sample.
        /// </summary>
        DateTime FixSampleTime(DateTime TheSampleTime)
        {
            DateTime FixedTime = TheSampleTime;

            // Keep time in range [MinimumTime, MaximumTime]
            if (FixedTime < MinimumTime) { FixedTime = MinimumTime; }
            if (FixedTime > MaximumTime) { FixedTime = MaximumTime; }

            return FixedTime;
        }

        /// <summary>
        /// Bounds a cycle count so that the span starting at the current start sample stays at
        /// least one sample long and never passes MaximumSampleNumber. Example: with 128 samples
        /// per cycle, MaximumSampleNumber 1023 and start 512, the span can be 1 to 512 samples,
        /// which is 1/128 to 4 cycles.
        /// </summary>
        double FixCycleAmount(double TheCycleAmount)
        {
            int SamplesPerCycle = File.GetNumSamplesPerCycle();

            int StartRecordNumber = StartRecordNumberTextBox.getInt() - 1;
            int StartRecordSampleNumber = StartRecordSampleNumberTextBox.getInt() - 1;
            int StartSampleNumber = CombineToSampleNumber(StartRecordNumber, StartRecordSampleNumber);

            // Get valid cycles range for selected start time
            int MinimumSampleSpan = 1;
            int MaximumSampleSpan = MaximumSampleNumber - StartSampleNumber + 1;
            double MinimumCycles = (double)MinimumSampleSpan / SamplesPerCycle;
            double MaximumCycles = (double)MaximumSampleSpan / SamplesPerCycle;

            // Keep cycles in range [MinimumCycles, MaximumCycles]
            double FixedCycles = TheCycleAmount;

            if (FixedCycles < MinimumCycles) { FixedCycles = MinimumCycles; }
            if (FixedCycles > MaximumCycles) { FixedCycles = MaximumCycles; }

            return FixedCycles;
        }

        int FixRecordNumber(int TheRecordNumber)
        {
            int FixedRecordNumber = TheRecordNumber;

            // Keep record number in range [MinimumRecordNumber, MaximumRecordNumber]
            if (FixedRecordNumber < MinimumRecordNumber) { FixedRecordNumber = MinimumRecordNumber; }
            if (FixedRecordNumber > MaximumRecordNumber) { FixedRecordNumber = MaximumRecordNumber; }

            return FixedRecordNumber;
        }

        int FixRecordSampleNumber(int TheRecordSampleNumber)
        {
            int FixedRecordSampleNumber = TheRecordSampleNumber;

            // Keep record sample number in range [MinimumRecordSampleNumber, MaximumRecordSampleNumber]
            if (FixedRecordSampleNumber < MinimumRecordSampleNumber) { FixedRecordSampleNumber = MinimumRecordSampleNumber; }
            if (FixedRecordSampleNumber > MaximumRecordSampleNumber) { FixedRecordSampleNumber = MaximumRecordSampleNumber; }

            return FixedRecordSampleNumber;
        }

        /// <summary>
        /// The finish comes from the text boxes without clamping. The range clamps that follow take
        /// priority over the order clamp.
        /// </summary>
        int FixStartSampleNumber(int TheStartSampleNumber)
        {
            int EndRecordNumber = FinishRecordNumberTextBox.getInt() - 1;
            int EndRecordSampleNumber = FinishRecordSampleNumberTextBox.getInt() - 1;
            int EndSampleNumber = CombineToSampleNumber(EndRecordNumber, EndRecordSampleNumber);

            int FixedSampleNumber = TheStartSampleNumber;

            // Keep start time prior to ending time
            if (FixedSampleNumber > EndSampleNumber) { FixedSampleNumber = EndSampleNumber; }

            // Keep sample number in range [MinimumSampleNumber, MaximumSampleNumber]
            if (FixedSampleNumber < MinimumSampleNumber) { FixedSampleNumber = MinimumSampleNumber; }
            if (FixedSampleNumber > MaximumSampleNumber) { FixedSampleNumber = MaximumSampleNumber; }

            return FixedSampleNumber;
        }

        /// <summary>
        /// Mirrors FixStartSampleNumber: first the value is pushed up to the current start, then it
        /// is clamped into the overall sample range.
        /// </summary>
        int FixFinishSampleNumber(int TheFinishSampleNumber)
        {
            int StartRecordNumber = StartRecordNumberTextBox.getInt() - 1;
            int StartRecordSampleNumber = StartRecordSampleNumberTextBox.getInt() - 1;
            int StartSampleNumber = CombineToSampleNumber(StartRecordNumber, StartRecordSampleNumber);

            int FixedSampleNumber = TheFinishSampleNumber;

            // Keep ending time after starting time
            if (FixedSampleNumber < StartSampleNumber) { FixedSampleNumber = StartSampleNumber; }

            // Keep sample number in range [MinimumSampleNumber, MaximumSampleNumber]
            if (FixedSampleNumber < MinimumSampleNumber) { FixedSampleNumber = MinimumSampleNumber; }
            if (FixedSampleNumber > MaximumSampleNumber) { FixedSampleNumber = MaximumSampleNumber; }

            return FixedSampleNumber;
        }

        int ConvertSampleTimeToSampleNumber(DateTime TheSampleTime)
        {
            int FirstSampleNumber;
            DateTime[] SampleTimes = GetSampleTimes(TheSampleTime, out FirstSampleNumber);

            // SearchForNearest returns an index into the local list of times from up to three
            // records. Adding the base turns that index into an absolute sample number.
            return FirstSampleNumber + SearchHelper.SearchForNearest(SampleTimes, TheSampleTime);
        }

        DateTime ConvertSampleNumberToSampleTime(int TheSampleNumber)
        {
            int SamplesPerRecord = File.GetSamplesPerRecord();

            // The reverse of CombineToSampleNumber. With 256 samples per record, sample 517 is
            // record 2, sample 5.
            int RecordNumber = TheSampleNumber / SamplesPerRecord;
            int RecordSampleNumber = TheSampleNumber % SamplesPerRecord;

            return GetTruncatedSampleTime(File.GetRecordSampleTime(RecordNumber, RecordSampleNumber).Time);
        }

        /// <summary>
        /// Example: with 256 samples per record, record 2 sample 5 gives 2*256+5 = 517. Both inputs
        /// are zero-based.
        /// </summary>
        int CombineToSampleNumber(int TheRecordNumber, int TheRecordSampleNumber)
            => File.GetSamplesPerRecord() * TheRecordNumber + TheRecordSampleNumber;

        /// <summary>
        /// Writes the start side of the display and recomputes cycles against the finish currently
        /// shown. It trusts its argument, so callers pass it through FixStartSampleNumber first.
        /// </summary>
        void SetStartSampleNumber(int TheStartSampleNumber)
        {
            int SamplesPerCycle = File.GetNumSamplesPerCycle();
            int SamplesPerRecord = File.GetSamplesPerRecord();

            int EndRecordNumber = FinishRecordNumberTextBox.getInt() - 1;
            int EndRecordSampleNumber = FinishRecordSampleNumberTextBox.getInt() - 1;
            int EndSampleNumber = CombineToSampleNumber(EndRecordNumber, EndRecordSampleNumber);
            // The span counts both ends. With finish 767, start 512 and 128 samples per cycle,
            // that is 256 samples, or 2 cycles.
            double Cycles = (double)((EndSampleNumber - TheStartSampleNumber) + 1) / SamplesPerCycle;

            DateTime StartSampleTime = ConvertSampleNumberToSampleTime(TheStartSampleNumber);
            int StartRecordNumber = TheStartSampleNumber / SamplesPerRecord;
            int StartRecordSampleNumber = TheStartSampleNumber % SamplesPerRecord;

            StartSampleDateTimeTextBox.Value = StartSampleTime;
            CyclesNumberTextBox.Text = Cycles.ToString();
            StartRecordNumberTextBox.Text = (StartRecordNumber + 1).ToString();
            StartRecordSampleNumberTextBox.Text = (StartRecordSampleNumber + 1).ToString();
        }

        /// <summary>
        /// Writes the finish side and recomputes cycles from the start currently shown. Callers
        /// clamp the argument with FixFinishSampleNumber first.
        /// </summary>
        void SetFinishSampleNumber(int TheFinishSampleNumber)
        {
            int SamplesPerCycle = File.GetNumSamplesPerCycle();
            int SamplesPerRecord = File.GetSamplesPerRecord();

            int StartRecordNumber = StartRecordNumberTextBox.getInt() - 1;
            int StartRecordSampleNumber = StartRecordSampleNumberTextBox.getInt() - 1;
            int StartSampleNumber = CombineToSampleNumber(StartRecordNumber, StartRecordSampleNumber);
            double Cycles = (double)((TheFinishSampleNumber - StartSampleNumber) + 1) / SamplesPerCycle;

            DateTime FinishSampleTime = ConvertSampleNumberToSampleTime(TheFinishSampleNumber);
            int FinishRecordNumber = TheFinishSampleNumber / SamplesPerRecord;
            int FinishRecordSampleNumber = TheFinishSampleNumber % SamplesPerRecord;

            FinishSampleDateTimeTextBox.Value = FinishSampleTime;
            CyclesNumberTextBox.Text = Cycles.ToString();
            FinishRecordNumberTextBox.Text = (FinishRecordNumber + 1).ToString();
            FinishRecordSampleNumberTextBox.Text = (FinishRecordSampleNumber + 1).ToString();
        }

        /// <summary>
        /// Derives all limits from an inclusive record range. Example: records 0 to 9 with 256
        /// samples each give sample numbers 0 to 2559. The min and max buttons show the times of
        /// the first and last samples, and the cycles button shows waves per record times 10. It
        /// ends by calling Reset, so any earlier selection is replaced.
        /// </summary>
        void SetRanges(int TheMinimumRecordNumber, int TheMaximumRecordNumber)
        {
            int CyclesPerRecord = File.NumWavesPerRecord();
            int SamplesPerRecord = File.GetSamplesPerRecord();
            int RecordSpan = TheMaximumRecordNumber - TheMinimumRecordNumber + 1;
            int SampleSpan = SamplesPerRecord * RecordSpan;

            MinimumTime = GetTruncatedSampleTime(File.GetRecordSampleTime(TheMinimumRecordNumber, 0).Time);
            MaximumTime = GetTruncatedSampleTime(File.GetRecordSampleTime(TheMaximumRecordNumber, SamplesPerRecord - 1).Time);

            MinimumSampleNumber = SamplesPerRecord * TheMinimumRecordNumber;
            MaximumSampleNumber = MinimumSampleNumber + SampleSpan - 1;

            MinimumRecordNumber = TheMinimumRecordNumber;
            MaximumRecordNumber = TheMaximumRecordNumber;

            MinimumRecordSampleNumber = 0;
            MaximumRecordSampleNumber = SamplesPerRecord - 1;

            MinimumButton.Text = MinimumTime.ToString("yyyy/MM/dd HH:mm:ss.fff");
            MaximumButton.Text = MaximumTime.ToString("yyyy/MM/dd HH:mm:ss.fff");
            CyclesButton.Text = (CyclesPerRecord * RecordSpan).ToString();

            Reset();
        }

        /// <summary>
        /// Selects the whole of the first record in range, from its first sample to its last.
        /// </summary>
        public void Reset()
        {
            Samples = new PQSSampleSelection(MinimumRecordNumber, MinimumRecordSampleNumber, MinimumRecordNumber, MaximumRecordSampleNumber);
        }

        public void SetFile(FileBase TheFile)
        {
            // A file without wave data, or one that is not continuous, is ignored. Any file,
            // ranges and selection set earlier are left as they were.
            if (TheFile.HasWaveData() && TheFile.IsContinuous())
            {
                File = TheFile;
                RecordTimes = File.RecordTimes.Select(Time => Time.Time).ToArray();

                SetRanges(0, TheFile.GetNumRecord() - 1);
            }
        }

        /// <summary>
        /// Copies a template's selection onto this file. Sample positions are rescaled by the ratio
        /// of samples per record; for example, 256 in the file against 128 in the template gives a
        /// ratio of 2, so template sample 10 becomes 20. Assigning Samples then clamps anything
        /// still out of range through the Validating handlers.
        /// </summary>
        public void SetTemplate(PQSDetails TheTemplate)
        {
            int TemplateSamplesPerRecord = TheTemplate.SamplesPerRecord;
            PQSSampleSelection TemplateSample = TheTemplate.Instantaneous.Samples;
            int FileSamplesPerRecord = File.GetSamplesPerRecord();
            double SampleRatio;

            int MinRecNum = MinimumRecordNumber;
            int MaxRecNum = MaximumRecordNumber;
            int TempRecNum1 = TemplateSample.StartRecord;
            int TempRecNum2 = TemplateSample.FinishRecord;
            int TempRecSpan = (TempRecNum2 - TempRecNum1) + 1;

            // Only update if there are samples in the template
            if (TemplateSamplesPerRecord > 0)
            {
                SampleRatio = (double)FileSamplesPerRecord / TemplateSamplesPerRecord;

                // Keep templated records in range of file's records
                if (TempRecNum2 > MaxRecNum)
                {
                    TempRecNum2 = MaxRecNum;
                    TempRecNum1 = TempRecNum2 - TempRecSpan + 1;

                    // Keep post-shift record in valid range
                    if (TempRecNum1 < MinRecNum)
                    {
                        TempRecNum1 = MinRecNum;
                        TempRecSpan = (TempRecNum2 - TempRecNum1) + 1;
                    }
                }

                int TempSamNum1 = (int)Math.Floor(TemplateSample.StartRecordSample * SampleRatio);
                int TempSamNum2 = (int)Math.Floor(TemplateSample.FinishRecordSample * SampleRatio);

                Samples = new PQSSampleSelection(TempRecNum1, TempSamNum1, TempRecNum2, TempSamNum2);
            }
            else
            {
                Reset();
            }
        }

        /// <summary>
        /// The masked text is saved before any edit, because by the time Validating runs the Text
        /// already holds the user's edit.
        /// </summary>
        void StartSampleDateTimeTextBox_Enter(object sender, EventArgs e)
        {
            // Back up current string - User may have edited string when Validating is called
            StartTextBackup = StartSampleDateTimeTextBox.Text;
        }

        void StartSampleDateTimeTextBox_Validating(object sender, CancelEventArgs e)
        {
            // The time is clamped, converted to the nearest sample, then held at or before the
            // finish. This work is done on every validation, but its result is applied only when
            // the text changed.
            DateTime FixedTime = FixSampleTime(StartSampleDateTimeTextBox.Value);
            int FixedSampleNumber = FixStartSampleNumber(ConvertSampleTimeToSampleNumber(FixedTime));

            // Only update if specified Date/Time was different
            if (StartSampleDateTimeTextBox.Text != StartTextBackup)
                SetStartSampleNumber(FixedSampleNumber);
        }

        void FinishSampleDateTimeTextBox_Enter(object sender, EventArgs e)
        {
            // Back up current string - User may have edited text when Validating is called
            FinishTextBackup = FinishSampleDateTimeTextBox.Text;
        }

        /// <summary>
        /// The finish counterpart of the start handler. It rounds to the nearest sample and holds
        /// the result at or after the current start.
        /// </summary>
        void FinishSampleDateTimeTextBox_Validating(object sender, CancelEventArgs e)
        {
            DateTime FixedTime = FixSampleTime(FinishSampleDateTimeTextBox.Value);
            int FixedSampleNumber = FixFinishSampleNumber(ConvertSampleTimeToSampleNumber(FixedTime));

            // Only update if specified Date/Time was-different
            if (FinishSampleDateTimeTextBox.Text != FinishTextBackup)
                SetFinishSampleNumber(FixedSampleNumber);
        }

        /// <summary>
        /// Turns a cycle count into a finish sample; the start stays where it is. Example: start
        /// 512, 2 cycles and 128 samples per cycle give 512+256-1 = 767. Math.Round absorbs
        /// fractional cycles before the finish is clamped again.
        /// </summary>
        void CyclesNumberTextBox_Validating(object sender, CancelEventArgs e)
        {
            int SamplesPerCycle = File.GetNumSamplesPerCycle();

            int StartRecordNumber = StartRecordNumberTextBox.getInt() - 1;
            int StartRecordSampleNumber = StartRecordSampleNumberTextBox.getInt() - 1;
            int StartSampleNumber = CombineToSampleNumber(StartRecordNumber, StartRecordSampleNumber);

            double FixedCycles = FixCycleAmount(CyclesNumberTextBox.getDouble());
            int FixedSampleNumber = FixFinishSampleNumber((int)Math.Round(StartSampleNumber + (SamplesPerCycle * FixedCycles) - 1));

            SetFinishSampleNumber(FixedSampleNumber);
        }

        /// <summary>
        /// This handler and the one for the sample box both rebuild the absolute start from the two
        /// one-based boxes. Each part is clamped separately, then the combined number is held at or
        /// before the finish. The Samples setter and MinimumButton_Click also call this handler
        /// directly, with null arguments.
        /// </summary>
        void StartRecordNumberTextBox_Validating(object sender, CancelEventArgs e)
        {
            int FixedStartRecordNumber = FixRecordNumber(StartRecordNumberTextBox.getInt() - 1);
            int FixedStartRecordSampleNumber = FixRecordSampleNumber(StartRecordSampleNumberTextBox.getInt() - 1);
            int FixedStartSampleNumber = FixStartSampleNumber(CombineToSampleNumber(FixedStartRecordNumber, FixedStartRecordSampleNumber));

            SetStartSampleNumber(FixedStartSampleNumber);
        }

        void StartRecordSampleNumberTextBox_Validating(object sender, CancelEventArgs e)
        {
            int FixedStartRecordNumber = FixRecordNumber(StartRecordNumberTextBox.getInt() - 1);
            int FixedStartRecordSampleNumber = FixRecordSampleNumber(StartRecordSampleNumberTextBox.getInt() - 1);
            int FixedStartSampleNumber = FixStartSampleNumber(CombineToSampleNumber(FixedStartRecordNumber, FixedStartRecordSampleNumber));

            SetStartSampleNumber(FixedStartSampleNumber);
        }

        /// <summary>
        /// Finish counterpart of the start record handler. The Samples setter and
        /// MaximumButton_Click call it directly with null arguments.
        /// </summary>
        void FinishRecordNumberTextBox_Validating(object sender, CancelEventArgs e)
        {
            int SamplesPerRecord = File.GetSamplesPerRecord();

            int FixedFinishRecordNumber = FixRecordNumber(FinishRecordNumberTextBox.getInt() - 1);
            int FixedFinishRecordSampleNumber = FixRecordSampleNumber(FinishRecordSampleNumberTextBox.getInt() - 1);
            int FixedFinishSampleNumber = FixFinishSampleNumber(CombineToSampleNumber(FixedFinishRecordNumber, FixedFinishRecordSampleNumber));

            SetFinishSampleNumber(FixedFinishSampleNumber);
        }

        void FinishRecordSampleNumberTextBox_Validating(object sender, CancelEventArgs e)
        {
            int FixedFinishRecordNumber = FixRecordNumber(FinishRecordNumberTextBox.getInt() - 1);
            int FixedFinishRecordSampleNumber = FixRecordSampleNumber(FinishRecordSampleNumberTextBox.getInt() - 1);
            int FixedFinishSampleNumber = FixFinishSampleNumber(CombineToSampleNumber(FixedFinishRecordNumber, FixedFinishRecordSampleNumber));

            SetFinishSampleNumber(FixedFinishSampleNumber);
        }

        /// <summary>
        /// Puts the first sample of the first record into the start boxes, then validates them.
        /// Validation refreshes the start date/time and the cycle count.
        /// </summary>
        void MinimumButton_Click(object sender, EventArgs e)
        {
            StartRecordNumberTextBox.Text = (MinimumRecordNumber + 1).ToString();
            StartRecordSampleNumberTextBox.Text = (MinimumRecordSampleNumber + 1).ToString();
            StartRecordNumberTextBox_Validating(null, null);
        }

        /// <summary>
        /// Puts the last sample of the last record into the finish boxes, then validates them.
        /// Validation refreshes the finish date/time and the cycle count.
        /// </summary>
        void MaximumButton_Click(object sender, EventArgs e)
        {
            FinishRecordNumberTextBox.Text = (MaximumRecordNumber + 1).ToString();
            FinishRecordSampleNumberTextBox.Text = (MaximumRecordSampleNumber + 1).ToString();
            FinishRecordNumberTextBox_Validating(null, null);
        }

        #endregion
    }
}
