using System;
using PowerView2.Elements.PQS.Selection;
using System.Linq;
using System.Windows.Forms;
using PQProFramework.Extensions;
using PQProFramework.Helpers;
using PowerView2.Framework;
using PowerView2.Controls.TextBoxes;

namespace PowerView2.Forms.PQS
{
    /// <summary>
    /// Represents the records form for PQS files.
    /// </summary>
    public partial class PQSRecordsForm : Form
    {     

        #region [ Members ]

        /// <summary>
        /// Represents the file.
        /// </summary>
        private FileBase File;

        /// <summary>
        /// Represents the times of the records within the file.
        /// </summary>
        private DateTime[] RecordTimes;

        /// <summary>
        /// Represents the minimum record number associated with the file.
        /// </summary>
        private int MinimumRecordNumber;          

        /// <summary>
        /// Represents the maximum record number associated with the file.
        /// </summary>
        private int MaximumRecordNumber;

        #endregion

        #region [ Properties ]

        /// <summary>
        /// Gets/Sets the start record within the current selection.
        /// This value gets the value in the Selected Record Start Text Box,
        /// and sets the value in both the Selected Record Start Text Box
        /// and the Selected Date Time Start Text Box.
        /// </summary>
        private int SelectedStartRecord
        {
            get
            {
                // The text box shows one-based record numbers while the selection works in
                // zero-based indices, so one is subtracted here and added back in the setter.
                return SelectedRecordStartNumberTextBox.getInt() - 1;
            }
            set
            {
                SelectedRecordStartNumberTextBox.Text =
                    (value + 1).ToString();
                // Validating is called directly so the record number is clamped and the matching
                // start time and record count are refreshed; assigning Text alone would leave the
                // time box stale.
                SelectedRecordStartNumberTextBox_Validating(null, null);
            }
        }

        /// <summary>
        /// Gets/Sets the finish record within the current selection.
        /// This value gets the value in the Selected Record 
        /// Finish Text Box, and sets the value in both
        /// the Selected Record Finish Text Box and the
        /// Selected Date Time Finish Text Box.
        /// </summary>
        private int SelectedFinishRecord
        {
            get
            {
                return SelectedRecordFinishNumberTextBox.getInt() - 1;
            }
            set
            {
                SelectedRecordFinishNumberTextBox.Text =
                    (value + 1).ToString();
                // As with the start record, the handler is run directly so the finish entry is
                // clamped and the finish time box follows it.
                SelectedRecordFinishNumberTextBox_Validating(null, null);
            }
        }

        /// <summary>
        /// Gets the number of records in the current selection.
        /// </summary>
        private int SelectedRecordAmount
        {
            get
            {
                // Both ends are inclusive, so a start of 4 and a finish of 9 give 6 records.
                return SelectedFinishRecord - SelectedStartRecord + 1;
            }
        }

        /// <summary>
        /// Calculates the current PQSRecordSelection contained in the
        /// Start and Finish Record Text Boxes.
        /// </summary>
        private PQSRecordSelection Records
        {
            get
            {
                return new PQSRecordSelection(SelectedStartRecord,
                    SelectedRecordAmount);
            }
            set
            {
                // The finish box is first opened to the maximum so the start is not clamped against
                // an old finish. The start is then set before the finish because clamping the finish
                // reads the start box; setting the finish first would clamp it against the old start.
                SelectedRecordFinishNumberTextBox.Text = (MaximumRecordNumber + 1).ToString();
                SelectedStartRecord = value.Start;
                // The finish is the last record included, so a start of 10 with an amount of 5
                // gives a finish of 14.
                SelectedFinishRecord = value.Start + value.Amount - 1;
            }
        }

        /// <summary>
        /// Gets/Sets the current PQSRecordSelection.
        /// </summary>
        public PQSRecordSelection Value { get; set; }

        #endregion

        #region [ Constructors ]

        /// <summary>
        /// Initializes a new instance of PQSRecordsForm.
        /// </summary>
        public PQSRecordsForm()
        {
            InitializeComponent();
            // Only the number boxes are configured here; ranges and selection stay unset until
            // SetFile is called.
            Initialize();
        }

