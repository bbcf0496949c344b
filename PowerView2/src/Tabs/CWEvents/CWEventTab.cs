/*
 * Shows a table of found events and, on request, switches to a graph of one selected event's
 * waveform or RMS data. Events arrive in Content either from an async search result, handled in
 * FileRequestComplete, or from saved settings. Content_Display or GoToEvent then moves the tab
 * into graph mode through DisplayEvent, ChangeGraphDisplayMode and RefreshGraph. Graph data come
 * back one side at a time from GetWaveDataAsync. ChangeYData stores each side and, unless a wait
 * is flagged, UpdateGraph merges and draws them. The data boxes, bubbles and delta-time states
 * drawn on each event are kept in arrays indexed by event number minus one, and GetSettings and
 * SetSettings persist them.
 */
using System;
using System.Collections.Generic;
namespace PowerView2.Tabs.CWEvents
{
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using PQProFramework.Data;
    using PQProFramework.Data.Info;
    using PQProFramework.Data.Info.TSQ;
    using PowerView2.Constants;
    using PowerView2.Controls.CWEvents;
    using PowerView2.Events.Arguments;
    using PowerView2.Framework;
    using PowerView2.Helpers;
    using PowerView2.Records.EventRecords;
    using PowerView2.Settings;
    using PowerView2.States.Organizers;
    using PowerView2.Properties;

    /// <summary>
    /// Content is never assigned in this class, so a derived class must set it before any member
    /// that uses it runs. The protected Content_* handlers are also not attached here.
    /// </summary>
    public abstract class CWEventTab : MyTab
    {
        #region Fields

        private Button TableButton;
        private Button DataButton;

        /// <summary>
        /// Holds -1 when no single channel is chosen. UpdateGraph turns any value outside 1..4, or
        /// above either side's subset count, into -1 before drawing.
        /// </summary>
        private int ChannelToShow;
        /// <summary>
        /// These three arrays have one slot per event, indexed by event number minus one.
        /// CreateBackupArrays sizes them to tb.Maximum, and SetSettings replaces them wholesale.
        /// </summary>
        private DataBoxInfo[][] DataBoxes;
        private BubbleInfo[][] Bubbles;
        private DeltaTimeOrganizerState[] DeltaTimeOrganizerStates;

        /// <summary>
        /// Set while ChangeGraphDisplayMode rebuilds the combos and moves the trackbar. The
        /// GoToRecord and MeasurementChanged calls those changes cause do nothing, and RefreshGraph
        /// runs once afterwards.
        /// </summary>
        private bool Inhibit;
        /// <summary>
        /// YData holds the left-side samples followed by the right-side samples. XData repeats the
        /// event's sample times once per subset so both arrays line up point for point.
        /// </summary>
        private float[] YData;
        private double[] XData;
        /// <summary>
        /// Cleared during Prev and Next, so a RefreshGraph inside them sets ChannelToShow to -1
        /// instead of asking the subclass.
        /// </summary>
        private bool DetermineChannel = true;

        protected CWEventTabContent Content;
        /// <summary>
        /// Set by Content_Cancel. It is volatile so a read on another thread sees the latest write.
        /// </summary>
        protected volatile bool CancellationPending;

        /// <summary>
        /// Chooses which sample times and second qualifier the graph uses. None matches no case in
        /// the mode switches, so it changes neither the button text nor the qualifiers.
        /// </summary>
        public enum DisplayMode
        {
            None,
            RMS,
            Waveform
        }


        #endregion

        #region Properties

        protected abstract string FoundEventsName { get; }
        /// <summary>
        /// SetGraphEnabled shows DataButton only when this is true and the graph is enabled.
        /// </summary>
        protected abstract bool ShowDataButton { get; }

        public bool GraphEnabled { get; private set; }
        public DisplayMode GraphDisplayMode { get; private set; }
        public CWEventRecord SelectedEvent { get; private set; }

        #endregion

