/*
 * Drives a two-sided trend tab for IEC 61000 measurements. The left and right combos pick a
 * quantity. Each pick calls RequestData, which asks AppContext.File for the data asynchronously
 * and hands the result back on the UI thread to FileRequestComplete. ChangeYData then stores that
 * side's values, units and subset labels, and UpdateGraph merges both sides into one series set
 * for pesgo1. Harmonic and interharmonic selections are kept per side, seeded from the file's flag
 * settings and changed through the graph's harmChange event. The static map builders decide which
 * quantities the combos list, and GetSettings translates saved combo indices between the two map
 * kinds.
 */
using Gigasoft.ProEssentials.Enums;
using PowerView2.Controls;
using PowerView2.Extensions;
using PowerView2.Files;
using PowerView2.Files.FileHelpers;
using PowerView2.Files.IEC;
using PowerView2.Forms;
using PowerView2.Framework;
using AppContext = PowerView2.Framework.AppContext;
using PowerView2.Helpers;
using PowerView2.Properties;
using PowerView2.Settings;
using PQProFramework.Data.Info.TSQ;
using PQProFramework.Helpers;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace PowerView2
{
    /// <summary>
    /// Subclass of MyTab, customized for use as an IEC tab.
    /// </summary>
    public class IECTab : MyTab
    {
        #region Fields

        /// <summary>
        /// Map kind behind the current combo contents. SetAvailableMeasurements sets it through
        /// GetMap's out parameter, and GetSettings asserts it is Regular or Reduced before
        /// translating indices.
        /// </summary>
        private MapType UsedMapType;

        #endregion
        private Button showCostTable;
        private CostTable ct;
        /// <summary>
        /// Result of the IEC settings dialog opened when a request reports its measurement is
        /// disabled. A cancelled request reverts the combo only when this is not OK.
        /// </summary>
        private DialogResult IECSettingsResult;

        public IECTab(string text,
                      MainWindow parent,
                      bool doInit = true,
                      bool doSimplerLoad = false) : base(parent, doInit, doSimplerLoad)
        {
            Text = text;
            // Seeds the per-side harmonic and interharmonic selections from the file's flag
            // settings, so a first harmonics request has a channel and an order list.
            UpdateIECHarmonics();
            UpdateIECInterharmonics();
            pesgo1.PeGraphAnnotHotSpot += new Gigasoft.ProEssentials.Pesgo.GraphAnnotHotSpotEventHandler(pesgo1_PeGraphAnnotHotSpot);
        }

        private void ShowIECSettings()
        {
            // Invoke runs the message and the dialog on this control's thread. The method is
            // handed to GetIECDataAsync as a callback, so it must not assume it is already on that
            // thread.
            this.Invoke(new MethodInvoker(delegate
            {
                MessageBox.Show("Measurement not enabled in IEC Settings Form.");
                IECSettingsResult = MainWindow.ShowIECSettings(true);
            }));
        }

        public override TabType GetTabType()
        {
            return TabType.IEC_61000;
        }

        protected override void Init()
        {
            // Harmonic picks, zoom changes and left Y-axis changes from the graph are routed to
            // this tab's handlers.
            pesgo1.harmChange += pesgo1_harmChange;
            pesgo1.PeZoomIn += new Gigasoft.ProEssentials.Pesgo.ZoomInEventHandler(pesgo1_PeZoomIn);
            pesgo1.PeZoomOut += new Gigasoft.ProEssentials.Pesgo.ZoomOutEventHandler(pesgo1_PeZoomOut);
            pesgo1.yLAxisChanged += pesgo1_yLAxisChanged;

            // The cost table button and panel are created hidden. ChangeYData hides them again on
            // every data update, and the drag handlers below move the panel.
            showCostTable = new Button();
            showCostTable.Location = new Point(150, 60);
            showCostTable.Text = Resources.CostTable;
            Controls.Add(showCostTable);
            showCostTable.Visible = false;

            ct = new CostTable();
            ct.Location = new Point(300, pesgo1.Location.Y + 20);
            Controls.Add(ct);
            ct.Visible = false;
            ct.BringToFront();

            ct.MouseDown += ct_MouseDown;
            ct.CloseButtonClicked += ct_CloseButtonClicked;

            pesgo1.PeAnnotation.Line.XAxisShow = true;

            // Sizes the graph state from the file's record count and voltage and current channel
            // counts.
            PostInit(AppContext.File.GetNumRecord(), AppContext.File.GetNumVChan(), AppContext.File.GetNumIChan(), 1);

            // The left default comes from the reduced map, which lists only calculations checked
            // in the file's IEC storage. The combo indices refer to the map from GetMap, so each
            // default is looked up in that map's Codes.
            MeasurementComboIndexMap regular_map = GetReducedMap(AppContext.File);
            MeasurementComboIndexMap map = GetMap(AppContext.File, out MapType usedMapType);

            if (DoSimplerLoad)
            {
                // Simpler load starts both sides on NONE, so nothing is requested for either side.
                QuantityUUID leftDefault = QuantityUUID.FromShortForm(this.GetTabType(), CODE_SHORT_FORM.NONE);

                // IndexOf gives -1 when the code is absent, and a WinForms SelectedIndex of -1
                // leaves the combo with no selection.
                int iL = map.Codes.IndexOf(leftDefault);

                QuantityUUID rightDefault = QuantityUUID.FromShortForm(this.GetTabType(), CODE_SHORT_FORM.NONE);

                int iR = map.Codes.IndexOf(rightDefault);

                leftCombo.SelectedIndex = iL;
                rightCombo.SelectedIndex = iR;
            }
            else
            {
                // The left side opens on the first checked calculation and the right side opens on
                // NONE. Each map adds NONE last, so it is always present.
                QuantityUUID leftDefault = regular_map.GetMeasurement(0);

                int iL = map.Codes.IndexOf(leftDefault);

                QuantityUUID rightDefault = QuantityUUID.FromShortForm(this.GetTabType(), CODE_SHORT_FORM.NONE);

                int iR = map.Codes.IndexOf(rightDefault);

                leftCombo.SelectedIndex = iL;
                rightCombo.SelectedIndex = iR;
            }

            // The X axis is the record times as day offsets, shared by both sides and every
            // subset.
            ChangeXData(false, AppContext.File.GetRecordTimesAsDaysOffsets());

            // This tab shows whole-file trends rather than stepping through records, so the track
            // bar is pinned to a single position and play is hidden.
            SetTrackBarRange(1, 1);
            SetTrackBarRecordNumber(0);

            play.Visible = false;
        }

        protected override void MeasurementChanged(bool rightSide)
        {
            QuantityUUID measurement = rightSide ? RightMeasurement : LeftMeasurement;
            // Only the four harmonic and interharmonic quantities carry a channel and an order
            // list. Any other quantity requests with channel 0 and a null array.
            bool isHarmonics = measurement.Quantity == QUANTITY.IEC_HARMONICS || measurement.Quantity == QUANTITY.IEC_CURRENT_HARMONICS;
            bool isInterHarms = measurement.Quantity == QUANTITY.IEC_INTERHARMONICS || measurement.Quantity == QUANTITY.IEC_CURRENT_INTERHARMONICS;
            int channel = 0;
            double[] harmonics = null;

            // Cleared so WaitForGraphToBeReady blocks until UpdateGraph or a reverted cancel sets
            // it again.
            m_GraphIsReady = false;

            if (isHarmonics)
            {
                channel = rightSide ? rightIECHarmonicChannel : leftIECHarmonicChannel;
                harmonics = rightSide ? rightIECHarmonics : leftIECHarmonics;
            }

            if (isInterHarms)
            {
                channel = rightSide ? rightIECInterharmonicChannel : leftIECInterharmonicChannel;
                harmonics = rightSide ? rightIECInterharmonics : leftIECInterharmonics;
            }


            RequestData(measurement, channel, harmonics, rightSide);
        }

        protected void RequestData(
            QuantityUUID quantity,
            int harmChannel,
            double[] harmonics,
            bool rightSide)
        {
            // The request takes three callbacks. The result is marshalled onto the UI thread
            // before it is handled. A disabled measurement opens the settings dialog, and progress
            // goes to the main window's indicator.
            AppContext.File.GetIECDataAsync(
                quantity,
                harmChannel,
                harmonics,
                this,
                result =>
                {
                    this.Invoke(new Action(() =>
                        FileRequestComplete(result, rightSide))
                    );
                },
                () => ShowIECSettings(),
                progress =>
                {
                    MainWindow.UpdateProgress(progress);
                }
            );
        }

        private void FileRequestComplete(
            DataRequestResult result,
            bool right)
        {
            try
            {
                // The progress bar ends only when this result is the last queued request for this
                // tab, so a two-sided reload keeps one continuous progress display.
                if (!AppContext.File.QueueContainsMoreRequestsForTab(result.Requestor))
                {
                    MainWindow.EndProgress();
                }

                // Cancelled
                if (result is CancelledDataRequestResult)
                {
                    // After a cancel, the combo is put back to the last selection that loaded and
                    // the graph is marked ready. If the settings dialog returned OK, both are left
                    // as they are.
                    if (IECSettingsResult != DialogResult.OK)
                    {
                        RevertToLastMeasurementSelection(right);
                        m_GraphIsReady = true;
                    }

                    return;
                }

                // While other requests for this tab are still queued, MakeWait is called.
                // ChangeYData skips UpdateGraph when m_Wait is set, so both sides of a reload draw
                // once.
                if (AppContext.File.QueueContainsMoreRequestsForTab(result.Requestor))
                {
                    MakeWait();
                }


                SetAxisMinMaxes();
                this.Refresh();

                // Record count is read from the file at completion time, not from the request.
                ChangeYData(
                     right,
                     result.Data.YData,
                     result.RatedValue,
                     result.Unit,
                     result.Unit4,
                     AppContext.File.GetNumRecord()
                );

                pesgo1.makeFlagAnnotations(LeftMeasurement, RightMeasurement);

                // Trend configuration updates are suppressed by harmChange while a harmonic reload
                // is running. They are re-enabled only once the queue for this tab is empty.
                if (!AppContext.File.QueueContainsMoreRequestsForTab(result.Requestor))
                {
                    pesgo1.DoNotSetTrendConfiguration = false;
                }

            }
            catch (Exception e)
            {
                // Any failure while applying a result is shown in the error form rather than
                // propagated out of the Invoke.
                ErrorForm.Show(e);
            }
        }

        //cost table close button clicked
        private void ct_CloseButtonClicked(object sender, EventArgs e)
        {
            ct.Visible = false;
        }

        public int getLeftChannels()
        {
            // leftSubsets is null until ChangeYData or UpdateGraph has stored the left side's
            // labels.
            return leftSubsets.Length;
        }

        public IECTabSettings GetSettings(int startRecord, int endRecord, double minX, double maxX, MapType requiredMapType)
        {
            // Shared by both index translators below, which only use it as scratch between the
            // lookup and the IndexOf.
            QuantityUUID Code;

            MeasurementComboIndexMap Regular = GetRegularMap(AppContext.File);
            MeasurementComboIndexMap Reduced = GetReducedMap(AppContext.File);

            Trace.Assert(this.UsedMapType == MapType.Regular ||
                         this.UsedMapType == MapType.Reduced);

            // The two lambdas translate the left and right combo indices into the index space of
            // requiredMapType. An index is returned unchanged when the maps match.
            return new IECTabSettings(
                Text,
                GetGraphTabSettings(
                    startRecord,
                    endRecord,
                    minX,
                    maxX,
                    TheLIndex =>
                    {
                        int RetVal = TheLIndex;
                        if(this.UsedMapType != requiredMapType)
                        {
                            // Need to convert...
                            switch (requiredMapType)
                            {
                                case MapType.Reduced:
                                    Trace.Assert(this.UsedMapType == MapType.Regular);
                                    // Worked example: a regular map for a file with currents
                                    // starts IEC_MAG 0, IEC_CURR_MAG 1, PFREQ 2. If only flags 10
                                    // and 1 among the first three are checked, the reduced map
                                    // starts IEC_CURR_MAG 0, PFREQ 1, so regular index 2 becomes
                                    // 1. A code absent from the reduced map gives -1.
                                    Code = Regular.GetMeasurement(RetVal);
                                    RetVal = Reduced.Codes.IndexOf(Code);
                                    break;
                                // Only Regular-to-Reduced is translated. Any other mismatch,
                                // including a Reduced tab asked for Regular, throws.
                                default:
                                    throw new NotSupportedException(string.Format(
                                        "The map type '{0}' is not supported.", requiredMapType
                                    ));
                            }
                        }
                        return RetVal;
                    },
                    TheRIndex =>
                    {
                        int RetVal = TheRIndex;
                        if(this.UsedMapType != requiredMapType)
                        {
                            // Need to convert...
                            switch (requiredMapType)
                            {
                                case MapType.Reduced:
                                    Trace.Assert(this.UsedMapType == MapType.Regular);
                                    Code = Regular.GetMeasurement(RetVal);
                                    RetVal = Reduced.Codes.IndexOf(Code);
                                    break;
                                default:
                                    throw new NotSupportedException(string.Format(
                                        "The map type '{0}' is not supported.", requiredMapType
                                    ));
                            }
                        }
                        return RetVal;
                    }
                ),
                GetDataBoxes(startRecord, endRecord),
                GetBubbles(),
                GetDeltaTimeOrganizerState()
            );
        }

        /// <summary>
        /// Sets the IECTab's settings to those in the given IECTabSettings
        /// </summary>
        /// <param name="settings">IECTabSettings</param>
        public void SetSettings(IECTabSettings settings, bool storageIsAvailable)
        {
            // Waits for the current load so the restored graph settings, data boxes and bubbles
            // apply to a drawn graph and are not overwritten by a late result.
            WaitForGraphToBeReady();
            Text = settings.TabName;

            // Without storage, only the tab name is restored.
            if (storageIsAvailable)
            {
                SetGraphTabSettings(settings.GraphTabSettings);
                SetDataBoxes(settings.DataBoxes);
                SetBubbles(settings.Bubbles);
                SetDeltaTimeOrganizerState(settings.DeltaTimeOrganizerState);

                pesgo1.ForceXAxisChange();
            }
        }

        public override void OnDemand()
        {
        }

        ////cost table mouse down//
        private void ct_MouseDown(object sender, MouseEventArgs e)
        {
            // Move and up handlers are attached only while a button is held, so the panel follows
            // the cursor only during a drag. ct_MouseUp detaches them again.
            ct.MouseMove += ct_MouseMove;
            ct.MouseUp += ct_MouseUp;
        }

        ////cost table mouse up///
        private void ct_MouseUp(object sender, MouseEventArgs e)
        {
            ct.MouseMove -= ct_MouseMove;
            ct.MouseUp -= ct_MouseUp;
        }

        private void ct_MouseMove(object sender, MouseEventArgs e)
        {
            // Cursor.Position is in screen coordinates, so it is converted to this tab's client
            // coordinates before placing the panel.
            Point point = PointToClient(Cursor.Position);

            // The panel is centred on the cursor, but only while its top edge would stay below the
            // graph's top. For example, with a 200-pixel panel and the graph at Y 80, the cursor
            // must be below Y 180.
            if (point.Y - (ct.Height / 2) > pesgo1.Location.Y)
            {
                // The old area is invalidated before the move so the previous position is
                // repainted, and the graph is invalidated after it.
                this.Invalidate(new Rectangle(ct.Location, ct.Size));
                ct.Location = new Point(point.X - ct.Width / 2, point.Y - ct.Height / 2);
                pesgo1.Invalidate();
            }
        }

        public override void ShowCostTable()
        {
        }

        void pesgo1_MouseLeave(object sender, EventArgs e)
        {
            tooler.Hide(pesgo1);
        }

        void pesgo1_yLAxisChanged(object sender, EventArgs e)
        {

            // Flag annotations depend on the left axis scale, so they are rebuilt whenever that
            // axis changes.
            pesgo1.makeFlagAnnotations(LeftMeasurement, RightMeasurement);
        }

        void pesgo1_PeZoomOut(object sender, EventArgs e)
        {
            play.Visible = false;
        }

        void pesgo1_PeZoomIn(object sender, EventArgs e)
        {
        }

        private void pesgo1_harmChange(object sender, HarmonicsChangeArgs hc)
        {
            bool leftIsHarmonics = LeftMeasurement.Quantity == QUANTITY.IEC_HARMONICS || LeftMeasurement.Quantity == QUANTITY.IEC_CURRENT_HARMONICS;
            bool leftIsInterharms = LeftMeasurement.Quantity == QUANTITY.IEC_INTERHARMONICS || LeftMeasurement.Quantity == QUANTITY.IEC_CURRENT_INTERHARMONICS;

            bool rightIsHarmonics = RightMeasurement.Quantity == QUANTITY.IEC_HARMONICS || RightMeasurement.Quantity == QUANTITY.IEC_CURRENT_HARMONICS;
            bool rightIsInterharms = RightMeasurement.Quantity == QUANTITY.IEC_INTERHARMONICS || RightMeasurement.Quantity == QUANTITY.IEC_CURRENT_INTERHARMONICS;

            bool updated;
            bool anyUpdated = false;

            // Harmonic changes are ignored while fileLabel is empty.
            if (fileLabel.Text.Length > 0)
            {
                // A null order list for a side means that side is untouched by this event.
                if (hc.harmonicsL != null)
                {
                    updated = false;

                    if (leftIsHarmonics)
                    {
                        // The stored selection is replaced only when the channel or any order
                        // differs, so an identical pick causes no reload.
                        if (hc.channelL != leftIECHarmonicChannel ||
                            !hc.harmonicsL.SequenceEqual(leftIECHarmonics))
                        {
                            leftIECHarmonicChannel = hc.channelL;
                            leftIECHarmonics = hc.harmonicsL;

                            updated = true;
                        }
                    }

                    if (leftIsInterharms)
                    {
                        if (hc.channelL != leftIECInterharmonicChannel ||
                            !hc.harmonicsL.SequenceEqual(leftIECInterharmonics))
                        {
                            leftIECInterharmonicChannel = hc.channelL;
                            leftIECInterharmonics = hc.harmonicsL;

                            updated = true;
                        }
                    }

                    // With InhibitUpdate set, the new selection is still stored and is used by the
                    // next request for that side.
                    if (updated && !InhibitUpdate)
                    {
                        // Keeps the graph's trend configuration while only the harmonic orders
                        // change. FileRequestComplete clears this after the last queued result.
                        pesgo1.DoNotSetTrendConfiguration = true;

                        MeasurementChanged(false);

                        anyUpdated = true;
                    }
                }

                if (hc.harmonicsR != null)
                {
                    updated = false;

                    if (rightIsHarmonics)
                    {
                        if (hc.channelR != rightIECHarmonicChannel ||
                            !hc.harmonicsR.SequenceEqual(rightIECHarmonics))
                        {
                            rightIECHarmonicChannel = hc.channelR;
                            rightIECHarmonics = hc.harmonicsR;

                            updated = true;
                        }
                    }

                    if (rightIsInterharms)
                    {
                        if (hc.channelR != rightIECInterharmonicChannel ||
                            !hc.harmonicsR.SequenceEqual(rightIECInterharmonics))
                        {
                            rightIECInterharmonicChannel = hc.channelR;
                            rightIECInterharmonics = hc.harmonicsR;

                            updated = true;
                        }
                    }

                    if (updated && !InhibitUpdate)
                    {
                        pesgo1.DoNotSetTrendConfiguration = true;

                        MeasurementChanged(true);

                        anyUpdated = true;
                    }
                }

                // Saved bubbles and data boxes are discarded after any reload triggered here.
                if (anyUpdated)
                {
                    DeleteSavedBubblesAndDataboxes();
                }
            }
        }

        /// <summary>
        /// Harmonic and interharmonic selections are stored separately for each side, so switching
        /// a side between the two quantities keeps each one's last channel and orders.
        /// </summary>
        double[] leftIECHarmonics;
        int leftIECHarmonicChannel;

        double[] leftIECInterharmonics;
        int leftIECInterharmonicChannel;

        double[] rightIECHarmonics;
        int rightIECHarmonicChannel;

        double[] rightIECInterharmonics;
        int rightIECInterharmonicChannel;

        public void UpdateIECHarmonics()
        {
            // Without flag settings, the current selections are kept unchanged.
            float[] flagSettings = AppContext.File.IECStorage.Get_IEC_FlagSettings();

            if (flagSettings != null)
            {
                // The allowed harmonic orders come from the flag settings, converted to double to
                // compare with the stored arrays.
                double[] Values = Array.ConvertAll(
                        IECHarmonicsHelper.GetHarmonicValues(flagSettings)
                            .Select(Value => Value.Value).ToArray(),
                        Convert.ToDouble);

                // A side keeps its selection while IsSubsetOf reports that every stored order is
                // still allowed. Otherwise it resets to channel 5 with four copies of the first
                // allowed order, and an empty allowed list would make First throw.
                if (leftIECHarmonics == null || !leftIECHarmonics.IsSubsetOf(Values))
                {
                    leftIECHarmonicChannel = 5;
                    leftIECHarmonics = Enumerable.Repeat(Values.First(), 4).ToArray();
                }

                if (rightIECHarmonics == null || !rightIECHarmonics.IsSubsetOf(Values))
                {
                    rightIECHarmonicChannel = 5;
                    rightIECHarmonics = Enumerable.Repeat(Values.First(), 4).ToArray();
                }
            }
        }

        public void UpdateIECInterharmonics()
        {
            // Same scheme as UpdateIECHarmonics, applied to the allowed interharmonic values.
            float[] flagSettings = AppContext.File.IECStorage.Get_IEC_FlagSettings();

            if (flagSettings != null)
            {
                double[] Values = Array.ConvertAll(
                        IECHarmonicsHelper.GetInterharmonicValues(flagSettings)
                            .Select(Value => Value.Value).ToArray(),
                        Convert.ToDouble);

                // Each side is checked independently, so one side can keep its selection while the
                // other is reset.
                if (leftIECInterharmonics == null || !leftIECInterharmonics.IsSubsetOf(Values))
                {
                    leftIECInterharmonicChannel = 5;
                    leftIECInterharmonics = Enumerable.Repeat(Values.First(), 4).ToArray();
                }

                if (rightIECInterharmonics == null || !rightIECInterharmonics.IsSubsetOf(Values))
                {
                    rightIECInterharmonicChannel = 5;
                    rightIECInterharmonics = Enumerable.Repeat(Values.First(), 4).ToArray();
                }
            }
        }

        /// <summary>
        /// Left and right Y data are joined into one array, with left first. The X axis is repeated
        /// once per subset, so every subset has its own copy of the record times. For example, 100
        /// records and 3 + 2 subsets give 500 X values. When neither side has subsets (both NONE,
        /// or one NONE and the other's request cancelled), a placeholder series of -999 values,
        /// one per record in the file, is drawn instead.
        /// </summary>
        public void UpdateGraph()
        {

            // Both sides share the left X data, since every series is plotted against the same
            // record times.
            double[] dataX = xLData;
            float[] dataY = yLData.Concat(yRData).ToArray();

            // Either side's subsets can still be null before its data has arrived (the other side
            // drawn first, or its request cancelled); an empty array keeps the length arithmetic
            // below valid.
            if(rightSubsets == null)
            {
                rightSubsets = new string[0];
            }
            if(leftSubsets == null)
            {
                leftSubsets = new string[0];
            }

            // Power frequency is drawn as a single series labelled "IEC Freq", replacing whatever
            // labels ChangeYData stored for that side.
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

            // Labels are ordered left then right, matching the order of dataY.
            string[] subsets = new string[rightSubsets.Length + leftSubsets.Length];
            Array.Copy(leftSubsets, subsets, leftSubsets.Length);
            Array.Copy(rightSubsets, 0, subsets, leftSubsets.Length, rightSubsets.Length);

            // Each subset gets its own block of dataX.Length X values in XData, one copy per
            // subset.
            double[] XData = new double[dataX.Length * (rightSubsets.Length + leftSubsets.Length)];

            for (int i = 0; i < rightSubsets.Length + leftSubsets.Length; i++)
            {
                Array.Copy(dataX, 0, XData, dataX.Length * i, dataX.Length);
            }

            if (subsets.Length == 0)
            {
                XData = new double[numRecordsInFile];
                dataY = new float[numRecordsInFile];

                for (int i = 0; i < numRecordsInFile; i++)
                {
                    dataY[i] = -999;
                }
                // Lets the graph set its own subset labels for the placeholder series.
                pesgo1.DoNotSetSubsetLabels = false;
            }

            // The graph gets the point count per subset and the right subset count, so it can
            // split the joined arrays back into left and right series.
            pesgo1.drawGraph(dataX.Length,
                              dataY,
                              XData,
                              unitL,
                              unit4L,
                              unitR,
                              unit4R,
                              LeftMeasurement,
                              RightMeasurement,
                              subsets,
                              rightSubsets.Length,
                              PowerView2.TabType.IEC_61000,
                             -1);

            dataX = null;
            dataY = null;
            subsets = null;

            // Releases anyone blocked in WaitForGraphToBeReady.
            m_GraphIsReady = true;
        }

        public void SetXAxisLabel(string xLabel)
        {
            pesgo1.PeString.XAxisLabel = xLabel;
        }

        protected override void textButton_Click(object sender, EventArgs e)
        {
            base.textButton_Click(sender, e);

            // The text tool detaches the annotation hot-spot handler, and the pointer tool and a
            // graph mouse-down reattach it. The hotSpot flag keeps it attached at most once.
            // Removal works with a new delegate instance because delegates compare by target and
            // method.
            if (hotSpot == true)
            {
                hotSpot = false;
                pesgo1.PeGraphAnnotHotSpot -= new Gigasoft.ProEssentials.Pesgo.GraphAnnotHotSpotEventHandler(pesgo1_PeGraphAnnotHotSpot);
            }

        }

        protected override void pesgo1_MouseDown(object sender, MouseEventArgs e)
        {
            base.pesgo1_MouseDown(sender, e);

            if (hotSpot == false)
            {

                hotSpot = true;

                pesgo1.PeGraphAnnotHotSpot += new Gigasoft.ProEssentials.Pesgo.GraphAnnotHotSpotEventHandler(pesgo1_PeGraphAnnotHotSpot);
            }
        }

        protected override void pointer_Click(object sender, EventArgs e)
        {
            base.pointer_Click(sender, e);

            //if hotspot is not on already turn it on
            if (hotSpot == false)
            {
                pesgo1.PeGraphAnnotHotSpot += new Gigasoft.ProEssentials.Pesgo.GraphAnnotHotSpotEventHandler(pesgo1_PeGraphAnnotHotSpot);
                hotSpot = true;
            }
        }

        /// <summary>
        /// This tab has no per-record navigation, harmonics modifier or hertz option, so these
        /// overrides do nothing.
        /// </summary>
        protected override void GoToRecord(int recordNumber)
        {
        }

        protected override void HarmonicsModifierChanged()
        {
        }

        protected override void HertzCheckChanged()
        {
        }

        public override String GetBMPLMessage()
        {
            DateTime ourFirstRecord;

            // When zoomed, the first visible X is the zoom minimum; otherwise it is the manual
            // axis minimum. Both are day offsets converted back to a DateTime.
            if (pesgo1.PeGrid.Zoom.Mode)
            {
                ourFirstRecord = TimeHelper.FromDaysOffset(pesgo1.PeGrid.Zoom.MinX);
            }
            else
            {
                ourFirstRecord = TimeHelper.FromDaysOffset(pesgo1.PeGrid.Configure.ManualMinX);
            }

            // Formatted as abbreviated month, two-digit day and four-digit year.
            return ourFirstRecord.ToString("MMM dd yyyy");
        }

        public override Bitmap GetBMP()
        {
            // The year/month/day prompt is moved inside the top of the grid only for the capture.
            // The refresh before the capture puts it in the bitmap, and the refresh after restores
            // the screen.
            Gigasoft.ProEssentials.Enums.YearMonthDayPrompt oldPrompt = pesgo1.PeGrid.Option.YearMonthDayPrompt;
            pesgo1.PeGrid.Option.YearMonthDayPrompt = Gigasoft.ProEssentials.Enums.YearMonthDayPrompt.InsideTop;

            this.Refresh();
            Bitmap theBitmap = base.GetBMP();

            pesgo1.PeGrid.Option.YearMonthDayPrompt = oldPrompt;
            this.Refresh();

            return theBitmap;
        }

        /// <summary>
        /// Sets Combo allowable selections according to what data is available.
        /// </summary>
        public override void SetAvailableMeasurements()
        {
            // The right map is a copy of the left one, so both combos list the same quantities in
            // the same order. Combo indices therefore line up with map Codes on either side.
            LeftComboIndexMap = GetMap(AppContext.File, out UsedMapType);
            RightComboIndexMap = new MeasurementComboIndexMap(LeftComboIndexMap);

            leftCombo.Items.Clear();
            leftCombo.Items.AddRange(
                LeftComboIndexMap.GetComboBoxItems());

            rightCombo.Items.Clear();
            rightCombo.Items.AddRange(
                RightComboIndexMap.GetComboBoxItems());
        }

        public override void Renew()
        {
            // Harmonic selections are revalidated against the current flag settings before both
            // sides are requested again.
            UpdateIECHarmonics();
            UpdateIECInterharmonics();

            MakeWantData(false);
            MakeWantData(true);

            // Blocks until the reload has drawn or been reverted.
            WaitForGraphToBeReady();
        }

        public void ChangeYData(bool right, float[] dataY, float ratedValue, string unit, string unit4, int numRecord)
        {
            // The graph is told whether the file is continuous before the new series are
            // configured.
            pesgo1.SetContinous(AppContext.File.IsContinuous());

            ct.Visible = false;

            pesgo1.SetRatedValue(right, ratedValue);

            HarmonicTypeGroupBox.Visible = false;

            showCostTable.Visible = false;

            bool isHarmonics;
            bool isInterHarms;
            double[] harmonics = null;
            int channel = 0;

            if (!right)
            {
                QuantityUUID leftMeasurement = LeftMeasurement;

                this.yLData = dataY;
                this.numRecordL = numRecord;
                // The combo index is remembered as the last selection that loaded, and a later
                // cancelled request reverts to it.
                this.lastOKLeft = leftCombo.SelectedIndex;

                isHarmonics = leftMeasurement.Quantity == QUANTITY.IEC_HARMONICS || leftMeasurement.Quantity == QUANTITY.IEC_CURRENT_HARMONICS;
                isInterHarms = leftMeasurement.Quantity == QUANTITY.IEC_INTERHARMONICS || leftMeasurement.Quantity == QUANTITY.IEC_CURRENT_INTERHARMONICS;

                if (isHarmonics)
                {
                    harmonics = leftIECHarmonics;
                    channel = leftIECHarmonicChannel;
                }

                if (isInterHarms)
                {
                    harmonics = leftIECInterharmonics;
                    channel = leftIECInterharmonicChannel;
                }
            }
            else
            {
                QuantityUUID rightMeasurement = RightMeasurement;

                this.lastOKRight = rightCombo.SelectedIndex;
                this.yRData = dataY;

                isHarmonics = rightMeasurement.Quantity == QUANTITY.IEC_HARMONICS || rightMeasurement.Quantity == QUANTITY.IEC_CURRENT_HARMONICS;
                isInterHarms = rightMeasurement.Quantity == QUANTITY.IEC_INTERHARMONICS || rightMeasurement.Quantity == QUANTITY.IEC_CURRENT_INTERHARMONICS;

                if (isHarmonics)
                {
                    harmonics = rightIECHarmonics;
                    channel = rightIECHarmonicChannel;
                }

                if (isInterHarms)
                {
                    harmonics = rightIECInterharmonics;
                    channel = rightIECInterharmonicChannel;
                }
            }

            // The label and the subset names depend on the channel and orders of the side's
            // harmonic quantity. Other quantities pass channel 0 and a null array.
            string label = GraphHelper.GetGraphLabelIEC(
                right ? RightMeasurement : LeftMeasurement,
                channel
            );

            if (label == "IEC V-HARM" || label == "IEC I-HARM")
            {
                int sum = !right ? this.yLData.Length /
                                    AppContext.File.HeadersInfoBase.NumberOfRecords / 3 : this.yRData.Length /
                                                                                          AppContext.File.HeadersInfoBase.NumberOfRecords / 3;
            }


            if (label == "IEC V-INT" || label == "IEC I-INT")
            {
                int sum = !right ? this.yLData.Length /
                                    AppContext.File.HeadersInfoBase.NumberOfRecords / 3 : this.yRData.Length /
                                                                                          AppContext.File.HeadersInfoBase.NumberOfRecords / 3;
            }

            int num_channels, starting;

            float[] flagArr = AppContext.File.IECStorage.Get_IEC_FlagSettings();
            // GetSubsetsIEC also returns the channel count and the starting channel used by
            // setSubsL.
            string[] subsets = GraphHelper.GetSubsetsIEC(
                            right ? RightMeasurement : LeftMeasurement,
                            numVChan,
                            numIChan,
                            m_ConnectionType,
                            harmonics,
                            channel,
                            out num_channels,
                            out starting,
                            flagArr
                        );

            // For ANYTHING, the rated value gives the series count, truncated to int. For example,
            // 3.7 gives three subsets named after the measurement text's first character plus 1 to
            // 3. The label is its first three characters in upper case, or "ANY" if shorter.
            if ((right ? RightMeasurement : LeftMeasurement).Quantity == QUANTITY.ANYTHING)
            {
                num_channels = (int)ratedValue;
                starting = 1;
                subsets = new string[(int)ratedValue];
                for (int i = 0; i < num_channels; i++)
                {
                    subsets[i] = (right ? RightMeasurement : LeftMeasurement).ToString()[0].ToString() + (i + 1).ToString();
                }

                if ((right ? RightMeasurement : LeftMeasurement).ToString().Length >= 3)
                    label = (right ? RightMeasurement : LeftMeasurement).ToString().Substring(0, 3).ToUpper();
                else
                    label = "ANY";
            }

            // Unbalance quantities override the helper's label.
            if ((right ? RightMeasurement : LeftMeasurement).Quantity == QUANTITY.IEC_VUNBALANCE)
                label = "IEC V-NEG";

            if ((right ? RightMeasurement : LeftMeasurement).Quantity == QUANTITY.IEC_IUNBALANCE)
                label = "IEC I-NEG";

            pesgo1.setSubsL(right, num_channels, starting, label);


            if (!right)
            {
                leftSubsets = subsets;
                unitL = unit;
                unit4L = unit4;
            }
            else
            {
                rightSubsets = subsets;
                unitR = unit;
                unit4R = unit4;
            }

            // The graph is redrawn only when no further request for this tab is pending. m_Wait is
            // cleared either way, so the next result draws.
            if (!m_Wait)
            {
                UpdateGraph();
            }

            m_Wait = false;
        }

        private bool is999(float f)
        {
            // -999 is the value UpdateGraph uses to fill its placeholder series.
            if (f == (-999))
                return true;
            return false;
        }

        #region Nested type: EventAnnotation

        /// <summary>
        /// Pairs an event type with an index.
        /// </summary>
        private struct EventAnnotation
        {
            public PQProFramework.Data.Info.TSQ.EventType EventType;
            public int EventIndex;

            public EventAnnotation(PQProFramework.Data.Info.TSQ.EventType type, int index)
            {
                EventType = type;
                EventIndex = index;
            }
        }

        #endregion

        #region Nested Types

        #region Delegates

        public delegate void clickNext(object sender, EventArgs e);

        #endregion Delegates

        #region Enumerations

        /// <summary>
        /// Regular lists quantities by channel counts, and Reduced lists only the calculations
        /// checked in the file's IEC storage. GetMap never returns None.
        /// </summary>
        public enum MapType
        {
            None = 0,
            Regular = 1,
            Reduced = 2
        };

        #endregion Enumerations

        #endregion Nested Types

        public static MeasurementComboIndexMap GetRegularMap(FileBase TheFile)
        {
            // Current quantities appear only with at least one current channel. Unbalance needs
            // more than two channels of its kind. For example, three voltage and no current
            // channels give 12 entries, ending with MSV, RVC and NONE.
            int NumVolt = TheFile.GetNumVChan();
            int NumCurr = TheFile.GetNumIChan();
            bool cont = TheFile.IsContinuous();


            MeasurementComboIndexMap RetVal = new MeasurementComboIndexMap(TabType.IEC_61000);

            RetVal.AddMeasurement(CODE_SHORT_FORM.IEC_MAG);

            if (NumCurr > 0) RetVal.AddMeasurement(CODE_SHORT_FORM.IEC_CURR_MAG);

            RetVal.AddMeasurement(CODE_SHORT_FORM.PFREQ);

            RetVal.AddMeasurement(CODE_SHORT_FORM.IEC_FLK_PINST);
            RetVal.AddMeasurement(CODE_SHORT_FORM.IEC_FLK_PST);
            RetVal.AddMeasurement(CODE_SHORT_FORM.IEC_FLK_PLT);

            if (NumVolt > 2)
                RetVal.AddMeasurement(CODE_SHORT_FORM.IEC_VUNBAL);
            if (NumCurr > 2)
                RetVal.AddMeasurement(CODE_SHORT_FORM.IEC_IUNBAL);

            RetVal.AddMeasurement(CODE_SHORT_FORM.IEC_THDV);
            if (NumCurr > 0) RetVal.AddMeasurement(CODE_SHORT_FORM.IEC_THDI);

            RetVal.AddMeasurement(CODE_SHORT_FORM.IEC_HARM);
            if (NumCurr > 0) RetVal.AddMeasurement(CODE_SHORT_FORM.IEC_CURR_HARM);
            RetVal.AddMeasurement(CODE_SHORT_FORM.IEC_IHARM);
            if (NumCurr > 0) RetVal.AddMeasurement(CODE_SHORT_FORM.IEC_CURR_IHARM);

            RetVal.AddMeasurement(CODE_SHORT_FORM.IEC_MSV);
            RetVal.AddMeasurement(CODE_SHORT_FORM.IEC_RVC);

            RetVal.AddMeasurement(CODE_SHORT_FORM.NONE);

            return RetVal;
        }

        public static MeasurementComboIndexMap GetReducedMap(FileBase TheFile)
        {
            // The flag array must have at least 15 entries, since index 14 is read. Flag 0 is not
            // read here.
            bool[] map = TheFile.IECStorage.Get_IEC_Checked_Calculations();

            MeasurementComboIndexMap RetVal = new MeasurementComboIndexMap(TabType.IEC_61000);

            // Entries are added in the same relative order as GetRegularMap, whatever the flag
            // indices. A checked flag adds its quantity even when the file has no matching
            // channels.
            if (map[2]) RetVal.AddMeasurement(CODE_SHORT_FORM.IEC_MAG);
            if (map[10]) RetVal.AddMeasurement(CODE_SHORT_FORM.IEC_CURR_MAG);

            if (map[1]) RetVal.AddMeasurement(CODE_SHORT_FORM.PFREQ);

            // One flag controls all three flicker quantities together.
            if (map[3])
            {
                RetVal.AddMeasurement(CODE_SHORT_FORM.IEC_FLK_PINST);

                RetVal.AddMeasurement(CODE_SHORT_FORM.IEC_FLK_PST);
                RetVal.AddMeasurement(CODE_SHORT_FORM.IEC_FLK_PLT);
            }

            if (map[4]) RetVal.AddMeasurement(CODE_SHORT_FORM.IEC_VUNBAL);

            if (map[11]) RetVal.AddMeasurement(CODE_SHORT_FORM.IEC_IUNBAL);

            if (map[5]) RetVal.AddMeasurement(CODE_SHORT_FORM.IEC_THDV);

            if (map[14]) RetVal.AddMeasurement(CODE_SHORT_FORM.IEC_THDI);

            if (map[6]) RetVal.AddMeasurement(CODE_SHORT_FORM.IEC_HARM);

            if (map[12]) RetVal.AddMeasurement(CODE_SHORT_FORM.IEC_CURR_HARM);

            if (map[7]) RetVal.AddMeasurement(CODE_SHORT_FORM.IEC_IHARM);

            if (map[13]) RetVal.AddMeasurement(CODE_SHORT_FORM.IEC_CURR_IHARM);

            if (map[9]) RetVal.AddMeasurement(CODE_SHORT_FORM.IEC_MSV);

            if (map[8]) RetVal.AddMeasurement(CODE_SHORT_FORM.IEC_RVC);

            RetVal.AddMeasurement(CODE_SHORT_FORM.NONE);

            return RetVal;
        }

        public static MeasurementComboIndexMap GetMap(FileBase TheFile, out MapType TheMapType)
        {
            MeasurementComboIndexMap RetVal;
            // Files that are IEC-only use the reduced map, and all others use the regular map. The
            // kind chosen is reported through TheMapType.
            if (!TheFile.IsIECOnly())
            {
                RetVal = GetRegularMap(TheFile);
                TheMapType = MapType.Regular;
            }
            else
            {
                RetVal = GetReducedMap(TheFile);
                TheMapType = MapType.Reduced;
            }
            return RetVal;
        }
    }

}