        #endregion

        #region [ Methods ]

        /// <summary>
        /// Sets up initializations for the form.
        /// </summary>
        private void Initialize()
        {
            SelectedRecordsNumberTextBox.SetSettings(false, false);
            SelectedRecordStartNumberTextBox.SetSettings(false, false);
            SelectedRecordFinishNumberTextBox.SetSettings(false, false);
        }

        /// <summary>
        /// Backs up the form.
        /// </summary>
        private void BackupForm()
        {
            // Value only changes through this method, which runs on SetFile, Reset, SetTemplate
            // and an OK close, so edits made in the dialog are dropped unless confirmed.
            Value = Records;
        }

        /// <summary>
        /// Restores the form.
        /// </summary>
        private void RestoreForm()
        {
            // Reloads the last confirmed selection into the boxes on every Load, so a reopened
            // dialog starts from what was last kept rather than from abandoned edits.
            Records = Value;
        }

        /// <summary>
        /// Fixes the given start record so that it is between
        /// the minimum and maximum record range.
        /// </summary>
        /// <param name="TheStartRecord">The given start record.</param>
        /// <returns></returns>
        private int FixStartRecord(int TheStartRecord)
        {
            // The finish is read straight from its text box and converted to zero-based, so the
            // start can never pass the finish currently shown.
            int FinishRecord = SelectedRecordFinishNumberTextBox.getInt() - 1;
            return FixStartRecord(MinimumRecordNumber,
                TheStartRecord, FinishRecord);
        }

        /// <summary>
        /// Fixes the given finish record so that it is between
        /// the minimum and maximum record range.
        /// </summary>
        /// <param name="TheFinishRecord">The given finish record.</param>
        /// <returns></returns>
        private int FixFinishRecord(int TheFinishRecord)
        {
            // The start is read straight from its text box, so the finish is clamped below by the
            // start currently shown.
            int StartRecord = SelectedRecordStartNumberTextBox.getInt() - 1;
            return FixFinishRecord(MaximumRecordNumber,
                StartRecord, TheFinishRecord);
        }

        /// <summary>
        /// Fixes the given record amount so that it is between
        /// 1 and the number of records not including the start
        /// record.
        /// </summary>
        /// <param name="TheRecordAmount">
        /// The given record amount.
        /// </param>
        /// <returns></returns>
        private int FixRecordAmount(int TheRecordAmount)
        {
            int MinimumAmount = 1;
            // With 100 records and a start index of 90, at most 10 records remain, the start
            // included.
            int MaximumAmount = RecordTimes.Length -
                SelectedStartRecord;
            int SelectedAmount = TheRecordAmount;

            // The lower bound is checked first, so if the start lies past the last record the
            // upper bound wins and the result can fall below one.
            if (SelectedAmount < MinimumAmount)
            {
                SelectedAmount = MinimumAmount;
            }
            if (SelectedAmount > MaximumAmount)
            {
                SelectedAmount = MaximumAmount;
            }

            return SelectedAmount;
        }

        /// <summary>
        /// Gets the record number corresponding to the
        /// given time.
        /// </summary>
        /// <param name="TheTime">
        /// The given time.
        /// </param>
        /// <returns></returns>
        private int TimeToRecord(DateTime TheTime)
        {
            return TimeToRecord(RecordTimes, TheTime);
        }

        /// <summary>
        /// Gets the time of the given record.
        /// </summary>
        /// <param name="TheRecord">
        /// The given record.
        /// </param>
        /// <returns></returns>
        private DateTime RecordToTime(int TheRecord)
        {
            return RecordToTime(MinimumRecordNumber,
                MaximumRecordNumber, RecordTimes, TheRecord);
        }

