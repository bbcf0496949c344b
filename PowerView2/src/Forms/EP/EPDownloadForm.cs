/*
 * Lists the device's file entries sorted by date then name, and when one is selected, raises
 * DownloadHeaderRequest so a handler can supply its TSS header. That header and the entry go to a
 * single owned EPRecordForm, which does the record downloading; its DownloadRecordsRequest is
 * passed on through this form's own event. Saving writes a modified copy of the header followed by
 * the downloaded record bytes, while UpdateTimer polls progress counters shared with the save loop
 * under ProgressLock. SetFileEntries must run before the form loads, because Load applies the
 * selection index it stores.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using PowerView2.Helpers;
using PQProFramework.Data;
using PQProFramework.Data.Info.TSS;
using PQProFramework.Data.HeaderStructs.TSS;
using PQProFramework.Elements.EP.Transmitter.Result.Specific;
using PQProFramework.Elements;

namespace PowerView2.Forms.EP
{
    public partial class EPDownloadForm : Form
    {
        /// <summary>
        /// Used for the combo box text and both group box titles; it has no milliseconds, so the
        /// replaced designer placeholder text carries more digits than the text shown at run time.
        /// </summary>
        public const string ClockFormat = "yyyy/MM/dd HH:mm:ss";
        public const string FileSummaryText = "File Summary";
        public const string DownloadedText = "Downloaded";

        /// <summary>
        /// Wraps a device file entry so the combo box can show it through ToString, while keeping
        /// the raw entry for SetFileDetails and for naming the saved file.
        /// </summary>
        public class DownloadEntry
        {
            private EPDEPDResult.Entry _FileEntry;

            public string FileName { get { return _FileEntry.FileName.ToString(); } }
            public DateTime Date { get { return _FileEntry.Date.ToDateTime(); } }
            public int HeaderLengthInSectors { get { return _FileEntry.HeaderLengthInSectors; } }
            public int RecordLengthInSectors { get { return _FileEntry.RecordLengthInSectors; } }
            public long StartSector { get { return _FileEntry.StartSector; } }
            public EPDEPDResult.Entry FileEntry { get { return _FileEntry; } }

            /// <summary>
            /// Private, so instances are made only through FromFileEntry.
            /// </summary>
            private DownloadEntry(EPDEPDResult.Entry TheFileEntry)
            {
                _FileEntry = TheFileEntry;
            }            

            public override string ToString()
            {
                return string.Format("{0} - {1}", FileName, Date.ToString(ClockFormat));
            }

            public static DownloadEntry FromFileEntry(EPDEPDResult.Entry TheFileEntry)
            {
                return new DownloadEntry(TheFileEntry);
            }

            public class Comparer : IComparer<DownloadEntry>
            {
                /// <summary>
                /// Orders entries by Date first and falls back to a culture-aware name comparison
                /// on ties. For example, two entries with the same date named "B" and "A" sort as
                /// "A" then "B".
                /// </summary>
                public int Compare(DownloadEntry x, DownloadEntry y)
                {
                    int Val;

                    Val = DateTime.Compare(x.Date, y.Date);
                    if (Val == 0)
                    {
                        Val = string.Compare(x.FileName, y.FileName);
                    }

                    return Val;
                }
            }
        }

        /// <summary>
        /// The handler of DownloadHeaderRequest is expected to fill Header. It starts as null, and
        /// FileComboBox_SelectedIndexChanged reads it back only after the event has returned, so a
        /// request with no handler passes a null header on to SetFileDetails.
        /// </summary>
        public class DownloadHeaderEventArgs : EventArgs
        {
            public DownloadEntry Entry { get; private set; }
            public HeadersInfoTSS Header { get; set; }
            public DownloadHeaderEventArgs(DownloadEntry TheEntry)
            {
                Entry = TheEntry;
                Header = null;
            }
        }

        public class OpenFileEventArgs : EventArgs
        {
            public string FilePath { get; private set; }
            public OpenFileEventArgs(string TheFilePath)
            {
                FilePath = TheFilePath;
            }
        }

        public event EventHandler<DownloadHeaderEventArgs> DownloadHeaderRequest;
       
        public event EventHandler<EPRecordForm.DownloadRecordsEventArgs> DownloadRecordsRequest;
        public event EventHandler<OpenFileEventArgs> OpenFileRequest;
       
        /// <summary>
        /// Created once and reused for every file selection. ClearDownloaded resets its downloaded
        /// state instead of replacing it.
        /// </summary>
        private readonly EPRecordForm MainEPRecordForm = new EPRecordForm();

        /// <summary>
        /// Holds the index chosen by SetFileEntries until EPDownloadForm_Load applies it to the
        /// combo box.
        /// </summary>
        private int SelectedIndex;
       
        private HeadersInfoTSS Header;
        /// <summary>
        /// Gates DownloadedGroupBox. With zero records available, downloading stays disabled.
        /// </summary>
        private int RecordsAvailable;

        /// <summary>
        /// ProgressStepCount and ProgressStepAmount are written by ReportProgress during SaveFile
        /// and read by UpdateTimer_Tick. Both fields are always accessed inside this lock, so a
        /// tick never pairs a new count with an old amount.
        /// </summary>
        private object ProgressLock = new object();
        private int ProgressStepCount;
        private int ProgressStepAmount;
                
        public EPDownloadForm()
        {
            InitializeComponent();
            Initialize();           
        }

        private void Initialize()
        {
            MainEPRecordForm.DownloadRecordsRequest += MainEPRecordForm_DownloadRecordsRequest;
            TSSSaveFileDialog.Filter = "EPsd Files|*.TSS";            
        }

        public void ClearDownloaded()
        {
            Header = null;
            RecordsAvailable = 0;
            MainEPRecordForm.ClearDownloaded();
        }

        /// <summary>
        /// The Save button is enabled only when the record form holds at least one downloaded
        /// record. With ForSaving set, the progress bar and the timer are turned on only while the
        /// other controls are disabled.
        /// </summary>
        private void SetControlsEnabled(bool AreEnabled, bool ForSaving = false)
        {
            int RecordsDownloaded = MainEPRecordForm.RecordsDownloaded;
            
            FileSummaryGroupBox.Enabled = AreEnabled; 
            DownloadedGroupBox.Enabled = AreEnabled && (RecordsAvailable > 0); 
            SaveButton.Enabled = AreEnabled && (RecordsDownloaded > 0); 
            
            if (ForSaving)
            {
                // Resets the shared counters and the bar before the timer starts, so the first
                // tick does not show the end state of a previous save.
                ReportProgress(0, 0);
                SetProgressBar(0, 0);
                SaveProgressBar.Visible = !AreEnabled;
                UpdateTimer.Enabled = !AreEnabled;
            }
        }

        private void SetRecordsAvailable(int TheRecordsAvailable)
        {
            RecordsAvailable = TheRecordsAvailable;
            RecordsValueLabel.Text = TheRecordsAvailable.ToString();
        }

        private void UpdateDownloaded()
        {
            int RecordsDownloaded = MainEPRecordForm.RecordsDownloaded;

            DownloadedGroupBox.Text = DownloadedText;
            if (RecordsDownloaded > 0)
            {
                DownloadedGroupBox.Text = GetGroupBoxText(DownloadedText, MainEPRecordForm.StartTimeOfDownloaded, MainEPRecordForm.FinishTimeOfDownloaded);
            }
            DownloadedValueLabel.Text = RecordsDownloaded.ToString();
        }
                
        /// <summary>
        /// Scales the step count to the bar's range with decimal arithmetic and rounds down. For
        /// example, count 25 of 200 with Maximum 100 gives floor(0.125 × 100) = 12. An amount of
        /// zero gives 0 rather than dividing by zero.
        /// </summary>
        private void SetProgressBar(int TheStepCount, int TheStepAmount)
        {
            int Progress = 0;

            if (TheStepAmount != 0)
            {
                Progress = (int)Math.Floor((decimal)TheStepCount / (decimal)TheStepAmount * (decimal)SaveProgressBar.Maximum);
            }

            SaveProgressBar.Value = Progress;
        }

        private void ReportProgress(int TheStepCount, int TheStepAmount)
        {
            lock (ProgressLock)
            {
                ProgressStepCount = TheStepCount;
                ProgressStepAmount = TheStepAmount;
            }
        }
        
        /// <summary>
        /// The length of one record comes from dividing the total byte count by the record count;
        /// for example, 51200 bytes over 100 records gives 512 bytes per record. A non-zero divisor
        /// depends on Save being enabled only when RecordsDownloaded is greater than 0 (see
        /// SetControlsEnabled).
        /// </summary>
        private void SaveFile(string TheFilePath)
        {
            byte[] RecordsBytes = MainEPRecordForm.RecordsBytes;
            int RecordsDownloaded = MainEPRecordForm.RecordsDownloaded;
            int RecordLength = RecordsBytes.Length / RecordsDownloaded;
            DateTime StartTime = MainEPRecordForm.StartTimeOfDownloaded;
            bool HaveWaveforms = MainEPRecordForm.RecordsHaveWaveforms;

            int Step = 0;
            
            using (FileStream TheFileStream = new FileStream(TheFilePath, FileMode.Create, FileAccess.Write, FileShare.None))
            using (MemoryStream TheMemoryStream = new MemoryStream(RecordsBytes))
            using (BinaryReader BR = new BinaryReader(TheMemoryStream))
            {              
              
                HeaderStructTSS PresentMain, ModifiedMain;
                
                // Header.Main is kept so it can be put back after GetBuffer. Header then still
                // describes the file on the device, and a later save of a different download range
                // starts from unmodified values.
                PresentMain = Header.Main;
                
                // Modify TSS Header to generate FileDetails!
                ModifiedMain = Header.Main;
                // The saved file's date becomes the start of the downloaded range, and its record
                // count becomes the number actually downloaded.
                ModifiedMain.Date = new TSSDate(StartTime);
                ModifiedMain.FileIndicator = new TSSFileIndicator(TSSFileIndicator.CF);
                // NoWaveforms is 1 when the downloaded records carry no waveforms and 0 when they
                // do.
                ModifiedMain.NoWaveforms = Convert.ToByte(!HaveWaveforms);
                ModifiedMain.NumberOfRecordsBySoftware = (uint)RecordsDownloaded;
                Header.Main = ModifiedMain;

                byte[] FormattedHeader = Header.GetBuffer();             

                // Restore.
                Header.Main = PresentMain;

                ////////////////////////////////////////////////////////////////////////////////////////////////////////////////
                // Write Header

                TheFileStream.Write(FormattedHeader, 0, FormattedHeader.Length); // Write the header.
                
                ////////////////////////////////////////////////////////////////////////////////////////////////////////////////
                // Write Records

                for (; Step < RecordsDownloaded; Step++)
                {
                    // Progress is reported before each record is written. The report after the
                    // loop sets count equal to amount, so the last tick fills the bar.
                    ReportProgress(Step, RecordsDownloaded);
                    byte[] Record = BR.ReadBytes(RecordLength);
                    // Fires if the remaining bytes are fewer than a full record, which happens
                    // when the byte total is not an exact multiple of the record count.
                    Trace.Assert(Record.Length == RecordLength);
                    TheFileStream.Write(Record, 0, Record.Length);// Write the record.
                }
                ReportProgress(Step, RecordsDownloaded);


            }
        }

        protected virtual void OnDownloadHeaderRequest(DownloadHeaderEventArgs e)
        {
            if (DownloadHeaderRequest != null)
            {
                DownloadHeaderRequest(this, e);
            }
        }

        protected virtual void OnDownloadRecordsRequest(EPRecordForm.DownloadRecordsEventArgs e)
        {
            if (DownloadRecordsRequest != null)
            {
                DownloadRecordsRequest(this, e);
            }
        }

        protected virtual void OnOpenFileRequest(OpenFileEventArgs e)
        {
            if (OpenFileRequest != null)
            {
                OpenFileRequest(this, e);
            }
        }        

        /// <summary>
        /// Replaces the combo box items with the sorted entries. This does not change the selection
        /// on an already loaded form, because only Load applies SelectedIndex.
        /// </summary>
        public void SetFileEntries(EPDEPDResult.Entry[] TheFileEntries)
        {
            DownloadEntry.Comparer Comparer = new DownloadEntry.Comparer(); // Used for sorting the file entries.

            // Convert file entries to entries for file list.
            DownloadEntry[] Entries = Array.ConvertAll(TheFileEntries, FileEntry => DownloadEntry.FromFileEntry(FileEntry));

            // Sort the entries - by the time.            
            Array.Sort(Entries, Comparer);

            FileComboBox.Items.Clear();
            FileComboBox.Items.AddRange(Entries);
            // Load applies this index to the combo box, which raises SelectedIndexChanged and
            // fetches the first file's header. With no entries, the index is -1 and nothing is selected.
            SelectedIndex = Entries.Length > 0 ? 0 : -1;
        }

        #region Static Methods
        /// <summary>
        /// Builds a title of the form "Title - start to finish", using ClockFormat for both times.
        /// </summary>
        private static string GetGroupBoxText(string TheTitle, DateTime TheL, DateTime TheR)
        { 
            return TheTitle + " - " + TheL.ToString(ClockFormat) + " to " + TheR.ToString(ClockFormat);
        }
        #endregion
      
        #region Event Handlers
        /// <summary>
        /// Passes the record form's request to this form's subscribers, so whoever owns this form
        /// performs the actual record transfer.
        /// </summary>
        private void MainEPRecordForm_DownloadRecordsRequest(object sender, EPRecordForm.DownloadRecordsEventArgs e)
        {
            OnDownloadRecordsRequest(e);
        }

        private void EPDownloadForm_Load(object sender, EventArgs e)
        {
            // Setting the index raises SelectedIndexChanged, which starts the header fetch for the
            // first file.
            FileComboBox.SelectedIndex = SelectedIndex;
        }

        private void EPDownloadForm_FormClosing(object sender, FormClosingEventArgs e)
        {

        }

        /// <summary>
        /// Order matters here: earlier downloads are cleared and controls disabled first, then the
        /// header is fetched and given to the record form, whose totals fill the summary. Available
        /// records are an inclusive range; start 10 and finish 19 give 10 records. On any
        /// exception, the controls are re-enabled and the message is shown.
        /// </summary>
        private void FileComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            DownloadHeaderEventArgs Args;

            try
            {
                ClearDownloaded();
                SetControlsEnabled(false);

                DownloadEntry SelectedEntry = (DownloadEntry)FileComboBox.SelectedItem;

                Args = new DownloadHeaderEventArgs(SelectedEntry);

                // Header is read only after AsyncHelper.Work returns, so the handler's assignment
                // to Args.Header is seen here.
                AsyncHelper.Work(() => OnDownloadHeaderRequest(Args));

                Header = Args.Header;
                MainEPRecordForm.SetFileDetails(SelectedEntry, Header);

                FileSummaryGroupBox.Text = GetGroupBoxText(FileSummaryText, MainEPRecordForm.TotalStartTime, MainEPRecordForm.TotalFinishTime);                
                SetRecordsAvailable(MainEPRecordForm.TotalFinishRecordNumber - MainEPRecordForm.TotalStartRecordNumber + 1);
                UpdateDownloaded();

                SetControlsEnabled(true);
            }
            catch (Exception Exc)
            {
                SetControlsEnabled(true);
                MessageBox.Show(Exc.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void DownloadButton_Click(object sender, EventArgs e)
        {
            // Downloading happens inside the modal record form. Once it closes, the count, the
            // range title and the Save button are refreshed from that form's state.
            MainEPRecordForm.ShowDialog();

            UpdateDownloaded();

            SetControlsEnabled(true);
        }

        /// <summary>
        /// Suggests "BT_" plus the device file name and remembers the chosen folder under the "TSS"
        /// type. Controls stay disabled and the progress timer runs while SaveFile works. After
        /// success, the user may open the file, which raises OpenFileRequest and closes this form.
        /// </summary>
        private void SaveButton_Click(object sender, EventArgs e)
        {
            const string FileType = "TSS";

            try
            {
                DownloadEntry Entry = (DownloadEntry)FileComboBox.SelectedItem;

                TSSSaveFileDialog.FileName = "BT_" + Entry.FileName;
                TSSSaveFileDialog.InitialDirectory = DirectoryHelper.GetSaveDir(FileType);

                if (ReservedHelper.ShowDialog(TSSSaveFileDialog) == DialogResult.OK)
                {
                    string FilePath = TSSSaveFileDialog.FileName;
                    DirectoryHelper.AddSaveDir(FileType, Path.GetDirectoryName(FilePath));

                    SetControlsEnabled(false, true);                   

                    AsyncHelper.Work(() => SaveFile(FilePath));
                    
                    SetControlsEnabled(true, true);

                    MessageBox.Show("The save was successful.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);

                    if (MessageBox.Show("Do you want to open the newly saved file?", "Information", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                    {
                        OnOpenFileRequest(new OpenFileEventArgs(FilePath));
                        Close();
                    }
                }
            }
            catch (Exception Exc)
            {
                // Re-enables controls and hides the progress bar, whether the dialog, SaveFile or
                // the folder bookkeeping failed.
                SetControlsEnabled(true, true);
                MessageBox.Show(Exc.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void UpdateTimer_Tick(object sender, EventArgs e)
        {
            int StepCount, StepAmount;

            // Copies both counters under the lock and updates the bar outside it, so the lock is
            // held only for the two reads.
            lock (ProgressLock)
            {
                StepCount = ProgressStepCount;
                StepAmount = ProgressStepAmount;
            }

            SetProgressBar(StepCount, StepAmount);
        }                       
        #endregion

    }
}
