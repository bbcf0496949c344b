/*
 * Gathers the options for a report or CSV export of the open recording: report type, channels,
 * time or record range, sample range, delimiter and graph or table choices. Init has to run first,
 * because it fills the graph list and decides which report types are offered. SetDates then loads
 * the record times that every range box is clamped and snapped against. SetDefault comes after
 * both and pre-selects a type and range from the caller's current tab, so it needs those record
 * times in place. Each report type has its own group control in a shared panel, and all nine radio
 * buttons go through one handler that sets ReportType, which keeps at most one group visible. On
 * OK the visible group's quantities and the four channel boxes are captured, and the caller reads
 * every choice back through the public getters.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using PQProFramework.Data.Info;
using PQProFramework.Extensions;
using PowerView2.Settings;
using PowerView2.Framework;
using AppContext = PowerView2.Framework.AppContext;
using PowerView2.Helpers;
using PowerView2.Extensions;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using PowerView2.Properties;
using PowerView2.EventRecords;
using DateTime = System.DateTime;
using PQProFramework.Helpers;
using PowerView2.Constants;
using PowerView2.Controls;

namespace PowerView2
{
    /// <summary>
    /// Dialog form behind Interfaces.IReport. Its getters are how the rest of the program reads
    /// what was chosen once the dialog has closed.
    /// </summary>
    public class ReportForm : Form, Interfaces.IReport
    {
        /// <summary>
        /// Ticked state of channel boxes 1 to 4, in that order. A new array is built only when OK
        /// is pressed with at least one quantity, and GetChannels returns this same instance.
        /// </summary>
        private bool[] channels;

        /// <summary>
        /// SetDates sets begin and end to the survey start and end, rounded to the millisecond.
        /// </summary>
        private DateTime begin;
        private DateTime end;
        /// <summary>
        /// Holds the record spacing from SetDates. Any value of zero or less is replaced with 0.2.
        /// </summary>
        private double interval;

        /// <summary>
        /// Copied from Init and passed to the Limits and IEC61000 groups there.
        /// </summary>
        public FileType FileType;

        /// <summary>
        /// Cycles per record from SetDates. A value under 10 turns off interharmonics and keeps the
        /// time boxes at second resolution.
        /// </summary>
        public int NumWave;
        /// <summary>
        /// Event counts from Init. When an MWV file has all three at zero, the Events option is
        /// hidden.
        /// </summary>
        private int numSpike;
        private int numSag;
        private int numRush;

        /// <summary>
        /// Date format used to write the time boxes. It is seconds by default and switches to
        /// milliseconds only for continuous files with 10 or more cycles per record.
        /// </summary>
        private string format;
        /// <summary>
        /// Voltage and current channel counts from Init. A current count of zero hides the Inst.
        /// Power option.
        /// </summary>
        public int NumVChan, NumIChan;

        /// <summary>
        /// Record times as SetDates received them, in the same order as the truncated copy below.
        /// </summary>
        DateTime[] RecordTimes;
        /// <summary>
        /// Millisecond-rounded record times, indexed by zero-based record number. Every
        /// time-to-record and record-to-time conversion in this form reads this array.
        /// </summary>
        private DateTime[] TruncatedRecordTimes;

        /// <summary>
        /// NumRecords equals the record-time count, so record indices run from 0 to NumRecords - 1.
        /// Half of NumSamples becomes the maximum harmonic.
        /// </summary>
        public int NumRecords, NumSamples;

        /// <summary>
        /// Created empty in the constructor and not otherwise touched by the shown code.
        /// </summary>
        public Hashtable qtable
        {
            get;
            set;
        }

        /// <summary>
        /// Set by Init. True gives the report wording and options, false gives the CSV export
        /// wording and options.
        /// </summary>
        public bool IsReport
        {
            get;
            set;
        }

        /// <summary>
        /// Mains frequency rounded to a whole number in SetDates, for example 59.97 becomes 60.
        /// </summary>
        public int Freq;

        /// <summary>
        /// Filled on OK from the group of the current report type. For Harmonics an FRQ quantity is
        /// put at index 0.
        /// </summary>
        public List<QuantityUUID> subs
        {
            get; private set;
        }

        /// <summary>
        /// One control per report type. Each is built with this form as its argument and added to
        /// groupPanel, where the ReportType setter toggles which one is shown.
        /// </summary>
        Controls.Report.TrendGroup TrendGroup;
        Controls.Report.DemandGroup DemandGroup;
        Controls.Report.LimitsGroup LimitsGroup;
        Controls.Report.HarmonicsGroup HarmonicsGroup;
        Controls.Report.EventGroup EventGroup;
        Controls.Report.CalculatedEventGroup CalculatedEventGroup;
        Controls.Report.WaveformsGroup WaveformsGroup;
        Controls.Report.InstantaneousGroup InstantaneousGroup;
        Controls.Report.IEC61000Group IEC61000Group;

        /// <summary>
        /// Harmonic settings read from the Trend group.
        /// </summary>
        public Forms.HarmonicsForm.Harmonics TrendHarmonicsVI
        {
            get { return TrendGroup.Harmonics; }
        }

        public Forms.SequenceHarmonicsForm.Harmonics TrendHarmonicsZPN
        {
            get { return TrendGroup.Sequences; }
        }

        /// <summary>
        /// Always null in this form, as are the two IEC harmonic properties below.
        /// </summary>
        public GraphSettings.Harmonics TrendHarmonicsLR
        {
            get { return null; }
        }

        public Forms.IEC.IECReportHarmonicsForm.Harmonics IECHarmonics
        {
            get { return null; }
        }
        public Forms.IEC.IECReportInterharmonicsForm.Interharmonics IECInterharmonics
        {
            get { return null; }
        }

        /// <summary>
        /// Backing field for ReportType. It holds the enum's default value until the setter first
        /// runs.
        /// </summary>
        private ReportType m_ReportType;

        /// <summary>
        /// Reading returns the last value assigned. That value is kept even when the Instantaneous
        /// group stays hidden because it is disabled.
        /// </summary>
        public ReportType ReportType
        {
            get { return m_ReportType; }
            set
            {
                // All groups are hidden first so exactly one group at most is visible at any time.
                HideAllGroups();
                switch (value)
                {
                    case ReportType.Trend:
                        TrendGroup.Visible = true;
                        break;
                    case ReportType.Demand:
                        DemandGroup.Visible = true;
                        break;
                    case ReportType.Events:
                        EventGroup.Visible = true;
                        break;
                    case ReportType.CalculatedEvents:
                        CalculatedEventGroup.Visible = true;
                        break;
                    case ReportType.Harmonics:
                        HarmonicsGroup.Visible = true;
                        break;
                    case ReportType.Limits:
                        LimitsGroup.Visible = true;
                        break;
                    case ReportType.Waveforms:
                        WaveformsGroup.Visible = true;
                        break;
                    case ReportType.Instantaneous:
                        // The Instantaneous group appears only if it is enabled. Every other group
                        // is shown unconditionally.
                        InstantaneousGroup.Visible = InstantaneousGroup.Enabled;
                        break;
                    case ReportType.IEC61000:
                        IEC61000Group.Visible = true;
                        break;
                }
                // Stored after the switch, so a value with no case still hides every group and is
                // still recorded.
                m_ReportType = value;
            }
        }

        /// <summary>
        /// Hides all nine groups. It is only used by the ReportType setter, before one group is
        /// shown again.
        /// </summary>
        private void HideAllGroups()
        {
            TrendGroup.Visible = false;
            DemandGroup.Visible = false;
            LimitsGroup.Visible = false;
            HarmonicsGroup.Visible = false;
            EventGroup.Visible = false;
            CalculatedEventGroup.Visible = false;
            WaveformsGroup.Visible = false;
            InstantaneousGroup.Visible = false;
            IEC61000Group.Visible = false;
        }

        /// <summary>
        /// Builds the designer controls and shows the read-only title and notes. It then creates
        /// the per-type groups inside groupPanel and sizes the form to the screen.
        /// </summary>
        public ReportForm(string fileTitle, string fileNotes)
        {
            InitializeComponent();

            title.Text = fileTitle;

            notes.Text = fileNotes;

            // Makes the masked time boxes parse their text as DateTime.
            timeStart.ValidatingType = typeof(DateTime);
            timeEnd.ValidatingType = typeof(DateTime);

            timeRecords.SetSettings(false, false);

            // Limits the custom-graph list to its items, so GetCustomGraph can only return one of
            // the tab names from Init.
            graphCombo.DropDownStyle = ComboBoxStyle.DropDownList;

            recordStart.SetSettings(false, false);
            recordEnd.SetSettings(false, false);

            // qtable is created here so that it is never null once construction finishes.
            qtable = new Hashtable();

            // Groups are created before anything reads them. The ReportType setter and the
            // validating handlers all dereference these fields.
            TrendGroup = new global::PowerView2.Controls.Report.TrendGroup(this);
            DemandGroup = new global::PowerView2.Controls.Report.DemandGroup(this);
            LimitsGroup = new global::PowerView2.Controls.Report.LimitsGroup(this);
            HarmonicsGroup = new global::PowerView2.Controls.Report.HarmonicsGroup(this);
            EventGroup = new global::PowerView2.Controls.Report.EventGroup(this);
            CalculatedEventGroup = new global::PowerView2.Controls.Report.CalculatedEventGroup(this);
            WaveformsGroup = new global::PowerView2.Controls.Report.WaveformsGroup(this);
            InstantaneousGroup = new PowerView2.Controls.Report.InstantaneousGroup(this);
            IEC61000Group = new global::PowerView2.Controls.Report.IEC61000Group(this);
            // 
            // TrendGroup
            // 
            groupPanel.Controls.Add(this.TrendGroup);
            // 
            // DemandGroup
            // 
            groupPanel.Controls.Add(this.DemandGroup);
            // 
            // LimitsGroup
            // 
            groupPanel.Controls.Add(this.LimitsGroup);
            // 
            // HarmonicsGroup
            // 
            groupPanel.Controls.Add(this.HarmonicsGroup);
            // 
            // EventGroup
            // 
            groupPanel.Controls.Add(this.EventGroup);
            // 
            // CalculatedEventGroup
            // 
            groupPanel.Controls.Add(this.CalculatedEventGroup);
            // 
            // WaveformsGroup
            // 
            groupPanel.Controls.Add(this.WaveformsGroup);
            // 
            // InstantaneousGroup
            // 
            groupPanel.Controls.Add(this.InstantaneousGroup);
            // 
            // IEC61000Group
            // 
            groupPanel.Controls.Add(this.IEC61000Group);

            // Runs after InitializeComponent so that MainPanel and okButton already have their
            // designer positions.
            AdjustHeight();
        }

        /// <summary>
        /// Sizes the dialog to fit its content without growing past 90% of the screen.
        /// </summary>
        private void AdjustHeight()
        {
            // Uses the screen the form is on. For example, a height of 1080 gives a cap of 972.
            Screen myScreen = Screen.FromControl(this);
            int maximumHeight = (int)Math.Floor(0.9 * myScreen.Bounds.Height);

            // Fits the client height to the content, from the panel margin down to the OK button,
            // and trims the scroll bar width. If the form ends up taller than 90% of the screen,
            // the width is restored for the scroll bar and the height is capped.
            this.ClientSize = new System.Drawing.Size(this.ClientSize.Width - SystemInformation.VerticalScrollBarWidth, (MainPanel.Top * 2) + this.okButton.Bottom);
            // Height includes the border and title bar, so it is larger than the client height it
            // was derived from.
            if (this.Height > maximumHeight)
            {
                this.Width = this.Width + SystemInformation.VerticalScrollBarWidth;
                this.Height = maximumHeight;
            }

            // Keeps the same margin below the panel as above it.
            MainPanel.Height = ClientSize.Height - (MainPanel.Location.Y * 2);
        }

        /// <summary>
        /// Sample boxes are one-based, so the first sample is 1.
        /// </summary>
        private int GetMinimumSample()
        {
            return 1;
        }

        /// <summary>
        /// The last valid one-based sample equals the file's samples per record.
        /// </summary>
        private int GetMaximumSample()
        {
            return AppContext.File.GetSamplesPerRecord();
        }

        /// <summary>
        /// Puts the full sample range into the boxes, for example 1 to 512. Init calls it as its
        /// last step.
        /// </summary>
        private void ResetSamples()
        {
            sampleStart.Text = GetMinimumSample().ToString();
            sampleEnd.Text = GetMaximumSample().ToString();
        }

        /// <summary>
        /// Clamps a sample box to the range 1 to samples-per-record and writes the result back.
        /// </summary>
        private void ValidateSample(NumberTextBox TheNumberTextBox)
        {
            int MinimumSample = GetMinimumSample();
            int MaximumSample = GetMaximumSample();

            // For example, with 512 samples per record, 0 becomes 1 and 600 becomes 512. The upper
            // clamp runs last, so it wins if samples per record is ever below 1.
            int SampleValue = TheNumberTextBox.getInt();

            if (SampleValue < MinimumSample)
            {
                SampleValue = MinimumSample;
            }

            if (SampleValue > MaximumSample)
            {
                SampleValue = MaximumSample;
            }

            TheNumberTextBox.Text = SampleValue.ToString();
        }

        /// <summary>
        /// Shows or hides both sample labels and boxes together. The type handler turns them on
        /// only for Waveforms and Instantaneous.
        /// </summary>
        private void SetSampleVisible(bool Visible)
        {
            sampleStartLabel.Visible = Visible;
            sampleStart.Visible = Visible;
            sampleEndLabel.Visible = Visible;
            sampleEnd.Visible = Visible;
        }
        
        /// <summary>
        /// This function will return the I4 mode from the user-interface.
        /// </summary>
        /// <returns></returns>
        public I4Mode GetI4Mode()
        {
            // Only the group for the current type is asked. Events, CalculatedEvents, Limits and
            // IEC61000 return I4Mode.Default without consulting a group, and any other type
            // throws.
            switch (this.ReportType)
            {
                case ReportType.Trend:
                    return TrendGroup.GetI4Mode();
                case ReportType.Demand:
                    return DemandGroup.GetI4Mode();
                case ReportType.Harmonics:
                    return HarmonicsGroup.GetI4Mode();
                case ReportType.Waveforms:
                    return WaveformsGroup.GetI4Mode();
                case ReportType.Instantaneous:
                    return InstantaneousGroup.GetI4Mode();
                case ReportType.Events:
                case ReportType.CalculatedEvents:
                case ReportType.Limits:
                case ReportType.IEC61000:
                    return I4Mode.Default;
                default:
                    throw new NotSupportedException(string.Format("Report type '{0}' is not supported.", this.ReportType));
            }
        }

        /// <summary>
        /// This overload always returns null.
        /// </summary>
        public I4Mode GetI4Mode(bool right)
        {
            return null;
        }

        public int GetSRSS()
        {
            // Sample boxes are one-based. The caller receives a zero-based index.
            return sampleStart.getInt() - 1;
        }

        /// <summary>
        /// Converts the one-based end sample to zero-based, for example 512 gives 511.
        /// </summary>
        public int GetFRFS()
        {
            return sampleEnd.getInt() - 1;
        }

        /// <summary>
        /// Passed straight through to the Events group, as is the finish sample below.
        /// </summary>
        public int GetEventStartSample()
        {
            return EventGroup.GetEventStartSample();
        }

        public int GetEventFinishSample()
        {
            return EventGroup.GetEventFinishSample();
        }

        /// <summary>
        /// Harmonic cycle count from the Harmonics group. SetDates sets it to 1.
        /// </summary>
        public int GetNumHarmCycles()
        {
            return HarmonicsGroup.GetNumHarmCycles();
        }

        /// <summary>
        /// Branches are tried in order and the first match wins. Every branch except Trend requires
        /// IsReport to be false, so in report mode any tab other than Trend ends in the final
        /// branch. Record times from SetDates must already be loaded, because the validation calls
        /// at the end index them.
        /// </summary>
        public void SetDefault(TabType tabType, QuantityUUID left, QuantityUUID right, int startRecordNumber, int finishRecordNumber, int startRecordSampleNumber, int finishRecordSampleNumber, int eventNumber, bool eventShowingTable, SECOND_QUALIFIER eventQualifier, int eventStartSampleNumber, int eventFinishSampleNumber, GraphSettings.Harmonics state, double[] regions, CalculatedEventsTabSettings calcSettings)
        {
            // Used only by the final branch, to get the record count.
            FileBase File = AppContext.File;

            if (tabType == TabType.TREND)
            {
                // Checking a radio button raises the shared type handler when its state changes,
                // and that handler shows the matching group.
                trendCheck.Checked = true;

                // A DEMAND qualifier on the left switches to Demand. In that case the Trend and
                // Limits defaults are not applied.
                if (left.Qualifier == QUALIFIER.DEMAND)
                {
                    energyCheck.Checked = true;
                }
                else
                {
                    TrendGroup.SetDefaults(left, right, state);

                    // Limits defaults are set only when regions are supplied.
                    if (regions != null)
                    {
                        LimitsGroup.SetDefaults(left, right, regions);
                    }
                }

                // The screen range is copied into the time boxes and then validated so that the
                // record numbers follow.
                timeStart.Text = screenStart.Text;
                timeEnd.Text = screenEnd.Text;

                // Start is validated before end, so the end step reads a record start box that has
                // already been updated.
                screenStart_Click(screenStart, EventArgs.Empty);
                screenEnd_Click(screenEnd, EventArgs.Empty);
            }
            else if ((tabType == TabType.WAVEFORM) && (!IsReport))
            {
                trendCheck.Checked = true;

                // Incoming indices are zero-based and the boxes are one-based, so 1 is added.
                recordStart.Text = (startRecordNumber + 1).ToString();
                recordEnd.Text = (finishRecordNumber + 1).ToString();

                // Sample boxes are one-based too, so an incoming sample 0 shows as "1".
                sampleStart.Text = (startRecordSampleNumber + 1).ToString();
                sampleEnd.Text = (finishRecordSampleNumber + 1).ToString();

                // POWER on either side selects Instantaneous. Otherwise Waveforms is selected only
                // when neither side is HARMONICS, and if one side is HARMONICS, Trend stays
                // selected.
                if ((left.Qualifier == QUALIFIER.POWER) || (right.Qualifier == QUALIFIER.POWER))
                {
                    instantCheck.Checked = true;

                    // The Inst. Power group takes both quantities as its defaults.
                    InstantaneousGroup.SetDefaults(left, right);
                }
                else if ((left.Qualifier != QUALIFIER.HARMONICS) && (right.Qualifier != QUALIFIER.HARMONICS))
                {
                    waveCheck.Checked = true;

                    WaveformsGroup.SetDefaults(left, right);
                }
            }
            else if ((tabType == TabType.CURRENT_INRUSH || tabType == TabType.VOLTAGE_SPIKE || tabType == TabType.VOLTAGE_UO) && !IsReport)
            {
                // Direct event tabs select Events without checking whether Events is enabled or
                // has entries.
                eventCheck.Checked = true;

                EventGroup.SetDefaults(tabType, eventNumber, eventShowingTable, eventQualifier, eventStartSampleNumber, eventFinishSampleNumber);
            }
            else if ((tabType == TabType.CW_CURRENT_INRUSH || tabType == TabType.CW_VOLTAGE_SPIKE || tabType == TabType.CW_VOLTAGE_UO) && !IsReport && eventCheck.Enabled && EventGroup.GetAmount(tabType) > 0)
            {
                eventCheck.Checked = true;

                EventGroup.SetDefaults(tabType, eventNumber, eventShowingTable, eventQualifier, eventStartSampleNumber, eventFinishSampleNumber);
            }
            else if ((tabType == TabType.CALCULATED_EVENTS) && !IsReport && calcCheck.Enabled)
            {
                calcCheck.Checked = true;

                // Reads ShownQuantity from calcSettings, so calcSettings must be non-null here.
                CalculatedEventGroup.SetDefaults(calcSettings.ShownQuantity, eventNumber, eventShowingTable);
            }
            else if ((tabType == TabType.VECTOR) && !IsReport)
            {
                // Vector is basically magnitude and angle plotted against time.
                // So basically we'll do what Trend does ...
                trendCheck.Checked = true;

                // Uses fixed AC voltage and AC current quantities. The left and right arguments
                // are ignored for Vector.
                TrendGroup.SetDefaults(new QuantityUUID(TabType.TREND, QUANTITY.VOLTAGE, QUALIFIER.AC, SECOND_QUALIFIER.NONE), new QuantityUUID(TabType.TREND, QUANTITY.CURRENT, QUALIFIER.AC, SECOND_QUALIFIER.NONE), state);
            }
            else if ((tabType == TabType.IEC_61000) && !IsReport)
            {
                IEC61000Check.Checked = true;

                // Like Trend, IEC61000 also takes the screen range as its time range, start before
                // end.
                IEC61000Group.SetDefaults(left, right);

                timeStart.Text = screenStart.Text;
                timeEnd.Text = screenEnd.Text;

                screenStart_Click(screenStart, EventArgs.Empty);
                screenEnd_Click(screenEnd, EventArgs.Empty);
            }
            else
            {
                if (IsReport)
                {
                    // Report mode defaults to the full record range, 1 to the total record count.
                    recordStart.Text = "1";
                    // For example, 500 records gives a range of "1" to "500". Outside report mode
                    // the record boxes keep whatever they held.
                    recordEnd.Text = File.GetNumRecord().ToString();
                }

                trendCheck.Checked = true;
            }

            // Start is validated before end because SetFinishRecordNumber reads recordStart to
            // compute the record count. Passing null is allowed since neither handler uses its
            // arguments.
            recordStart_Validating(null, null);
            // Both steps clamp their box to 1 to NumRecords and rewrite the matching time and the
            // record count.
            recordEnd_Validating(null, null);
        }

        /// <summary>
        /// Decides which report types are offered from the mode, file type, event counts, channel
        /// counts and the waveform, continuous and IEC-only flags. It also initializes every group.
        /// From the file-type check onward, each check only hides or disables, so an option hidden
        /// by an earlier check never comes back here.
        /// </summary>
        public void Init(FileType fileType, bool isReport, int numVSpike, int numCRush, int numVSag, string[] tabNames, ConnectionType connection, int numVChan, int numIChan, EventRecord spikeRecord, EventRecord rushRecord, EventRecord sagRecord, CalculatedEventsTabSettings calcSettings, bool waveforms, bool continuous, bool GPSTimestamps, bool isIECOnly)
        {
            // Requires tabNames to have at least one entry, because SelectedIndex = 0 throws on an
            // empty list.
            graphCombo.Items.AddRange(tabNames);
            graphCombo.SelectedIndex = 0;

            // Stored so that the MWV check below can test them.
            numSag = numVSag;
            numSpike = numVSpike;
            numRush = numCRush;

            FileType = fileType;

            this.IsReport = isReport;

            NumVChan = numVChan;
            NumIChan = numIChan;

            // Each group is initialized before any visibility changes below.
            TrendGroup.Init();
            HarmonicsGroup.Init();
            DemandGroup.Init();
            LimitsGroup.Init(fileType);
            EventGroup.Init(numVSpike, numCRush, numVSag, spikeRecord, rushRecord, sagRecord, continuous);
            CalculatedEventGroup.Init(calcSettings);
            WaveformsGroup.Init(numVChan, numIChan, connection);
            InstantaneousGroup.Init();
            IEC61000Group.Init(fileType, connection);

            // Report mode shows the graph options and hides Waveforms, Inst. Power, IEC and the
            // delimiters. Export mode hides the graph options and the Limits option.
            if (IsReport)
            {
                this.Text = Resources.ReportInput;
                label7.Text = Resources.ReportPeriod + ":";
                timeGroup.Text = Resources.ReportPeriod;
                graphGroup.Visible = true;
                waveCheck.Visible = false;
                instantCheck.Visible = false;
                IEC61000Check.Visible = false;
                DelimitersGroupBox.Visible = false;
            }
            else
            {
                this.Text = Resources.CSVExport;
                label7.Text = Resources.TimePeriod;
                timeGroup.Text = Resources.TimePeriod;
                graphGroup.Visible = false;
                limitCheck.Enabled = false;
                limitCheck.Visible = false;
            }

            // MIN and P3R files never offer events.
            if (fileType == FileType.MIN || fileType == FileType.P3R)
            {
                this.eventCheck.Enabled = false;
                this.eventCheck.Visible = false;
            }

            // An MWV file with no sags, spikes or rushes hides Events but leaves it enabled.
            if (fileType == FileType.MWV && numSag == 0 && numSpike == 0 && numRush == 0)
            {
                this.eventCheck.Visible = false;
            }

            // Channel 4 is hidden whenever its box is already disabled at this point.
            if (!this.ch4Check.Enabled)
            {
                this.ch4Check.Visible = false;
            }

            // Report mode always removes the Events option, even if earlier checks left it
            // showing.
            if (IsReport)
            {
                this.eventCheck.Enabled = false;
                this.eventCheck.Visible = false;
            }

            // If we're currently doing a report, then there aren't any CW events.
            // and if there aren't any calculated events, then don't allow them to be reported on.
            if (IsReport || (calcSettings == null || calcSettings.Quantities.All(Q => Q.Arguments == null)))
            {
                this.calcCheck.Enabled = false;
                this.calcCheck.Visible = false;
            }

            // Without waveforms, Harmonics, Waveforms and Inst. Power are all hidden.
            if (!waveforms)
            {
                this.harmCheck.Visible = false;
                this.waveCheck.Visible = false;
                this.instantCheck.Visible = false;
            }

            // Inst. Power is also hidden when there are no current channels.
            if (NumIChan == 0)
            {
                this.instantCheck.Visible = false;
            }

            // IEC 61000 needs both continuous recording and waveforms.
            if (!continuous || !waveforms)
            {
                this.IEC61000Check.Visible = false;
            }

            // IEC-only files hide every other report type.
            if (isIECOnly)
            {
                this.trendCheck.Visible = false;
                this.energyCheck.Visible = false;
                this.harmCheck.Visible = false;
                this.eventCheck.Visible = false;
                this.limitCheck.Visible = false;
                this.waveCheck.Visible = false;
                this.instantCheck.Visible = false;
            }

            // Starts the sample boxes at the file's full range.
            ResetSamples();
        }

        /// <summary>
        /// This function will truncate the ticks from the time, to
        /// ensure that any comparisons end up being correct.
        /// </summary>
        /// <param name="TheTime">The time to truncate the ticks for</param>
        /// <returns>The truncated time</returns>
        private DateTime TruncateTime(DateTime TheTime)
        {
            // Rounds to 10000 ticks (1 ms) so that times shown with the ".fff" format compare
            // equal to the stored record times.
            return TheTime.RoundToTicks(10000L);
        }

        /// <summary>
        /// Loads the survey's record times and screen range, fills the total and screen buttons and
        /// the time boxes, and sets the harmonic limits. It must run before any time or record
        /// validation, because those handlers index the record-time arrays.
        /// </summary>
        public void SetDates(DateTime start, DateTime ends, double timeBetween, DateTime screenBegin, DateTime screenFinish, int numCycle, RecordTime[] recordTimes, int numSamples, double frequency)
        {
            NumSamples = numSamples;

            // Takes the Time value out of each RecordTime, keeping the same order and count.
            RecordTimes = recordTimes.Select(Time => Time.Time).ToArray();
            // Search and clamping use only the truncated copy, so times parsed back from the text
            // boxes match record entries exactly.
            TruncatedRecordTimes = RecordTimes.Select(TruncateTime).ToArray();

            NumWave = numCycle;

            // Default format is whole seconds. It is widened to milliseconds below only for
            // continuous files.
            format = "yyyy/MM/dd HH:mm:ss";

            // The maximum harmonic is half the samples per record. Example: 256 samples gives 128.
            HarmonicsGroup.SetMaxHarm(NumSamples / 2);
            // The number of harmonic cycles starts at 1.
            HarmonicsGroup.SetNumHarmCycles(1);

            // With fewer than 10 cycles per record, interharmonics are turned off and the time
            // boxes keep second resolution. Millisecond masks are used only for continuous files
            // with 10 or more cycles.
            if (NumWave < 10)
            {
                HarmonicsGroup.SetInterHarmCheck(false);
            }
            else if (AppContext.File.IsContinuous())
            {
                this.timeStart.Mask = "0000/00/00 00:00:00.000";
                this.timeEnd.Mask = "0000/00/00 00:00:00.000";

                this.format = "yyyy/MM/dd HH:mm:ss.fff";
            }

            Freq = (int)Math.Round(frequency);

            // begin and end keep the same millisecond-rounded values that the total buttons show.
            begin = TruncateTime(start);
            end = TruncateTime(ends);

            // A non-positive spacing falls back to 0.2.
            if (timeBetween > 0.0)
            {
                interval = timeBetween;
            }
            else
            {
                interval = 0.2;
            }

            // The total buttons and the time boxes both start at the full survey.
            totalStart.Text = TruncateTime(start).ToString(format);
            timeStart.Text = TruncateTime(start).ToString(format);
            totalEnd.Text = TruncateTime(end).ToString(format);
            timeEnd.Text = TruncateTime(end).ToString(format);

            // Later clamps use this count as the record-index bound.
            NumRecords = TruncatedRecordTimes.Length;

            totalRecords.Text = TruncatedRecordTimes.Length.ToString();
            // The record count box starts at the full survey count.
            timeRecords.Text = totalRecords.Text;

            // A year of 1492 marks that there is no screen range, and the screen-range buttons and
            // labels are hidden.
            if (screenBegin.Year != 1492)
            {
                screenBegin.ToDaysOffset();

                // Nearest-match lookups, so the screen range snaps to actual record times.
                int ScreenBeginNumber = SearchHelper.SearchForNearest(TruncatedRecordTimes, screenBegin);
                // The end of the screen range is snapped the same way as its start.
                int ScreenFinishNumber = SearchHelper.SearchForNearest(TruncatedRecordTimes, screenFinish);

                screenStart.Text = TruncateTime(TruncatedRecordTimes[ScreenBeginNumber]).ToString(format);
                screenEnd.Text = TruncateTime(TruncatedRecordTimes[ScreenFinishNumber]).ToString(format);
                // The screen range is inclusive of both ends. Example: indices 5 to 14 give 10
                // records.
                screenRecords.Text = (ScreenFinishNumber - ScreenBeginNumber + 1).ToString();
            }
            else
            {
                screenRecords.Visible = false;
                screenStart.Visible = false;
                screenEnd.Visible = false;
                label18.Visible = false;
                label19.Visible = false;
                label20.Visible = false;
            }
        }

        /// <summary>
        /// Reflects the Standard Graph box. The type handler clears and disables it for Events,
        /// CalculatedEvents and Limits.
        /// </summary>
        public bool ShowGraphs()
        {
            return (graphCheck.Checked);
        }

        public string GetCustomGraph()
        {
            // The combo is enabled only while Custom Graph is ticked, through the customCheck
            // handler.
            if (customCheck.Checked == true)
            {
                return (graphCombo.Text);
            }
            // An empty string means no custom graph was selected.
            return ("");
        }

        /// <summary>
        /// Reflects the Table box, which the designer ticks by default.
        /// </summary>
        public bool ShowTables()
        {
            return (tableCheck.Checked);
        }

        /// <summary>
        /// Captures the quantities of the current type. It then either closes the dialog with OK or
        /// shows the no-data message and leaves it open.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            switch (this.ReportType)
            {
                case ReportType.Trend:
                    subs = TrendGroup.GetQuantities();
                    break;
                case ReportType.Demand:
                    subs = DemandGroup.GetQuantities();
                    break;
                case ReportType.Limits:
                    subs = LimitsGroup.GetQuantities();
                    break;
                case ReportType.Events:
                    subs = EventGroup.GetQuantities();
                    break;
                case ReportType.CalculatedEvents:
                    subs = CalculatedEventGroup.GetQuantities();
                    break;
                case ReportType.Harmonics:
                    subs = HarmonicsGroup.GetQuantities();
                    break;
                case ReportType.Waveforms:
                    subs = WaveformsGroup.GetQuantities();
                    break;
                case ReportType.Instantaneous:
                    subs = InstantaneousGroup.GetQuantities();
                    break;
                case ReportType.IEC61000:
                    subs = IEC61000Group.GetQuantities();
                    break;
            }

            // Channels are captured only when there is something to report. A later call to
            // GetChannels can still return null if OK never got this far.
            if (subs.Count > 0)
            {
                if (this.ReportType == ReportType.Harmonics)
                {
                    // Harmonics output always leads with a frequency quantity at index 0.
                    subs.Insert(0, new QuantityUUID("FRQ"));
                }

                // A new array is built on every accepted capture, so a caller holding an earlier
                // one keeps the older values.
                channels = new bool[4];

                channels[0] = ch1Check.Checked;
                channels[1] = ch2Check.Checked;
                channels[2] = ch3Check.Checked;
                channels[3] = ch4Check.Checked;
            }

            // Rejects the selection when no quantities were chosen, when no channel is ticked
            // (except for Demand), or when Harmonics is shown with none of interharmonics, even or
            // odd ticked. channels is read only when subs is non-empty, so short-circuit
            // evaluation keeps it from being used while null.
            if ((subs.Count == 0)
                || ((!channels.Contains(true)) && (!DemandGroup.Visible))
                || ((HarmonicsGroup.Visible) && (!HarmonicsGroup.GetInterHarmChecked()) && (!HarmonicsGroup.GetEvenChecked()) && (!HarmonicsGroup.GetOddChecked())))
            {
                // DialogResult is left unchanged here, so the modal dialog stays open for another
                // try.
                MessageBox.Show(Resources.NoData, Resources.NoDataShort);
            }
            else
            {
                // Setting DialogResult on a modal form closes it and returns OK to the caller.
                this.DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// The designer ticks Comma, and the three buttons share one group box, so normally exactly
        /// one of them is checked.
        /// </summary>
        public Delimiter GetSelectedDelimiter()
        {
            // Stays None when no delimiter radio button is checked.
            Delimiter selectedDelimiter = Delimiter.None;

            // Tested in the order Tab, Semicolon, Comma, so the first checked one wins.
            if (this.TabRadioButton.Checked == true)
            {
                selectedDelimiter = Delimiter.Tab;
            }
            else if (this.SemicolonRadioButton.Checked == true)
            {
                selectedDelimiter = Delimiter.Semicolon;
            }
            else if (this.CommaRadioButton.Checked == true)
            {
                selectedDelimiter = Delimiter.Comma;
            }

            return selectedDelimiter;
        }

        /// <summary>
        /// Min, avg and max flags come from the Trend group, as does the precise flag below.
        /// </summary>
        public bool[] GetMinAvgMax()
        {
            return TrendGroup.GetMinAvgMax();
        }

        public bool ShowPrecise()
        {
            return TrendGroup.ShowPrecise();
        }

        /// <summary>
        /// Import and export values are always requested.
        /// </summary>
        public bool ShowImportExport()
        {
            return (true);
        }

        /// <summary>
        /// Index 0 is the title and index 1 is the notes.
        /// </summary>
        public string[] GetTitleNotes()
        {
            string[] titleNotes = new string[2];

            titleNotes[0] = title.Text;
            titleNotes[1] = notes.Text;

            return titleNotes;
        }

        public string GetTitle()
        {
            return title.Text;
        }

        public string GetNotes()
        {
            return notes.Text;
        }

        /// <summary>
        /// Throws if the records box is not a valid integer.
        /// </summary>
        public int GetNumRecord()
        {
            return Convert.ToInt32(timeRecords.Text);
        }

        /// <summary>
        /// Minimum and maximum harmonic are read from the Harmonics group. SetDates sets the
        /// maximum limit to half the samples per record.
        /// </summary>
        public double GetMinHarm()
        {
            return HarmonicsGroup.GetMinHarm();
        }

        public double GetMaxHarm()
        {
            return HarmonicsGroup.GetMaxHarm();
        }

        public bool GetHzChecked()
        {
            return HarmonicsGroup.GetHzChecked();
        }

        public int GetStartRecord()
        {
            // Converts the one-based record box to a zero-based index.
            return recordStart.getInt() - 1;
        }

        public DateTime GetStart()
        {
            // Parses with the current culture, so it depends on the masked text being parseable
            // there.
            return Convert.ToDateTime(timeStart.Text);
        }

        public bool ShowAngles()
        {
            return HarmonicsGroup.ShowAngles();
        }

        /// <summary>
        /// Parses the same way as GetStart, with the current culture.
        /// </summary>
        public DateTime GetEnd()
        {
            return Convert.ToDateTime(timeEnd.Text);
        }

        /// <summary>
        /// Returns the array from the last accepted OK, not a copy.
        /// </summary>
        public bool[] GetChannels()
        {
            return channels;
        }

        /// <summary>
        /// Reads the same interharmonics box that OK checks before accepting Harmonics.
        /// </summary>
        public bool ShowInterharmonics()
        {
            return HarmonicsGroup.GetInterHarmChecked();
        }

        /// <summary>
        /// Passed through to the Harmonics group with the caller's even flag.
        /// </summary>
        public bool GetHarmOddEven(bool even)
        {
            return HarmonicsGroup.GetHarmOddEven(even);
        }

        public bool AreAnglesRelative()
        {
            return HarmonicsGroup.AreAnglesRelative();
        }

        /// <summary>
        /// cancelButton also carries DialogResult.Cancel and is the form's CancelButton, so this
        /// assignment matches what the designer already sets.
        /// </summary>
        private void cancelButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Selected event number from the Events group.
        /// </summary>
        public int GetEventNum()
        {
            return EventGroup.GetEventNum();
        }

        /// <summary>
        /// Shared by all nine report radio buttons. It is raised for both the button turning off
        /// and the one turning on, and each time it picks the type from whichever button is checked
        /// now, in a fixed order.
        /// </summary>
        private void trendCheck_CheckedChanged(object sender, EventArgs e)
        {
            // Resets the channel 4 label and the graph option on every call, so only the current
            // type's changes remain afterward.
            this.ch4Check.Text = "4";
            this.graphCheck.Enabled = true;

            // Sample boxes are hidden by default and shown again only for Waveforms and
            // Instantaneous.
            SetSampleVisible(false);

            if (this.trendCheck.Checked)
            {
                this.ReportType = ReportType.Trend;
            }
            else if (this.energyCheck.Checked)
            {
                this.ReportType = ReportType.Demand;
                // Demand relabels the fourth channel as "T". The handler resets it to "4" first on
                // every change.
                this.ch4Check.Text = "T";
            }
            else if (this.eventCheck.Checked)
            {
                // Events, calculated events and limits do not support graphs, so the graph option
                // is cleared and disabled.
                this.ReportType = ReportType.Events;
                this.graphCheck.Checked = false;
                this.graphCheck.Enabled = false;
            }
            else if (this.calcCheck.Checked)
            {
                this.ReportType = ReportType.CalculatedEvents;
                this.graphCheck.Checked = false;
                this.graphCheck.Enabled = false;
            }
            else if (this.harmCheck.Checked)
            {
                // In report mode, choosing Harmonics falls back to Trend and shows a message.
                // Setting trendCheck re-enters this handler with Trend selected.
                if (this.IsReport) // does not work
                {
                    trendCheck.Checked = true;
                    MessageBox.Show("Harmonic reports are currently under construction");
                }
                else
                {
                    this.ReportType = ReportType.Harmonics;
                }
            }
            else if (this.limitCheck.Checked)
            {
                this.ReportType = ReportType.Limits;
                this.graphCheck.Checked = false;
                this.graphCheck.Enabled = false;
            }
            else if (this.waveCheck.Checked)
            {
                this.ReportType = ReportType.Waveforms;
                // Waveforms can be limited to a sample range within records, and so can
                // Instantaneous below.
                SetSampleVisible(true);
            }
            else if (this.instantCheck.Checked)
            {
                this.ReportType = ReportType.Instantaneous;
                SetSampleVisible(true);
            }
            else if (this.IEC61000Check.Checked)
            {
                this.ReportType = ReportType.IEC61000;
            }

            // Events and calculated events do not use the time range, so the time group is hidden
            // for them and restored for every other type.
            if (this.ReportType != ReportType.Events && !timeGroup.Enabled)
            {
                timeGroup.Enabled = true;
                timeGroup.Visible = true;
            }

            // For CalculatedEvents the block above can re-enable the time group, and this block
            // then hides it again.
            if (this.ReportType == ReportType.Events || this.ReportType == ReportType.CalculatedEvents)
            {
                if (timeGroup.Enabled)
                {
                    timeGroup.Enabled = false;
                    timeGroup.Visible = false;
                }
            }
        }

        /// <summary>
        /// Copies the survey start into the start time box and validates it, so the record start
        /// and count follow. The other three buttons do the same for their box.
        /// </summary>
        private void totalStart_Click(object sender, EventArgs e)
        {
            this.timeStart.Text = this.totalStart.Text;
            timeStart_Validating(null, null);
        }

        private void screenStart_Click(object sender, EventArgs e)
        {
            this.timeStart.Text = this.screenStart.Text;
            timeStart_Validating(null, null);
        }

        private void totalEnd_Click(object sender, EventArgs e)
        {
            this.timeEnd.Text = this.totalEnd.Text;
            timeEnd_Validating(null, null);
        }

        private void screenEnd_Click(object sender, EventArgs e)
        {
            this.timeEnd.Text = this.screenEnd.Text;
            timeEnd_Validating(null, null);
        }

        /// <summary>
        /// Wired to customCheck. It enables the graph list only while Custom Graph is ticked.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            this.graphCombo.Enabled = this.customCheck.Checked;
        }

        /// <summary>
        /// Returns the rounded frequency from SetDates.
        /// </summary>
        public int GetFreq()
        {
            return Freq;
        }

        /// <summary>
        /// Given a record time, and the possible record times,
        /// this function will check if the record time is out of
        /// range, and if so, will adjust it to the nearest record time.
        /// </summary>
        /// <param name="TheRecordTime">The record time to fix.</param>
        /// <returns>The fixed record time.</returns>
        private DateTime FixRecordTime(DateTime TheRecordTime)
        {
            // Requires at least one record time, because First() and Last() throw on an empty
            // array.
            DateTime FirstRecordTime = TruncatedRecordTimes.First();
            DateTime LastRecordTime = TruncatedRecordTimes.Last();

            DateTime NewRecordTime = TheRecordTime;

            // Times before the first record become the first record's time. Times after the last
            // become the last record's time, and times in between are left as they are.
            if (NewRecordTime < FirstRecordTime)
            {
                NewRecordTime = FirstRecordTime;
            }

            if (NewRecordTime > LastRecordTime)
            {
                NewRecordTime = LastRecordTime;
            }

            return NewRecordTime;
        }

        /// <summary>
        /// Given a record number, and the possible record numbers,
        /// this function will check if the record number is out of
        /// range, and if so, will adjust it to the nearest record number.
        /// </summary>
        /// <param name="TheRecordNumber">The record number to fix.</param>
        /// <returns>The fixed record number.</returns>
        private int FixRecordNumber(int TheRecordNumber)
        {
            int FirstRecordNumber = 0;
            // Valid record indices are 0 to NumRecords - 1. With zero records, the upper bound is
            // -1.
            int LastRecordNumber = NumRecords - 1;

            int NewRecordNumber = TheRecordNumber;

            // For example, with 100 records, -3 becomes 0 and 150 becomes 99.
            if (NewRecordNumber < FirstRecordNumber)
            {
                NewRecordNumber = FirstRecordNumber;
            }

            if (NewRecordNumber > LastRecordNumber)
            {
                NewRecordNumber = LastRecordNumber;
            }

            return NewRecordNumber;
        }

        /// <summary>
        /// Clamps a record count so the range starting at recordStart never runs past the last
        /// record. Despite their names, FinishRecordNumber holds the zero-based start record and
        /// StartRecordNumber holds the last record index. Example: 100 records with start record 91
        /// allows at most 99 - 90 + 1 = 10 records, and a count below 1 is raised to 1.
        /// </summary>
        private int FixRecordAmount(int TheRecordAmount)
        {
            int FinishRecordNumber = recordStart.getInt() - 1;
            int StartRecordNumber = TruncatedRecordTimes.Length - 1;

            int MinimumAmount = 1;
            int MaximumAmount = StartRecordNumber - FinishRecordNumber + 1;

            int NewRecordAmount = TheRecordAmount;

            if (NewRecordAmount < MinimumAmount)
            {
                NewRecordAmount = MinimumAmount;
            }

            if (NewRecordAmount > MaximumAmount)
            {
                NewRecordAmount = MaximumAmount;
            }

            return NewRecordAmount;
        }

        /// <summary>
        /// Given a record time, this function will search for
        /// the nearest matching record number.
        /// </summary>
        /// <param name="TheRecordTime">The record time.</param>
        /// <returns>The closest matching record number.</returns>
        private int ConvertRecordTimeToRecordNumber(DateTime TheRecordTime)
        {
            // The clamped time is snapped to the index of the nearest entry in the rounded record
            // times.
            int RecordNumber = SearchHelper.SearchForNearest(TruncatedRecordTimes, TheRecordTime);

            return RecordNumber;
        }

        /// <summary>
        /// Given a record number, this function will convert it to a record time.
        /// </summary>
        /// <param name="TheRecordNumber">The record number to convert.</param>
        /// <returns>The converted record time.</returns>
        private DateTime ConvertRecordNumberToRecordTime(int TheRecordNumber)
        {
            // Throws if the index is outside 0 to Length - 1, so callers clamp first.
            DateTime RecordTime = TruncatedRecordTimes[TheRecordNumber];

            return RecordTime;
        }

        /// <summary>
        /// Given a new start record number, this function will
        /// calculate and set the interface controls to the new values.
        /// </summary>
        /// <param name="TheStartRecordNumber">The new start record number.</param>
        private void SetStartRecordNumber(int TheStartRecordNumber)
        {
            DateTime ThisStartRecordTime = ConvertRecordNumberToRecordTime(TheStartRecordNumber);
            // The count is inclusive of both ends. Example: start index 4 with recordEnd showing
            // 10 gives 10 - 1 - 4 + 1 = 6 records.
            int ThisRecordAmount = recordEnd.getInt() - 1 - TheStartRecordNumber + 1;

            this.timeStart.Value = ThisStartRecordTime;
            this.timeRecords.Text = ThisRecordAmount.ToString();
            // The box is one-based, so index 4 shows "5". recordEnd is not rewritten here.
            this.recordStart.Text = (TheStartRecordNumber + 1).ToString();
        }

        /// <summary>
        /// Given a new finish record number, this function will
        /// calculate and set the interface controls to the new values.
        /// </summary>
        /// <param name="TheFinishRecordNumber">The new finish record number.</param>
        private void SetFinishRecordNumber(int TheFinishRecordNumber)
        {
            DateTime ThisFinishRecordTime = ConvertRecordNumberToRecordTime(TheFinishRecordNumber);
            int ThisStartRecordNumber = recordStart.getInt() - 1;
            // Inclusive count from the start record box to the new finish record. The start box
            // must already hold the start, so the start is set before the finish wherever both are
            // set.
            int ThisRecordAmount = TheFinishRecordNumber - ThisStartRecordNumber + 1;

            // The end time box shows the snapped record's time, not the time that was typed.
            this.timeEnd.Value = ThisFinishRecordTime;
            this.timeRecords.Text = ThisRecordAmount.ToString();
            this.recordEnd.Text = (TheFinishRecordNumber + 1).ToString();
        }

        private void timeStart_Validating(object sender, CancelEventArgs e)
        {
            // The time is clamped to the first and last record, snapped to the nearest record, and
            // then all linked boxes are updated from that index.
            DateTime ThisStartRecordTime = FixRecordTime(timeStart.Value);
            int ThisStartRecordNumber = ConvertRecordTimeToRecordNumber(ThisStartRecordTime);

            SetStartRecordNumber(ThisStartRecordNumber);
        }

        /// <summary>
        /// Uses the same clamp, snap and update steps as the start time, but for the end.
        /// </summary>
        private void timeEnd_Validating(object sender, CancelEventArgs e)
        {
            DateTime ThisFinishRecordTime = FixRecordTime(timeEnd.Value);
            int ThisFinishRecordNumber = ConvertRecordTimeToRecordNumber(ThisFinishRecordTime);

            SetFinishRecordNumber(ThisFinishRecordNumber);
        }

        private void timeRecords_Validating(object sender, CancelEventArgs e)
        {
            int ThisRecordAmount = FixRecordAmount(timeRecords.getInt());
            // Converts the clamped count back to a zero-based finish index. Example: start record
            // 91 with 10 records gives 90 + 10 - 1 = 99, the last record.
            int ThisFinishRecordNumber = recordStart.getInt() - 1 + ThisRecordAmount - 1;

            SetFinishRecordNumber(ThisFinishRecordNumber);
        }

        /// <summary>
        /// The typed one-based start is made zero-based and clamped to 0 to NumRecords - 1 before
        /// the time and count are updated.
        /// </summary>
        private void recordStart_Validating(object sender, CancelEventArgs e)
        {
            int ThisStartRecordNumber = FixRecordNumber(recordStart.getInt() - 1);

            SetStartRecordNumber(ThisStartRecordNumber);
        }

        /// <summary>
        /// Clamps the one-based start sample to 1 to samples per record.
        /// </summary>
        private void sampleStart_Validating(object sender, CancelEventArgs e)
        {
            ValidateSample(sampleStart);
        }

        /// <summary>
        /// For example, typing 0 gives index -1, which is clamped to 0 and shown again as "1".
        /// </summary>
        private void recordEnd_Validating(object sender, CancelEventArgs e)
        {
            int ThisFinishRecordNumber = FixRecordNumber(recordEnd.getInt() - 1);

            SetFinishRecordNumber(ThisFinishRecordNumber);
        }

        /// <summary>
        /// Clamps the one-based end sample the same way as the start sample.
        /// </summary>
        private void sampleEnd_Validating(object sender, CancelEventArgs e)
        {
            ValidateSample(sampleEnd);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// InitializeComponent never creates this container, so it stays null and Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the container when disposing, then lets the base form release the controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }
        /// <summary>
        /// Designer layout. It builds and positions every control and wires the Click,
        /// CheckedChanged and Validating handlers. It also sets defaults such as all four channels,
        /// Table, Standard Graph and Custom Graph ticked, and Comma selected.
        /// </summary>
        private void InitializeComponent()
        {
            this.title = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.notes = new System.Windows.Forms.TextBox();
            this.okButton = new System.Windows.Forms.Button();
            this.channelGroup = new System.Windows.Forms.GroupBox();
            this.ch4Check = new System.Windows.Forms.CheckBox();
            this.ch3Check = new System.Windows.Forms.CheckBox();
            this.ch2Check = new System.Windows.Forms.CheckBox();
            this.ch1Check = new System.Windows.Forms.CheckBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.cancelButton = new System.Windows.Forms.Button();
            this.trendCheck = new System.Windows.Forms.RadioButton();
            this.energyCheck = new System.Windows.Forms.RadioButton();
            this.harmCheck = new System.Windows.Forms.RadioButton();
            this.eventCheck = new System.Windows.Forms.RadioButton();
            this.limitCheck = new System.Windows.Forms.RadioButton();
            this.label18 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.timeGroup = new System.Windows.Forms.GroupBox();
            this.sampleEndLabel = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.sampleStartLabel = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.screenRecords = new System.Windows.Forms.Label();
            this.totalRecords = new System.Windows.Forms.Label();
            this.screenEnd = new System.Windows.Forms.Button();
            this.totalEnd = new System.Windows.Forms.Button();
            this.screenStart = new System.Windows.Forms.Button();
            this.totalStart = new System.Windows.Forms.Button();
            this.waveCheck = new System.Windows.Forms.RadioButton();
            this.graphGroup = new System.Windows.Forms.GroupBox();
            this.graphCombo = new System.Windows.Forms.ComboBox();
            this.tableCheck = new System.Windows.Forms.CheckBox();
            this.customCheck = new System.Windows.Forms.CheckBox();
            this.graphCheck = new System.Windows.Forms.CheckBox();
            this.DelimitersGroupBox = new System.Windows.Forms.GroupBox();
            this.CommaRadioButton = new System.Windows.Forms.RadioButton();
            this.SemicolonRadioButton = new System.Windows.Forms.RadioButton();
            this.TabRadioButton = new System.Windows.Forms.RadioButton();
            this.IEC61000Check = new System.Windows.Forms.RadioButton();
            this.groupPanel = new System.Windows.Forms.Panel();
            this.MainTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.instantCheck = new System.Windows.Forms.RadioButton();
            this.MainPanel = new System.Windows.Forms.Panel();
            this.calcCheck = new System.Windows.Forms.RadioButton();
            this.timeEnd = new PowerView2.Controls.TextBoxes.DateTimeTextBox();
            this.timeStart = new PowerView2.Controls.TextBoxes.DateTimeTextBox();
            this.sampleEnd = new PowerView2.NumberTextBox();
            this.sampleStart = new PowerView2.NumberTextBox();
            this.recordEnd = new PowerView2.NumberTextBox();
            this.recordStart = new PowerView2.NumberTextBox();
            this.timeRecords = new PowerView2.NumberTextBox();
            this.channelGroup.SuspendLayout();
            this.timeGroup.SuspendLayout();
            this.graphGroup.SuspendLayout();
            this.DelimitersGroupBox.SuspendLayout();
            this.MainTableLayoutPanel.SuspendLayout();
            this.MainPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // title
            // 
            this.title.Location = new System.Drawing.Point(11, 28);
            this.title.Name = "title";
            this.title.ReadOnly = true;
            this.title.Size = new System.Drawing.Size(118, 20);
            this.title.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(30, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Title:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(138, 8);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(38, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Notes:";
            // 
            // notes
            // 
            this.notes.Location = new System.Drawing.Point(141, 28);
            this.notes.Multiline = true;
            this.notes.Name = "notes";
            this.notes.ReadOnly = true;
            this.notes.Size = new System.Drawing.Size(267, 79);
            this.notes.TabIndex = 3;
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(600, 701);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 11;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // channelGroup
            // 
            this.channelGroup.Controls.Add(this.ch4Check);
            this.channelGroup.Controls.Add(this.ch3Check);
            this.channelGroup.Controls.Add(this.ch2Check);
            this.channelGroup.Controls.Add(this.ch1Check);
            this.channelGroup.Location = new System.Drawing.Point(11, 54);
            this.channelGroup.Name = "channelGroup";
            this.channelGroup.Size = new System.Drawing.Size(118, 53);
            this.channelGroup.TabIndex = 5;
            this.channelGroup.TabStop = false;
            this.channelGroup.Text = "Channels";
            // 
            // ch4Check
            // 
            this.ch4Check.AutoSize = true;
            this.ch4Check.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ch4Check.Checked = true;
            this.ch4Check.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ch4Check.Location = new System.Drawing.Point(87, 16);
            this.ch4Check.Name = "ch4Check";
            this.ch4Check.Size = new System.Drawing.Size(17, 31);
            this.ch4Check.TabIndex = 3;
            this.ch4Check.Text = "4";
            this.ch4Check.UseVisualStyleBackColor = true;
            // 
            // ch3Check
            // 
            this.ch3Check.AutoSize = true;
            this.ch3Check.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ch3Check.Checked = true;
            this.ch3Check.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ch3Check.Location = new System.Drawing.Point(64, 16);
            this.ch3Check.Name = "ch3Check";
            this.ch3Check.Size = new System.Drawing.Size(17, 31);
            this.ch3Check.TabIndex = 2;
            this.ch3Check.Text = "3";
            this.ch3Check.UseVisualStyleBackColor = true;
            // 
            // ch2Check
            // 
            this.ch2Check.AutoSize = true;
            this.ch2Check.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ch2Check.Checked = true;
            this.ch2Check.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ch2Check.Location = new System.Drawing.Point(41, 16);
            this.ch2Check.Name = "ch2Check";
            this.ch2Check.Size = new System.Drawing.Size(17, 31);
            this.ch2Check.TabIndex = 1;
            this.ch2Check.Text = "2";
            this.ch2Check.UseVisualStyleBackColor = true;
            // 
            // ch1Check
            // 
            this.ch1Check.AutoSize = true;
            this.ch1Check.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ch1Check.Checked = true;
            this.ch1Check.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ch1Check.Location = new System.Drawing.Point(18, 16);
            this.ch1Check.Name = "ch1Check";
            this.ch1Check.Size = new System.Drawing.Size(17, 31);
            this.ch1Check.TabIndex = 0;
            this.ch1Check.Text = "1";
            this.ch1Check.UseVisualStyleBackColor = true;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(25, 30);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(75, 13);
            this.label7.TabIndex = 0;
            this.label7.Text = "Report Period:";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label8.Location = new System.Drawing.Point(30, 90);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(70, 13);
            this.label8.TabIndex = 15;
            this.label8.Text = "Total Survey:";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(279, 90);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(16, 13);
            this.label9.TabIndex = 17;
            this.label9.Text = "to";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(279, 30);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(16, 13);
            this.label10.TabIndex = 2;
            this.label10.Text = "to";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(513, 30);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(47, 13);
            this.label11.TabIndex = 5;
            this.label11.Text = "Records";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(513, 90);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(47, 13);
            this.label12.TabIndex = 20;
            this.label12.Text = "Records";
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(681, 701);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 12;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // trendCheck
            // 
            this.trendCheck.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.trendCheck.AutoSize = true;
            this.trendCheck.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.trendCheck.Location = new System.Drawing.Point(21, 7);
            this.trendCheck.Name = "trendCheck";
            this.trendCheck.Size = new System.Drawing.Size(39, 30);
            this.trendCheck.TabIndex = 0;
            this.trendCheck.Text = "Trend";
            this.trendCheck.UseVisualStyleBackColor = true;
            this.trendCheck.CheckedChanged += new System.EventHandler(this.trendCheck_CheckedChanged);
            // 
            // energyCheck
            // 
            this.energyCheck.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.energyCheck.AutoSize = true;
            this.energyCheck.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.energyCheck.Location = new System.Drawing.Point(97, 7);
            this.energyCheck.Name = "energyCheck";
            this.energyCheck.Size = new System.Drawing.Size(51, 30);
            this.energyCheck.TabIndex = 1;
            this.energyCheck.Text = "Demand";
            this.energyCheck.UseVisualStyleBackColor = true;
            this.energyCheck.CheckedChanged += new System.EventHandler(this.trendCheck_CheckedChanged);
            // 
            // harmCheck
            // 
            this.harmCheck.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.harmCheck.AutoSize = true;
            this.harmCheck.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.harmCheck.Location = new System.Drawing.Point(174, 7);
            this.harmCheck.Name = "harmCheck";
            this.harmCheck.Size = new System.Drawing.Size(61, 30);
            this.harmCheck.TabIndex = 2;
            this.harmCheck.Text = "Harmonics";
            this.harmCheck.UseVisualStyleBackColor = true;
            this.harmCheck.CheckedChanged += new System.EventHandler(this.trendCheck_CheckedChanged);
            // 
            // eventCheck
            // 
            this.eventCheck.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.eventCheck.AutoSize = true;
            this.eventCheck.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.eventCheck.Location = new System.Drawing.Point(265, 7);
            this.eventCheck.Name = "eventCheck";
            this.eventCheck.Size = new System.Drawing.Size(44, 30);
            this.eventCheck.TabIndex = 3;
            this.eventCheck.Text = "Events";
            this.eventCheck.UseVisualStyleBackColor = true;
            this.eventCheck.CheckedChanged += new System.EventHandler(this.trendCheck_CheckedChanged);
            // 
            // limitCheck
            // 
            this.limitCheck.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.limitCheck.AutoSize = true;
            this.limitCheck.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.limitCheck.Location = new System.Drawing.Point(432, 7);
            this.limitCheck.Name = "limitCheck";
            this.limitCheck.Size = new System.Drawing.Size(37, 30);
            this.limitCheck.TabIndex = 5;
            this.limitCheck.Text = "Limits";
            this.limitCheck.UseVisualStyleBackColor = true;
            this.limitCheck.CheckedChanged += new System.EventHandler(this.trendCheck_CheckedChanged);
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(513, 120);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(47, 13);
            this.label18.TabIndex = 26;
            this.label18.Text = "Records";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label19.Location = new System.Drawing.Point(20, 120);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(80, 13);
            this.label19.TabIndex = 21;
            this.label19.Text = "Screen Survey:";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(279, 120);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(16, 13);
            this.label20.TabIndex = 23;
            this.label20.Text = "to";
            // 
            // timeGroup
            // 
            this.timeGroup.Controls.Add(this.timeEnd);
            this.timeGroup.Controls.Add(this.timeStart);
            this.timeGroup.Controls.Add(this.sampleEnd);
            this.timeGroup.Controls.Add(this.sampleEndLabel);
            this.timeGroup.Controls.Add(this.label4);
            this.timeGroup.Controls.Add(this.sampleStart);
            this.timeGroup.Controls.Add(this.sampleStartLabel);
            this.timeGroup.Controls.Add(this.recordEnd);
            this.timeGroup.Controls.Add(this.recordStart);
            this.timeGroup.Controls.Add(this.label15);
            this.timeGroup.Controls.Add(this.label16);
            this.timeGroup.Controls.Add(this.screenRecords);
            this.timeGroup.Controls.Add(this.totalRecords);
            this.timeGroup.Controls.Add(this.timeRecords);
            this.timeGroup.Controls.Add(this.screenEnd);
            this.timeGroup.Controls.Add(this.totalEnd);
            this.timeGroup.Controls.Add(this.screenStart);
            this.timeGroup.Controls.Add(this.totalStart);
            this.timeGroup.Controls.Add(this.label7);
            this.timeGroup.Controls.Add(this.label11);
            this.timeGroup.Controls.Add(this.label12);
            this.timeGroup.Controls.Add(this.label18);
            this.timeGroup.Controls.Add(this.label8);
            this.timeGroup.Controls.Add(this.label19);
            this.timeGroup.Controls.Add(this.label9);
            this.timeGroup.Controls.Add(this.label20);
            this.timeGroup.Controls.Add(this.label10);
            this.timeGroup.Location = new System.Drawing.Point(11, 455);
            this.timeGroup.Name = "timeGroup";
            this.timeGroup.Size = new System.Drawing.Size(745, 160);
            this.timeGroup.TabIndex = 9;
            this.timeGroup.TabStop = false;
            this.timeGroup.Text = "Report Period";
            // 
            // sampleEndLabel
            // 
            this.sampleEndLabel.AutoSize = true;
            this.sampleEndLabel.Location = new System.Drawing.Point(418, 60);
            this.sampleEndLabel.Name = "sampleEndLabel";
            this.sampleEndLabel.Size = new System.Drawing.Size(55, 13);
            this.sampleEndLabel.TabIndex = 13;
            this.sampleEndLabel.Text = "Sample #:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(301, 60);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(55, 13);
            this.label4.TabIndex = 11;
            this.label4.Text = "Record #:";
            // 
            // sampleStartLabel
            // 
            this.sampleStartLabel.AutoSize = true;
            this.sampleStartLabel.Location = new System.Drawing.Point(162, 60);
            this.sampleStartLabel.Name = "sampleStartLabel";
            this.sampleStartLabel.Size = new System.Drawing.Size(55, 13);
            this.sampleStartLabel.TabIndex = 8;
            this.sampleStartLabel.Text = "Sample #:";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(279, 60);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(16, 13);
            this.label15.TabIndex = 10;
            this.label15.Text = "to";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(45, 60);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(55, 13);
            this.label16.TabIndex = 6;
            this.label16.Text = "Record #:";
            // 
            // screenRecords
            // 
            this.screenRecords.AutoSize = true;
            this.screenRecords.Location = new System.Drawing.Point(457, 120);
            this.screenRecords.Name = "screenRecords";
            this.screenRecords.Size = new System.Drawing.Size(13, 13);
            this.screenRecords.TabIndex = 25;
            this.screenRecords.Text = "?";
            // 
            // totalRecords
            // 
            this.totalRecords.AutoSize = true;
            this.totalRecords.Location = new System.Drawing.Point(457, 90);
            this.totalRecords.Name = "totalRecords";
            this.totalRecords.Size = new System.Drawing.Size(13, 13);
            this.totalRecords.TabIndex = 19;
            this.totalRecords.Text = "?";
            // 
            // screenEnd
            // 
            this.screenEnd.Location = new System.Drawing.Point(301, 115);
            this.screenEnd.Name = "screenEnd";
            this.screenEnd.Size = new System.Drawing.Size(150, 23);
            this.screenEnd.TabIndex = 24;
            this.screenEnd.Text = "button1";
            this.screenEnd.UseVisualStyleBackColor = true;
            this.screenEnd.Click += new System.EventHandler(this.screenEnd_Click);
            // 
            // totalEnd
            // 
            this.totalEnd.Location = new System.Drawing.Point(301, 85);
            this.totalEnd.Name = "totalEnd";
            this.totalEnd.Size = new System.Drawing.Size(150, 23);
            this.totalEnd.TabIndex = 18;
            this.totalEnd.Text = "button1";
            this.totalEnd.UseVisualStyleBackColor = true;
            this.totalEnd.Click += new System.EventHandler(this.totalEnd_Click);
            // 
            // screenStart
            // 
            this.screenStart.Location = new System.Drawing.Point(123, 115);
            this.screenStart.Name = "screenStart";
            this.screenStart.Size = new System.Drawing.Size(150, 23);
            this.screenStart.TabIndex = 22;
            this.screenStart.Text = "button1";
            this.screenStart.UseVisualStyleBackColor = true;
            this.screenStart.Click += new System.EventHandler(this.screenStart_Click);
            // 
            // totalStart
            // 
            this.totalStart.Location = new System.Drawing.Point(123, 85);
            this.totalStart.Name = "totalStart";
            this.totalStart.Size = new System.Drawing.Size(150, 23);
            this.totalStart.TabIndex = 16;
            this.totalStart.Text = "button1";
            this.totalStart.UseVisualStyleBackColor = true;
            this.totalStart.Click += new System.EventHandler(this.totalStart_Click);
            // 
            // waveCheck
            // 
            this.waveCheck.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.waveCheck.AutoSize = true;
            this.waveCheck.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.waveCheck.Location = new System.Drawing.Point(500, 7);
            this.waveCheck.Name = "waveCheck";
            this.waveCheck.Size = new System.Drawing.Size(65, 30);
            this.waveCheck.TabIndex = 6;
            this.waveCheck.Text = "Waveforms";
            this.waveCheck.UseVisualStyleBackColor = true;
            this.waveCheck.CheckedChanged += new System.EventHandler(this.trendCheck_CheckedChanged);
            // 
            // graphGroup
            // 
            this.graphGroup.Controls.Add(this.graphCombo);
            this.graphGroup.Controls.Add(this.tableCheck);
            this.graphGroup.Controls.Add(this.customCheck);
            this.graphGroup.Controls.Add(this.graphCheck);
            this.graphGroup.Location = new System.Drawing.Point(11, 621);
            this.graphGroup.Name = "graphGroup";
            this.graphGroup.Size = new System.Drawing.Size(745, 65);
            this.graphGroup.TabIndex = 10;
            this.graphGroup.TabStop = false;
            this.graphGroup.Text = "Graphs/Tables";
            // 
            // graphCombo
            // 
            this.graphCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.graphCombo.FormattingEnabled = true;
            this.graphCombo.Location = new System.Drawing.Point(289, 25);
            this.graphCombo.Name = "graphCombo";
            this.graphCombo.Size = new System.Drawing.Size(130, 21);
            this.graphCombo.TabIndex = 3;
            // 
            // tableCheck
            // 
            this.tableCheck.AutoSize = true;
            this.tableCheck.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.tableCheck.Checked = true;
            this.tableCheck.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tableCheck.Location = new System.Drawing.Point(18, 20);
            this.tableCheck.Name = "tableCheck";
            this.tableCheck.Size = new System.Drawing.Size(38, 31);
            this.tableCheck.TabIndex = 0;
            this.tableCheck.Text = "Table";
            this.tableCheck.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.tableCheck.UseVisualStyleBackColor = true;
            // 
            // customCheck
            // 
            this.customCheck.AutoSize = true;
            this.customCheck.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.customCheck.Checked = true;
            this.customCheck.CheckState = System.Windows.Forms.CheckState.Checked;
            this.customCheck.Location = new System.Drawing.Point(192, 20);
            this.customCheck.Name = "customCheck";
            this.customCheck.Size = new System.Drawing.Size(78, 31);
            this.customCheck.TabIndex = 2;
            this.customCheck.Text = "Custom Graph";
            this.customCheck.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.customCheck.UseVisualStyleBackColor = true;
            this.customCheck.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // graphCheck
            // 
            this.graphCheck.AutoSize = true;
            this.graphCheck.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.graphCheck.Checked = true;
            this.graphCheck.CheckState = System.Windows.Forms.CheckState.Checked;
            this.graphCheck.Location = new System.Drawing.Point(87, 20);
            this.graphCheck.Name = "graphCheck";
            this.graphCheck.Size = new System.Drawing.Size(86, 31);
            this.graphCheck.TabIndex = 1;
            this.graphCheck.Text = "Standard Graph";
            this.graphCheck.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.graphCheck.UseVisualStyleBackColor = true;
            // 
            // DelimitersGroupBox
            // 
            this.DelimitersGroupBox.Controls.Add(this.CommaRadioButton);
            this.DelimitersGroupBox.Controls.Add(this.SemicolonRadioButton);
            this.DelimitersGroupBox.Controls.Add(this.TabRadioButton);
            this.DelimitersGroupBox.Location = new System.Drawing.Point(414, 12);
            this.DelimitersGroupBox.Name = "DelimitersGroupBox";
            this.DelimitersGroupBox.Size = new System.Drawing.Size(342, 95);
            this.DelimitersGroupBox.TabIndex = 6;
            this.DelimitersGroupBox.TabStop = false;
            this.DelimitersGroupBox.Text = "Delimiters";
            // 
            // CommaRadioButton
            // 
            this.CommaRadioButton.AutoSize = true;
            this.CommaRadioButton.Checked = true;
            this.CommaRadioButton.Location = new System.Drawing.Point(20, 66);
            this.CommaRadioButton.Name = "CommaRadioButton";
            this.CommaRadioButton.Size = new System.Drawing.Size(60, 17);
            this.CommaRadioButton.TabIndex = 2;
            this.CommaRadioButton.TabStop = true;
            this.CommaRadioButton.Text = "Comma";
            this.CommaRadioButton.UseVisualStyleBackColor = true;
            // 
            // SemicolonRadioButton
            // 
            this.SemicolonRadioButton.AutoSize = true;
            this.SemicolonRadioButton.Location = new System.Drawing.Point(20, 43);
            this.SemicolonRadioButton.Name = "SemicolonRadioButton";
            this.SemicolonRadioButton.Size = new System.Drawing.Size(74, 17);
            this.SemicolonRadioButton.TabIndex = 1;
            this.SemicolonRadioButton.Text = "Semicolon";
            this.SemicolonRadioButton.UseVisualStyleBackColor = true;
            // 
            // TabRadioButton
            // 
            this.TabRadioButton.AutoSize = true;
            this.TabRadioButton.Location = new System.Drawing.Point(20, 20);
            this.TabRadioButton.Name = "TabRadioButton";
            this.TabRadioButton.Size = new System.Drawing.Size(44, 17);
            this.TabRadioButton.TabIndex = 0;
            this.TabRadioButton.Text = "Tab";
            this.TabRadioButton.UseVisualStyleBackColor = true;
            // 
            // IEC61000Check
            // 
            this.IEC61000Check.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.IEC61000Check.AutoSize = true;
            this.IEC61000Check.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.IEC61000Check.Location = new System.Drawing.Point(686, 7);
            this.IEC61000Check.Name = "IEC61000Check";
            this.IEC61000Check.Size = new System.Drawing.Size(28, 30);
            this.IEC61000Check.TabIndex = 8;
            this.IEC61000Check.Text = "IEC";
            this.IEC61000Check.UseVisualStyleBackColor = true;
            this.IEC61000Check.CheckedChanged += new System.EventHandler(this.trendCheck_CheckedChanged);
            // 
            // groupPanel
            // 
            this.groupPanel.Location = new System.Drawing.Point(11, 164);
            this.groupPanel.Name = "groupPanel";
            this.groupPanel.Size = new System.Drawing.Size(745, 285);
            this.groupPanel.TabIndex = 8;
            // 
            // MainTableLayoutPanel
            // 
            this.MainTableLayoutPanel.ColumnCount = 9;
            this.MainTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 11.11069F));
            this.MainTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 11.11069F));
            this.MainTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 11.11069F));
            this.MainTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 11.11069F));
            this.MainTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 11.11069F));
            this.MainTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 11.11069F));
            this.MainTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 11.11069F));
            this.MainTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 11.11403F));
            this.MainTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 11.11111F));
            this.MainTableLayoutPanel.Controls.Add(this.calcCheck, 4, 0);
            this.MainTableLayoutPanel.Controls.Add(this.trendCheck, 0, 0);
            this.MainTableLayoutPanel.Controls.Add(this.energyCheck, 1, 0);
            this.MainTableLayoutPanel.Controls.Add(this.harmCheck, 2, 0);
            this.MainTableLayoutPanel.Controls.Add(this.eventCheck, 3, 0);
            this.MainTableLayoutPanel.Controls.Add(this.IEC61000Check, 8, 0);
            this.MainTableLayoutPanel.Controls.Add(this.instantCheck, 7, 0);
            this.MainTableLayoutPanel.Controls.Add(this.waveCheck, 6, 0);
            this.MainTableLayoutPanel.Controls.Add(this.limitCheck, 5, 0);
            this.MainTableLayoutPanel.Location = new System.Drawing.Point(11, 113);
            this.MainTableLayoutPanel.Name = "MainTableLayoutPanel";
            this.MainTableLayoutPanel.RowCount = 1;
            this.MainTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.MainTableLayoutPanel.Size = new System.Drawing.Size(745, 45);
            this.MainTableLayoutPanel.TabIndex = 7;
            // 
            // instantCheck
            // 
            this.instantCheck.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.instantCheck.AutoSize = true;
            this.instantCheck.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.instantCheck.Location = new System.Drawing.Point(583, 7);
            this.instantCheck.Name = "instantCheck";
            this.instantCheck.Size = new System.Drawing.Size(64, 30);
            this.instantCheck.TabIndex = 7;
            this.instantCheck.TabStop = true;
            this.instantCheck.Text = "Inst. Power";
            this.instantCheck.UseVisualStyleBackColor = true;
            this.instantCheck.CheckedChanged += new System.EventHandler(this.trendCheck_CheckedChanged);
            // 
            // MainPanel
            // 
            this.MainPanel.AutoScroll = true;
            this.MainPanel.Controls.Add(this.label2);
            this.MainPanel.Controls.Add(this.MainTableLayoutPanel);
            this.MainPanel.Controls.Add(this.title);
            this.MainPanel.Controls.Add(this.DelimitersGroupBox);
            this.MainPanel.Controls.Add(this.okButton);
            this.MainPanel.Controls.Add(this.notes);
            this.MainPanel.Controls.Add(this.cancelButton);
            this.MainPanel.Controls.Add(this.groupPanel);
            this.MainPanel.Controls.Add(this.label1);
            this.MainPanel.Controls.Add(this.graphGroup);
            this.MainPanel.Controls.Add(this.channelGroup);
            this.MainPanel.Controls.Add(this.timeGroup);
            this.MainPanel.Location = new System.Drawing.Point(12, 12);
            this.MainPanel.Name = "MainPanel";
            this.MainPanel.Size = new System.Drawing.Size(786, 276);
            this.MainPanel.TabIndex = 0;
            // 
            // calcCheck
            // 
            this.calcCheck.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.calcCheck.AutoSize = true;
            this.calcCheck.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.calcCheck.Location = new System.Drawing.Point(333, 7);
            this.calcCheck.Name = "calcCheck";
            this.calcCheck.Size = new System.Drawing.Size(71, 30);
            this.calcCheck.TabIndex = 4;
            this.calcCheck.Text = "Calc. Events";
            this.calcCheck.UseVisualStyleBackColor = true;
            this.calcCheck.CheckedChanged += new System.EventHandler(this.trendCheck_CheckedChanged);
            // 
            // timeEnd
            // 
            this.timeEnd.Location = new System.Drawing.Point(301, 27);
            this.timeEnd.Mask = "0000/00/00 00:00:00.000";
            this.timeEnd.Name = "timeEnd";
            this.timeEnd.Size = new System.Drawing.Size(150, 20);
            this.timeEnd.TabIndex = 3;
            this.timeEnd.Text = "00010101000000000";
            this.timeEnd.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.timeEnd.Value = new System.DateTime(((long)(0)));
            // 
            // timeStart
            // 
            this.timeStart.Location = new System.Drawing.Point(123, 27);
            this.timeStart.Mask = "0000/00/00 00:00:00.000";
            this.timeStart.Name = "timeStart";
            this.timeStart.Size = new System.Drawing.Size(150, 20);
            this.timeStart.TabIndex = 1;
            this.timeStart.Text = "00010101000000000";
            this.timeStart.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.timeStart.Value = new System.DateTime(((long)(0)));
            // 
            // sampleEnd
            // 
            this.sampleEnd.Location = new System.Drawing.Point(479, 57);
            this.sampleEnd.Name = "sampleEnd";
            this.sampleEnd.Size = new System.Drawing.Size(50, 20);
            this.sampleEnd.TabIndex = 14;
            this.sampleEnd.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.sampleEnd.Validating += new System.ComponentModel.CancelEventHandler(this.sampleEnd_Validating);
            // 
            // sampleStart
            // 
            this.sampleStart.Location = new System.Drawing.Point(223, 57);
            this.sampleStart.Name = "sampleStart";
            this.sampleStart.Size = new System.Drawing.Size(50, 20);
            this.sampleStart.TabIndex = 9;
            this.sampleStart.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.sampleStart.Validating += new System.ComponentModel.CancelEventHandler(this.sampleStart_Validating);
            // 
            // recordEnd
            // 
            this.recordEnd.Location = new System.Drawing.Point(362, 57);
            this.recordEnd.Name = "recordEnd";
            this.recordEnd.Size = new System.Drawing.Size(50, 20);
            this.recordEnd.TabIndex = 12;
            this.recordEnd.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.recordEnd.Validating += new System.ComponentModel.CancelEventHandler(this.recordEnd_Validating);
            // 
            // recordStart
            // 
            this.recordStart.Location = new System.Drawing.Point(106, 57);
            this.recordStart.Name = "recordStart";
            this.recordStart.Size = new System.Drawing.Size(50, 20);
            this.recordStart.TabIndex = 7;
            this.recordStart.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.recordStart.Validating += new System.ComponentModel.CancelEventHandler(this.recordStart_Validating);
            // 
            // timeRecords
            // 
            this.timeRecords.Location = new System.Drawing.Point(457, 27);
            this.timeRecords.Name = "timeRecords";
            this.timeRecords.Size = new System.Drawing.Size(50, 20);
            this.timeRecords.TabIndex = 4;
            this.timeRecords.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.timeRecords.Validating += new System.ComponentModel.CancelEventHandler(this.timeRecords_Validating);
            // 
            // ReportForm
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(810, 300);
            this.Controls.Add(this.MainPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ReportForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Report Input";
            this.channelGroup.ResumeLayout(false);
            this.channelGroup.PerformLayout();
            this.timeGroup.ResumeLayout(false);
            this.timeGroup.PerformLayout();
            this.graphGroup.ResumeLayout(false);
            this.graphGroup.PerformLayout();
            this.DelimitersGroupBox.ResumeLayout(false);
            this.DelimitersGroupBox.PerformLayout();
            this.MainTableLayoutPanel.ResumeLayout(false);
            this.MainTableLayoutPanel.PerformLayout();
            this.MainPanel.ResumeLayout(false);
            this.MainPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.TextBox title;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox notes;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.GroupBox channelGroup;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Button cancelButton;
        /// <summary>
        /// The type handler relabels this box "T" for Demand and back to "4" for every other type.
        /// </summary>
        private System.Windows.Forms.CheckBox ch4Check;
        private System.Windows.Forms.CheckBox ch3Check;
        private System.Windows.Forms.CheckBox ch2Check;
        private System.Windows.Forms.CheckBox ch1Check;
        /// <summary>
        /// All nine report radio buttons sit in one table layout, so checking one unchecks the
        /// rest.
        /// </summary>
        private System.Windows.Forms.RadioButton trendCheck;
        private System.Windows.Forms.RadioButton energyCheck;
        private System.Windows.Forms.RadioButton harmCheck;
        private System.Windows.Forms.RadioButton eventCheck;
        private System.Windows.Forms.RadioButton limitCheck;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.GroupBox timeGroup;
        /// <summary>
        /// The screen and total buttons hold formatted times that their Click handlers copy into
        /// the time boxes.
        /// </summary>
        private System.Windows.Forms.Button screenEnd;
        private System.Windows.Forms.Button totalEnd;
        private System.Windows.Forms.Button screenStart;
        private System.Windows.Forms.Button totalStart;
        private System.Windows.Forms.RadioButton waveCheck;
        /// <summary>
        /// Record count box. Its validation clamps the count and moves the end record to match.
        /// </summary>
        private PowerView2.NumberTextBox timeRecords;
        /// <summary>
        /// Shows the inclusive record count of the screen range. SetDates hides it when there is no
        /// screen range.
        /// </summary>
        private System.Windows.Forms.Label screenRecords;
        private System.Windows.Forms.Label totalRecords;
        private System.Windows.Forms.GroupBox graphGroup;
        private System.Windows.Forms.CheckBox tableCheck;
        private System.Windows.Forms.CheckBox customCheck;
        private System.Windows.Forms.CheckBox graphCheck;
        /// <summary>
        /// Filled from the tab names in Init, with the first name selected.
        /// </summary>
        private System.Windows.Forms.ComboBox graphCombo;
        /// <summary>
        /// Record boxes are one-based. Their validating handlers clamp them to the loaded record
        /// count.
        /// </summary>
        private PowerView2.NumberTextBox recordEnd;
        private PowerView2.NumberTextBox recordStart;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label16;
        /// <summary>
        /// Hidden in report mode. Its radio buttons decide what GetSelectedDelimiter returns.
        /// </summary>
        private System.Windows.Forms.GroupBox DelimitersGroupBox;
        private System.Windows.Forms.RadioButton CommaRadioButton;
        private System.Windows.Forms.RadioButton SemicolonRadioButton;
        private System.Windows.Forms.RadioButton TabRadioButton;
        private System.Windows.Forms.RadioButton IEC61000Check;
        private System.Windows.Forms.Panel groupPanel;
        private System.Windows.Forms.TableLayoutPanel MainTableLayoutPanel;
        /// <summary>
        /// Sample boxes are one-based and clamped to 1 to samples per record. GetSRSS and GetFRFS
        /// return them zero-based.
        /// </summary>
        private PowerView2.NumberTextBox sampleEnd;
        private System.Windows.Forms.Label sampleEndLabel;
        private System.Windows.Forms.Label label4;
        private PowerView2.NumberTextBox sampleStart;
        private System.Windows.Forms.Label sampleStartLabel;
        private System.Windows.Forms.Panel MainPanel;
        /// <summary>
        /// Masked time boxes. Their Value is written when records are snapped, and their Text is
        /// parsed by GetStart and GetEnd.
        /// </summary>
        private PowerView2.Controls.TextBoxes.DateTimeTextBox timeEnd;
        private PowerView2.Controls.TextBoxes.DateTimeTextBox timeStart;
        private System.Windows.Forms.RadioButton instantCheck;
        private System.Windows.Forms.RadioButton calcCheck;
        #endregion
    }
}
