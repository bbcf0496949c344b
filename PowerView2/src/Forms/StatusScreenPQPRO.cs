using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using PQProFramework.Communication.Commands.Base;
using PQProFramework.Communication.Commands.Common;
using PQProFramework.Communication.Commands.TSQ;
using PQProFramework.Communication.Data.Info.TSQ;
using PQProFramework.Data;
using PQProFramework.Data.HeaderStructs.TSQ;
using PQProFramework.Data.Info.TSQ;
using PQProFramework.Helpers;
using PowerView2.Events.Arguments;
using PowerView2.Tabs;

namespace PowerView2.Forms
{
    /// <summary>
    /// The status screen of a PQPro instrument tab: the instrument's setup and live readings, and
    /// the buttons that send the tab's commands (file download, card format, recording on and off
    /// or from a set time, clock set) and open the instrument's forms (options, WiFi settings,
    /// calibration), whose changes go to the instrument as header writes.
    /// </summary>
    public partial class StatusScreenPQPRO : UserControl
    {
        #region Fields

        private readonly BTInstrumentTabTSQ m_Tab;
        private bool m_Recording;
        private HeadersInfoTSQ m_HeadersInfo;
        private OptionsForm m_OptionsForm;
        private WiFiForm m_WiFiForm;
        private PQProCalForm m_CalForm;

        /// <summary>
        /// The ratings shown with the setup: the header's decimal scales over 1.25.
        /// </summary>
        public float ratedV;
        public float ratedI;

        /// <summary>
        /// Header writes still to be answered; when none are left settingsNeedsUpdate is raised, and
        /// the next headers read tell the open form that its update is done.
        /// </summary>
        public int NumberOfHeaderWritesRemaining;
        public bool settingsNeedsUpdate;

        #endregion

        #region Properties

        /// <summary>
        /// The instrument option the tab's link needs.
        /// </summary>
        public Option RequiredOption { get; set; }

        #endregion

        #region Constructor

        public StatusScreenPQPRO(BTInstrumentTabTSQ TheTab)
        {
            InitializeComponent();
            m_Tab = TheTab;
        }

        #endregion

        #region Methods called by the tab

        public void SetHeadersInfo(HeadersInfoTSQ TheHeader)
        {
            InstrumentLabel.Text = string.Format("{0}   Serial {1}   Firmware {2}", TheHeader.DeviceName, TheHeader.SerialNumber, TheHeader.FirmwareVersion);
            m_HeadersInfo = TheHeader;
            SetButtonsEnabled(true);
            if (settingsNeedsUpdate)
            {
                settingsNeedsUpdate = false;
                // The form's report may show a message box, so it waits until this response is
                // handled.
                BeginInvoke((Action<bool>)ReportUpdateComplete, true);
            }
        }

        /// <summary>
        /// A header write was refused: the writes still pending are given up and the open form
        /// is told that its update failed.
        /// </summary>
        public void HeaderWriteFailed()
        {
            NumberOfHeaderWritesRemaining = 0;
            BeginInvoke((Action<bool>)ReportUpdateComplete, false);
        }

        public void ChangeSetup(string TheConnection, double TheInterval, string TheCTRating, string TheCT4Rating, string TheWrap,
            int TheRecords, int TheSpikeEvents, int TheSagSwellEvents, int TheRushEvents, int TheSamplesPerCycle, int TheChannels,
            RecordingFlag TheRecordingFlag, DateTime TheStartTime, string ThePTRatio, string TheCTRatio, string TheSDInfo)
        {
            SetupLabel.Text = string.Join(Environment.NewLine, new string[]
            {
                "Connection: " + TheConnection,
                "Interval: " + TheInterval + " s",
                "Rated V: " + ratedV + "   Rated I: " + ratedI,
                "CT: " + TheCTRating + "   CT4: " + TheCT4Rating,
                "PT ratio: " + ThePTRatio + "   CT ratio: " + TheCTRatio,
                "When full: " + TheWrap,
                "Samples per cycle: " + TheSamplesPerCycle + "   Channels: " + TheChannels,
                "Records: " + TheRecords + "   Spikes: " + TheSpikeEvents + "   Sags/swells: " + TheSagSwellEvents + "   Inrush: " + TheRushEvents,
                "File start: " + TheStartTime,
                "Card: " + TheSDInfo
            });
            SetRecoring(TheRecordingFlag == RecordingFlag.RecordingOn || TheRecordingFlag == RecordingFlag.RecordDelay);
            if (TheRecordingFlag == RecordingFlag.RecordDelay)
                RecordingLabel.Text = "Delayed start";
        }

