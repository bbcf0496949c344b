/*
 * Lets a user set up power factor event detection for a loaded file (channels, lead and lag
 * thresholds, a window length and a time span), then shows the events the caller computes in a
 * grid whose rows can be marked for export. SetForPF or SetForCH4PF must run first: they store the
 * file and quantity and fill the checkboxes, range list and time span. The Update button builds an
 * UpdateCalculatedEventsEventArgs and raises Update; if a handler leaves Continuing set, the
 * control locks its inputs until the caller hands results to SetEventRecords, which unlocks them,
 * fills the grid and raises Changed once every record has a row. GetSettings and SetSettings save
 * and restore the arguments and records, filtered to a time window on save.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using PowerView2.Forms;
using PowerView2.Events.Arguments;
using PowerView2.Events.Handlers;
using PowerView2.Records.EventRecords;
using PQProFramework.Data.Info;
using PQProFramework.Extensions;
using PowerView2.Helpers;
using System.ComponentModel;
using static PowerView2.Settings.CalculatedEventsTabSettings;
using PQD_Library;
using CFF_Library;

namespace PowerView2.Controls
{
	public partial class CalculatedEventsPFContent : UserControl, ICalculatedEventsQuantityContent
    {
        //
        // Fields
        //
        private const int ChannelLimit = 4;
        /// <summary>
        /// Format for the start and finish labels refreshed by UpdateTimestampTrackers.
        /// </summary>
        private const string DateTimeFormat = "yyyy/MM/dd HH:mm:ss.fff";

        /// <summary>
        /// Set by SetForPF or SetForCH4PF; SetEventRecords reads HasGPSTimeStamps from it and
        /// SetSettings passes it to CreateDetailed, so both need one of those setters called first.
        /// </summary>
        private FileBase File;
        /// <summary>
        /// Chooses the branch taken in SetThresholds, SetArguments and UpdateButton_Click;
        /// SetThresholds throws NotSupportedException for any value other than the two assigned in
        /// this class.
        /// </summary>
        private QUANTITY _Quantity;

        /// <summary>
        /// Record times of the file as day offsets, filled by SetupTimestamps and passed to every
        /// TimeRangeForm.SetTimeSpan call.
        /// </summary>
        private double[] TotalXData;
        /// <summary>
        /// Last span confirmed in TimeRangeForm, refreshed only by UpdateTimestampTrackers and
        /// copied into the arguments by UpdateButton_Click.
        /// </summary>
        private double SelectedStartTime;
        private double SelectedEndTime;
        private int SelectedStartRecord;
        private int SelectedNumberOfRecords;

        /// <summary>
        /// Written together under ProgressLock by ReportProgress.
        /// </summary>
        private int StepCount;
        private int StepAmount;
        private string Message;

        /// <summary>
        /// Arguments of the running or restored calculation; Reset sets it to null, and
        /// SetThresholds dereferences it, so SetEventRecords needs StartCalculate or SetArguments
        /// to have run first.
        /// </summary>
        private UpdateCalculatedEventsEventArgs Arguments;
        /// <summary>
        /// Reset keeps this as an empty array rather than null, so the Length checks in the row
        /// handlers and the lookups by Number work before any results arrive.
        /// </summary>
        private CalculatedEventRecord[] EventRecords;

        /// <summary>
        /// One instance is kept so the full span set by SetupTimestamps stays in it between
        /// dialogs.
        /// </summary>
        private RegularXAxisForm TimeRangeForm = new RegularXAxisForm();
        private AdvancedForm MainAdvancedForm = new AdvancedForm();

        private object ProgressLock = new object();

        public event CalculatedEventsChangedEventHandler Changed;
        public event UpdateCalculatedEventsEventHandler Update;
        public event DisplayCalculatedEventEventHandler Display;

        //
        // Properties
        //
        /// <summary>
        /// Gets the quantity to display. POWER_FACTOR is used to handle the POWER_FACTOR_ABC, POWER_FACTOR_SINGLE, and 
        /// POWER_FACTOR_TOTAL quantities.
        /// </summary>
        public QUANTITY Quantity { get { return _Quantity; } }

        //
        // Constructor
        //
        public CalculatedEventsPFContent()
        {
            // The designer controls must exist before Initialize wires handlers and moves them.
            InitializeComponent();
            this.Initialize();
        }

        //
        // Private Methods
        //
        private void Initialize()
        {
            // Hooked once here; the dialog is reused for every AdvancedButton click.
            this.MainAdvancedForm.CheckAll += this.MainAdvancedForm_CheckAll;
            this.MainAdvancedForm.UncheckAll += this.MainAdvancedForm_UncheckAll;
            this.MainAdvancedForm.UncheckDuplicate += this.MainAdvancedForm_UncheckDuplicate;
            this.MainAdvancedForm.ShowUnchecked += this.MainAdvancedForm_ShowUnchecked;
            this.MainAdvancedForm.HideUnchecked += this.MainAdvancedForm_HideUnchecked;

            // Layout first, then Reset puts the control in its idle state with an empty grid and a
            // hidden threshold table.
            this.RepositionControls();
            this.Reset();
        }

        /// <summary>
        /// Stacks the Advanced button, setup box, button panel and progress label in one column to
        /// the right of the grid, each separated by the two neighbouring margins. With the grid at
        /// x 10 and width 350 and the default margin of 3, the button lands at 360 + 3 + 3 = 366.
        /// </summary>
        private void RepositionControls()
        {
            this.AdvancedButton.Location = new System.Drawing.Point(this.MainDataGridView.Right + this.MainDataGridView.Margin.Right + this.AdvancedButton.Margin.Left, this.MainDataGridView.Top);
            this.SetupGroupBox.Location = new System.Drawing.Point(this.AdvancedButton.Left, this.AdvancedButton.Bottom + this.AdvancedButton.Margin.Bottom + this.SetupGroupBox.Margin.Top);
            this.ButtonPanel.Location = new System.Drawing.Point(this.SetupGroupBox.Left, this.SetupGroupBox.Bottom + this.SetupGroupBox.Margin.Bottom + this.ButtonPanel.Margin.Top);
            this.ButtonPanel.Width = this.SetupGroupBox.Width;
            this.ProgressMessageLabel.Location = new System.Drawing.Point(this.ButtonPanel.Left, this.ButtonPanel.Bottom + this.ButtonPanel.Margin.Bottom + this.ProgressMessageLabel.Margin.Top);
            this.ProgressMessageLabel.Width = this.ButtonPanel.Width;
        }

        /// <summary>
        /// Sizes every column to its contents, then makes the grid exactly as wide as the columns
        /// plus a vertical scrollbar so the scrollbar never covers the last column. The threshold
        /// table follows that width, and the right column is moved since the grid edge changed.
        /// </summary>
        private void ResizeDataGridView()
        {
            int DataGridWidth = 0;

            this.MainDataGridView.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);

            foreach (DataGridViewColumn Column in this.MainDataGridView.Columns)
            {
                DataGridWidth += Column.Width;
            }

            this.MainDataGridView.Width = DataGridWidth + SystemInformation.VerticalScrollBarWidth;
            this.MainCalculatedEventsThresholdTable.Width = this.MainDataGridView.Width;
            this.RepositionControls();
        }

        /// <summary>
        /// Cancel is always the opposite of Update, so while a calculation runs only Cancel can be
        /// clicked.
        /// </summary>
        private void SetControlsEnabled(bool IsEnabled)
        {
            this.MainCalculatedEventsThresholdTable.Enabled = IsEnabled;
            this.MainDataGridView.Enabled = IsEnabled;
            this.SetupGroupBox.Enabled = IsEnabled;
            this.UpdateButton.Enabled = IsEnabled;
            this.CancelButton.Enabled = !IsEnabled;
        }

        /// <summary>
        /// Called from Reset and both row handlers so the Advanced dialog is only reachable with
        /// rows to act on.
        /// </summary>
        private void SetAdvancedEnabled()
        {
            this.AdvancedButton.Enabled = (this.MainDataGridView.Rows.Count > 0);
        }

        private void UpdateTimestampTrackers()
        {
            SelectedStartTime = this.TimeRangeForm.GetStart(false);
            SelectedEndTime = this.TimeRangeForm.GetEnd(false);
            SelectedStartRecord = this.TimeRangeForm.GetStartRecord();
            SelectedNumberOfRecords = this.TimeRangeForm.GetNumRecord();

            this.StartTimeLabel.Text = this.TimeRangeForm.GetStartDate().ToString(DateTimeFormat);
            this.FinishTimeLabel.Text = this.TimeRangeForm.GetEndDate().ToString(DateTimeFormat);
        }

        /// <summary>
        /// Each box is checked, enabled and shown together, so a hidden channel can never count as
        /// checked in UpdateButton_Click; TheEnables needs at least four entries.
        /// </summary>
        private void SetupCHCheckboxes(bool[] TheEnables, bool _4IsTotal)
        {
            CheckBox[] CheckBoxes = new CheckBox[] { this.CH1CheckBox, this.CH2CheckBox, this.CH3CheckBox, this.CH4CheckBox };

            for (int i = 0; i < CheckBoxes.Length; i++)
            {
                bool Enable = TheEnables[i];
                CheckBox TheCheckBox = CheckBoxes[i];

                TheCheckBox.Checked = Enable;
                TheCheckBox.Enabled = Enable;
                TheCheckBox.Visible = Enable;
            }

            // The text is reset before the test so a control switched from SetForPF to SetForCH4PF
            // does not keep the CHT label.
            this.CH4CheckBox.Text = "CH4";

            if (_4IsTotal)
            {
                this.CH4CheckBox.Text = "CHT";
            }
        }

        private void SetupThresholds()
        {
            double DefaultThreshold = 0.0;

            this.LeadThresholdNumberTextBox.Text = DefaultThreshold.ToString();
            this.LagThresholdNumberTextBox.Text = DefaultThreshold.ToString();
        }

        /// <summary>
        /// Offers window lengths of 2 to 50 record intervals (49 entries), shown in minutes when
        /// the interval is 60 s or more and in seconds otherwise, with one decimal below 1 s. The
        /// Tag keeps the divider so UpdateButton_Click can turn the choice back into seconds. For a
        /// 120 s interval the entries are 4 to 100 minutes; for 0.5 s they are 1.0 to 25.0 seconds.
        /// Index 0, twice the interval, is preselected.
        /// </summary>
        private void SetupRange(FileBase TheFile)
        {
            const int StartValue = 2;
            const int StopValue = 50;
            const int DefaultIndex = 0;

            double RecordInterval = TheFile.GetInterval();
            double VirtualInterval;
            string RangeFormat;

            List<RangeEntry> Ranges = new List<RangeEntry>();

            VirtualInterval = 1.0;

            if (RecordInterval >= 60.0) // PerRecord is 60 or higher.
            {
                VirtualInterval = 60.0;
            }

            RangeFormat = "0";

            if (RecordInterval < 1.0) // PerRecord is lower than 1
            {
                RangeFormat = "0.0";
            }

            for (int i = StartValue; i <= StopValue; i++)
            {
                Ranges.Add(new RangeEntry((RecordInterval * i) / VirtualInterval, RangeFormat));
            }

            this.RangeLabel.Text = "Seconds:";

            if (RecordInterval >= 60.0) // PerRecord is 60 or higher.
            {
                this.RangeLabel.Text = "Minutes:";
            }

            this.RangeComboBox.Tag = VirtualInterval;
            this.RangeComboBox.Items.Clear();
            this.RangeComboBox.Items.AddRange(Ranges.ToArray());
            this.RangeComboBox.SelectedIndex = DefaultIndex;
        }

        /// <summary>
        /// Needs at least one record: First and Last throw on an empty array. The full record span
        /// becomes both the original and the initial selection in TimeRangeForm before the trackers
        /// and labels are refreshed.
        /// </summary>
        private void SetupTimestamps(FileBase TheFile)
        {
            int Start = 0;
            int Stop = TheFile.GetNumRecord() - 1;
            double[] TotalXData = TheFile.GetRecordTimesAsDaysOffsets();
            double RecordInterval = TheFile.GetInterval();
            double TransientStart = TheFile.GetRecordTime(Start).Time.ToDaysOffset();
            double TransientStop = TheFile.GetRecordTime(Stop).Time.ToDaysOffset();

            // The local array shadows the field, so it is copied in explicitly.
            this.TotalXData = TotalXData;

            this.TimeRangeForm.SetOriginal(TotalXData.First(), TotalXData.Last(), true, RecordInterval);
            this.TimeRangeForm.SetTimeSpan(TransientStart, TransientStop, this.TotalXData);
            UpdateTimestampTrackers();
        }

        /// <summary>
        /// Reset clears Arguments, so the new arguments are stored only after it.
        /// </summary>
        private void StartCalculate(UpdateCalculatedEventsEventArgs ue)
        {
            this.Reset();

            this.Arguments = ue;
            this.ProgressMessageLabel.Text = string.Empty;
            this.ProgressMessageLabel.Visible = true;

            this.SetControlsEnabled(false);
        }

        /// <summary>
        /// Shows the threshold table that Reset hid and unlocks the inputs.
        /// </summary>
        private void FinishCalculate()
        {
            this.MainCalculatedEventsThresholdTable.Visible = true;
            this.ProgressMessageLabel.Visible = false;
            this.UpdateTimer.Enabled = false;

            this.SetControlsEnabled(true);
        }

        /// <summary>
        /// Writes the same lead and lag values on every channel row: the T row gets Thresholds[1]
        /// (lag) and the B row gets Thresholds[0] (lead), matching the order set in
        /// UpdateButton_Click. Labels start as CH1 to CH4 and the switch then renames one entry for
        /// the quantity.
        /// </summary>
        private void SetThresholds()
        {
            double[] Thresholds = this.Arguments.Thresholds;

            string[] Labels = new string[ChannelLimit];
            string[] TValues = new string[ChannelLimit];
            string[] BValues = new string[ChannelLimit];

            int i;
            int ChannelNumber;
            double Lead;
            double Lag;

            for (i = 0; i < Labels.Length; i++)
            {
                ChannelNumber = i + 1;
                Lead = Thresholds[0];
                Lag = Thresholds[1];

                Labels[i] = "CH" + ChannelNumber;
                TValues[i] = Lag.ToString();
                BValues[i] = Lead.ToString();
            }

            // Fine tune it too
            switch (this._Quantity)
            {
                case QUANTITY.POWER_FACTOR:
                    // For POWER_FACTOR the fourth channel is the total, shown as CHT like its
                    // checkbox.
                    Labels[Labels.Length - 1] = "CHT";
                    break;

                case QUANTITY.PF_CH4:
                    // For PF_CH4 the table is set to a single row in SetForCH4PF, so only the
                    // first label is relevant and it names channel 4.
                    Labels[0] = "CH4";
                    break;

                default:
                    throw new NotSupportedException(string.Format("The quantity '{0}' is not supported.", this._Quantity));
            }

            this.MainCalculatedEventsThresholdTable.SetLabels(Labels);
            this.MainCalculatedEventsThresholdTable.SetTLabels(TValues);
            this.MainCalculatedEventsThresholdTable.SetBLabels(BValues);
        }

        /// <summary>
        /// Restores the inputs from saved arguments and throws ArgumentException when their
        /// quantity differs from the one set by SetForPF or SetForCH4PF. It uses TotalXData, so a
        /// SetFor call must precede it.
        /// </summary>
        private void SetArguments(UpdateCalculatedEventsEventArgs TheArguments)
        {
            HashSet<int> Channels = new HashSet<int>(TheArguments.Channels);
            double[] Thresholds = TheArguments.Thresholds;

            if (TheArguments.Quantity != this._Quantity)
            {
                throw new ArgumentException("The quantity must match.");
            }

            this.Arguments = TheArguments;

            switch (this._Quantity)
            {
                // The channel boxes are hidden for this quantity and UpdateButton_Click always
                // uses channel 4, so there is nothing to restore.
                case QUANTITY.PF_CH4:
                    // No Check.
                    break;

                default:
                    this.CH1CheckBox.Checked = Channels.Contains(1);
                    this.CH2CheckBox.Checked = Channels.Contains(2);
                    this.CH3CheckBox.Checked = Channels.Contains(3);
                    this.CH4CheckBox.Checked = Channels.Contains(4);
                    break;
            }

            this.LeadThresholdNumberTextBox.Text = Thresholds[0].ToString();
            this.LagThresholdNumberTextBox.Text = Thresholds[1].ToString();

            // RangeEntry equality compares only Value, so the empty format does not matter.
            // Dividing undoes the multiply in UpdateButton_Click: a saved range of 240 s with
            // divider 60 selects the 4 minute entry.
            this.RangeComboBox.SelectedItem = new RangeEntry(TheArguments.Range / TheArguments.Divider, string.Empty);
            this.TimeRangeForm.SetTimeSpan(TheArguments.StartTime, TheArguments.EndTime, this.TotalXData);
            UpdateTimestampTrackers();
        }

        //
        // Overridden Methods
        //
        protected override void OnSizeChanged(EventArgs e)
        {
            // The grid takes the remaining height and leaves a bottom gap equal to its left
            // offset: with height 492, top 130 and left 10 it becomes 352.
            this.MainDataGridView.Height = this.Height - this.MainDataGridView.Top - this.MainDataGridView.Left;
            base.OnSizeChanged(e);
        }

        //
        // Event Methods
        //
        protected virtual void OnChanged(CalculatedEventsChangedEventArgs e)
        {
            // Handlers are invoked only when at least one is attached.
            if (this.Changed != null)
            {
                this.Changed(this, e);
            }
        }

        protected virtual void OnUpdate(UpdateCalculatedEventsEventArgs e)
        {
            if (this.Update != null)
            {
                this.Update(this, e);
            }
        }

        protected virtual void OnDisplay(DisplayCalculatedEventEventArgs e)
        {
            if (this.Display != null)
            {
                this.Display(this, e);
            }
        }

        //
        // ICalculatedEventsQuantityContent Methods
        //
        public void Reset()
        {
            // Clears all calculation state and returns the inputs to their idle, enabled state.
            this.Arguments = null;
            this.EventRecords = new CalculatedEventRecord[0];
            this.MainCalculatedEventsThresholdTable.Visible = false;
            // EventRecords is emptied before the grid is cleared, so a RowsRemoved notification
            // here finds 0 rows equal to 0 records and reports zero events.
            this.MainDataGridView.Rows.Clear();
            this.ProgressMessageLabel.Visible = false;
            this.UpdateTimer.Enabled = false;

            this.SetControlsEnabled(true);
            this.SetAdvancedEnabled();
        }

        /// <summary>
        /// Rows in the order written by SetThresholds: channel labels, lag values, lead values.
        /// </summary>
        public string[][] GetThresholdTable()
        {
            CalculatedEventsThresholdTable Table = this.MainCalculatedEventsThresholdTable;

            return new string[][]{
                Table.GetLabels(),
                Table.GetTLabels(),
                Table.GetBLabels()
            };
        }

        /// <summary>
        /// Array.Find yields null when no record has this number.
        /// </summary>
        public CalculatedEventRecord GetEventRecord(int TheNumber)
        {
            return Array.Find(this.EventRecords, delegate(CalculatedEventRecord ER)
            {
                return ER.Number == TheNumber;
            });
        }

        public CalculatedEventRecord[] GetEventRecords()
        {
            // A shallow copy: callers can reorder or replace entries without touching the grid's
            // lookup array, but the records themselves are shared.
            return (CalculatedEventRecord[])this.EventRecords.Clone();
        }

        /// <summary>
        /// Reads the Export checkbox of every row, hidden rows included, and returns the checked
        /// records in EventRecords order rather than grid order. The casts rely on the int and bool
        /// cell values written by SetEventRecords.
        /// </summary>
        public CalculatedEventRecord[] GetSelectedEventRecords()
        {
            HashSet<int> SelectedEventNumbers = new HashSet<int>();
            DataGridViewCell NumberCell;
            DataGridViewCell ExportCell;
            int EventNumber;

            foreach (DataGridViewRow Row in this.MainDataGridView.Rows)
            {
                NumberCell = Row.Cells[NumberColumn.Name];
                ExportCell = Row.Cells[ExportColumn.Name];
                EventNumber = (int)NumberCell.Value;

                if ((bool)ExportCell.Value)
                {
                    SelectedEventNumbers.Add(EventNumber);
                }
            }

            return GetEventRecords().Where
            (
                (CalculatedEventRecord Event) => 
                {
                    return SelectedEventNumbers.Contains(Event.Number);
                }
            ).ToArray();
        }

        /// <summary>
        /// Channels 1 to 3 are offered when their number is below the viable count, and channel 4
        /// is always offered as the total. With 2 current channels the count is min(3, 4) = 3,
        /// enabling CH1, CH2 and CHT; a 1P2W connection gives 1, leaving only CHT.
        /// </summary>
        public void SetForPF(FileBase TheFile)
        {
            ConnectionType Connection = TheFile.HeadersInfoBase.ConnectionType;
            int NumVChan = TheFile.GetNumVChan();
            int NumIChan = TheFile.GetNumIChan();
            int NumViableChan = (Connection == ConnectionType._1P2W ? 1 : Math.Min(NumIChan + 1, CalculatedEventsPFContent.ChannelLimit));
            bool[] Enables = new bool[CalculatedEventsPFContent.ChannelLimit];

            for (int i = 0; i < Enables.Length; i++)
            {
                Enables[i] = (i + 1 < NumViableChan);
            }

            Enables[Enables.Length - 1] = true;
            this.File = TheFile;
            this._Quantity = QUANTITY.POWER_FACTOR;
            this.SetupCHCheckboxes(Enables, true);
            this.SetupThresholds();
            this.SetupRange(TheFile);
            this.SetupTimestamps(TheFile);
        }

        /// <summary>
        /// Hides every channel box; UpdateButton_Click supplies channel 4 for this quantity
        /// instead.
        /// </summary>
        public void SetForCH4PF(FileBase TheFile)
        {
            bool[] Enables = new bool[CalculatedEventsPFContent.ChannelLimit];

            for (int i = 0; i < Enables.Length; i++)
            {
                Enables[i] = false;
            }

            this.File = TheFile;
            this._Quantity = QUANTITY.PF_CH4;
            this.SetupCHCheckboxes(Enables, false);
            this.SetupThresholds();
            this.SetupRange(TheFile);
            this.SetupTimestamps(TheFile);
            this.MainCalculatedEventsThresholdTable.SetForSingle();
        }

        /// <summary>
        /// Unlocks the inputs, refreshes the threshold table from Arguments and rebuilds the grid.
        /// EventRecords is replaced before rows are cleared or added, so the row handlers compare
        /// against the new count and Changed fires once the last row is in. Values follow the
        /// column order, and every row starts marked for export.
        /// </summary>
        public void SetEventRecords(CalculatedEventRecord[] TheEventRecords)
        {
            bool HasGPSTimeStamps = this.File.HasGPSTimeStamps;

            this.FinishCalculate();
            this.EventRecords = TheEventRecords;
            this.SetThresholds();
            this.MainDataGridView.Rows.Clear();

            foreach (CalculatedEventRecord Record in this.EventRecords)
            {
                this.MainDataGridView.Rows.Add(new object[]{
                    Record.Number,
                    Record.TriggerTime.ToString(CalculatedEventRecord.GetTimeFormat(HasGPSTimeStamps)),
                    Record.GetFormattedDuration(),
                    Record.Flag,
                    Record.GetFormattedMagnitude(),
                    true
                });
            }

            // Rows are ordered by event number regardless of the order of the incoming array.
            this.MainDataGridView.Sort(this.NumberColumn, System.ComponentModel.ListSortDirection.Ascending);
            this.ResizeDataGridView();
        }

        public void ReportProgress(int TheStepCount, int TheStepAmount, string TheMessage)
        {
            // The lock keeps the three values consistent when a report arrives from another
            // thread.
            lock (this.ProgressLock)
            {
                this.StepCount = TheStepCount;
                this.StepAmount = TheStepAmount;
                this.Message = TheMessage;
            }
        }

        public void Renew()
        {
        }

        /// <summary>
        /// Gets all settings specified in this instance keeping only the event records that fall within the specified time range.
        /// </summary>
        /// <param name="TheStartTime"></param>
        /// <param name="TheFinishTime"></param>
        /// <returns>The queried settings.</returns>
        public QuantitySettings GetSettings(DateTime TheStartTime, DateTime TheFinishTime)
        {
            // Keeps records whose trigger time lies in the window, both ends included; with
            // nothing calculated the settings carry null arguments.
            CalculatedEventRecord[] FilteredEventRecords = FilterEventRecords(this.EventRecords, TheStartTime, TheFinishTime);
            UpdateCalculatedEventsEventArgs FilteredArguments = (this.Arguments != null ? FilterArguments(this.Arguments, TheStartTime, TheFinishTime) : null);
            SummarizedCalculatedEventRecord[] Summaries = Array.ConvertAll(FilteredEventRecords, (ER) => ER.CreateSummary());

            return new QuantitySettings(string.Empty, FilteredArguments, Summaries);
        }

        /// <summary>
        /// Sets this instance with the specified quantity.
        /// </summary>
        /// <param name="TheQuantity"></param>
        public void SetSettings(QuantitySettings TheQuantity)
        {
            // Arguments go first because SetEventRecords calls SetThresholds, which reads them;
            // CreateDetailed needs the file stored by a SetFor call.
            this.SetArguments(TheQuantity.Arguments);
            this.SetEventRecords(Array.ConvertAll(TheQuantity.EventRecords, (ER) => ER.CreateDetailed(this.File)));
            this.Renew();
        }

        /// <summary>
        /// Filters all event records to keep all whose trigger times are within the specified range.
        /// </summary>
        /// <param name="TheEventRecords"></param>
        /// <param name="TheStartTime"></param>
        /// <param name="TheFinishTime"></param>
        /// <returns>The filtered event records.</returns>
        private static CalculatedEventRecord[] FilterEventRecords(CalculatedEventRecord[] TheEventRecords, DateTime TheStartTime, DateTime TheFinishTime)
        {
            return TheEventRecords.Where
            (
                (EventRecord) => 
                {
                    return (TheStartTime <= EventRecord.TriggerTime && EventRecord.TriggerTime <= TheFinishTime);
                }
            ).ToArray();
        }

        /// <summary>
        /// Creates a copy of the specified arguments keeping only the event records that fall within the specified time range.
        /// </summary>
        /// <param name="TheArguments"></param>
        /// <param name="TheStartTime"></param>
        /// <param name="TheFinishTime"></param>
        /// <returns>The queried settings.</returns>
        private static UpdateCalculatedEventsEventArgs FilterArguments(UpdateCalculatedEventsEventArgs TheArguments, DateTime TheStartTime, DateTime TheFinishTime)
        {
            // Narrows the span to the overlap of the stored one and the requested window, in day
            // offsets: a stored 10.0 to 20.0 with a request of 12.5 to 25.0 gives 12.5 to 20.0.
            return new UpdateCalculatedEventsEventArgs
            (
                TheArguments,
                Math.Max(TheArguments.StartTime, TheStartTime.ToDaysOffset()),
                Math.Min(TheArguments.EndTime, TheFinishTime.ToDaysOffset())
            );
        }

        /// <summary>
        /// Only clicks on a data row's Number button open an event; a header click has row index
        /// -1. The local NumberColumn shadows the field of the same name.
        /// </summary>
        private void MainDataGridView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            DataGridViewColumn NumberColumn;

            if
            (
                e.RowIndex >= 0 && 
                e.ColumnIndex >= 0 &&
                this.MainDataGridView.Columns[e.ColumnIndex] == (NumberColumn = this.NumberColumn)
            )
            {
                DataGridViewCell NumberCell = this.MainDataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex];
                int EventNumber = (int)NumberCell.Value;
                // Looked up by number rather than row index because the grid is sorted and rows
                // may be hidden.
                CalculatedEventRecord EventRecord = Array.Find(this.EventRecords, (ER) => { return ER.Number == EventNumber; });

                this.OnDisplay(new DisplayCalculatedEventEventArgs(EventRecord));
            }
        }

        /// <summary>
        /// Runs once per Add during SetEventRecords; Changed is raised only when the grid holds as
        /// many rows as there are records.
        /// </summary>
        private void MainDataGridView_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            int NumberOfRows = this.MainDataGridView.Rows.Count;

            this.SetAdvancedEnabled();

            if (NumberOfRows == this.EventRecords.Length)
            {
                this.OnChanged(new CalculatedEventsChangedEventArgs(this.Quantity, NumberOfRows));
            }
        }

        /// <summary>
        /// Same count check as RowsAdded, so clearing for an empty result still reports the new
        /// total.
        /// </summary>
        private void MainDataGridView_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            int NumberOfRows = this.MainDataGridView.Rows.Count;

            this.SetAdvancedEnabled();

            if (NumberOfRows == this.EventRecords.Length)
            {
                this.OnChanged(new CalculatedEventsChangedEventArgs(this.Quantity, NumberOfRows));
            }
        }

        private void AdvancedButton_Click(object sender, EventArgs e)
        {
            this.MainAdvancedForm.ShowDialog();
        }

        /// <summary>
        /// Also shows rows hidden by HideUnchecked.
        /// </summary>
        private void MainAdvancedForm_CheckAll(object sender, EventArgs e)
        {
            foreach (DataGridViewRow Row in this.MainDataGridView.Rows)
            {
                Row.Cells[ExportColumn.Name].Value = true;
                Row.Visible = true;
            }
        }

        /// <summary>
        /// Leaves row visibility as it is.
        /// </summary>
        private void MainAdvancedForm_UncheckAll(object sender, EventArgs e)
        {
            foreach (DataGridViewRow Row in this.MainDataGridView.Rows)
            {
                Row.Cells[ExportColumn.Name].Value = false;
            }
        }

        /// <summary>
        /// Only clears marks: a checked row stays checked if its number is among the records the
        /// helper returns as unique, and an unchecked row is never rechecked.
        /// </summary>
        private void MainAdvancedForm_UncheckDuplicate(object sender, EventArgs e)
        {
            HashSet<int> UniqueEventNumbers = new HashSet<int>(
                PowerView2.Helpers.CalculatedEventHelper.GetUniqueEventRecords(this.EventRecords)
                .Select((EventRecord) => { return EventRecord.Number; } )
            );
            DataGridViewCell NumberCell;
            DataGridViewCell ExportCell;
            int EventNumber;

            foreach (DataGridViewRow Row in this.MainDataGridView.Rows)
            {
                NumberCell = Row.Cells[NumberColumn.Name];
                ExportCell = Row.Cells[ExportColumn.Name];
                EventNumber = (int)NumberCell.Value;

                if ((bool)ExportCell.Value)
                {
                    ExportCell.Value = UniqueEventNumbers.Contains(EventNumber);
                }
            }
        }

        private void MainAdvancedForm_ShowUnchecked(object sender, EventArgs e)
        {
            foreach (DataGridViewRow Row in this.MainDataGridView.Rows)
            {
                if (!(bool)Row.Cells[ExportColumn.Name].Value)
                {
                    Row.Visible = true;
                }
            }
        }

        /// <summary>
        /// Hides rows whose export mark is cleared; CheckAll and ShowUnchecked bring them back.
        /// </summary>
        private void MainAdvancedForm_HideUnchecked(object sender, EventArgs e)
        {
            foreach (DataGridViewRow Row in this.MainDataGridView.Rows)
            {
                if (!(bool)Row.Cells[ExportColumn.Name].Value)
                {
                    Row.Visible = false;
                }
            }
        }

        /// <summary>
        /// The dialog is reseeded with the last confirmed span, so cancelling it leaves the
        /// trackers and labels unchanged; only OK refreshes them.
        /// </summary>
        private void TimeRangeButton_Click(object sender, EventArgs e)
        {
            this.TimeRangeForm.SetTimeSpan(SelectedStartTime, SelectedEndTime, this.TotalXData);

            if (this.TimeRangeForm.ShowPopUpForm() == DialogResult.OK)
            {
                this.UpdateTimestampTrackers();
            }
        }

        private void UpdateButton_Click(object sender, EventArgs e)
        {
            // Fixed for this content: minimum power factor on and no tolerance for missing
            // samples.
            bool MinimumPowerFactor = true;
            bool ToleranceForMissingSamples = false;
            CheckBox[] CheckBoxes = new CheckBox[] { this.CH1CheckBox, this.CH2CheckBox, this.CH3CheckBox, this.CH4CheckBox };
            List<int> CheckedChannels = new List<int>();
            UpdateCalculatedEventsEventArgs ue;
            double[] Thresholds = new double[2];

            // Fetch the values
            double LeadThreshold = this.LeadThresholdNumberTextBox.getDouble();
            double LagThreshold = this.LagThresholdNumberTextBox.getDouble();

            // The Tag and SelectedItem casts rely on SetupRange having filled the list and
            // selected an entry.
            double Divider = (double)this.RangeComboBox.Tag;
            RangeEntry Range = (RangeEntry)this.RangeComboBox.SelectedItem;

            // Find checked channels
            switch(this._Quantity)
            {
                case QUANTITY.PF_CH4:
                    CheckedChannels.Add(4);
                    break;

                default:
                    // A fixed four matches the four boxes; hidden boxes are unchecked by
                    // SetupCHCheckboxes, so only offered channels are sent.
                    for (int i = 0; i < 4; i++)
                    {
                        if (CheckBoxes[i].Checked)
                        {
                            CheckedChannels.Add(i + 1);
                        }
                    }
                    break;
            }
            
            // Index 0 holds lead and index 1 lag, the order SetThresholds and SetArguments read
            // back.
            Thresholds[0] = LeadThreshold;
            Thresholds[1] = LagThreshold;

            // The range is sent in seconds with its divider alongside: the 4 minute entry with
            // divider 60 gives 240.
            ue = new UpdateCalculatedEventsEventArgs
            (
                this._Quantity, 
                CheckedChannels.ToArray(), 
                Thresholds,
                MinimumPowerFactor,
                ToleranceForMissingSamples,
                Range.Value * Divider,
                Divider,
                this.SelectedStartTime,
                this.SelectedEndTime,
                this.SelectedStartRecord,
                this.SelectedNumberOfRecords
            );

            this.OnUpdate(ue);

            // A handler may clear Continuing to refuse the request; only otherwise does the
            // control lock its inputs and keep the arguments for SetEventRecords.
            if (ue.Continuing)
            {
                this.StartCalculate(ue);
            }
        }
    }
}
