/*
 * Drives a two-sided trend graph of per-record file measurements drawn by pesgo1. A combo change
 * reaches MeasurementChanged, which calls RequestData or RequestHarmonicsData; these query
 * AppContext.File asynchronously and hand each result back to the UI thread through Invoke into
 * FileRequestComplete. FileRequestComplete applies tariff costs to cost data, then ChangeYData
 * stores the side's data, subset labels and units, and UpdateGraph joins both sides for
 * pesgo1.drawGraph. When one demand or cost channel is shown alone, FetchDemandXAxisData moves the
 * x axis to integration ends, and the plotted values can feed a draggable cost table. Event
 * markers fill the graph's annotation slots and are mapped back to events for tooltips and clicks.
 */
using PowerView2.Configurations;
using PowerView2.Constants;
using PowerView2.Elements.Data;
using PowerView2.Elements.Data.Result;
using PowerView2.Framework;
using AppContext = PowerView2.Framework.AppContext;
using PowerView2.Helpers;
using PowerView2.Settings;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Gigasoft.ProEssentials;
using Gigasoft.ProEssentials.Enums;
using Gigasoft.ProEssentials.EventArg;
using Gigasoft.ProEssentials.Structs;
using PowerView2.EventRecords;
using PowerView2.Properties;
using PowerView2.Records.EventRecords;
using PowerView2.Records.EventRecords.Inrush;
using PowerView2.Records.EventRecords.Spike;
using PowerView2.Records.EventRecords.SagSwell;
using PowerView2.Tabs.CWEvents;
using PQProFramework.Data;
using PQProFramework.Data.Info;
using PQProFramework.Data.Info.TSQ;
using PQProFramework.Extensions;
using System.Collections;
using PowerView2.Files.FileHelpers;

namespace PowerView2
{
    public class RMSTab : MyTab
    {
        /// <summary>
        /// Hidden until pesgo1_OneChannelForDemand reports a channel other than 3450; every
        /// ChangeYData call hides it again.
        /// </summary>
        private Button showCostTable;
        /// <summary>
        /// Cost table control laid over the graph. Its channel field holds the plotted channel
        /// whose values GetKWh reads.
        /// </summary>
        private CostTable ct;
        /// <summary>
        /// True from a cost table button click until the table's close button is clicked. The
        /// zoom-out, x-axis and GoToRecord handlers rebuild the table only while this is true.
        /// </summary>
        private bool ShowingCT;
        /// <summary>
        /// Paging state that GoToRecord reads and rewrites when the grid is not in zoom mode:
        /// zoomStart is the first point index of the current page and may go negative, zoomRecords
        /// is the page width in points.
        /// </summary>
        private int zoomStart;
        private int zoomRecords;

        public RMSTab(string text, MainWindow parent, bool doInit = true, bool doSimplerLoad = false) : base(parent, doInit, doSimplerLoad)
        {
            // The tab caption comes from the caller. Every other setup is left to the base
            // constructor and Init.
            this.Text = text;
            csv.Visible = true;
        }

        /// <summary>
        /// Depending on the range of the graph, this method will crop the data that is being fed into the graph to save memory while graphing.
        /// </summary>
        /// <param name="TheWholeYData">The data that is to be displayed on the current graph</param>
        /// <param name="TheStartRecord">The first record to be displayed on the graph. Everything before this record will be cropped out.</param>
        /// <param name="TheRecordAmount">The amount of records being displayed on the graph. Everything after this amount of records will be cropped out.</param>
        private float[] CropWholeYData(float[] TheWholeYData, int TheStartRecord, int TheRecordAmount)
        {
            // The data holds one block of record values per subset, laid end to end. Dividing its
            // length by the file's record count gives the number of blocks, with any remainder
            // dropped by integer division. Example: 3 subsets over 1000 records is 3000 values, so
            // there are 3 blocks.
            int records = AppContext.File.GetNumRecord();
            var TheSelectionFramework = TheWholeYData.Length / records;

            float[] TheCopyOfSingleYData;

            List<float[]> TheCopyOfAllYData = new List<float[]>();
            List<float> TheNewChosenYData = new List<float>();

            // Each block is copied out on its own so that the same record window can be cut from
            // every subset.
            for (int Iterator = 0; Iterator < TheSelectionFramework; Iterator++)
            {
                TheCopyOfSingleYData = new float[records];
                Array.Copy(TheWholeYData, records * Iterator, TheCopyOfSingleYData, 0, records);
                TheCopyOfAllYData.Add(TheCopyOfSingleYData);
            }

            foreach (float[] TheSingleYData in TheCopyOfAllYData)
            {
                // Skip and Take keep records from TheStartRecord up to TheStartRecord +
                // TheRecordAmount of each block, clamped at the block end. Example: start 100 and
                // amount 50 over 3 blocks returns 150 values, still grouped block by block.
                TheNewChosenYData.AddRange(TheSingleYData.Skip(TheStartRecord).Take(TheRecordAmount));
            }

            // The output keeps the blocks-end-to-end layout, so the formatter can split it by
            // TheRecordAmount.
            return TheNewChosenYData.ToArray();
        }

        public override TabType GetTabType()
        {
            // The base class and the settings code tell this tab apart from others by this value.
            return TabType.TREND;
        }

        protected override void Init()
        {
            // Each side starts with odd harmonics 3, 5, 7 and 9, no interharmonics, 1-cycle
            // resolution and no aggregation. pesgo1_harmChange compares later graph selections
            // against these fields to decide whether data must be requested again.
            leftHarmonics = new double[] { 3, 5, 7, 9 };
            rightHarmonics = new double[] { 3, 5, 7, 9 };
            leftInterharmonics = false;
            rightInterharmonics = false;
            leftResolution = HarmonicResolution._1Cycle;
            rightResolution = HarmonicResolution._1Cycle;
            leftPeriod = AggregationPeriod.None;
            rightPeriod = AggregationPeriod.None;

            // Graph events are hooked once here. UpdateGraph unhooks harmChange only for the
            // length of a draw.
            pesgo1.harmChange += (pesgo1_harmChange);
            pesgo1.PeZoomIn += (pesgo1_PeZoomIn);
            pesgo1.PeZoomOut += (pesgo1_PeZoomOut);
            pesgo1.yLAxisChanged += (pesgo1_yLAxisChanged);

            // The cost table button sits at a fixed position over the tab and starts hidden.
            showCostTable = new Button();
            showCostTable.Location = new System.Drawing.Point(150, 60);
            showCostTable.Text = Properties.Resources.CostTable;
            showCostTable.Click += (showCostTable_Click);
            Controls.Add(showCostTable);
            showCostTable.Visible = false;

            // cost table dialog
            ct = new CostTable();
            // The table is placed 20 pixels below the graph's top edge and brought to the front so
            // it floats over the plot. Mouse-down starts the drag handled by ct_MouseMove, and the
            // close button clears ShowingCT.
            ct.Location = new System.Drawing.Point(300, pesgo1.Location.Y + 20);
            Controls.Add(ct);
            ct.Visible = false;
            ct.BringToFront();
            ct.MouseDown += new MouseEventHandler(ct_MouseDown);
            ct.CloseButtonClicked += new EventHandler(ct_CloseButtonClicked);

            // The graph raises OneChannelForDemand when a single channel is picked. GraphClick
            // handles right-clicks that open wave data or the source file.
            pesgo1.OneChannelForDemand += (pesgo1_OneChannelForDemand);
            pesgo1.PeAnnotation.Line.XAxisShow = true;
            pesgo1.GraphClick += (pesgo1_GraphClick);

            // PostInit gets the record count, voltage and current channel counts, and 1 from the
            // file before any combo index is set.
            PostInit(AppContext.File.GetNumRecord(), AppContext.File.GetNumVChan(), AppContext.File.GetNumIChan(), 1);

            // A simpler load puts the first measurement on the left and the last right entry on
            // the right. SetAvailableMeasurements appends CODE_SHORT_FORM.NONE to the right map
            // last.
            if (DoSimplerLoad)
            {
                leftCombo.SelectedIndex = 0;
                rightCombo.SelectedIndex = rightCombo.Items.Count - 1;
            }
            else
            {
                leftCombo.SelectedIndex = 0;

                // With no current channels the right side starts at item 2. Otherwise GetMap puts
                // IAC at index 1, and that entry is used unless it is a harmonics measurement, in
                // which case the last entry is used.
                if (numIChan == 0)
                {
                    rightCombo.SelectedIndex = 2;
                }
                else
                {
                    if (RightComboIndexMap.GetMeasurement(1).Qualifier != QUALIFIER.HARMONICS)
                        rightCombo.SelectedIndex = 1;
                    else
                        rightCombo.SelectedIndex = rightCombo.Items.Count - 1;
                }
            }

            // The x axis starts as record times in day offsets. The demand view later replaces
            // these with integration ends.
            ChangeXData(false, AppContext.File.GetRecordTimesAsDaysOffsets());
        }

        /// <summary>
        /// The last harmonics quantity requested on each side, starting as NONE. MeasurementChanged
        /// resets that side's harmonic orders only on the first harmonics request or when the
        /// request switches between unbalance and ordinary harmonics, so user-chosen orders survive
        /// other changes.
        /// </summary>
        private QuantityUUID LPreviousRequestedHarmonics = new QuantityUUID(QUANTITY.NONE);
        private QuantityUUID RPreviousRequestedHarmonics = new QuantityUUID(QUANTITY.NONE);
        protected override void MeasurementChanged(bool rightSide)
        {
            // CSV export is enabled only when the right side is NONE or both sides agree on being
            // demand and being cost. Example: left DEMAND with right WATT disables it, and left
            // DEMAND with right NONE enables it.
            if (LeftMeasurement != null && RightMeasurement != null)
            {
                bool L_demand = LeftMeasurement.Qualifier == QUALIFIER.DEMAND;
                bool L_cost = LeftMeasurement.Qualifier == QUALIFIER.COST;
                bool R_demand = RightMeasurement.Qualifier == QUALIFIER.DEMAND;
                bool R_cost = RightMeasurement.Qualifier == QUALIFIER.COST;
                bool R_none = RightMeasurement.Quantity == QUANTITY.NONE;

                SetCSVEnabled(R_none || L_demand == R_demand && L_cost == R_cost);
            }

            // Any measurement change leaves the one-channel demand view. If it was active, the x
            // axis goes back to record times before new data arrives.
            pesgo1.demandOne = false;

            if (demandOne)
            {
                demandOne = false;
                ChangeXData(false, AppContext.File.GetRecordTimesAsDaysOffsets());
            }

            /* This next section is required to cause the graph to redraw, or else it seems to get garbled when combo selections are changed too fast:
             * for example from Power Frequency to V Transient Summary */

            m_GraphIsReady = false;

            // The harmonics modifier is brought up to date before the request is built.
            // m_GraphIsReady, cleared just above, is set true again only at the end of
            // UpdateGraph.
            UpdateHarmonicsModifier();

            // Only the side that changed is requested, with that side's measurement and I4 mode.
            QuantityUUID TheNewQuantity = rightSide ? this.RightMeasurement : this.LeftMeasurement;
            I4Mode TheI4Mode = rightSide ? this.rightI4Mode : this.leftI4Mode;

            bool IsUnbalance = Files.FileHelpers.UnbalanceHelper.IsUnbalanceSequence(TheNewQuantity);

            bool WasPreviousRequestedQuantityUnbalance = Files.FileHelpers.UnbalanceHelper.IsUnbalanceSequence(LPreviousRequestedHarmonics);
            bool WasPreviousRequestedQuantityUnbalanceR = Files.FileHelpers.UnbalanceHelper.IsUnbalanceSequence(RPreviousRequestedHarmonics);

            if (TheNewQuantity.Qualifier == QUALIFIER.HARMONICS)
            {
                if (!rightSide)
                {
                    // Unbalance sequences default to orders 1, 3, 5 and 7, ordinary harmonics to
                    // 3, 5, 7 and 9. The chosen orders are copied into pesgo1.gs so the graph's
                    // selectors show what is requested.
                    if (LPreviousRequestedHarmonics.Quantity == QUANTITY.NONE || IsUnbalance != WasPreviousRequestedQuantityUnbalance)
                    {
                        leftHarmonics = new double[] { 3, 5, 7, 9 };
                        if (IsUnbalance)
                            leftHarmonics = new double[] { 1, 3, 5, 7 };
                        pesgo1.gs.Harm1ValueL = leftHarmonics[0];
                        pesgo1.gs.Harm2ValueL = leftHarmonics[1];
                        pesgo1.gs.Harm3ValueL = leftHarmonics[2];
                        pesgo1.gs.Harm4ValueL = leftHarmonics[3];
                    }
                }
                else
                {
                    if (RPreviousRequestedHarmonics.Quantity == QUANTITY.NONE || IsUnbalance != WasPreviousRequestedQuantityUnbalanceR)
                    {
                        rightHarmonics = new double[] { 3, 5, 7, 9 };
                        if (IsUnbalance)
                            rightHarmonics = new double[] { 1, 3, 5, 7 };
                        pesgo1.gs.Harm1ValueR = rightHarmonics[0];
                        pesgo1.gs.Harm2ValueR = rightHarmonics[1];
                        pesgo1.gs.Harm3ValueR = rightHarmonics[2];
                        pesgo1.gs.Harm4ValueR = rightHarmonics[3];
                    }
                }

                int channel = rightSide ? rightHarmChannel : leftHarmChannel;
                double[] harmonics = rightSide ? rightHarmonics : leftHarmonics;
                // For unbalance sequences the channel and the wave count are both forced to 1.
                // Otherwise the side's harmonic channel and the graph's trend wave count are used,
                // together with the graph's interharmonics and aggregation choices.
                RequestHarmonicsData(TheNewQuantity, IsUnbalance ? 1 : channel, harmonics, IsUnbalance ? 1 : pesgo1.GetNumTrendHarmWave(rightSide), pesgo1.GetInterharmonics(rightSide), pesgo1.GetAggregationPeriod(rightSide), true, TheI4Mode, rightSide);

                // Recording the request here is what lets the next call tell whether the unbalance
                // state changed.
                if (!rightSide)
                    LPreviousRequestedHarmonics = TheNewQuantity;
                else
                    RPreviousRequestedHarmonics = TheNewQuantity;
            }
            else
            {
                // Non-harmonic data is always requested from record 0, for the whole file.
                RequestData(TheNewQuantity, 0, TheI4Mode, rightSide);
            }
        }

