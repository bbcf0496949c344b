/*
 * Lets the user pick channels, under/over thresholds, a duration range and a time window for one
 * calculated-event quantity, then shows the resulting events in a grid. One of the SetFor methods
 * must run first: it stores the file and quantity and fills the checkboxes, thresholds, range list
 * and time span. UpdateButton_Click packs those choices into UpdateCalculatedEventsEventArgs and
 * raises Update. If a handler sets Continuing, the controls lock until SetEventRecords delivers
 * the results and unlocks them. Arguments and EventRecords hold the last calculation, which
 * GetSettings/SetSettings save and restore. Renew rescales thresholds when the file's PT/CT ratios
 * have changed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

using PQProFramework;
using PQProFramework.Data;
using PQProFramework.Data.Info;
using PQProFramework.Extensions;

using PowerView2.Events.Arguments;
using PowerView2.Events.Handlers;
using PowerView2.Forms;
using PowerView2.Helpers;
using PowerView2.Records.EventRecords;
using PowerView2.Settings;

namespace PowerView2.Controls
{
    public partial class CalculatedEventsQuantityContent : UserControl, ICalculatedEventsQuantityContent
    {
        #region Fields

        /// <summary>
        /// Number of channel checkboxes and threshold-table columns; the loops over enable arrays
        /// and labels rely on exactly four entries.
        /// </summary>
        private const int ChannelLimit = 4;
        /// <summary>
        /// Used for the start and finish labels under the time-range button.
        /// </summary>
        private const string DateTimeFormat = "yyyy/MM/dd HH:mm:ss.fff";

        /// <summary>
        /// Set by every SetFor method; SetEventRecords, Renew and SetSettings read it, so they need
        /// one of those methods to have run first.
        /// </summary>
        private FileBase File;
        private QUANTITY _Quantity;
        /// <summary>
        /// PT/CT ratios that the shown thresholds were last scaled with; Renew compares them with
        /// the file's current ratios and then stores the new ones.
        /// </summary>
        private double TrackedPTRatio;
        private double TrackedPT4Ratio;
        /// <summary>
        /// Set only by the Watt/VA/VAR setup methods; the CH4 fields below are set only by the CH4
        /// power setup methods.
        /// </summary>
        private double TrackedCTRatio;
        private double TrackedCT4Ratio;
        /// <summary>
        /// Created once per control and reused, so the selected time window and the event handlers
        /// hooked in Initialize persist across calculations.
        /// </summary>
        private RegularXAxisForm TimeRangeForm = new RegularXAxisForm();
        private AdvancedForm MainAdvancedForm = new AdvancedForm();
        /// <summary>
        /// Record times of the whole file as day offsets; SetArguments and TimeRangeButton_Click
        /// pass it back to TimeRangeForm when restoring a span.
        /// </summary>
        private double[] TotalXData;
        /// <summary>
        /// Copied from TimeRangeForm by UpdateTimestampTrackers and sent with each update request.
        /// </summary>
        private double SelectedStartTime;
        private double SelectedEndTime;
        private int SelectedStartRecord;
        private int SelectedNumberOfRecords;

        /// <summary>
        /// Progress values written by ReportProgress under ProgressLock.
        /// </summary>
        private int StepCount;
        private int StepAmount;
        private string Message;
        private object ProgressLock = new object();

        /// <summary>
        /// Arguments of the current or last calculation; null after Reset. SetThresholds reads its
        /// Thresholds, so it must be set before SetEventRecords runs.
        /// </summary>
        private UpdateCalculatedEventsEventArgs Arguments;

        /// <summary>
        /// Never null: Reset replaces it with an empty array, and the row handlers compare the
        /// grid's row count against its length.
        /// </summary>
        private CalculatedEventRecord[] EventRecords;

        #endregion

        #region Constructors

        public CalculatedEventsQuantityContent()
        {
            // The designer controls must exist before Initialize touches them.
            InitializeComponent();
            Initialize();
        }

        #endregion

        #region Events

        /// <summary>
        /// Raised with the quantity and row count once the grid holds as many rows as there are
        /// event records.
        /// </summary>
        public event CalculatedEventsChangedEventHandler Changed;

        /// <summary>
        /// Raised by the Update button; a handler sets Continuing on the arguments to start the
        /// calculation.
        /// </summary>
        public event UpdateCalculatedEventsEventHandler Update;

        /// <summary>
        /// Raised when a cell in the Number column is clicked, with the matching event record.
        /// </summary>
        public event DisplayCalculatedEventEventHandler Display;

        #endregion

        #region Properties

        /// <summary>
        /// Set only through the SetFor methods.
        /// </summary>
        public QUANTITY Quantity
        {
            get { return _Quantity; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Wires the advanced-form commands to the grid handlers, lays out the controls and calls
        /// the threshold CheckedChanged handlers once so the text boxes start enabled or disabled
        /// to match their checkboxes, since no event fires for the initial state. Reset then leaves
        /// the control empty and unlocked.
        /// </summary>
        private void Initialize()
        {
            MainAdvancedForm.CheckAll += MainAdvancedForm_CheckAll;
            MainAdvancedForm.UncheckAll += MainAdvancedForm_UncheckAll;
            MainAdvancedForm.UncheckDuplicate += MainAdvancedForm_UncheckDuplicate;
            MainAdvancedForm.ShowUnchecked += MainAdvancedForm_ShowUnchecked;
            MainAdvancedForm.HideUnchecked += MainAdvancedForm_HideUnchecked;
            RepositionControls();
            UnderThresholdCheckBox_CheckedChanged(UnderThresholdCheckBox, EventArgs.Empty);
            OverThresholdCheckBox_CheckedChanged(OverThresholdCheckBox, EventArgs.Empty);
            Reset();
        }

        /// <summary>
        /// Stacks the Advanced button to the right of the grid and the setup box, button panel and
        /// progress label below it, each spaced by the two neighbouring margins. With the grid at
        /// (10,130), width 350 and 3-pixel margins, the button lands at x = 10 + 350 + 3 + 3 = 366,
        /// and the setup box at y = 130 + 23 + 3 + 3 = 159.
        /// </summary>
        private void RepositionControls()
        {
            AdvancedButton.Location = new Point(MainDataGridView.Right + MainDataGridView.Margin.Right + AdvancedButton.Margin.Left, MainDataGridView.Top);
            SetupGroupBox.Location = new Point(AdvancedButton.Left, AdvancedButton.Bottom + AdvancedButton.Margin.Bottom + SetupGroupBox.Margin.Top);
            ButtonPanel.Location = new Point(SetupGroupBox.Left, SetupGroupBox.Bottom + SetupGroupBox.Margin.Bottom + ButtonPanel.Margin.Top);
            ButtonPanel.Width = SetupGroupBox.Width;
            ProgressMessageLabel.Location = new Point(ButtonPanel.Left, ButtonPanel.Bottom + ButtonPanel.Margin.Bottom + ProgressMessageLabel.Margin.Top);
            ProgressMessageLabel.Width = ButtonPanel.Width;
        }

        /// <summary>
        /// Fits the grid to its content and then moves everything to its right, so it must run
        /// after the rows are filled.
        /// </summary>
        private void ResizeDataGridView()
        {
            int dataGridViewWidth = 0;

            // Auto-size the columns of the DataGridView.
            MainDataGridView.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);

            // Calculate the width required to display all of the columns.
            foreach (DataGridViewColumn column in MainDataGridView.Columns)
            {
                dataGridViewWidth += column.Width;
            }

            // Resize the DataGridView accordingly.
            MainDataGridView.Width = dataGridViewWidth + SystemInformation.VerticalScrollBarWidth;
            MainCalculatedEventsThresholdTable.Width = MainDataGridView.Width;

            // Reposition the controls around the DataGridView.
            RepositionControls();
        }

        /// <summary>
        /// Locks the inputs while a calculation runs; Cancel is always the opposite of the other
        /// controls.
        /// </summary>
        private void SetControlsEnabled(bool IsEnabled)
        {
            MainCalculatedEventsThresholdTable.Enabled = IsEnabled;
            MainDataGridView.Enabled = IsEnabled;
            SetupGroupBox.Enabled = IsEnabled;
            UpdateButton.Enabled = IsEnabled;
            CancelButton.Enabled = !IsEnabled;
        }

        /// <summary>
        /// Counts hidden rows too, so the button stays enabled while rows are hidden by
        /// HideUnchecked.
        /// </summary>
        private void SetAdvancedEnabled()
        {
            AdvancedButton.Enabled = (MainDataGridView.Rows.Count > 0);
        }

        /// <summary>
        /// Refreshes the cached start/end times and record range and the two date labels from
        /// TimeRangeForm; called after any change to its span.
        /// </summary>
        private void UpdateTimestampTrackers()
        {
            SelectedStartTime = TimeRangeForm.GetStart(false);
            SelectedEndTime = TimeRangeForm.GetEnd(false);
            SelectedStartRecord = TimeRangeForm.GetStartRecord();
            SelectedNumberOfRecords = TimeRangeForm.GetNumRecord();
            StartTimeLabel.Text = TimeRangeForm.GetStartDate().ToString(DateTimeFormat);
            FinishTimeLabel.Text = TimeRangeForm.GetEndDate().ToString(DateTimeFormat);
        }

        /// <summary>
        /// TheEnables needs at least four entries. A disabled channel is also unchecked and hidden,
        /// so UpdateButton_Click never collects it. The text is reset to CH4 first so a later
        /// non-total quantity does not keep the CHT label.
        /// </summary>
        private void SetupCHCheckboxes(bool[] TheEnables, bool _4IsTotal)
        {
            CheckBox[] ctrl_CheckBoxes = { CH1CheckBox, CH2CheckBox, CH3CheckBox, CH4CheckBox };
            for (int i = 0; i < ctrl_CheckBoxes.Length; i++)
            {
                bool en = TheEnables[i];
                CheckBox ctrl = ctrl_CheckBoxes[i];
                ctrl.Checked = en;
                ctrl.Enabled = en;
                ctrl.Visible = en;
            }
            CH4CheckBox.Text = "CH4";
            if (_4IsTotal == true) { CH4CheckBox.Text = "CHT"; }
        }

        /// <summary>
        /// Checks both threshold boxes, which through their CheckedChanged handlers enables both
        /// text boxes, and starts both thresholds at zero in the given unit.
        /// </summary>
        private void SetupThresholds(string TheUnit)
        {
            double zero = 0.0;

            UnderThresholdCheckBox.Checked = true;
            UnderThresholdNumberTextBox.Text = zero.ToString();
            UnderThresholdUnitLabel.Text = TheUnit;

            OverThresholdCheckBox.Checked = true;
            OverThresholdNumberTextBox.Text = zero.ToString();
            OverThresholdUnitLabel.Text = TheUnit;
        }

        /// <summary>
        /// Fills the range list with 2 to 50 record intervals. At intervals of 60 s or more the
        /// entries are shown in minutes, and below 1 s with one decimal. For example, a 0.5 s
        /// interval gives 1.0, 1.5, up to 25.0 seconds, and a 60 s interval gives 2 to 50 minutes.
        /// The divider is stored in the Tag so UpdateButton_Click can turn an entry back into
        /// seconds.
        /// </summary>
        private void SetupRange(FileBase TheFile)
        {
            int start = 2;
            int finish = 50;

            double interval = TheFile.GetInterval();
            double divider;
            string format;

            List<RangeEntry> rangeEntries = new List<RangeEntry>();

            divider = 1.0;
            if (interval >= 60.0)
            {
                divider = 60.0;
            }

            format = "0";
            if (interval < 1.0)
            {
                format = "0.0";
            }

            for (int i = start; i <= finish; i++)
            {
                rangeEntries.Add(new RangeEntry(((interval * i) / divider), format));
            }

            RangeLabel.Text = "Seconds:";
            if (interval >= 60.0)
            {
                RangeLabel.Text = "Minutes:";
            }
            RangeComboBox.Tag = divider;
            RangeComboBox.Items.Clear();
            RangeComboBox.Items.AddRange(rangeEntries.ToArray());
            // Preselects the shortest range; UpdateButton_Click casts SelectedItem and Tag, so
            // both must be set before the button is used.
            RangeComboBox.SelectedIndex = 0;
        }

        /// <summary>
        /// Gives TimeRangeForm the file's full time span and selects all of it. The file must hold
        /// at least one record, since First/Last and the last-index lookup need one.
        /// </summary>
        private void SetupTimestamps(FileBase TheFile)
        {
            int firstIndex = 0;
            int lastIndex = (TheFile.GetNumRecord() - 1);
            double[] times = TheFile.GetRecordTimesAsDaysOffsets();
            double interval = TheFile.GetInterval();
            double firstTime = TheFile.GetRecordTime(firstIndex).Time.ToDaysOffset();
            double lastTime = TheFile.GetRecordTime(lastIndex).Time.ToDaysOffset();

            TotalXData = times;
            TimeRangeForm.SetOriginal(times.First(), times.Last(), true, interval);
            TimeRangeForm.SetTimeSpan(firstTime, lastTime, TotalXData);
            UpdateTimestampTrackers();
        }

        /// <summary>
        /// Reset runs first because it clears Arguments; the new arguments are stored afterwards so
        /// SetEventRecords can build the threshold table from them. Disabling the controls also
        /// enables Cancel.
        /// </summary>
        private void StartCalculate(UpdateCalculatedEventsEventArgs ue)
        {
            Reset();
            Arguments = ue;
            ProgressMessageLabel.Text = string.Empty;
            ProgressMessageLabel.Visible = true;
            SetControlsEnabled(false);
        }

        /// <summary>
        /// Undoes StartCalculate and shows the threshold table that Reset hid.
        /// </summary>
        private void FinishCalculate()
        {
            MainCalculatedEventsThresholdTable.Visible = true;
            ProgressMessageLabel.Visible = false;
            UpdateTimer.Enabled = false;
            SetControlsEnabled(true);
        }

        /// <summary>
        /// Builds the three rows of the threshold table from Arguments: a name per column, the over
        /// threshold with its unit, and the under threshold with its unit. Thresholds[0] is the
        /// under value and [1] the over value, as packed by UpdateButton_Click. Some quantities
        /// rename a column: unbalance and CH4 power rename the first, and total power renames the
        /// last to CHT. Any quantity not in the switch throws.
        /// </summary>
        private void SetThresholds()
        {
            double[] th = Arguments.Thresholds;

            string[] labels = new string[ChannelLimit];
            string[] tlabels = new string[ChannelLimit];
            string[] blabels = new string[ChannelLimit];

            for (int i = 0; i < labels.Length; i++)
            {
                int chn = i + 1;
                string underUnit = UnderThresholdUnitLabel.Text;
                double underThreshold = th[0];
                string overUnit = OverThresholdUnitLabel.Text;
                double overThreshold = th[1];

                labels[i] = "CH" + chn;
                tlabels[i] = overThreshold + " " + overUnit;
                blabels[i] = underThreshold + " " + underUnit;
            }

            switch (_Quantity)
            {
                case QUANTITY.UNBAL_I:
                case QUANTITY.UNBAL_V:
                    labels[0] = "Unbalance";
                    break;

                case QUANTITY.WATTS:
                case QUANTITY.VA:
                case QUANTITY.VAR:
                    labels[labels.Length - 1] = "CHT";
                    break;

                case QUANTITY.WATTS_CH4:
                case QUANTITY.VA_CH4:
                case QUANTITY.VAR_CH4:
                    labels[0] = "CH4";
                    break;

                case QUANTITY.THDV:
                case QUANTITY.THDI:
                    break;

                default:
                    throw new NotSupportedException(string.Format("The quantity '{0}' is not supported.", _Quantity));
            }

            MainCalculatedEventsThresholdTable.SetLabels(labels);
            MainCalculatedEventsThresholdTable.SetTLabels(tlabels);
            MainCalculatedEventsThresholdTable.SetBLabels(blabels);
        }

        /// <summary>
        /// Restores the inputs from saved arguments; the quantity must already match the one set by
        /// a SetFor method, or it throws. Single-channel quantities leave the hidden checkboxes
        /// alone.
        /// </summary>
        private void SetArguments(UpdateCalculatedEventsEventArgs TheArguments)
        {
            HashSet<int> chs = new HashSet<int>(TheArguments.Channels);
            double[] th = TheArguments.Thresholds;

            if (TheArguments.Quantity != _Quantity)
            {
                throw new ArgumentException("The quantity must match.");
            }

            Arguments = TheArguments;

            switch (_Quantity)
            {
                case QUANTITY.WATTS_CH4:
                case QUANTITY.VA_CH4:
                case QUANTITY.VAR_CH4:
                case QUANTITY.UNBAL_I:
                case QUANTITY.UNBAL_V:
                    break;

                case QUANTITY.THDV:
                case QUANTITY.THDI:
                case QUANTITY.WATTS:
                case QUANTITY.VA:
                case QUANTITY.VAR:
                case QUANTITY.POWER_FACTOR:
                case QUANTITY.PF_CH4:
                default:
                    CH1CheckBox.Checked = chs.Contains(1);
                    CH2CheckBox.Checked = chs.Contains(2);
                    CH3CheckBox.Checked = chs.Contains(3);
                    CH4CheckBox.Checked = chs.Contains(4);
                    break;
            }

            UnderThresholdNumberTextBox.Text = th[0].ToString();
            OverThresholdNumberTextBox.Text = th[1].ToString();
            UnderThresholdCheckBox.Checked = TheArguments.Unders;
            OverThresholdCheckBox.Checked = TheArguments.Overs;
            // The selection matches an existing list entry because RangeEntry.Equals compares only
            // Value. For example, a saved Range of 120 with Divider 60 selects the entry 2.
            RangeComboBox.SelectedItem = new RangeEntry(TheArguments.Range / TheArguments.Divider, string.Empty);
            // TotalXData comes from SetupTimestamps, so a SetFor method must have run for this
            // file.
            TimeRangeForm.SetTimeSpan(TheArguments.StartTime, TheArguments.EndTime, TotalXData);
            UpdateTimestampTrackers();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            // Stretches the grid to the bottom, leaving a bottom gap equal to its left offset; for
            // example, height 492 with top 130 and left 10 gives 352.
            MainDataGridView.Height = (Height - MainDataGridView.Top - MainDataGridView.Left);

            base.OnSizeChanged(e);
        }

        protected virtual void OnChanged(CalculatedEventsChangedEventArgs e)
        {
            if (Changed != null)
            {
                Changed(this, e);
            }
        }

        protected virtual void OnUpdate(UpdateCalculatedEventsEventArgs e)
        {
            if (Update != null)
            {
                Update(this, e);
            }
        }

        protected virtual void OnDisplay(DisplayCalculatedEventEventArgs e)
        {
            if (Display != null)
            {
                Display(this, e);
            }
        }

        /// <summary>
        /// Empties EventRecords before clearing the rows, so the row handlers compare against zero
        /// records. It also hides the threshold table and progress text and unlocks the controls.
        /// </summary>
        public void Reset()
        {
            Arguments = null;
            EventRecords = (new CalculatedEventRecord[0]);
            MainCalculatedEventsThresholdTable.Visible = false;
            MainDataGridView.Rows.Clear();
            ProgressMessageLabel.Visible = false;
            UpdateTimer.Enabled = false;
            SetControlsEnabled(true);
            SetAdvancedEnabled();
        }

        /// <summary>
        /// Returns the names, over-threshold and under-threshold rows in that order.
        /// </summary>
        public string[][] GetThresholdTable()
        {
            CalculatedEventsThresholdTable table = MainCalculatedEventsThresholdTable;
            return new string[][] { table.GetLabels(), table.GetTLabels(), table.GetBLabels() };
        }

        /// <summary>
        /// Array.Find returns null when no record has that number.
        /// </summary>
        public CalculatedEventRecord GetEventRecord(int TheNumber)
        {
            return Array.Find(EventRecords, (CalculatedEventRecord ER) => (ER.Number == TheNumber));
        }

        public CalculatedEventRecord[] GetEventRecords()
        {
            // Array.Clone copies only the array, so callers can reorder it but share the record
            // objects.
            return ((CalculatedEventRecord[])(EventRecords.Clone()));
        }

        /// <summary>
        /// Collects the numbers of rows whose Export box is checked, hidden rows included, and
        /// returns the matching records in EventRecords order, not grid order. The Number and
        /// Export cells must hold an int and a bool, as SetEventRecords adds them.
        /// </summary>
        public CalculatedEventRecord[] GetSelectedEventRecords()
        {
            HashSet<int> SelectedEventNumbers = new HashSet<int>();

            foreach (DataGridViewRow row in MainDataGridView.Rows)
            {
                DataGridViewCell cell_number = row.Cells[NumberColumn.Name];
                DataGridViewCell cell_select = row.Cells[ExportColumn.Name];
                int number = (int)cell_number.Value;
                bool selected = (bool)cell_select.Value;

                if (selected == true)
                {
                    SelectedEventNumbers.Add(number);
                }
            }

            return (GetEventRecords().Where(Event => (SelectedEventNumbers.Contains(Event.Number)))).ToArray();
        }

        /// <summary>
        /// Enables one checkbox per voltage channel up to four; for example, 3 voltage channels
        /// enable CH1 to CH3.
        /// </summary>
        public void SetForTHDV(FileBase TheFile)
        {
            int y = TheFile.GetNumVChan();
            bool[] enables = new bool[ChannelLimit];

            for (int i = 0; i < enables.Length; i++)
            {
                enables[i] = (i + 1) <= y;
            }

            File = TheFile;
            _Quantity = QUANTITY.THDV;

            SetupCHCheckboxes(enables, false);
            SetupThresholds("%");
            SetupRange(TheFile);
            SetupTimestamps(TheFile);
        }

        /// <summary>
        /// Same as SetForTHDV but counts current channels.
        /// </summary>
        public void SetForTHDI(FileBase TheFile)
        {
            int y = TheFile.GetNumIChan();
            bool[] enables = new bool[ChannelLimit];

            for (int i = 0; i < enables.Length; i++)
            {
                enables[i] = (i + 1) <= y;
            }

            File = TheFile;
            _Quantity = QUANTITY.THDI;

            SetupCHCheckboxes(enables, false);
            SetupThresholds("%");
            SetupRange(TheFile);
            SetupTimestamps(TheFile);
        }

        /// <summary>
        /// Set-up for total watts: the CH4 box is always enabled and labelled CHT, and the current
        /// PT/CT ratios are stored so Renew can rescale the thresholds later.
        /// </summary>
        public void SetForWatt(FileBase TheFile)
        {
            PrecisionTable table = TheFile.GetPrecisionTable();
            double ptratio = TheFile.GetPTRatio();
            double ctratio = TheFile.GetCTRatio();
            ConnectionType ct = TheFile.HeadersInfoBase.ConnectionType;
            int x = TheFile.GetNumVChan();
            int y = TheFile.GetNumIChan();
            // Single-phase two-wire (1P2W) wiring leaves CH1 to CH3 off. Otherwise the count is one more than the current
            // channels, capped at four, so 3 current channels gives 4 and enables CH1 to CH3.
            int chans = ((ct == ConnectionType._1P2W) ? 1 : Math.Min(y + 1, ChannelLimit));
            // Worked example beyond the existing comment: 2 current channels give chans = 3,
            // enabling CH1 and CH2; index 3 is then forced on for the total.
            bool[] enables = new bool[ChannelLimit];

            for (int i = 0; i < enables.Length; i++)
            {
                enables[i] = ((i + 1) < chans);
            }
            enables[3] = true;

            File = TheFile;
            _Quantity = QUANTITY.WATTS;
            TrackedPTRatio = ptratio;
            TrackedCTRatio = ctratio;

            SetupCHCheckboxes(enables, true);
            SetupThresholds(table.GetUnit("kW"));
            SetupRange(TheFile);
            SetupTimestamps(TheFile);
        }

        /// <summary>
        /// Same scheme as SetForWatt, with the threshold unit looked up for kVA.
        /// </summary>
        public void SetForVA(FileBase TheFile)
        {
            PrecisionTable table = TheFile.GetPrecisionTable();
            double ptratio = TheFile.GetPTRatio();
            double ctratio = TheFile.GetCTRatio();
            ConnectionType ct = TheFile.HeadersInfoBase.ConnectionType;
            int x = TheFile.GetNumVChan();
            int y = TheFile.GetNumIChan();
            int chans = ((ct == ConnectionType._1P2W) ? 1 : Math.Min(y + 1, ChannelLimit));
            bool[] enables = new bool[ChannelLimit];

            for (int i = 0; i < enables.Length; i++)
            {
                enables[i] = ((i + 1) < chans);
            }
            enables[3] = true;

            File = TheFile;
            _Quantity = QUANTITY.VA;
            TrackedPTRatio = ptratio;
            TrackedCTRatio = ctratio;

            SetupCHCheckboxes(enables, true);
            SetupThresholds(table.GetUnit("kVA"));
            SetupRange(TheFile);
            SetupTimestamps(TheFile);
        }

        /// <summary>
        /// Same scheme as SetForWatt, with the threshold unit looked up for kVar.
        /// </summary>
        public void SetForVAR(FileBase TheFile)
        {
            PrecisionTable table = TheFile.GetPrecisionTable();
            double ptratio = TheFile.GetPTRatio();
            double ctratio = TheFile.GetCTRatio();
            ConnectionType ct = TheFile.HeadersInfoBase.ConnectionType;
            int x = TheFile.GetNumVChan();
            int y = TheFile.GetNumIChan();
            int chans = ((ct == ConnectionType._1P2W) ? 1 : Math.Min(y + 1, ChannelLimit));
            bool[] enables = new bool[ChannelLimit];

            for (int i = 0; i < enables.Length; i++)
            {
                enables[i] = ((i + 1) < chans);
            }
            enables[3] = true;

            File = TheFile;
            _Quantity = QUANTITY.VAR;
            TrackedPTRatio = ptratio;
            TrackedCTRatio = ctratio;

            SetupCHCheckboxes(enables, true);
            SetupThresholds(table.GetUnit("kVar"));
            SetupRange(TheFile);
            SetupTimestamps(TheFile);
        }

        /// <summary>
        /// Single-channel CH4 power: every checkbox is hidden, UpdateButton_Click always sends
        /// channel 4, and the CH4 PT/CT ratios are tracked for Renew.
        /// </summary>
        public void SetForCH4Watt(FileBase TheFile)
        {
            PrecisionTable table = TheFile.GetPrecisionTable();
            bool[] enables = new bool[ChannelLimit];

            for (int i = 0; i < enables.Length; i++)
            {
                enables[i] = false;
            }

            File = TheFile;
            _Quantity = QUANTITY.WATTS_CH4;
            TrackedPT4Ratio = TheFile.GetPT4Ratio();
            TrackedCT4Ratio = TheFile.GetCT4Ratio();

            SetupCHCheckboxes(enables, false);
            SetupThresholds(table.GetUnit4("kW"));
            SetupRange(TheFile);
            SetupTimestamps(TheFile);
            MainCalculatedEventsThresholdTable.SetForSingle();
        }

        /// <summary>
        /// Same as SetForCH4Watt with the kVA unit.
        /// </summary>
        public void SetForCH4VA(FileBase TheFile)
        {
            PrecisionTable table = TheFile.GetPrecisionTable();
            bool[] enables = new bool[ChannelLimit];

            for (int i = 0; i < enables.Length; i++)
            {
                enables[i] = false;
            }

            File = TheFile;
            _Quantity = QUANTITY.VA_CH4;
            TrackedPT4Ratio = TheFile.GetPT4Ratio();
            TrackedCT4Ratio = TheFile.GetCT4Ratio();

            SetupCHCheckboxes(enables, false);
            SetupThresholds(table.GetUnit4("kVA"));
            SetupRange(TheFile);
            SetupTimestamps(TheFile);
            MainCalculatedEventsThresholdTable.SetForSingle();
        }

        /// <summary>
        /// Same as SetForCH4Watt with the kVar unit.
        /// </summary>
        public void SetForCH4VAR(FileBase TheFile)
        {
            PrecisionTable table = TheFile.GetPrecisionTable();
            bool[] enables = new bool[ChannelLimit];

            for (int i = 0; i < enables.Length; i++)
            {
                enables[i] = false;
            }

            File = TheFile;
            _Quantity = QUANTITY.VAR_CH4;
            TrackedPT4Ratio = TheFile.GetPT4Ratio();
            TrackedCT4Ratio = TheFile.GetCT4Ratio();

            SetupCHCheckboxes(enables, false);
            SetupThresholds(table.GetUnit4("kVar"));
            SetupRange(TheFile);
            SetupTimestamps(TheFile);
            MainCalculatedEventsThresholdTable.SetForSingle();
        }

        /// <summary>
        /// Voltage unbalance: every checkbox is hidden and UpdateButton_Click always sends channel
        /// 1.
        /// </summary>
        public void SetForVUB(FileBase TheFile)
        {
            bool[] enables = new bool[ChannelLimit];

            for (int i = 0; i < enables.Length; i++)
            {
                enables[i] = false;
            }

            File = TheFile;
            _Quantity = QUANTITY.UNBAL_V;

            SetupCHCheckboxes(enables, false);
            SetupThresholds("%");
            SetupRange(TheFile);
            SetupTimestamps(TheFile);
            MainCalculatedEventsThresholdTable.SetForSingle();
        }

        /// <summary>
        /// Current unbalance, set up like SetForVUB.
        /// </summary>
        public void SetForIUB(FileBase TheFile)
        {
            bool[] enables = new bool[ChannelLimit];

            for (int i = 0; i < enables.Length; i++)
            {
                enables[i] = false;
            }

            File = TheFile;
            _Quantity = QUANTITY.UNBAL_I;

            SetupCHCheckboxes(enables, false);
            SetupThresholds("%");
            SetupRange(TheFile);
            SetupTimestamps(TheFile);
            MainCalculatedEventsThresholdTable.SetForSingle();
        }

        /// <summary>
        /// Ends the calculation state and shows the given records. File must be set, and Arguments
        /// must be non-null for SetThresholds. Each row gets the number as an int, the formatted
        /// start, duration, flag and magnitude, and an Export box that starts checked. The grid is
        /// then sorted by number and resized to fit. Adding the rows triggers Changed through
        /// MainDataGridView_RowsAdded once the row count reaches the record count.
        /// </summary>
        public void SetEventRecords(CalculatedEventRecord[] TheEventRecords)
        {
            bool hasGPSTimestamps = File.HasGPSTimeStamps;
            FinishCalculate();
            EventRecords = TheEventRecords;
            SetThresholds();
            MainDataGridView.Rows.Clear();
            foreach (CalculatedEventRecord eventRecord in EventRecords)
            {
                MainDataGridView.Rows.Add(
                    eventRecord.Number,
                    eventRecord.TriggerTime.ToString(CalculatedEventRecord.GetTimeFormat(hasGPSTimestamps)),
                    eventRecord.GetFormattedDuration(),
                    eventRecord.Flag,
                    eventRecord.GetFormattedMagnitude(),
                    true
                    );
            }
            MainDataGridView.Sort(NumberColumn, ListSortDirection.Ascending);
            ResizeDataGridView();
        }

        /// <summary>
        /// Only stores the values; the lock keeps the count, amount and message consistent with
        /// each other for any reader that takes the same lock.
        /// </summary>
        public void ReportProgress(int TheStepCount, int TheStepAmount, string TheMessage)
        {
            lock (ProgressLock)
            {
                StepCount = TheStepCount;
                StepAmount = TheStepAmount;
                Message = TheMessage;
            }
        }

        /// <summary>
        /// Rescales the thresholds when the file's PT/CT ratios differ from the tracked ones. It
        /// converts both the text boxes and, if a calculation exists, the stored Arguments, then
        /// redraws the results so the threshold table shows the new values. The tracked ratios are
        /// updated last, so calling it again without a ratio change leaves the thresholds
        /// unchanged. Quantities other than the six power kinds are untouched.
        /// </summary>
        public void Renew()
        {
            PrecisionTable table = File.GetPrecisionTable();
            double ptratio = File.GetPTRatio();
            double pt4ratio = File.GetPT4Ratio();
            double ctratio = File.GetCTRatio();
            double ct4ratio = File.GetCT4Ratio();

            double[] results = new double[2];
            string underUnit = UnderThresholdUnitLabel.Text;
            double underThreshold = UnderThresholdNumberTextBox.getDouble();
            string overUnit = OverThresholdUnitLabel.Text;
            double overThreshold = OverThresholdNumberTextBox.getDouble();

            string tbUnderUnit = UnderThresholdUnitLabel.Text;
            double tbUnderThreshold;
            string tbOverUnit = OverThresholdUnitLabel.Text;
            double tbOverThreshold;

            if ((_Quantity == QUANTITY.WATTS) || (_Quantity == QUANTITY.VA) || (_Quantity == QUANTITY.VAR))
            {
                FixForPower(table, TrackedPTRatio, TrackedCTRatio, ptratio, ctratio, ref underUnit, ref underThreshold);
                FixForPower(table, TrackedPTRatio, TrackedCTRatio, ptratio, ctratio, ref overUnit, ref overThreshold);
                UnderThresholdUnitLabel.Text = underUnit;
                UnderThresholdNumberTextBox.Text = underThreshold.ToString();
                OverThresholdUnitLabel.Text = overUnit;
                OverThresholdNumberTextBox.Text = overThreshold.ToString();
                if (Arguments != null)
                {
                    UpdateCalculatedEventsEventArgs ue = Arguments;
                    tbUnderThreshold = ue.Thresholds[0];
                    tbOverThreshold = ue.Thresholds[1];
                    FixForPower(table, TrackedPTRatio, TrackedCTRatio, ptratio, ctratio, ref tbUnderUnit, ref tbUnderThreshold);
                    FixForPower(table, TrackedPTRatio, TrackedCTRatio, ptratio, ctratio, ref tbOverUnit, ref tbOverThreshold);
                    results[0] = tbUnderThreshold;
                    results[1] = tbOverThreshold;
                    Arguments = new UpdateCalculatedEventsEventArgs(ue, results);
                    SetEventRecords(EventRecords);
                }
                TrackedPTRatio = ptratio;
                TrackedCTRatio = ctratio;
            }
            if (_Quantity == QUANTITY.WATTS_CH4 || _Quantity == QUANTITY.VA_CH4 || _Quantity == QUANTITY.VAR_CH4)
            {
                FixForCH4Power(table, TrackedPT4Ratio, TrackedCT4Ratio, pt4ratio, ct4ratio, ref underUnit, ref underThreshold);
                FixForCH4Power(table, TrackedPT4Ratio, TrackedCT4Ratio, pt4ratio, ct4ratio, ref overUnit, ref overThreshold);
                UnderThresholdUnitLabel.Text = underUnit;
                UnderThresholdNumberTextBox.Text = underThreshold.ToString();
                OverThresholdUnitLabel.Text = overUnit;
                OverThresholdNumberTextBox.Text = overThreshold.ToString();
                if (Arguments != null)
                {
                    UpdateCalculatedEventsEventArgs ue = Arguments;
                    tbUnderThreshold = ue.Thresholds[0];
                    tbOverThreshold = ue.Thresholds[1];
                    FixForCH4Power(table, TrackedPT4Ratio, TrackedCT4Ratio, pt4ratio, ct4ratio, ref tbUnderUnit, ref tbUnderThreshold);
                    FixForCH4Power(table, TrackedPT4Ratio, TrackedCT4Ratio, pt4ratio, ct4ratio, ref tbOverUnit, ref tbOverThreshold);
                    results[0] = tbUnderThreshold;
                    results[1] = tbOverThreshold;
                    Arguments = new UpdateCalculatedEventsEventArgs(ue, results);
                    SetEventRecords(EventRecords);
                }
                TrackedPT4Ratio = pt4ratio;
                TrackedCT4Ratio = ct4ratio;
            }
        }

        /// <summary>
        /// Keeps only the events whose trigger time is within both bounds, inclusive, and narrows
        /// the saved time span to its overlap with the given window. Only the under-threshold unit
        /// is saved, as SetSettings applies it to both labels.
        /// </summary>
        public CalculatedEventsTabSettings.QuantitySettings GetSettings(DateTime TheStartTime, DateTime TheFinishTime)
        {
            CalculatedEventRecord[] f1ers = FilterEventRecords(EventRecords, TheStartTime, TheFinishTime);
            UpdateCalculatedEventsEventArgs f1as = (Arguments != null) ? FilterArguments(Arguments, TheStartTime, TheFinishTime) : null;
            SummarizedCalculatedEventRecord[] f2ers = Array.ConvertAll(f1ers, (CalculatedEventRecord ER) => (ER.CreateSummary()));
            return new CalculatedEventsTabSettings.QuantitySettings(UnderThresholdUnitLabel.Text, f1as, f2ers);
        }

        /// <summary>
        /// The order matters: the units are set first so Renew converts from them, and SetArguments
        /// sets Arguments before SetEventRecords needs it. Renew then rescales everything for the
        /// file's current ratios. A SetFor method with the same quantity must have run first.
        /// </summary>
        public void SetSettings(CalculatedEventsTabSettings.QuantitySettings TheQuantity)
        {
            UnderThresholdUnitLabel.Text = TheQuantity.ThresholdUnit;
            OverThresholdUnitLabel.Text = TheQuantity.ThresholdUnit;

            SetArguments(TheQuantity.Arguments);
            SetEventRecords(Array.ConvertAll(TheQuantity.EventRecords, (SummarizedCalculatedEventRecord ER) => ER.CreateDetailed(File)));
            Renew();
        }

        /// <summary>
        /// Converts a threshold to the file's base unit using the old ratios, then back with the
        /// new ones. For example, 10 kW with old PT and CT ratios of 1 gives 10 then 10000. With
        /// new ratios 2 and 100 that becomes 2,000,000, and 2000 if the new unit is again a kilo
        /// unit. A zero old ratio would divide by zero.
        /// </summary>
        private static void FixForPower(PrecisionTable TheTable, double TheOldPTRatio, double TheOldCTRatio, double TheNewPTRatio, double TheNewCTRatio, ref string TheUnit, ref double TheThreshold)
        {
            TheThreshold = TheThreshold / TheOldPTRatio / TheOldCTRatio;
            if (TheTable.isKilo(TheUnit)) TheThreshold = TheThreshold * 1000.0;
            TheUnit = TheTable.GetUnit(TheUnit);
            TheThreshold = TheThreshold * TheNewPTRatio * TheNewCTRatio;
            if (TheTable.isKilo(TheUnit)) TheThreshold = TheThreshold / 1000.0;
        }

        /// <summary>
        /// Same conversion as FixForPower, using the CH4 ratios and CH4 unit lookup.
        /// </summary>
        private static void FixForCH4Power(PrecisionTable TheTable, double TheOldPT4Ratio, double TheOldCT4Ratio, double TheNewPT4Ratio, double TheNewCT4Ratio, ref string TheUnit, ref double TheThreshold)
        {
            TheThreshold = TheThreshold / TheOldPT4Ratio / TheOldCT4Ratio;
            if (TheTable.isKilo(TheUnit)) TheThreshold = TheThreshold * 1000.0;
            TheUnit = TheTable.GetUnit4(TheUnit);
            TheThreshold = TheThreshold * TheNewPT4Ratio * TheNewCT4Ratio;
            if (TheTable.isKilo(TheUnit)) TheThreshold = TheThreshold / 1000.0;
        }

        private static CalculatedEventRecord[] FilterEventRecords(CalculatedEventRecord[] TheEventRecords, DateTime TheStartTime, DateTime TheFinishTime)
        {
            return (TheEventRecords.Where(EventRecord => ((TheStartTime <= EventRecord.TriggerTime) && (EventRecord.TriggerTime <= TheFinishTime)))).ToArray();
        }

        /// <summary>
        /// Keeps the later of the two starts and the earlier of the two ends, both as day offsets.
        /// </summary>
        private static UpdateCalculatedEventsEventArgs FilterArguments(UpdateCalculatedEventsEventArgs TheArguments, DateTime TheStartTime, DateTime TheFinishTime)
        {
            return (new UpdateCalculatedEventsEventArgs(TheArguments, Math.Max(TheArguments.StartTime, TheStartTime.ToDaysOffset()), Math.Min(TheArguments.EndTime, TheFinishTime.ToDaysOffset())));
        }

        #endregion

        #region Handling

        /// <summary>
        /// Header clicks (row -1) and row-header clicks (column -1) are ignored. The number cell's
        /// int is used to find the record, which is null if none matches.
        /// </summary>
        private void MainDataGridView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if ((e.RowIndex >= 0) && (e.ColumnIndex >= 0) && (MainDataGridView.Columns[e.ColumnIndex] == NumberColumn))
            {
                DataGridViewCell cell = MainDataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex];
                int EventNumber = ((int)(cell.Value));
                CalculatedEventRecord EventRecord = Array.Find(EventRecords, (CalculatedEventRecord ER) => (ER.Number == EventNumber));
                OnDisplay(new DisplayCalculatedEventEventArgs(EventRecord));
            }
        }

        /// <summary>
        /// Changed is raised only when the row count reaches the number of records, so filling the
        /// grid one row at a time raises it once, after the last row.
        /// </summary>
        private void MainDataGridView_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            int shownCount = MainDataGridView.Rows.Count;
            SetAdvancedEnabled();
            if (shownCount == EventRecords.Length)
            {
                OnChanged(new CalculatedEventsChangedEventArgs(Quantity, shownCount));
            }
        }

        /// <summary>
        /// Same check as on adding, so clearing after Reset, which empties EventRecords first,
        /// reports the zero count.
        /// </summary>
        private void MainDataGridView_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            int shownCount = MainDataGridView.Rows.Count;
            SetAdvancedEnabled();
            if (shownCount == EventRecords.Length)
            {
                OnChanged(new CalculatedEventsChangedEventArgs(Quantity, shownCount));
            }
        }

        private void AdvancedButton_Click(object sender, EventArgs e)
        {
            MainAdvancedForm.ShowDialog();
        }

        /// <summary>
        /// Also shows every row, undoing HideUnchecked.
        /// </summary>
        private void MainAdvancedForm_CheckAll(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in MainDataGridView.Rows)
            {
                row.Cells[ExportColumn.Name].Value = true;
                row.Visible = true;
            }
        }

        /// <summary>
        /// Leaves visibility alone; rows already hidden stay hidden.
        /// </summary>
        private void MainAdvancedForm_UncheckAll(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in MainDataGridView.Rows)
            {
                row.Cells[ExportColumn.Name].Value = false;
            }
        }

        /// <summary>
        /// Unchecks rows whose event is not among the unique records from CalculatedEventHelper. It
        /// never rechecks a row, so already unchecked duplicates stay unchecked.
        /// </summary>
        private void MainAdvancedForm_UncheckDuplicate(object sender, EventArgs e)
        {
            HashSet<int> UniqueEventNumbers = new HashSet<int>(PowerView2.Helpers.CalculatedEventHelper.GetUniqueEventRecords(EventRecords).Select(EventRecord => EventRecord.Number));
            foreach (DataGridViewRow row in MainDataGridView.Rows)
            {
                DataGridViewCell cell_number = row.Cells[NumberColumn.Name];
                DataGridViewCell cell_select = row.Cells[ExportColumn.Name];
                int number = (int)cell_number.Value;
                bool selected = (bool)cell_select.Value;

                if (selected == true)
                {
                    cell_select.Value = UniqueEventNumbers.Contains(number);
                }
            }
        }

        private void MainAdvancedForm_ShowUnchecked(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in MainDataGridView.Rows)
            {
                bool eventChecked = ((bool)(row.Cells[ExportColumn.Name].Value));
                if (eventChecked == false)
                {
                    row.Visible = true;
                }
            }
        }

        /// <summary>
        /// Rows remain in the grid and still count for SetAdvancedEnabled and the row handlers.
        /// </summary>
        private void MainAdvancedForm_HideUnchecked(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in MainDataGridView.Rows)
            {
                bool eventChecked = ((bool)(row.Cells[ExportColumn.Name].Value));
                if (eventChecked == false)
                {
                    row.Visible = false;
                }
            }
        }

        /// <summary>
        /// The number box and unit follow the checkbox, so a disabled threshold cannot be edited.
        /// </summary>
        private void UnderThresholdCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            UnderThresholdNumberTextBox.Enabled = UnderThresholdCheckBox.Checked;
            UnderThresholdUnitLabel.Enabled = UnderThresholdCheckBox.Checked;
        }

        private void OverThresholdCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            OverThresholdNumberTextBox.Enabled = OverThresholdCheckBox.Checked;
            OverThresholdUnitLabel.Enabled = OverThresholdCheckBox.Checked;
        }

        /// <summary>
        /// Reloads the last accepted span before showing the dialog, so a cancelled edit does not
        /// leak into the next opening; the trackers update only on OK.
        /// </summary>
        private void TimeRangeButton_Click(object sender, EventArgs e)
        {
            TimeRangeForm.SetTimeSpan(SelectedStartTime, SelectedEndTime, TotalXData);
            if (TimeRangeForm.ShowPopUpForm() == DialogResult.OK)
            {
                UpdateTimestampTrackers();
            }
        }

        private void UpdateButton_Click(object sender, EventArgs e)
        {
            // Get CH Checkboxes.
            CheckBox[] ctrl_CheckBoxes = { CH1CheckBox, CH2CheckBox, CH3CheckBox, CH4CheckBox };
            List<int> TheChannels = new List<int>();

            // Get Thresholds.
            double[] results = new double[2];
            double underThreshold = UnderThresholdNumberTextBox.getDouble();
            double overThreshold = OverThresholdNumberTextBox.getDouble();
            bool Under = UnderThresholdCheckBox.Checked;
            bool Over = OverThresholdCheckBox.Checked;

            // Get Divider.
            double divider = (double)RangeComboBox.Tag;
            RangeEntry range = (RangeEntry)RangeComboBox.SelectedItem;

            // Prepare UpdateEvent.

            switch (_Quantity)
            {
                // Unbalance is calculated as one channel, sent as channel 1.
                case QUANTITY.UNBAL_I:
                case QUANTITY.UNBAL_V:
                    TheChannels.Add(1);
                    break;

                case QUANTITY.WATTS_CH4:
                case QUANTITY.VA_CH4:
                case QUANTITY.VAR_CH4:
                    TheChannels.Add(4);
                    break;

                // Other quantities send the checked boxes as one-based channel numbers; for
                // example, CH1 and CH3 checked give {1, 3}. Hidden boxes are unchecked and so
                // excluded.
                default:
                    for (int chn = 0; chn < ChannelLimit; chn++)
                    {
                        if (ctrl_CheckBoxes[chn].Checked == true)
                        {
                            TheChannels.Add(chn + 1);
                        }
                    }
                    break;
            }

            results[0] = underThreshold;
            results[1] = overThreshold;
            // The range entry is turned back into seconds, for example 2 minutes × 60 = 120. The
            // divider travels along so SetArguments can find the entry again.
            UpdateCalculatedEventsEventArgs ue = new UpdateCalculatedEventsEventArgs(_Quantity, TheChannels.ToArray(), results, Under, Over, ((double)range.Value * divider), divider, SelectedStartTime, SelectedEndTime, SelectedStartRecord, SelectedNumberOfRecords);

            // Do Update.
            OnUpdate(ue);
            // The controls lock only if an Update handler set Continuing on these arguments.
            if (ue.Continuing)
            {
                StartCalculate(ue);
            }
        }

        /// <summary>
        /// One range list item: shown with its own number format, and equal to another entry
        /// whenever the numeric values are exactly equal, so selecting by value works regardless of
        /// format.
        /// </summary>
        private class RangeEntry
        {
            public double Value { get; private set; }
            public string Format { get; private set; }

            public RangeEntry(double TheValue, string TheFormat)
            {
                Value = TheValue;
                Format = TheFormat;
            }

            public override bool Equals(object obj)
            {
                RangeEntry TheRangeEntry = obj as RangeEntry;
                bool eq = false;
                if (TheRangeEntry != null)
                {
                    eq = (Value == TheRangeEntry.Value);
                }
                return eq;
            }

            /// <summary>
            /// Hashes the same field Equals compares, so equal entries hash alike.
            /// </summary>
            public override int GetHashCode()
            {
                return Value.GetHashCode();
            }

            public override string ToString()
            {
                return Value.ToString(Format);
            }
        }

        #endregion

    }
}
