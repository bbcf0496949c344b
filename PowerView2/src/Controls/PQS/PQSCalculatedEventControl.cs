using PowerView2.Records.EventRecords;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using PowerView2.Tabs;
using PowerView2.Events.Arguments;
using PowerView2.Events.Handlers;
using PowerView2.Elements.PQS.Selection;
using PowerView2.Helpers;

namespace PowerView2.Controls.PQS
{
    public partial class PQSCalculatedEventControl : UserControl
    {
        #region Fields

        private FileBase File;
        private CalculatedEventRecord[] EventRecords;
        private CalculatedEventsTab Tab;
        private QUANTITY Quantity;

        #endregion //Fields

        #region Properties

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PQSCalculatedEventSelection.Entry[] Entries
        {
            // Builds one entry per grid row in the current display order, capturing the number,
            // graph check and visibility. The cell casts assume every row was filled by
            // SetEventRecords.
            get
            {
                // Iterate over every row in the calc event datagrid and make an entry for it
                DataGridViewRow row;
                int number;
                bool selected;
                var entries = new PQSCalculatedEventSelection.Entry[MainDataGridView.Rows.Count];

                // Deselect any cell in the data grid
                MainCalculatedEventsThresholdTable.Select();

                for (int i = 0; i < MainDataGridView.Rows.Count; i++)
                {
                    row = MainDataGridView.Rows[i];
                    number = (int)row.Cells[NumberColumn.Name].Value;
                    selected = (bool)row.Cells[GraphColumn.Name].Value;

                    entries[i] = new PQSCalculatedEventSelection.Entry(number, selected, row.Visible);
                }

                return entries;
            }
            // Rows are matched to entries by position, and a row only takes the entry's check and
            // visibility when its number agrees. Any other row, including rows past the end of the
            // array, is left unchecked with its visibility unchanged.
            set
            {
                // Iterate over every row in the calc event datagrid
                DataGridViewRow row;
                PQSCalculatedEventSelection.Entry entry;
                int gridNumber;
                DataGridViewCell graphCell;

                for (int i = 0; i < this.MainDataGridView.Rows.Count; i++)
                {
                    row = this.MainDataGridView.Rows[i];
                    gridNumber = (int)row.Cells[NumberColumn.Name].Value; // Don't cast to string, otherwise number sorting will use lexicographical order (ie "10" < "2")
                    graphCell = row.Cells[GraphColumn.Name];

                    // Set graph check to false
                    graphCell.Value = false;

                    // Skip if the end of the entries has been reached
                    if (i < value.Length)
                    {
                        // Update check box and visibility if this row's event matches that of the entry at the same position
                        entry = value[i];
                        if (gridNumber == entry.Number)
                        {
                            graphCell.Value = entry.Checked;
                            row.Visible = entry.Visible;
                        }
                    }
                }
            }
        }
        #endregion

        #region Events

        public event EventHandler TabChanging;
        public event CalculatedEventsChangedEventHandler TabContentChanging;
        public event EventHandler TabChanged;
        public event CalculatedEventsChangedEventHandler TabContentChanged;

        #endregion

        #region Event-Handling Methods

        private void MainDataGridView_SelectionChanged(object sender, EventArgs e)
        {
            // Clear any highlight
            MainDataGridView.ClearSelection();
        }

        /// <summary>
        /// The changing and changed notifications are raised for every change, even ones for
        /// another quantity, so listeners always see them in pairs.
        /// </summary>
        private void Content_Changed(object sender, CalculatedEventsChangedEventArgs e)
        {
            // Notify any listeners that a change is being made to the content
            OnTabContentChanging(e);

            // Only update if the change concerns this control's quantity
            if (e.Quantity == Quantity)
            {
                // Set thresholds
                SetThresholds(Tab.GetThresholdTable(Quantity));

                // Set event records
                SetEventRecords(Tab.GetEventRecords(Quantity));
            }

            // Notify any listeners that a change has been made to the content
            OnTabContentChanged(e);
        }

        #endregion // Event-Handling Methods

        #region Constructors

        public PQSCalculatedEventControl()
        {
            InitializeComponent();
            Initialize();
        }

        #endregion //Constructors

        #region Methods

        private void Initialize()
        {
            UpdateDimensions();
        }