        protected void RequestData(QuantityUUID quantity, int startRecord, I4Mode i4Mode, bool rightSide)
        {
            // Progress is started before the request. FileRequestComplete ends it once the file
            // queue holds no more requests for this tab.
            MainWindow.StartProgress(true, false);

            // For these IEC quantities the progress display is ended right away, before the
            // request is sent. The request itself still goes ahead below.
            switch (quantity.Quantity)
            {
                case QUANTITY.IEC_PF:
                case QUANTITY.IEC_VANGLE:
                case QUANTITY.IEC_VANGLE1:
                case QUANTITY.IEC_VANGLE2:
                case QUANTITY.IEC_VANGLE3:
                case QUANTITY.IEC_VANGLE4:
                case QUANTITY.IEC_WATT:
                case QUANTITY.IEC_WATT1:
                case QUANTITY.IEC_WATT2:
                    MainWindow.EndProgress();
                    break;
            }

            // Demand and cost go through the costing query with the file's record count, the start
            // record and the demand form's integration interval in minutes. TDD is sent with the
            // rated current from Preferences. All other quantities are sent with no extra info.
            if (quantity.Qualifier == QUALIFIER.DEMAND || quantity.Qualifier == QUALIFIER.COST)
            {
                // The file calls back off the UI thread, so each result is sent through Invoke
                // before FileRequestComplete touches controls. The side flag is captured so the
                // result lands on the side that asked for it.
                AppContext.File.GetRMSCostingDataAsync(quantity, AppContext.File.GetNumRecord(), startRecord, MainWindow.DemandForm.getInterval(), null, i4Mode, this,
                    (result) => { Invoke(new Action(() => { this.FileRequestComplete(result, rightSide); })); },
                    (progress => MainWindow.UpdateProgress(progress))
                    );
            }
            else if (quantity.Quantity == QUANTITY.TDD)
            {
                AppContext.File.GetRMSDataAsync(quantity, new RMSExtraInfo() { RatedI = Preferences.GetRatedI() }, i4Mode, this,
                    (result) => { Invoke(new Action(() => { this.FileRequestComplete(result, rightSide); })); }, null,
                    (progress => MainWindow.UpdateProgress(progress))
                );
            }
            else
            {
                AppContext.File.GetRMSDataAsync(quantity, null, i4Mode, this,
                    (result) => { Invoke(new Action(() => { this.FileRequestComplete(result, rightSide); })); }, null,
                    (progress => MainWindow.UpdateProgress(progress))
                    );
            }
        }

        protected void RequestHarmonicsData(QuantityUUID quantity, int harmChannel, double[] harmonics, int numWaves, bool interharmonics, AggregationPeriod period, bool allowAggregationMinMax, I4Mode i4Mode, bool rightSide)
        {
            MainWindow.StartProgress(true, false);

            // The harmonic mode comes from the side's interharmonics flag and the unbalance test
            // in GetHarmonicMode.
            AppContext.File.GetRMSHarmonicsDataAsync(quantity, harmChannel, harmonics, numWaves, GetHarmonicMode(quantity, rightSide), period, allowAggregationMinMax, i4Mode, this,
                (result) => { Invoke(new Action(() => { this.FileRequestComplete(result, rightSide); })); },
                null,
                (progress => MainWindow.UpdateProgress(progress))
            );
        }

        protected void FetchDemandXAxisData(QuantityUUID quantity)
        {
            // Unlike the other requests, this fetch runs synchronously on the calling thread and
            // ends with a direct FileRequestComplete call.
            MainWindow.StartProgress(true, false);

            int interval = MainWindow.DemandForm.getInterval();
            // The first integration ends at record 0's time floored to a multiple of the interval,
            // plus one interval. Example: a 15-minute interval and a first record at 10:07 give
            // 10:00 + 15 = 10:15.
            DateTime firstIntegrationEnd = AppContext.File.GetRecordTime(0).Time.FloorToTicks(interval * TimeSpan.TicksPerMinute).AddMinutes(interval);

            // This changes the caller's quantity object. FileRequestComplete reads the
            // one-per-integration marker to choose the demand-bar path and to skip per-record
            // costing.
            quantity.SecondQualifier = SECOND_QUALIFIER.DEMAND_ONE_PER_INTEGRATION;

            DataRequestResult result = AppContext.File.GetRMSCostingData(quantity, AppContext.File.GetNumRecord(), 0, MainWindow.DemandForm.getInterval(), null, leftI4Mode, false, null,
                (progress => MainWindow.UpdateProgress(progress))
            );

            //array to store times
            DateTime[] times = new DateTime[result.NumRecords];
            // Each result value gets one integration end. Example: 10:15, 10:30, 10:45 and so on
            // for a 15-minute interval.
            for (int i = 0; i < times.Length; i++)
            {
                times[i] = firstIntegrationEnd.AddMinutes(i * interval);
            }

            //get only required data...
            ArrayList periods = MainWindow.DemandForm.getTimesRunThroughPeriods(times.First().AddMinutes(-interval), times.Last());
            // The demand form walks the tariff periods from one interval before the first end to
            // the last end. Item 1 holds colours and item 0 holds integers, and both are handed to
            // the graph for bar colouring.
            setDemandColours((List<Color>)(periods[1]), (List<int>)(periods[0]));

            // Half an integration in days is interval/60/24/2. Example: 15 minutes gives about
            // 0.0052 days, or 7.5 minutes, so each bar is centred on its integration. GetKWh
            // undoes this shift.
            double[] XDataShifted = times.Select(Time => Time.ToDaysOffset() - (interval / 60.0 / 24.0 / 2))/*Shifted x-axis time by half integration*/.ToArray();

            // The x data is changed before the y data so ChangeYData and UpdateGraph draw against
            // the new times.
            ChangeXData(false, XDataShifted);
            FileRequestComplete(result, false);
        }

        protected void RequestCostTableData(int channel)
        {
            MainWindow.StartProgress(true, false);
            DateTime startTime, finishTime;
            // The kWh values and their first and last times come from the plotted channel inside
            // the visible x range. If no point is in range, the array is empty.
            float[] kwhData = GetKWh(channel, MainWindow.DemandForm.getInterval(), out startTime, out finishTime);
            QuantityUUID lq = getLeftSide();
            QuantityUUID rq = getRightSide();
            // The kW precision is used for the table values. Cost columns are requested whenever
            // either side shows a cost quantity.
            SetCostTable(MainWindow.DemandForm.getCostingTableRows(kwhData, startTime, finishTime, AppContext.File.GetPrecisionTable().GetPrec("kW"), lq.Qualifier == QUALIFIER.COST || rq.Qualifier == QUALIFIER.COST), channel, AppContext.File.GetPrecisionTable().GetPrec("kW"));
            MainWindow.EndProgress();
        }

        protected override void ModifyCSVDetails(ReportDetails TheDetails)
        {
            // Demand and cost quantities are exported with the INTERVAL second qualifier,
            // replacing whatever the graph used.
            foreach (QuantityUUID TheQuantity in TheDetails.subs)
            {
                if (TheQuantity.Qualifier == QUALIFIER.DEMAND || TheQuantity.Qualifier == QUALIFIER.COST)
                {
                    TheQuantity.SecondQualifier = SECOND_QUALIFIER.INTERVAL;
                }
            }

            // The export covers only the graph's current record window and dates, plus the
            // harmonics state of both sides.
            TheDetails.TrendHarmonicsLR = GetHarmonicsState();
            TheDetails.ImportExport = true;
            TheDetails.StartRecord = pesgo1.GetStartRecord();
            TheDetails.RecordAmount = pesgo1.GetRecordAmount();
            TheDetails.StartTime = pesgo1.GetStartDate();
            TheDetails.FinishTime = pesgo1.GetEndDate();
        }

