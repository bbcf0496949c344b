using System;
using System.Windows.Forms;
using PQProFramework.Communication.Commands.Base;
using PQProFramework.Communication.Commands.Common;
using PQProFramework.Communication.Data.Info.TSQ;
using PQProFramework.Data;
using PQProFramework.Data.HeaderStructs.TSQ;
using PQProFramework.Data.Info.TSQ;
using PowerView2.Tabs;

namespace PowerView2.Forms
{
    /// <summary>
    /// The status screen of a PQPro instrument tab: the instrument's setup and live readings, and
    /// the buttons that send the tab's commands (file download, card format, recording on and off,
    /// clock set).
    /// </summary>
    public partial class StatusScreenPQPRO : UserControl
    {
        #region Fields

        private readonly BTInstrumentTabTSQ m_Tab;
        private bool m_Recording;

        /// <summary>
        /// The ratings shown with the setup: the header's decimal scales over 1.25.
        /// </summary>
        public float ratedV;
        public float ratedI;

        /// <summary>
        /// Header writes still to be answered; when none are left settingsNeedsUpdate is raised.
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
            SetButtonsEnabled(true);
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

        public void CalGo()
        {
            m_Tab.RequestCommand(CommandType.CALIBRATING, null);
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