        /// <summary>
        /// Sets the ranges of records for the given
        /// minimum record number and maximum record numbers.
        /// </summary>
        /// <param name="TheMinimumRecordNumber">
        /// The given minimum record number.
        /// </param>
        /// <param name="TheMaximumRecordNumber">
        /// The given maximum record number.
        /// </param>
        private void SetRanges(int TheMinimumRecordNumber,
            int TheMaximumRecordNumber)
        {
            int NumberOfRecords = RecordTimes.Length;
            // First and Last throw on an empty sequence, so this needs a file with at least one
            // record time.
            DateTime FirstTime = RecordTimes.First();
            DateTime LastTime = RecordTimes.Last();

            MinimumRecordNumber = TheMinimumRecordNumber;
            MaximumRecordNumber = TheMaximumRecordNumber;
            
            // Times are rounded to whole milliseconds to match the millisecond precision of the
            // format and of the date-time masks.
            TotalStartButton.Text = RoundTime(FirstTime).ToString("yyyy/MM/dd HH:mm:ss.fff");
            TotalFinishButton.Text = RoundTime(LastTime).ToString("yyyy/MM/dd HH:mm:ss.fff");
            TotalRecordsButton.Text = NumberOfRecords.ToString();
            // Record numbers are shown one-based, so index 0 appears as record 1.
            TotalRecordStartButton.Text = (MinimumRecordNumber + 1).ToString();
            TotalRecordFinishButton.Text = (MaximumRecordNumber + 1).ToString();

            // Setting the selection runs the validating handlers, which read the minimum and
            // maximum, so those must be stored above first.
            SelectedStartRecord = MinimumRecordNumber;
            SelectedFinishRecord = MaximumRecordNumber;
        }

        /// <summary>
        /// Resets the selected start and finish records.
        /// </summary>
        public void Reset()
        {
            SelectedStartRecord = MinimumRecordNumber;
            SelectedFinishRecord = MaximumRecordNumber;

            // A reset counts as a confirmed choice and replaces Value immediately.
            BackupForm();
        }

        /// <summary>
        /// Resets the form to default settings using the current file
        /// and the given template.
        /// </summary>
        /// <param name="TheTemplate">
        /// The given template.
        /// </param>
        public void SetTemplate(PQSRecordSelection TheTemplate)
        {
            int Start = TheTemplate.Start;
            int Finish = TheTemplate.Start + TheTemplate.Amount - 1;
            int Amount = TheTemplate.Amount;

            // A template running past the end is slid back to keep its length where possible; only
            // if that pushes the start below the minimum is it shortened.
            if (Finish > MaximumRecordNumber)
            {
                Finish = MaximumRecordNumber;
                // With a maximum of 99, a start of 90 and an amount of 20, the finish becomes 99
                // and the start 80, keeping 20 records.
                Start = Finish - Amount + 1;

                if (Start < MinimumRecordNumber)
                {
                    Start = MinimumRecordNumber;
                }

                // Amount is recomputed here but not used afterwards; the selection comes from
                // Start and Finish alone.
                Amount = Finish - Start + 1;
            }

            // A template that lies wholly inside the range is passed on unchanged, and the start
            // and finish setters still clamp it.
            SelectedRecordFinishNumberTextBox.Text = (MaximumRecordNumber + 1).ToString();
            SelectedStartRecord = Start;
            SelectedFinishRecord = Finish;

            BackupForm();
        }

        /// <summary>
        /// Resets the form to default settings using the given file and the
        /// current selection.
        /// </summary>
        /// <param name="TheFile">
        /// The given file.
        /// </param>
        public void SetFile(FileBase TheFile)
        {
            File = TheFile;
            // RecordTimes is filled before SetRanges, which reads its length and its first and
            // last times.
            RecordTimes = File.RecordTimes.Select(Time => Time.Time).ToArray();

            // The range is zero-based and inclusive, so a file with 100 records gives indices 0 to
            // 99.
            SetRanges(0, TheFile.GetNumRecord() - 1);
            BackupForm();
        }

        /// <summary>
        /// Rounds the given time to the nearest millisecond.
        /// </summary>
        /// <param name="TheTime">
        /// The given time.
        /// </param>
        /// <returns></returns>
        public static DateTime RoundTime(DateTime TheTime)
        {
            // 10000 ticks is one millisecond, since a tick is 100 nanoseconds.
            return TheTime.RoundToTicks(10000L);
        }