        private void FileRequestComplete(DataRequestResult result, bool right)
        {
            try
            {
                // Progress ends only when this was the last queued request for the tab, so two
                // side requests share one progress display.
                if (!AppContext.File.QueueContainsMoreRequestsForTab(result.Requestor))
                    MainWindow.EndProgress();

                // A cancelled request puts the side's combo back to its last good selection and
                // leaves the graph untouched.
                if (result is CancelledDataRequestResult)
                {
                    RevertToLastMeasurementSelection(right);
                    return;
                }
                else
                {
                    //If there are requests left to process in the queue, switch to a wait cursor to inform the user that something is happening.
                    //If no, load the graph.
                    if (AppContext.File.QueueContainsMoreRequestsForTab(result.Requestor))
                        MakeWait();
                }

                //set axis then refresh.
                SetAxisMinMaxes();
                // Axes are rescaled and the control repainted before the data is swapped in.
                Refresh();

                if (result.Code.Qualifier == QUALIFIER.DEMAND || result.Code.Qualifier == QUALIFIER.COST)
                {
                    // The x label is the integration length in minutes followed by the localized
                    // integration word.
                    SetXAxisLabel(MainWindow.DemandForm.getInterval().ToString() + "min " + /*localization*/Resources.Integration);
                    // Cost data sampled per record is multiplied here by each record's share of
                    // its tariff period cost. One-per-integration cost is handled further down
                    // instead.
                    if (result.Code.Qualifier == QUALIFIER.COST && result.Code.SecondQualifier != SECOND_QUALIFIER.DEMAND_ONE_PER_INTEGRATION)
                    {
                        /* apply costing to data */

                        /* the first value may lie in the second integration,
                         * so an offset skips the records that still belong to the first integration */

                        int firstIntegrationEnd;
                        float firstValue = result.Data.YData[0]; //will be using to keep track of first value
                        // The number of records per integration is rounded to a whole number and
                        // used as the step of the main costing loop.
                        int integrationLengthRatio = (int)Math.Round(MainWindow.DemandForm.getInterval() * 60 / AppContext.File.GetInterval()); //length of integration in terms of number of records per integration (60mins/15mins)=4

                        int offset = 0;
                        // If the file starts partway through an integration, the leading records
                        // that repeat YData[0] are taken to belong to that partial integration.
                        // offset counts them.
                        if (AppContext.File.GetStartTime().Time.Minute % MainWindow.DemandForm.getInterval() != 0)
                        { //if start record is in the 2nd integration: offset++
                            // This scan stops at the first value that differs from YData[0], or
                            // at the end of the first subset block.
                            for (; offset < result.Data.YData.Length / Math.Min(AppContext.File.GetNumIChan() + 1, 4) && firstValue == result.Data.YData[offset]; offset++) ;
                        }

                        firstIntegrationEnd = offset;

                        //Applying costing for data in the first and following integrations...
                        DateTime periodTime;
                        // Costing starts at the file start time and moves forward one interval per
                        // integration.
                        periodTime = AppContext.File.GetStartTime().Time;
                        // Data is laid out as blocks of loopCap values, one per channel, with at
                        // most 4 blocks (current channels plus one). Example: 3 current channels
                        // give 4 blocks, and 4000 values give loopCap 1000.
                        int maxI = Math.Min(AppContext.File.GetNumIChan() + 1, 4);
                        int loopCap = result.Data.YData.Length / maxI; //length of data arrays
                        int intrv = MainWindow.DemandForm.getInterval();
                        // The minutes left in the first integration. Example: a 15-minute interval
                        // starting at minute 7 gives 15 − 7 = 8.
                        int recordsTilIntervalEnd = intrv - periodTime.Minute % intrv;
                        float cost;
                        //first integration
                        for (int I = 0; I < firstIntegrationEnd; I++)
                        {
                            // Floating-point division: with 8 minutes left, 60/8 is 7.5, so the period
                            // cost is divided by 7.5.
                            cost = MainWindow.DemandForm.GetCost(periodTime) / (60f / recordsTilIntervalEnd); //changing from cost per period to cost per record for period.
                            // The same cost factor is applied at the same record in every channel
                            // block.
                            for (int C = 0; C < maxI; C++)
                            {
                                result.Data.YData[I + C * loopCap] *= cost;
                            }
                        }

                        //going to set a period pointer at the next period
                        periodTime = periodTime.AddMinutes(intrv);
                        //everything else
                        for (int I = firstIntegrationEnd; I < loopCap; I += integrationLengthRatio)
                        {
                            // Each later integration uses that period's cost divided by 60/intrv.
                            // Example: 15 minutes gives 60/15 = 4, so a period cost of 2.0 becomes
                            // 0.5 per record.
                            cost = MainWindow.DemandForm.GetCost(periodTime) / (60 / intrv);

                            // The step is cut back near the end so writes stay inside the block.
                            // Example: loopCap 1000, I = 996 and step 15 give a last step of 4.
                            if (integrationLengthRatio > loopCap)
                                integrationLengthRatio = loopCap - I;
                            else if (I + integrationLengthRatio > loopCap)
                                integrationLengthRatio = loopCap - I;

                            for (int C = 0; C < maxI; C++)
                            {
                                for (int Q = 0; Q < integrationLengthRatio; Q++)
                                {
                                    // I + C*loopCap + Q addresses record I+Q of channel block C.
                                    result.Data.YData[I + C * loopCap + Q] *= cost;
                                }
                            }

                            periodTime = periodTime.AddMinutes(intrv);
                        }
                    }
                }

                if (result.Code.Qualifier == QUALIFIER.HARMONICS)
                {
                    // Harmonics data goes through the overload that resets the graph time with
                    // samples per cycle and waves per record before storing it.
                    ChangeYData(right, result.Data.YData, result.RatedValue, result.Unit, result.Unit4, AppContext.File.GetNumSamplesPerCycle(), AppContext.File.NumWavesPerRecord(), AppContext.File.GetNumRecord());
                }
                else if (result.Code.SecondQualifier == SECOND_QUALIFIER.DEMAND_ONE_PER_INTEGRATION)
                {
                    // For one-value-per-integration cost, the demand form's period table drives
                    // the scaling. Item 0 holds how many integrations fall in each period and item
                    // 3 holds each period's cost.
                    if (result.Code.Qualifier == QUALIFIER.COST)
                    {
                        ArrayList periodInfo = MainWindow.DemandForm.getTimesRunThroughPeriods(AppContext.File.GetStartTime().Time, AppContext.File.GetEndTime().Time);
                        List<int> recordCounts = (List<int>)periodInfo[0];
                        List<float> cs = (List<float>)periodInfo[3];

                        // Blocks and their length are worked out the same way as in the per-record
                        // costing above.
                        int num_chans = Math.Min(AppContext.File.GetNumIChan() + 1, 4);
                        int loopCap = result.Data.YData.Length / num_chans;
                        int intrv = MainWindow.DemandForm.getInterval();
                        int c1 = 0;
                        int index = 0;
                        int records_tillend = intrv - AppContext.File.GetStartTime().Time.Minute % intrv;
                        // The first period's cost is spread over 60/intrv with float division.
                        // Example: cost 2.0 at 15 minutes gives 0.5.
                        float cost = cs[0] / (60f / intrv);
                        // Each period consumes its count of consecutive integrations in every
                        // channel block. index moves across periods without resetting.
                        for (; c1 < recordCounts.Count; c1++)
                        {
                            for (int i = 0; i < recordCounts[c1]; i++)
                            {
                                for (int C = 0; C < num_chans; C++)
                                {
                                    result.Data.YData[index + C * loopCap] *= cost;
                                }
                                index++;
                            }
                            // The cost changes only if another period follows. Otherwise the last
                            // cost stays in force for any remaining counts.
                            if (c1 + 1 < cs.Count)
                                cost = cs[c1 + 1] / (60 / intrv);
                        }
                        // Because minute % intrv is always below intrv, records_tillend is at
                        // least 1, so this branch runs whenever intrv is positive. On an
                        // integration boundary it equals intrv and the factor is 1.
                        if (records_tillend != 0)
                        {
                            for (int C = 0; C < num_chans; C++)
                            {
                                // The first, partial integration is scaled by the share of the
                                // interval it covers, using floating-point division. Example: 15-minute
                                // interval with 8 minutes left gives 1/(15/8) = 8/15.
                                result.Data.YData[C * loopCap] *= (1f / ((float)intrv / records_tillend));
                            }
                        }
                    }

                    // Demand bars are always drawn on the left side. The record count is the value
                    // count divided by the number of channel blocks.
                    ChangeYData(false, result.Data.YData, result.RatedValue, result.Unit, result.Unit4, result.Data.YData.Length / Math.Min(AppContext.File.GetNumIChan() + 1, 4));
                }
                else
                {
                    // All other data uses the file's record count as the points per subset.
                    ChangeYData(right, result.Data.YData, result.RatedValue, result.Unit, result.Unit4, AppContext.File.GetNumRecord());
                }

                // Marker heights follow the new axis maximum.
                ResetEventMarkerYValue();


                // Once the queue for this tab is empty, the graph may save its trend configuration
                // again. Earlier handlers set the block before requesting data.
                if (!AppContext.File.QueueContainsMoreRequestsForTab(result.Requestor))
                {
                    pesgo1.DoNotSetTrendConfiguration = false;
                }
            }
            catch (Exception e)
            {
                // Any failure while applying the result is shown in the error form instead of
                // escaping the Invoke callback.
                PowerView2.Forms.ErrorForm.Show(e);
            }
        }

        protected override void GetAxisMinMaxValues(QuantityUUID originalMeasurement, out double min, out double max)
        {
            //to use min and max of AC
            QuantityUUID minMaxMeasurement = new QuantityUUID(originalMeasurement.Quantity, originalMeasurement.Qualifier, originalMeasurement.SecondQualifier);
            // A copy is used so the caller's measurement keeps its qualifier. Transient summary
            // axes start from the matching AC range.
            if (originalMeasurement.Qualifier == QUALIFIER.TRANSIENTSUMMARY)
                minMaxMeasurement.Qualifier = QUALIFIER.AC;
            AppContext.File.GetMinMaxes(minMaxMeasurement, out min, out max);

            //transient summary data is squared, so the axis range is squared as well
            if (originalMeasurement.Qualifier == QUALIFIER.TRANSIENTSUMMARY)
            {
                // Example: an AC maximum of 100 gives (100 × 2 × 0.2)² = 40² = 1600, with the
                // minimum fixed at 0.
                max = Math.Pow(max * 2 * 0.2, 2);
                min = 0;
            }
        }

        void ct_CloseButtonClicked(object sender, EventArgs e)
        {
            // Clearing the flag stops the zoom, x-axis and record handlers from rebuilding the
            // hidden table.
            ShowingCT = false;
            ct.Visible = false;
        }
        public PowerView2.Elements.Data.Result.DataResult GetResult(bool Right)
        {
            // Values default to the left side and are replaced by the right side's when Right is
            // true. TheEnd holds the record amount, not the last record.
            FileBase TheActiveFile = AppContext.File;
            int TheStart = pesgo1.GetStartRecord();
            int TheEnd = pesgo1.GetRecordAmount();
            bool TheUnit = false;
            QuantityUUID TheMeasurement = this.LeftMeasurement;
            float[] TheYData = this.yLData;
            double[] TheHarmonics = this.leftHarmonics;
            int TheHarmonicChannel = this.leftHarmChannel;
            AggregationPeriod ThePeriod = this.leftPeriod;
            float TheRatedValue = pesgo1.GetRatedValue(false);
            I4Mode TheI4Mode = this.leftI4Mode;

            DataFormatter TheDataFormatter = new DataFormatter();
            DataResult TheResult = null;

            if (Right)
            {
                TheMeasurement = RightMeasurement;
                TheYData = this.yRData;
                TheHarmonics = this.rightHarmonics;
                TheHarmonicChannel = this.rightHarmChannel;
                ThePeriod = this.rightPeriod;
                TheRatedValue = pesgo1.GetRatedValue(true);
                TheI4Mode = this.rightI4Mode;
            }

            // The harmonic mode is worked out for the chosen side so it matches what was
            // requested.
            HarmonicMode TheHarmonicMode = GetHarmonicMode(TheMeasurement, Right);

            // The result stays null for NONE, for one-per-integration demand and for every cost
            // quantity. Callers must allow for a null return.
            if (TheMeasurement.Quantity != QUANTITY.NONE && (TheMeasurement.Qualifier != QUALIFIER.DEMAND || TheMeasurement.SecondQualifier != SECOND_QUALIFIER.DEMAND_ONE_PER_INTEGRATION) && TheMeasurement.Qualifier != QUALIFIER.COST)
            {
                // Both formatters get the plotted y values cropped to the visible record window by
                // CropWholeYData, along with the side's rated value.
                switch (TheMeasurement.Qualifier)
                {
                    case QUALIFIER.HARMONICS:
                        TheResult = TheDataFormatter.FormatTrendHarmonic(TheActiveFile, TheMeasurement, TheStart, TheEnd, TheHarmonics, TheHarmonicChannel, TheHarmonicMode, ThePeriod, TheI4Mode, false, TheUnit, CropWholeYData(TheYData, TheStart, TheEnd), TheRatedValue);
                        break;
                    default:
                        TheResult = TheDataFormatter.FormatTrend(TheActiveFile, TheMeasurement, TheStart, TheEnd, TheI4Mode, false, false, TheUnit, CropWholeYData(TheYData, TheStart, TheEnd), TheRatedValue);
                        break;
                }
            }

            return TheResult;
        }

        public TrendConfiguration GetTrendConfiguration(bool Right)
        {
            return pesgo1.GetTrendConfiguration(Right);
        }

        public int getLeftChannels()
        {
            // This is the count of left subset labels last set by ChangeYData or UpdateGraph.
            return leftSubsets.Length;
        }

