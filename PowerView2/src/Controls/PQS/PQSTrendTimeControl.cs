/*
 * Lets the user pick a start time and a finish time among a file's records and turns them into a
 * start record and an inclusive count. SetFile must run first: it stores each record's time and
 * the first and last record numbers, and shows the full span. Every conversion between times and
 * record numbers goes through static helpers on PQSRecordsForm. The Validating handlers snap a
 * typed time to a record's rounded time. When ForTotal is set, both boxes are read-only, the
 * handlers do nothing, and setting Range or a default range throws.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using PowerView2.Controls.TextBoxes;
using PowerView2.Elements.PQS.Details.Detailed;
using System.Linq;
using PowerView2.Forms.PQS;

namespace PowerView2.Controls.PQS
{
    public class PQSTrendTimeControl : UserControl
    {
        /// <summary>
        /// Holds one time per record, in file order; SetFile fills it.
        /// </summary>
        private DateTime[] RecordTimes;

        /// <summary>
        /// Used by the Range setter when it is given null.
        /// </summary>
        private PQSTrendDetails.Extra DefaultRange;

        private int MinimumRecordNumber;

        private int MaximumRecordNumber;

        private IContainer components;
        private Label LabelLabel;
        private DateTimeTextBox StartDateTimeTextBox;
        private DateTimeTextBox FinishDateTimeTextBox;
        private Label ToLabel;

        public bool ForTotal
        {
            // Read from the start box alone; the setter keeps it equal to the finish box.
            get => StartDateTimeTextBox.ReadOnly;
            set
            {
                StartDateTimeTextBox.ReadOnly = value;
                FinishDateTimeTextBox.ReadOnly = value;
            }
        }

        public string Label { get => LabelLabel.Text; set => LabelLabel.Text = value; }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PQSTrendDetails.Extra Range
        {
            // Both ends are inclusive, so the count is finish minus start plus one, e.g. records
            // 10 to 14 give start 10 and amount 5.
            get
            {
                DateTime TheStart = StartDateTimeTextBox.Value;
                int TheStartRecord = TimeToRecord(TheStart);

                DateTime TheFinish = FinishDateTimeTextBox.Value;
                int TheFinishRecord = TimeToRecord(TheFinish);

                int TheAmount = TheFinishRecord - TheStartRecord + 1;

                return new PQSTrendDetails.Extra(TheStartRecord, TheAmount);
            }
            set
            {
                if (ForTotal)
                {
                    throw new InvalidOperationException("Setting the range is not allowed for when the control is set to display total.");
                }

                // A null value falls back to DefaultRange. The finish record is start plus amount
                // minus one, so start 10 with amount 5 shows records 10 to 14.
                GetPreferredRange(DefaultRange, value, out int Start, out int Amount);

                int PreferredStart = Start;
                int PreferredFinish = Start + Amount - 1;

                StartDateTimeTextBox.Value = RecordToTime(PreferredStart);
                FinishDateTimeTextBox.Value = RecordToTime(PreferredFinish);
            }
        }

        public PQSTrendTimeControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Passes the minimum record and the finish record currently shown, so the start is judged
        /// against the other end as it stands.
        /// </summary>
        private int FixStartRecord(int TheStartRecord)
        {
            DateTime TheFinishTime = FinishDateTimeTextBox.Value;
            int TheFinishRecord = TimeToRecord(TheFinishTime);

            return PQSRecordsForm.FixStartRecord(MinimumRecordNumber, TheStartRecord, TheFinishRecord);
        }

        /// <summary>
        /// Mirrors FixStartRecord, passing the maximum record and the current start record.
        /// </summary>
        private int FixFinishRecord(int TheFinishRecord)
        {
            DateTime TheStartTime = StartDateTimeTextBox.Value;
            int TheStartRecord = TimeToRecord(TheStartTime);

            return PQSRecordsForm.FixFinishRecord(MaximumRecordNumber, TheStartRecord, TheFinishRecord);
        }

        private int TimeToRecord(DateTime TheTime)
        {
            return PQSRecordsForm.TimeToRecord(RecordTimes, TheTime);
        }

        private DateTime RecordToTime(int TheRecord)
        {
            return PQSRecordsForm.RecordToTime(MinimumRecordNumber, MaximumRecordNumber, RecordTimes, TheRecord);
        }

        /// <summary>
        /// RecordTimes must be set and non-empty, because First and Last throw on an empty
        /// sequence.
        /// </summary>
        private void SetRanges(int TheMinimumRecordNumber, int TheMaximumRecordNumber)
        {
            DateTime TheFirst = RecordTimes.First();
            DateTime TheLast = RecordTimes.Last();

            MinimumRecordNumber = TheMinimumRecordNumber;
            MaximumRecordNumber = TheMaximumRecordNumber;

            StartDateTimeTextBox.Value = TheFirst;
            FinishDateTimeTextBox.Value = TheLast;
        }

        public void SetFile(FileBase TheFile)
        {
            RecordTimes = TheFile.RecordTimes.Select(Time => Time.Time).ToArray();

            // Record numbers start at zero, so a file with 100 records gives 0 to 99.
            SetRanges(0, TheFile.GetNumRecord() - 1);
        }

        public void SetDefaultRange(PQSTrendDetails.Extra TheDefaultRange)
        {
            if (ForTotal)
            {
                throw new InvalidOperationException("Setting the default record range is not allowed for when the control is set to display total.");
            }

            DefaultRange = TheDefaultRange;
        }

        private static DateTime RoundTime(DateTime TheTime)
        {
            return PQSRecordsForm.RoundTime(TheTime);
        }

        /// <summary>
        /// At least one of the two ranges must be non-null; a given range wins over the default.
        /// </summary>
        public static void GetPreferredRange(PQSTrendDetails.Extra TheDefaultRange, PQSTrendDetails.Extra TheRange, out int TheStart, out int TheAmount)
        {
            TheStart = (TheRange ?? TheDefaultRange).Start;
            TheAmount = (TheRange ?? TheDefaultRange).Amount;

            if (TheRange != null)
            {
                TheStart = TheRange.Start;
                TheAmount = TheRange.Amount;
            }
        }

        /// <summary>
        /// Converts to a record, fixes it and converts back, so the box ends up showing the rounded
        /// time of the record the helpers settle on.
        /// </summary>
        private void StartDateTimeTextBox_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!ForTotal)
            {
                int TheRecord = TimeToRecord(StartDateTimeTextBox.Value);
                int TheCheckedRecord = FixStartRecord(TheRecord);

                DateTime CheckedTime = RecordToTime(TheCheckedRecord);

                StartDateTimeTextBox.Value = RoundTime(CheckedTime);
            }
        }

        private void FinishDateTimeTextBox_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!ForTotal)
            {
                int TheRecord = TimeToRecord(FinishDateTimeTextBox.Value);
                int TheCheckedRecord = FixFinishRecord(TheRecord);

                DateTime CheckedTime = RecordToTime(TheCheckedRecord);

                FinishDateTimeTextBox.Value = RoundTime(CheckedTime);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. It wires the Validating handlers, and both boxes start at DateTime tick
        /// 0 until SetFile sets them.
        /// </summary>
        private void InitializeComponent()
        {
            this.LabelLabel = new Label();
            this.ToLabel = new Label();
            this.FinishDateTimeTextBox = new DateTimeTextBox();
            this.StartDateTimeTextBox = new DateTimeTextBox();
            this.SuspendLayout();
            // 
            // LabelLabel
            // 
            this.LabelLabel.AutoSize = true;
            this.LabelLabel.Location = new Point(3, 6);
            this.LabelLabel.Name = "LabelLabel";
            this.LabelLabel.Size = new Size(13, 13);
            this.LabelLabel.TabIndex = 0;
            this.LabelLabel.Text = "?";
            // 
            // ToLabel
            // 
            this.ToLabel.AutoSize = true;
            this.ToLabel.Location = new Point(276, 6);
            this.ToLabel.Name = "ToLabel";
            this.ToLabel.Size = new Size(16, 13);
            this.ToLabel.TabIndex = 2;
            this.ToLabel.Text = "to";
            // 
            // FinishDateTimeTextBox
            // 
            this.FinishDateTimeTextBox.Location = new Point(298, 3);
            this.FinishDateTimeTextBox.Mask = "0000/00/00 00:00:00.000";
            this.FinishDateTimeTextBox.Name = "FinishDateTimeTextBox";
            this.FinishDateTimeTextBox.Size = new Size(150, 20);
            this.FinishDateTimeTextBox.TabIndex = 3;
            this.FinishDateTimeTextBox.Text = "00010101000000000";
            this.FinishDateTimeTextBox.TextAlign = HorizontalAlignment.Center;
            this.FinishDateTimeTextBox.Value = new DateTime(0L);
            this.FinishDateTimeTextBox.Validating += new CancelEventHandler(this.FinishDateTimeTextBox_Validating);
            // 
            // StartDateTimeTextBox
            // 
            this.StartDateTimeTextBox.Location = new Point(120, 3);
            this.StartDateTimeTextBox.Mask = "0000/00/00 00:00:00.000";
            this.StartDateTimeTextBox.Name = "StartDateTimeTextBox";
            this.StartDateTimeTextBox.Size = new Size(150, 20);
            this.StartDateTimeTextBox.TabIndex = 1;
            this.StartDateTimeTextBox.Text = "00010101000000000";
            this.StartDateTimeTextBox.TextAlign = HorizontalAlignment.Center;
            this.StartDateTimeTextBox.Value = new DateTime(0L);
            this.StartDateTimeTextBox.Validating += new CancelEventHandler(this.StartDateTimeTextBox_Validating);
            // 
            // PQSTrendTimeControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.ToLabel);
            this.Controls.Add(this.FinishDateTimeTextBox);
            this.Controls.Add(this.StartDateTimeTextBox);
            this.Controls.Add(this.LabelLabel);
            this.Name = "PQSTrendTimeControl";
            this.Size = new Size(451, 26);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
