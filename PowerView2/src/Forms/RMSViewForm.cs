/*
 * Lets the user pick a contiguous run of RMS records, by time or by record number, and asks an
 * outside handler to download it. Two copies of the selection are kept: the committed one
 * (StartTime, StartRecord, etc.) survives between showings, while the Current* fields are what the
 * controls edit. SetTotalTimes must run before the form is shown, because Interval and the total
 * span drive every time-to-record conversion. On Load the committed values are copied into
 * Current*, and the Validating handlers keep time, record number and count in step. A download
 * starts through the DownloadRequested event, and the downloader reports back through
 * ReportDownloadProgress, ReportDownloadComplete or ReportDownloadCancel; only a successful
 * completion copies Current* back into the committed selection.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;
using PowerView2.Controls;
using PowerView2.Delegates;
using PQProFramework.Extensions;

namespace PowerView2.Forms
{
    public partial class RMSViewForm : Form
    {

        #region [ Members ]

        /// <summary>
        /// Each 0 is a required digit and the separators match TimeFormat, so text typed into the
        /// masked boxes can be read back with ParseExact using TimeFormat.
        /// </summary>
        private const string TimeMask = "0000/00/00 00:00:00.000";
        public const string TimeFormat = "yyyy/MM/dd HH:mm:ss.fff";
        /// <summary>
        /// Committed selection. Load copies it into the Current* fields, and it is overwritten only
        /// by SetTotalTimes or a successful download.
        /// </summary>
        private DateTime StartTime;
        private DateTime FinishTime;
        private int Records;
        /// <summary>
        /// Full span available for download. Only SetTotalTimes assigns these, and every range
        /// check is bounded by them.
        /// </summary>
        private DateTime _TotalStartTime;
        private DateTime _TotalFinishTime;
        private int _TotalRecords;
        private int StartRecord;
        private int FinishRecord;
        private int TotalStartRecord;
        private int TotalFinishRecord;
        /// <summary>
        /// Seconds between consecutive records. AdjustTime, CalculateRecordNumber and
        /// CalculateRecordTime all divide or multiply by it, so they assume it is positive.
        /// </summary>
        private double Interval;
        private bool IncludeWaveforms;

        /// <summary>
        /// Set when DownloadRequested returns true and cleared by FinishDownload. Each Report*
        /// method does nothing while it is false, so late reports after a finish are ignored.
        /// </summary>
        private bool Downloading;
        /// <summary>
        /// Set only when the form is closed with Cancel during a download. ReportDownloadCancel
        /// acts only while it is set.
        /// </summary>
        private bool _CancellationPending;

        private object UpdateLock = new object();
        /// <summary>
        /// Result of the last successful download. It is null until then, and reset by
        /// ClearDownloadedData.
        /// </summary>
        private List<byte[]> _DownloadedData;
        private int _RecordsDownloaded;
        private bool _DownloadedIncludeWaveforms;
        /// <summary>
        /// Working selection shown in the controls. The Validating handlers keep CurrentRecords
        /// equal to CurrentFinishRecord - CurrentStartRecord + 1.
        /// </summary>
        private DateTime CurrentStartTime;
        private DateTime CurrentFinishTime;
        private int CurrentRecords;
        private int CurrentStartRecord;
        private int CurrentFinishRecord;
        private bool CurrentIncludeWaveforms;
        /// <summary>
        /// Written by ReportDownloadProgress and read by UpdateTimer_Tick, always under UpdateLock,
        /// so the pair is seen together.
        /// </summary>
        private int CurrentStep;
        private int TotalSteps;

        #endregion

        #region [ Properties ]

        public DateTime TotalStartTime
        {
            get
            {
                return _TotalStartTime;
            }
        }

        public DateTime TotalFinishTime
        {
            get
            {
                return _TotalFinishTime;
            }
        }

        public int TotalRecords
        {
            get
            {
                return _TotalRecords;
            }
        }

        /// <summary>
        /// True from a Cancel close during a download until FinishDownload clears it.
        /// </summary>
        public bool CancellationPending
        {
            get
            {
                return _CancellationPending;
            }
        }

        /// <summary>
        /// Null until a download succeeds. SetTotalTimes and the start of a new download both clear
        /// it.
        /// </summary>
        public List<byte[]> DownloadedData
        {
            get
            {
                return _DownloadedData;
            }
        }

        public int RecordsDownloaded
        {
            get
            {
                return _RecordsDownloaded;
            }
        }

        public bool DownloadedIncludeWaveforms
        {
            get
            {
                return _DownloadedIncludeWaveforms;
            }
        }

        #endregion

        #region [ Constructors ]

        public RMSViewForm() {
            InitializeComponent();
            RecordsNumberTextBox.SetSettings(false, false);
            StartRecordNumberTextBox.SetSettings(false, false);
            FinishRecordNumberTextBox.SetSettings(false, false);
            StartTimeMaskedTextBox.Mask = TimeMask;
            FinishTimeMaskedTextBox.Mask = TimeMask;
        }

        #endregion

        #region [ Methods ]

        #region [ Private Methods ]

        /// <summary>
        /// Snaps a time down to the record boundary at or before it, counting from _TotalStartTime.
        /// Decimal modulo is used so that values like 0.2 s divide exactly. Example: interval 0.2,
        /// time 1.35 s after start gives remainder 0.15 and returns start + 1.2 s. For a time
        /// before the start the remainder is negative, so the result still lies before the start
        /// and the callers reject it.
        /// </summary>
        private DateTime AdjustTime(DateTime Time) {
            double TimeDiff = (Time - _TotalStartTime).TotalSeconds;
            double Remainder = (double)((decimal)TimeDiff % (decimal)Interval);
            TimeDiff -= Remainder;
            return _TotalStartTime.AddSecondsHighResolution(TimeDiff);
        }

        /// <summary>
        /// Record numbers are 1-based and rounded to the nearest record. Example: interval 0.2,
        /// time 1.2 s after start gives 6 + 1 = 7.
        /// </summary>
        private int CalculateRecordNumber(DateTime Time) {
            return (int)(Math.Round((Time - _TotalStartTime).TotalSeconds / Interval) + 1);
        }

        /// <summary>
        /// Inverse of CalculateRecordNumber. Example: record 7 with interval 0.2 gives start + 1.2
        /// s.
        /// </summary>
        private DateTime CalculateRecordTime(int Record) {
            return _TotalStartTime.AddSecondsHighResolution((Record - 1) * Interval);
        }

        /// <summary>
        /// Asks the handler to begin with the current selection. The controls are locked and
        /// earlier data discarded only if the handler returns true; with no handler nothing
        /// changes.
        /// </summary>
        private void StartDownload() {
            Downloading = OnDownloadRequested();
            if (Downloading) {
                RMSRecordsGroupBox.Enabled = false;
                DownloadProgressBar.Value = 0;
                DownloadProgressBar.Visible = true;
                DownloadRemainingTimeLabel.Reset();
                DownloadRemainingTimeLabel.Start();
                DownloadRemainingTimeLabel.Visible = true;
                DownloadButton.Enabled = false;
                ClearDownloadedData();
            }
        }

        /// <summary>
        /// Returns the form to the idle state. Step counters are zeroed under the lock so the next
        /// download's bar starts empty.
        /// </summary>
        private void FinishDownload() {
            Downloading = false;
            _CancellationPending = false;
            RMSRecordsGroupBox.Enabled = true;
            DownloadProgressBar.Visible = false;
            DownloadRemainingTimeLabel.Stop();
            DownloadRemainingTimeLabel.Visible = false;
            lock (UpdateLock) {
                CurrentStep = 0;
                TotalSteps = 0;
            }
            DownloadButton.Enabled = true;
        }

        /// <summary>
        /// Scales the step count to the bar's Maximum. Example: step 3 of 12 with Maximum 100 gives
        /// 25. A zero total, before the first report, leaves the bar at 0.
        /// </summary>
        private int CalculateProgressValue(int TheCurrentStep, int TheTotalSteps) {
            int TheProgressValue = 0;
            if (TheTotalSteps != 0)
                TheProgressValue = (int)(TheCurrentStep * 1.0 / TheTotalSteps * DownloadProgressBar.Maximum);
            return TheProgressValue;
        }


        /// <summary>
        /// Returns false when no handler is attached, so StartDownload leaves the form idle.
        /// </summary>
        protected bool OnDownloadRequested() {
            bool ReturnFlag = false;
            if (DownloadRequested != null)
                ReturnFlag = DownloadRequested(CurrentStartRecord, CurrentRecords, CurrentIncludeWaveforms);
            return ReturnFlag;
        }

        /// <summary>
        /// Passes the time span of the range that was just downloaded.
        /// </summary>
        protected void OnDownloadSuccess() {
            if (DownloadSuccess != null)
                DownloadSuccess(CurrentStartTime, CurrentFinishTime);
        }

        protected void OnDownloadFail() {
            if (DownloadFail != null)
                DownloadFail();
        }

        protected void OnDownloadCancel() {
            if (DownloadCancel != null)
                DownloadCancel();
        }

        #endregion

        #region [ Public Methods ]

        /// <summary>
        /// Finish time is start + interval × (records − 1). Example: 10 records at 0.5 s end 4.5 s
        /// after start. Resets the committed selection to the whole span with waveforms on, and
        /// drops earlier data.
        /// </summary>
        public void SetTotalTimes(DateTime TheTotalStartTime, double TheInterval, int TheTotalRecords) {
            _TotalStartTime = TheTotalStartTime;
            _TotalFinishTime = TheTotalStartTime.AddSecondsHighResolution(TheInterval * (TheTotalRecords - 1));
            _TotalRecords = TheTotalRecords;
            StartTime = _TotalStartTime;
            FinishTime = _TotalFinishTime;
            Records = _TotalRecords;
            TotalStartRecord = 1;
            TotalFinishRecord = _TotalRecords;
            StartRecord = TotalStartRecord;
            FinishRecord = TotalFinishRecord;
            Interval = TheInterval;
            IncludeWaveforms = true;

            ClearDownloadedData();
        }

        public void ClearDownloadedData() {
            _DownloadedData = null;
            _RecordsDownloaded = 0;
            _DownloadedIncludeWaveforms = false;
        }

        /// <summary>
        /// Only stores the numbers; UpdateTimer_Tick paints them on its next tick.
        /// </summary>
        public void ReportDownloadProgress(int TheCurrentStep, int TheTotalSteps) {
            if (Downloading) {
                lock (UpdateLock) {
                    CurrentStep = TheCurrentStep;
                    TotalSteps = TheTotalSteps;
                }
            }
        }

        /// <summary>
        /// FinishDownload runs first so the controls are usable again whichever way it went. On
        /// success the working selection becomes the committed one, so reopening the form shows the
        /// downloaded range, and the form then closes. On failure the form stays open with the
        /// selection unchanged.
        /// </summary>
        public void ReportDownloadComplete(bool DownloadSuccessful, List<byte[]> TheDownloadedData) {
            if (Downloading) {
                FinishDownload();
                if (DownloadSuccessful) {
                    _DownloadedData = TheDownloadedData;
                    _RecordsDownloaded = CurrentRecords;
                    _DownloadedIncludeWaveforms = CurrentIncludeWaveforms;
                    StartTime = CurrentStartTime;
                    FinishTime = CurrentFinishTime;
                    Records = CurrentRecords;
                    StartRecord = CurrentStartRecord;
                    FinishRecord = CurrentFinishRecord;
                    IncludeWaveforms = CurrentIncludeWaveforms;
                    OnDownloadSuccess();
                    MessageBox.Show("Download successful.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Close();
                } else {
                    OnDownloadFail();
                    MessageBox.Show("Download failed.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Acts only when cancellation was asked for by closing the form. Clearing Downloading here
        /// is what ends the wait loop in RMSViewForm_FormClosing.
        /// </summary>
        public void ReportDownloadCancel() {
            if (Downloading && _CancellationPending) {
                FinishDownload();
                OnDownloadCancel();
                MessageBox.Show("Download cancelled.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        #endregion

        #endregion

        #region [ Event Handlers ]

        /// <summary>
        /// Copies the committed selection into the working fields and fills every control. Setting
        /// Checked fires CheckedChanged, which writes back the same value.
        /// </summary>
        private void RMSViewForm_Load(object sender, EventArgs e) {
            CurrentStartTime = StartTime;
            CurrentFinishTime = FinishTime;
            CurrentRecords = Records;
            CurrentStartRecord = StartRecord;
            CurrentFinishRecord = FinishRecord;
            CurrentIncludeWaveforms = IncludeWaveforms;
            StartTimeMaskedTextBox.Text = CurrentStartTime.ToString(TimeFormat);
            FinishTimeMaskedTextBox.Text = CurrentFinishTime.ToString(TimeFormat);
            RecordsNumberTextBox.Text = CurrentRecords.ToString();
            TotalStartTimeButton.Text = _TotalStartTime.ToString(TimeFormat);
            TotalFinishTimeButton.Text = _TotalFinishTime.ToString(TimeFormat);
            TotalRecordsButton.Text = _TotalRecords.ToString();
            StartRecordNumberTextBox.Text = CurrentStartRecord.ToString();
            FinishRecordNumberTextBox.Text = CurrentFinishRecord.ToString();
            TotalStartRecordButton.Text = TotalStartRecord.ToString();
            TotalFinishRecordButton.Text = TotalFinishRecord.ToString();
            IncludeWaveformCheckBox.Checked = CurrentIncludeWaveforms;
        }

        /// <summary>
        /// Moving focus to the button lets a box being edited run its Validating before closing. On
        /// a Cancel close during a download, the loop processes messages until ReportDownloadCancel
        /// or ReportDownloadComplete calls FinishDownload.
        /// </summary>
        private void RMSViewForm_FormClosing(object sender, FormClosingEventArgs e) {
            DownloadButton.Focus();
            if (DialogResult == DialogResult.Cancel && Downloading) {
                _CancellationPending = true;
                while (Downloading)
                {
                    Application.DoEvents();
                }
            }
        }

        /// <summary>
        /// Each Validating handler follows the same pattern. Any failure, whether a parse error or
        /// the range ArgumentException, is swallowed by the empty catch. The finally block then
        /// rewrites the boxes from the Current* fields, so bad input reverts to the last good
        /// value. e.Cancel is never set, so focus always moves on. Here the start is snapped down,
        /// kept between the total start and the current finish, and the count is recomputed.
        /// Example: finish record 10 and start record 4 give 7 records.
        /// </summary>
        private void StartTimeMaskedTextBox_Validating(object sender, CancelEventArgs e) {
            try {
                DateTime TheCurrentStartTime = DateTime.ParseExact(StartTimeMaskedTextBox.Text, TimeFormat, null);
                TheCurrentStartTime = AdjustTime(TheCurrentStartTime);
                if (_TotalStartTime <= TheCurrentStartTime && TheCurrentStartTime <= CurrentFinishTime) {
                    CurrentStartTime = TheCurrentStartTime;
                    CurrentStartRecord = CalculateRecordNumber(CurrentStartTime);
                    CurrentRecords = CurrentFinishRecord - CurrentStartRecord + 1;
                    RecordsNumberTextBox.Text = CurrentRecords.ToString();
                } else {
                    throw new ArgumentException("Input start time out of range.");
                }
            } catch {
            } finally {
                StartTimeMaskedTextBox.Text = CurrentStartTime.ToString(TimeFormat);
                StartRecordNumberTextBox.Text = CurrentStartRecord.ToString();
            }
        }

        /// <summary>
        /// The finish is bounded by the current start and the total finish. Snapping down means a
        /// time between two records selects the earlier one.
        /// </summary>
        private void FinishTimeMaskedTextBox_Validating(object sender, CancelEventArgs e) {
            try {
                DateTime TheCurrentFinishTime = DateTime.ParseExact(FinishTimeMaskedTextBox.Text, TimeFormat, null);
                TheCurrentFinishTime = AdjustTime(TheCurrentFinishTime);
                if (CurrentStartTime <= TheCurrentFinishTime && TheCurrentFinishTime <= _TotalFinishTime) {
                    CurrentFinishTime = TheCurrentFinishTime;
                    CurrentFinishRecord = CalculateRecordNumber(CurrentFinishTime);
                    CurrentRecords = CurrentFinishRecord - CurrentStartRecord + 1;
                    RecordsNumberTextBox.Text = CurrentRecords.ToString();
                } else {
                    throw new ArgumentException("Input finish time out of range.");
                }
            } catch {
            } finally {
                FinishTimeMaskedTextBox.Text = CurrentFinishTime.ToString(TimeFormat);
                FinishRecordNumberTextBox.Text = CurrentFinishRecord.ToString();
            }
        }

        /// <summary>
        /// The upper bound is the number of records from the current start to the end. Example: 100
        /// total with start 95 allows at most 6. The start stays fixed and the finish record and
        /// time move.
        /// </summary>
        private void RecordsNumberTextBox_Validating(object sender, CancelEventArgs e) {
            try {
                int TheCurrentRecords = RecordsNumberTextBox.getInt();
                if (0 < TheCurrentRecords && TheCurrentRecords <= _TotalRecords - CurrentStartRecord + 1) {
                    CurrentRecords = TheCurrentRecords;
                    CurrentFinishRecord = CurrentStartRecord + CurrentRecords - 1;
                    CurrentFinishTime = CalculateRecordTime(CurrentFinishRecord);
                    FinishTimeMaskedTextBox.Text = CurrentFinishTime.ToString(TimeFormat);
                } else {
                    throw new ArgumentException("Input records out of range.");
                }
            } catch {
            } finally {
                RecordsNumberTextBox.Text = CurrentRecords.ToString();
                FinishRecordNumberTextBox.Text = CurrentFinishRecord.ToString();
            }
        }

        /// <summary>
        /// Accepts any record from the first one up to the current finish, then derives the time
        /// and count from it.
        /// </summary>
        private void StartRecordNumberTextBox_Validating(object sender, CancelEventArgs e) {
            try {
                int TheCurrentStartRecord = StartRecordNumberTextBox.getInt();
                if (TotalStartRecord <= TheCurrentStartRecord && TheCurrentStartRecord <= CurrentFinishRecord) {
                    CurrentStartRecord = TheCurrentStartRecord;
                    CurrentStartTime = CalculateRecordTime(CurrentStartRecord);
                    CurrentRecords = CurrentFinishRecord - CurrentStartRecord + 1;
                    RecordsNumberTextBox.Text = CurrentRecords.ToString();
                } else {
                    throw new ArgumentException("Input start record out of range.");
                }
            } catch {
            } finally {
                StartTimeMaskedTextBox.Text = CurrentStartTime.ToString(TimeFormat);
                StartRecordNumberTextBox.Text = CurrentStartRecord.ToString();
            }
        }

        /// <summary>
        /// Accepts any record from the current start up to the last one, then derives the time and
        /// count from it.
        /// </summary>
        private void FinishRecordNumberTextBox_Validating(object sender, CancelEventArgs e) {
            try {
                int TheCurrentFinishRecord = FinishRecordNumberTextBox.getInt();
                if (CurrentStartRecord <= TheCurrentFinishRecord && TheCurrentFinishRecord <= TotalFinishRecord) {
                    CurrentFinishRecord = TheCurrentFinishRecord;
                    CurrentFinishTime = CalculateRecordTime(CurrentFinishRecord);
                    CurrentRecords = CurrentFinishRecord - CurrentStartRecord + 1;
                    RecordsNumberTextBox.Text = CurrentRecords.ToString();
                } else {
                    throw new ArgumentException("Input finish record out of range.");
                }
            } catch {
            } finally {
                FinishTimeMaskedTextBox.Text = CurrentFinishTime.ToString(TimeFormat);
                FinishRecordNumberTextBox.Text = CurrentFinishRecord.ToString();
            }
        }

        /// <summary>
        /// Fills in the bound and runs the same validator, so snapping and range checks apply
        /// exactly as for typed input. The event args object is never read afterwards.
        /// </summary>
        private void TotalStartTimeButton_Click(object sender, EventArgs e) {
            CancelEventArgs CancelEventArgs = new CancelEventArgs();
            StartTimeMaskedTextBox.Text = _TotalStartTime.ToString(TimeFormat);
            StartTimeMaskedTextBox_Validating(sender, CancelEventArgs);
        }

        private void TotalFinishTimeButton_Click(object sender, EventArgs e) {
            CancelEventArgs CancelEventArgs = new CancelEventArgs();
            FinishTimeMaskedTextBox.Text = _TotalFinishTime.ToString(TimeFormat);
            FinishTimeMaskedTextBox_Validating(sender, CancelEventArgs);
        }

        private void TotalStartRecordButton_Click(object sender, EventArgs e) {
            CancelEventArgs CancelEventArgs = new CancelEventArgs();
            StartRecordNumberTextBox.Text = TotalStartRecord.ToString();
            StartRecordNumberTextBox_Validating(sender, CancelEventArgs);
        }

        private void TotalFinishRecordButton_Click(object sender, EventArgs e) {
            CancelEventArgs CancelEventArgs = new CancelEventArgs();
            FinishRecordNumberTextBox.Text = TotalFinishRecord.ToString();
            FinishRecordNumberTextBox_Validating(sender, CancelEventArgs);
        }

        /// <summary>
        /// Only the working value changes; IncludeWaveforms is updated on a successful download.
        /// </summary>
        private void IncludeWaveformCheckBox_CheckedChanged(object sender, EventArgs e) {
            CurrentIncludeWaveforms = IncludeWaveformCheckBox.Checked;
        }

        /// <summary>
        /// Asks before replacing an earlier result, with No as the default button. The local flag
        /// shares the method's name, hence the this. prefix below.
        /// </summary>
        private void DownloadButton_Click(object sender, EventArgs e) {
            bool StartDownload = true;
            if (_DownloadedData != null) {
                if (MessageBox.Show("Are you sure you want to overwrite existing downloaded RMS data?\n" +
                   "This will also delete any event data you may have downloaded.", "Warning",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.No) {
                    StartDownload = false;
                }
            }
            if (StartDownload) {
                this.StartDownload();
            }
        }

        /// <summary>
        /// Both counters are copied in one lock so a matching pair is painted. Drawing happens
        /// outside the lock.
        /// </summary>
        private void UpdateTimer_Tick(object sender, EventArgs e) {
            if (Downloading) {
                int TheCurrentStep;
                int TheTotalSteps;

                lock (UpdateLock) {
                    TheCurrentStep = CurrentStep;
                    TheTotalSteps = TotalSteps;
                }

                DownloadProgressBar.Value = CalculateProgressValue(TheCurrentStep, TheTotalSteps);
                DownloadRemainingTimeLabel.ReportProgress(TheCurrentStep, TheTotalSteps);
            }
        }

        #endregion

        #region [ Delegates ]

        /// <summary>
        /// The DownloadRequested handler's return value decides whether the form enters the
        /// downloading state. The other three events report how a download ended.
        /// </summary>
        public event RMSDownloadRequestedDelegate DownloadRequested;
        public event RMSDownloadSuccessDelegate DownloadSuccess;
        public event RMSDownloadFailDelegate DownloadFail;
        public event RMSDownloadCancelDelegate DownloadCancel;

        #endregion
    }
}