        public void SetValues(RealTimeDataInfoMainTSQ TheData)
        {
            ValuesLabel.Text = string.Join(Environment.NewLine, new string[]
            {
                string.Format("Time: {0}   Frequency: {1:0.00} Hz", TheData.PresentTime, TheData.Frequency),
                string.Format("V: {0:0.0}  {1:0.0}  {2:0.0}   V4: {3:0.0}", TheData.V1, TheData.V2, TheData.V3, TheData.V4),
                string.Format("I: {0:0.0}  {1:0.0}  {2:0.0}   I4: {3:0.0}", TheData.I1, TheData.I2, TheData.I3, TheData.I4),
                string.Format("kW: {0:0.00}  {1:0.00}  {2:0.00}   Total: {3:0.00}", TheData.KW1, TheData.KW2, TheData.KW3, TheData.KWTotal),
                string.Format("PF: {0:0.00}  {1:0.00}  {2:0.00}   Total: {3:0.00}", TheData.Pf1, TheData.Pf2, TheData.Pf3, TheData.PfTotal),
                string.Format("THD V: {0:0.0}  {1:0.0}  {2:0.0} %", TheData.Thdv1, TheData.Thdv2, TheData.Thdv3),
                string.Format("THD I: {0:0.0}  {1:0.0}  {2:0.0} %", TheData.Thdi1, TheData.Thdi2, TheData.Thdi3),
                string.Format("V unbalance: {0:0.0} %", TheData.VoltageUnbalance)
            });
            if (m_CalForm != null)
                m_CalForm.SetReadValues(TheData.V1, TheData.V2, TheData.V3, TheData.V4, TheData.V1DC, TheData.V2DC, TheData.V3DC, TheData.V4DC,
                    TheData.I1, TheData.I2, TheData.I3, TheData.I4, TheData.I1DC, TheData.I2DC, TheData.I3DC, TheData.I4DC,
                    (float)m_HeadersInfo.fQDecScale, (float)m_HeadersInfo.fQBinScale, TheData.PeriodCountAvg, "0.00", "0.00", "0.0000", "0.0000", "0.000");
        }

        public void SetRecoring(bool IsRecording)
        {
            m_Recording = IsRecording;
            RecordingLabel.Text = IsRecording ? "Recording" : "Not recording";
            RecordButton.Text = IsRecording ? "Stop Recording" : "Start Recording";
        }

        public void StopDelay()
        {
            SetRecoring(false);
        }

        /// <summary>
        /// The screen issues commands of its own while header writes are still outstanding.
        /// </summary>
        public bool DictatingOwnCommands()
        {
            return NumberOfHeaderWritesRemaining > 0;
        }

        public void LostSignal()
        {
            StatusLabel.Text = "Connection lost.";
            SetButtonsEnabled(false);
        }

        /// <summary>
        /// The screen asks for no live waveform, so a capture that arrives anyway is not shown.
        /// </summary>
        public bool NeedsAWave()
        {
            return false;
        }

        public void SetWave(byte[] TheData)
        {
        }

        /// <summary>
        /// The instrument has answered the calibrate command: the calibration form opens once this
        /// response is handled, and gets the live readings while it is open.
        /// </summary>
        public void CalGo()
        {
            m_CalForm = new PQProCalForm();
            m_CalForm.SetHeadersInfo(m_HeadersInfo);
            m_CalForm.UpdateNow += CalForm_UpdateNow;
            BeginInvoke((Action<Form>)ShowForm, m_CalForm);
        }

        public void SupplyStatusMessage(string TheMessage)
        {
            StatusLabel.Text = TheMessage;
        }

        public void ForceCloseStatusForm()
        {
            StatusLabel.Text = "";
        }

        #endregion

        #region Event Handlers

        private void SetButtonsEnabled(bool Enabled)
        {
            DownloadButton.Enabled = Enabled;
            FormatButton.Enabled = Enabled;
            RecordButton.Enabled = Enabled;
            ClockButton.Enabled = Enabled;
            OptionsButton.Enabled = Enabled;
            WiFiButton.Enabled = Enabled;
            CalibrateButton.Enabled = Enabled;
        }

        /// <summary>
        /// Shows TheForm until it is closed; while it is open the screen passes it readings and
        /// the end of its header writes.
        /// </summary>
        private void ShowForm(Form TheForm)
        {
            using (TheForm)
                TheForm.ShowDialog();
            m_OptionsForm = null;
            m_WiFiForm = null;
            m_CalForm = null;
        }

        private void ReportUpdateComplete(bool Successful)
        {
            if (m_OptionsForm != null)
                m_OptionsForm.ReportUpdateOptionsComplete(Successful);
            if (m_WiFiForm != null)
                m_WiFiForm.ReportUpdateComplete(Successful);
            if (m_CalForm != null && Successful)
                m_CalForm.SetHeadersInfo(m_HeadersInfo);
        }

        /// <summary>
        /// Sends TheLength bytes of TheHeader (a header's bytes in the instrument's order) from
        /// TheStart on as one write to header TheNumber; one write carries at most 120 bytes.
        /// </summary>
        private void WriteHeader(byte TheNumber, byte[] TheHeader, int TheStart, int TheLength, byte TheFrequencyPointer = 0)
        {
            NumberOfHeaderWritesRemaining++;
            m_Tab.RequestCommand(CommandType.HEADER_WRITE, new HeaderWriteCommandTSQ.HeaderWriteArgs(TheNumber,
                TheHeader.Skip(TheStart).Take(TheLength).ToArray(), (ushort)TheStart, TheFrequencyPointer));
        }

