/*
 * Lets the user choose a contiguous range of records from a file described by a TSS header, then
 * downloads that range and keeps the bytes. SetFileDetails must run before the form loads, because
 * the Load and Validating handlers rely on the interval and the bounds it sets. The start time,
 * finish time, start and finish record numbers and record count are kept in step: every edit is
 * snapped to a whole record index, clamped, and written back to the other boxes. Record numbers
 * are zero-based in fields and accessors but one-based in the text boxes. During a download the
 * DownloadRecordsRequest handler reports progress through ReportProgress into locked fields, which
 * UpdateTimer polls, and a cancel request makes the next report throw.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

using PowerView2.Helpers;

using PQProFramework.Data.Info;
using PQProFramework.Data.Info.TSS;
using PQProFramework.Extensions;

namespace PowerView2.Forms.EP
{
    public partial class EPRecordForm : Form
    {
        /// <summary>
        /// Also the format of the total-time button texts, so TotalStartTimeButton_Click and
        /// TotalFinishTimeButton_Click can copy that text straight into the masked time boxes.
        /// </summary>
        private const String TimeFormat = "yyyy/MM/dd HH:mm:ss.fff";

        #region Event Args Class

        /// <summary>
        /// Carries the selection to the download handler and the result back. RecordsBytes is the
        /// only settable property and stays null until the handler fills it.
        /// </summary>
        public class DownloadRecordsEventArgs : EventArgs
        {
            public EPDownloadForm.DownloadEntry Entry { get; private set; }

            public HeadersInfoTSS Header { get; private set; }

            public int StartRecord { get; private set; }

            public int RecordAmount { get; private set; }

            public Boolean Waveforms { get; private set; }

            public Byte[] RecordsBytes { get; set; }

            /// <summary>
            /// Called by the handler with (steps done, total steps). The form passes its own
            /// ReportProgress here, which throws OperationCanceledException once a cancel has been
            /// requested.
            /// </summary>
            public Action<int, int> ProgressReporter { get; private set; }

            public DownloadRecordsEventArgs(EPDownloadForm.DownloadEntry TheEntry, HeadersInfoTSS TheHeader, int TheStartRecord, int TheRecordAmount, Boolean WantWaveforms, Action<int, int> TheProgressReporter)
            {
                Entry = TheEntry;
                Header = TheHeader;
                StartRecord = TheStartRecord;
                RecordAmount = TheRecordAmount;
                Waveforms = WantWaveforms;

                RecordsBytes = null;

                ProgressReporter = TheProgressReporter;
            }
        }

        #endregion

        #region Members

        // Details
        private EPDownloadForm.DownloadEntry Entry;
        /// <summary>
        /// Entry and Header are stored only so they can be passed on in the download request.
        /// </summary>
        private HeadersInfoTSS Header;

        // File details
        private Byte[] _RecordsBytes;
        /// <summary>
        /// The zero-based first record of the last successful download. With _RecordsDownloaded, it
        /// lets Load restore that selection when the form is shown again.
        /// </summary>
        private int FirstRecordNumberDownloaded;
        private int _RecordsDownloaded;
        private DateTime _StartTimeOfDownloaded;
        private DateTime _FinishTimeOfDownloaded;
        private Boolean _RecordsHaveWaveforms;
        /// <summary>
        /// Seconds between consecutive records, taken from the header. ToNumber and ToTime convert
        /// between times and record indexes with it.
        /// </summary>
        private Double Interval;
        private DateTime MinimumTime;
        /// <summary>
        /// Always 0 once SetFileDetails has run. MaximumRecordNumber is NumberOfRecords - 1.
        /// </summary>
        private int MinimumRecordNumber;
        private DateTime MaximumTime;
        private int MaximumRecordNumber;

        // Progress
        private Object ProgressLock = new Object();
        /// <summary>
        /// Written by ReportProgress and read by UpdateTimer_Tick under ProgressLock, so the count
        /// and the amount are always read as a matching pair.
        /// </summary>
        private int ProgressStepCount;
        private int ProgressStepAmount;
        /// <summary>
        /// Volatile so that a cancel set by QuitButton_Click is seen by ReportProgress, whichever
        /// thread the handler calls it from.
        /// </summary>
        private volatile Boolean DownloadCancelling;

        // Events
        public event EventHandler<DownloadRecordsEventArgs> DownloadRecordsRequest;

        #endregion

        #region Accessors

        public DateTime StartTime
        {
            get { return StartTimeDateTimeTextBox.Value; }
        }

        public DateTime FinishTime
        {
            get { return FinishTimeDateTimeTextBox.Value; }
        }

        public int StartRecordNumber
        {
            // The box shows a one-based number, so subtracting 1 gives the zero-based index; for
            // example "31" gives 30.
            get { return StartRecordNumberTextBox.getInt() - 1; }
        }

        public int FinishRecordNumber
        {
            get { return FinishRecordNumberTextBox.getInt() - 1; }
        }

        public DateTime TotalStartTime
        {
            get { return MinimumTime; }
        }

        public DateTime TotalFinishTime
        {
            get { return MaximumTime; }
        }

        public int TotalStartRecordNumber
        {
            get { return MinimumRecordNumber; }
        }

        public int TotalFinishRecordNumber
        {
            get { return MaximumRecordNumber; }
        }

        public Byte[] RecordsBytes
        {
            get { return _RecordsBytes; }
        }

        public int RecordsDownloaded
        {
            get { return _RecordsDownloaded; }
        }

        public DateTime StartTimeOfDownloaded
        {
            get { return _StartTimeOfDownloaded; }
        }

        public DateTime FinishTimeOfDownloaded
        {
            get { return _FinishTimeOfDownloaded; }
        }

        public Boolean RecordsHaveWaveforms
        {
            get { return _RecordsHaveWaveforms; }
        }

        #endregion

        #region Constructor

        public EPRecordForm()
        {
            InitializeComponent();
        }

        #endregion

        #region Support Methods

        /// <summary>
        /// True means idle and false means downloading. The progress bar's Enabled state doubles as
        /// the "download running" flag that QuitButton_Click and FormClosing check. Progress is
        /// reset to 0/0 in both directions, and the timer polls only while a download is running.
        /// </summary>
        private void SetControlsEnabled(Boolean AreEnabled)
        {
            if (AreEnabled)
            {
                DownloadRemainingTimeLabel.Stop();
            }
            else
            {
                DownloadRemainingTimeLabel.Reset();
                DownloadRemainingTimeLabel.Start();
            }

            this.RecordsGroupBox.Enabled = AreEnabled;
            this.DownloadButton.Enabled = AreEnabled;
            ReportProgress(0, 0);
            SetProgressBar(0, 0);
            this.DownloadProgressBar.Enabled = !AreEnabled;
            this.DownloadProgressBar.Visible = !AreEnabled;
            this.DownloadRemainingTimeLabel.Visible = !AreEnabled;
            this.UpdateTimer.Enabled = !AreEnabled;
        }

        private void SetProgressBar(int TheStepCount, int TheStepAmount)
        {
            int Value = 0;
            if (TheStepAmount != 0)
            {
                // Decimal division avoids truncation to zero; for example 3 of 8 steps with
                // Maximum 100 gives floor(37.5) = 37. An amount of 0 leaves the bar at 0.
                Value = (int)Math.Floor((decimal)(TheStepCount) / (decimal)(TheStepAmount) * DownloadProgressBar.Maximum);
            }

            DownloadProgressBar.Value = Value;
            DownloadRemainingTimeLabel.ReportProgress(TheStepCount, TheStepAmount);
        }

        private void ReportProgress(int TheStepCount, int TheStepAmount)
        {
            lock (ProgressLock)
            {
                ProgressStepCount = TheStepCount;
                ProgressStepAmount = TheStepAmount;
            }

            // Progress is stored before the check, so a cancel surfaces as an exception at the
            // handler's next report.
            if (DownloadCancelling)
            {
                throw new OperationCanceledException();
            }
        }

        /// <summary>
        /// Clamps a start index into [MinimumRecordNumber, current finish index]; the finish bound
        /// is applied last, so it wins. With a minimum of 0 and a finish of 9, -3 becomes 0 and 12
        /// becomes 9.
        /// </summary>
        private int FixLNumber(int TheLNumber)
        {
            int FinishNumber = FinishRecordNumber;

            int Number = TheLNumber;

            if (Number < MinimumRecordNumber)
            {
                Number = MinimumRecordNumber;
            }

            if (Number > FinishNumber)
            {
                Number = FinishNumber;
            }

            return Number;
        }

        /// <summary>
        /// Clamps a finish index into [current start index, MaximumRecordNumber]; the start bound
        /// is applied last, so it wins. With a start of 4 and a maximum of 99, 2 becomes 4.
        /// </summary>
        private int FixRNumber(int TheRNumber)
        {
            int StartNumber = StartRecordNumber;

            int Number = TheRNumber;

            if (Number > MaximumRecordNumber)
            {
                Number = MaximumRecordNumber;
            }

            if (Number < StartNumber)
            {
                Number = StartNumber;
            }

            return Number;
        }

        /// <summary>
        /// Clamps the record count to at least 1 and at most the records left from the current
        /// start. With 100 records and a start of 30, the maximum is 70, so 80 becomes 70 and 0
        /// becomes 1.
        /// </summary>
        private int FixAmount(int TheAmount)
        {
            int Size = MaximumRecordNumber - MinimumRecordNumber + 1;

            int MinimumAmount = 1;
            int MaximumAmount = Size - (StartRecordNumber - MinimumRecordNumber);

            int Amount = TheAmount;

            if (Amount < MinimumAmount)
            {
                Amount = MinimumAmount;
            }
            if (Amount > MaximumAmount)
            {
                Amount = MaximumAmount;
            }

            return Amount;
        }

        private int ToNumber(DateTime TheTime)
        {
            // Rounds to the nearest index. With a 1 s interval, 2.6 s after the start gives 3.
            // Math.Round defaults to rounding to even, so 2.5 gives 2.
            return (int)Math.Round((TheTime - TotalStartTime).TotalSeconds / Interval);
        }

        private DateTime ToTime(int TheNumber)
        {
            // Rounded to the millisecond so the time matches the mask's .fff precision.
            return RoundTime(TotalStartTime.AddSeconds(Interval * TheNumber));
        }

        protected virtual void OnDownloadRecordsRequest(DownloadRecordsEventArgs e)
        {
            if (DownloadRecordsRequest != null)
            {
                DownloadRecordsRequest(this, e);
            }
        }

        #endregion

        #region Public Methods

        public void ClearDownloaded()
        {
            _RecordsBytes = null;
            FirstRecordNumberDownloaded = default(int);
            _RecordsDownloaded = default(int);
            _StartTimeOfDownloaded = DateTime.MinValue;
            _FinishTimeOfDownloaded = DateTime.MaxValue;
            _RecordsHaveWaveforms = false;
        }

        public void SetFileDetails(EPDownloadForm.DownloadEntry TheEntry, HeadersInfoTSS TheHeader)
        {
            DateTime StartTime = TheHeader.DataFileStartTime;
            Double Interval = TheHeader.Interval;
            int NumberOfRecords = TheHeader.NumberOfRecords;

            this.Entry = TheEntry;
            this.Header = TheHeader;
            this.Interval = Interval;
            this.MinimumTime = RoundTime(StartTime);
            this.MinimumRecordNumber = 0;
            // The last record lies Interval * (N - 1) after the first; for example 10 records 60 s
            // apart end 540 s after the start.
            this.MaximumTime = RoundTime(StartTime.AddSecondsHighResolution(Interval * (NumberOfRecords - 1)));
            this.MaximumRecordNumber = NumberOfRecords - 1;

            // Record buttons show one-based numbers, while TotalRecordsButton shows the count.
            TotalStartTimeButton.Text = MinimumTime.ToString(TimeFormat);
            TotalStartRecordButton.Text = (MinimumRecordNumber + 1).ToString();
            TotalFinishTimeButton.Text = MaximumTime.ToString(TimeFormat);
            TotalFinishRecordButton.Text = (MaximumRecordNumber + 1).ToString();
            TotalRecordsButton.Text = NumberOfRecords.ToString();
        }

        #endregion

        #region Static Methods

        private static DateTime RoundTime(DateTime TheTime)
        {
            // One tick is 100 ns, so 10 * 1000 ticks is one millisecond.
            return TheTime.RoundToTicks(10 * 1000);
        }

        #endregion

        #region Event Methods

        /// <summary>
        /// Defaults to the whole file with waveforms, or restores the previous download's range.
        /// Both record texts are set before either validator runs, so FixLNumber already sees the
        /// new finish. The start is validated first because FixRNumber reads the start.
        /// </summary>
        private void EPRecordForm_Load(object sender, EventArgs e)
        {
            int StartRecord = MinimumRecordNumber;
            int FinishRecord = MaximumRecordNumber;
            Boolean Waveforms = true;

            if (RecordsBytes != null)
            {
                StartRecord = FirstRecordNumberDownloaded;
                FinishRecord = FirstRecordNumberDownloaded + RecordsDownloaded - 1;
                Waveforms = RecordsHaveWaveforms;
            }

            StartRecordNumberTextBox.Text = (StartRecord + 1).ToString();
            FinishRecordNumberTextBox.Text = (FinishRecord + 1).ToString();
            WaveformsCheckBox.Checked = Waveforms;
            StartRecordNumberTextBox_Validating(StartRecordNumberTextBox, new CancelEventArgs());
            FinishRecordNumberTextBox_Validating(FinishRecordNumberTextBox, new CancelEventArgs());

            SetControlsEnabled(true);
            RecordsGroupBox.Select();
        }

        private void EPRecordForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Moving focus off an edited box raises that box's Validating event before the close
            // is decided.
            DownloadButton.Select();

            // While a download is running, closing is refused and turned into a cancel request.
            if (DownloadProgressBar.Enabled)
            {
                e.Cancel = true;
                QuitButton_Click(QuitButton, EventArgs.Empty);
            }
        }

        private void StartTimeDateTimeTextBox_Validating(object sender, CancelEventArgs e)
        {
            // The typed time is snapped to a record index and clamped, then the exact time and the
            // one-based number are written back. The count is recomputed from both record boxes.
            int StartNumber = FixLNumber(ToNumber(StartTimeDateTimeTextBox.Value));
            StartTimeDateTimeTextBox.Value = ToTime(StartNumber);
            StartRecordNumberTextBox.Text = (StartNumber + 1).ToString();
            RecordsNumberTextBox.Text = (FinishRecordNumber - StartRecordNumber + 1).ToString();
        }

        private void FinishTimeDateTimeTextBox_Validating(object sender, CancelEventArgs e)
        {
            int FinishNumber = FixRNumber(ToNumber(FinishTimeDateTimeTextBox.Value));
            FinishTimeDateTimeTextBox.Value = ToTime(FinishNumber);
            FinishRecordNumberTextBox.Text = (FinishNumber + 1).ToString();
            RecordsNumberTextBox.Text = (FinishRecordNumber - StartRecordNumber + 1).ToString();
        }

        private void RecordsNumberTextBox_Validating(object sender, CancelEventArgs e)
        {
            // The finish box gets start + count as its one-based text, because the zero-based
            // finish is start + count - 1. A start box of "31" with a count of 5 gives "35", which
            // covers records 31 to 35. The finish validator then re-syncs the time and the count.
            int Number = FixAmount(RecordsNumberTextBox.getInt());
            RecordsNumberTextBox.Text = Number.ToString();
            FinishRecordNumberTextBox.Text = (StartRecordNumber + Number).ToString();
            FinishRecordNumberTextBox_Validating(FinishRecordNumberTextBox, new CancelEventArgs());
        }

        private void StartRecordNumberTextBox_Validating(object sender, CancelEventArgs e)
        {
            // The text is rebuilt from the snapped time, so the number box and the time box always
            // show the same record.
            int StartNumber = FixLNumber(StartRecordNumber);
            DateTime StartTime = ToTime(StartNumber);
            StartRecordNumberTextBox.Text = (ToNumber(StartTime) + 1).ToString();
            StartTimeDateTimeTextBox.Value = StartTime;
            RecordsNumberTextBox.Text = (FinishRecordNumber - StartRecordNumber + 1).ToString();
        }

        private void FinishRecordNumberTextBox_Validating(object sender, CancelEventArgs e)
        {
            int FinishNumber = FixRNumber(FinishRecordNumber);
            DateTime FinishTime = ToTime(FinishNumber);
            FinishRecordNumberTextBox.Text = (ToNumber(FinishTime) + 1).ToString();
            FinishTimeDateTimeTextBox.Value = FinishTime;
            RecordsNumberTextBox.Text = (FinishRecordNumber - StartRecordNumber + 1).ToString();
        }

        private void TotalStartTimeButton_Click(object sender, EventArgs e)
        {
            // Behaves as if the user had typed the total bound, then runs the same validator so
            // the other boxes follow.
            StartTimeDateTimeTextBox.Text = TotalStartTimeButton.Text;
            StartTimeDateTimeTextBox_Validating(StartTimeDateTimeTextBox, new CancelEventArgs());
        }

        private void TotalFinishTimeButton_Click(object sender, EventArgs e)
        {
            FinishTimeDateTimeTextBox.Text = TotalFinishTimeButton.Text;
            FinishTimeDateTimeTextBox_Validating(FinishTimeDateTimeTextBox, new CancelEventArgs());
        }

        private void TotalStartRecordButton_Click(object sender, EventArgs e)
        {
            StartRecordNumberTextBox.Text = TotalStartRecordButton.Text;
            StartRecordNumberTextBox_Validating(StartRecordNumberTextBox, new CancelEventArgs());
        }

        private void TotalFinishRecordButton_Click(object sender, EventArgs e)
        {
            FinishRecordNumberTextBox.Text = TotalFinishRecordButton.Text;
            FinishRecordNumberTextBox_Validating(FinishRecordNumberTextBox, new CancelEventArgs());
        }

        /// <summary>
        /// Asks before overwriting an earlier download, and answering No aborts. ClearDownloaded
        /// runs first, so a failed or cancelled download leaves no stale bytes. On success the
        /// result is stored and DialogResult becomes OK; after a cancel it is set to None.
        /// </summary>
        private void DownloadButton_Click(object sender, EventArgs e)
        {
            DialogResult Result = DialogResult.None;
            if (RecordsBytes != null)
            {
                Result = MessageBox.Show("Are you sure you want to overwrite downloaded records?", "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
            }
            if (Result != System.Windows.Forms.DialogResult.No)
            {
                try
                {
                    ClearDownloaded();

                    SetControlsEnabled(false);
                    DownloadCancelling = false;

                    int StartRecord = StartRecordNumber;
                    // The range is inclusive; a start of 30 and a finish of 34 give 5 records.
                    int RecordAmount = FinishRecordNumber - StartRecordNumber + 1;
                    Boolean Waveforms = WaveformsCheckBox.Checked;
                    DownloadRecordsEventArgs We = new DownloadRecordsEventArgs(Entry, Header, StartRecord, RecordAmount, Waveforms, ReportProgress);
                    ExecutionHelper.Execute(delegate()
                    {
                        AsyncHelper.Work(delegate()
                        {
                            OnDownloadRecordsRequest(We);
                        });
                    });

                    string Message;
                    // Checked after the request returns, so a cancel requested after the handler's
                    // last progress report is still reported as cancelled.
                    if (DownloadCancelling)
                    {
                        Message = "The download was cancelled.";
                        Result = DialogResult.None;
                    }
                    else
                    {
                        _RecordsBytes = We.RecordsBytes; 
                        FirstRecordNumberDownloaded = StartRecord;
                        _RecordsDownloaded = RecordAmount;
                        // Taken from the time boxes, which the validators keep snapped to the
                        // start and finish records.
                        _StartTimeOfDownloaded = StartTime;
                        _FinishTimeOfDownloaded = FinishTime;
                        _RecordsHaveWaveforms = Waveforms;

                        Message = "The download was successful.";
                        Result = DialogResult.OK;
                        
                    }

                    // Cleared before SetControlsEnabled, because it calls ReportProgress, which
                    // would throw while the flag is still set.
                    DownloadCancelling = false;
                    SetControlsEnabled(true);

                    MessageBox.Show(Message, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    DialogResult = Result;
                }
                catch (Exception err)
                {
                    DownloadCancelling = false;
                    SetControlsEnabled(true);

                    MessageBox.Show(err.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    DialogResult = Result;
                }
            }
        }

        private void QuitButton_Click(object sender, EventArgs e)
        {
            // During a download this only raises the flag; the handler stops at its next
            // ReportProgress call.
            if (DownloadProgressBar.Enabled)
            {
                DownloadCancelling = true;
                return;
            }

            DialogResult = DialogResult.Cancel;
        }

        private void UpdateTimer_Tick(object sender, EventArgs e)
        {
            int TheStepCount, TheStepAmount;

            // Copies both values under the lock, then updates the bar and the remaining-time label
            // from the timer's tick.
            lock (ProgressLock)
            {
                TheStepCount = ProgressStepCount;
                TheStepAmount = ProgressStepAmount;
            }

            SetProgressBar(TheStepCount, TheStepAmount);
        }

        #endregion
    }
}