        #region Constructors
        public CWEventTab(string TheText, MainWindow TheParent) : base(TheParent, true, false)
        {
            InitializeComponent();
            Initialize(TheText);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// CSV and PQDIF stay visible but disabled until Content_Changed reports at least one
        /// event.
        /// </summary>
        private void Initialize(string TheText)
        {
            // Fundamental properties.
            Text = TheText;

            // Control the main form.
            csv.Visible = true;
            SetCSVEnabled(false);
            pqdif.Visible = true;
            SetPQDIFEnabled(false);

            // Sets a TableButton Button.
            TableButton = new Button();
            TableButton.TabIndex = 50;
            // TableButton sits under textButton, offset by the databox height plus a 3 px gap, and
            // DataButton sits 3 px under TableButton. Both stay hidden until
            // SetGraphEnabled(true).
            TableButton.Location = new System.Drawing.Point(textButton.Location.X, textButton.Location.Y + databox.Height + 3);
            TableButton.Text = "Table";
            TableButton.Visible = false;
            TableButton.Click += TableButton_Click;

            // Sets a DataButton Button.
            DataButton = new Button();
            DataButton.TabIndex = 51;
            DataButton.Location = new System.Drawing.Point(TableButton.Location.X, TableButton.Location.Y + TableButton.Height + 3);
            DataButton.Text = "RMS";
            DataButton.Visible = false;
            DataButton.Click += DataButton_Click;

            //Adds controls.
            Controls.Add(TableButton);
            Controls.Add(DataButton);
        }

        protected abstract int DetermineChannelToShow();

        /// <summary>
        /// MeasurementChanged is called for the left side and then the right. Each call can start
        /// its own async request, so two results can come back through FileRequestComplete.
        /// </summary>
        private void RefreshGraph()
        {
            if (DetermineChannel)
                ChannelToShow = DetermineChannelToShow();
            else
                ChannelToShow = -1;

            pesgo1.ResetMinMaxTimes();
            pesgo1.SetTime(SelectedEvent.GetEventTriggerTime(), DateTime.Now, AppContext.File.NumWavesPerRecord(), AppContext.File.GetNumSamplesPerCycle(), true, true);
            UpdateFrequency(SelectedEvent.GetEventTriggerTime());
            MeasurementChanged(false);
            MeasurementChanged(true);
        }

        /// <summary>
        /// Each data box and bubble slot starts as an empty array, so restoring an event never
        /// backed up puts nothing on screen. The delta-time state slots stay null until a backup
        /// fills them.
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

            for (int i = 0; i < DataBoxes.Length; i++)
            {
                Bubbles[i] = new BubbleInfo[0];
            }
        }

        /// <summary>
        /// Stores the graph's current overlays in the selected event's slot. For example, event 3
        /// is stored at index 2. SelectedEvent must be set, and the arrays must be at least as long
        /// as the event number.
        /// </summary>
        private void BackupGraphElements()
        {
            int index;

            index = SelectedEvent.GetEventNumber() - 1;

            DataBoxes[index] = pesgo1.GetDataBoxes();
            Bubbles[index] = GetBubbles();
            DeltaTimeOrganizerStates[index] = GetDeltaTimeOrganizerState();
        }

        /// <summary>
        /// UpdateGraph calls this after drawGraph, so the overlays are redrawn on top of the
        /// freshly drawn graph.
        /// </summary>
        private void RestoreGraphElements()
        {
            int index;

            index = SelectedEvent.GetEventNumber() - 1;

            pesgo1.SetDataBoxes(DataBoxes[index]);
            SetBubbles(Bubbles[index]);
            SetDeltaTimeOrganizerState(DeltaTimeOrganizerStates[index]);
        }

        /// <summary>
        /// DataButton's text names the mode a click will switch to. The right map is the left map
        /// plus an added NONE entry, and GetMap always adds V, so right index 1 always exists. The
        /// trackbar is moved while Inhibit is set, so GoToRecord does not back up or reload
        /// anything. Only the final RefreshGraph requests data.
        /// </summary>
        private void ChangeGraphDisplayMode(DisplayMode Mode)
        {
            Inhibit = true;
            GraphDisplayMode = Mode;

            switch (Mode)
            {
                case DisplayMode.RMS:
                    DataButton.Text = "Waveform";
                    break;
                case DisplayMode.Waveform:
                    DataButton.Text = "RMS";
                    break;
            }

            SetAvailableMeasurements();
            leftCombo.SelectedIndex = 0;
            rightCombo.SelectedIndex = 1;
            SetTrackBarRecordNumber(SelectedEvent.GetEventNumber() - 1, true);
            Inhibit = false;
            RefreshGraph();
        }

        private void DisplayEvent(CWEventRecord Event, DisplayMode Mode = DisplayMode.Waveform)
        {
            SelectedEvent = Event;

            SetGraphEnabled(true);
            ChangeGraphDisplayMode(Mode);
        }

