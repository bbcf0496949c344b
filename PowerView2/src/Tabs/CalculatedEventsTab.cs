/*
 * Shows calculated events either as a table (Content) or as an RMS graph of one selected event,
 * swapping between the two with SetGraphEnabled. When Content asks for an update, the events are
 * calculated asynchronously, and the user is asked whether to load the result into the table. When
 * Content asks to display an event, the graph path starts: DisplayEventRecord, then RefreshGraph,
 * then one RequestData per side. Each result comes back through FileRequestComplete, then
 * ChangeYData, then ChangeXData and UpdateGraph. Data boxes, bubbles and delta-time states are
 * kept per event in arrays indexed by event number minus one. They are saved before moving to
 * another event and restored after every redraw, and GetSettings and SetSettings carry them across
 * saved settings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using PowerView2.Constants;
using PowerView2.Framework;
using AppContext = PowerView2.Framework.AppContext;
using PowerView2.Helpers;
using PowerView2.Properties;
using PowerView2.Records.EventRecords;
using PowerView2.Settings;
using PowerView2.States.Organizers;


namespace PowerView2.Tabs
{
    /// <summary>
    /// The table and the graph are never visible together: SetGraphEnabled shows Content exactly
    /// when the graph controls are hidden.
    /// </summary>
    public class CalculatedEventsTab : MyTab
    {
        #region Fields

        /// <summary>
        /// Created in code rather than in the designer, and only visible while the graph is shown;
        /// clicking it returns to the table.
        /// </summary>
        private Button TableButton;

        private Controls.CalculatedEventsContent Content;

        /// <summary>
        /// Returned negated from the calculation's progress callback, so the calculation keeps
        /// going while this stays false. It is volatile because that callback reads it outside the
        /// UI thread's Invoke path.
        /// </summary>
        private volatile bool Cancelling;

        /// <summary>
        /// While true, GoToRecord and MeasurementChanged do nothing. DisplayEventRecord sets it
        /// while changing the trackbar and combos, so those changes start no data requests, and
        /// then makes a single RefreshGraph.
        /// </summary>
        private bool Inhibit;

        /// <summary>
        /// When true, RefreshGraph limits the graph to the event's own channel. Prev and Next clear
        /// it for the length of a step, so stepping shows all channels (-1).
        /// </summary>
        private bool UseEventChannel = true;

        /// <summary>
        /// Channel passed to drawGraph. UpdateGraph turns any value outside 1 to 4 into -1, and
        /// ChangeYData resets it to -1 after each full redraw.
        /// </summary>
        private int ChannelToShow;

        /// <summary>
        /// The event's time points repeated once per subset, so it lines up with the combined left
        /// and right Y data.
        /// </summary>
        private double[] XData;

        /// <summary>
        /// One slot per trackbar position, sized by tb.Maximum and indexed by event number minus
        /// one. DataBoxes, Bubbles and DeltaTimeOrganizerStates are always read and written with
        /// the same index.
        /// </summary>
        private DataBoxInfo[][] DataBoxes;

        private BubbleInfo[][] Bubbles;

        private DeltaTimeOrganizerState[] DeltaTimeOrganizerStates;

        private System.ComponentModel.IContainer components;

        #endregion

        #region Constructors

        /// <summary>
        /// InitializeComponent must run first so that components exists before Initialize adds
        /// controls.
        /// </summary>
        public CalculatedEventsTab(string TheText, MainWindow TheParent)
            : base(TheParent, true, false)
        {
            InitializeComponent();

            Initialize(TheText);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gates GoToRecord, MeasurementChanged, MakeWantData, ModifyCSVDetails and GetSettings,
        /// which act on the graph only while it is shown.
        /// </summary>
        public bool GraphEnabled { get; private set; }

        /// <summary>
        /// Set from the table, or by stepping through events of one quantity. TableButton_Click
        /// sets it back to null.
        /// </summary>
        public CalculatedEventRecord SelectedEventRecord { get; private set; }

        #endregion

        #region Methods

        #region Private

        /// <summary>
        /// CSV and PQDIF export start visible but disabled. Content_Changed enables them once
        /// Content reports at least one event.
        /// </summary>
        private void Initialize(string TheText)
        {
            Text = TheText;

            csv.Visible = true;
            SetCSVEnabled(false);
            pqdif.Visible = true;
            SetPQDIFEnabled(false);

            TableButton = new Button();
            TableButton.TabIndex = 50;
            // Places the Table button below textButton, one databox height plus 3 pixels lower.
            TableButton.Location = new System.Drawing.Point(textButton.Location.X, textButton.Location.Y + databox.Height + 3);
            TableButton.Text = "Table";
            TableButton.Visible = false;
            TableButton.Click += TableButton_Click;
            Controls.Add(TableButton);

            Content = new Controls.CalculatedEventsContent();
            Content.Dock = DockStyle.Fill;
            Content.SetFile(AppContext.File);
            Content.Changed += Content_Changed;
            Content.Update += Content_Update;
            Content.Display += Content_Display;
            Controls.Add(Content);

            // The tab opens on the table; the graph is only enabled once an event is displayed.
            SetGraphEnabled(false);
        }

        /// <summary>
        /// Every data box and bubble slot starts as an empty array, so restoring an event that was
        /// never visited clears the screen instead of failing on null. Delta-time slots start as
        /// null.
        /// </summary>
        private void CreateBackupArrays()
        {
            DataBoxes = new DataBoxInfo[tb.Maximum][];

            Bubbles = new BubbleInfo[tb.Maximum][];

            DeltaTimeOrganizerStates = new DeltaTimeOrganizerState[tb.Maximum];

            for (int i = 0; i < DataBoxes.Length; i++)
            {
                DataBoxes[i] = new DataBoxInfo[0];
            }

            // Bubbles has the same length as DataBoxes, so DataBoxes.Length bounds this loop too.
            for (int i = 0; i < DataBoxes.Length; i++)
            {
                Bubbles[i] = new BubbleInfo[0];
            }
        }

        private void SetGraphEnabled(bool IsEnabled)
        {
            GraphEnabled = IsEnabled;

            pesgo1.Visible = IsEnabled;

            // The right combo stays hidden in both modes, but MeasurementChanged still needs it to
            // have a selected item.
            rightCombo.Visible = false;

            numLabel.Visible = IsEnabled;
            leftCombo.Visible = IsEnabled;
            zoomIt.Visible = IsEnabled;
            unZoom.Visible = IsEnabled;
            databox.Visible = IsEnabled;
            pointer.Visible = IsEnabled;
            deltaT.Visible = IsEnabled;
            textButton.Visible = IsEnabled;
            play.Visible = IsEnabled;
            tb.Visible = IsEnabled;
            TableButton.Visible = IsEnabled;

            Content.Visible = !IsEnabled;
        }

        /// <summary>
        /// Requires a selected event whose number is at least 1 and no greater than the length of
        /// the arrays. Callers run it before leaving an event, so that event's annotations are
        /// kept.
        /// </summary>
        private void BackupGraphElements()
        {
            int I = SelectedEventRecord.Number - 1;

            DataBoxes[I] = pesgo1.GetDataBoxes();

            Bubbles[I] = GetBubbles();

            DeltaTimeOrganizerStates[I] = GetDeltaTimeOrganizerState();
        }

        /// <summary>
        /// Called at the end of every UpdateGraph, so each redraw puts the saved annotations for
        /// the current event back on the graph.
        /// </summary>
        private void RestoreGraphElements()
        {
            int I = SelectedEventRecord.Number - 1;

            pesgo1.SetDataBoxes(DataBoxes[I]);

            SetBubbles(Bubbles[I]);

            SetDeltaTimeOrganizerState(DeltaTimeOrganizerStates[I]);
        }

        /// <summary>
        /// The subset count is worked out from the combined Y length. For example, 100 time points
        /// with 300 left and 100 right values gives (300+100)/100 = 4, so the time axis is copied
        /// four times into 400 entries. Integer division drops any leftover values.
        /// </summary>
        private void ChangeXData()
        {
            double[] TimePoints = SelectedEventRecord.GetTimes(false);

            int CycleCount = (yLData.Length + yRData.Length) / TimePoints.Length;

            XData = new double[CycleCount * TimePoints.Length];

            for (int i = 0; i < CycleCount; i++)
            {
                Array.Copy(TimePoints, 0, XData, i * TimePoints.Length, TimePoints.Length);
            }

            // Offsets the graph by the event's start record.
            pesgo1.Shift = SelectedEventRecord.StartRecord;
        }

        private void ChangeYData(DataRequestResult TheResult, bool IsRight)
        {
            QuantityUUID Code = TheResult.Code;

            // Subset names and the graph label are built from the helper code mapped from the
            // event quantity, not from the requested code itself.
            QuantityUUID Code2 = CalculatedEventHelper.GetCodeForHelper(Code.Quantity);

            int LinesToDraw;

            int numLines;

            // The I4 mode of whichever side is being updated decides how channel 4 subsets are
            // built.
            string[] Subsets = GraphHelper.GetSubsetsRMS(Code2, numVChan, numIChan, m_ConnectionType, false, null, 0, HarmonicMode.None, null, false, !IsRight ? leftI4Mode : rightI4Mode, I4Mode.IsComboBoxEnabled(AppContext.File, Code), out LinesToDraw, out numLines);

            if (!IsRight)
            {
                leftSubsets = Subsets;

                unitL = TheResult.Unit;

                unit4L = TheResult.Unit4;

                yLData = TheResult.Data.YData;
            }
            else
            {
                rightSubsets = Subsets;

                unitR = TheResult.Unit;

                unit4R = TheResult.Unit4;

                yRData = TheResult.Data.YData;
            }

            pesgo1.SetRatedValue(IsRight, TheResult.RatedValue);

            pesgo1.setSubsL(IsRight, LinesToDraw, numLines, GraphHelper.GetGraphLabelRMS(Code2, 0));

            // m_Wait is cleared after every result. When it is set, only this result skips the
            // redraw, and the next one rebuilds X data and draws both sides together.
            if (!m_Wait)
            {
                ChangeXData();

                UpdateGraph();

                // Later redraws show all channels unless RefreshGraph picks an event channel
                // again.
                ChannelToShow = -1;
            }

            m_Wait = false;
        }

        /// <summary>
        /// Left data comes first, then right, for both the Y values and the subset names. For
        /// example, 400 values over 3 left and 1 right subsets gives 100 samples per subset.
        /// </summary>
        private void UpdateGraph()
        {
            QUANTITY LeftQty = (QUANTITY)LeftMeasurement.Quantity;

            pesgo1.SetFreqInterval(m_Freq);

            float[] YData = new float[yLData.Length + yRData.Length];

            Array.Copy(yLData, 0, YData, 0, yLData.Length);
            Array.Copy(yRData, 0, YData, yLData.Length, yRData.Length);

            int numSamples = YData.Length / (leftSubsets.Length + rightSubsets.Length);

            string[] SubSets = new string[rightSubsets.Length + leftSubsets.Length];

            Array.Copy(leftSubsets, SubSets, leftSubsets.Length);

            Array.Copy(rightSubsets, 0, SubSets, leftSubsets.Length, rightSubsets.Length);

            if (ChannelToShow < 1 || ChannelToShow > 4)
            {
                ChannelToShow = -1;
            }

            // Channel-4 power quantities always draw channel 1, whatever channel was chosen
            // before.
            switch (LeftQty)
            {
                case QUANTITY.WATTS_CH4:
                case QUANTITY.VA_CH4:
                case QUANTITY.VAR_CH4:
                case QUANTITY.PF_CH4:
                    ChannelToShow = 1;

                    break;
            }

            pesgo1.SetTimeStampVisible(true);

            pesgo1.drawGraph(numSamples, YData, XData, unitL, unit4L, unitR, unit4R, LeftMeasurement, RightMeasurement, SubSets, rightSubsets.Length, GetTabType(), ChannelToShow);

            RestoreGraphElements();

            pesgo1.Invalidate();

            // SetSettings waits on this flag after DisplayEventRecord before applying saved graph
            // settings.
            m_GraphIsReady = true;
        }

        /// <summary>
        /// The completion callback is sent to the UI thread through Invoke, and IsRight is captured
        /// so the result updates the side that asked for it.
        /// </summary>
        private void RequestData(QuantityUUID TheQuantity, bool IsRight)
        {
            MainWindow.StartProgress(false, false);

            AppContext.File.GetRMSDataAsync(TheQuantity, SelectedEventRecord, this, TheResult => Invoke(new MethodInvoker(() => FileRequestComplete(TheResult, IsRight))), Progress => MainWindow.UpdateProgress(Progress));
        }

        /// <summary>
        /// Handles three kinds of result. A cancellation resets Content. An event list from
        /// Content_Update goes to a Yes/No prompt about filling the table. RMS data goes to the
        /// graph.
        /// </summary>
        private void FileRequestComplete(DataRequestResult TheResult, bool IsRight)
        {
            MainWindow.EndProgress();

            if (TheResult is CancelledDataRequestResult)
            {
                Content.ResetForUpdating();

                return;
            }

            if (TheResult.Data is CalculatedEventRecordResultData)
            {
                CalculatedEventRecordResultData TheCalculatedEventRecordResultData = (CalculatedEventRecordResultData)TheResult.Data;

                if (MessageBox.Show(string.Format("A total of {0} events have been found.{1}{1}Do you want to show them in the table?", TheCalculatedEventRecordResultData.EventRecords.Length, Environment.NewLine), "Information", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                {
                    Content.SetEventRecordsForUpdating(TheCalculatedEventRecordResultData.EventRecords);
                }
                else
                {
                    Content.ResetForUpdating();
                }

                return;
            }

            // If another request for this tab is still queued, this result waits, so the first of
            // a left and right pair does not draw on its own.
            if (AppContext.File.QueueContainsMoreRequestsForTab(TheResult.Requestor))
            {
                MakeWait();
            }

            SetAxisMinMaxes();

            ChangeYData(TheResult, IsRight);

            // Trend configuration is allowed again only after the last queued result has been
            // handled.
            if (!AppContext.File.QueueContainsMoreRequestsForTab(TheResult.Requestor))
            {
                pesgo1.DoNotSetTrendConfiguration = false;
            }
        }

        /// <summary>
        /// Both sides are requested, left first, so both results pass through the request queue and
        /// the wait logic above.
        /// </summary>
        private void RefreshGraph()
        {
            ChannelToShow = UseEventChannel ? SelectedEventRecord.ChannelNumber : -1;

            pesgo1.ResetMinMaxTimes();
            pesgo1.SetTime(SelectedEventRecord.TriggerTime, DateTime.Now, AppContext.File.NumWavesPerRecord(), AppContext.File.GetNumSamplesPerCycle(), true, true);

            UpdateFrequency(SelectedEventRecord.TriggerTime);

            MeasurementChanged(false);
            MeasurementChanged(true);
        }

        /// <summary>
        /// The trackbar spans all events of the same quantity. Its position is the event number
        /// minus one, because GoToRecord adds one back to turn a zero-based record into an event
        /// number.
        /// </summary>
        private void DisplayEventRecord(CalculatedEventRecord TheEventRecord)
        {
            SelectedEventRecord = TheEventRecord;

            SetGraphEnabled(true);

            Inhibit = true;

            tb.Minimum = 1;
            tb.Maximum = Content.GetEventRecords(TheEventRecord.Quantity).Length;

            SetAvailableMeasurements();

            leftCombo.SelectedIndex = 0;
            rightCombo.SelectedIndex = 1;

            SetTrackBarRecordNumber(TheEventRecord.Number - 1, true);

            // With Inhibit cleared, RefreshGraph makes the only data requests for the new event.
            Inhibit = false;

            RefreshGraph();
        }

        #endregion

        #region Protected

        protected override void Init()
        {
            pesgo1.UseChannelSelections = false;
            pesgo1.PeData.DateTimeMode = false;

            zoomIt.Enabled = true;
            databox.Enabled = true;
            pointer.Enabled = true;
            deltaT.Enabled = true;
            textButton.Enabled = true;
            snapshot.Enabled = true;

            zoomIt.BackgroundImage = ImageResources.zoomin;
            databox.BackgroundImage = ImageResources.databox;
            pointer.BackgroundImage = ImageResources.pointer;
            deltaT.BackgroundImage = Resources.delta_t;
            textButton.BackgroundImage = ImageResources.text_bubble;
            snapshot.BackgroundImage = ImageResources.capture;

            // Channel counts are cached here for the subset calculation in ChangeYData.
            numVChan = AppContext.File.GetNumVChan();
            numIChan = AppContext.File.GetNumIChan();
        }

        /// <summary>
        /// Saves the annotations of the event being left, clears the screen, then loads the event
        /// of the same quantity numbered recordNumber + 1 and redraws it.
        /// </summary>
        protected override void GoToRecord(int recordNumber)
        {
            if (!Inhibit && GraphEnabled)
            {
                QUANTITY TheQuantity = SelectedEventRecord.Quantity;

                BackupGraphElements();

                RemoveAllBubblesAndDataboxesOnScreen();

                SelectedEventRecord = Content.GetEventRecord(TheQuantity, recordNumber + 1);

                RefreshGraph();
            }
        }

        /// <summary>
        /// DoNotSetSubsetLabels is set before the step, and UseEventChannel is false only while the
        /// base step runs, so any redraw it causes shows all channels.
        /// </summary>
        protected override void Prev(bool singleStep)
        {
            pesgo1.DoNotSetSubsetLabels = true;

            UseEventChannel = false;

            base.Prev(singleStep);

            UseEventChannel = true;
        }

        protected override void Next(bool singleStep)
        {
            pesgo1.DoNotSetSubsetLabels = true;

            UseEventChannel = false;

            base.Next(singleStep);

            UseEventChannel = true;
        }

        /// <summary>
        /// Only the side that changed is requested, but both measurements are read again from their
        /// combos first.
        /// </summary>
        protected override void MeasurementChanged(bool rightSide)
        {
            if (!Inhibit && GraphEnabled && leftCombo.SelectedItem != null && rightCombo.SelectedItem != null)
            {
                LeftMeasurement = LeftComboIndexMap.GetMeasurement(leftCombo.SelectedIndex);

                RightMeasurement = RightComboIndexMap.GetMeasurement(rightCombo.SelectedIndex);

                if (!rightSide)
                {
                    RequestData(LeftMeasurement, false);
                }
                else
                {
                    RequestData(RightMeasurement, true);
                }
            }
        }

        /// <summary>
        /// Harmonics modifier and frequency check changes have no effect on this tab.
        /// </summary>
        protected override void HarmonicsModifierChanged()
        {
        }

        protected override void HertzCheckChanged()
        {
        }

        /// <summary>
        /// Returning to the table is blocked while playback is running.
        /// </summary>
        protected override void IsPlayingChanged(bool IsPlaying)
        {
            TableButton.Enabled = !IsPlaying;
        }

        /// <summary>
        /// With the graph shown, the export names the current event from the trackbar. With the
        /// table shown, the subset list is replaced by a single TABLE entry for the quantity
        /// Content is showing.
        /// </summary>
        protected override void ModifyCSVDetails(ReportDetails TheDetails)
        {
            if (GraphEnabled)
            {
                TheDetails.EventNumber = tb.Value;
            }
            else
            {
                TheDetails.subs.Clear();

                TheDetails.subs.Add(new QuantityUUID(GetTabType(), Content.GetShownQuantity(), QUALIFIER.TABLE, SECOND_QUALIFIER.NONE));
            }
        }

        #region Create File Methods

        protected override void CreateCSV(ReportDetails TheDetails)
        {
            MainWindow.CreateCSV(TheDetails, null, null, null, null, null, null, this);
        }

        protected override void CreatePQDIF()
        {
            MainWindow.CreatePQDIF(false, false, false, false, true, false, I4Mode.Default, I4Mode.Default, null, null, HarmonicMode.None, null, I4Mode.Default, null, false, false, false, null, null, null, null, null, null, this);
        }

        #endregion

        #endregion

        #region Public

        /// <summary>
        /// The backup arrays are rebuilt at the current tb.Maximum after the base deletion, so no
        /// saved annotations remain.
        /// </summary>
        public override void DeleteSavedBubblesAndDataboxes()
        {
            base.DeleteSavedBubblesAndDataboxes();

            CreateBackupArrays();
        }

        public override TabType GetTabType()
        {
            return TabType.CALCULATED_EVENTS;
        }

        public override bool IsEventShowingTable()
        {
            return !GraphEnabled;
        }

        /// <summary>
        /// Requests data only while the graph is shown; with the table shown it does nothing.
        /// </summary>
        public override void MakeWantData(bool right)
        {
            if (GraphEnabled)
            {
                MeasurementChanged(right);
            }
        }

        /// <summary>
        /// Does nothing until an event is selected. The left list holds the single measurement from
        /// GetMap, and the right list is built from that map with NONE added.
        /// </summary>
        public override void SetAvailableMeasurements()
        {
            if (SelectedEventRecord != null)
            {
                LeftComboIndexMap = GetMap(AppContext.File, SelectedEventRecord.Quantity);

                RightComboIndexMap = new MeasurementComboIndexMap(LeftComboIndexMap);
                RightComboIndexMap.AddMeasurement(CODE_SHORT_FORM.NONE);

                leftCombo.Items.Clear();
                leftCombo.Items.AddRange(LeftComboIndexMap.GetComboBoxItems());

                rightCombo.Items.Clear();
                rightCombo.Items.AddRange(RightComboIndexMap.GetComboBoxItems());
            }
        }

        /// <summary>
        /// Content is renewed even when the graph is shown; both graph sides are then requested
        /// again and the call waits for the redraw.
        /// </summary>
        public override void Renew()
        {
            Content.Renew();

            MakeWantData(false);
            MakeWantData(true);

            if (GraphEnabled)
            {
                WaitForGraphToBeReady();
            }
        }

        public Controls.CalculatedEventsContent GetContent()
        {
            return Content;
        }

        public QUANTITY GetShownQuantity()
        {
            return Content.GetShownQuantity();
        }

        public string[][] GetThresholdTable(QUANTITY TheQuantity)
        {
            return Content.GetThresholdTable(TheQuantity);
        }

        public CalculatedEventRecord[] GetEventRecords(QUANTITY TheQuantity)
        {
            return Content.GetEventRecords(TheQuantity);
        }

        public CalculatedEventRecord[] GetSelectedEventRecords(QUANTITY TheQuantity)
        {
            return Content.GetSelectedEventRecords(TheQuantity);
        }

        /// <summary>
        /// Widens the requested time window by the interval on both sides; for example, a start of
        /// 10:00:00 with an interval of 5 becomes 09:59:55. Events inside the window are renumbered
        /// from 1 within each quantity, and their StartRecord is made relative to TheStartRecord;
        /// for example, 1250 with a start record of 1000 becomes 250.
        /// </summary>
        public CalculatedEventsTabSettings GetSettings(int TheStartRecord, int TheFinishRecord, DateTime TheStartTime, DateTime TheFinishTime, double TheInterval)
        {
            DateTime Start = TheStartTime.AddSeconds(-TheInterval);
            DateTime Finish = TheFinishTime.AddSeconds(TheInterval);

            CalculatedEventsTabSettings.QuantitySettings[] TheQuantitySettings = Content.GetSettings(Start, Finish);

            List<int> IndexList = new List<int>();

            foreach (CalculatedEventsTabSettings.QuantitySettings TheQuantitySettingsItem in TheQuantitySettings)
            {
                SummarizedCalculatedEventRecord[] TheCalculatedEventsSettingsPart = TheQuantitySettingsItem.EventRecords;

                for (int i = 0; i < TheQuantitySettingsItem.EventRecords.Length; i++)
                {
                    SummarizedCalculatedEventRecord TheCalculatedEventRecord = TheCalculatedEventsSettingsPart[i];

                    // The original numbers of the graphed quantity's events are taken before the
                    // renumbering below overwrites them, because the backup arrays are indexed by
                    // those original numbers.
                    if (SelectedEventRecord != null && TheQuantitySettingsItem.Arguments.Quantity == SelectedEventRecord.Quantity)
                    {
                        IndexList.Add(TheCalculatedEventRecord.Number);
                    }

                    TheCalculatedEventRecord.Number = i + 1;
                    TheCalculatedEventRecord.StartRecord -= TheStartRecord;
                }
            }

            GraphTabSettings TheGraphTabSettings = null;

            List<DataBoxInfo[]> DataBoxesList = null;

            List<BubbleInfo[]> BubblesList = null;

            List<DeltaTimeOrganizerState> DeltaTimeOrganizerStatesList = null;

            // The current event's annotations are backed up first, so the saved lists include any
            // edits not yet stored.
            if (GraphEnabled && IndexList.Count > 0)
            {
                BackupGraphElements();

                DataBoxesList = new List<DataBoxInfo[]>();

                BubblesList = new List<BubbleInfo[]>();

                DeltaTimeOrganizerStatesList = new List<DeltaTimeOrganizerState>();

                foreach (int IndexListItem in IndexList)
                {
                    int I = IndexListItem - 1;

                    DataBoxesList.Add(DataBoxes[I]);

                    BubblesList.Add(Bubbles[I]);

                    DeltaTimeOrganizerStatesList.Add(DeltaTimeOrganizerStates[I]);
                }

                // Stores the current event as a zero-based record for the graph settings.
                m_ActiveRecordNum = SelectedEventRecord.Number - 1;

                // This path only runs when at least one event of the graphed quantity falls inside
                // the window, so First() and Last() always have an index to return.
                TheGraphTabSettings = GetGraphTabSettings(IndexList.First() - 1, IndexList.Last() - 1, pesgo1.PeGrid.Configure.ManualMinX, pesgo1.PeGrid.Configure.ManualMaxX, null, null);
            }

            return new CalculatedEventsTabSettings(Text, Content.GetShownQuantity(), SelectedEventRecord != null ? SelectedEventRecord.Quantity : QUANTITY.NONE, TheGraphTabSettings != null, TheQuantitySettings, TheGraphTabSettings, DataBoxesList, BubblesList, DeltaTimeOrganizerStatesList, pesgo1.PeGrid.Configure.ManualMinX, pesgo1.PeGrid.Configure.ManualMaxX);
        }

        /// <summary>
        /// The trackbar is set to 1..1 before anything else, and DisplayEventRecord later sets the
        /// real range for the graphed quantity.
        /// </summary>
        public void SetSettings(CalculatedEventsTabSettings TheSettings)
        {
            Text = TheSettings.TabName;

            Content.SetSettings(TheSettings.ShownQuantity, TheSettings.Quantities);

            tb.Minimum = 1;
            tb.Maximum = 1;

            if (TheSettings.GraphEnabled)
            {
                // Cleared so that WaitForGraphToBeReady blocks until UpdateGraph has drawn the
                // restored event.
                m_GraphIsReady = false;

                DisplayEventRecord(Content.GetEventRecord(TheSettings.GraphedQuantity, TheSettings.GraphTabSettings.SelectedRecord + 1));

                WaitForGraphToBeReady();

                SetGraphTabSettings(TheSettings.GraphTabSettings);

                // The saved lists hold one entry per event of the graphed quantity, in the order
                // GetSettings numbered them from 1, so they can be indexed by event number minus
                // one here.
                DataBoxes = TheSettings.WaveDataBoxes.ToArray();
                Bubbles = TheSettings.WaveBubbles.ToArray();
                DeltaTimeOrganizerStates = TheSettings.WaveDeltaTimeOrganizerStates.ToArray();

                RestoreGraphElements();
            }
        }

        /// <summary>
        /// Maps each of the twelve supported quantities to one measurement code and returns a map
        /// holding only that measurement. Any other quantity throws NotSupportedException.
        /// </summary>
        public static MeasurementComboIndexMap GetMap(FileBase TheFile, QUANTITY TheQuantity)
        {
            CODE_SHORT_FORM MeasurementType;

            switch (TheQuantity)
            {
                case QUANTITY.THDV:
                    MeasurementType = CODE_SHORT_FORM.THDV;
                    break;
                case QUANTITY.THDI:
                    MeasurementType = CODE_SHORT_FORM.THDI;
                    break;
                case QUANTITY.WATTS:
                    MeasurementType = CODE_SHORT_FORM.WATT;
                    break;
                case QUANTITY.VA:
                    MeasurementType = CODE_SHORT_FORM.VA;
                    break;
                case QUANTITY.VAR:
                    MeasurementType = CODE_SHORT_FORM.Var;
                    break;
                case QUANTITY.POWER_FACTOR:
                    MeasurementType = CODE_SHORT_FORM.PF;
                    break;
                case QUANTITY.WATTS_CH4:
                    MeasurementType = CODE_SHORT_FORM.WATT4;
                    break;
                case QUANTITY.VA_CH4:
                    MeasurementType = CODE_SHORT_FORM.VA4;
                    break;
                case QUANTITY.VAR_CH4:
                    MeasurementType = CODE_SHORT_FORM.Var4;
                    break;
                case QUANTITY.PF_CH4:
                    MeasurementType = CODE_SHORT_FORM.PF4;
                    break;
                case QUANTITY.UNBAL_V:
                    MeasurementType = CODE_SHORT_FORM.VUB;
                    break;
                case QUANTITY.UNBAL_I:
                    MeasurementType = CODE_SHORT_FORM.IUB;
                    break;
                default:
                    throw new NotSupportedException(string.Format("The quantity '{0}' is not supported.", TheQuantity));
            }

            MeasurementComboIndexMap TheMeasurementComboIndexMap = new MeasurementComboIndexMap(TabType.CALCULATED_EVENTS);

            TheMeasurementComboIndexMap.AddMeasurement(MeasurementType);

            return TheMeasurementComboIndexMap;
        }

        #endregion

        #region Event Handling Methods

        #region Site Specific

        /// <summary>
        /// Calls the pointer button's handler first, then drops the selection and shows the table.
        /// The loop closes bubbles from the end of the list and only finishes because each
        /// bubble_Closed call removes the bubble it is given.
        /// </summary>
        private void TableButton_Click(object sender, EventArgs e)
        {
            pointer_Click(pointer, new EventArgs());

            SelectedEventRecord = null;

            SetGraphEnabled(false);

            while (bubbles.Count > 0)
            {
                bubble_Closed(bubbles[bubbles.Count - 1], EventArgs.Empty);
            }
        }

        /// <summary>
        /// Exports are enabled only while Content reports at least one event.
        /// </summary>
        private void Content_Changed(object sender, Events.Arguments.CalculatedEventsChangedEventArgs e)
        {
            bool IsEnabled = e.Count > 0;

            SetCSVEnabled(IsEnabled);
            SetPQDIFEnabled(IsEnabled);
        }

        /// <summary>
        /// Cancelling is reset before each calculation. Progress is passed to Content, and the
        /// callback's return value tells the calculation whether to go on. The result is handled by
        /// FileRequestComplete, where an event-record result goes to the table prompt, so IsRight
        /// is not used.
        /// </summary>
        private void Content_Update(object sender, Events.Arguments.UpdateCalculatedEventsEventArgs e)
        {
            QuantityUUID Code = new QuantityUUID(GetTabType(), QUANTITY.EVENTS);

            Cancelling = false;

            AppContext.File.GetCalculatedEventsAsync(Code, e, this, TheResult => Invoke(new Action(() => FileRequestComplete(TheResult, false))), (Steps, TotalSteps, Message) =>
            {
                Content.ReportProgressForUpdating(Steps, TotalSteps, Message);

                return !Cancelling;
            });
        }

        /// <summary>
        /// Choosing an event in the table switches the tab to the graph of that event.
        /// </summary>
        private void Content_Display(object sender, Events.Arguments.DisplayCalculatedEventEventArgs e)
        {
            DisplayEventRecord(e.EventRecord);
        }

        #endregion

        #endregion

        #region Dispose Methods

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
        }

        #endregion

        #endregion
    }
}