        public RMSTabSettings GetSettings(int startRecord, int endRecord, double minX, double maxX)
        {
            // Settings hold the caption, the graph state for the given record and x ranges, data
            // boxes, bubbles and the delta-time organizer state. No extra per-side values are
            // passed, hence the two nulls.
            return new RMSTabSettings(Text, GetGraphTabSettings(startRecord, endRecord, minX, maxX, null, null),
                GetDataBoxes(startRecord, endRecord),
                GetBubbles(), GetDeltaTimeOrganizerState());
        }

        public void SetSettings(RMSTabSettings settings)
        {
            //get measurements
            QuantityUUID leftMeasurement = LeftComboIndexMap.GetMeasurement(settings.GraphTabSettings.LeftComboIndex);
            QuantityUUID rightMeasurement = RightComboIndexMap.GetMeasurement(settings.GraphTabSettings.RightComboIndex);

            //wait for graph to be ready.
            WaitForGraphToBeReady();

            this.Text = settings.TabName;

            // Seeding the previous harmonics with the saved measurement keeps MeasurementChanged
            // from overwriting the restored harmonic orders with defaults.
            if (leftMeasurement.Qualifier == QUALIFIER.HARMONICS)
                LPreviousRequestedHarmonics = leftMeasurement;
            if (rightMeasurement.Qualifier == QUALIFIER.HARMONICS)
                RPreviousRequestedHarmonics = rightMeasurement;

            //call set time to force a new update and clear old xdata
            pesgo1.SetTime(DateTime.Now, DateTime.Now.AddSeconds(5), AppContext.File.NumWavesPerRecord(), AppContext.File.GetNumSamplesPerCycle(), false, false);

            // Graph settings go first so the later data boxes, bubbles and delta times apply to
            // the restored measurements.
            SetGraphTabSettings(settings.GraphTabSettings);
            SetDataBoxes(settings.DataBoxes);
            SetBubbles(settings.Bubbles);
            SetDeltaTimeOrganizerState(settings.DeltaTimeOrganizerState);

            // A forced x-axis change makes the graph run its x-axis handlers with the restored
            // range.
            pesgo1.ForceXAxisChange();
        }

        public void SetTemplate(RMSTabSettings settings)
        {
            //wait for graph to be ready.
            WaitForGraphToBeReady();

            // Only the caption and the graph template are applied. Data boxes, bubbles and delta
            // times are left as they are.
            this.Text = settings.TabName;

            //call set time to force a new update and clear old xdata
            pesgo1.SetTime(DateTime.Now, DateTime.Now.AddSeconds(5), AppContext.File.NumWavesPerRecord(), AppContext.File.GetNumSamplesPerCycle(), false, false);

            SetGraphTabTemplate(settings.GraphTabSettings);

            pesgo1.ForceXAxisChange();
        }

        public void SetRange(CLArguments.Range TheRange)
        {
            FileBase TheFile = AppContext.File;
            // The range's minimum and maximum are turned into record numbers, and then into those
            // records' times, so the view snaps to record boundaries.
            int TheStart = TheFile.GetRecordNumber(TheRange.Minimum);
            int TheEnd = TheFile.GetRecordNumber(TheRange.Maximum);

            DateTime TheStartTime = TheFile.GetRecordTime(TheStart).Time;
            DateTime TheEndTime = TheFile.GetRecordTime(TheEnd).Time;

            //wait for graph to be ready.
            WaitForGraphToBeReady();

            this.Text = TheRange.Name;

            //set zoom range
            pesgo1.PeGrid.Configure.ManualMinX = TheStartTime.ToDaysOffset();
            pesgo1.PeGrid.Configure.ManualMaxX = TheEndTime.ToDaysOffset();
            pesgo1.Invalidate();
        }

        public override void OnDemand()
        {
            // The demand view is only offered when demand or cost is on the left and nothing is on
            // the right.
            if ((LeftMeasurement.Qualifier == QUALIFIER.DEMAND || LeftMeasurement.Qualifier == QUALIFIER.COST) && RightMeasurement.Quantity == QUANTITY.NONE)
            {
                int sub_count = 0;
                // Subsets counted as shown are those whose SubsetsToShow entry is non-zero.
                // Exactly one switches to one bar per integration.
                for (int i = 0; i < leftSubsets.Length; i++)
                {
                    if (pesgo1.PeData.SubsetsToShow[i] != 0)
                    {
                        sub_count++;
                    }
                }

                if (sub_count == 1)
                {
                    if (LeftMeasurement.Qualifier == QUALIFIER.DEMAND || LeftMeasurement.Qualifier == QUALIFIER.COST)
                    {
                        demandOne = true;
                        FetchDemandXAxisData(new QuantityUUID(TabType.TREND, LeftMeasurement.Quantity, LeftMeasurement.Qualifier,
                            SECOND_QUALIFIER.DEMAND_XAXIS));
                    }
                }
            }
        }

        /// <summary>
        /// Notify the RMS Tab of OneChannelForDemand being clicked. This sets YData and XData visibility.
        /// </summary>
        void pesgo1_OneChannelForDemand(object sender, OneChannelArgs oc)
        {
            // The button is shown for any channel number other than 3450. That value hides both
            // the button and the table.
            showCostTable.Visible = !(oc.channelNum == 3450);

            // This blocks the graph from saving its trend configuration during the switch.
            // FileRequestComplete clears the block once the queue is empty.
            pesgo1.DoNotSetTrendConfiguration = true;
            if (showCostTable.Visible)
            {
                // The channel is stored so later ResetCostTable calls read the right plotted
                // series.
                ct.channel = oc.channelNum;
            }
            else
            {
                ct.Visible = false;
            }

            if (oc.channelNum != 3450)
            {
                // demandOne keeps a second pick of a channel from fetching the demand x axis
                // again.
                if (!demandOne && (LeftMeasurement.Qualifier == QUALIFIER.DEMAND || LeftMeasurement.Qualifier == QUALIFIER.COST))
                {
                    demandOne = true;
                    FetchDemandXAxisData(new QuantityUUID(TabType.TREND, LeftMeasurement.Quantity, LeftMeasurement.Qualifier, SECOND_QUALIFIER.DEMAND_XAXIS));
                }
            }
            else
            {
                // With 3450 the record-time axis comes back, the demand marker is cleared from the
                // left measurement, and the left data is requested again.
                this.ChangeXData(false, AppContext.File.GetRecordTimesAsDaysOffsets());
                demandOne = false;
                LeftMeasurement.SecondQualifier = SECOND_QUALIFIER.NONE;
                MeasurementChanged(false);
            }
        }

        #region cost table

        void ct_MouseDown(object sender, MouseEventArgs e)
        {
            // Handlers are attached on press and removed on release, so the table only follows the
            // mouse while the button is held.
            ct.MouseMove += new MouseEventHandler(ct_MouseMove);
            ct.MouseUp += new MouseEventHandler(ct_MouseUp);
        }

        void ct_MouseUp(object sender, MouseEventArgs e)
        {
            ct.MouseMove -= new MouseEventHandler(ct_MouseMove);
            ct.MouseUp -= new MouseEventHandler(ct_MouseUp);
        }

        void ct_MouseMove(object sender, MouseEventArgs e)
        {
            // The table is centred on the cursor, but only while its top edge stays below the
            // graph's top. Its old area is invalidated first so the tab background repaints.
            Point p = this.PointToClient(Cursor.Position);
            if (p.Y - (ct.Height / 2) > pesgo1.Location.Y)
            {
                Invalidate(new Rectangle(ct.Location, ct.Size)); // background refresh
                ct.Location = new Point(p.X - (ct.Width / 2), p.Y - (ct.Height / 2));
                pesgo1.Invalidate();
            }
        }

        public override void ShowCostTable()
        {
            // Called from outside the tab; the table is rebuilt only if the user has it open.
            if (ShowingCT == true)
                ResetCostTable();
        }

        void showCostTable_Click(object sender, EventArgs e)
        {
            // The table takes the graph's data box colour before it is rebuilt and shown.
            ct.BackColor = pesgo1.GetDataBoxColour();
            ShowingCT = true;
            ResetCostTable();
        }

        public void ResetCostTable()
        {
            // The rebuild runs synchronously with the stored channel before the table is made
            // visible.
            RequestCostTableData(ct.channel);

            ct.Visible = true;
        }

        public void SetCostTable(CostTableRow[] rows, int channel, string prec)
        {
            // Rows, channel and precision all go to the control, and Invalidate repaints it.
            ct.SetTable(rows, channel, prec);
            ct.Invalidate();
        }

        public float[] GetKWh(int channel, int periodDuration, out DateTime StartDateTime, out DateTime FinishDateTime)
        {
            List<float> kwh = new List<float>();

            // The start and finish bounds begin at opposite extremes so the first point in range
            // replaces both. If no point is in range, they stay at MaxValue and MinValue.
            StartDateTime = DateTime.MaxValue;
            FinishDateTime = DateTime.MinValue;

            // This is half an integration in days, the same shift FetchDemandXAxisData applies.
            // Example: 15 minutes gives about 0.0052.
            double ratio = periodDuration / 60.0 / 24.0 / 2;

            double min;
            double max;
            // The window is the manual x range when the grid is not zoomed, and the zoom range
            // when it is.
            if (!pesgo1.PeGrid.Zoom.Mode)
            {
                min = pesgo1.PeGrid.Configure.ManualMinX;
                max = pesgo1.PeGrid.Configure.ManualMaxX;
            }
            else
            {
                min = pesgo1.PeGrid.Zoom.MinX;
                max = pesgo1.PeGrid.Zoom.MaxX;
            }

            // Shifting the window and each point back by half an integration turns a centred bar
            // into its integration start, which is what the dates and range test compare.
            min -= ratio;
            max -= ratio;

            for (int i = 0; i < pesgo1.PeData.Points; i++)
            {
                var newX = pesgo1.PeData.Xii[channel, i] - ratio;
                // The range is half-open, so a point exactly at max is left out.
                if (min <= newX && newX < max)
                {
                    var dt = PQProFramework.Helpers.TimeHelper.FromDaysOffset(newX);
                    if (dt < StartDateTime) { StartDateTime = dt; }
                    if (dt > FinishDateTime) { FinishDateTime = dt; }
                    // Each value is scaled by the period length in hours. Example: 120 over a
                    // 15-minute period gives 120 × 0.25 = 30.
                    kwh.Add(pesgo1.PeData.Y[channel, i] * (periodDuration / 60.0f));
                }
            }

            return kwh.ToArray();
        }

        #endregion

        #region mouse events
        private HarmonicMode GetHarmonicMode(QuantityUUID quantity, bool right)
        {
            bool containsInterharmonics;
            bool IsUnbalance = Files.FileHelpers.UnbalanceHelper.IsUnbalanceSequence(quantity);
            if (!right)
                containsInterharmonics = leftInterharmonics;
            else
                containsInterharmonics = rightInterharmonics;
            // Aggregation mode is used only when the side has no interharmonics and the quantity
            // is not an unbalance sequence. Either condition switches to normal mode.
            if (!containsInterharmonics && !IsUnbalance)
            {
                return HarmonicMode.Aggregation;
            }
            else
            {
                return HarmonicMode.Normal;
            }
        }

        /// <summary>
        /// The annotation whose tooltip is showing, or -1 for none. It keeps the tooltip from being
        /// shown again while the mouse stays on the same marker.
        /// </summary>
        int currentEventAnnotationIndex = -1;