        /// <summary>
        /// The result callback reaches FileRequestComplete through Invoke, which runs it on the
        /// control's thread because it updates controls and fields that drawing reads.
        /// </summary>
        private void RequestData(QuantityUUID Quantity, bool Right)
        {
            MainWindow.StartProgress(false, false);
            AppContext.File.GetWaveDataAsync(Quantity, SelectedEvent, this,
                Result =>
                {
                    Invoke(new Action(() => { FileRequestComplete(Result, Right); }));
                },
                Progress =>
                {
                    MainWindow.UpdateProgress(Progress);
                });
        }

        /// <summary>
        /// NumSets is the total number of Y points divided by the number of sample times. For
        /// example, 3 left and 3 right subsets of 512 points give 3072 / 512 = 6, so the 512 times
        /// are copied six times into a 3072-long XData.
        /// </summary>
        private void ChangeXData()
        {
            double[] XTimes = null;

            switch (GraphDisplayMode)
            {
                case DisplayMode.RMS:
                    XTimes = SelectedEvent.GetRMSSampleTimes();
                    break;
                case DisplayMode.Waveform:
                    XTimes = SelectedEvent.GetWaveformSampleTimes();
                    break;
            }

            int NumSets = (yLData.Length + yRData.Length) / XTimes.Length;
            XData = new double[NumSets * XTimes.Length];

            for (int i = 0; i < NumSets; i++)
            {
                Array.Copy(XTimes, 0, XData, i * XTimes.Length, XTimes.Length);
            }
        }

        private void ChangeYData(DataRequestResult Result, bool Right)
        {
            string[] Subsets;
            int VChanCount;
            int IChanCount;

            // Picks subset labels and the voltage and current channel counts for this side. It
            // uses the side's own I4 mode setting.
            Subsets = GraphHelper.GetSubsetsWave(Result.Code, numVChan, numIChan, m_ConnectionType, Right == false ? leftI4Mode : rightI4Mode, I4Mode.IsComboBoxEnabled(AppContext.File, Result.Code), out VChanCount, out IChanCount);

            if (Right == false)
            {
                leftSubsets = Subsets;
                unitL = Result.Unit;
                unit4L = Result.Unit4;
                yLData = Result.Data.YData;
            }
            else
            {
                rightSubsets = Subsets;
                unitR = Result.Unit;
                unit4R = Result.Unit4;
                yRData = Result.Data.YData;
            }

            pesgo1.setSubsL(Right, VChanCount, IChanCount, GraphHelper.GetGraphLabelWave(Result.Code));

            // m_Wait is set through MakeWait when more requests for this tab are queued. In that
            // case this result only stores its side and skips drawing, and clearing the flag lets
            // the next result draw both sides. ChannelToShow is reset after drawing, so the
            // subclass's channel choice applies only to the first draw after RefreshGraph.
            if(m_Wait == false)
            {
                ChangeXData();
                UpdateGraph();
                ChannelToShow = -1;
            }

            m_Wait = false;
        }