        /// <summary>
        /// Gets the start record fixed to make sure it is
        /// between the minimum and maximum record number range.
        /// </summary>
        /// <param name="TheMinimumRecordNumber">
        /// The given minimum record number.
        /// </param>
        /// <param name="TheStartRecord">
        /// The given start record.
        /// </param>
        /// <param name="TheFinishRecord">
        /// The given finish record.
        /// </param>
        /// <returns></returns>
        public static int FixStartRecord(int TheMinimumRecordNumber,
            int TheStartRecord, int TheFinishRecord)
        {
            int StartRecord = TheStartRecord;

            // The minimum is applied before the finish, so when the two disagree the finish wins
            // and the start never lies after the finish.
            if (StartRecord < TheMinimumRecordNumber)
            {
                StartRecord = TheMinimumRecordNumber;
            }

            if (StartRecord > TheFinishRecord)
            {
                StartRecord = TheFinishRecord;
            }

            return StartRecord;
        }

        /// <summary>
        /// Gets the finish record fixed to make sure it is
        /// between the minimum and maximum record number range.
        /// </summary>
        /// <param name="TheMaximumRecordNumber">
        /// The given maximum record number.
        /// </param>
        /// <param name="TheStartRecord">
        /// The given start record.
        /// </param>
        /// <param name="TheFinishRecord">
        /// The given finish record.
        /// </param>
        /// <returns></returns>
        public static int FixFinishRecord(int TheMaximumRecordNumber,
            int TheStartRecord, int TheFinishRecord)
        {
            int FinishRecord = TheFinishRecord;

            // The start is applied before the maximum, so when the two disagree the maximum wins.
            if (FinishRecord < TheStartRecord)
            {
                FinishRecord = TheStartRecord;
            }

            if (FinishRecord > TheMaximumRecordNumber)
            {
                FinishRecord = TheMaximumRecordNumber;
            }

            return FinishRecord;
        }

        /// <summary>
        /// Gets the record for the given time.
        /// </summary>
        /// <param name="TheRecordTimes">
        /// The given record time.
        /// </param>
        /// <param name="TheTime">
        /// The given time.
        /// </param>
        /// <returns></returns>
        public static int TimeToRecord(DateTime[] TheRecordTimes, DateTime TheTime)
        {
            // Get the first and last available times.
            DateTime FirstTime = TheRecordTimes.First();
            DateTime LastTime = TheRecordTimes.Last();
            // Clamping first keeps the search within the stored times for entries before the first
            // or after the last record.
            DateTime CurrentTime = TheTime;

            // Fix the given time so it is between the first and last
            // available times.
            if (CurrentTime < FirstTime)
            {
                CurrentTime = FirstTime;
            }

            if (CurrentTime > LastTime)
            {
                CurrentTime = LastTime;
            }

            // Return the current record.
            int TheRecord = BinarySearch.SearchReturnClosestMatch
                (TheRecordTimes, 0, TheRecordTimes.Length - 1,
                CurrentTime, (TheTimes, TheIndex) => TheTimes[TheIndex]);

            // The result is a zero-based index into the record times.
            return TheRecord;
        }

        /// <summary>
        /// Gets the time for the given record.
        /// </summary>
        /// <param name="TheMinimumRecordNumber">
        /// The minimum record number.
        /// </param>
        /// <param name="TheMaximumRecordNumber">
        /// The maximum record number.
        /// </param>
        /// <param name="TheRecordTimes">
        /// The record times.
        /// </param>
        /// <param name="TheRecord">
        /// The given record.
        /// </param>
        /// <returns></returns>
        public static DateTime RecordToTime(int TheMinimumRecordNumber, int TheMaximumRecordNumber,
            DateTime[] TheRecordTimes, int TheRecord)
        {
            int Record = TheRecord;

            // Fix the given record so it is between the minimum and
            // maximum record number.
            if (Record < TheMinimumRecordNumber)
            {
                Record = TheMinimumRecordNumber;
            }

            if (Record > TheMaximumRecordNumber)
            {
                Record = TheMaximumRecordNumber;
            }

            // Return the current time.
            DateTime TheTime = TheRecordTimes[Record];
            // The record is clamped before indexing, so an out-of-range number yields the first or
            // last stored time instead of an exception.
            return TheTime;
        }