        private void UpdateDimensions()
        {
            // Get the width of the data grid's columns and the vertical scroll bar
            int totalColumnWidth = 0;
            foreach (DataGridViewColumn column in MainDataGridView.Columns)
            {
                totalColumnWidth += column.Width;
            }

            // Set the control's width, with a bit of padding
            MainDataGridView.Width = (int)Math.Round(totalColumnWidth + (SystemInformation.VerticalScrollBarWidth * 1.2));
            MainCalculatedEventsThresholdTable.Width = MainDataGridView.Width;
        }

        #region Private methods

        private string GetEventHeaderLine()
        {
            // Join the columns with a pipe, ignoring the graph column
            var labels = new List<string>();

            foreach (DataGridViewColumn column in this.MainDataGridView.Columns)
            {
                if (column == GraphColumn)
                    continue;

                labels.Add(column.HeaderText);
            }

            return String.Join("|", labels);
        }

        private string GetEventRowLine(DataGridViewRow TheRow)
        {
            // Join the columns in this row with a pipe, ignoring the graph column
            var values = new List<string>();

            foreach (DataGridViewCell cell in TheRow.Cells)
            {
                if (cell.OwningColumn == GraphColumn)
                    continue;

                // Cell values come from the row array in SetEventRecords, so none are null. Rows
                // added another way would throw here.
                values.Add(cell.Value.ToString());
            }

            return String.Join("|", values);
        }

        private void ClearTab()
        {
            EventRecords = new CalculatedEventRecord[0];
            if (Tab != null)
                Tab.GetContent().Changed -= Content_Changed;
            Tab = null;

            MainCalculatedEventsThresholdTable.Visible = false;
            MainDataGridView.Rows.Clear();
        }

        #endregion // Private methods

        #region Setter Methods

        /// <summary>
        /// The table is expected to have at least three rows: labels, then T labels, then B labels.
        /// A shorter array throws.
        /// </summary>
        private void SetThresholds(String[][] TheThresholdTable)
        {
            MainCalculatedEventsThresholdTable.SetLabels(TheThresholdTable[0]);
            MainCalculatedEventsThresholdTable.SetTLabels(TheThresholdTable[1]);
            MainCalculatedEventsThresholdTable.SetBLabels(TheThresholdTable[2]);
            MainCalculatedEventsThresholdTable.Visible = true;
        }

        private void SetEventRecords(CalculatedEventRecord[] TheEventRecords)
        {
            // Retrieve whether or not the file has GPS time stamps
            bool GPS = File.HasGPSTimeStamps;

            // Store the records
            EventRecords = TheEventRecords;

            // Clear the event grid
            MainDataGridView.Rows.Clear();

            // Populate the event grid
            foreach (CalculatedEventRecord er in EventRecords)
            {
                object[] passback = {   er.Number,       // Value for Number
                    er.TriggerTime.ToString(CalculatedEventRecord.GetTimeFormat(GPS)),
                    er.GetFormattedDuration(),
                    er.Flag,
                    er.GetFormattedMagnitude(),                          // Value for Magnitude
                    true
            };

                MainDataGridView.Rows.Add(passback);
            }

            // Sort the datagrid by number
            MainDataGridView.Sort(NumberColumn, ListSortDirection.Ascending);

            // Update the dimensions based on new data from the grid
            UpdateDimensions();
        }

        #endregion //Setter Methods

        #region Event Raising

        protected virtual void OnTabChanging(EventArgs e)
        {
            TabChanging?.Invoke(this, e);
        }

        protected virtual void OnTabContentChanging(CalculatedEventsChangedEventArgs e)
        {
            TabContentChanging?.Invoke(this, e);
        }

        protected virtual void OnTabChanged(EventArgs e)
        {
            TabChanged?.Invoke(this, e);
        }

        protected virtual void OnTabContentChanged(CalculatedEventsChangedEventArgs e)
        {
            TabContentChanged?.Invoke(this, e);
        }

        #endregion //Event Raising

        #region Public methods

        #region External interface

        public void SetFile(FileBase TheFile)
        {
            // Update the file
            File = TheFile;

            // Clear the tab
            ClearTab();
        }

