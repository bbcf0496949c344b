using PQProFramework.Extensions;
using PQProFramework.Helpers;
using PowerView2.Controls.TextBoxes;
using PowerView2.EventRecords;
using PowerView2.Framework;
using PowerView2.Helpers;
using PowerView2.Interfaces;
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace PowerView2.Forms
{
    /// <summary>
    /// Form used to display X axis settings.
    /// </summary>
    public class CalculatedEventsXAxisForm : PopupForm, IXAxisSettings
    {
        #region Constructors

        /// <summary>
        /// Creates a new <see cref="CalculatedEventsXAxisForm"/> object.
        /// </summary>
        public CalculatedEventsXAxisForm()
        {
            //Initialize all variables.
            InitializeComponent();
            Initialize();
        }

        /// <summary>
        /// Initializes a new <see cref="CalculatedEventsXAxisForm"/>.
        /// </summary>
        private void Initialize()
        {
            RecordsNumberTextBox.SetSettings(true, false);
            StartRecordNumberTextBox.SetSettings(false, false);
            FinishRecordNumberTextBox.SetSettings(false, false);
        }

        #endregion
        #region Properties

        /// <summary>
        /// Gets the selected start record number.
        /// </summary>
        public int SelectedStartRecordNumber { get { return StartRecordNumberTextBox.getInt() - 1; } }

        /// <summary>
        /// Gets the selected finish record number.
        /// </summary>
        public int SelectedFinishRecordNumber { get { return FinishRecordNumberTextBox.getInt() - 1; } }

        #endregion

        #region Methods

        /// <summary>
        /// Set only by SetFile, which only SetSurveryTime calls. SetSurveryTime must therefore run
        /// before SetOriginal, SetTimeSpan or any getter, because until then File and Times are
        /// null.
        /// </summary>
        private FileBase File;
        /// <summary>
        /// Record times in file order. An index into this array is a 0-based record number, while
        /// every record number text box shows that number plus one.
        /// </summary>
        private DateTime[] Times;
        /// <summary>
        /// Times of the records at MinimumNumber and MaximumNumber, rounded the same way as every
        /// displayed time.
        /// </summary>
        private DateTime MinimumTime;
        private DateTime MaximumTime;
        /// <summary>
        /// Inclusive 0-based bounds of the records the user may select, set by SetRecordRange.
        /// </summary>
        private int MinimumNumber;
        private int MaximumNumber;

        /// <summary>
        /// Date-time box text captured on Enter and compared on Validating to tell whether the user
        /// edited it.
        /// </summary>
        private string StartTextBackup;
        private string FinishTextBackup;

        #region Helpers

        /// <summary>
        /// 10000 ticks of 100 ns each make one millisecond. That is the finest unit the date-time
        /// mask and the button format show, so bound times match what the user sees.
        /// </summary>
        private DateTime ToTruncated(DateTime TheTime)
        {
            return TheTime.RoundToTicks(10000);
        }
        /// <summary>
        /// Converts the specified <see cref="DateTime"/> object to a record number.
        /// </summary>
        /// <param name="TheTime">The <see cref="DateTime"/> to be converted.</param>
        /// <returns>The converted value.</returns>
        private int TimeToNumber(DateTime TheTime)
        {
            // The result is used directly as an index into Times and as a 0-based record number.
            return SearchHelper.SearchForNearest(Times, TheTime);
        }

        /// <summary>
        /// Converts the specified record number to a <see cref="DateTime"/> object.
        /// </summary>
        /// <param name="TheNumber">The record number to be converted.</param>
        /// <returns>The converted value.</returns>
        private DateTime NumberToTime(int TheNumber)
        {
            // TheNumber must lie between 0 and Times.Length - 1.
            return ToTruncated(Times[TheNumber]);
        }

        /// <summary>
        /// Ensures that the specified <see cref="DateTime"/> object is within bounds. Returns the fixed value.
        /// </summary>
        /// <param name="TheTime">The time to be checked.</param>
        /// <returns>The fixed value.</returns>
        private DateTime FixTime(DateTime TheTime)
        {
            // Typed times outside the data range snap to its ends before the record lookup.
            DateTime Value = TheTime;
            if (Value < this.MinimumTime)
            {
                Value = this.MinimumTime;
            }

            if (Value > MaximumTime)
            {
                Value = MaximumTime;
            }

            return Value;
        }

        /// <summary>
        /// Ensures that the specified record number is within bounds of the start record number text box. Returns the fixed value.
        /// </summary>
        /// <param name="TheStartNumber">The record number to be checked.</param>
        /// <returns>The fixed value.</returns>
        private int FixStartNumber(int TheStartNumber)
        {
            // The finish box holds a 1-based number, so one is subtracted to compare with 0-based
            // records.
            int FinishNumber = FinishRecordNumberTextBox.getInt() - 1;
            int Value = TheStartNumber;
            if (Value > FinishNumber)
            {
                Value = FinishNumber;
            }

            // The range bounds are applied after the finish bound and override it. With finish 2
            // and MinimumNumber 5, the start comes out as 5, past the finish.
            if (Value < MinimumNumber)
            {
                Value = MinimumNumber;
            }

            if (Value > MaximumNumber)
            {
                Value = MaximumNumber;
            }

            return Value;
        }

        /// <summary>
        /// Ensures that the specified record number is within bounds of the finish record number text box. Returns the fixed value.
        /// </summary>
        /// <param name="TheFinishNumber">The record number to be checked.</param>
        /// <returns>The fixed value.</returns>
        private int FixFinishNumber(int TheFinishNumber)
        {
            // The start box holds a 1-based number, so one is subtracted to compare with 0-based
            // records.
            int StartNumber = StartRecordNumberTextBox.getInt() - 1;
            int Value = TheFinishNumber;
            if (Value < StartNumber)
            {
                Value = StartNumber;
            }

            // Same order as FixStartNumber: the range bounds come last and override the start
            // bound.
            if (Value < MinimumNumber)
            {
                Value = MinimumNumber;
            }

            if (Value > MaximumNumber)
            {
                Value = MaximumNumber;
            }

            return Value;
        }

        /// <summary>
        /// Ensures that the specified amount is within bounds of the records text box. Returns the fixed value.
        /// </summary>
        /// <param name="TheAmount">The number of records to be checked.</param>
        /// <returns>The fixed value.</returns>
        private int FixAmount(int TheAmount)
        {
            int StartNumber = StartRecordNumberTextBox.getInt() - 1;
            // This reduces to StartNumber - StartNumber + 1, so at least one record is always
            // kept.
            int Minimum = StartRecordNumberTextBox.getInt() - 1 - StartNumber + 1;
            // Counts the records from the start to MaximumNumber inclusive. With a MaximumNumber
            // of 99 and a 0-based start of 10, the cap is 90.
            int Maximum = MaximumNumber - StartNumber + 1;
            int Value = TheAmount;
            if (Value < Minimum)
            {
                Value = Minimum;
            }

            if (Value > Maximum)
            {
                Value = Maximum;
            }

            return Value;
        }

        /// <summary>
        /// Sets the start record number.
        /// </summary>
        /// <param name="TheStartNumber">The record number to be set.</param>
        private void SetStartNumber(int TheStartNumber)
        {
            // The finish is read before anything changes. The count is inclusive: a 0-based start
            // of 4 and finish of 9 give 6 records.
            int FinishNumber = FinishRecordNumberTextBox.getInt() - 1;
            DateTime StartTime = NumberToTime(TheStartNumber);
            StartRecordDateTimeTextBox.Value = StartTime;
            StartRecordNumberTextBox.Text = (TheStartNumber + 1).ToString();
            RecordsNumberTextBox.Text = (FinishNumber - TheStartNumber + 1).ToString();
        }

        /// <summary>
        /// Sets the finish record number.
        /// </summary>
        /// <param name="TheFinishNumber">The record number to be set.</param>
        private void SetFinishNumber(int TheFinishNumber)
        {
            // The count is inclusive: a 0-based start of 4 and finish of 9 give 6 records.
            int StartNumber = StartRecordNumberTextBox.getInt() - 1;
            DateTime FinishTime = NumberToTime(TheFinishNumber);
            FinishRecordDateTimeTextBox.Value = FinishTime;
            FinishRecordNumberTextBox.Text = (TheFinishNumber + 1).ToString();
            RecordsNumberTextBox.Text = (TheFinishNumber - StartNumber + 1).ToString();
        }

        /// <summary>
        /// Sets the current file and initializes the time table.
        /// </summary>
        /// <param name="TheFile">The file to be set.</param>
        private void SetFile(FileBase TheFile)
        {
            File = TheFile;
            Times = File.RecordTimes.Select(Time => Time.Time).ToArray();
        }

        private void SetRecordRange(int TheMinimumRecordNumber, int TheMaximumRecordNumber)
        {
            //Compute the minimum and maximum times.
            MinimumTime = ToTruncated(File.GetRecordTime(TheMinimumRecordNumber).Time);
            MaximumTime = ToTruncated(File.GetRecordTime(TheMaximumRecordNumber).Time);

            // These must be set before the validating calls below, since the Fix methods read
            // them.
            MinimumNumber = TheMinimumRecordNumber;
            MaximumNumber = TheMaximumRecordNumber;

            // Shown 1-based. The validating calls below clamp them and fill in the date boxes and
            // the record count.
            StartRecordNumberTextBox.Text = (MinimumNumber + 1).ToString();
            FinishRecordNumberTextBox.Text = (MaximumNumber + 1).ToString();

            MinimumButton.Text = MinimumTime.ToString("yyyy/MM/dd HH:mm:ss.fff");
            MaximumButton.Text = MaximumTime.ToString("yyyy/MM/dd HH:mm:ss.fff");
            // Inclusive count: records 0 to 99 give 100.
            RecordsButton.Text = ((TheMaximumRecordNumber - TheMinimumRecordNumber + 1)).ToString();

            // Start is validated first, while the finish box already holds the maximum, so
            // FixStartNumber compares against the new finish. Neither handler reads its null
            // sender or args.
            StartRecordNumberTextBox_Validating(null, null);
            FinishRecordNumberTextBox_Validating(null, null);
        }

        public void SetWaveformStartRecord(int startRecord)
        {
            // This form selects records only; callers must not use it for waveform or event
            // positioning.
            throw new NotSupportedException();
        }

        public void SetEventRecord(EventRecord record, SECOND_QUALIFIER qualifier)
        {
            throw new NotSupportedException();
        }

        #endregion

        #region IXAxisSettings Implementation

        public void SetTimeSpan(double start, double end)
        {
            //Get the date time.
            DateTime Start = TimeHelper.FromDaysOffset(start);
            // Both days offsets become record numbers here. The validating calls below then clamp
            // them into the allowed range.
            int StartRecordNumber = TimeToNumber(Start);
            DateTime End = TimeHelper.FromDaysOffset(end);
            int EndRecordNumber = TimeToNumber(End);

            StartRecordNumberTextBox.Text = (StartRecordNumber + 1).ToString();
            FinishRecordNumberTextBox.Text = (EndRecordNumber + 1).ToString();

            StartRecordNumberTextBox_Validating(null, null);
            FinishRecordNumberTextBox_Validating(null, null);
        }

        /// <summary>
        /// The extra arguments are ignored; only the span is used.
        /// </summary>
        public void SetTimeSpan(double start, double end, double[] starts)
        {
            SetTimeSpan(start, end);
        }

        public void SetTimeSpan(double start, double end, double[] starts, int numWaves, double samplesPerCycle)
        {
            SetTimeSpan(start, end);
        }

        public void SetOriginal(double start, double end, bool timeMode, double timeBetween)
        {
            //Get the date times.
            DateTime Start = TimeHelper.FromDaysOffset(start);
            DateTime End = TimeHelper.FromDaysOffset(end);
            // timeMode and timeBetween are ignored, because the range is defined by records only.
            int MinimumRecordNumber = TimeToNumber(Start);
            int MaximumRecordNumber = TimeToNumber(End);

            //Set the record numbers.
            SetRecordRange(MinimumRecordNumber, MaximumRecordNumber);
        }

        public void SetOriginal(double start, double end, bool timeMode, double timeBetween, double freq)
        {
            SetOriginal(start, end, timeMode, timeBetween);
        }

        public double GetStart(bool milli)
        {
            //Get the number ot start at.
            double Result = GetStartDate().ToDaysOffset();

            //If milli, convert days offset to seconds offset.
            if (milli)
            {
                // One day is 86400 s, so a start 0.25 day after the original start gives 21600.
                Result = (Result - GetOriginalStart()) * 24.0 * 60 * 60;
            }

            return Result;
        }

        /// <summary>
        /// Gets the start record time.
        /// </summary>
        /// <returns>The start record time.</returns>
        public DateTime GetStartDate()
        {
            int Index = StartRecordNumberTextBox.getInt() - 1;

            // Full record time from File, without the millisecond rounding applied to the
            // displayed values.
            return File.GetRecordTime(Index).Time;
        }

        /// <summary>
        /// Gets the finish record time.
        /// </summary>
        /// <returns>The finish record time.</returns>
        public DateTime GetEndDate()
        {
            int Index = FinishRecordNumberTextBox.getInt() - 1;

            return File.GetRecordTime(Index).Time;
        }

        public double GetEnd(bool milli)
        {
            //Get the number ot end at.
            double Result = GetEndDate().ToDaysOffset();

            //If milli, convert days offset to seconds offset.
            if (milli)
            {
                Result = (Result - GetOriginalStart()) * 24.0 * 60 * 60;
            }

            return Result;
        }

        public double GetOriginalStart()
        {
            // Time of the first selectable record. GetStart and GetEnd measure seconds from it.
            return File.GetRecordTime(MinimumNumber).Time.ToDaysOffset();
        }

        public double GetOriginalEnd()
        {
            return File.GetRecordTime(MaximumNumber).Time.ToDaysOffset();
        }

        /// <summary>
        /// Gets the start record number.
        /// </summary>
        /// <returns>The start record number.</returns>
        public int GetStartRecord()
        {
            return StartRecordNumberTextBox.getInt() - 1;
        }

        /// <summary>
        /// Gets the number of records.
        /// </summary>
        /// <returns>The number of records.</returns>
        public int GetNumRecord()
        {
            // Inclusive, and the same with 1-based or 0-based numbers: boxes 3 and 7 give 5.
            return FinishRecordNumberTextBox.getInt() - StartRecordNumberTextBox.getInt() + 1;
        }

        public bool GetAuto()
        {
            return true;
        }

        /// <summary>
        /// Loads the record times of the current file.
        /// </summary>
        /// <param name="start">The survey start time.</param>
        /// <param name="end">The survey end time.</param>
        public void SetSurveryTime(DateTime start, DateTime end)
        {
            // The survey times are ignored; records come from the file currently held by
            // AppContext.
            SetFile(PowerView2.Framework.AppContext.File);
        }

        /// <summary>
        /// Gets the cycle limit.
        /// </summary>
        /// <returns>The cycle limit.</returns>
        public double GetCycleLimit()
        {
            // Always 0; this form has no cycle settings.
            return 0;
        }

        /// <summary>
        /// Converts the specified start time to a cycle.
        /// </summary>
        /// <param name="startTime">The start time to be converted.</param>
        /// <returns>The start cycle.</returns>
        public double ConvertStartTimeToStartCycle(double startTime)
        {
            return 0;
        }

        /// <summary>
        /// Converts the specifiec start and end time to a cycle amount.
        /// </summary>
        /// <param name="startTime">The start time.</param>
        /// <param name="endTime">The end time.</param>
        /// <returns>The cycle amount.</returns>
        public double ConvertTimeRangeToCycleAmount(double startTime, double endTime)
        {
            return 0;
        }

        #endregion

        /// <summary>
        /// Shows this form and returns its result.
        /// </summary>
        /// <returns>The result of this form.</returns>
        public DialogResult ShowForm()
        {
            return ShowPopUpForm();
        }

        /// <summary>
        /// Prepares this form for display.
        /// </summary>
        /// <param name="sender">The sender of the new event.</param>
        /// <param name="e">A <see cref="EventArgs"/> that contains the event data.</param>
        private void CalculatedEventsXAxisForm_Load(object sender, EventArgs e)
        {
            TimeScaleGroupBox.Select();
        }

        /// <summary>
        /// Sets focus on the OK button when the form closes.
        /// </summary>
        /// <param name="sender">The sender of the form closing event.</param>
        /// <param name="e">A <see cref="FormClosingEventArgs"/> that contains the event data.</param>
        private void CalculatedEventsXAxisForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Moving focus to OK raises Validating on the box being edited, so a pending edit is
            // applied before the caller reads the range.
            OKButton.Select();
        }

        /// <summary>
        /// Saves the current value for future checking.
        /// </summary>
        /// <param name="sender">The sender of the enter event.</param>
        /// <param name="e">A <see cref="EventArgs"/> that contains the event data.</param>
        private void StartRecordDateTimeTextBox_Enter(object sender, EventArgs e)
        {
            StartTextBackup = StartRecordDateTimeTextBox.Text;
        }

        /// <summary>
        /// Checks time and sets it.
        /// </summary>
        /// <param name="sender">The sender of the validating event.</param>
        /// <param name="e">A <see cref="CancelEventArgs"/> that contains the event data.</param>
        private void StartRecordDateTimeTextBox_Validating(object sender, CancelEventArgs e)
        {
            DateTime Time = FixTime(StartRecordDateTimeTextBox.Value);
            int Index = FixStartNumber(TimeToNumber(Time));

            //If the same text is in textbox, exit.
            if (StartRecordDateTimeTextBox.Text == StartTextBackup)
            {
                // An unedited box keeps the record number already shown, so a focus pass never
                // re-derives it from the millisecond-rounded time.
                return;
            }

            //Set the start number.
            SetStartNumber(Index);
        }

        /// <summary>
        /// Saves the current value for future checking.
        /// </summary>
        /// <param name="sender">The sender of the enter event.</param>
        /// <param name="e">A <see cref="EventArgs"/> that contains the event data.</param>
        private void FinishRecordDateTimeTextBox_Enter(object sender, EventArgs e)
        {
            FinishTextBackup = FinishRecordDateTimeTextBox.Text;
        }

        /// <summary>
        /// Checks time and sets it.
        /// </summary>
        /// <param name="sender">The sender of the validating event.</param>
        /// <param name="e">A <see cref="CancelEventArgs"/> that contains the event data.</param>
        private void FinishRecordDateTimeTextBox_Validating(object sender, CancelEventArgs e)
        {
            DateTime Time = FixTime(FinishRecordDateTimeTextBox.Value);
            int Index = FixFinishNumber(TimeToNumber(Time));

            //If the same text is in textbox, exit.
            if (FinishRecordDateTimeTextBox.Text == FinishTextBackup)
            {
                // An unedited box keeps the record number already shown, so a focus pass never
                // re-derives it from the millisecond-rounded time.
                return;
            }

            SetFinishNumber(Index);
        }

        /// <summary>
        /// Checks the number of records and sets it.
        /// </summary>
        /// <param name="sender">The object sending the event.</param>
        /// <param name="e">A <see cref="CancelEventArgs"/> that contains the event data.</param>
        private void RecordsNumberTextBox_Validating(object sender, CancelEventArgs e)
        {
            int Amount = FixAmount(RecordsNumberTextBox.getInt());
            // The start box is 1-based. A start box of 11 and 5 records give a 0-based finish of
            // 14, shown as 15.
            int NewFinish = (StartRecordNumberTextBox.getInt() - 1) + Amount - 1;

            SetFinishNumber(NewFinish);
        }

        /// <summary>
        /// Checks the start record number and moves the finish record number if needed.
        /// </summary>
        /// <param name="sender">The object sending the event.</param>
        /// <param name="e">A <see cref="CancelEventArgs"/> that contains the event data.</param>
        private void StartRecordNumberTextBox_Validating(object sender, CancelEventArgs e)
        {
            // SetStartNumber also rewrites the date box and the record count from the clamped
            // value.
            int StartNumber = FixStartNumber(StartRecordNumberTextBox.getInt() - 1);
            
            SetStartNumber(StartNumber);
        }

        /// <summary>
        /// Checks the finish record number and moves the start record number if needed.
        /// </summary>
        /// <param name="sender">The object sending the event.</param>
        /// <param name="e">A <see cref="CancelEventArgs"/> that contains the event data.</param>
        private void FinishRecordNumberTextBox_Validating(object sender, CancelEventArgs e)
        {
            int FinishNumber = FixFinishNumber(FinishRecordNumberTextBox.getInt() - 1);

            SetFinishNumber(FinishNumber);
        }

        /// <summary>
        /// Sets the start record number to the recommended minimum.
        /// </summary>
        /// <param name="sender">The object sending the event.</param>
        /// <param name="e">A <see cref="EventArgs"/> that contains the event data.</param>
        private void MinimumButton_Click(object sender, EventArgs e)
        {
            // Only the start moves; the finish keeps its value.
            StartRecordNumberTextBox.Text = (MinimumNumber + 1).ToString();
            StartRecordNumberTextBox_Validating(null, null);
        }

        /// <summary>
        /// Sets the finish record number to the recommended maximum.
        /// </summary>
        /// <param name="sender">The object sending the event.</param>
        /// <param name="e">A <see cref="EventArgs"/> that contains the event data.</param>
        private void MaximumButton_Click(object sender, EventArgs e)
        {
            FinishRecordNumberTextBox.Text = (MaximumNumber + 1).ToString();
            FinishRecordNumberTextBox_Validating(null, null);
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.QuitButton = new System.Windows.Forms.Button();
            this.DataRecordsLabel = new System.Windows.Forms.Label();
            this.RecordsButton = new System.Windows.Forms.Button();
            this.DisplayRecordsLabel = new System.Windows.Forms.Label();
            this.RecordsNumberTextBox = new NumberTextBox();
            this.MaximumButton = new System.Windows.Forms.Button();
            this.DataToLabel = new System.Windows.Forms.Label();
            this.MinimumButton = new System.Windows.Forms.Button();
            this.DataFromLabel = new System.Windows.Forms.Label();
            this.FinishRecordNumberTextBox = new NumberTextBox();
            this.SelectedToLabel = new System.Windows.Forms.Label();
            this.StartRecordNumberTextBox = new NumberTextBox();
            this.FinishRecordDateTimeTextBox = new PowerView2.Controls.TextBoxes.DateTimeTextBox();
            this.DisplayToLabel = new System.Windows.Forms.Label();
            this.StartRecordDateTimeTextBox = new PowerView2.Controls.TextBoxes.DateTimeTextBox();
            this.RecordNumberLabel = new System.Windows.Forms.Label();
            this.DisplayFromLabel = new System.Windows.Forms.Label();
            this.OKButton = new System.Windows.Forms.Button();
            this.TimeScaleGroupBox = new System.Windows.Forms.GroupBox();
            this.TimeScaleGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // QuitButton
            // 
            this.QuitButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.QuitButton.Location = new System.Drawing.Point(557, 155);
            this.QuitButton.Name = "QuitButton";
            this.QuitButton.Size = new System.Drawing.Size(75, 23);
            this.QuitButton.TabIndex = 2;
            this.QuitButton.Text = "Cancel";
            this.QuitButton.UseVisualStyleBackColor = true;
            // 
            // DataRecordsLabel
            // 
            this.DataRecordsLabel.AutoSize = true;
            this.DataRecordsLabel.Location = new System.Drawing.Point(553, 90);
            this.DataRecordsLabel.Name = "DataRecordsLabel";
            this.DataRecordsLabel.Size = new System.Drawing.Size(47, 13);
            this.DataRecordsLabel.TabIndex = 15;
            this.DataRecordsLabel.Text = "Records";
            // 
            // RecordsButton
            // 
            this.RecordsButton.Enabled = false;
            this.RecordsButton.Location = new System.Drawing.Point(447, 85);
            this.RecordsButton.Name = "RecordsButton";
            this.RecordsButton.Size = new System.Drawing.Size(100, 23);
            this.RecordsButton.TabIndex = 14;
            this.RecordsButton.UseVisualStyleBackColor = true;
            // 
            // DisplayRecordsLabel
            // 
            this.DisplayRecordsLabel.AutoSize = true;
            this.DisplayRecordsLabel.Location = new System.Drawing.Point(553, 30);
            this.DisplayRecordsLabel.Name = "DisplayRecordsLabel";
            this.DisplayRecordsLabel.Size = new System.Drawing.Size(47, 13);
            this.DisplayRecordsLabel.TabIndex = 5;
            this.DisplayRecordsLabel.Text = "Records";
            // 
            // RecordsNumberTextBox
            // 
            this.RecordsNumberTextBox.Location = new System.Drawing.Point(447, 27);
            this.RecordsNumberTextBox.Name = "RecordsNumberTextBox";
            this.RecordsNumberTextBox.Size = new System.Drawing.Size(100, 20);
            this.RecordsNumberTextBox.TabIndex = 4;
            this.RecordsNumberTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.RecordsNumberTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.RecordsNumberTextBox_Validating);
            // 
            // MaximumButton
            // 
            this.MaximumButton.Location = new System.Drawing.Point(291, 85);
            this.MaximumButton.Name = "MaximumButton";
            this.MaximumButton.Size = new System.Drawing.Size(150, 23);
            this.MaximumButton.TabIndex = 13;
            this.MaximumButton.UseVisualStyleBackColor = true;
            this.MaximumButton.Click += new System.EventHandler(this.MaximumButton_Click);
            // 
            // DataToLabel
            // 
            this.DataToLabel.AutoSize = true;
            this.DataToLabel.Location = new System.Drawing.Point(269, 90);
            this.DataToLabel.Name = "DataToLabel";
            this.DataToLabel.Size = new System.Drawing.Size(16, 13);
            this.DataToLabel.TabIndex = 12;
            this.DataToLabel.Text = "to";
            // 
            // MinimumButton
            // 
            this.MinimumButton.Location = new System.Drawing.Point(113, 85);
            this.MinimumButton.Name = "MinimumButton";
            this.MinimumButton.Size = new System.Drawing.Size(150, 23);
            this.MinimumButton.TabIndex = 11;
            this.MinimumButton.UseVisualStyleBackColor = true;
            this.MinimumButton.Click += new System.EventHandler(this.MinimumButton_Click);
            // 
            // DataFromLabel
            // 
            this.DataFromLabel.AutoSize = true;
            this.DataFromLabel.Location = new System.Drawing.Point(31, 90);
            this.DataFromLabel.Name = "DataFromLabel";
            this.DataFromLabel.Size = new System.Drawing.Size(59, 13);
            this.DataFromLabel.TabIndex = 10;
            this.DataFromLabel.Text = "Data From:";
            // 
            // FinishRecordNumberTextBox
            // 
            this.FinishRecordNumberTextBox.Location = new System.Drawing.Point(291, 57);
            this.FinishRecordNumberTextBox.Name = "FinishRecordNumberTextBox";
            this.FinishRecordNumberTextBox.Size = new System.Drawing.Size(50, 20);
            this.FinishRecordNumberTextBox.TabIndex = 9;
            this.FinishRecordNumberTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.FinishRecordNumberTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.FinishRecordNumberTextBox_Validating);
            // 
            // SelectedToLabel
            // 
            this.SelectedToLabel.AutoSize = true;
            this.SelectedToLabel.Location = new System.Drawing.Point(269, 60);
            this.SelectedToLabel.Name = "SelectedToLabel";
            this.SelectedToLabel.Size = new System.Drawing.Size(16, 13);
            this.SelectedToLabel.TabIndex = 8;
            this.SelectedToLabel.Text = "to";
            // 
            // StartRecordNumberTextBox
            // 
            this.StartRecordNumberTextBox.Location = new System.Drawing.Point(213, 57);
            this.StartRecordNumberTextBox.Name = "StartRecordNumberTextBox";
            this.StartRecordNumberTextBox.Size = new System.Drawing.Size(50, 20);
            this.StartRecordNumberTextBox.TabIndex = 7;
            this.StartRecordNumberTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.StartRecordNumberTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.StartRecordNumberTextBox_Validating);
            // 
            // FinishRecordDateTimeTextBox
            // 
            this.FinishRecordDateTimeTextBox.Location = new System.Drawing.Point(291, 27);
            this.FinishRecordDateTimeTextBox.Mask = "0000/00/00 00:00:00.000";
            this.FinishRecordDateTimeTextBox.Name = "FinishRecordDateTimeTextBox";
            this.FinishRecordDateTimeTextBox.Size = new System.Drawing.Size(150, 20);
            this.FinishRecordDateTimeTextBox.TabIndex = 3;
            this.FinishRecordDateTimeTextBox.Text = "00010101000000000";
            this.FinishRecordDateTimeTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.FinishRecordDateTimeTextBox.Value = new System.DateTime(((long)(0)));
            this.FinishRecordDateTimeTextBox.Enter += new System.EventHandler(this.FinishRecordDateTimeTextBox_Enter);
            this.FinishRecordDateTimeTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.FinishRecordDateTimeTextBox_Validating);
            // 
            // DisplayToLabel
            // 
            this.DisplayToLabel.AutoSize = true;
            this.DisplayToLabel.Location = new System.Drawing.Point(269, 30);
            this.DisplayToLabel.Name = "DisplayToLabel";
            this.DisplayToLabel.Size = new System.Drawing.Size(16, 13);
            this.DisplayToLabel.TabIndex = 2;
            this.DisplayToLabel.Text = "to";
            // 
            // StartRecordDateTimeTextBox
            // 
            this.StartRecordDateTimeTextBox.Location = new System.Drawing.Point(113, 27);
            this.StartRecordDateTimeTextBox.Mask = "0000/00/00 00:00:00.000";
            this.StartRecordDateTimeTextBox.Name = "StartRecordDateTimeTextBox";
            this.StartRecordDateTimeTextBox.Size = new System.Drawing.Size(150, 20);
            this.StartRecordDateTimeTextBox.TabIndex = 1;
            this.StartRecordDateTimeTextBox.Text = "00010101000000000";
            this.StartRecordDateTimeTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.StartRecordDateTimeTextBox.Value = new System.DateTime(((long)(0)));
            this.StartRecordDateTimeTextBox.Enter += new System.EventHandler(this.StartRecordDateTimeTextBox_Enter);
            this.StartRecordDateTimeTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.StartRecordDateTimeTextBox_Validating);
            // 
            // RecordNumberLabel
            // 
            this.RecordNumberLabel.AutoSize = true;
            this.RecordNumberLabel.Location = new System.Drawing.Point(35, 60);
            this.RecordNumberLabel.Name = "RecordNumberLabel";
            this.RecordNumberLabel.Size = new System.Drawing.Size(55, 13);
            this.RecordNumberLabel.TabIndex = 6;
            this.RecordNumberLabel.Text = "Record #:";
            // 
            // DisplayFromLabel
            // 
            this.DisplayFromLabel.AutoSize = true;
            this.DisplayFromLabel.Location = new System.Drawing.Point(20, 30);
            this.DisplayFromLabel.Name = "DisplayFromLabel";
            this.DisplayFromLabel.Size = new System.Drawing.Size(70, 13);
            this.DisplayFromLabel.TabIndex = 0;
            this.DisplayFromLabel.Text = "Display From:";
            // 
            // OKButton
            // 
            this.OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKButton.Location = new System.Drawing.Point(476, 155);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(75, 23);
            this.OKButton.TabIndex = 1;
            this.OKButton.Text = "OK";
            this.OKButton.UseVisualStyleBackColor = true;
            // 
            // TimeScaleGroupBox
            // 
            this.TimeScaleGroupBox.Controls.Add(this.DataRecordsLabel);
            this.TimeScaleGroupBox.Controls.Add(this.RecordsButton);
            this.TimeScaleGroupBox.Controls.Add(this.DisplayRecordsLabel);
            this.TimeScaleGroupBox.Controls.Add(this.RecordsNumberTextBox);
            this.TimeScaleGroupBox.Controls.Add(this.MaximumButton);
            this.TimeScaleGroupBox.Controls.Add(this.DataToLabel);
            this.TimeScaleGroupBox.Controls.Add(this.MinimumButton);
            this.TimeScaleGroupBox.Controls.Add(this.DataFromLabel);
            this.TimeScaleGroupBox.Controls.Add(this.FinishRecordNumberTextBox);
            this.TimeScaleGroupBox.Controls.Add(this.SelectedToLabel);
            this.TimeScaleGroupBox.Controls.Add(this.StartRecordNumberTextBox);
            this.TimeScaleGroupBox.Controls.Add(this.FinishRecordDateTimeTextBox);
            this.TimeScaleGroupBox.Controls.Add(this.DisplayToLabel);
            this.TimeScaleGroupBox.Controls.Add(this.StartRecordDateTimeTextBox);
            this.TimeScaleGroupBox.Controls.Add(this.RecordNumberLabel);
            this.TimeScaleGroupBox.Controls.Add(this.DisplayFromLabel);
            this.TimeScaleGroupBox.Location = new System.Drawing.Point(12, 12);
            this.TimeScaleGroupBox.Name = "TimeScaleGroupBox";
            this.TimeScaleGroupBox.Size = new System.Drawing.Size(620, 130);
            this.TimeScaleGroupBox.TabIndex = 0;
            this.TimeScaleGroupBox.TabStop = false;
            this.TimeScaleGroupBox.Text = "Time Scale";
            // 
            // CalculatedEventsXAxisForm
            // 
            this.AcceptButton = this.OKButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.QuitButton;
            this.ClientSize = new System.Drawing.Size(645, 190);
            this.Controls.Add(this.QuitButton);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.TimeScaleGroupBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CalculatedEventsXAxisForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "X Axis Scaling";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CalculatedEventsXAxisForm_FormClosing);
            this.Load += new System.EventHandler(this.CalculatedEventsXAxisForm_Load);
            this.TimeScaleGroupBox.ResumeLayout(false);
            this.TimeScaleGroupBox.PerformLayout();
            this.ResumeLayout(false);

        }

        private Button QuitButton;
        private Label DataRecordsLabel;
        private Button RecordsButton;
        private Label DisplayRecordsLabel;
        private NumberTextBox RecordsNumberTextBox;
        private Button MaximumButton;
        private Label DataToLabel;
        private Button MinimumButton;
        private Label DataFromLabel;
        private NumberTextBox FinishRecordNumberTextBox;
        private Label SelectedToLabel;
        private NumberTextBox StartRecordNumberTextBox;
        private DateTimeTextBox FinishRecordDateTimeTextBox;
        private Label DisplayToLabel;
        private DateTimeTextBox StartRecordDateTimeTextBox;
        private Label RecordNumberLabel;
        private Label DisplayFromLabel;
        private Button OKButton;
        private GroupBox TimeScaleGroupBox;

        #endregion
    }
}