        private void pesgo1_MouseMove(object sender, MouseEventArgs e)
        {
            Point mousePosition = pesgo1.PeUserInterface.Cursor.LastMouseMove;
            int x = mousePosition.X;
            int y = mousePosition.Y;
            int annotationIndex;

            // The hit test uses the graph's last recorded mouse position, and the hotspot's Data1
            // is taken as the annotation slot index.
            pesgo1.PeFunction.GetHotSpot(x, y);
            HotSpotData hotSpotData = pesgo1.PeFunction.GetHotSpotData();

            annotationIndex = hotSpotData.Data1;

            if (hotSpotData.Type != HotSpotType.None
                && currentEventAnnotationIndex != annotationIndex
                && 0 <= annotationIndex && annotationIndex < 10000)
            {
                string toolSummary;
                // Files that are not continuous are cast to TSQFile and looked up in the TSQ event
                // map. Continuous files use the CW event map that UpdateCWEventMarkers fills.
                if (!AppContext.File.IsContinuous())
                {
                    TSQFile theTSQFile = (TSQFile)AppContext.File;
                    EventAnnotation theEventAnnotation = m_AnnotationEventMap[annotationIndex];
                    toolSummary = theTSQFile.GetEventDescription(theEventAnnotation.EventType, theEventAnnotation.EventIndex);
                }
                else
                {
                    CWEventAnnotation theCWEventAnnotation = m_AnnotationCWEventMap[annotationIndex];
                    toolSummary = theCWEventAnnotation.Event.GetDescription();
                }

                currentEventAnnotationIndex = annotationIndex;

                // The tooltip appears 15 and 5 pixels from the pointer and stays for 10000 ms.
                tooler.Show(toolSummary, pesgo1, e.X + 15, e.Y + 5, 10000);
            }
            else if (hotSpotData.Type == HotSpotType.None)
            {
                // Leaving every hotspot clears the current index so the same marker can show its
                // tooltip again.
                currentEventAnnotationIndex = -1;
                tooler.Hide(pesgo1);
            }
        }

