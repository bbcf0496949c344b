/*
 * Shows one kind of power-quality event (spike, inrush or sag/swell) as a sorted grid of numbered
 * rows with a Graph check box, under an EventLimits panel of thresholds. A SetupFor method sets
 * the kind and removes the columns it does not use, and each SetEvents overload adds cells by
 * position, so its value count matches only the columns left by the matching SetupFor call. Rows
 * come from two sources. SetFile reads events straight from a non-continuous TSQFile. SetTab
 * subscribes to a CWEventTab's content, whose Changed event rebuilds limits from the tab's setup
 * settings and reloads its events, scaled by the file given to SetFile. The Entries property saves
 * and restores check state and visibility, and GetThresholdLines and GetEventLines export limits
 * and checked rows as pipe-separated text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using PowerView2.EventRecords;
using PowerView2.Elements.PQS.Selection;
using PowerView2.Events.Arguments;
using PowerView2.Events.Handlers;
using PowerView2.Settings;
using PowerView2.Helpers;
using PowerView2.Records.EventRecords.Spike;
using PowerView2.Records.EventRecords.Inrush;
using PowerView2.Records.EventRecords.SagSwell;
using PowerView2.Records.EventRecords;
using PQProFramework.Data.Info.TSQ;
using PowerView2.Tabs.CWEvents;
using PowerView2.Controls.CWEvents;

namespace PowerView2.Controls.PQS
{
    public class PQSEventControl : UserControl
    {
        #region [ Members ]

        // Fields
        private EventType Type;
        /// <summary>
        /// Source of events and scale factors, set by SetFile; the CW overloads of SetEvents read
        /// its GPS flag and scales, so it must be set before tab content changes.
        /// </summary>
        private FileBase File;
        /// <summary>
        /// Events last loaded into the grid; UncheckDuplicate reads it, and ClearTab replaces it
        /// with an empty array.
        /// </summary>
        private EventRecord[] Events;
        /// <summary>
        /// Tab whose content Changed event this control is subscribed to, or null; ClearTab
        /// detaches and nulls it.
        /// </summary>
        private CWEventTab Tab;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Threshold panel above the grid; hidden by ClearTab and shown again whenever limits are
        /// loaded.
        /// </summary>
        private EventLimits MainEventLimits;
        private System.Windows.Forms.DataGridView MainDataGridView;
        private System.Windows.Forms.DataGridViewTextBoxColumn NumberColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn StartTimeColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn DurationColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn TypeColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn MagnitudeColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn RelativeMagnitudeColumn;
        /// <summary>
        /// Check box column marking rows to graph and export; every loaded row starts checked, and
        /// this column is left out of the pipe-separated lines.
        /// </summary>
        private System.Windows.Forms.DataGridViewCheckBoxColumn GraphColumn;

        #endregion

        #region [ Events ]

        /// <summary>
        /// Raised by SetTab before the old tab is cleared; TabChanged follows once the new one is
        /// subscribed. Neither is raised when SetFile clears the tab.
        /// </summary>
        public event EventHandler TabChanging;
        /// <summary>
        /// Raised around each reload in Content_Changed, passing on the CountEventArgs received
        /// from the tab content.
        /// </summary>
        public event CountEventHandler TabContentChanging;
        public event EventHandler TabChanged;
        public event CountEventHandler TabContentChanged;

        #endregion

        #region [ Properties ]

        /// <summary>
        /// Reads or restores, per grid row, the event number, Graph check and row visibility;
        /// hidden from the designer because it reflects rows that exist only at run time.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PQSEventSelection.Entry[] Entries
        {
            get
            {
                DataGridViewRow row;
                int number;
                bool flag;

                // One entry per grid row, in current grid order, which after Sort is ascending
                // event number.
                PQSEventSelection.Entry[] Entries = new PQSEventSelection.Entry[MainDataGridView.Rows.Count];

                // DEVNOTE: The position of this statement is critical because it updates the event limit
                //  values in response to what is in the text boxes. If the chart is refreshed at any time
                //  after the checkboxes are set but before the following step, the chart will look for the
                //  wrong event limits.
                MainEventLimits.Select();

                for (int i = 0; i < MainDataGridView.Rows.Count; i++)
                {
                    row = MainDataGridView.Rows[i];

                    // The casts rely on Number cells holding boxed int values and Graph cells bool
                    // values, as SetEvents stores them; hidden rows are still included, with their
                    // Visible state recorded.
                    number = (int)row.Cells[NumberColumn.Name].Value;
                    flag = (bool)row.Cells[GraphColumn.Name].Value;

                    Entries[i] = new PQSEventSelection.Entry(number, flag, row.Visible);
                }

                return Entries;
            }
            set
            {
                DataGridViewRow row;
                PQSEventSelection.Entry Entry;
                int number;
                DataGridViewCell cell;

                // For each row
                for (int i = 0; i < MainDataGridView.Rows.Count; i++)
                {
                    // Get the row, event number and graph check box
                    row = MainDataGridView.Rows[i];
                    // Matching is by index and then by number: a saved entry applies only if the
                    // row at the same index has the same event number. With saved numbers 1, 2, 3
                    // and rows 1, 2, 4, rows 1 and 2 get their saved check and visibility, while
                    // row 4 stays unchecked with its visibility unchanged. Rows past the end of
                    // the saved array are likewise left unchecked.
                    number = (int)row.Cells[NumberColumn.Name].Value;
                    cell = row.Cells[GraphColumn.Name];

                    // DEVNOTE: Without this default value of false, the first event OR'd with an predetermined event
                    //  set would always be checked. This way, it is guaranteed to start as off and is only set if
                    //  a saved PQSEventSelection matches this event.
                    cell.Value = false;

                    // If the index for an entry exists corresponding to this row
                    if (i < value.Length)
                    {
                        // Get the entry
                        Entry = value[i];

                        // If the entry has the same event number as the one for this row
                        if (number == Entry.Number)
                        {
                            // Set the display settings for this row
                            cell.Value = Entry.Checked;
                            row.Visible = Entry.Visible;
                        }
                    }
                }
            }
        }

        #endregion

        #region [ Constructors ]

        /// <summary>
        /// Builds the grid with all seven columns; a SetupFor method then removes the ones the
        /// event kind does not use.
        /// </summary>
        public PQSEventControl()
        {
            InitializeComponent();
        }

        #endregion

        #region [ Methods ]

        // DEVNOTE: When adding this control to a TableLayoutPanel, the panel uses the SizeChanged action of the
        //  control. Subscribig to the control's SizeChagned action did not work because it will call the
        //  UpdateDimensions method before the control has actually been resized. When this control is being
        //  used as a PQS control for MP2, the UpdateDimensions method is called by an PQS element update
        //  method. If the element is updated before the panel is resized, the control never gets its proper
        //  size. This is only an issue if the initial width of the data grid exceeds the parent control's
        //  tab width.
        // Private Methods

        private void UpdateDimensions()
        {
            // Sizes the grid to fit its remaining columns plus room for a vertical scroll bar; it
            // is re-run after columns are removed and after every reload.
            int totalColumnWidth = 0;

            foreach (DataGridViewColumn col in MainDataGridView.Columns)
            {
                totalColumnWidth += col.Width;
            }

            // The scroll bar width is padded by 20 percent and the total rounded: columns
            // totalling 400 pixels with a 17-pixel scroll bar give 400 + 20.4 = 420.4, so width
            // 420. The limits panel is then given the same width.
            MainDataGridView.Width = (int)Math.Round(totalColumnWidth + (SystemInformation.VerticalScrollBarWidth * 1.2));
            MainEventLimits.Width = MainDataGridView.Width;
        }

        /// <summary>
        /// Keeps rows in ascending event-number order, which the Entries setter relies on when it
        /// matches saved entries by index.
        /// </summary>
        private void Sort()
        {
            // Sort by event number
            MainDataGridView.Sort(NumberColumn, ListSortDirection.Ascending);
        }

        /// <summary>
        /// Header texts of the columns still in the grid, minus Graph, joined by '|', in column
        /// collection order; after SetupForSpike this gives 'Number|Time|Type'.
        /// </summary>
        private string GetEventHeaderLine()
        {
            List<string> LineItems = new List<string>();

            foreach (DataGridViewColumn col in MainDataGridView.Columns)
            {
                if ((object)col != (object)GraphColumn)
                    LineItems.Add(col.HeaderText);
            }

            return string.Join("|", LineItems);
        }

        /// <summary>
        /// Cell values in the same column order as the header line, again without Graph, so each
        /// exported row lines up with GetEventHeaderLine. NCW magnitudes appear as rounded doubles
        /// and CW magnitudes as the '0.0' strings already stored.
        /// </summary>
        private string GetEventRowLine(DataGridViewRow TheRow)
        {
            List<string> LineItems = new List<string>();

            foreach (DataGridViewCell cell in TheRow.Cells)
            {
                if ((object)cell.OwningColumn != (object)GraphColumn)
                    LineItems.Add(cell.Value.ToString());
            }

            return string.Join("|", LineItems);
        }

        private void SetLimits(EventType TheEventType, double[] TheLimits)
        {
            MainEventLimits.SetValues(TheEventType, TheLimits);
        }

        /// <summary>
        /// Used by Content_Changed, which supplies one unit per limit in the same order as the
        /// limits.
        /// </summary>
        private void SetLimits(EventType TheEventType, double[] TheLimits, string[] TheUnits)
        {
            MainEventLimits.SetValues(TheEventType, TheLimits, TheUnits);
        }

        /// <summary>
        /// Each overload replaces Events and all grid rows, adds one checked row per event, then
        /// sorts and resizes. A spike row holds four values, matching the four columns left by
        /// SetupForSpike.
        /// </summary>
        private void SetEvents(SpikeEvent[] TheEvents, string TheTriggerTimeFormat)
        {
            Events = TheEvents;
            MainDataGridView.Rows.Clear();

            foreach (SpikeEvent Event in TheEvents)
                MainDataGridView.Rows.Add(
                    /*Number*/                      Event.GetEventNumber(),
                    /*StartTime*/                   Event.GetEventTriggerTime().ToString(TheTriggerTimeFormat),
                    /*MaximumMagnitudeChannelType*/ Event.flag,
                    /*Graph*/                       true);
            
            Sort();
            UpdateDimensions();
        }

        /// <summary>
        /// Six values per row, matching the columns left by SetupForInrush; magnitudes are rounded
        /// to three decimals.
        /// </summary>
        private void SetEvents(InrushEvent[] TheEvents, string TheTriggerTimeFormat)
        {
            Events = TheEvents;
            MainDataGridView.Rows.Clear();

            // The relative magnitude subtracts a limit read back from MainEventLimits, so
            // SetNCWEvents sets the limits before calling this. For a magnitude of 12.3456 and a
            // limit of 10, the cell holds 2.346.
            foreach (InrushEvent Event in TheEvents)
                MainDataGridView.Rows.Add(
                  /*Number*/                       Event.GetEventNumber(),
                  /*StartTime*/                    Event.GetEventTriggerTime().ToString(TheTriggerTimeFormat),
                  /*MaximumMagnitudeChannelType*/  Event.type,
                  /*Magnitude*/                    Math.Round((double)Event.Magnitude, 3),
                  /*RelativeMagnitude*/            Math.Round((double)(Event.Magnitude - MainEventLimits.GetLimit("")), 3),
                  /*Graph*/                        true);

            Sort();
            UpdateDimensions();
        }

        private void SetEvents(SagSwellEvent[] TheEvents, string TheTriggerTimeFormat)
        {
            // Seven values per row fill all seven columns by position; GetFormatted supplies the
            // two text values, and magnitudes are rounded to one decimal.
            string channelType, phaseType;

            Events = TheEvents;
            MainDataGridView.Rows.Clear();

            foreach (SagSwellEvent Event in TheEvents)
            {
                Event.GetFormatted(out channelType, out phaseType);

                MainDataGridView.Rows.Add(
                  /*Number*/                       Event.GetEventNumber(),
                  /*StartTime*/                    Event.GetEventTriggerTime().ToString(TheTriggerTimeFormat),
                  /*MaximumMagnitudeChannelType*/  channelType,
                  /*MaximumMagnitudePhaseType*/    phaseType,
                  /*Magnitude*/                    Math.Round((double)Event.Magnitude, 1),
                  /*RelativeMagnitude*/            Math.Round((double)Event.RelativeMagnitude, 1),
                  /*Graph*/                        true);
            }

            Sort();
            UpdateDimensions();
        }

        /// <summary>
        /// Like the NCW spike overload, but the time format comes from the file's GPS flag through
        /// CWEventRecord.GetTimeFormat, so File must already be set.
        /// </summary>
        private void SetEvents(CWSpikeEvent[] TheEvents)
        {
            Events = TheEvents;
            MainDataGridView.Rows.Clear();

            foreach (CWSpikeEvent Event in TheEvents)
                MainDataGridView.Rows.Add(
                    /*Number*/                      Event.GetEventNumber(),
                    /*StartTime*/                   Event.GetEventTriggerTime().ToString(CWEventRecord.GetTimeFormat(File.HasGPSTimeStamps)),
                    /*MaximumMagnitudeChannelType*/ Event.Flag,
                    /*Graph*/                       true);

            Sort();
            UpdateDimensions();
        }

        private void SetEvents(CWInrushEvent[] TheEvents)
        {
            // Scale factors are read once from the file and applied to every event. Each magnitude
            // is rounded to one decimal and stored as a '0.0' string, so 3 becomes '3.0' and 12.46
            // becomes '12.5'.
            float viScale = File.GetIScale();
            float i4Scale = File.GetI4Scale();

            Events = TheEvents;
            MainDataGridView.Rows.Clear();

            foreach (CWInrushEvent Event in TheEvents)
            {
                float magnitude = (float)Math.Round(Event.GetMagnitude(viScale, i4Scale), 1);
                float relativeMagnitude = (float)Math.Round(Event.GetRelativeMagnitude(viScale, i4Scale), 1);

                MainDataGridView.Rows.Add(
                    /*Number*/                         Event.GetEventNumber(),
                    /*StartTime*/                      Event.GetEventTriggerTime().ToString(CWEventRecord.GetTimeFormat(File.HasGPSTimeStamps)),
                    /*MaximumMagnitudeChannelType*/    Event.Flag,
                    /*Magnitude*/                      magnitude.ToString("0.0"),
                    /*RelativeMagnitude*/              relativeMagnitude.ToString("0.0"),
                    /*Graph*/                          true);
            }
            Sort();
            UpdateDimensions();
        }

        private void SetEvents(CWSagSwellEvent[] TheEvents)
        {
            // Voltage counterpart of the CW inrush overload: the file's voltage scales feed
            // GetMagnitude and GetRelativeMagnitude, and the two formatted strings fill the third
            // and fourth columns.
            float vScale = File.GetVScale();
            float v4Scale = File.GetV4Scale();

            Events = TheEvents;
            MainDataGridView.Rows.Clear();

            foreach (CWSagSwellEvent Event in TheEvents)
            {
                string channelType, phaseType;
                float magnitude, relativeMagnitude;

                Event.GetFormatted(out channelType, out phaseType);
                magnitude = (float)Math.Round(Event.GetMagnitude(vScale, v4Scale), 1);
                relativeMagnitude = (float)Math.Round(Event.GetRelativeMagnitude(vScale, v4Scale), 1);

                MainDataGridView.Rows.Add(
                    /*Number*/                         Event.GetEventNumber(),
                    /*StartTime*/                      Event.GetEventTriggerTime().ToString(CWEventRecord.GetTimeFormat(File.HasGPSTimeStamps)),
                    /*MaximumMagnitudeChannelType*/    channelType,
                    /*MaximumMagnitudePhaseType*/      phaseType,
                    /*Magnitude*/                      magnitude.ToString("0.0"),
                    /*RelativeMagnitude*/              relativeMagnitude.ToString("0.0"),
                    /*Graph*/                          true);
            }
            Sort();
            UpdateDimensions();
        }

        /// <summary>
        /// Resets to an empty state with no events, no subscription, hidden limits and no rows. It
        /// raises no tab events; SetTab raises them around its own call.
        /// </summary>
        private void ClearTab()
        {
            Events = new EventRecord[0];

            // Unsubscribing here stops an old tab's content from reloading this control after the
            // tab is replaced or the file changes.
            if ((object)Tab != null)
                Tab.GetContent().Changed -= Content_Changed;

            Tab = null;

            MainEventLimits.Visible = false;
            MainDataGridView.Rows.Clear();
        }

        /// <summary>
        /// Loads events directly from the file only when it is a TSQFile that is not continuous;
        /// for any other file the grid stays empty and the limits stay hidden after ClearTab.
        /// </summary>
        private void SetNCWEvents()
        {
            TSQFile ncwFile = File as TSQFile;

            if ((object)ncwFile != null)
            {
                // GPS-stamped files show six fractional second digits, others three.
                string TriggerTimeFormat = ncwFile.HasGPSTimeStamps ? "yyyy/MM/dd HH:mm:ss.ffffff" : "yyyy/MM/dd HH:mm:ss.fff";

                if (!ncwFile.IsContinuous())
                {
                    MainEventLimits.Visible = true;

                    // Limits are set before rows because the inrush overload reads a limit back to
                    // compute relative magnitude.
                    SetLimits(Type, ncwFile.GetEventLimits(Type));

                    // Only the branch matching Type runs; if Type is none of these three, no rows
                    // are added.
                    if (Type == EventType.Spike)
                        SetEvents(ncwFile.GetSpikeEvents().ToArray(), TriggerTimeFormat);

                    if (Type == EventType.Inrush)
                        SetEvents(ncwFile.GetInrushEvents().ToArray(), TriggerTimeFormat);

                    if (Type == EventType.SagSwell)
                        SetEvents(ncwFile.GetSagSwellEvents().ToArray(), TriggerTimeFormat);
                }
            }
        }

        /// <summary>
        /// Each On method invokes its event only when something is subscribed; derived classes can
        /// override them to add behaviour.
        /// </summary>
        protected virtual void OnTabChanging(EventArgs e)
        {
            // Call any subscribed event
            if ((object)TabChanging != null)
                TabChanging(this, e);
        }

        /// <summary>
        /// Called at the start of Content_Changed, before limits and rows are rebuilt;
        /// OnTabContentChanged is called after.
        /// </summary>
        protected virtual void OnTabContentChanging(CountEventArgs e)
        {
            if (TabContentChanging != null)
                TabContentChanging(this, e);
        }

        protected virtual void OnTabChanged(EventArgs e)
        {
            // Call any subscribed event
            if ((object)TabChanged != null)
                TabChanged(this, e);
        }

        protected virtual void OnTabContentChanged(CountEventArgs e)
        {
            if (TabContentChanged != null)
                TabContentChanged(this, e);
        }

        #region [ Public Methods ]

        /// <summary>
        /// Sets the kind to spike and strips the grid to Number, Time, Type and Graph. Call it
        /// once, before events are loaded, since removed columns are never re-added.
        /// </summary>
        public void SetupForSpike()
        {
            Type = EventType.Spike;
            StartTimeColumn.HeaderText = "Time";
            MainDataGridView.Columns.Remove(DurationColumn);
            MainDataGridView.Columns.Remove(MagnitudeColumn);
            MainDataGridView.Columns.Remove(RelativeMagnitudeColumn);

            UpdateDimensions();
        }

        /// <summary>
        /// Keeps every column except Duration, giving the six cells the inrush overloads add.
        /// </summary>
        public void SetupForInrush()
        {
            Type = EventType.Inrush;
            MainDataGridView.Columns.Remove(DurationColumn);

            UpdateDimensions();
        }

        /// <summary>
        /// Keeps all seven columns; only the kind and the size change.
        /// </summary>
        public void SetupForSagSwell()
        {
            Type = EventType.SagSwell;

            UpdateDimensions();
        }

        /// <summary>
        /// Switching files also drops any tab subscription, so a CW tab must be set again
        /// afterwards. NCW events load at once if the file supports them.
        /// </summary>
        public void SetFile(FileBase TheFile)
        {
            File = TheFile;

            ClearTab();

            SetNCWEvents();
        }

        public void SetTab(CWEventTab TheTab)
        {
            // Does nothing if the same tab is passed again. Passing null leaves the control
            // cleared and unsubscribed.
            if ((object)Tab != (object)TheTab)
            {
                OnTabChanging(EventArgs.Empty);

                ClearTab();

                Tab = TheTab;

                // Subscribe to the event controls content source changed event
                if ((object)TheTab != null)
                {
                    CWEventTabContent content = TheTab.GetContent();

                    // The handler is removed before it is added so repeated calls on the same
                    // content never subscribe twice. Content from a previously set tab is
                    // unsubscribed by ClearTab.
                    content.Changed -= Content_Changed;
                    content.Changed += Content_Changed;
                }

                // Rows are not loaded here; they appear when the content next raises Changed and
                // Content_Changed runs.
                OnTabChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Checks every row and also makes hidden rows visible again, unlike UncheckAll, which
        /// leaves visibility alone.
        /// </summary>
        public void CheckAll()
        {
            foreach (DataGridViewRow row in MainDataGridView.Rows)
            {
                row.Cells[GraphColumn.Name].Value = true;
                row.Visible = true;
            }
        }

        public void UncheckAll()
        {
            foreach (DataGridViewRow row in MainDataGridView.Rows)
                row.Cells[GraphColumn.Name].Value = false;
        }

        public void UncheckDuplicate()
        {
            // Set of the event numbers that EventHelper.GetUniqueEvents returns for the loaded
            // Events.
            HashSet<int> eventNumbers = new HashSet<int>(
                EventHelper.GetUniqueEvents(Events).Select(Event => Event.GetEventNumber()));

            DataGridViewCell eventNumberCell;
            DataGridViewCell graphCheckBox;
            int eventNumber;

            foreach (DataGridViewRow row in MainDataGridView.Rows)
            {
                eventNumberCell = row.Cells[NumberColumn.Name];
                graphCheckBox = row.Cells[GraphColumn.Name];

                // Only checked rows are touched, and they can only be unchecked. With rows 1, 2
                // and 3 checked and unique numbers {1, 3}, row 2 is unchecked; an unchecked row
                // stays unchecked even if its number is unique.
                eventNumber = (int)eventNumberCell.Value;

                // If the checkbox is checked
                if ((bool)graphCheckBox.Value)
                {
                    // Check it if this is a unique event, otherwise uncheck it
                    graphCheckBox.Value = eventNumbers.Contains(eventNumber);
                }
            }
        }

        /// <summary>
        /// Reveals unchecked rows; checked rows keep their visibility.
        /// </summary>
        public void ShowUnchecked()
        {
            foreach (DataGridViewRow row in MainDataGridView.Rows)
            {
                if (!(bool)row.Cells[GraphColumn.Name].Value)
                    row.Visible = true;
            }
        }

        /// <summary>
        /// Hides unchecked rows so only checked ones show; ShowUnchecked or CheckAll brings them
        /// back.
        /// </summary>
        public void HideUnchecked()
        {
            foreach (DataGridViewRow row in MainDataGridView.Rows)
            {
                if (!(bool)row.Cells[GraphColumn.Name].Value)
                    row.Visible = false;
            }
        }

        public string[] GetThresholdLines()
        {
            // Threshold lines from the limits panel, using the same '|' separator as the event
            // lines.
            return MainEventLimits.GetLines("|");
        }

        public string[] GetEventLines()
        {
            List<string> Lines = new List<string>();

            // Header first, then one line per checked row in grid order. Visibility is not
            // consulted, so a checked row that is hidden is still exported.
            Lines.Add(GetEventHeaderLine());

            foreach (DataGridViewRow row in MainDataGridView.Rows)
            {
                if ((bool)row.Cells[GraphColumn.Name].Value)
                    Lines.Add(GetEventRowLine(row));
            }

            return Lines.ToArray();
        }

        #endregion

        #endregion

        #region [ Event Handlers ]

        // Checking or unchecking check boxes causes the current cell for the data grid view to be change
        //  to top left most cell. This handler clears the default and startup selected cell to eliminate
        //  the blank selection highlighting when the users checks or unchecks a check box by clearing the
        //  selection on every selection change.
        private void MainDataGridView_SelectionChanged(object sender, EventArgs e)
        {
            MainDataGridView.ClearSelection();
        }

        // This event handler is called when properties for the CWEventTabContent have
        //  changed. Assumes the tab is not null. Tab changes are handled by the parent control
        private void Content_Changed(object sender, CountEventArgs e)
        {
            // Call any subscribed event
            OnTabContentChanging(e);

            // Limits are shown even if the settings turn out null; in that case neither limits nor
            // rows are rebuilt, and the previous rows stay.
            MainEventLimits.Visible = true;

            if (Type == EventType.Spike)
            {
                // The settings are cast directly, so the tab must hold the settings class matching
                // Type. Events are likewise cast with Cast<T>, which throws if any event is of
                // another type.
                CWSpikeEventTabSetupSettings Settings = (CWSpikeEventTabSetupSettings)Tab.GetSetupSettings();

                if ((object)Settings != null)
                {
                    // Each limit is nominal times percent over 100: a nominal of 120 with a 110
                    // percent threshold gives 132. Limits and units are paired in the same order.
                    double VI_Limit = Settings.Nominal * Settings.ThresholdPercent / 100.0D;
                    double VI4_Limit = Settings.V4Nominal * Settings.V4ThresholdPercent / 100.0D;
                    string VIUnit = Settings.NominalUnit;
                    string VI4Unit = Settings.V4NominalUnit;
                    double[] VIlimits = { VI_Limit, VI4_Limit };
                    string[] VIunits = { VIUnit, VI4Unit };

                    SetLimits(Type, VIlimits, VIunits);
                    SetEvents(Tab.GetEvents().Cast<CWSpikeEvent>().ToArray());
                }
            }

            if (Type == EventType.Inrush)
            {
                CWInrushEventTabSetupSettings Settings = (CWInrushEventTabSetupSettings)Tab.GetSetupSettings();

                if ((object)Settings != null)
                {
                    // Same formula for current: a nominal of 50 with a 150 percent over-threshold
                    // gives 75.
                    double I_Limit = Settings.Nominal * Settings.OverThresholdPercent / 100.0D;
                    double I4_Limit = Settings.I4Nominal * Settings.I4OverThresholdPercent / 100.0D;
                    string IUnit = Settings.NominalUnit;
                    string I4Unit = Settings.I4NominalUnit;
                    double[] Ilimits = { I_Limit, I4_Limit };
                    string[] Iunits = { IUnit, I4Unit };

                    SetLimits(Type, Ilimits, Iunits);
                    SetEvents(Tab.GetEvents().Cast<CWInrushEvent>().ToArray());
                }
            }

            if (Type == EventType.SagSwell)
            {
                CWSagSwellEventTabSetupSettings Settings = (CWSagSwellEventTabSetupSettings)Tab.GetSetupSettings();

                if ((object)Settings != null)
                {
                    // Over and under limits share one nominal: 230 with 110 and 90 percent gives
                    // 253 and 207.
                    double V_OverLimit = Settings.Nominal * Settings.OverThresholdPercent / 100.0D;
                    double V_UnderLimit = Settings.Nominal * Settings.UnderThresholdPercent / 100.0D;
                    // The V4 limits are computed from Settings.V4Nominal, and their unit comes
                    // from V4NominalUnit.
                    double V4_OverLimit = Settings.V4Nominal * Settings.V4OverThresholdPercent / 100.0D;
                    double V4_UnderLimit = Settings.V4Nominal * Settings.V4UnderThresholdPercent / 100.0D;
                    string VUnit = Settings.NominalUnit;
                    string V4Unit = Settings.V4NominalUnit;
                    // Format limits and units to account for specific order of CWSagSwellEvent columns
                    double[] Vlimits = { V_OverLimit, V_OverLimit, V_OverLimit, V4_OverLimit, V_UnderLimit, V_UnderLimit, V_UnderLimit, V4_UnderLimit };
                    // Units repeat in the same slots as their limits, so each of the eight limits
                    // keeps the unit of the nominal it came from.
                    string[] Vunits = { VUnit, VUnit, VUnit, V4Unit, VUnit, VUnit, VUnit, V4Unit };

                    SetLimits(Type, Vlimits, Vunits);
                    SetEvents(Tab.GetEvents().Cast<CWSagSwellEvent>().ToArray());
                }
            }

            // Call any subscribed event
            OnTabContentChanged(e);
        }

        #endregion

        #region [ Component Designer generated code ]

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes designer components only on explicit disposal; base.Dispose then disposes
            // the child grid and limits panel.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            this.MainDataGridView = new System.Windows.Forms.DataGridView();
            this.MainEventLimits = new EventLimits();
            this.NumberColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.StartTimeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DurationColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TypeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MagnitudeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RelativeMagnitudeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.GraphColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.MainDataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // MainDataGridView
            // 
            this.MainDataGridView.AllowUserToAddRows = false;
            this.MainDataGridView.AllowUserToDeleteRows = false;
            this.MainDataGridView.AllowUserToResizeColumns = false;
            this.MainDataGridView.AllowUserToResizeRows = false;
            this.MainDataGridView.BackgroundColor = System.Drawing.Color.LightGray;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.MainDataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.MainDataGridView.ColumnHeadersHeight = 35;
            this.MainDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.MainDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.NumberColumn,
            this.StartTimeColumn,
            this.DurationColumn,
            this.TypeColumn,
            this.MagnitudeColumn,
            this.RelativeMagnitudeColumn,
            this.GraphColumn});
            this.MainDataGridView.Location = new System.Drawing.Point(0, 95);
            this.MainDataGridView.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.MainDataGridView.Name = "MainDataGridView";
            this.MainDataGridView.RowHeadersVisible = false;
            this.MainDataGridView.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.MainDataGridView.Size = new System.Drawing.Size(350, 300);
            this.MainDataGridView.TabIndex = 1;
            this.MainDataGridView.SelectionChanged += new System.EventHandler(this.MainDataGridView_SelectionChanged);
            // 
            // MainEventLimits
            // 
            this.MainEventLimits.AutoSize = true;
            this.MainEventLimits.Location = new System.Drawing.Point(0, 0);
            this.MainEventLimits.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.MainEventLimits.Name = "MainEventLimits";
            this.MainEventLimits.Size = new System.Drawing.Size(350, 89);
            this.MainEventLimits.TabIndex = 0;
            // 
            // NumberColumn
            // 
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.NumberColumn.DefaultCellStyle = dataGridViewCellStyle2;
            this.NumberColumn.HeaderText = "Number";
            this.NumberColumn.Name = "NumberColumn";
            this.NumberColumn.ReadOnly = true;
            this.NumberColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.NumberColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.NumberColumn.Width = 75;
            // 
            // StartTimeColumn
            // 
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.StartTimeColumn.DefaultCellStyle = dataGridViewCellStyle3;
            this.StartTimeColumn.HeaderText = "Start Time";
            this.StartTimeColumn.Name = "StartTimeColumn";
            this.StartTimeColumn.ReadOnly = true;
            this.StartTimeColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.StartTimeColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.StartTimeColumn.Width = 175;
            // 
            // DurationColumn
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.DurationColumn.DefaultCellStyle = dataGridViewCellStyle4;
            this.DurationColumn.HeaderText = "Duration";
            this.DurationColumn.Name = "DurationColumn";
            this.DurationColumn.ReadOnly = true;
            this.DurationColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.DurationColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // TypeColumn
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.TypeColumn.DefaultCellStyle = dataGridViewCellStyle5;
            this.TypeColumn.HeaderText = "Type";
            this.TypeColumn.Name = "TypeColumn";
            this.TypeColumn.ReadOnly = true;
            this.TypeColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.TypeColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // MagnitudeColumn
            // 
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.MagnitudeColumn.DefaultCellStyle = dataGridViewCellStyle6;
            this.MagnitudeColumn.HeaderText = "Magnitude";
            this.MagnitudeColumn.Name = "MagnitudeColumn";
            this.MagnitudeColumn.ReadOnly = true;
            this.MagnitudeColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.MagnitudeColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // RelativeMagnitudeColumn
            // 
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.RelativeMagnitudeColumn.DefaultCellStyle = dataGridViewCellStyle7;
            this.RelativeMagnitudeColumn.HeaderText = "Relative Magnitude";
            this.RelativeMagnitudeColumn.Name = "RelativeMagnitudeColumn";
            this.RelativeMagnitudeColumn.ReadOnly = true;
            this.RelativeMagnitudeColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.RelativeMagnitudeColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // GraphColumn
            // 
            this.GraphColumn.HeaderText = "Graph";
            this.GraphColumn.Name = "GraphColumn";
            this.GraphColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.GraphColumn.Width = 50;
            // 
            // PQSEventControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.MainEventLimits);
            this.Controls.Add(this.MainDataGridView);
            this.Name = "PQSEventControl";
            this.Size = new System.Drawing.Size(350, 395);
            ((System.ComponentModel.ISupportInitialize)(this.MainDataGridView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