        /// <summary>
        /// Sets the form to default setting on load.
        /// </summary>
        /// <param name="sender"> The object that raised the event. </param>
        /// <param name="e"> Provides data for the EventArgs event. </param>
        private void PQSRecordsForm_Load(object sender, EventArgs e)
        {
            RestoreForm();
            // Focus goes to the group box so no entry box holds focus on open; leaving one later
            // would fire its Validating handler.
            RecordsGroupBox.Select();
        }

        /// <summary>
        /// Backs up the form when it is closed.
        /// </summary>
        /// <param name="sender"> The object that raised the event. </param>
        /// <param name="e"> Provides data for FormClosingEventArgs event. </param>
        private void PQSRecordsForm_FormClosing(object sender,
            FormClosingEventArgs e)
        {
            // Moving focus away from the entry box being edited makes its Validating handler run,
            // so a pending entry is applied before the selection is kept.
            OKButton.Select();

            // Only an OK close keeps the selection; Cancel and other closes leave Value unchanged.
            if (DialogResult == DialogResult.OK)
            {
                BackupForm();
            }
        }

        /// <summary>
        /// Determines the effects of the event after
        /// the selected start date time text box is
        /// validated.
        /// </summary>
        /// <param name="sender"> The object that raised the event. </param>
        /// <param name="e"> Provides data for CancelEventArgs event. </param>
        private void SelectedStartDateTimeTextBox_Validating(object sender,
            System.ComponentModel.CancelEventArgs e)
        {
            // A typed time is snapped to the nearest stored record and then kept no later than the
            // finish record.
            int Record = FixStartRecord(
                TimeToRecord(SelectedStartDateTimeTextBox.Value));
            DateTime Time = RecordToTime(Record);

            // The box is rewritten with the snapped record's time, so it always shows a real
            // record time.
            SelectedStartDateTimeTextBox.Value = RoundTime(Time);
            SelectedRecordStartNumberTextBox.Text = (Record + 1).ToString();
            // The count is recomputed from the number boxes, so the record number must be written
            // first.
            SelectedRecordsNumberTextBox.Text = SelectedRecordAmount.ToString();
        }

        /// <summary>
        /// Determines the effects of the event after
        /// the selected finish date time text box is
        /// validated.
        /// </summary>
        /// <param name="sender"> The object that raised the event. </param>
        /// <param name="e"> Provides data for CancelEventArgs event. </param>
        private void SelectedFinishDateTimeTextBox_Validating(object sender,
            System.ComponentModel.CancelEventArgs e)
        {
            int Record = FixFinishRecord(
                TimeToRecord(SelectedFinishDateTimeTextBox.Value));
            DateTime Time = RecordToTime(Record);

            SelectedFinishDateTimeTextBox.Value = RoundTime(Time);
            SelectedRecordFinishNumberTextBox.Text = (Record + 1).ToString();
            SelectedRecordsNumberTextBox.Text = SelectedRecordAmount.ToString();
        }

        /// <summary>
        /// Determines the effects of the event after
        /// the selected records number text box is
        /// validated.
        /// </summary>
        /// <param name="sender"> The object that raised the event. </param>
        /// <param name="e"> Provides data for CancelEventArgs event. </param>
        private void SelectedRecordsNumberTextBox_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            int RecordAmount = FixRecordAmount(
                SelectedRecordsNumberTextBox.getInt());
            // The finish is the start plus the clamped amount, less one because both ends count; a
            // start of record 5 and 3 records gives record 7.
            int FinishRecord = 
                SelectedRecordStartNumberTextBox.getInt() - 1 +
                RecordAmount - 1;

            SelectedRecordsNumberTextBox.Text =
                RecordAmount.ToString();
            SelectedRecordFinishNumberTextBox.Text =
                (FinishRecord + 1).ToString();
            // The finish handler is run to refresh the finish time and to rewrite the count from
            // the final range.
            SelectedRecordFinishNumberTextBox_Validating(null, null);
        }

        /// <summary>
        /// Sets the selected starting point to the first record.
        /// </summary>
        /// <param name="sender"> The object that raised the event. </param>
        /// <param name="e"> Provides data for the EventArgs event. </param>
        private void TotalStartButton_Click(object sender, EventArgs e)
        {
            TotalRecordStartButton_Click(sender, e);
        }