        private void pesgo1_GraphClick(object sender, MouseEventArgs e)
        {
            FileBase TheActiveFile = AppContext.File;
            int graphIndex = 0;
            int xClick = e.X;
            int yClick = e.Y;
            double xData = 0;
            double yData = 0;

            // Only right-clicks act, and only when the file has wave data or source file paths.
            if (e.Button == MouseButtons.Right
                && (TheActiveFile.HasWaveData() || TheActiveFile.SourceFilePaths != null))
            {
                // The click is converted to graph units, and the nearest point by subset 0's x
                // values gives the record.
                pesgo1.PeFunction.ConvPixelToGraph(ref graphIndex, ref xClick, ref yClick, ref xData, ref yData, false, false, false);

                int recordIndex = BinarySearch.SearchReturnClosestMatch<TwoDimensionalDoubleArray, double>(pesgo1.PeData.Xii, 0, pesgo1.PeData.Points - 1, xData, (pairs, index) => pairs[0, index]);
                DateTime time = PQProFramework.Helpers.TimeHelper.FromDaysOffset(pesgo1.PeData.Xii[0, recordIndex]);

                if (TheActiveFile.HasWaveData())
                {
                    // Wave data takes priority over opening the source file. The prompt shows a
                    // 1-based record number, and No is the default button.
                    if (MessageBox.Show(string.Format("Open Waveform tab at record {0}?", recordIndex + 1), "Information", MessageBoxButtons.YesNo, MessageBoxIcon.Information, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    {
                        WaveTab waveTab = MainWindow.CreateWaveTab(true, false);
                        waveTab.SwitchToRecord(recordIndex);
                    }
                }
                else if (TheActiveFile.SourceFilePaths != null)
                {
                    if (MessageBox.Show(string.Format("Open data file for record {0}?", recordIndex + 1), "Information", MessageBoxButtons.YesNo,
                        MessageBoxIcon.Information, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    {
                        HeadersInfoBase headers = TheActiveFile.HeadersInfoBase;
                        string description = null;
                        DateTime start = time, end = time;
                        bool connectEnd = false;

                        // For summary headers the opened range ends at the clicked record time and
                        // starts Interval seconds earlier, with its end joined. Otherwise start
                        // and end are both the clicked time.
                        if (headers.Summary)
                        {
                            description = "1 Minute Interval";
                            start = end.AddSeconds(-headers.Interval);
                            connectEnd = true;
                        }

                        ProgramHelper.Range TheRange = new ProgramHelper.Range(description, start, end, connectEnd);

                        ProgramHelper.LaunchWithGUI(TheActiveFile.SourceFilePaths, TheRange);
                    }
                }
            }
        }

        private void pesgo1_MouseLeave(object sender, System.EventArgs e)
        {
            tooler.Hide(pesgo1);
        }
        #endregion

        #region event markers
        void pesgo1_yLAxisChanged(object sender, EventArgs e)
        {
            // Marker height depends on the left axis maximum, so markers are moved whenever that
            // axis changes.
            ResetEventMarkerYValue();
        }

        public override void SetEventMarkerVisibility()
        {
            // The markers preference is copied to markerVisible before markers are placed or
            // hidden.
            bool showMarkers = Preferences.Standard.Configuration.Graph.Markers;
            markerVisible = showMarkers;

            if (showMarkers)
            {
                ResetEventMarkerYValue();
            }
            else
            {
                // Markers are hidden by moving all 10000 annotation slots to a y of -9999. Showing
                // them again recomputes their heights.
                for (int i = 0; i < 10000; i++)
                    pesgo1.PeAnnotation.Graph.Y[i] = -9999;
            }

            pesgo1.Invalidate();
        }

        void pesgo1_PeZoomOut(object sender, EventArgs e)
        {
            // Zooming out hides the play control, repositions the markers and rebuilds an open
            // cost table for the new range.
            play.Visible = false;
            ResetEventMarkerYValue();

            if (ShowingCT == true)
                ResetCostTable();
        }

        void pesgo1_PeZoomIn(object sender, EventArgs e)
        {
            ResetEventMarkerYValue();
        }

        void pesgo1_harmChange(object sender, HarmonicsChangeArgs hc)
        {
            bool changed = false;
            // Left changes are acted on only when a file label is shown, the event carries left
            // harmonics and the left side shows harmonics. Data is requested again only if a
            // setting differs and InhibitUpdate is off.
            if (fileLabel.Text.Length > 0 && hc.harmonicsL != null && LeftMeasurement.Qualifier == QUALIFIER.HARMONICS)
            {
                //if harmonic changes were made
                if (hc.channelL != leftHarmChannel || !hc.harmonicsL.SequenceEqual(leftHarmonics) || hc.interharmonicsL != leftInterharmonics || hc.resolutionL != leftResolution || hc.periodL != leftPeriod)
                {
                    leftHarmChannel = hc.channelL;
                    leftHarmonics = hc.harmonicsL;
                    leftInterharmonics = hc.interharmonicsL;
                    leftResolution = hc.resolutionL;
                    leftPeriod = hc.periodL;
                    UpdateHarmonicsModifier();
                    if (!InhibitUpdate)
                    {
                        pesgo1.DoNotSetTrendConfiguration = true;
                        MeasurementChanged(false);
                        changed = true;
                    }
                }
            }
            else if (hc.harmonicsL != null)
            {
                leftHarmChannel = hc.channelL;
                leftHarmonics = hc.harmonicsL;
                leftInterharmonics = hc.interharmonicsL;
                leftResolution = hc.resolutionL;
                leftPeriod = hc.periodL;
            }
            // The right side follows the same rules as the left, independently.
            if (fileLabel.Text.Length > 0 && hc.harmonicsR != null && RightMeasurement.Qualifier == QUALIFIER.HARMONICS)
            {
                if (hc.channelR != rightHarmChannel || !hc.harmonicsR.SequenceEqual(rightHarmonics) || hc.interharmonicsR != rightInterharmonics || hc.resolutionR != rightResolution || hc.periodR != rightPeriod)
                {
                    rightHarmChannel = hc.channelR;
                    rightHarmonics = hc.harmonicsR;
                    rightInterharmonics = hc.interharmonicsR;
                    rightResolution = hc.resolutionR;
                    rightPeriod = hc.periodR;
                    UpdateHarmonicsModifier();
                    if (!InhibitUpdate)
                    {
                        pesgo1.DoNotSetTrendConfiguration = true;
                        MeasurementChanged(true);
                        changed = true;
                    }
                }
            }

            else if (hc.harmonicsR != null)
            {
                rightHarmChannel = hc.channelR;
                rightHarmonics = hc.harmonicsR;
                rightInterharmonics = hc.interharmonicsR;
                rightResolution = hc.resolutionR;
                rightPeriod = hc.periodR;
            }

            // Saved bubbles and data boxes are deleted only when a side was actually requested
            // again.
            if (changed)
            {
                DeleteSavedBubblesAndDataboxes();
            }
        }
        #endregion
        #region methods

        public void UpdateGraph()
        {
            double[] xData = xLData;
            // Left data is followed by right data, matching the subset labels, which list left
            // then right.
            float[] localYData = yLData.Concat(yRData).ToArray();

            // A side never set yet has no labels, so an empty array stands in for the right.
            if (rightSubsets == null)
                rightSubsets = new string[0];

            // Power frequency always uses a single subset label, whatever labels the helper
            // produced.
            if (LeftMeasurement.Quantity == QUANTITY.POWER_FREQUENCY)
            {
                leftSubsets = new string[1];
                leftSubsets[0] = "IEC Freq";
            }
            if (RightMeasurement.Quantity == QUANTITY.POWER_FREQUENCY)
            {
                rightSubsets = new string[1];
                rightSubsets[0] = "IEC Freq";
            }
            string[] subsets = new string[rightSubsets.Length + leftSubsets.Length];

            Array.Copy(leftSubsets, subsets, leftSubsets.Length);
            Array.Copy(rightSubsets, 0, subsets, leftSubsets.Length, rightSubsets.Length);

            // Every subset shares the same x values, so xData is repeated once per subset.
            // Example: 100 points with 3 left and 1 right subsets gives 400 x values.
            double[] localXData = new double[xData.Length * (rightSubsets.Length + leftSubsets.Length)];
            for (int i = 0; i < rightSubsets.Length + leftSubsets.Length; i++)
                Array.Copy(xData, 0, localXData, xData.Length * i, xData.Length);

            // harmChange is unhooked while drawing, so harmonics events raised by drawGraph are
            // not handled as user changes.
            pesgo1.harmChange -= (pesgo1_harmChange);
            pesgo1.drawGraph(xData.Length, localYData, localXData, unitL, unit4L, unitR, unit4R, LeftMeasurement, RightMeasurement, subsets, rightSubsets.Length, TabType.TREND, -1);
            pesgo1.harmChange += (pesgo1_harmChange);

            xData = null;
            localYData = null;

            subsets = null;

            // Only files that are not continuous get TSQ event markers here. Continuous files get
            // theirs from UpdateCWEventMarkers.
            if (!AppContext.File.IsContinuous())
            {
                CreateEventAnnotations();
            }

            // Marks the graph as ready, which MeasurementChanged cleared before the request.
            m_GraphIsReady = true;
        }

        public override void SetAvailableMeasurements()
        {
            // The right map starts as a copy of the left and gains a NONE entry at the end, so the
            // right side can be left empty.
            LeftComboIndexMap = GetMap(AppContext.File);

            RightComboIndexMap = new MeasurementComboIndexMap(LeftComboIndexMap);
            RightComboIndexMap.AddMeasurement(CODE_SHORT_FORM.NONE);

            leftCombo.Items.Clear();
            leftCombo.Items.AddRange(LeftComboIndexMap.GetComboBoxItems());

            rightCombo.Items.Clear();
            rightCombo.Items.AddRange(RightComboIndexMap.GetComboBoxItems());
        }

        public override void Renew()
        {
            //remake data requests
            MakeWantData(false);
            MakeWantData(true);

            WaitForGraphToBeReady();
        }

        /// <param name="samples">Samples per cycle. 
        /// You'd think that this could be 1/60th of numSamples but only a properly-aggregated min. x of a set of channels
        /// seems to work for setTime's requirement</param>
        public void ChangeYData(bool right, float[] dataY, float ratedValue, string unit, string unit4, int samples, int numWave, int numRecord)
        {
            // The time set here is a placeholder that resets the graph's wave and sample settings
            // before the y data is stored.
            pesgo1.SetTime(DateTime.Now, DateTime.Now.AddSeconds(5), numWave, samples, false, false);
            ChangeYData(right, dataY, ratedValue, unit, unit4, numRecord);
        }

        public void ChangeYData(bool right, float[] dataY, float ratedValue, string unit, string unit4, int numRecord)
        {
            // Any new data hides the cost table and its button. They come back only through
            // pesgo1_OneChannelForDemand and the button.
            pesgo1.SetContinous(AppContext.File.IsContinuous());
            showCostTable.Visible = false;
            ct.Visible = false;
            pesgo1.SetRatedValue(right, ratedValue);

            // The harmonic type box shows while either side shows harmonics.
            if (LeftMeasurement.Qualifier == QUALIFIER.HARMONICS
                || RightMeasurement.Qualifier == QUALIFIER.HARMONICS)
            {
                HarmonicTypeGroupBox.Visible = true;
            }
            else
            {
                HarmonicTypeGroupBox.Visible = false;
            }

            QuantityUUID quantity;
            double[] harmonics;
            int harmChannel;
            HarmonicMode harmMode;
            AggregationPeriod period;
            I4Mode i4Mode;

            // lastOKLeft and lastOKRight record the last selection that produced data, which
            // RevertToLastMeasurementSelection can return to after a cancel. numRecordL is set
            // only for the left side.
            if (!right)
            {
                quantity = LeftMeasurement;
                this.yLData = dataY;
                this.numRecordL = numRecord;
                lastOKLeft = leftCombo.SelectedIndex;
                harmonics = this.leftHarmonics;
                harmChannel = this.leftHarmChannel;
                period = this.leftPeriod;
                i4Mode = this.leftI4Mode;
            }
            else
            {
                quantity = RightMeasurement;
                lastOKRight = rightCombo.SelectedIndex;
                this.yRData = dataY;
                harmonics = this.rightHarmonics;
                harmChannel = this.rightHarmChannel;
                period = this.rightPeriod;
                i4Mode = this.rightI4Mode;
            }
            harmMode = GetHarmonicMode(quantity, right);

            string subHead = GraphHelper.GetGraphLabelRMS(quantity, harmChannel);

            int iecHarmonicCount = 0;
            int iecInterharmonicCount = 0;

            // For the two IEC harmonic labels, the subset count is the side's value count divided
            // by the header record count and then by 3. Example: 30000 values over 1000 records
            // gives 10.
            if (subHead == "IEC HARM")
            {
                if (!right)
                {
                    iecHarmonicCount = yLData.Length / AppContext.File.HeadersInfoBase.NumberOfRecords / 3;
                }
                else
                {
                    iecHarmonicCount = yRData.Length / AppContext.File.HeadersInfoBase.NumberOfRecords / 3;
                }
            }
            if (subHead == "IEC IHARM")
            {
                if (!right)
                {
                    iecInterharmonicCount = yLData.Length / AppContext.File.HeadersInfoBase.NumberOfRecords / 3;
                }
                else
                {
                    iecInterharmonicCount = yRData.Length / AppContext.File.HeadersInfoBase.NumberOfRecords / 3;
                }
            }

            int valChan;
            int totIChan;

            // The helper returns labels for the side's channels and settings, plus the total
            // channel and value counts through its out arguments.
            string[] subSets = GraphHelper.GetSubsetsRMS(quantity, numVChan, numIChan, m_ConnectionType, false, harmonics, harmChannel, harmMode, period, true
                                                         , i4Mode, I4Mode.IsComboBoxEnabled(AppContext.File, quantity), out totIChan, out valChan);

            /* Allow an arbitrary number of values without overflowing pesgo1. */
            if (quantity.Quantity == QUANTITY.ANYTHING)
            {
                totIChan = (int)ratedValue;
                valChan = 1;
                subSets = new string[(int)ratedValue];
                /* Make a subset for every value, e.g. Q1, Q2, Q3, Q4 */
                for (int d = 0; d < totIChan; d++)
                {
                    subSets[d] = quantity.ToString()[0].ToString() + (d + 1).ToString();
                }

                // The subhead is the first three characters of the quantity text in upper case, or
                // ANY when the text is shorter.
                if (quantity.ToString().Length >= 3)
                {
                    subHead = quantity.ToString().Substring(0, 3).ToUpper(); // Q1 - ANY
                }
                else
                {
                    subHead = "ANY";
                }
            }
            if (quantity.Quantity == QUANTITY.IEC_VUNBALANCE)
            {
                subHead = "IEC VNEG";
            }

            // The IEC harmonic labels pass the counts worked out from the data length. All other
            // labels pass the helper's channel total.
            if (subHead == "IEC HARM")
            {
                pesgo1.setSubsL(right, iecHarmonicCount, valChan, subHead);
            }
            else if (subHead == "IEC IHARM")
            {
                pesgo1.setSubsL(right, iecInterharmonicCount, valChan, subHead);
            }
            else
            {
                pesgo1.setSubsL(right, totIChan, valChan, subHead);//works for correctly displaying one-channel demands versus everything else
            }

            if (!right)
            {
                leftSubsets = subSets;
                unitL = unit;
                unit4L = unit4;
            }
            else
            {
                rightSubsets = subSets;
                unitR = unit;
                unit4R = unit4;
            }

            // The demand view ends here once it no longer has the right side empty, one shown
            // channel and demand or cost on the left. The record-time axis comes back before
            // drawing.
            if (demandOne)
            {
                if (!((RightMeasurement.Quantity == QUANTITY.NONE) && pesgo1.IsShowingOneChannel() && (LeftMeasurement.Qualifier == QUALIFIER.DEMAND || LeftMeasurement.Qualifier == QUALIFIER.COST)))
                {
                    demandOne = false;
                    ChangeXData(false, AppContext.File.GetRecordTimesAsDaysOffsets());
                }
            }

            // A set m_Wait skips the draw for this one call. It is cleared at the end, so the next
            // call draws.
            if (!m_Wait)
            {
                UpdateGraph();
            }

            // Demand or cost on the left alone, outside the one-channel view, gets per-subset
            // colours after drawing.
            if (!demandOne && RightMeasurement.Quantity == QUANTITY.NONE && (LeftMeasurement.Qualifier == QUALIFIER.DEMAND || LeftMeasurement.Qualifier == QUALIFIER.COST))
            {
                pesgo1.SetSubsetColours(true);
            }

            m_Wait = false;
        }

        /// <summary>
        /// Plots data read outside the measurement list (graph any data) on one side. The data
        /// holds one block of records per value, so its length over the record count gives the
        /// number of subsets, which ChangeYData takes through the rated value.
        /// </summary>
        public void AddToSideN1(float[] dataY, string unit, string unit4, bool left)
        {
            // The left flag is inverted into ChangeYData's right flag. Example: 3000 values over
            // 1000 records passes 3 as the rated value, giving 3 subsets.
            int numRecord = AppContext.File.GetNumRecord();
            ChangeYData(!left, dataY, dataY.Length / numRecord, unit, unit4, numRecord);
        }

        /// <summary>
        /// Takes out the combo item that GraphAnyData added, so the item cannot be picked again
        /// without a measurement behind it. The plotted data stays until another measurement is
        /// chosen.
        /// </summary>
        public void UndoGraphAnyData()
        {
            // The handler is removed while the item is taken out so that removing it does not
            // trigger Type_Changed.
            leftCombo.SelectedIndexChanged -= Type_Changed;
            leftCombo.Items.Remove(LeftMeasurement.Text);
            leftCombo.SelectedIndexChanged += Type_Changed;
        }

        private bool is999(float f)
        {
            return f == -999;
        }

        /// <summary>
        /// Basically this just transfers a colour and date list to pesgo1
        /// </summary>
        public void setDemandColours(List<Color> colours, List<int> times)
        {
            pesgo1.demandColours = colours;
            pesgo1.demandTimes = times;
        }

        /// <summary>
        /// Sets the axis label of PEGrid
        /// </summary>
        public void SetXAxisLabel(string xLabel)
        {
            pesgo1.PeString.XAxisLabel = xLabel;
        }

        private class EventAnnotation
        {
            /// <summary>
            /// Links an annotation slot to a TSQ event group and the event's position in that
            /// group, which the click handler uses to open the event tab.
            /// </summary>
            public PQProFramework.Data.Info.TSQ.EventType EventType;
            public int EventIndex;

            public EventAnnotation(PQProFramework.Data.Info.TSQ.EventType type, int index)
            {
                EventType = type;
                EventIndex = index;
            }
        }
        private class CWEventAnnotation
        {
            /// <summary>
            /// Links an annotation slot to a continuous-file event, its tab and its event number,
            /// so a click can select that tab and jump to the event.
            /// </summary>
            public CWEventRecord Event { get; private set; }
            public PQProFramework.Data.Info.TSQ.EventType Type { get; private set; }
            public CWEventTab Tab { get; private set; }
            public int Number{ get; private set; }

            public CWEventAnnotation(CWEventRecord TheEvent, PQProFramework.Data.Info.TSQ.EventType TheType, CWEventTab TheTab, int TheNumber)
            {
                this.Event = TheEvent;
                this.Type = TheType;
                this.Tab = TheTab;
                this.Number = TheNumber;
            }
        }

        /// <summary>
        /// Both maps are keyed by annotation slot index. Each is rebuilt whenever its markers are
        /// laid out.
        /// </summary>
        Dictionary<int, EventAnnotation> m_AnnotationEventMap;
        Dictionary<int, CWEventAnnotation> m_AnnotationCWEventMap;
        public void ClearCWEventMarkers()
        {
            // Only the text of the 10000 slots is blanked. Position, colour and boldness stay
            // until they are overwritten.
            for (int i = 0; i < 10000; i++)
            {
                int index = i;
                pesgo1.PeAnnotation.Graph.Text[index] = string.Empty;
            }
        }

        public void UpdateCWEventMarkers(CWEventTab[] TheCWEventTabs)
        {
            Color[] EventColor = { Color.Red, Color.Yellow, Color.Blue, Color.Green };
            // Markers are kept 1% of the file length in from each end. Example: a 10-hour file
            // gives 6 minutes of padding per side, and event times outside are clamped to it.
            decimal InvisibleRatio = 0.01M;

            DateTime TheGraphStart = PowerView2.Framework.AppContext.File.GetStartTime().Time;
            DateTime TheGraphFinish = PowerView2.Framework.AppContext.File.GetEndTime().Time;

            TimeSpan TheGraphDuration = TheGraphFinish - TheGraphStart;
            long TheGraphPadding = (long)Math.Round(TheGraphDuration.Ticks * InvisibleRatio);

            DateTime TheVisibleGraphStart = TheGraphStart.AddTicks(TheGraphPadding);
            DateTime TheVisibleGraphFinish = TheGraphFinish.AddTicks(-TheGraphPadding);

            int TheAnnotationIndex = 0;
            int TheNumberOfVisibleAnnotations = 0;

            // Old marker text and the old slot map are dropped before slots are filled again from
            // 0.
            ClearCWEventMarkers();

            m_AnnotationCWEventMap = new Dictionary<int, CWEventAnnotation>();

            pesgo1.PeAnnotation.InFront = true;

            foreach (CWEventTab TheEventTab in TheCWEventTabs)
            {
                foreach (CWEventRecord TheEvent in TheEventTab.GetEvents())
                {
                    CWSpikeEvent TheSpikeEvent = TheEvent as CWSpikeEvent;
                    CWInrushEvent TheInrushEvent = TheEvent as CWInrushEvent;
                    CWSagSwellEvent TheSagSwellEvent = TheEvent as CWSagSwellEvent;

                    PQProFramework.Data.Info.TSQ.EventType TheType;
                    int ChannelIndex;
                    string Letter;

                    if (TheSpikeEvent != null)
                    {
                        TheType = PQProFramework.Data.Info.TSQ.EventType.Spike;
                        // The channel is the second character of the event's Flag, parsed as a
                        // number. It is 1-based here, so 1 selects red and 4 selects green.
                        ChannelIndex = Convert.ToInt32(TheSpikeEvent.Flag[1].ToString());
                        Letter = "S";
                    }
                    else if (TheInrushEvent != null)
                    {
                        TheType = PQProFramework.Data.Info.TSQ.EventType.Inrush;
                        ChannelIndex = Convert.ToInt32(TheInrushEvent.Flag[1].ToString());
                        Letter = "C";
                    }
                    else if (TheSagSwellEvent != null)
                    {
                        TheType = PQProFramework.Data.Info.TSQ.EventType.SagSwell;
                        ChannelIndex = Convert.ToInt32(TheSagSwellEvent.Flag[1].ToString());
                        // Sag and swell events must carry one of the two localized words. Any
                        // other flag, or any other event type, throws and stops the whole update.
                        if (TheSagSwellEvent.Flag.Contains(Resources.Swell))
                        {
                            Letter = "O";
                        }
                        else if (TheSagSwellEvent.Flag.Contains(Resources.SagWord))
                        {
                            Letter = "U";
                        }
                        else
                        {
                            throw new NotSupportedException("Sag/Swell event flag is not supported.");
                        }
                    }
                    else
                    {
                        throw new NotSupportedException("Event type is not supported.");
                    }

                    DateTime TheTime = TheEvent.GetEventTriggerTime();

                    if (TheTime < TheVisibleGraphStart) { TheTime = TheVisibleGraphStart; }
                    if (TheTime > TheVisibleGraphFinish) { TheTime = TheVisibleGraphFinish; }
                    pesgo1.PeAnnotation.Graph.Text[TheAnnotationIndex] = Letter;
                    pesgo1.PeAnnotation.Graph.X[TheAnnotationIndex] = TheTime.ToDaysOffset();
                    // Markers sit at 98% of the manual y maximum, which ResetEventMarkerYValue
                    // adjusts when the axis changes.
                    pesgo1.PeAnnotation.Graph.Y[TheAnnotationIndex] = pesgo1.PeGrid.Configure.ManualMaxY * 0.98;
                    pesgo1.PeAnnotation.Graph.Bold[TheAnnotationIndex] = true;
                    pesgo1.PeAnnotation.Graph.Color[TheAnnotationIndex] = EventColor[ChannelIndex - 1];

                    // Slots are assigned in the order the tabs and their events are listed.
                    m_AnnotationCWEventMap.Add(TheAnnotationIndex, new CWEventAnnotation(TheEvent, TheType, TheEventTab, TheEvent.GetEventNumber()));
                    TheAnnotationIndex++;
                    TheNumberOfVisibleAnnotations++;
                }
            }

            EventAnnotationAmount = TheNumberOfVisibleAnnotations;


            // The hotspot handler is attached only when hotSpot shows it is not already attached.
            if (!hotSpot)
            {
                pesgo1.PeGraphAnnotHotSpot += new Gigasoft.ProEssentials.Pesgo.GraphAnnotHotSpotEventHandler(pesgo1_PeGraphAnnotHotSpot);
                hotSpot = true;
            }


            pesgo1.MouseMove += (pesgo1_MouseMove);
            pesgo1.MouseLeave += (pesgo1_MouseLeave);

            // Applies the marker preference, which hides the markers or sets their heights.
            SetEventMarkerVisibility();
        }

        private void CreateEventAnnotations()
        {
            // Only TSQ files have these event collections. Other file types get no markers from
            // this method.
            if (AppContext.File is TSQFile)
            {
                m_AnnotationEventMap = new Dictionary<int, EventAnnotation>();

                double end = AppContext.File.GetEndTime().Time.ToDaysOffset();
                // Markers are clamped 1% of the file span in from each end, the same padding as
                // UpdateCWEventMarkers.
                double margin = end - fileStart.ToDaysOffset();

                double min = fileStart.ToDaysOffset() + margin * 0.01;
                double max = end - margin * 0.01;

                pesgo1.PeAnnotation.InFront = true;

                Color[] EventColor = { Color.Red, Color.Yellow, Color.Blue, Color.Green };

                // The groups are walked in the order spike, inrush, sag/swell, with slots numbered
                // consecutively across all three.
                var EventTypes = new[]
                {
                    new { Events = (AppContext.File as TSQFile).SpikeEventInfo, Type = EventType.Spike, Letter = "S" },
                    new { Events = (AppContext.File as TSQFile).RushEventInfo, Type = EventType.Inrush, Letter = "C" },
                    new { Events = (AppContext.File as TSQFile).SagSwellEventInfo, Type = EventType.SagSwell, Letter = "" }
                };

                int index = 0;
                int numEvents = 0;

                foreach (var type in EventTypes)
                {
                    //traverse the events in the current channel
                    for (int i = 0; i < type.Events.Count; i++)
                    {
                        EventInfo eventInfo = type.Events.ElementAt(i).Value;
                        // More than 10000 events throws before a slot past the annotation arrays
                        // is written.
                        if (index > 9999) throw new Exception("There are too many events.");
                        pesgo1.PeAnnotation.Graph.X[index] = Math.Min(Math.Max(eventInfo.StartTime.Time.ToDaysOffset(), min), max);
                        pesgo1.PeAnnotation.Graph.Y[index] = pesgo1.PeGrid.Configure.ManualMaxY * 0.98;
                        if (type.Type != EventType.SagSwell)
                        {
                            pesgo1.PeAnnotation.Graph.Text[index] = type.Letter;
                        }
                        else
                        {
                            // Sag/swell letters come from each event's IsOver flag rather than a
                            // fixed letter.
                            pesgo1.PeAnnotation.Graph.Text[index] = ((SagSwellEventInfo)eventInfo).IsOver ? ("O") : ("U");

                        }
                        // Channel is used as a 0-based index into the four colours here, unlike
                        // the 1-based flag channel for continuous events.
                        pesgo1.PeAnnotation.Graph.Color[index] = EventColor[(int)eventInfo.Channel];
                        pesgo1.PeAnnotation.Graph.Bold[index] = true;

                        // The stored index is the event's position within its own group, which
                        // GoToEvent on that group's tab expects.
                        m_AnnotationEventMap.Add(index, new EventAnnotation(type.Type, i));
                        index++;
                        numEvents++;
                    }
                }
                EventAnnotationAmount = numEvents;

                if (!hotSpot)
                {
                    pesgo1.PeGraphAnnotHotSpot += new Gigasoft.ProEssentials.Pesgo.GraphAnnotHotSpotEventHandler(pesgo1_PeGraphAnnotHotSpot);
                    hotSpot = true;
                }

                pesgo1.MouseMove += (pesgo1_MouseMove);
                pesgo1.MouseLeave += (pesgo1_MouseLeave);

                SetEventMarkerVisibility();
            }
        }

        protected override void pesgo1_PeGraphAnnotHotSpot(object sender, GraphAnnotHotSpotEventArgs e)
        {
            FileBase TheActiveFile = AppContext.File;

            if (TheActiveFile != null)
            {
                // Only slots 0 to 9999 are looked up. The file's continuity picks which map is
                // used, and a missing map skips the lookup.
                if (0 <= e.AnnotationIndex && e.AnnotationIndex < 10000)
                {
                    if (!TheActiveFile.IsContinuous() && (m_AnnotationEventMap != null))
                    {
                        EventAnnotation eventAnnotation = m_AnnotationEventMap[e.AnnotationIndex];
                        MainWindow.CreateEventTab(eventAnnotation.EventType, true).GoToEvent(eventAnnotation.EventIndex, true);
                    }
                    else if (TheActiveFile.IsContinuous() && (m_AnnotationCWEventMap != null))
                    {
                        CWEventAnnotation eventAnnotation = m_AnnotationCWEventMap[e.AnnotationIndex];
                        CWEventTab theCWEventTab = eventAnnotation.Tab;
                        MainWindow.SelectTab(theCWEventTab);
                        theCWEventTab.GoToEvent(eventAnnotation.Number);
                    }
                }

                // The base handler runs for every hotspot whenever a file is open.
                base.pesgo1_PeGraphAnnotHotSpot(sender, e);
            }
        }

        protected override void textButton_Click(object sender, EventArgs e)
        {
            base.textButton_Click(sender, e);

            // hotSpot tracks whether the hotspot handler is attached. Text mode detaches it, and a
            // graph mouse-down or the pointer button attaches it again.
            if (hotSpot)
            {
                hotSpot = false;
                pesgo1.PeGraphAnnotHotSpot -= new Gigasoft.ProEssentials.Pesgo.GraphAnnotHotSpotEventHandler(pesgo1_PeGraphAnnotHotSpot);
            }
        }

        protected override void pesgo1_MouseDown(object sender, MouseEventArgs e)
        {
            base.pesgo1_MouseDown(sender, e);

            if (!hotSpot)
            {
                hotSpot = true;
                pesgo1.PeGraphAnnotHotSpot += new Gigasoft.ProEssentials.Pesgo.GraphAnnotHotSpotEventHandler(pesgo1_PeGraphAnnotHotSpot);
            }
        }

        protected override void pointer_Click(object sender, EventArgs e)
        {
            base.pointer_Click(sender, e);

            if (!hotSpot)
            {
                pesgo1.PeGraphAnnotHotSpot += new Gigasoft.ProEssentials.Pesgo.GraphAnnotHotSpotEventHandler(pesgo1_PeGraphAnnotHotSpot);
                hotSpot = true;
            }
        }
        protected override void pesgo1_xAxisChanged(object sender, XAxisChangedArgs xa)
        {
            // A moved x axis rebuilds the cost table so it matches the new visible range.
            if (ShowingCT == true)
                ResetCostTable();
        }

        protected override void GoToRecord(int recordNumber)
        {
            // Outside zoom mode, records are paged by zoomRecords points using manual x limits. In
            // zoom mode the zoom window itself is stepped.
            if (!pesgo1.PeGrid.Zoom.Mode)
            {
                // A positive remainder becomes a negative offset so pages stay aligned to the
                // current start. Example: zoomStart 25 and width 10 give -5, and page 3 gives -5 +
                // 30 = 25.
                int remainder = zoomStart % zoomRecords;
                if (remainder > 0)
                {
                    remainder -= zoomRecords;
                }
                else
                {
                    remainder = 0;
                }
                // A start already before the first point keeps its negative offset.
                if (zoomStart < 0)
                {
                    remainder = zoomStart;
                }
                // When aligned, one is subtracted. Example: zoomStart 0, width 10 and page 2 give
                // 0 + 20 − 1 = 19. Page 0 gives −1, which the next check raises to 0.
                zoomStart = remainder + zoomRecords * recordNumber - Convert.ToInt16(remainder == 0);
                if (zoomStart < 0 && remainder == 0)
                {
                    zoomStart = 0;
                }
                // A page fully inside the data spans points zoomStart to zoomStart + zoomRecords −
                // 1. The demand view widens it by the bar offset on each side so the edge bars are
                // whole.
                if (zoomStart >= 0 && zoomStart + zoomRecords <= pesgo1.PeData.Points)
                {
                    if (demandOne)
                    {
                        var demandOffset = pesgo1.demandBarOffset;
                        pesgo1.PeGrid.Configure.ManualMinX = pesgo1.PeData.Xii[0, zoomStart] - demandOffset;
                        pesgo1.PeGrid.Configure.ManualMaxX = pesgo1.PeData.Xii[0, zoomStart + zoomRecords - 1] + demandOffset;
                    }
                    else
                    {
                        pesgo1.PeGrid.Configure.ManualMinX = pesgo1.PeData.Xii[0, zoomStart];
                        pesgo1.PeGrid.Configure.ManualMaxX = pesgo1.PeData.Xii[0, zoomStart + zoomRecords - 1];
                    }
                }
                else if (zoomStart < 0)
                {
                    // A page starting before the first point is extended to the left by the first
                    // point spacing times -zoomStart.
                    if (demandOne)
                    {
                        // The demand offset is half the integration period in days. Example: 15
                        // minutes gives 15/1440/2, about 0.0052.
                        var demandOffset = pesgo1.GetIntegrationPeriod() / 1440.0 / 2;
                        if ((pesgo1.PeData.Xii[0, 0] - ((pesgo1.PeData.Xii[0, 1] - pesgo1.PeData.Xii[0, 0]) * zoomStart * -1)) - demandOffset < pesgo1.PeGrid.Configure.ManualMinX)
                        {
                            zoomStart++;
                            pesgo1.PeGrid.Configure.ManualMinX = (pesgo1.PeData.Xii[0, 0] - ((pesgo1.PeData.Xii[0, 1] - pesgo1.PeData.Xii[0, 0]) * zoomStart * -1)) - demandOffset;
                            pesgo1.PeGrid.Configure.ManualMaxX = pesgo1.PeData.Xii[0, zoomStart + zoomRecords - 1] - demandOffset;
                        }
                        else
                        {
                            zoomStart--;
                            pesgo1.PeGrid.Configure.ManualMinX = (pesgo1.PeData.Xii[0, 0] - ((pesgo1.PeData.Xii[0, 1] - pesgo1.PeData.Xii[0, 0]) * zoomStart * -1)) - demandOffset;
                            pesgo1.PeGrid.Configure.ManualMaxX = pesgo1.PeData.Xii[0, zoomStart + zoomRecords - 1] - demandOffset;
                        }
                    }
                    else if (!demandOne)
                    {
                        // Outside the demand view the page ends at point remainder + zoomRecords −
                        // 1.
                        pesgo1.PeGrid.Configure.ManualMinX = pesgo1.PeData.Xii[0, 0] - ((pesgo1.PeData.Xii[0, 1] - pesgo1.PeData.Xii[0, 0]) * zoomStart * -1);
                        pesgo1.PeGrid.Configure.ManualMaxX = pesgo1.PeData.Xii[0, (remainder) + zoomRecords - 1];
                    }
                }
                else
                {
                    // A page running past the last point is extended to the right by the first
                    // point spacing times the overflow count. Example: spacing 0.01, 5 points too
                    // many gives 0.05.
                    var overeller = ((pesgo1.PeData.Xii[0, 1] - pesgo1.PeData.Xii[0, 0]) * ((zoomStart + zoomRecords) - pesgo1.PeData.Points));
                    pesgo1.PeGrid.Configure.ManualMinX = pesgo1.PeData.Xii[0, zoomStart - 1];
                    pesgo1.PeGrid.Configure.ManualMaxX = pesgo1.PeData.Xii[0, pesgo1.PeData.Points - 1] + overeller/*Converts the records that havent even shown yet into ticks of time to shift the x-axis to more of a view*/;     
                }
            }
            else
            {
                double min = pesgo1.startTime.ToDaysOffset();
                min = pesgo1.PeData.Xii[0, 0];
                // Zoom mode steps back by whole zoom widths until the window starts at or before
                // the first point, then moves recordNumber widths forward. Example: first point 0,
                // zoom 0.3 to 0.5 gives -0.1, and page 2 gives 0.3 to 0.5.
                double minZ = pesgo1.PeGrid.Zoom.MinX;
                double zoomSpacing = pesgo1.PeGrid.Zoom.MaxX - pesgo1.PeGrid.Zoom.MinX;
                while (minZ > min)
                {
                    minZ -= zoomSpacing;
                }
                pesgo1.PeGrid.Zoom.MinX = minZ + zoomSpacing * recordNumber;
                pesgo1.PeGrid.Zoom.MaxX = minZ + zoomSpacing * (recordNumber + 1);
            }

            // The active record, data boxes and text bubbles follow the new page, and an open cost
            // table is rebuilt for it.
            m_ActiveRecordNum = recordNumber;
            pesgo1.ShowDataBoxes();

            HideTextBubblesIfOutofSight();
            if (ShowingCT == true)
                ResetCostTable();

            pesgo1.Invalidate();
        }

        protected override void HarmonicsModifierChanged()
        {
            // Only sides showing harmonics are requested again, with trend configuration saving
            // blocked until the queue empties.
            pesgo1.DoNotSetTrendConfiguration = true;

            if (LeftMeasurement.Qualifier == QUALIFIER.HARMONICS)
            {
                MeasurementChanged(false);
            }

            if (RightMeasurement.Qualifier == QUALIFIER.HARMONICS)
            {
                MeasurementChanged(true);
            }
        }

        protected override void HertzCheckChanged()
        {
        }

        public override string GetBMPLMessage()
        {
            // The date is taken from the left edge of the visible range, zoomed or manual, and
            // formatted as short month, day and year.
            var date = DateTime.MinValue;

            if (pesgo1.PeGrid.Zoom.Mode)
                date = PQProFramework.Helpers.TimeHelper.FromDaysOffset(pesgo1.PeGrid.Zoom.MinX);
            else
                date = PQProFramework.Helpers.TimeHelper.FromDaysOffset(pesgo1.PeGrid.Configure.ManualMinX);

            return date.ToString("MMM dd yyyy");
        }

        public override Bitmap GetBMP()
        {
            // The year-month-day prompt is moved inside the top of the graph just for the capture,
            // then the previous setting is restored and the control repainted.
            YearMonthDayPrompt ymdp = pesgo1.PeGrid.Option.YearMonthDayPrompt;

            pesgo1.PeGrid.Option.YearMonthDayPrompt = YearMonthDayPrompt.InsideTop;
            Refresh();
            Bitmap image = base.GetBMP();

            pesgo1.PeGrid.Option.YearMonthDayPrompt = ymdp;
            Refresh();

            return image;
        }
        #endregion

        #region helper methods

        public static MeasurementComboIndexMap GetMap(FileBase TheFile)
        {
            // The order of the adds sets the combo indices. Init assumes IAC is at index 1
            // whenever there are current channels, and SetSettings restores saved indices against
            // this order.
            int numVChan = TheFile.GetNumVChan();
            int numIChan = TheFile.GetNumIChan();

            FileType TheFileType = TheFile.GetFileType();
            ConnectionType TheConnectionType = TheFile.HeadersInfoBase.ConnectionType;
            bool HasWaveData = TheFile.HasWaveData();
            bool HasGPSTimeStamps = TheFile.HasGPSTimeStamps;
            bool Continuous = TheFile.IsContinuous();
            // Transient summary measurements are offered only when the header's summary type
            // includes transient detection.
            bool HasVTransientSummaryDetection = TheFile.HeadersInfoBase.SummaryType == PQProFramework.Data.HeaderStructs.TSQ.SummaryFlag.RMSAndTransient;

            MeasurementComboIndexMap TheResult = new MeasurementComboIndexMap(TabType.TREND);
            TheResult.AddMeasurement(CODE_SHORT_FORM.VAC);
            if (numIChan > 0)
            {
                TheResult.AddMeasurement(CODE_SHORT_FORM.IAC);
            }

            // DC measurements are offered only for SOURCE_TRANSIA files.
            if (TheFileType == FileType.SOURCE_TRANSIA)
            {
                TheResult.AddMeasurement(CODE_SHORT_FORM.VDC);
                if (numIChan > 0)
                {
                    TheResult.AddMeasurement(CODE_SHORT_FORM.IDC);
                }
            }

            TheResult.AddMeasurement(CODE_SHORT_FORM.FRQ);

            // Line-to-line voltage needs both wave data and a channel and connection layout that
            // VLLHelper accepts.
            if (VLLHelper.HasVLL(numVChan, TheConnectionType) && HasWaveData)
            {
                TheResult.AddMeasurement(CODE_SHORT_FORM.VLL);
            }

            TheResult.AddMeasurement(CODE_SHORT_FORM.THDV);
            if (numIChan > 0)
            {
                TheResult.AddMeasurement(CODE_SHORT_FORM.THDI);
            }

            if (numIChan > 0 && HasWaveData)
            {
                TheResult.AddMeasurement(CODE_SHORT_FORM.TDD);
            }

            if (TheFileType == FileType.SOURCE_TRANSIA && numIChan > 0 && HasWaveData)
            {
                TheResult.AddMeasurement(CODE_SHORT_FORM.It);
                TheResult.AddMeasurement(CODE_SHORT_FORM.TIF);
            }

            if (numIChan > 0)
            {
                TheResult.AddMeasurement(CODE_SHORT_FORM.WATT);
            }

            // The fourth-channel power, VA, var and power factor entries need more than three
            // voltage channels.
            if (numVChan > 3)
            {
                TheResult.AddMeasurement(CODE_SHORT_FORM.WATT4);
            }

            if (TheFileType == FileType.SOURCE_TRANSIA && numVChan > 0 && numIChan > 0)
            {
                TheResult.AddMeasurement(CODE_SHORT_FORM.WATTDC);
            }

            if (numIChan > 0)
            {
                TheResult.AddMeasurement(CODE_SHORT_FORM.VA);
            }
            if (numVChan > 3)
            {
                TheResult.AddMeasurement(CODE_SHORT_FORM.VA4);
            }

            TheResult.AddMeasurement(CODE_SHORT_FORM.Var);
            if (numVChan > 3)
            {
                TheResult.AddMeasurement(CODE_SHORT_FORM.Var4);
            }

            if (numIChan > 0)
            {
                TheResult.AddMeasurement(CODE_SHORT_FORM.PF);
            }

            if (numVChan > 3)
            {
                TheResult.AddMeasurement(CODE_SHORT_FORM.PF4);
            }

            // Unbalance needs at least three channels of that kind. The zero, positive and
            // negative sequence entries also need wave data.
            if (Continuous || TheConnectionType == ConnectionType._3P3W
                || TheConnectionType == ConnectionType._25E || TheConnectionType == ConnectionType._3P4W
                || TheConnectionType == ConnectionType._3P3W)
            {
                if (numVChan >= 3)
                {
                    TheResult.AddMeasurement(CODE_SHORT_FORM.VUB);
                    if (HasWaveData)
                    {
                        TheResult.AddMeasurement(CODE_SHORT_FORM.VZERO);
                        TheResult.AddMeasurement(CODE_SHORT_FORM.VPOSITIVE);
                        TheResult.AddMeasurement(CODE_SHORT_FORM.VNEGATIVE);
                    }
                }

                if (numIChan >= 3)
                {
                    TheResult.AddMeasurement(CODE_SHORT_FORM.IUB);
                    if (HasWaveData)
                    {
                        TheResult.AddMeasurement(CODE_SHORT_FORM.IZERO);
                        TheResult.AddMeasurement(CODE_SHORT_FORM.IPOSITIVE);
                        TheResult.AddMeasurement(CODE_SHORT_FORM.INEGATIVE);
                    }
                }
            }

            if (numIChan > 0)
            {
                TheResult.AddMeasurement(CODE_SHORT_FORM.WATTD);
            }

            if (numIChan > 0)
            {
                TheResult.AddMeasurement(CODE_SHORT_FORM.VAD);
            }

            TheResult.AddMeasurement(CODE_SHORT_FORM.VD);
            if (numIChan > 0)
            {
                TheResult.AddMeasurement(CODE_SHORT_FORM.ID);
            }

            if (numIChan > 0)
            {
                TheResult.AddMeasurement(CODE_SHORT_FORM.WATTC);
            }

            if (HasWaveData)
            {
                TheResult.AddMeasurement(CODE_SHORT_FORM.VHRMS);
                if (numIChan > 0)
                {
                    TheResult.AddMeasurement(CODE_SHORT_FORM.IHRMS);
                }
            }

            if (HasVTransientSummaryDetection)
            {
                if (numVChan > 0)
                {
                    TheResult.AddMeasurement(CODE_SHORT_FORM.VTRANSIENTSUMMARY);
                }
                if (numIChan > 0)
                {
                    TheResult.AddMeasurement(CODE_SHORT_FORM.ITRANSIENTSUMMARY);
                }
            }

            // PST and PLT are offered for SOURCE_TRANSIA files that are not continuous. Voltage
            // and current angles need a continuous file with GPS time stamps and wave data.
            if (TheFileType == FileType.SOURCE_TRANSIA)
            {
                if (!Continuous)
                {
                    TheResult.AddMeasurement(CODE_SHORT_FORM.PST);
                    TheResult.AddMeasurement(CODE_SHORT_FORM.PLT);
                }

                if (Continuous && HasGPSTimeStamps && HasWaveData)
                {
                    TheResult.AddMeasurement(CODE_SHORT_FORM.VANG);
                    if (numIChan > 0)
                    {
                        TheResult.AddMeasurement(CODE_SHORT_FORM.IANG);
                    }
                }
            }

            return TheResult;
        }
        #endregion
        public delegate void clickNext(object sender, EventArgs e);
    }
}