        /// <summary>
        /// The options of a key the form has checked against this instrument's serial go into
        /// header 2.
        /// </summary>
        private bool OptionsForm_UpdateOptionsRequested(Option TheOptions)
        {
            Header2StructTSQ H2 = m_HeadersInfo.HeaderStruct.H2;
            H2.Options = TheOptions;
            WriteHeader(2, EndianConverter.StructToBytes(H2), (int)Marshal.OffsetOf(typeof(Header2StructTSQ), "Options"), sizeof(ushort));
            return true;
        }

        /// <summary>
        /// The WiFi settings fill header 5 up to the instrument's own MAC address.
        /// </summary>
        private void WiFiForm_UpdateWiFi(object sender, UpdateWiFiEventArgs e)
        {
            Header5StructTSQ H5 = m_HeadersInfo.HeaderStruct.H5;
            H5.WiFi_Name = e.Name;
            H5.WiFi_Password = e.Password;
            H5.WiFi_Type = e.Type;
            H5.WiFi_Port = e.Port;
            H5.WiFi_IP = e.IP;
            H5.WiFi_Gateway = e.Gateway;
            H5.User_Port = e.UserPort;
            H5.User_IP = e.UserIP;
            WriteHeader(5, H5.GetBytes(), 0, (int)Marshal.OffsetOf(typeof(Header5StructTSQ), "MACAddress"));
        }

        /// <summary>
        /// The form's headers 3 and 4 go back for the frequency in use: the voltage calibration
        /// (header 3, bytes 70 to 135) and the frequency's 168-byte block of header 4 in two writes.
        /// </summary>
        private void CalForm_UpdateNow(object sender, EventArgs e)
        {
            byte[] Data = m_CalForm.GetHeadData();
            byte[] H4 = Data.Skip(Header3StructTSQ.Length).ToArray();
            byte Pointer = (byte)m_HeadersInfo.HeaderStruct.H1.SystemFreqPointer;
            WriteHeader(3, Data, 70, 66, Pointer);
            WriteHeader(4, H4, 168 * Pointer, 120, Pointer);
            WriteHeader(4, H4, 168 * Pointer + 120, 48, Pointer);
        }

        private void OptionsButton_Click(object sender, EventArgs e)
        {
            m_OptionsForm = new OptionsForm();
            m_OptionsForm.SetSerialNumber(m_HeadersInfo.SerialNumber);
            m_OptionsForm.SetOptions(m_HeadersInfo.Options);
            m_OptionsForm.UpdateOptionsRequested += OptionsForm_UpdateOptionsRequested;
            ShowForm(m_OptionsForm);
        }

        private void WiFiButton_Click(object sender, EventArgs e)
        {
            m_WiFiForm = new WiFiForm();
            m_WiFiForm.SetValues(m_HeadersInfo.HeaderStruct.H5);
            m_WiFiForm.UpdateWiFi += WiFiForm_UpdateWiFi;
            ShowForm(m_WiFiForm);
        }

        /// <summary>
        /// The calibration form opens when the instrument answers (CalGo).
        /// </summary>
        private void CalibrateButton_Click(object sender, EventArgs e)
        {
            m_Tab.RequestCommand(CommandType.CALIBRATING, null);
        }

        /// <summary>
        /// The file list answer opens the tab's download form.
        /// </summary>
        private void DownloadButton_Click(object sender, EventArgs e)
        {
            m_Tab.ShowWaitForm();
            m_Tab.RequestCommand(CommandType.FILE_TIME_SD, null);
        }

        private void FormatButton_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Formatting erases every file on the instrument's card. Continue?", "Format SD Card",
                MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                m_Tab.ShowWaitForm();
                m_Tab.RequestCommand(CommandType.FORMAT_SD, null);
            }
        }

        private void RecordButton_Click(object sender, EventArgs e)
        {
            if (m_Recording)
            {
                m_Tab.RequestCommand(CommandType.RECORDING_OFF, null);
            }
            else if (DelayDateTimePicker.Checked)
            {
                m_Tab.RequestCommand(CommandType.RECORD_WITH_DELAY, new RecordingOnWithDelayCommand.RecordingOnWithDelayCommandArgs(DelayDateTimePicker.Value));
            }
            else
            {
                m_Tab.RequestCommand(CommandType.RECORDING_ON, new RecordingOnCommand.RecordingOnArgs(false, 0));
            }
        }

        private void ClockButton_Click(object sender, EventArgs e)
        {
            m_Tab.RequestCommand(CommandType.CLOCK_WRITE, new ClockWriteCommand.ClockWriteCommandArgs(DateTime.Now));
        }

        #endregion
    }
}
