/*
 * Shows the status of a recording device in a user control and turns the user's button clicks into
 * events for the host. The host passes each new status structure to SetStatus, which copies the
 * fields it needs into fields, fills the Clock, Status and Setup labels, then calls
 * SetButtonsEnabled to recompute which buttons may be used from those cached values. Click
 * handlers confirm risky actions with message boxes and raise events; the control performs no
 * device actions itself. The download dialog's requests are re-raised from this control.
 * ShowSetupChangeForm fills the setup dialog from the last status, so SetStatus should run before
 * it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using PQProFramework.Data.HeaderStructs.TSS;
using PQProFramework.Elements.EP.Transmitter.Result.Specific;
using PQProFramework.Extensions;
using PowerView2.Forms.EP;

namespace PowerView2.Controls.EP {
    public partial class EPStatusDisplay : UserControl {
        /// <summary>
        /// Shared by both clock labels and the start time label: four-digit year, two-digit month,
        /// day, hour on a 24-hour clock, minute and second, separated by slashes and colons.
        /// </summary>
        public const String ClockFormat = "yyyy/MM/dd HH:mm:ss";

        /// <summary>
        /// Each dialog is created once with the control and reused on every show, so the event
        /// subscriptions made in Initialize are attached only once.
        /// </summary>
        private readonly EPDownloadForm MainEPDownloadForm = new EPDownloadForm();
        private readonly EPSetupChangeForm MainEPSetupChangeForm = new EPSetupChangeForm();

        /// <summary>
        /// Counts calls to SetStatus; SetButtonsEnabled only checks whether it is above zero, which
        /// keeps Change disabled until a status has arrived.
        /// </summary>
        private Int32 StatusCount;

        /// <summary>
        /// Cached from the last status so SetButtonsEnabled, the download click and
        /// ShowSetupChangeForm can use them between calls; before the first status all of these
        /// hold their defaults, and SDCardSize being zero keeps the card buttons disabled.
        /// </summary>
        private EPGSTSResult.RecordingFlags RecordingFlags;
        private EPGSTSResult.SDFlags SDFlags;
        private Int32 SDCardSize;
        private Int32 NumberOfFilesOnSDCard;
        private Int32 MaximumNumberOfFilesOnSDCard;
        private Int32 StorageRate;
        private TSSCTIndicator CTIndicator;
        private Int32 CTRating;
        private ConnectionTypeTSS ConnectionType;

        /// <summary>
        /// The control only reports intent through these events; the subscriber carries out the
        /// action, and any exception it throws is shown in an error box by the click handler.
        /// </summary>
        public event EventHandler<ToggleRecordingEventArgs> ToggleRecordingClick;
        public event EventHandler FormatCardClick;
        public event EventHandler<DownloadDataEventArgs> DownloadDataClick;

        public event EventHandler<EPDownloadForm.DownloadHeaderEventArgs> DownloadHeaderRequest;
        public event EventHandler<EPRecordForm.DownloadRecordsEventArgs> DownloadRecordsRequest;
        public event EventHandler<EPDownloadForm.OpenFileEventArgs> OpenFileRequest;

        public event EventHandler UpdateEPSDTimeClick;
        public event EventHandler ChangeClick;

        /// <summary>
        /// Recording carries what the user asked for, not the current state: true means start and
        /// false means stop, taken from the button's Tag.
        /// </summary>
        public class ToggleRecordingEventArgs : EventArgs {
            //------------------------------------------------------------------
            // Constructor,
            //------------------------------------------------------------------
            public ToggleRecordingEventArgs(Boolean IsRecording) {
                Recording = IsRecording;
            }

            //------------------------------------------------------------------
            // Recording,
            //------------------------------------------------------------------
            public Boolean Recording { get; private set; }
        }

        /// <summary>
        /// FileAmount is the file count from the last status at the moment of the click, not a
        /// fresh reading from the device.
        /// </summary>
        public class DownloadDataEventArgs : EventArgs {
            //------------------------------------------------------------------
            // Constructor,
            //------------------------------------------------------------------
            public DownloadDataEventArgs(Int32 TheFileAmount) {
                FileAmount = TheFileAmount;
            }

            //------------------------------------------------------------------
            // FileAmount,
            //------------------------------------------------------------------
            public Int32 FileAmount { get; private set; }
        }

        //----------------------------------------------------------------------
        // Constructor,
        //----------------------------------------------------------------------
        public EPStatusDisplay() {
            // InitializeComponent must run first because Initialize changes and subscribes to
            // controls that it creates.
            InitializeComponent();
            Initialize();
        }

        private void Initialize() {
            // With no anchors the panel keeps its relative place when the control is resized
            // instead of sticking to the top-left corner; turning AutoSize off overrides the
            // designer's setting so the host can make the control larger than the panel.
            MainPanel.Anchor = AnchorStyles.None;
            AutoSize = false;

            // The designer leaves placeholder text on these two controls; the real captions are
            // set here.
            ClockEPSDLabel.Text = "EPsd:";
            ClockUpdateEPSDTimeButton.Text = "Update EPsd Time";

            // Requests raised while the download dialog is open are relayed through this control's
            // own events by the handlers near the end of the class.
            MainEPDownloadForm.DownloadHeaderRequest += MainEPDownloadForm_DownloadHeaderRequest;
            MainEPDownloadForm.DownloadRecordsRequest += MainEPDownloadForm_DownloadRecordsRequest;
            MainEPDownloadForm.OpenFileRequest += MainEPDownloadForm_OpenFileRequest;

            // Runs once with default field values so the initial button states match the "no
            // status yet" case.
            SetButtonsEnabled();
        }

        /// <summary>
        /// Derives every button's Enabled state from the cached fields. Record toggling needs a
        /// card that is present, unlocked and not needing a format, and either not full or already
        /// in a recording state; so with 100 of 100 files a stopped device cannot start, but a
        /// recording one can still be stopped. Formatting, the clock update and Change need the
        /// device stopped, Change also needs at least one status, and Download only needs a card
        /// with files.
        /// </summary>
        private void SetButtonsEnabled() {
            Int32 numberOfFilesOnSDCard = NumberOfFilesOnSDCard;
            Int32 maximumNumberOfFilesOnSDCard = MaximumNumberOfFilesOnSDCard;

            Boolean isStarting = RecordingFlags.HasFlag(EPGSTSResult.RecordingFlags.WaitingToStartRecording);
            Boolean isStarted = RecordingFlags.HasFlag(EPGSTSResult.RecordingFlags.Recording);
            Boolean isStopping = RecordingFlags.HasFlag(EPGSTSResult.RecordingFlags.WaitingToStopRecording);

            // Any of the three recording flags counts as active; isStopped is true only when none
            // of them is set.
            Boolean isChanging = isStarting || isStarted || isStopping;
            Boolean isStopped = !isChanging;

            Boolean isCardLocked = SDFlags.HasFlag(EPGSTSResult.SDFlags.CardLocked);
            Boolean isCardFormatRequired = SDFlags.HasFlag(EPGSTSResult.SDFlags.FormatRequired);
            // Only exact equality counts as full; a count above the maximum does not.
            Boolean isCardFull = numberOfFilesOnSDCard == maximumNumberOfFilesOnSDCard;

            // This runs after ConfigureToggleRecordingButton within SetStatus, so it overrides the
            // Enabled value set there.
            ToggleRecordingButton.Enabled = SDCardSize > 0 && !isCardLocked && !isCardFormatRequired && (!isCardFull || isChanging);
            FormatCardButton.Enabled = (SDCardSize > 0 && !isCardLocked) && isStopped;
            DownloadDataButton.Enabled = SDCardSize > 0 && NumberOfFilesOnSDCard > 0;

            ClockUpdateEPSDTimeButton.Enabled = isStopped;
            SetupChangeButton.Enabled = StatusCount > 0 && isStopped;
        }

        //----------------------------------------------------------------------
        // By Status, ToggleRecordingButton,
        //----------------------------------------------------------------------
        private void ConfigureToggleRecordingButton(EPGSTSResult.RecordingFlags TheRecordingFlags) {
            String tag = "Start Recording";
            Boolean enabled = true;
            Boolean start = true;

            if (TheRecordingFlags.HasFlag(EPGSTSResult.RecordingFlags.WaitingToStartRecording)) {
                tag = "Stop Recording";
                enabled = true;
                start = false;
            }

            if (TheRecordingFlags.HasFlag(EPGSTSResult.RecordingFlags.Recording)) {
                tag = "Stop Recording";
                enabled = true;
                start = false;
            }

            if (TheRecordingFlags.HasFlag(EPGSTSResult.RecordingFlags.WaitingToStopRecording)) {
                tag = "Stop Recording";
                enabled = true;
                start = false;
            }

            ToggleRecordingButton.Enabled = enabled;
            ToggleRecordingButton.Tag = start;
            ToggleRecordingButton.Text = tag;
        }

        //----------------------------------------------------------------------
        // By Status, BatteryLabel,
        //----------------------------------------------------------------------
        private void ConfigureBatteryLabel(EPGSTSResult.Structure TheStatus) {
            // Builds text such as "87.5% / discharging" in red, or "87.5% / charging" in black;
            // any other charge mode shows only the percentage, in black. The "0.0" format keeps
            // one decimal and uses the current culture's decimal separator.
            Single batteryCapacityInPercentage = TheStatus.GetBatteryCapacityInPercentage();
            EPGSTSResult.ChargeMode chargeMode = TheStatus.ChargeMode;

            String chargeModeAsString;
            Color color;

            switch (chargeMode) {
                case EPGSTSResult.ChargeMode.Charging:
                    chargeModeAsString = "charging";
                    color = Color.Black;
                    break;

                case EPGSTSResult.ChargeMode.Discharging:
                    chargeModeAsString = "discharging";
                    color = Color.Red;
                    break;

                default:
                    chargeModeAsString = null;
                    color = Color.Black;
                    break;
            }

            String text = batteryCapacityInPercentage.ToString("0.0") + "%";

            if (chargeModeAsString != null) {
                text += " / " + chargeModeAsString;
            }

            StatusBatteryValueLabel.Text = text;
            StatusBatteryValueLabel.ForeColor = color;
        }

        //----------------------------------------------------------------------
        // On, ToggleRecordingClick,
        //----------------------------------------------------------------------
        protected virtual void OnToggleRecordingClick(ToggleRecordingEventArgs e) {
            // The null check avoids a NullReferenceException when nothing has subscribed; the same
            // pattern is used by every On method below.
            if (ToggleRecordingClick != null)
                ToggleRecordingClick(this, e);
        }

        //----------------------------------------------------------------------
        // On, FormatCardClick,
        //----------------------------------------------------------------------
        protected virtual void OnFormatCardClick(EventArgs e) {
            if (FormatCardClick != null)
                FormatCardClick(this, e);
        }

        //----------------------------------------------------------------------
        // On, DownloadDataClick,
        //----------------------------------------------------------------------
        protected virtual void OnDownloadDataClick(DownloadDataEventArgs e) {
            if (DownloadDataClick != null)
                DownloadDataClick(this, e);
        }

        //----------------------------------------------------------------------
        // On, DownloadHeaderRequest,
        //----------------------------------------------------------------------
        protected virtual void OnDownloadHeaderRequest(EPDownloadForm.DownloadHeaderEventArgs e) {
            if (DownloadHeaderRequest != null)
                DownloadHeaderRequest(this, e);
        }

        //----------------------------------------------------------------------
        // On, DownloadRecordsRequest,
        //----------------------------------------------------------------------
        protected virtual void OnDownloadRecordsRequest(EPRecordForm.DownloadRecordsEventArgs e) {
            if (DownloadRecordsRequest != null)
                DownloadRecordsRequest(this, e);
        }

        //----------------------------------------------------------------------
        // On, OpenFileRequest,
        //----------------------------------------------------------------------
        protected virtual void OnOpenFileRequest(EPDownloadForm.OpenFileEventArgs e) {
            if (OpenFileRequest != null)
                OpenFileRequest(this, e);
        }

        //----------------------------------------------------------------------
        // On, UpdateEPSDTimeClick,
        //----------------------------------------------------------------------
        protected virtual void OnUpdateEPSDTimeClick(EventArgs e) {
            if (UpdateEPSDTimeClick != null)
                UpdateEPSDTimeClick(this, e);
        }

        //----------------------------------------------------------------------
        // On, ChangeClick,
        //----------------------------------------------------------------------
        protected virtual void OnChangeClick(EventArgs e) {
            if (ChangeClick != null)
                ChangeClick(this, e);
        }

        //----------------------------------------------------------------------
        // Set, Status,
        //----------------------------------------------------------------------
        public void SetStatus(EPGSTSResult.Structure TheStatus) {
            // Read at the start so the computer clock shown beside the device clock reflects when
            // this status was handled.
            DateTime current = DateTime.Now;

            StatusCount++;

            RecordingFlags = TheStatus.RecordingFlags;
            SDFlags = TheStatus.SDFlags;

            SDCardSize = TheStatus.SDCardSize;
            NumberOfFilesOnSDCard = TheStatus.NumberOfFilesOnSDCard;
            MaximumNumberOfFilesOnSDCard = TheStatus.MaximumNumberOfFilesOnSDCard;

            StorageRate = TheStatus.StorageRate;

            CTIndicator = TheStatus.CTIndicator;
            // When the indicator's text equals TSSCTIndicator.F, the cached rating is forced to 0,
            // matching what ToCTText displays; ShowSetupChangeForm later seeds the dialog with
            // this value.
            CTRating = CTIndicator.ToString() == TSSCTIndicator.F ? 0 : TheStatus.CTRating;

            ConnectionType = TheStatus.ConnectionType;

            // Must come before SetButtonsEnabled, which has the final say on the toggle button's
            // Enabled state.
            ConfigureToggleRecordingButton(TheStatus.RecordingFlags);
            ConfigureBatteryLabel(TheStatus);

            ClockEPSDValueLabel.Text = TheStatus.Clock.ToDateTime().ToString(ClockFormat);
            ClockComputerValueLabel.Text = current.ToString(ClockFormat);

            Color color;

            // The helper returns the colour through an out parameter so the text and colour come
            // from the same flag checks.
            StatusRecordingValueLabel.Text = ToRecordingText(TheStatus.RecordingFlags, TheStatus.Clock, out color);
            StatusRecordingValueLabel.ForeColor = color;

            StatusStartTimeValueLabel.Text = ToStartTimeText(TheStatus.RecordingStartTime, TheStatus.RecordingFlags, ClockFormat);
            StatusNumberOfRecordsValueLabel.Text = ToNumberOfRecordsText(TheStatus.RecordNumber, TheStatus.MaximumRecordNumber, TheStatus.RecordingFlags);
            StatusSDCardValueLabel.Text = ToSDCardText(TheStatus.SDCardSize, TheStatus.SDFlags, TheStatus.NumberOfFilesOnSDCard, TheStatus.MaximumNumberOfFilesOnSDCard);

            SetupStorageRateValueLabel.Text = ToStorageRateText(TheStatus.StorageRate);
            SetupCTValueLabel.Text = ToCTText(TheStatus.CTIndicator, TheStatus.CTRating);
            SetupConnectionValueLabel.Text = ToConnectionText(TheStatus.ConnectionType);

            // Called last so button states reflect every field cached above.
            SetButtonsEnabled();
        }

        //----------------------------------------------------------------------
        // Show, DownloadForm,
        //----------------------------------------------------------------------
        public void ShowDownloadForm(EPDEPDResult.Entry[] TheFileEntries) {
            // Modal: this call blocks until the dialog closes, and requests the dialog raises
            // meanwhile reach the host through this control's relayed events.
            MainEPDownloadForm.SetFileEntries(TheFileEntries);
            MainEPDownloadForm.ShowDialog();
        }

        //----------------------------------------------------------------------
        // Show, SetupChangeForm,
        //----------------------------------------------------------------------
        public DialogResult ShowSetupChangeForm(Int32[] TheStorageRates, Int32[] TheCTRatings, out Int32 TheSelectedStorageRate, out Int32 TheSelectedCTRating, out ConnectionTypeTSS TheSelectedConnection) {
            // The dialog is filled with the allowed lists and the values from the last status
            // before it is shown.
            MainEPSetupChangeForm.SetStorageRates(TheStorageRates);
            MainEPSetupChangeForm.SetCTRatings(CTIndicator, TheCTRatings);

            MainEPSetupChangeForm.StorageRate = StorageRate;
            MainEPSetupChangeForm.CTRating = CTRating;
            MainEPSetupChangeForm.Connection = ConnectionType;

            DialogResult dialogResult = MainEPSetupChangeForm.ShowDialog();

            // The selections are read back whatever the dialog result, so callers must check the
            // returned DialogResult before using them.
            TheSelectedStorageRate = MainEPSetupChangeForm.StorageRate;
            TheSelectedCTRating = MainEPSetupChangeForm.CTRating;
            TheSelectedConnection = MainEPSetupChangeForm.Connection;

            return dialogResult;
        }

        //----------------------------------------------------------------------
        // Take, Snapshot,
        //----------------------------------------------------------------------
        public Bitmap TakeSnapshot() {
            // Draws the control into a new bitmap of its current size on a white background, then
            // restores the previous BackColor; the caller owns the returned Bitmap and must
            // dispose it.
            Color backColor = BackColor;

            Bitmap bitmap = new Bitmap(Width, Height);

            BackColor = Color.White;
            DrawToBitmap(bitmap, ClientRectangle);

            BackColor = backColor;

            return bitmap;
        }

        //----------------------------------------------------------------------
        // By Status, RecodingText only,
        //----------------------------------------------------------------------
        private static String ToRecordingText(EPGSTSResult.RecordingFlags TheRecordingFlags, TSSDate TheClock, out Color TheRecordingTextColour) {
            // The flag checks run in order and later matches overwrite earlier ones, so
            // WaitingToStopRecording beats Recording, which beats WaitingToStartRecording; with no
            // flags the text is "Off" in black.
            String recordingText;

            DateTime now = TheClock.ToDateTime();
            // The countdown is the device clock passed through CeilToTicks with one minute's
            // ticks, minus the clock itself; it is shown via TotalSeconds, a double, so fractional
            // seconds appear if the clock has them.
            TimeSpan timeUntilNextMinute = now.CeilToTicks(TimeSpan.TicksPerMinute) - now;

            recordingText = "Off";
            TheRecordingTextColour = Color.Black;

            if (TheRecordingFlags.HasFlag(EPGSTSResult.RecordingFlags.WaitingToStartRecording)) {
                recordingText = "Starting in... " + timeUntilNextMinute.TotalSeconds + " s";

                TheRecordingTextColour = Color.Red;
            }

            if (TheRecordingFlags.HasFlag(EPGSTSResult.RecordingFlags.Recording)) {
                recordingText = "On";

                TheRecordingTextColour = Color.Black;
            }

            if (TheRecordingFlags.HasFlag(EPGSTSResult.RecordingFlags.WaitingToStopRecording)) {
                recordingText = "Stopping...";

                TheRecordingTextColour = Color.Black;
            }

            return recordingText;
        }

        //----------------------------------------------------------------------
        // By Status, StartTimeText only,
        //----------------------------------------------------------------------
        private static String ToStartTimeText(TSSDate TheRecordingStartTime, EPGSTSResult.RecordingFlags TheRecordingFlags, String TheClockFormat) {
            // Shows the start time only while the Recording flag is set; every other state,
            // including waiting to start, shows "_".
            String startTimeText;

            startTimeText = "_";

            if (TheRecordingFlags.HasFlag(EPGSTSResult.RecordingFlags.Recording))
                startTimeText = TheRecordingStartTime.ToDateTime().ToString(TheClockFormat);

            return startTimeText;
        }

        //----------------------------------------------------------------------
        // By Status, NumberOfRecord only.
        //----------------------------------------------------------------------
        private static String ToNumberOfRecordsText(UInt32 TheRecordNumber, UInt32 TheMaximumRecordNumber, EPGSTSResult.RecordingFlags TheRecordingFlags) {
            // While recording, produces text such as "120 of 4000"; otherwise "_".
            String numberOfRecordsText;

            numberOfRecordsText = "_";

            if (TheRecordingFlags.HasFlag(EPGSTSResult.RecordingFlags.Recording))
                numberOfRecordsText = TheRecordNumber + " of " + TheMaximumRecordNumber;

            return numberOfRecordsText;
        }

        //----------------------------------------------------------------------
        // By Status, SDCard only.
        //----------------------------------------------------------------------
        private static String ToSDCardText(UInt16 TheSDCardSize, EPGSTSResult.SDFlags TheSDFlags, UInt16 TheNumberOfFilesOnSDCard, UInt16 TheMaximumNumberOfFilesOnSDCard) {
            // Checks in priority order: a locked card wins, then a required format but only while
            // files are below the maximum, then a present card such as "16 GB, 3 of 100 used";
            // with none of these the text is "None". A full card with the format flag therefore
            // falls through to the size text.
            Int32 numberOfFilesOnSDCard = TheNumberOfFilesOnSDCard;
            Int32 maximumNumberOfFilesOnSDCard = TheMaximumNumberOfFilesOnSDCard;

            String sdCardText = "None";

            if (TheSDFlags.HasFlag(EPGSTSResult.SDFlags.CardLocked)) {
                sdCardText = "Card Locked";
            }
            else if (numberOfFilesOnSDCard < maximumNumberOfFilesOnSDCard && TheSDFlags.HasFlag(EPGSTSResult.SDFlags.FormatRequired)) {
                sdCardText = "Format Required";
            }
            else if (TheSDCardSize > 0) {
                sdCardText = TheSDCardSize + " GB, " + numberOfFilesOnSDCard + " of " + maximumNumberOfFilesOnSDCard + " used";
            }

            return sdCardText;
        }

        //----------------------------------------------------------------------
        // By Status, StorageRateText only.
        //----------------------------------------------------------------------
        private static String ToStorageRateText(UInt16 TheStorageRate) {
            // Uses the setup dialog's own entry types so the labels read the same as the choices
            // in that dialog.
            return new EPSetupChangeForm.StorageRateEntry(TheStorageRate).ToString();
        }

        //----------------------------------------------------------------------
        // By Status, CTText only.
        //----------------------------------------------------------------------
        private static String ToCTText(TSSCTIndicator TheCTIndicator, UInt16 TheCTRating) {
            // Reassigning the parameter changes only this local copy; it mirrors the rule used for
            // the cached CTRating in SetStatus.
            if (TheCTIndicator.ToString() == TSSCTIndicator.F)
                TheCTRating = 0;

            return new EPSetupChangeForm.CTRatingEntry(TheCTRating).ToString();
        }

        //----------------------------------------------------------------------
        // By Status, ConnectionText only.
        //----------------------------------------------------------------------
        private static String ToConnectionText(ConnectionTypeTSS TheConnectionType) {
            return new EPSetupChangeForm.ConnectionEntry(TheConnectionType).ToString();
        }

        //----------------------------------------------------------------------
        // Main, EPDownloadForm, DownloadHeaderRequest,
        //----------------------------------------------------------------------
        private void MainEPDownloadForm_DownloadHeaderRequest(Object sender, EPDownloadForm.DownloadHeaderEventArgs e) {
            // These relays re-raise the dialog's events with this control as the sender, so the
            // host subscribes only here.
            OnDownloadHeaderRequest(e);
        }

        //----------------------------------------------------------------------
        // Main, EPDownloadForm, DownloadRecordsRequest,
        //----------------------------------------------------------------------
        private void MainEPDownloadForm_DownloadRecordsRequest(Object sender, EPRecordForm.DownloadRecordsEventArgs e) {
            OnDownloadRecordsRequest(e);
        }

        //----------------------------------------------------------------------
        // Main, EPDownloadForm, OpenFileRequest;
        //----------------------------------------------------------------------
        private void MainEPDownloadForm_OpenFileRequest(Object sender, EPDownloadForm.OpenFileEventArgs e) {
            OnOpenFileRequest(e);
        }

        //----------------------------------------------------------------------
        // On, ToggleRecordingButton, Click,
        //----------------------------------------------------------------------
        private void ToggleRecordingButton_Click(object sender, EventArgs e) {
            // Tag holds the Boolean set by ConfigureToggleRecordingButton: true means start.
            Boolean wantToStart = (Boolean) ToggleRecordingButton.Tag;
            // Starting needs no confirmation, so None lets it pass the check below; stopping goes
            // ahead only on Yes, and the default button is No.
            DialogResult dialogResult = DialogResult.None;

            try {
                if (!wantToStart) {
                    dialogResult = MessageBox.Show(
                        "Are you sure you want to stop recording?",
                        "Warning",
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Warning,
                        MessageBoxDefaultButton.Button2);
                }

                if (dialogResult != DialogResult.No) {
                    OnToggleRecordingClick(new ToggleRecordingEventArgs(wantToStart));
                }
            }
            catch (Exception exception) {
                // Errors from the event subscriber are shown to the user instead of escaping the
                // click handler.
                MessageBox.Show(exception.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        //----------------------------------------------------------------------
        // On, FormatCardButton, Click,
        //----------------------------------------------------------------------
        private void FormatCardButton_Click(object sender, EventArgs e) {
            try {
                // Formatting is raised only on an explicit Yes; the default button is No so
                // pressing Enter does not erase the card.
                if (MessageBox.Show("Formatting will erase all files on the card." + Environment.NewLine + Environment.NewLine + "Do you wish to continue?", "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Yes) {
                    OnFormatCardClick(EventArgs.Empty);
                }
            }
            catch (Exception exception) {
                MessageBox.Show(exception.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        //----------------------------------------------------------------------
        // On, DownloadDataButton, Click,
        //----------------------------------------------------------------------
        private void DownloadDataButton_Click(object sender, EventArgs e) {
            try {
                // Passes the file count from the last status; if the card changed since then, the
                // value is out of date until the next SetStatus.
                OnDownloadDataClick(new DownloadDataEventArgs(NumberOfFilesOnSDCard));
            }
            catch (Exception exception) {
                MessageBox.Show(exception.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        //----------------------------------------------------------------------
        // On, ClockUpdateEPSDTimeButton, Click,
        //----------------------------------------------------------------------
        private void ClockUpdateEPSDTimeButton_Click(object sender, EventArgs e) {
            try {
                OnUpdateEPSDTimeClick(EventArgs.Empty);
            }
            catch (Exception exception) {
                MessageBox.Show(exception.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        //----------------------------------------------------------------------
        // On, SetupChangeButton, Click,
        //----------------------------------------------------------------------
        private void SetupChangeButton_Click(object sender, EventArgs e) {
            try {
                OnChangeClick(EventArgs.Empty);
            }
            catch (Exception exception) {
                MessageBox.Show(exception.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