        /// <summary>
        /// PointsPerRecord is the total point count divided by the number of subsets on both sides.
        /// For example, 3072 points across 6 subsets gives 512. Measurements lists the labels in
        /// the same left-then-right order as YData. After drawing, it sets m_GraphIsReady, which
        /// SetSettings clears before it shows an event.
        /// </summary>
        private void UpdateGraph()
        {
            pesgo1.SetFreqInterval(m_Freq);

            YData = new float[yLData.Length + yRData.Length];
            Array.Copy(yLData, 0, YData, 0, yLData.Length);
            Array.Copy(yRData, 0, YData, yLData.Length, yRData.Length);

            int PointsPerRecord = YData.Length / (leftSubsets.Length + rightSubsets.Length);
            string[] Measurements = new string[rightSubsets.Length + leftSubsets.Length];
            Array.Copy(leftSubsets, Measurements, leftSubsets.Length);
            Array.Copy(rightSubsets, 0, Measurements, leftSubsets.Length, rightSubsets.Length);

            // For example, if ChannelToShow is 4 but the left side has 3 subsets, the graph is
            // drawn with -1.
            if (ChannelToShow < 1 || ChannelToShow > 4 || ChannelToShow > leftSubsets.Length || ChannelToShow > rightSubsets.Length)
                ChannelToShow = -1;

            pesgo1.SetTimeStampVisible(true);
            pesgo1.drawGraph(PointsPerRecord, YData, XData, unitL, unit4L, unitR, unit4R, LeftMeasurement, RightMeasurement, Measurements, rightSubsets.Length, GetTabType(), ChannelToShow);
            RestoreGraphElements();
            pesgo1.Invalidate();
            m_GraphIsReady = true;
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// The graph controls and the Content table are always shown in opposite states, so only
        /// one of them is visible at a time.
        /// </summary>
        protected void SetGraphEnabled(bool Enabled)
        {
            GraphEnabled = Enabled;
            pesgo1.Visible = Enabled;
            rightCombo.Visible = Enabled;
            numLabel.Visible = Enabled;
            leftCombo.Visible = Enabled;
            zoomIt.Visible = Enabled;
            unZoom.Visible = Enabled;
            databox.Visible = Enabled;
            pointer.Visible = Enabled;
            deltaT.Visible = Enabled;
            textButton.Visible = Enabled;
            play.Visible = Enabled;
            tb.Visible = Enabled;
            TableButton.Visible = Enabled;
            DataButton.Visible = Enabled && ShowDataButton;
            Content.Visible = !Enabled;
        }

        /// <summary>
        /// Handles three result kinds: a cancelled request resets the table, a search result fills
        /// the table, and anything else is treated as wave data for one side of the graph.
        /// </summary>
        protected void FileRequestComplete(DataRequestResult Result, bool Right)
        {
            MainWindow.EndProgress();

            if (Result is CancelledDataRequestResult)
            {
                Content.Reset();
                return;
            }

            if (Result.Data is CWEventRecordResultData)
            {
                CWEventRecordResultData theData = (CWEventRecordResultData)Result.Data;

                if (MessageBox.Show(String.Format("A total of {0} {1} have been found." +
                        Environment.NewLine + Environment.NewLine + "Do you want to show them in the table?",
                        theData.Events.Length, FoundEventsName), "Information", MessageBoxButtons.YesNo,
                        MessageBoxIcon.Information) == DialogResult.Yes)
                {
                    // The trackbar range 1..N matches event numbers, so trackbar value v maps to
                    // Content[v] through GoToRecord's recordNumber + 1. Null thresholds are passed
                    // to clear them.
                    tb.Minimum = 1;
                    tb.Maximum = theData.Events.Length;
                    Content.SupplyThresholds(null, null);
                    Content.SupplyEvents(theData.Events, AppContext.File.HasGPSTimeStamps);
                }
                else
                {
                    Content.Reset();
                }
            }
            else
            {
                //If queue has more in it then call MakeWait.
                if (AppContext.File.QueueContainsMoreRequestsForTab(Result.Requestor))
                {
                    // Flags that more data is coming, so ChangeYData stores this side without
                    // drawing yet.
                    MakeWait();
                }

                SetAxisMinMaxes();
                ChangeYData(Result, Right);

                // DoNotSetTrendConfiguration is cleared only after the last queued request for
                // this tab has been handled.
                if (!AppContext.File.QueueContainsMoreRequestsForTab(Result.Requestor))
                {
                    pesgo1.DoNotSetTrendConfiguration = false;
                }
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Looks the event up by its event number, not its array position, and always shows it in
        /// Waveform mode.
        /// </summary>
        public void GoToEvent(int EventNumber)
        {
            CWEventRecord Event;

            Event = Array.Find(GetEvents(), Value => Value.GetEventNumber() == EventNumber);
            DisplayEvent(Event);
        }

        /// <summary>
        /// Takes the events inside the range widened by Interval seconds on each side and renumbers
        /// the summaries 1..n in that order. Each summary's StartSample is rebased to StartRecord.
        /// For example, 10 waveforms at 256 samples per cycle give 2560 samples per record, so
        /// StartRecord 4 subtracts 10240.
        /// </summary>
        public CWEventTabSettings GetSettings(int StartRecord, int FinishRecord, DateTime StartTime, DateTime FinishTime, double Interval)
        {
            double[] Thresholds;
            string[] ThresholdsUnits;
            HeadersInfoTSQ HeadersInfo;
            int SamplesPerCycle;
            int SamplesPerRecord;
            CWEventRecord[] Events;
            SummarizedCWEventRecord[] SummarizedEvents;
            GraphTabSettings GraphTabSettings;
            List<DataBoxInfo[]> WaveDataBoxes;
            List<BubbleInfo[]> WaveBubbles;
            List<DeltaTimeOrganizerState> WaveDeltaTimeOrganizerStates;
            int Index;

            HeadersInfo = ((TSQFile)AppContext.File).HeadersInfo;
            SamplesPerCycle = HeadersInfo.NumSamplesPerCycle;
            SamplesPerRecord = HeadersInfo.NumWaveForms * SamplesPerCycle;
            Content.GetThresholds(out Thresholds, out ThresholdsUnits);
            Events = Content.GetEvents(StartTime.AddSeconds(-Interval), FinishTime.AddSeconds(Interval));
            SummarizedEvents = Events.Select(Event => Event.GenerateSummary()).ToArray();

            for (int i = 0; i < SummarizedEvents.Length; i++)
            {
                SummarizedEvents[i].EventNumber = (i + 1);
                SummarizedEvents[i].StartSample -= StartRecord * SamplesPerRecord;
            }

            GraphTabSettings = null;
            WaveDataBoxes = null;
            WaveBubbles = null;
            WaveDeltaTimeOrganizerStates = null;
            
            // Graph state is saved only when the graph is showing and the range holds events. The
            // current overlays are backed up first, and the overlay lists follow the same order as
            // the renumbered summaries, which SetSettings relies on.
            if(GraphEnabled && Events.Length > 0)
            {
                BackupGraphElements();
                WaveDataBoxes = new List<DataBoxInfo[]>();
                WaveBubbles = new List<BubbleInfo[]>();
                WaveDeltaTimeOrganizerStates = new List<DeltaTimeOrganizerState>();

                for (int i = 0; i < Events.Length; i++)
                {
                    Index = Events[i].GetEventNumber() - 1;
                    WaveDataBoxes.Add(DataBoxes[Index]);
                    WaveBubbles.Add(Bubbles[Index]);
                    WaveDeltaTimeOrganizerStates.Add(DeltaTimeOrganizerStates[Index]);
                }

                m_ActiveRecordNum = SelectedEvent.GetEventNumber() - 1;
                // This path only runs when the window holds at least one event, so Events.First()
                // always has an event to return.
                GraphTabSettings = GetGraphTabSettings(Events.First().GetEventNumber() - 1, Events.Last().GetEventNumber() - 1,
                    pesgo1.PeGrid.Configure.ManualMinX, pesgo1.PeGrid.Configure.ManualMaxX,
                    null, null);
            }

            return new CWEventTabSettings(Text, GetEventType(), GraphTabSettings != null, GraphDisplayMode, Thresholds, ThresholdsUnits,
                 SummarizedEvents, Content.GetSetupSettings(StartTime, FinishTime), GraphTabSettings, WaveDataBoxes, WaveBubbles, WaveDeltaTimeOrganizerStates,
                 pesgo1.PeGrid.Configure.ManualMinX, pesgo1.PeGrid.Configure.ManualMaxX);
        }

        /// <summary>
        /// Rebuilds detailed events from the summaries using the file headers and refills the
        /// table. If the saved tab was in graph mode, it shows the event at SelectedRecord + 1,
        /// waits for the first draw, then applies the graph settings. It then swaps in the saved
        /// overlay arrays, which are indexed by the renumbered events, and restores the current
        /// event's overlays. Setup settings are applied last in both cases.
        /// </summary>
        public void SetSettings(CWEventTabSettings Settings)
        {
            HeadersInfoTSQ HeadersInfo;
            CWEventRecord[] Events;

            HeadersInfo = ((TSQFile)AppContext.File).HeadersInfo;
            Events = Settings.Events.Select(Event => Event.GenerateDetailed(HeadersInfo)).ToArray();

            Text = Settings.TabName;
            tb.Minimum = 1;
            tb.Maximum = Events.Length;
            Content.SupplyThresholds(Settings.Thresholds, Settings.ThresholdsUnits);
            Content.SupplyEvents(Events, AppContext.File.HasGPSTimeStamps);

            if (Settings.GraphEnabled)
            {
                m_GraphIsReady = false;
                DisplayEvent(Content[Settings.GraphTabSettings.SelectedRecord + 1], Settings.GraphDisplayMode);
                WaitForGraphToBeReady();

                SetGraphTabSettings(Settings.GraphTabSettings);

                DataBoxes = Settings.WaveDataBoxes.ToArray();
                Bubbles = Settings.WaveBubbles.ToArray();
                DeltaTimeOrganizerStates = Settings.WaveDeltaTimeOrganizerStates.ToArray();
                RestoreGraphElements();
            }

            Content.SetSetupSettings(Settings.SetupSettings);
        }
        #endregion

        #region MyTab Overrides
        /// <summary>
        /// Builds the key for the file's min/max lookup. Qualifiers other than power, and other
        /// than harmonics that are not magnitude, become AC, and line-to-line voltage uses plain
        /// voltage. Non-power, non-harmonic, non-RMS measurements get a symmetric range of ±2 ×
        /// max, so a max of 120 gives -240..240 and the looked-up min is discarded.
        /// </summary>
        protected override void GetAxisMinMaxValues(QuantityUUID originalMeasurement, out double min, out double max)
        {
            QuantityUUID unitMeasurement = new QuantityUUID(originalMeasurement.Quantity, originalMeasurement.Qualifier, originalMeasurement.SecondQualifier);
            if (unitMeasurement.Qualifier != QUALIFIER.POWER)
            {
                if (unitMeasurement.Qualifier != QUALIFIER.HARMONICS || unitMeasurement.SecondQualifier == SECOND_QUALIFIER.MAGNITUDE)
                {
                    unitMeasurement.Qualifier = QUALIFIER.AC;
                }
            }
            if (unitMeasurement.Quantity == QUANTITY.LL_VOLTAGE)
            {
                unitMeasurement.Quantity = QUANTITY.VOLTAGE;
            }

            AppContext.File.GetMinMaxes(unitMeasurement, out min, out max);

            if (originalMeasurement.Qualifier != QUALIFIER.POWER && originalMeasurement.Qualifier != QUALIFIER.HARMONICS && originalMeasurement.SecondQualifier != SECOND_QUALIFIER.RMS)
            {
                min = max * -2;
                max = max * 2;
            }
        }

        /// <summary>
        /// DateTimeMode is off because the X axis holds sample times, not dates. The channel counts
        /// cached here feed GetSubsetsWave in ChangeYData.
        /// </summary>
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
            deltaT.BackgroundImage = global::PowerView2.Properties.Resources.delta_t;
            textButton.BackgroundImage = ImageResources.text_bubble;
            snapshot.BackgroundImage = ImageResources.capture;

            numVChan = AppContext.File.GetNumVChan();
            numIChan = AppContext.File.GetNumIChan();
        }

        /// <summary>
        /// Called when the trackbar moves, unless Inhibit is set. It backs up the old event's
        /// overlays before switching, clears the screen, and then selects the new event. The
        /// UpdateGraph that follows restores the new event's overlays.
        /// </summary>
        protected override void GoToRecord(int recordNumber)
        {
            if (!Inhibit)
            {
                BackupGraphElements();
                RemoveAllBubblesAndDataboxesOnScreen();
                SelectedEvent = Content[recordNumber + 1];
                RefreshGraph();
            }
        }

        /// <summary>
        /// Subset labels and the channel choice are suppressed for the whole base step, and
        /// DetermineChannel is restored afterwards. Next works the same way.
        /// </summary>
        protected override void Prev(bool singleStep)
        {
            pesgo1.DoNotSetSubsetLabels = true;
            DetermineChannel = false;
            base.Prev(singleStep);
            DetermineChannel = true;
        }

        protected override void Next(bool singleStep)
        {
            pesgo1.DoNotSetSubsetLabels = true;
            DetermineChannel = false;
            base.Next(singleStep);
            DetermineChannel = true;
        }

        /// <summary>
        /// Reads both combos and forces the second qualifier to match the mode: RMS on both sides,
        /// or WAVE on each side that is not harmonics. Data is requested only for the side that
        /// changed, only while the graph is shown, and only when neither side is harmonics.
        /// </summary>
        protected override void MeasurementChanged(bool rightSide)
        {
            if (!Inhibit)
            {
                if (leftCombo.SelectedItem != null && rightCombo.SelectedItem != null)
                {
                    LeftMeasurement = LeftComboIndexMap.GetMeasurement(leftCombo.SelectedIndex);
                    RightMeasurement = RightComboIndexMap.GetMeasurement(rightCombo.SelectedIndex);

                    switch (GraphDisplayMode)
                    {
                        case DisplayMode.RMS:
                            LeftMeasurement.SecondQualifier = SECOND_QUALIFIER.RMS;
                            RightMeasurement.SecondQualifier = SECOND_QUALIFIER.RMS;
                            break;
                        case DisplayMode.Waveform:
                            if (LeftMeasurement.Qualifier != QUALIFIER.HARMONICS)
                                LeftMeasurement.SecondQualifier = SECOND_QUALIFIER.WAVE;
                            if (RightMeasurement.Qualifier != QUALIFIER.HARMONICS)
                                RightMeasurement.SecondQualifier = SECOND_QUALIFIER.WAVE;
                            break;
                    }

                    if (GraphEnabled)
                    {
                        if (LeftMeasurement.Qualifier != QUALIFIER.HARMONICS && RightMeasurement.Qualifier != QUALIFIER.HARMONICS)
                        {
                            if (rightSide == false)
                                RequestData(LeftMeasurement, false);
                            else
                                RequestData(RightMeasurement, true);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// In graph mode the export uses the trackbar's event. In table mode the subs are replaced
        /// with a single events quantity for this tab type.
        /// </summary>
        protected override void ModifyCSVDetails(ReportDetails TheDetails)
        {
            if (GraphEnabled)
                TheDetails.EventNumber = tb.Value;
            else
            {
                TheDetails.subs.Clear();
                TheDetails.subs.Add(new QuantityUUID(GetTabType(), QUANTITY.EVENTS));
            }
        }
        /// <summary>
        /// TableButton is disabled while playback runs.
        /// </summary>
        protected override void IsPlayingChanged(bool IsPlaying)
        {
            TableButton.Enabled = IsPlaying == false;
        }

        protected override void HarmonicsModifierChanged()
        {
        }

        protected override void HertzCheckChanged()
        {
        }
        #endregion

        #region MyTab Overrides - Public

        /// <summary>
        /// After the base class clears its saved overlays, the per-event arrays are rebuilt empty,
        /// one slot per event.
        /// </summary>
        public override void DeleteSavedBubblesAndDataboxes()
        {
            base.DeleteSavedBubblesAndDataboxes();
            CreateBackupArrays();
        }

        public override void Fix()
        {
            Content.Fix();
        }

        public override bool IsEventShowingTable()
        {
            return GraphEnabled == false;
        }

        /// <summary>
        /// Returns NONE until a left measurement has been set.
        /// </summary>
        public override SECOND_QUALIFIER GetEventQualifier()
        {
            SECOND_QUALIFIER Qualifier;

            Qualifier = SECOND_QUALIFIER.NONE;

            if (LeftMeasurement != null)
            {
                Qualifier = LeftMeasurement.SecondQualifier;
            }

            return Qualifier;
        }

        public override int GetEventStartSampleNumber()
        {
            return pesgo1.GetEventStartSampleNumber();
        }

        public override int GetEventFinishSampleNumber()
        {
            return pesgo1.GetEventFinishSampleNumber();
        }

        public override void MakeWantData(bool right)
        {
            if (GraphEnabled)
            {
                MeasurementChanged(right);
            }
        }

        /// <summary>
        /// The right list copies the left map and adds a NONE entry, so it always has one more
        /// entry than the left.
        /// </summary>
        public override void SetAvailableMeasurements()
        {
            LeftComboIndexMap = GetMap(AppContext.File, GetTabType(), GraphDisplayMode);
            RightComboIndexMap = new MeasurementComboIndexMap(LeftComboIndexMap);
            RightComboIndexMap.AddMeasurement(CODE_SHORT_FORM.NONE);

            leftCombo.Items.Clear();
            leftCombo.Items.AddRange(LeftComboIndexMap.GetComboBoxItems());
            rightCombo.Items.Clear();
            rightCombo.Items.AddRange(RightComboIndexMap.GetComboBoxItems());
        }

        /// <summary>
        /// The three fields stay null when no event is selected, so the message is just the "#"
        /// prefix and spaces.
        /// </summary>
        public override string GetBMPLMessage()
        {
            string Item;
            string WaveShapeName;
            string EventInformation;

            WaveShapeName = null;
            Item = null;
            EventInformation = null;

            if (SelectedEvent != null)
            {
                Content.GetEventInformation(SelectedEvent.GetEventNumber(), out WaveShapeName, out Item, out EventInformation);
            }

            return String.Format("# {0} {1} {2}", WaveShapeName, Item, EventInformation);
        }

        /// <summary>
        /// In graph mode the timestamp is hidden and Refresh repaints the tab before the capture,
        /// then the timestamp is shown again. In table mode the message is drawn 5 px in from the
        /// bottom-right corner of the snapshot, at x = width − text width − 5.
        /// </summary>
        public override Bitmap GetBMP()
        {
            const int BORDER_WIDTH = 5;

            if (GraphEnabled)
            {
                pesgo1.SetTimeStampVisible(false);
                Refresh();

                Bitmap ReturnValue = base.GetBMP();

                pesgo1.SetTimeStampVisible(true);

                return ReturnValue;
            }
            else
            {
                Bitmap Ret;

                string BMPRMessage;
                SizeF Size;
                PointF Location;

                Ret = Content.GetSnapshot();

                using (Graphics G = Graphics.FromImage(Ret))
                {
                    using (Font Font = GetBMPMessageFont())
                    {
                        BMPRMessage = GetBMPRMessage();
                        Size = G.MeasureString(BMPRMessage, Font);
                        Location = new PointF(Ret.Width - Size.Width - BORDER_WIDTH, Ret.Height - Size.Height - BORDER_WIDTH);
                        G.DrawString(BMPRMessage, Font, Brushes.Black, Location);
                    }
                }

                return Ret;
            }
        }

        #endregion

        #region Public Methods

        public CWEventTabContent GetContent()
        {
            return Content;
        }

        public CWEventRecord[] GetEvents()
        {
            return Content.GetEvents();
        }

        public CWEventRecord[] GetEvents(DateTime StartTime, DateTime FinishTime)
        {
            return Content.GetEvents(StartTime, FinishTime);
        }

        public CWEventRecord[] GetSelectedEvents()
        {
            return Content.GetSelectedEvents();
        }

        public CWEventTabSetupSettings GetSetupSettings()
        {
            return Content.GetSetupSettings();
        }


        public CWEventTabSetupSettings GetSetupSettings(DateTime StartTime, DateTime FinishTime)
        {
            return Content.GetSetupSettings(StartTime, FinishTime);
        }

        public abstract PQProFramework.Data.Info.TSQ.EventType GetEventType();

        public static MeasurementComboIndexMap GetMap(FileBase TheFile, TabType TheTabType, DisplayMode TheDisplayMode)
        {
            int VChannelCount;
            int IChannelCount;
            ConnectionType TheConnectionType;
            MeasurementComboIndexMap ComboIndexMap;

            VChannelCount = TheFile.GetNumVChan();
            IChannelCount = TheFile.GetNumIChan();
            TheConnectionType = TheFile.HeadersInfoBase.ConnectionType;
            ComboIndexMap = new MeasurementComboIndexMap(TheTabType);

            ComboIndexMap.AddMeasurement(CODE_SHORT_FORM.V);

            if (IChannelCount > 0)
                ComboIndexMap.AddMeasurement(CODE_SHORT_FORM.I);
            if (TheDisplayMode == DisplayMode.Waveform)
            {
                if (VChannelCount > 0 && IChannelCount > 0)
                    ComboIndexMap.AddMeasurement(CODE_SHORT_FORM.INSTPOWER);
                if (VChannelCount >= 4 && IChannelCount >= 4)
                    ComboIndexMap.AddMeasurement(CODE_SHORT_FORM.INSTPOWER4);
            }

            return ComboIndexMap;
        }

        #endregion

        #region Event Handlers
        /// <summary>
        /// Calls the pointer handler first, as DataButton_Click does, before hiding the graph. The
        /// loop closes the last bubble until the list is empty, so bubble_Closed must remove the
        /// bubble it is given.
        /// </summary>
        private void TableButton_Click(object sender, EventArgs e)
        {
            pointer_Click(pointer, new EventArgs());
            SetGraphEnabled(false);

            while(bubbles.Count > 0)
                bubble_Closed(bubbles[bubbles.Count - 1], EventArgs.Empty);
        }

        /// <summary>
        /// Flips between Waveform and RMS. ChangeGraphDisplayMode resets the measurement combos and
        /// requests new data.
        /// </summary>
        private void DataButton_Click(object sender, EventArgs e)
        {
            pointer_Click(pointer, new EventArgs());
            switch (GraphDisplayMode)
            {
                case DisplayMode.RMS:
                    ChangeGraphDisplayMode(DisplayMode.Waveform);
                    break;
                case DisplayMode.Waveform:
                    ChangeGraphDisplayMode(DisplayMode.RMS);
                    break;
            }
        }

        /// <summary>
        /// The export buttons are enabled only while the table holds at least one event, and every
        /// change reports this tab to the main window.
        /// </summary>
        protected void Content_Changed(object sender, CountEventArgs e)
        {
            bool Enabled;

            Enabled = e.Count > 0;
            SetCSVEnabled(Enabled);
            SetPQDIFEnabled(Enabled);
            MainWindow.SetSelectedCWEventTab(this);
        }

        protected void Content_Cancel(object sender, EventArgs e)
        {
            CancellationPending = true;
        }

        /// <summary>
        /// Shows the chosen event in the default Waveform mode.
        /// </summary>
        protected void Content_Display(object sender, DisplayCWEventEventArgs e)
        {
            DisplayEvent(e.Event);
        }

        #endregion

        private void InitializeComponent()
        {
        }
    }
}