        public void SetTab(CalculatedEventsTab TheTab)
        {
            // Only update if new tab is different from old tab
            if (Tab != TheTab)
            {
                // Notify any listeners that the tab is changing
                OnTabChanging(EventArgs.Empty);

                // Clear existing data
                ClearTab();

                // Update tab
                Tab = TheTab;

                // Check if the tab exists
                if (TheTab != null)
                {
                    // Register change event from this tab's content
                    var content = TheTab.GetContent();
                    // The handler is removed before it is added, so setting the same content again
                    // never subscribes twice.
                    content.Changed -= Content_Changed;
                    content.Changed += Content_Changed;
                }

                // Notify any listeners that the tab has changed
                OnTabChanged(EventArgs.Empty);
            }
        }

        public void SetQuantity(QUANTITY TheQuantity)
        {
            Quantity = TheQuantity;

            // These quantities use the single-row threshold layout. Any other quantity keeps the
            // current layout unchanged.
            switch (TheQuantity)
            {
                case QUANTITY.WATTS_CH4:
                case QUANTITY.VA_CH4:
                case QUANTITY.VAR_CH4:
                case QUANTITY.PF_CH4:
                case QUANTITY.UNBAL_I:
                case QUANTITY.UNBAL_V:
                    MainCalculatedEventsThresholdTable.SetForSingle();
                    break;
            }
        }

        /// <summary>
        /// Checking all rows also makes every row visible. UncheckAll leaves visibility alone.
        /// </summary>
        public void CheckAll()
        {
            foreach (DataGridViewRow Row in MainDataGridView.Rows)
            {
                Row.Cells[GraphColumn.Name].Value = true;
                Row.Visible = true;
            }
        }
        public void UncheckAll()
        {
            foreach (DataGridViewRow Row in MainDataGridView.Rows)
            {
                Row.Cells[GraphColumn.Name].Value = false;
            }
        }
        /// <summary>
        /// Only rows that are already checked change. A checked row stays checked only if its
        /// number is among the unique records from CalculatedEventHelper; unchecked rows stay
        /// unchecked.
        /// </summary>
        public void UncheckDuplicate()
        {
            // Get HashSet of all event numbers
            var numbers = new HashSet<int>(CalculatedEventHelper.GetUniqueEventRecords(EventRecords).Select(Event => Event.Number));

            DataGridViewCell numberCell;
            DataGridViewCell graphCell;
            int number;

            foreach (DataGridViewRow Row in MainDataGridView.Rows)
            {
                numberCell = Row.Cells[NumberColumn.Name];
                graphCell = Row.Cells[GraphColumn.Name];
                number = (int)numberCell.Value;

                if ((bool)graphCell.Value)
                    graphCell.Value = numbers.Contains(number);
            }
        }

        public void ShowUnchecked()
        {
            foreach (DataGridViewRow row in MainDataGridView.Rows)
            {
                if (!(bool)row.Cells[GraphColumn.Name].Value)
                    row.Visible = true;
            }
        }
        public void HideUnchecked()
        {
            foreach (DataGridViewRow row in MainDataGridView.Rows)
            {
                if (!(bool)row.Cells[GraphColumn.Name].Value)
                    row.Visible = false;
            }
        }

        /// <summary>
        /// Returns three pipe-joined lines in a fixed order: labels, T labels, B labels. They
        /// mirror SetThresholds.
        /// </summary>
        public string[] GetThresholdLines()
        {
            // This procedure is used for exports

            // Cache reference
            var table = MainCalculatedEventsThresholdTable;

            // Create list of column values
            var lines = new List<string> {
                String.Join("|", table.GetLabels()),
                String.Join("|", table.GetTLabels()),
                String.Join("|", table.GetBLabels())
                };

            // Return list of column values
            return lines.ToArray();
        }

        /// <summary>
        /// The header line is always first, then one line per checked row in grid order. Hidden
        /// rows that are checked are still exported, and a cell value containing a pipe is not
        /// escaped.
        /// </summary>
        public string[] GetEventLines()
        {
            // This procedure is used for exports

            var lines = new List<string>();

            // Add column headers
            lines.Add(GetEventHeaderLine());

            foreach (DataGridViewRow Row in this.MainDataGridView.Rows)
            {
                // Skip this row if it is not flagged for graphing
                if (!(bool)Row.Cells[GraphColumn.Name].Value)
                    continue;

                // Add row values
                lines.Add(GetEventRowLine(Row));
            }

            return lines.ToArray();
        }

        #endregion //External interface

        #endregion //Public methods

        #endregion //Methods
    }
}
