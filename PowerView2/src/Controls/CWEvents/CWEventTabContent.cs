/*
 * Provides the shared base of a tab that lists CW event records in a grid, with an event-limits
 * panel, a time-range setup group and Update/Cancel buttons beside it. Subclasses supply
 * thresholds, events and setup settings through the abstract members. They fill the grid with
 * ClearDataGridView, InsertDataGridViewRow, SortDataGridView and ResizeDataGridView, and resizing
 * moves the side controls to follow the grid. A calculation is bracketed by StartCalculate and
 * FinishCalculate; in between, ReportProgress stores progress under a lock and a 50 ms timer
 * copies the message into a label. Grid row changes raise Changed once the row count matches the
 * Events array, and clicking a number cell raises Display with the matching record.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PowerView2.Events.Arguments;
using PowerView2.Events.Handlers;
using PowerView2.EventRecords;
using PowerView2.Forms;
using PowerView2.Helpers;
using PowerView2.Records.EventRecords;
using PowerView2.Settings;
using PQProFramework;
using PQProFramework.Data.Info;
using PQProFramework.Data.Info.TSQ;

namespace PowerView2.Controls.CWEvents
{
    /// <summary>
    /// Represents a tab of content for a <see cref="CWEventControl"/>.
    /// </summary>
    public abstract class CWEventTabContent : UserControl
    {
        #region [ Members ]

        // Constants
        private const string DateTimeFormat = "yyyy/MM/dd HH:mm:ss.fff";

        // Fields
        private readonly AdvancedForm MainAdvancedForm = new AdvancedForm();
        /// <summary>
        /// Progress state written by ReportProgress and read by UpdateTimer_Tick; both sides go
        /// through ProgressLock so the three values are read back as one set.
        /// </summary>
        private int Steps, TotalSteps;
        private string Message;
        private object ProgressLock = new object();
        /// <summary>
        /// Calculation inputs set through SupplyPrecisionTable, SupplySamplesPerCycle and
        /// SupplyThresholds for subclasses to read; nothing here checks them.
        /// </summary>
        protected PrecisionTable Table;
        protected int SamplesPerCycle;
        protected double[] Thresholds;
        protected string[] ThresholdsUnits;
        /// <summary>
        /// Holds the selectable time range; UpdateTimeTrackers copies its current selection into
        /// the Current* fields below.
        /// </summary>
        protected RegularXAxisForm TimeRangeForm = new RegularXAxisForm();
        // Protected Fields
        protected CWEventRecord[] Events;
        /// <summary>
        /// Full X-axis time array from SupplyTimes, handed back to TimeRangeForm each time the
        /// range dialog opens.
        /// </summary>
        protected double[] TotalXData;
        /// <summary>
        /// Selected range as absolute times plus the first record index and record count, refreshed
        /// only by UpdateTimeTrackers.
        /// </summary>
        protected double CurrentStartTime;
        protected double CurrentEndTime;
        protected int CurrentStartRecord;
        protected int CurrentNumberOfRecords;
        // Private Fields
        private EventLimits MainEventLimits;
        /// <summary>
        /// Container that owns UpdateTimer; Dispose releases it.
        /// </summary>
        private IContainer components;

        protected GroupBox SetupGroupBox;
        protected Button UpdateButton;
        protected Button CancelButton;
        protected Panel ButtonPanel;
        protected Label ProgressMessageLabel;
        /// <summary>
        /// Polls stored progress every 50 ms; enabled by StartCalculate and disabled by
        /// FinishCalculate and Reset.
        /// </summary>
        private Timer UpdateTimer;
        private DataGridView MainDataGridView;
        protected Label TimeRangeToLabel;
        protected Label FinishTimeLabel;
        protected Label StartTimeLabel;
        protected Button TimeRangeButton;
        private Button AdvancedButton;
        /// <summary>
        /// Button column, so a click on an event number can raise Display; its cell values are cast
        /// back to int throughout, so rows must be inserted with int numbers.
        /// </summary>
        private DataGridViewButtonColumn NumberColumn;
        private DataGridViewTextBoxColumn StartTimeColumn;
        private DataGridViewTextBoxColumn DurationColumn;
        private DataGridViewTextBoxColumn TypeColumn;
        private DataGridViewTextBoxColumn MagnitudeColumn;
        private DataGridViewTextBoxColumn RelativeMagnitudeColumn;
        /// <summary>
        /// One check box per row marking events for export; GetSelectedEvents and the Advanced form
        /// handlers cast its value to bool.
        /// </summary>
        private DataGridViewCheckBoxColumn ExportColumn;

        // Events

        /// <summary>
        /// Occurs when the count of events has changed.
        /// </summary>
        public event CountEventHandler Changed;

        /// <summary>
        /// Occurs when the user cancels the operation.
        /// </summary>
        public event EventHandler Cancel;

        /// <summary>
        /// Occurs when the user wants to display an event.
        /// </summary>
        public event DisplayCWEventEventHandler Display;

        #endregion

        #region [ Constructors ]

        /// <summary>
        /// Initializes a new instance of the <see cref="CWEventTabContent"/> class.
        /// </summary>
        public CWEventTabContent()
        {
            // InitializeComponent must run first because Initialize lays out and subscribes to the
            // controls it creates.
            InitializeComponent();
            Initialize();
        }

        #endregion

        #region [ Properties ]

        /// <summary>
        /// Gets the <see cref="CWEventRecord"/> with the given event number.
        /// </summary>
        /// <param name="EventNumber">Event number of the desired <see cref="CWEventRecord"/>.</param>
        /// <returns><see cref="CWEventRecord"/> with the given event number.</returns>
        public CWEventRecord this[int EventNumber] => Array.Find(Events, Event => (Event.GetEventNumber() == EventNumber));

        #endregion

        #region [ Methods ]

        #region [ Private ]

        /// <summary>
        /// Wires the Advanced dialog's five events to grid handlers and replaces the designer
        /// layout with a 200-pixel-wide grid at (10, 130), with the limits panel above it at y 40.
        /// It then lays out the side controls. Reset runs last, so the tab starts with no events,
        /// hidden limits and progress, and enabled controls.
        /// </summary>
        private void Initialize()
        {
            MainAdvancedForm.CheckAll += MainAdvancedForm_CheckAll;
            MainAdvancedForm.UncheckAll += MainAdvancedForm_UncheckAll;
            MainAdvancedForm.UncheckDuplicate += MainAdvancedForm_UncheckDuplicate;
            MainAdvancedForm.ShowUnchecked += MainAdvancedForm_ShowUnchecked;
            MainAdvancedForm.HideUnchecked += MainAdvancedForm_HideUnchecked;

            MainDataGridView.Location = new Point(10, 130);
            MainDataGridView.Size = new Size(200, 468);
            MainEventLimits.Location = new Point(MainDataGridView.Location.X, 40);
            MainEventLimits.Size = new Size(MainDataGridView.Width, MainEventLimits.Height);

            RepositionSetupGroupBox();
            SetAdvancedEnabled();
            Reset();
        }

        /// <summary>
        /// Stacks the Advanced button, setup group box, button panel and progress label in one
        /// column right of the grid, each below the previous with both margins between. With the
        /// Initialize layout and default 3-pixel margins, the button lands at x 10 + 200 + 3 + 3 =
        /// 216, y 130. The group box then sits at y 130 + 23 + 6 = 159 and the panel at 159 + 100 +
        /// 6 = 265.
        /// </summary>
        private void RepositionSetupGroupBox()
        {
            AdvancedButton.Location = new Point((MainDataGridView.Location.X + MainDataGridView.Width + MainDataGridView.Margin.Right + AdvancedButton.Margin.Left), MainDataGridView.Location.Y);
            SetupGroupBox.Location = new Point(AdvancedButton.Location.X, (AdvancedButton.Location.Y + AdvancedButton.Height + AdvancedButton.Margin.Bottom + SetupGroupBox.Margin.Top));
            ButtonPanel.Location = new Point(SetupGroupBox.Location.X, (SetupGroupBox.Location.Y + SetupGroupBox.Height + SetupGroupBox.Margin.Bottom + ButtonPanel.Margin.Top));
            // The panel and label are widened to match the group box above them.
            ButtonPanel.Width = SetupGroupBox.Width;
            ProgressMessageLabel.Location = new Point(ButtonPanel.Location.X, (ButtonPanel.Location.Y + ButtonPanel.Height + ButtonPanel.Margin.Bottom + ProgressMessageLabel.Margin.Top));
            ProgressMessageLabel.Width = ButtonPanel.Width;
        }

        /// <summary>
        /// Cancel is always the inverse of the rest, so only one of Update and Cancel is usable at
        /// a time.
        /// </summary>
        private void SetElementsEnabled(bool Enabled)
        {
            MainEventLimits.Enabled = Enabled;
            MainDataGridView.Enabled = Enabled;
            SetupGroupBox.Enabled = Enabled;
            UpdateButton.Enabled = Enabled;
            CancelButton.Enabled = !Enabled;
        }

        /// <summary>
        /// The Advanced dialog only acts on grid rows, so it is offered only when at least one row
        /// exists; the row add and remove handlers call this to keep it current.
        /// </summary>
        private void SetAdvancedEnabled()
        {
            AdvancedButton.Enabled = (MainDataGridView.Rows.Count > 0);
        }

        // Cause the table to resize when it is resized
        protected override void OnSizeChanged(EventArgs e)
        {
            // Keeps the grid's bottom gap equal to its left offset: at a height of 444 with the
            // grid at (10, 130), the grid height becomes 444 - 130 - 10 = 304.
            MainDataGridView.Height = (Height - MainDataGridView.Location.Y - MainDataGridView.Location.X);
            base.OnSizeChanged(e);
        }

        #endregion

        #region [ Protected ]

        // Changed
        protected virtual void OnChanged(CountEventArgs e)
        {
            // Raises Changed only when a handler is attached; the same pattern is used for Cancel
            // and Display below.
            if ((object)Changed != null)
                Changed(this, e);
        }

        // Cancel
        protected virtual void OnCancel(EventArgs e)
        {
            if ((object)Cancel != null)
                Cancel(this, e);
        }

        // Display
        protected virtual void OnDisplay(DisplayCWEventEventArgs e)
        {
            if ((object)Display != null)
                Display(this, e);
        }

        /// <summary>
        /// Copies the TimeRangeForm selection into the Current* fields that subclasses read, and
        /// shows the start and end dates in the setup labels using DateTimeFormat.
        /// </summary>
        protected void UpdateTimeTrackers()
        {
            // False gives absolute times rather than offsets from the start of the data.
            CurrentStartTime = TimeRangeForm.GetStart(false);
            CurrentEndTime = TimeRangeForm.GetEnd(false);
            // Record index and count also come from the form, so they stay in step with the times
            // above.
            CurrentStartRecord = TimeRangeForm.GetStartRecord();
            CurrentNumberOfRecords = TimeRangeForm.GetNumRecord();

            // Show the updated time range
            StartTimeLabel.Text = TimeRangeForm.GetStartDate().ToString(DateTimeFormat);
            FinishTimeLabel.Text = TimeRangeForm.GetEndDate().ToString(DateTimeFormat);
        }

        /// <summary>
        /// Hands the limits to the EventLimits panel, which stays hidden until FinishCalculate
        /// makes it visible.
        /// </summary>
        protected void SupplyLimits(EventType Type, double[] Limits, string[] Units)
        {
            MainEventLimits.SetValues(Type, Limits, Units);
        }

        // Remove the duration column from the event viewer
        protected void RemoveDurationColumn()
        {
            MainDataGridView.Columns.Remove(DurationColumn);
        }

        // Remove the magnitude column from the event viewer
        protected void RemoveMagnitudeColumn()
        {
            MainDataGridView.Columns.Remove(MagnitudeColumn);
        }

        /// <summary>
        /// After any Remove*Column call, rows added through InsertDataGridViewRow must omit the
        /// value for the removed column, because values are placed in the grid's column order.
        /// </summary>
        protected void RemoveRelativeMagnitudeColumn()
        {
            MainDataGridView.Columns.Remove(RelativeMagnitudeColumn);
        }

        // Modify the StartTimeColumn Header Text
        protected void ModifyStartTimeHeaderText(string HeaderText)
        {
            StartTimeColumn.HeaderText = HeaderText;
        }

        protected void ClearDataGridView()
        {
            // Remove all rows
            MainDataGridView.Rows.Clear();
        }

        /// <summary>
        /// Values fill cells in the grid's current column order: Number, Start Time, Duration,
        /// Type, Magnitude, Relative Magnitude, Export, minus any removed columns. Each addition
        /// fires RowsAdded, which raises Changed once the row count reaches Events.Length.
        /// </summary>
        protected void InsertDataGridViewRow(params object[] Elements)
        {
            // Add row at end
            MainDataGridView.Rows.Add(Elements);
        }

        protected void SortDataGridView()
        {
            // Sorts ascending on the Number column, so the grid order follows event numbers.
            MainDataGridView.Sort(NumberColumn, ListSortDirection.Ascending);
        }

        /// <summary>
        /// Fits the columns to their content, then sets the grid width to the sum of the column
        /// widths plus 20 pixels; for example, columns totalling 530 give a width of 550. The
        /// limits panel takes the same width, and the side column moves to follow the grid's new
        /// right edge.
        /// </summary>
        protected void ResizeDataGridView()
        {
            int TotalColumnsWidth = 0;

            MainDataGridView.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);

            // Calculate sum of all column widths
            foreach (DataGridViewColumn Column in MainDataGridView.Columns)
                TotalColumnsWidth += Column.Width;

            // Resize MainDataGridView
            MainDataGridView.Width = (TotalColumnsWidth + 20);

            // Resize MainEventLimits
            MainEventLimits.Width = MainDataGridView.Width;

            RepositionSetupGroupBox();
        }

        /// <summary>
        /// Call before a calculation. Reset discards the old events and rows; the progress label is
        /// then cleared and shown, the timer starts polling, and the input controls are disabled,
        /// leaving only Cancel enabled.
        /// </summary>
        protected void StartCalculate()
        {
            Reset();
            ProgressMessageLabel.Text = string.Empty;
            ProgressMessageLabel.Visible = true;
            UpdateTimer.Enabled = true;
            SetElementsEnabled(false);
        }

        /// <summary>
        /// Call once the grid is filled. It shows the limits panel, hides progress, stops polling
        /// and re-enables the controls.
        /// </summary>
        protected void FinishCalculate()
        {
            MainEventLimits.Visible = true;
            ProgressMessageLabel.Visible = false;
            UpdateTimer.Enabled = false;
            SetElementsEnabled(true);
        }

        #endregion

        #region [ Public ]

        /// <summary>
        /// Only stores the values. The label changes on the next UpdateTimer tick, so nothing shows
        /// while the timer is off.
        /// </summary>
        public void ReportProgress(int TheSteps, int TheTotalSteps, string TheMessage)
        {
            lock (ProgressLock)
            {
                Steps = TheSteps;
                TotalSteps = TheTotalSteps;
                Message = TheMessage;
            }
        }

        /// <summary>
        /// Removes all the events from memory.
        /// </summary>
        public void Reset()
        {
            // Events is emptied before the rows are cleared, so RowsRemoved sees a row count of 0
            // equal to Events.Length 0 and raises Changed with a count of 0.
            Events = new CWEventRecord[0];
            MainEventLimits.Visible = false;
            ClearDataGridView();
            ProgressMessageLabel.Visible = false;
            UpdateTimer.Enabled = false;
            SetElementsEnabled(true);
        }

        /// <summary>
        /// Hackish method to force rendering when switching between tabs.
        /// </summary>
        public void Fix()
        {
            // The height is raised by one pixel and restored, so the size ends where it started;
            // the local Height hides the control's own Height property here.
            int Height = MainDataGridView.Height;
            MainDataGridView.Height += 1;
            MainDataGridView.Height = Height;
        }

        /// <summary>
        /// Retrieves the thresholds and units.
        /// </summary>
        /// <param name="TheThresholds">Thresholds for the only events displayed in the MainDataGridView.</param>
        /// <param name="TheThresholdsUnits">Thresholds units for the only events displayed in the MainDataGridView.</param>
        public void GetThresholds(out double[] TheThresholds, out string[] TheThresholdsUnits)
        {
            // Returns the arrays themselves, so changes a caller makes to their elements are seen
            // by this tab.
            TheThresholds = Thresholds;
            TheThresholdsUnits = ThresholdsUnits;
        }

        /// <summary>
        /// Retrieves all the events.
        /// </summary>
        /// <returns>Every <see cref="CWEventRecord"/>.</returns>
        public CWEventRecord[] GetEvents()
        {
            // Returns the internal array itself, which is empty after Reset.
            return Events;
        }

        /// <summary>
        /// Retrieves all the events between the given start time and finish time.
        /// </summary>
        /// <param name="StartTime">Filter for events with trigger time greater than or equal to this value.</param>
        /// <param name="FinishTime">Filter for events with trigger time less than or equal to this value.</param>
        /// <returns>Collection of <see cref="CWEventRecord"/>.</returns>
        public CWEventRecord[] GetEvents(DateTime StartTime, DateTime FinishTime)
        {
            // Both bounds are inclusive, so an event triggered exactly at FinishTime is included.
            return Events.Where(Event => StartTime <= Event.TriggerTime && Event.TriggerTime <= FinishTime).ToArray();
        }

        /// <summary>
        /// Retrieves the events that are checked.
        /// </summary>
        /// <returns>Collection of checked <see cref="CWEventRecord"/>.</returns>
        public CWEventRecord[] GetSelectedEvents()
        {
            // Reads every grid row, visible or not, and collects the numbers of checked rows.
            // Events is then filtered by those numbers, so results follow the order of the Events
            // array rather than the grid's sort order.
            HashSet<int> SelectedEventNumbers = new HashSet<int>();

            foreach (DataGridViewRow Row in MainDataGridView.Rows)
            {
                DataGridViewCell NumberCell = Row.Cells[NumberColumn.Name];
                DataGridViewCell ExportCell = Row.Cells[ExportColumn.Name];

                int EventNumber = (int)NumberCell.Value;

                if ((bool)ExportCell.Value)
                    SelectedEventNumbers.Add(EventNumber);
            }

            return GetEvents().Where(Event => SelectedEventNumbers.Contains(Event.GetEventNumber())).ToArray();
        }

        /// <summary>
        /// Retrieves the event information for the supplied event.
        /// </summary>
        /// <param name="EventNumber">Event number to search for.</param>
        /// <param name="Number">Event number.</param>
        /// <param name="StartTime">Event start time.</param>
        /// <param name="Type">Event type.</param>
        public void GetEventInformation(int EventNumber, out string Number, out string StartTime, out string Type)
        {
            // Scans all rows and keeps the last one whose number matches; the three outputs are
            // the cell values as strings.
            DataGridViewRow Row = null;

            // Grab the corresponding row
            foreach (DataGridViewRow TempRow in MainDataGridView.Rows)
            {
                if ((int)TempRow.Cells[NumberColumn.Name].Value == EventNumber)
                    Row = TempRow;
            }

            // Grab important cells
            Number = Row.Cells[NumberColumn.Name].Value.ToString();
            StartTime = Row.Cells[StartTimeColumn.Name].Value.ToString();
            Type = Row.Cells[TypeColumn.Name].Value.ToString();
        }

        /// <summary>
        /// Draws the whole control into a bitmap of its full size, then copies out the region from
        /// the limits panel's top-left across to the group box's right edge and down to the grid's
        /// bottom. With the Initialize layout (limits at (10, 40), grid left at 10, group box
        /// starting at x 216 and 450 wide), the crop width is 666 - 10 = 656.
        /// </summary>
        public Bitmap GetSnapshot()
        {
            // Region spanning the event limits, the table and the setup group box
            Point Location = MainEventLimits.Location;
            Size Size = new Size(SetupGroupBox.Right - MainDataGridView.Left, MainDataGridView.Bottom - MainEventLimits.Top);

            // Take a snapshot of everything
            Bitmap TabSnapshot = new Bitmap(Width, Height);
            DrawToBitmap(TabSnapshot, ClientRectangle);

            // Crop said snapshot
            Bitmap CroppedSnapshot = new Bitmap(Size.Width, Size.Height);

            using (Graphics Graphics = Graphics.FromImage(CroppedSnapshot))
                Graphics.DrawImage(TabSnapshot, new Rectangle(Point.Empty, Size), new Rectangle(Location, Size), GraphicsUnit.Pixel);

            return CroppedSnapshot;
        }

        /// <summary>
        /// Supplies the precision table for calculations.
        /// </summary>
        /// <param name="TheTable">Table to be copied into <see cref="Table"/>.</param>
        public void SupplyPrecisionTable(PrecisionTable TheTable)
        {
            Table = TheTable;
        }

        /// <summary>
        /// Supplies the number of samples per cycle for calculations.
        /// </summary>
        /// <param name="TheSamplesPerCycle">Number of samples per cycle to be copied into <see cref="SamplesPerCycle"/>.</param>
        public void SupplySamplesPerCycle(int TheSamplesPerCycle)
        {
            SamplesPerCycle = TheSamplesPerCycle;
        }

        /// <summary>
        /// Supplies the times for X axis of the chart.
        /// </summary>
        /// <param name="TheTimes">Array of relative time points in seconds (X-axis Time Array).</param>
        /// <param name="TheInterval">Interval between the times (X-axis Interval).</param>
        /// <param name="TheCurrentStartTime">Time to copy into <see cref="CurrentStartTime"/>.</param>
        /// <param name="TheCurrentEndTime">Time to copy into <see cref="CurrentEndTime"/>.</param>
        public void SupplyTimes(double[] TheTimes, double TheInterval, double TheCurrentStartTime, double TheCurrentEndTime)
        {
            // Copy input
            TotalXData = TheTimes;

            // Configure the TimeRangeForm
            TimeRangeForm.SetOriginal(TheTimes.First(), TheTimes.Last(), true, TheInterval);
            // SetOriginal has already taken the full range from the first to the last time; First
            // and Last need at least one element, so an empty TheTimes throws there. This call
            // then sets the current span, which UpdateTimeTrackers reads back.
            TimeRangeForm.SetTimeSpan(TheCurrentStartTime, TheCurrentEndTime, TotalXData);

            // Update Trackers
            UpdateTimeTrackers();
        }

        #endregion

        #region [ Abstract ]

        /// <summary>
        /// Supplies the thresholds to use for calculations.
        /// </summary>
        /// <param name="TheThresholds">Thresholds to be copied into <see cref="Thresholds"/>.</param>
        /// <param name="TheThresholdsUnits">Threshold units to be copied into <see cref="ThresholdsUnits"/>.</param>
        public abstract void SupplyThresholds(double[] TheThresholds, string[] TheThresholdsUnits);

        /// <summary>
        /// Supplies the events and populates the GUI.
        /// </summary>
        /// <param name="TheEvents">Events to be copied into <see cref="Events"/>.</param>
        /// <param name="HasGPSTimeStamps">Flag to convert event start times to timestamps.</param>
        public abstract void SupplyEvents(CWEventRecord[] TheEvents, bool HasGPSTimeStamps);

        /// <summary>
        /// Retrieves the values from the setup controls.
        /// </summary>
        /// <returns>CWEventTabSetupSettings.</returns>
        public abstract CWEventTabSetupSettings GetSetupSettings();

        /// <summary>
        /// Retrieves the values from the setup controls.
        /// </summary>
        /// <param name="StartTime">Start time of file.</param>
        /// <param name="FinishTime">End time of file.</param>
        /// <returns>CWEventTabSetupSettings.</returns>
        public abstract CWEventTabSetupSettings GetSetupSettings(DateTime StartTime, DateTime FinishTime);

        /// <summary>
        /// Populates values for the setup controls.
        /// </summary>
        /// <param name="SetupSettings">Intended values.</param>
        public abstract void SetSetupSettings(CWEventTabSetupSettings SetupSettings);

        #endregion

        #region [ Event Handlers ]

        /// <summary>
        /// Changed fires only when the row count equals Events.Length after an addition. With 12
        /// events added one row at a time, it fires once, on the twelfth row, so Events must be
        /// assigned before the rows are inserted.
        /// </summary>
        private void MainDataGridView_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            int Count = MainDataGridView.Rows.Count;
            SetAdvancedEnabled();

            // When count is updated
            if (Count == Events.Length)
                OnChanged(new CountEventArgs(Count));
        }

        /// <summary>
        /// Applies the same count rule as RowsAdded after rows are removed.
        /// </summary>
        private void MainDataGridView_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            int Count = MainDataGridView.Rows.Count;
            SetAdvancedEnabled();

            // When count is updated
            if (Count == Events.Length)
                OnChanged(new CountEventArgs(Count));
        }

        // Displays the clicked event
        private void MainDataGridView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // When the user clicks the first column
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0 && MainDataGridView.Columns[e.ColumnIndex] == NumberColumn)
            {
                // Header clicks have RowIndex -1 and are excluded by the check above; the Number
                // cell holds the event number used to look up the record.
                DataGridViewCell NumberCell = MainDataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex];

                // Array.Find returns null when no record has this number, and that null is passed
                // on to Display handlers.
                int EventNumber = (int)NumberCell.Value;

                // Grab desired event
                CWEventRecord Record = Array.Find(Events, Value => Value.GetEventNumber() == EventNumber);

                // Display event window
                OnDisplay(new DisplayCWEventEventArgs(Record));
            }
        }

        private void AdvancedButton_Click(object sender, EventArgs e)
        {
            // Modal: while the dialog is open, its CheckAll, UncheckAll, UncheckDuplicate,
            // ShowUnchecked and HideUnchecked events reach the handlers below.
            MainAdvancedForm.ShowDialog();
        }

        /// <summary>
        /// Checks every row and also makes every row visible, undoing HideUnchecked.
        /// </summary>
        private void MainAdvancedForm_CheckAll(object sender, EventArgs e)
        {
            foreach (DataGridViewRow Row in MainDataGridView.Rows)
            {
                Row.Cells[ExportColumn.Name].Value = true;
                Row.Visible = true;
            }
        }

        /// <summary>
        /// Unchecks every row but leaves visibility unchanged.
        /// </summary>
        private void MainAdvancedForm_UncheckAll(object sender, EventArgs e)
        {
            foreach (DataGridViewRow Row in MainDataGridView.Rows)
                Row.Cells[ExportColumn.Name].Value = false;
        }

        /// <summary>
        /// Builds a set of event numbers from EventHelper.GetUniqueEvents over all events. A
        /// checked row stays checked only if its number is in that set, and unchecked rows are
        /// never re-checked.
        /// </summary>
        private void MainAdvancedForm_UncheckDuplicate(object sender, EventArgs e)
        {
            EventRecord[] AllEvents = Events;
            HashSet<int> Duplicates = new HashSet<int>(EventHelper.GetUniqueEvents(AllEvents).Cast<CWEventRecord>().ToArray().Select(Event => Event.GetEventNumber()));

            foreach (DataGridViewRow Row in MainDataGridView.Rows)
            {
                DataGridViewCell NumberCell = Row.Cells[NumberColumn.Name];
                DataGridViewCell ExportCell = Row.Cells[ExportColumn.Name];

                int EventNumber = (int)NumberCell.Value;

                if ((bool)ExportCell.Value)
                    ExportCell.Value = Duplicates.Contains(EventNumber);
            }
        }

        /// <summary>
        /// Only unchecked rows are touched; checked rows stay visible either way, here and in
        /// HideUnchecked.
        /// </summary>
        private void MainAdvancedForm_ShowUnchecked(object sender, EventArgs e)
        {
            foreach (DataGridViewRow Row in MainDataGridView.Rows)
            {
                if (!(bool)Row.Cells[ExportColumn.Name].Value)
                    Row.Visible = true;
            }
        }

        private void MainAdvancedForm_HideUnchecked(object sender, EventArgs e)
        {
            foreach (DataGridViewRow Row in MainDataGridView.Rows)
            {
                if (!(bool)Row.Cells[ExportColumn.Name].Value)
                    Row.Visible = false;
            }
        }

        // Allows the user to change the time range
        private void TimeRangeButton_Click(object sender, EventArgs e)
        {
            // Primes the dialog with the last accepted range so it opens on the current selection;
            // on any result other than OK, the Current* fields are left unchanged.
            TimeRangeForm.SetTimeSpan(CurrentStartTime, CurrentEndTime, TotalXData);

            if (TimeRangeForm.ShowPopUpForm() == DialogResult.OK)
            {
                // Update Trackers
                UpdateTimeTrackers();
            }

        }

        /// <summary>
        /// Only raises Cancel; this method neither stops the timer nor re-enables the controls.
        /// </summary>
        private void CancelButton_Click(object sender, EventArgs e)
        {
            OnCancel(new EventArgs());
        }

        /// <summary>
        /// Runs on the UI thread every 50 ms while enabled, reading the progress fields under
        /// ProgressLock before updating the label.
        /// </summary>
        private void UpdateTimer_Tick(object sender, EventArgs e)
        {
            int TempSteps;
            int TempTotalSteps;
            string TempMessage;

            lock (ProgressLock)
            {
                TempSteps = Steps;
                TempTotalSteps = TotalSteps;
                TempMessage = Message;
            }

            ProgressMessageLabel.Text = Message;
        }

        #endregion

        #region [ Generated ]

        /// <summary>
        /// Releases the unmanaged resources used by the <see cref="UserControl"/> and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // components owns UpdateTimer, so disposing it also releases the timer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the designer layout. Initialize later moves and resizes the grid and limits
        /// panel, so the positions set here for them and for the side controls are replaced at
        /// startup.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DataGridViewCellStyle cCellStyle = new DataGridViewCellStyle();
            this.MainDataGridView = new System.Windows.Forms.DataGridView();
            this.SetupGroupBox = new System.Windows.Forms.GroupBox();
            this.TimeRangeToLabel = new System.Windows.Forms.Label();
            this.FinishTimeLabel = new System.Windows.Forms.Label();
            this.StartTimeLabel = new System.Windows.Forms.Label();
            this.TimeRangeButton = new System.Windows.Forms.Button();
            this.UpdateButton = new System.Windows.Forms.Button();
            this.CancelButton = new System.Windows.Forms.Button();
            this.ButtonPanel = new System.Windows.Forms.Panel();
            this.ProgressMessageLabel = new System.Windows.Forms.Label();
            this.UpdateTimer = new System.Windows.Forms.Timer(this.components);
            this.AdvancedButton = new System.Windows.Forms.Button();
            this.MainEventLimits = new PowerView2.Controls.CWEvents.EventLimits();
            this.NumberColumn = new System.Windows.Forms.DataGridViewButtonColumn();
            this.StartTimeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DurationColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TypeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MagnitudeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RelativeMagnitudeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ExportColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.MainDataGridView)).BeginInit();
            this.SetupGroupBox.SuspendLayout();
            this.ButtonPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // MainDataGridView
            // 
            this.MainDataGridView.AllowDrop = true;
            this.MainDataGridView.AllowUserToAddRows = false;
            this.MainDataGridView.AllowUserToDeleteRows = false;
            this.MainDataGridView.BackgroundColor = System.Drawing.Color.LightGray;
            cCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            cCellStyle.BackColor = System.Drawing.SystemColors.Control;
            cCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            cCellStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            cCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            cCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            cCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.MainDataGridView.ColumnHeadersDefaultCellStyle = cCellStyle;
            this.MainDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.MainDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.NumberColumn,
            this.StartTimeColumn,
            this.DurationColumn,
            this.TypeColumn,
            this.MagnitudeColumn,
            this.RelativeMagnitudeColumn,
            this.ExportColumn});
            this.MainDataGridView.Location = new System.Drawing.Point(0, 95);
            this.MainDataGridView.Name = "MainDataGridView";
            this.MainDataGridView.RowHeadersVisible = false;
            this.MainDataGridView.Size = new System.Drawing.Size(350, 200);
            this.MainDataGridView.TabIndex = 1;
            this.MainDataGridView.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.MainDataGridView_CellClick);
            this.MainDataGridView.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.MainDataGridView_RowsAdded);
            this.MainDataGridView.RowsRemoved += new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this.MainDataGridView_RowsRemoved);
            // 
            // SetupGroupBox
            // 
            this.SetupGroupBox.Controls.Add(this.TimeRangeToLabel);
            this.SetupGroupBox.Controls.Add(this.FinishTimeLabel);
            this.SetupGroupBox.Controls.Add(this.StartTimeLabel);
            this.SetupGroupBox.Controls.Add(this.TimeRangeButton);
            this.SetupGroupBox.Location = new System.Drawing.Point(356, 124);
            this.SetupGroupBox.Name = "SetupGroupBox";
            this.SetupGroupBox.Size = new System.Drawing.Size(450, 100);
            this.SetupGroupBox.TabIndex = 3;
            this.SetupGroupBox.TabStop = false;
            this.SetupGroupBox.Text = "Setup";
            // 
            // TimeRangeToLabel
            // 
            this.TimeRangeToLabel.AutoSize = true;
            this.TimeRangeToLabel.Location = new System.Drawing.Point(270, 44);
            this.TimeRangeToLabel.Name = "TimeRangeToLabel";
            this.TimeRangeToLabel.Size = new System.Drawing.Size(16, 13);
            this.TimeRangeToLabel.TabIndex = 2;
            this.TimeRangeToLabel.Text = "to";
            // 
            // FinishTimeLabel
            // 
            this.FinishTimeLabel.Location = new System.Drawing.Point(292, 44);
            this.FinishTimeLabel.Name = "FinishTimeLabel";
            this.FinishTimeLabel.Size = new System.Drawing.Size(135, 13);
            this.FinishTimeLabel.TabIndex = 3;
            this.FinishTimeLabel.Text = "0000/00/00 00:00:00.000";
            this.FinishTimeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // StartTimeLabel
            // 
            this.StartTimeLabel.Location = new System.Drawing.Point(129, 44);
            this.StartTimeLabel.Name = "StartTimeLabel";
            this.StartTimeLabel.Size = new System.Drawing.Size(135, 13);
            this.StartTimeLabel.TabIndex = 1;
            this.StartTimeLabel.Text = "0000/00/00 00:00:00.000";
            this.StartTimeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // TimeRangeButton
            // 
            this.TimeRangeButton.Location = new System.Drawing.Point(23, 39);
            this.TimeRangeButton.Name = "TimeRangeButton";
            this.TimeRangeButton.Size = new System.Drawing.Size(100, 23);
            this.TimeRangeButton.TabIndex = 0;
            this.TimeRangeButton.Text = "Change Range";
            this.TimeRangeButton.UseVisualStyleBackColor = true;
            this.TimeRangeButton.Click += new System.EventHandler(this.TimeRangeButton_Click);
            // 
            // UpdateButton
            // 
            this.UpdateButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.UpdateButton.Location = new System.Drawing.Point(147, 0);
            this.UpdateButton.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.UpdateButton.Name = "UpdateButton";
            this.UpdateButton.Size = new System.Drawing.Size(75, 23);
            this.UpdateButton.TabIndex = 0;
            this.UpdateButton.Text = "Update";
            this.UpdateButton.UseVisualStyleBackColor = true;
            // 
            // CancelButton
            // 
            this.CancelButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.CancelButton.Location = new System.Drawing.Point(228, 0);
            this.CancelButton.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.CancelButton.Name = "CancelButton";
            this.CancelButton.Size = new System.Drawing.Size(75, 23);
            this.CancelButton.TabIndex = 1;
            this.CancelButton.Text = "Cancel";
            this.CancelButton.UseVisualStyleBackColor = true;
            this.CancelButton.Click += new System.EventHandler(this.CancelButton_Click);
            // 
            // ButtonPanel
            // 
            this.ButtonPanel.Controls.Add(this.UpdateButton);
            this.ButtonPanel.Controls.Add(this.CancelButton);
            this.ButtonPanel.Location = new System.Drawing.Point(356, 230);
            this.ButtonPanel.Name = "ButtonPanel";
            this.ButtonPanel.Size = new System.Drawing.Size(450, 23);
            this.ButtonPanel.TabIndex = 4;
            // 
            // ProgressMessageLabel
            // 
            this.ProgressMessageLabel.Location = new System.Drawing.Point(356, 256);
            this.ProgressMessageLabel.Name = "ProgressMessageLabel";
            this.ProgressMessageLabel.Size = new System.Drawing.Size(450, 50);
            this.ProgressMessageLabel.TabIndex = 5;
            this.ProgressMessageLabel.Text = "Message";
            this.ProgressMessageLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // UpdateTimer
            // 
            this.UpdateTimer.Interval = 50;
            this.UpdateTimer.Tick += new System.EventHandler(this.UpdateTimer_Tick);
            // 
            // AdvancedButton
            // 
            this.AdvancedButton.Location = new System.Drawing.Point(356, 95);
            this.AdvancedButton.Name = "AdvancedButton";
            this.AdvancedButton.Size = new System.Drawing.Size(75, 23);
            this.AdvancedButton.TabIndex = 2;
            this.AdvancedButton.Text = "Advanced";
            this.AdvancedButton.UseVisualStyleBackColor = true;
            this.AdvancedButton.Click += new System.EventHandler(this.AdvancedButton_Click);
            // 
            // MainEventLimits
            // 
            this.MainEventLimits.AutoSize = true;
            this.MainEventLimits.Location = new System.Drawing.Point(0, 0);
            this.MainEventLimits.Name = "MainEventLimits";
            this.MainEventLimits.Size = new System.Drawing.Size(350, 89);
            this.MainEventLimits.TabIndex = 0;
            // 
            // NumberColumn
            // 
            this.NumberColumn.HeaderText = "Number";
            this.NumberColumn.Name = "NumberColumn";
            this.NumberColumn.ReadOnly = true;
            this.NumberColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.NumberColumn.Width = 55;
            // 
            // StartTimeColumn
            // 
            this.StartTimeColumn.HeaderText = "Start Time";
            this.StartTimeColumn.Name = "StartTimeColumn";
            this.StartTimeColumn.ReadOnly = true;
            this.StartTimeColumn.Width = 125;
            // 
            // DurationColumn
            // 
            this.DurationColumn.HeaderText = "Duration";
            this.DurationColumn.Name = "DurationColumn";
            this.DurationColumn.ReadOnly = true;
            this.DurationColumn.Width = 75;
            // 
            // TypeColumn
            // 
            this.TypeColumn.HeaderText = "Type";
            this.TypeColumn.Name = "TypeColumn";
            this.TypeColumn.Width = 75;
            // 
            // MagnitudeColumn
            // 
            this.MagnitudeColumn.HeaderText = "Magnitude";
            this.MagnitudeColumn.Name = "MagnitudeColumn";
            this.MagnitudeColumn.ReadOnly = true;
            this.MagnitudeColumn.Width = 75;
            // 
            // RelativeMagnitudeColumn
            // 
            this.RelativeMagnitudeColumn.HeaderText = "Relative Magnitude";
            this.RelativeMagnitudeColumn.Name = "RelativeMagnitudeColumn";
            this.RelativeMagnitudeColumn.ReadOnly = true;
            this.RelativeMagnitudeColumn.Width = 75;
            // 
            // ExportColumn
            // 
            this.ExportColumn.HeaderText = "Export";
            this.ExportColumn.Name = "ExportColumn";
            this.ExportColumn.Width = 50;
            // 
            // CWEventTabContent
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.AdvancedButton);
            this.Controls.Add(this.ProgressMessageLabel);
            this.Controls.Add(this.ButtonPanel);
            this.Controls.Add(this.MainEventLimits);
            this.Controls.Add(this.SetupGroupBox);
            this.Controls.Add(this.MainDataGridView);
            this.Name = "CWEventTabContent";
            this.Size = new System.Drawing.Size(915, 444);
            ((System.ComponentModel.ISupportInitialize)(this.MainDataGridView)).EndInit();
            this.SetupGroupBox.ResumeLayout(false);
            this.SetupGroupBox.PerformLayout();
            this.ButtonPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #endregion

    }
}