        /// <summary>
        /// Sets the selected finishing point to the last record.
        /// </summary>
        /// <param name="sender"> The object that raised the event. </param>
        /// <param name="e"> Provides data for the EventArgs event. </param>
        private void TotalFinishButton_Click(object sender, EventArgs e)
        {
            TotalRecordFinishButton_Click(sender, e);
        }

        /// <summary>
        /// Determines the effects of the event after
        /// the selected start record number text box is
        /// validated.
        /// </summary>
        /// <param name="sender"> The object that raised the event. </param>
        /// <param name="e"> Provides data for CancelEventArgs event. </param>
        private void SelectedRecordStartNumberTextBox_Validating(object sender,
            System.ComponentModel.CancelEventArgs e)
        {
            int Record = FixStartRecord(
                SelectedRecordStartNumberTextBox.getInt() - 1);
            DateTime Time = RecordToTime(Record);
            // Round-tripping through the time picks the first of several records that share a
            // timestamp so the number and time boxes agree.
            int Record1 = TimeToRecord(Time);

            SelectedRecordStartNumberTextBox.Text = (Record1 + 1).ToString();
            SelectedStartDateTimeTextBox.Value = RoundTime(Time);
            SelectedRecordsNumberTextBox.Text = SelectedRecordAmount.ToString();
        }

        /// <summary>
        /// Determines the effects of the event after
        /// the selected finish record number text box is
        /// validated.
        /// </summary>
        /// <param name="sender"> The object that raised the event. </param>
        /// <param name="e"> Provides data for CancelEventArgs event. </param>
        private void SelectedRecordFinishNumberTextBox_Validating(object sender,
            System.ComponentModel.CancelEventArgs e)
        {
            int Record = FixFinishRecord(
                SelectedRecordFinishNumberTextBox.getInt() - 1);
            DateTime Time = RecordToTime(Record);
            int Record1 = TimeToRecord(Time);

            SelectedRecordFinishNumberTextBox.Text = (Record1 + 1).ToString();
            SelectedFinishDateTimeTextBox.Value = RoundTime(Time);
            SelectedRecordsNumberTextBox.Text = SelectedRecordAmount.ToString();
        }

        /// <summary>
        /// Determines the effects of clicking the Total Record
        /// Start button.
        /// </summary>
        /// <param name="sender"> The object that raised the event. </param>
        /// <param name="e"> Provides data for the EventArgs event. </param>
        private void TotalRecordStartButton_Click(object sender, EventArgs e)
        {
            DateTime Time = RecordTimes.First();

            SelectedStartDateTimeTextBox.Value = RoundTime(Time);
            // Only the start fields change; the finish is left as it is and the count is
            // recomputed from the new range.
            SelectedRecordStartNumberTextBox.Text = (MinimumRecordNumber + 1).ToString();
            SelectedRecordsNumberTextBox.Text = SelectedRecordAmount.ToString();
        }

        /// <summary>
        /// Determines the effects of clicking the Total Record
        /// Finish button.
        /// </summary>
        /// <param name="sender"> The object that raised the event. </param>
        /// <param name="e"> Provides data for the EventArgs event. </param>
        private void TotalRecordFinishButton_Click(object sender, EventArgs e)
        {
            DateTime Time = RecordTimes.Last();

            SelectedFinishDateTimeTextBox.Value = RoundTime(Time);
            // Only the finish fields change; the start is left as it is and the count is
            // recomputed from the new range.
            SelectedRecordFinishNumberTextBox.Text = (MaximumRecordNumber + 1).ToString();
            SelectedRecordsNumberTextBox.Text = SelectedRecordAmount.ToString();
        }

        /// <summary>
        /// Sets the dialog result to DialogResult.OK to signify that
        /// the ok button has been clicked.
        /// </summary>
        /// <param name="sender"> The object that raised the event. </param>
        /// <param name="e"> Provides data for the EventArgs event. </param>
        private void OKButton_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes the modal dialog, and FormClosing then keeps the
            // selection.
            DialogResult = DialogResult.OK;
        }
        #endregion

    }
}
