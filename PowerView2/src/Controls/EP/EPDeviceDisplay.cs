/*
 * Shows one Bluetooth-connected transmitter in three tabs and polls it on a timer, passing each
 * reading to the status, trend or waveform child display of the selected tab. Connect builds a
 * link, a point and a transmitter, then starts polling through the tab-change handler, which
 * restarts the timer with an interval chosen by the tab. Disconnect stops the timer and disposes
 * the transmitter. Status display events become transmitter commands, and the download and
 * setup-change handlers raise InhibitUpdating around their device work so that timer ticks skip
 * polling meanwhile. A failed poll disconnects and shows the error message.
 */
using PowerView2.Calculators;
using PowerView2.Forms.EP;
using PQProFramework.Elements.EP.Transmitter;
using PQProFramework.Elements.EP.Transmitter.Link;
using PQProFramework.Elements.EP.Transmitter.Link.Specific;
using PQProFramework.Elements.EP.Transmitter.Point;
using PQProFramework.Wireless;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace PowerView2.Controls.EP
{
    public partial class EPDeviceDisplay : UserControl
    {
        #region Variables

        /// <summary>
        /// Null means disconnected: every handler checks it before it talks to the device, and
        /// Connect refuses to run while it is set.
        /// </summary>
        private EPTransmitter Transmitter;
        /// <summary>
        /// Set while a tick is fetching data so that a second tick cannot start polling over it; it
        /// is cleared on success and in the catch, so a failure does not leave polling blocked.
        /// </summary>
        private bool StillUpdating;
        /// <summary>
        /// Set through SetInhibitor; while true, ticks still fire but return without touching the
        /// device.
        /// </summary>
        private bool InhibitUpdating;

        #endregion

        #region Constructors

        public EPDeviceDisplay()
        {
            // Must run before Initialize, which configures controls that the designer code
            // creates.
            InitializeComponent();
            Initialize();
        }

        #endregion

        #region Methods

        private void Initialize()
        {
            // Initialize the snapshot button
            this.SnapshotButton.BackgroundImageLayout = ImageLayout.Stretch;
            // Stretch layout scales the capture image to fill the 20x20 button.
            this.SnapshotButton.BackgroundImage = Properties.ImageResources.capture;

            // Initialize the tab control
            this.MainTabControl.SizeMode = TabSizeMode.Fixed;
            // ItemSize sets the tab width only when SizeMode is Fixed, so the mode is set first;
            // the size is computed from all tab pages together.
            this.MainTabControl.ItemSize = TabSizeCalculator.Calculate(MainTabControl.TabPages.Cast<TabPage>().ToArray());
            this.MainTabControl.SelectedIndex = 0;
        }

        private void StartUpdating()
        {
            // Reuses the tab-change handler so that the first polling interval matches whichever
            // tab is already selected.
            this.MainTabControl_SelectedIndexChanged(this.MainTabControl, EventArgs.Empty);
        }

        private void StopUpdating()
        {
            // Only stops further ticks; a tick already running completes.
            this.UpdateTimer.Stop();
        }

        #endregion

        #region Events

        #region OpenFileRequest

        public event EventHandler<EPDownloadForm.OpenFileEventArgs> OpenFileRequest;
        /// <summary>
        /// Passes this control as sender and does nothing when there are no subscribers.
        /// </summary>
        protected virtual void OnOpenFileRequest(EPDownloadForm.OpenFileEventArgs e)
        {
            if (OpenFileRequest != null)
            {
                OpenFileRequest(this, e);
            }
        }

        #endregion
        #endregion

        #region Functions

        #region Connect

        /// <summary>
        /// Callers must Disconnect before connecting again, or this throws
        /// InvalidOperationException.
        /// </summary>
        public void Connect(ClientInfo TheInformation)
        {
            // Make sure the port is closed
            if (Transmitter != null)
            {
                throw new InvalidOperationException("The display is already connected.");
            }

            // Initialize the port
            EPLink TheLink = new EPBluetoothLink(TheInformation);
            // The transmitter wraps the point, which wraps the Bluetooth link built from the
            // client information.
            EPPoint ThePoint = new EPPoint(TheLink);
            Transmitter = new EPTransmitter(ThePoint);

            //Start the updating
            this.StartUpdating();
        }

        #endregion
        #region Disconnect

        /// <summary>
        /// The timer is stopped before the transmitter is disposed, and clearing the field makes
        /// every later handler treat the control as disconnected; a second call does nothing.
        /// </summary>
        public void Disconnect()
        {
            if (Transmitter != null)                                 //Only if connected
            {
                StopUpdating();
                Transmitter.Dispose();
                Transmitter = null;
            }
        }

        #endregion
        #region SetInhibitor

        /// <summary>
        /// Only sets the flag and leaves the timer running, so polling resumes on the next tick
        /// after the flag is cleared.
        /// </summary>
        public void SetInhibitor(bool WantToInhibit)
        {
            InhibitUpdating = WantToInhibit;
        }

        #endregion

        #endregion

        #region UserEventHandlers

        #region SnapShotButton_Click

        /// <summary>
        /// The selected tab decides which child display is captured, and the result goes to the
        /// clipboard; when disconnected nothing happens.
        /// </summary>
        private void SnapshotButton_Click(object sender, EventArgs e)
        {
            Bitmap SnapshotBitmap = null;

            // Only if connected
            if (Transmitter != null)
            {
                // If this event is occuring on the status tab, get the status view snapshot
                if (this.MainTabControl.SelectedTab == this.StatusTabPage)
                {
                    SnapshotBitmap = this.MainEPStatusDisplay.TakeSnapshot();
                }

                // If this event is occuring on the trend tab, get the trend view snapshot
                if (this.MainTabControl.SelectedTab == this.TrendTabPage)
                {
                    SnapshotBitmap = this.MainEPTrendDisplay.TakeSnapshot();
                }

                // If this event is occuring on the waveform tab, get the waveform view snapshot
                if (this.MainTabControl.SelectedTab == this.WaveformTabPage)
                {
                    SnapshotBitmap = this.MainEPWaveformDisplay.TakeSnapshot();
                }

                // Copy the image to the clipboard
                Clipboard.SetImage(SnapshotBitmap);
            }
        }

        #endregion

        #region MainTabControl_SelectedIndexChanged

        /// <summary>
        /// Each tab gets its own polling period: Status 1000 ms, Trend 2000 ms, Waveform 3000 ms.
        /// For example, switching from Status to Waveform stops the timer, sets 3000 and restarts
        /// it, so the first waveform poll comes about three seconds later. While disconnected the
        /// timer is left alone.
        /// </summary>
        private void MainTabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only if connected
            if (Transmitter != null)
            {
                // Stop updating
                StopUpdating();

                // Check for status
                if (this.MainTabControl.SelectedTab == this.StatusTabPage)
                {
                    this.UpdateTimer.Interval = 1000;
                    this.UpdateTimer.Start();
                }

                // Check for trends
                if (this.MainTabControl.SelectedTab == this.TrendTabPage)
                {
                    this.UpdateTimer.Interval = 2000;
                    this.UpdateTimer.Start();
                }

                // Check for waveforms
                if (this.MainTabControl.SelectedTab == this.WaveformTabPage)
                {
                    this.UpdateTimer.Interval = 3000;
                    this.UpdateTimer.Start();
                }
            }
        }

        #endregion

        #region MainEPStatusDisplay_ToggleRecordingClick

        /// <summary>
        /// Sends the recording state chosen on the status display to the device.
        /// </summary>
        private void MainEPStatusDisplay_ToggleRecordingClick(object sender, EPStatusDisplay.ToggleRecordingEventArgs e)
        {
            // Only if connected
            if (Transmitter != null)
            {
                // Set the recording state
                Transmitter.SetRecording(e.Recording);
            }
        }

        #endregion

        #region MainEPStatusDisplay_FormatCardClick

        private void MainEPStatusDisplay_FormatCardClick(object sender, EventArgs e)
        {
            // Only if connected
            if (Transmitter != null)
            {
                // Format the SD card
                Transmitter.FormatSD();
            }
        }

        #endregion

        #region MainEPStatusDisplay_DownloadDataClick

        /// <summary>
        /// Polling is inhibited while file entries are read and while the download form is shown
        /// from here, because both use the same transmitter.
        /// </summary>
        private void MainEPStatusDisplay_DownloadDataClick(object sender, EPStatusDisplay.DownloadDataEventArgs e)
        {
            // Only if connected
            if (Transmitter != null)
            {
                // Force all function to cease
                SetInhibitor(true);

                // The finally clears the inhibitor even when reading entries throws, so polling
                // cannot stay suspended; the exception still goes back to whatever raised the
                // event.
                try
                {
                    // Download the file entries
                    var TheEntries = Transmitter.GetSDFileEntries(e.FileAmount);

                    // Show the form
                    MainEPStatusDisplay.ShowDownloadForm(TheEntries);
                }
                finally
                {
                    SetInhibitor(false);
                }
            }
        }

        #endregion

        #region MainEPStatusDisplay_DownloadHeaderRequest

        /// <summary>
        /// Answers the download form by filling e.Header; when disconnected e.Header keeps whatever
        /// value it had.
        /// </summary>
        private void MainEPStatusDisplay_DownloadHeaderRequest(object sender, EPDownloadForm.DownloadHeaderEventArgs e)
        {
            var Entry = e.Entry;

            // Only if connected
            if (Transmitter != null)
            {
                // Download the header
                e.Header = Transmitter.GetSDFileHeader(Entry.FileEntry);
            }
        }

        #endregion

        #region MainEPStatusDisplay_DownloadRecordsRequest

        /// <summary>
        /// Records arrive in chunks through a callback and are gathered into one byte array for the
        /// requester.
        /// </summary>
        private void MainEPStatusDisplay_DownloadRecordsRequest(object sender, EPRecordForm.DownloadRecordsEventArgs e)
        {
            var Entry = e.Entry;
            var Header = e.Header;
            var StartRecord = e.StartRecord;
            var RecordAmount = e.RecordAmount;
            var Waveforms = e.Waveforms;
            var RecordsBytes = new List<byte>();

            // Only if connected
            if (Transmitter != null)
            {
                // Download the records
                Transmitter.GetSDFileRecords(Header, Entry.FileEntry, StartRecord, RecordAmount, Waveforms, Bytes => RecordsBytes.AddRange(Bytes), e.ProgressReporter);
                // Set only when connected; otherwise e.RecordsBytes is left as the requester
                // supplied it.
                e.RecordsBytes = RecordsBytes.ToArray();
            }
        }

        #endregion

        #region MainEPStatusDisplay_OpenFileRequest

        private void MainEPStatusDisplay_OpenFileRequest(object sender, EPDownloadForm.OpenFileEventArgs e)
        {
            OnOpenFileRequest(e);
        }

        #endregion

        #region MainEPStatusDisplay_UpdateEPSDTimeClick

        /// <summary>
        /// Sets the device clock to this machine's local time at the moment of the click.
        /// </summary>
        private void MainEPStatusDisplay_UpdateEPSDTimeClick(object sender, EventArgs e)
        {
            // Only if connected
            if (Transmitter != null)
            {
                // Update the time
                Transmitter.SetTimestamp(DateTime.Now);
            }
        }

        #endregion

        #region MainEPStatusDisplay_ChangeClick

        /// <summary>
        /// Reads the supported storage rates and CT ratings, lets the user choose new settings, and
        /// writes them only when the form returns OK, with polling inhibited throughout.
        /// </summary>
        private void MainEPStatusDisplay_ChangeClick(object sender, EventArgs e)
        {
            // Only if connected
            if (Transmitter != null)
            {
                // Force all function to cease
                SetInhibitor(true);

                try
                {
                    // Get the storage rate and CT rating properties
                    var Rates = Transmitter.GetStorageRates();
                    var Ratings = Transmitter.GetCTRatings();

                    // Show the form
                    int StorageRate, CTRating;
                    PQProFramework.Data.HeaderStructs.TSS.ConnectionTypeTSS ConnectionType;
                    if (MainEPStatusDisplay.ShowSetupChangeForm(Rates, Ratings, out StorageRate, out CTRating, out ConnectionType) == DialogResult.OK)
                    {
                        // Get the index of the CT rating, regardless if it exists
                        var RatingIndex = Array.IndexOf(Ratings, CTRating);

                        // Determine if the protocol requires legacy CT config
                        var IsLegacy = (ConnectionType == PQProFramework.Data.HeaderStructs.TSS.ConnectionTypeTSS.VdeltaAdeltaE
                                     || ConnectionType == PQProFramework.Data.HeaderStructs.TSS.ConnectionTypeTSS.V2056Delta
                                     || ConnectionType == PQProFramework.Data.HeaderStructs.TSS.ConnectionTypeTSS.ProtocolY);

                        // Update the storage rate and connection type
                        Transmitter.SetStorageRate(StorageRate);
                        // The storage rate and connection type are written whenever the form
                        // returns OK, before any CT rating change.
                        Transmitter.SetConnectionType(ConnectionType);

                        // Update the CT rating index if it's supported and the protocol isn't updating the CT configuration
                        if (RatingIndex >= 0 && !IsLegacy)
                        {
                            // The CT rating is sent by its position in the device's list and is
                            // skipped for the three legacy connection types.
                            Transmitter.SetCTRatingUsingIndex(RatingIndex);
                        }
                    }
                }
                finally
                {
                    // Polling resumes even if a read or write above throws.
                    SetInhibitor(false);
                }
            }
        }

        #endregion

        #region UpdateTimer_Tick

        /// <summary>
        /// Fetches data only for the selected tab, so hidden displays are not refreshed until their
        /// tab is chosen.
        /// </summary>
        private void UpdateTimer_Tick(object sender, EventArgs e)
        {
            PQProFramework.Elements.EP.Transmitter.Result.Specific.EPGSTSResult.Structure TheStatus;
            PQProFramework.Data.Info.TSS.HeadersInfoTSS TheHeaders;
            PQProFramework.Data.RMSRecordStructs.TSS.RMSRecordStructTSS TheRMS;
            short[] V1Values;
            short[] V2Values;
            short[] V3Values;
            short[] I1Values;
            short[] I2Values;
            short[] I3Values;

            // A tick does nothing while disconnected, while a previous tick is still running, or
            // while inhibited.
            try
            {
                // Ensure we're connected and not already updating or inhibiting
                if (Transmitter != null && !StillUpdating && !InhibitUpdating)
                {
                    // Mark the instance as updating
                    StillUpdating = true;

                    // Measure and display the status
                    if (this.MainTabControl.SelectedTab == this.StatusTabPage)
                    {
                        // The status tab needs only the status structure.
                        TheStatus = Transmitter.GetStatus();
                        MainEPStatusDisplay.SetStatus(TheStatus);
                    }

                    // Measure and display the trends
                    if (this.MainTabControl.SelectedTab == this.TrendTabPage)
                    {
                        TheHeaders = Transmitter.GetHeader();
                        TheRMS = Transmitter.GetRMS();
                        // The trend display needs the header as well as the RMS record to read it.
                        MainEPTrendDisplay.SetRMS(TheHeaders, TheRMS);
                    }

                    // Measure and display the waveforms
                    if (this.MainTabControl.SelectedTab == this.WaveformTabPage)
                    {
                        TheHeaders = Transmitter.GetHeader();
                        // The waveform tab fetches a fresh header first, then gets the RMS record
                        // and the six channel arrays in one call.
                        Transmitter.GetRMSAndWaveform(TheHeaders, out TheRMS, out V1Values, out V2Values, out V3Values, out I1Values, out I2Values, out I3Values);
                        MainEPWaveformDisplay.SetWaveforms(TheHeaders, TheRMS, V1Values, V2Values, V3Values, I1Values, I2Values, I3Values);
                    }

                    // Mark the instance as finished updating
                    StillUpdating = false;
                }
            }
            catch (Exception ex)
            {
                // The flag is cleared before disconnecting so a later Connect can poll again;
                // Disconnect stops the timer, so no ticks follow until the next Connect, and the
                // error is shown only after that.
                StillUpdating = false;
                this.Disconnect();
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #endregion
    }
}
