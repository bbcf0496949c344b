/*
 * Pins the chart's hover readout (tipper1) as movable data boxes, and manages the chart's channel
 * visibility, demand bar colouring, x-axis data and manual scales. startDatabox and endDataBox
 * switch data-box mode on and off by swapping the control's mouse handlers, and MyGraph_MouseDown
 * then copies tipper1 into a new DataBox for each left click. The dataBoxes list and the
 * annotation x-axis lines are kept aligned: the box at list position n owns annotation slot n + 1.
 * Zoom handlers, MoveDataBoxes and ShowDataBoxes turn each box's stored graph X into a pixel
 * position through NewXLocation, so boxes stay on their data point while the axis changes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using Gigasoft;
using Gigasoft.ProEssentials;
using Gigasoft.ProEssentials.Enums;


using PQProFramework;

using System.Collections.Generic;
using System.Linq;
using PowerView2.Framework;
using AppContext = PowerView2.Framework.AppContext;

using PowerView2.Organizers;
using PowerView2.Files;
using PowerView2.Interfaces;

namespace PowerView2
{
    public partial class MyGraph : Pesgo
    {
        #region Methods

        /// <summary>
        /// The startDatabox
        /// </summary>
        public void startDatabox()
        {
            // The flag guards against subscribing the handlers twice, which would make every mouse
            // event run them twice.
            if (!showingDataBox)
            {
                showingDataBox = true;
                MouseMove += new MouseEventHandler(MyGraph_MouseMove);
                MouseDown += new MouseEventHandler(MyGraph_MouseDown);
                MouseLeave += new EventHandler(MyGraph_MouseLeave);
                MouseEnter += new EventHandler(MyGraph_MouseEnter);
                // While data-box mode is on, the hint handlers are detached so the hint and the
                // readout do not both react to the same mouse movement. endDataBox attaches them
                // again.
                if (showHint)
                {
                    MouseMove -= new MouseEventHandler(Mouse_Move);
                    MouseLeave -= new EventHandler(Mouse_Leave);
                }
                Cursor = Cursors.Cross;
                tipper1.Visible = false;
            }
        }
        /// <summary>
        /// After a zoom out, boxes are moved back onto their data points and the harmonic axis is
        /// rebuilt before listeners get the Adjusted event.
        /// </summary>
        void MyGraph_PeZoomOut(object sender, EventArgs e)
        {

            MoveDataBoxes();
            if (harmMode)
            {
                ResetHarmXAxis();
            }
            OnAdjusted(EventArgs.Empty);
        }


        private void MyGraph_PeZoomIn(object sender, EventArgs e)
        {

            MoveDataBoxes();
            if (harmMode)
            {
                ResetHarmXAxis();
            }
            // Only waveform views report the new zoom extents through xAxisChanged.
            if (mode == TabType.WAVEFORM)
            {
                xAxisChanged(this, new XAxisChangedArgs(PeGrid.Zoom.MinX, PeGrid.Zoom.MaxX));
            }
            OnAdjusted(EventArgs.Empty);
        }

        /// <summary>
        /// The MoveDataBoxes
        /// </summary>
        public void MoveDataBoxes()
        {
            Invalidate();
            foreach (DataBox db in dataBoxes)
            {
                // The box's X is recalculated from its graph value and its Y is kept. A left-side
                // box then shifts left by its own width so that its right edge sits on the data
                // point. Boxes outside the visible range are not hidden here, unlike in
                // ShowDataBoxes.
                db.Location = new Point(NewXLocation(db.GetX()), db.Location.Y);
                if (!db.IsRight())
                {
                    db.Location = new Point(db.Location.X - db.Width, db.Location.Y); //adjust for left side
                }
            }
        }

        /// <summary>
        /// The endDataBox
        /// </summary>
        public void endDataBox()
        {

            if (showingDataBox)
            {
                showingDataBox = false;
                // A delegate built from the same instance method compares equal, so removing a new
                // delegate detaches the one added in startDatabox. KeyDown is also removed here,
                // because MyGraph_MouseEnter can attach it while this mode is on.
                MouseMove -= new MouseEventHandler(MyGraph_MouseMove);
                MouseDown -= new MouseEventHandler(MyGraph_MouseDown);
                MouseLeave -= new EventHandler(MyGraph_MouseLeave);
                KeyDown -= new KeyEventHandler(MyGraph_KeyDown);
                MouseEnter -= new EventHandler(MyGraph_MouseEnter);
                if (showHint)
                {
                    MouseMove += new MouseEventHandler(Mouse_Move);
                    MouseLeave += new EventHandler(Mouse_Leave);
                }
                Cursor = Cursors.Default;
                tipper1.Visible = false;
            }
        }

        public void ClearDeltaTimes() {
            this.MainDeltaTimeOrganizer.Clear();
        }
        /// <summary>
        /// When creation is disabled, an arrow adjustment that is still running is completed, so no
        /// arrow stays in a half-adjusted state.
        /// </summary>
        public void ConfigureDeltaTimeEnabled(bool Enabled) {
            if(Enabled) {
                this.MainDeltaTimeOrganizer.EnableDeltaTimeCreation();
            } else { 
                this.MainDeltaTimeOrganizer.DisableDeltaTimeCreation();
                this.MainDeltaTimeOrganizer.CompleteDeltaTimeArrowAdjustment();
            }
        }
        public PowerView2.States.Organizers.DeltaTimeOrganizerState GetDeltaTimeOrganizerState() {
            return this.MainDeltaTimeOrganizer.SaveState();
        }
        public void SetDeltaTimeOrganizerState(PowerView2.States.Organizers.DeltaTimeOrganizerState TheState) {
            this.MainDeltaTimeOrganizer.LoadState(TheState);
        }

        private void MyGraph_MouseDown(object sender, MouseEventArgs e)
        {

            // Each left click pins a copy of the current hover readout as a new box at the
            // tipper's position, with the same text, colours, record number and side.
            if (e.Button == MouseButtons.Left)
            {
                DataBox databox = new DataBox(GetTipperX(), true, dataBoxFont);
                databox.BackColor = tipper1.BackColor;
                databox.BorderColor = tipper1.BorderColor;
                databox.SetText(tipper1.GetText());
                databox.ChangeFont(dataBoxFont, dataBoxFontColor);
                databox.RecordNumber = tipper1.RecordNumber;
                // A new DataBox is built with its right flag set to true, so it is switched only
                // when the tipper shows on the other side.
                if (!tipper1.IsRight())
                {
                    databox.SwitchRight();
                }
                databox.Location = tipper1.Location;
                databox.SetRecordLabel(tipper1.getRecordLabel());
                if (!harmMode)
                {
                    databox.SetLayout(leftSide, rightSide, gs.subsets, channels, channelsR);
                }
                else
                {
                    bool leftHarm, rightHarm;
                    leftHarm = leftSide.Qualifier == QUALIFIER.HARMONICS;
                    rightHarm = rightSide.Qualifier == QUALIFIER.HARMONICS;

                    // If only the left axis shows harmonics, or both or neither do, the full
                    // subset flags are used.
                    if (leftHarm && !rightHarm)
                    {
                        databox.SetLayout(leftSide, rightSide, gs.subsets, channels, channelsR);
                    }

                    else if (rightHarm && !leftHarm)
                    {
                        // If only the right axis shows harmonics, the layout gets just the
                        // right-side slice of the subset flags. For example, with channels = 3 and
                        // channelsR = 2, correct holds gs.subsets[3] and gs.subsets[4].
                        bool[] correct = new bool[channelsR];
                        for (int i = 0; i < channelsR; i++)
                        {
                            correct[i] = gs.subsets[channels + i];

                        }
                        databox.SetLayout(leftSide, rightSide, correct, channels, channelsR);
                    }

                    else
                    {
                        databox.SetLayout(leftSide, rightSide, gs.subsets, channels, channelsR);
                    }


                }

                Controls.Add(databox);
                databox.BringToFront();
                dataBoxes.Add(databox);



                databox.SetSubsetLabels(tipper1.GetSubsetLabels());
                databox.MouseDown += new MouseEventHandler(db_MouseDown);


                // The box has already been added, so dataBoxes.Count is its 1-based annotation
                // slot. For example, the first box uses XAxis[1]. In single-channel demand view
                // the line is moved by demandBarOffset to line up with the bars.
                if (!demandOne)
                {
                    PeAnnotation.Line.XAxis[dataBoxes.Count] = databox.GetX();
                }
                else
                {
                    PeAnnotation.Line.XAxis[dataBoxes.Count] = databox.GetX()+demandBarOffset;
                }
                PeAnnotation.Line.XAxisColor[dataBoxes.Count] = gs.annoteColor;
                PeAnnotation.Line.XAxisInFront[dataBoxes.Count] = AnnotationInFront.Background;


                databox.MouseMove += new MouseEventHandler(db_MouseMoveTool);
                // Moving the cursor up 10 pixels takes it off the new box, so the next move is
                // still seen by the graph's own handlers.
                Cursor.Position = new Point(Cursor.Position.X, Cursor.Position.Y - 10);

                DataBoxPasted(this, EventArgs.Empty);
            }
        }


        private void db_MouseMoveTool(object sender, MouseEventArgs e)
        {
            if (showHint)
            {

                Point newPoint;
                // The mouse position is relative to the box, so it is converted through screen
                // coordinates into graph client coordinates. The hint then shows 15 pixels to the
                // right of the cursor for 2000 ms.
                newPoint = ((DataBox)sender).PointToScreen(e.Location);
                newPoint = PointToClient(newPoint);
                tooler.Show(Properties.Resources.RClickClose, (IWin32Window)this, newPoint.X + 15, newPoint.Y, 2000);
            }

        }

        private void CloseDB(DataBox db)
        {


            // Annotation slots after the closed box move down by one to keep slot n + 1 paired
            // with list index n. For example, with three boxes and the first one closing, XAxis[1]
            // takes XAxis[2] and XAxis[2] takes XAxis[3]. The last used slot is then set to -99.
            // The index must be read before the Remove call below.
            for (int i = dataBoxes.IndexOf(db); i < dataBoxes.Count - 1; i++)
            {
                PeAnnotation.Line.XAxis[i + 1] = PeAnnotation.Line.XAxis[i + 2];
            }
            PeAnnotation.Line.XAxis[dataBoxes.Count] = -99;
            dataBoxes.Remove(db);


            // The box's handlers are detached before it is removed and disposed.
            db.MouseDown -= new MouseEventHandler(db_MouseDown);
            db.MouseMove -= new MouseEventHandler(db_MouseMoveTool);

            Controls.Remove(db);
            db.Dispose();
            Invalidate();
        }

        private void db_MouseDown(object sender, MouseEventArgs e)
        {
            DataBox db = (DataBox)sender;
            // Dragging lasts only while the left button is held: the move and up handlers are
            // attached here and removed in db_MouseUp.
            if (e.Button == MouseButtons.Left)
            {
                db.MouseMove += new MouseEventHandler(db_MouseMove);
                db.MouseUp += new MouseEventHandler(db_MouseUp);
            }


            if (e.Button == MouseButtons.Right)
            {
                // A right click closes the box only after the user confirms with Yes.
                if (MessageBox.Show(Properties.Resources.CloseDB, Properties.Resources.CloseQ, MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    CloseDB(db);

                }
            }
        }


        private void db_MouseUp(object sender, MouseEventArgs e)
        {
            DataBox db = (DataBox)sender;
            db.MouseMove -= new MouseEventHandler(db_MouseMove);
            db.MouseUp -= new MouseEventHandler(db_MouseUp);

        }


        private void db_MouseMove(object sender, MouseEventArgs e)
        {
            // The cursor position is read in graph client coordinates, not box coordinates,
            // because the box itself moves under the cursor.
            DataBox currentBox = (DataBox)sender;
            Point location = PointToClient(Cursor.Position);


            // The old area is invalidated before the box moves, so the graph repaints where the
            // box was.
            Invalidate(new Rectangle(currentBox.Location, currentBox.Size));

            int top;
            top = location.Y - currentBox.Height / 2;
            // The box follows the cursor vertically, centred on it, but only while the whole box
            // stays inside the control's height. Otherwise the box does not move at all,
            // horizontally included.
            if (top > 0 && top + currentBox.Height < Height)
            {
                currentBox.Location = new Point(currentBox.Location.X, location.Y - currentBox.Height / 2);


                // A left-side box flips to the right side when the cursor passes more than one box
                // width right of the box's left edge, and only if the box still fits within the
                // control's width. Its X moves right by its width so that its edge stays on the
                // data point.
                if (location.X - currentBox.Location.X > currentBox.Width && !currentBox.IsRight())
                {

                    if (currentBox.Location.X + currentBox.Width < Width)
                    {
                        currentBox.Location = new Point(currentBox.Location.X + currentBox.Width, currentBox.Location.Y);
                        currentBox.SwitchRight();

                    }
                }
                // A right-side box flips back to the left side when the cursor moves left of its
                // left edge, and only if the box stays inside the left edge of the control.
                if (location.X < currentBox.Location.X && currentBox.IsRight())
                {
                    if (currentBox.Location.X - currentBox.Width > 0)
                    {
                        currentBox.Location = new Point(currentBox.Location.X - currentBox.Width, currentBox.Location.Y);
                        currentBox.SwitchRight();
                    }
                }



                Invalidate();
            }
        }


        private void MyGraph_MouseLeave(Object sender, EventArgs e)
        {

            // The system cursor is hidden on enter and shown again here, so these two handlers
            // must stay paired.
            Cursor.Show();
            tipper1.Visible = false;
            // The graph is repainted only when the cursor leaves above the tipper.
            if (PointToClient(Cursor.Position).Y < tipper1.Location.Y)
            {
                Invalidate();
            }
            // Keys are handled only while the mouse is over the graph, to match the KeyDown
            // handler attached in MyGraph_MouseEnter.
            KeyDown -= new KeyEventHandler(MyGraph_KeyDown);
        }

        private void MyGraph_MouseEnter(Object sender, EventArgs e)
        {
            // Focus is taken so that the KeyDown handler attached below receives key presses.
            Focus(); //Place Unique graph control (MyGraph) in focus

            Cursor.Hide();
            KeyDown += new KeyEventHandler(MyGraph_KeyDown);
            tipper1.BringToFront();
            tipper1.Visible = true;
        }

        /// <summary>
        /// The value in non-harmonic mode is the X of point currFX in the first subset. In harmonic
        /// mode it is currHarm. New boxes and their annotation lines are anchored at this value.
        /// </summary>
        private double GetTipperX()
        {
            if (!harmMode)
            {
                return PeData.Xii[0, currFX];
            }
            return currHarm;
        }

        /// <summary>
        /// oldX is a graph X value. With the final flag set, the call fills x with the matching
        /// pixel column, and the y and grid values are ignored.
        /// </summary>
        private int NewXLocation(double oldX)
        {

            int y = 0, x = 0;

            double scale = 100;
            int grid = 0;
            PeFunction.ConvPixelToGraph(ref grid, ref x, ref y, ref oldX, ref scale, false, false, true);
            return x; //return new probe X point
        }

        /// <summary>
        /// xData must hold at least two values. The bar width is half the spacing of the first two
        /// X values: for example, 1.0 and 2.0 give 0.5. In harmonic mode that spacing is first
        /// multiplied by the ratio that HarmonicAxisHelper returns.
        /// </summary>
        private void SetPlotBarWidth(double[] xData)
        {
            var file = AppContext.File;
            double first = xData[0], last = xData[1];
            if (harmMode)
            {

                int num1 = Files.FileHelpers.HarmonicAxisHelper.GetRatio(file.GetNominalFrequency(),leftSide, rightSide, first, last, numHarmWave,wantInterharmonics, PeString.XAxisLabel == "Hz");
                
                PePlot.Option.BarWidth = (last - first) * num1 / 2;
            }
            else
            {
                PePlot.Option.BarWidth = (last - first) / 2;
            }
        }

        /// <summary>
        /// The changeXData
        /// </summary>
        /// <param name="xData">The xData<see cref="double[]"/></param>
        public void changeXData(double[] xData)
        {

            // The manual X range is padded by barOffset on both ends, so the end bars are not cut
            // off. With dcHarm set the range starts below zero rather than below minHarm. For
            // example, minHarm 1, maxHarm 50 and barOffset 0.5 give 0.5 to 50.5.
            if (!dcHarm)
            {
                PeGrid.Configure.ManualMinX = minHarm - barOffset;
                PeGrid.Configure.ManualMaxX = maxHarm + barOffset;

            }
            else
            {
                PeGrid.Configure.ManualMinX = -barOffset;
                PeGrid.Configure.ManualMaxX = maxHarm + barOffset;

            }

            // xData is handed to the chart object with a count of Points × Subsets values.
            Api.PEvsetW(PeSpecial.HObject, 3013, xData, PeData.Points * PeData.Subsets);
            SetPlotBarWidth(xData);
            // Fixed grid spacing is used only when the last X value is more than twice the point
            // count. Otherwise the manual tick-and-line setting is turned off and the chart
            // chooses the spacing.
            bool mainLineInBounds = xData.Last() > PeData.Points*2;
            PeGrid.Configure.ManualXAxisTicknLine = mainLineInBounds;
            if (mainLineInBounds)
            {
                // The bounds are exclusive. For example, a frequency of 50 gives grid lines every
                // 500 and ticks every 50, while exactly 55 falls through to the last branch and
                // uses Math.Round(55) for both.
                if (frequency > 45 && frequency < 55)
                {
                    PeGrid.Configure.ManualXAxisLine = 500;
                    PeGrid.Configure.ManualXAxisTick = 50;
                }
                else if (frequency > 55 && frequency < 65)
                {
                    PeGrid.Configure.ManualXAxisLine = 600;
                    PeGrid.Configure.ManualXAxisTick = 60;
                }
                else if (frequency > 350 && frequency < 450)
                {
                    PeGrid.Configure.ManualXAxisLine = 450;
                    PeGrid.Configure.ManualXAxisTick = 450;
                }
                else
                {
                    PeGrid.Configure.ManualXAxisLine = Math.Round(frequency);
                    PeGrid.Configure.ManualXAxisTick = Math.Round(frequency);
                }
            }
            ResetHarmXAxis();

        }





        /// <summary>
        /// channel is 1-based. The subset for that channel and its counterpart one block of
        /// channels later are shown, and all other subsets are hidden. For example, with channels =
        /// 3 and channel = 2, subsets 1 and 4 are shown.
        /// </summary>
        private void SetChannelToShow(int channel)
        {
            bool[] newWants = new bool[PeData.Subsets];
            for (int i = 0; i < PeData.Subsets; i++)
            {

                if (i == channel - 1 || i == channel - 1 + channels)
                {
                    PeData.SubsetsToShow[i] = (short)1;
                    newWants[i] = true;
                }
                else
                {
                    PeData.SubsetsToShow[i] = (short)0;
                    newWants[i] = false;
                }

            }
            gs.ShowOneChannel(channel - 1);
            DodbSubs();
            tipper1.SetLayout(leftSide, rightSide, newWants, channels, channelsR);
        }

        /// <summary>
        /// The SetChannelsToShow
        /// </summary>
        /// <param name="channelsToShow">The channelsToShow<see cref="int"/></param>
        public void SetChannelsToShow(int channelsToShow)
        {
            // Left channels use slots 0–3 and right channels use slots 4–7. The six subset flags
            // hold the left min/max kinds at 0–2 and the right kinds at 3–5.
            bool[] channelsShowing = new bool[8];

            bool[] subsets = new bool[6];
            for (int i = 0; i < 6; i++)
            {
                subsets[i] = false;
            }

            // channelsToShow is read as a bit mask with one bit per subset. Testing the remainder
            // against 2^(i+1) after the lower bits have been cleared tests bit i. For example, 5
            // shows subsets 0 and 2: 5 % 2 = 1 leaves 4, 4 % 4 = 0 hides subset 1, and 4 % 8 = 4
            // shows subset 2.
            for (int i = 0; i < PeData.Subsets; i++)
            {
                if (channelsToShow % Math.Pow(2, i + 1) != 0)
                {
                    PeData.SubsetsToShow[i] = (short)1;
                    channelsToShow -= (int)Math.Pow(2, i);
                }
                else
                {
                    PeData.SubsetsToShow[i] = (short)0;
                }
            }
            // Left-side subsets are grouped as minmax entries per channel. A channel counts as
            // shown if any of its entries is visible, and each visible entry kind is flagged in
            // subsets. At most four channels are checked on each side.
            for (int i = 0; i < channels && i < 4; i++)
            {
                channelsShowing[i] = false;
                for (int j = 0; j < minmax; j++)
                {
                    if (PeData.SubsetsToShow[i * minmax + j] > 0)
                    {
                        channelsShowing[i] = true;
                        subsets[j] = true;
                    }
                }
            }

            // Right-side subsets start after all left-side ones, grouped as minmaxR entries per
            // channel.
            int start = minmax * channels;
            for (int i = 0; i < channelsR && i < 4; i++)
            {
                channelsShowing[4 + i] = false;
                for (int j = 0; j < minmaxR; j++)
                {
                    if (PeData.SubsetsToShow[start + i * minmaxR + j] > 0)
                    {
                        channelsShowing[4 + i] = true;
                        subsets[3 + j] = true;
                    }
                }
            }

            gs.SetChannelsToShow(channelsShowing, subsets);
            DodbSubs();
        }

        public void SetWaveformStartRecord(int number)
        {
            WaveformStartRecord = number;
        }

        /// <summary>
        /// The setScaling
        /// </summary>
        /// <param name="type">The type<see cref="string"/></param>
        /// <param name="min">The min<see cref="double"/></param>
        /// <param name="max">The max<see cref="double"/></param>
        public void setScaling(string type, double min, double max)
        {
            // The keys are type followed by "max" or "min", the same form that CheckManualScale
            // writes.
            scaling[type + "max"] = max;
            scaling[type + "min"] = min;
        }

        /// <summary>
        /// The SetSurveyTime
        /// </summary>
        /// <param name="start">The start<see cref="DateTime"/></param>
        /// <param name="end">The end<see cref="DateTime"/></param>
        public void SetSurveyTime(DateTime start, DateTime end)
        {
           
            xaxis.SetSurveryTime(start, end);
           
        }

        /// <summary>
        /// The IsShowingOneChannel
        /// </summary>
        /// <returns>The <see cref="bool"/></returns>
        public bool IsShowingOneChannel()
        {

            int numChannels = 0;
            // The result is true when exactly one entry in gs.subsets is set. It is false when
            // none or several are set.
            for (int i = 0; i < gs.subsets.Length; i++)
            {
                numChannels += Convert.ToInt16(gs.subsets[i]);
            }
            return (numChannels == 1);
        }

        /// <summary>
        /// The SetSubsetColours
        /// </summary>
        /// <param name="fireEvent">The fireEvent<see cref="bool"/></param>
        public void SetSubsetColours(bool fireEvent)
        {



            // Demand colouring applies only when the subset count equals the channel count.
            if (PeData.Subsets == channels) //normal view
            {
                int shown = 0, channel = 0;
                for (int i = 0; i < PeData.Subsets; i++)
                {
                    shown += Convert.ToInt16(gs.subsets[i]);
                    if (gs.subsets[i])
                    {
                        channel = i;
                    }
                }
                if (shown == 1)
                {
                    // When fireEvent is set and demand view is already on, nothing is done. When
                    // fireEvent is set, listeners are told which channel is single. When it is not
                    // set, the colours and bar style are applied directly.
                    if (!demandOne || !fireEvent)
                    {
                        demandOne = true;


                        PePlot.SubsetForPointColors[0] = channel;
                        if (fireEvent)
                        {
                            OneChannelForDemand(this, new OneChannelArgs(channel));
                        }
                        else
                        {


                            int counter = 0, timeCounter = 0;

                            // Each demandTimes entry gives a run of consecutive points sharing one
                            // colour. For example, {3, 2} colours points 0–2 with demandColours[0]
                            // and points 3–4 with demandColours[1].
                            foreach (int i in demandTimes)
                            {
                                for (int j = 0; j < i; j++)
                                {
                                    PeColor.PointColors[channel, counter] = demandColours[timeCounter];
                                    counter++;
                                }
                                timeCounter++;


                            }

                            PePlot.Methods[channel] = SGraphPlottingMethods.Bar;
                            PePlot.Option.BarWidth = (double)integrationPeriod / 1440;
                            // Bars get a black border only when one bar is wide enough compared
                            // with the visible X range. For example, a width of 0.01 over a range
                            // of 2 gives 0.005, which is above the 0.002 threshold.
                            if ((PePlot.Option.BarWidth / (PeGrid.Configure.ManualMaxX - PeGrid.Configure.ManualMinX)) > .002)
                            {
                                PeColor.BarBorderColor = Color.Black;
                            }
                            else
                            {
                                PeColor.BarBorderColor = Color.Empty;
                            }

                        }
                    }

                }
                // Leaving single-channel view clears the point colours and turns bar subsets back
                // into lines. Listeners are notified only if some subset had been a bar and
                // fireEvent is set.
                if (shown != 1)
                {
                    demandOne = false;
                    PeColor.PointColors.Clear();
                    bool wasDemand = false;
                    for (int i = 0; i < channels * minmax; i++)
                    {
                        if (PePlot.Methods[i] == SGraphPlottingMethods.Bar)
                        {
                            wasDemand = true;
                            PePlot.Methods[i] = SGraphPlottingMethods.Line;
                        }
                    }
                    if (wasDemand & fireEvent)
                    {
                        OneChannelForDemand(this, new OneChannelArgs(3450));
                    }
                }


            }

        }

        /// <summary>
        /// The ShowDataBoxes
        /// </summary>
        public void ShowDataBoxes()
        {


            double start, end;
            // In zoom mode the zoom extents set the visible range. Otherwise the manual X range
            // does.
            if (PeGrid.Zoom.Mode)
            {
                start = PeGrid.Zoom.MinX;
                end = PeGrid.Zoom.MaxX;
            }
            else
            {
                start = PeGrid.Configure.ManualMinX;
                end = PeGrid.Configure.ManualMaxX;
            }
            Invalidate();
            foreach (DataBox db in dataBoxes)
            {
                // The bounds are inclusive. A box outside them is parked at X 60000, past the edge
                // of the control, rather than removed, so it comes back when its point is visible
                // again.
                if (db.GetX() <= end && db.GetX() >= start)
                {
                    db.Location = new Point(NewXLocation(db.GetX()), db.Location.Y);
                    if (!db.IsRight())
                    {
                        db.Location = new Point(db.Location.X - db.Width, db.Location.Y); //adjust for left side
                    }
                }
                else
                {
                    db.Location = new Point(60000, db.Location.Y); //Move offscreen
                }
            }
        }


        /// <summary>
        /// The SetPrecisionTable
        /// </summary>
        /// <param name="precision">The precision<see cref="PrecisionTable"/></param>
        public void SetPrecisionTable(PrecisionTable precision)
        {
            prec = precision;
        }

        public void SetInterval(double interval)
        {
            interval1 = interval;
        }
        public void SetFreqInterval(double freq)
        {
            frequency = freq;
        }

        /// <summary>
        /// The CheckManualScale
        /// </summary>
        public void CheckManualScale()
        {
            string name;

            // If the chart's manual Y range no longer matches the left axis object, the user has
            // changed the scale. The axis is switched to manual and the range is recorded in
            // scaling.
            if (PeGrid.Configure.ManualMinY != lAxis.AxisMin() || PeGrid.Configure.ManualMaxY != lAxis.AxisMax())
            {
                lAxis.SetToManual(leftSide);
                if (mode != TabType.WAVEFORM && mode != TabType.WAVEFORM)
                {
                    // The scaling key is the left side's text, followed by the mode text when the
                    // view is not a waveform, then "max" or "min".
                    name = leftSide.ToString() + mode.ToString();
                }
                else
                {
                    name = leftSide.ToString();
                }
                scaling[name + "max"] = PeGrid.Configure.ManualMaxY;
                scaling[name + "min"] = PeGrid.Configure.ManualMinY;
            }
            // The right axis is checked the same way, using the right-side Y range and rightSide
            // as the key.
            if (PeGrid.Configure.ManualMinRY != rAxis.AxisMin() || PeGrid.Configure.ManualMaxRY != rAxis.AxisMax())
            {
                rAxis.SetToManual(rightSide);
                if (mode != TabType.WAVEFORM && mode != TabType.WAVEFORM)
                {
                    name = rightSide.ToString() + mode.ToString();
                }
                else
                {
                    name = rightSide.ToString();
                }
                scaling[name + "max"] = PeGrid.Configure.ManualMaxRY;
                scaling[name + "min"] = PeGrid.Configure.ManualMinRY;
            }

        }

        /// <summary>
        /// The SetXAxisPrecision
        /// </summary>
        public void SetXAxisPrecision()
        {
            // More harmonics per wave means finer steps between values, so more decimals are
            // shown. At each step from 10 upward, the harmonic-number axis gets one more decimal
            // than the Hz axis: for example, numHarmWave 64 gives "|.00|" for harmonic number and
            // "|.0|" for Hz. Any other axis label leaves the format unchanged.
            if (PeString.XAxisLabel == "Harmonic Number")
            {
                if (numHarmWave < 10)
                {
                    PeGrid.Option.AxisFormatX = "||";
                }
                else if (numHarmWave < 100)
                {
                    PeGrid.Option.AxisFormatX = "|.00|";
                }
                else if (numHarmWave < 1000)
                {
                    PeGrid.Option.AxisFormatX = "|.000|";
                }
                else
                {
                    PeGrid.Option.AxisFormatX = "|.0000|";
                }
            }
            else if (PeString.XAxisLabel == "Hz")
            {
                if (numHarmWave < 10)
                {
                    PeGrid.Option.AxisFormatX = "||";
                }
                else if (numHarmWave < 100)
                {
                    PeGrid.Option.AxisFormatX = "|.0|";
                }
                else if (numHarmWave < 1000)
                {
                    PeGrid.Option.AxisFormatX = "|.00|";
                }
                else
                {
                    PeGrid.Option.AxisFormatX = "|.000|";
                }


            }
        }

        /// <summary>
        /// Lets code outside this class raise the Adjusted event without changing the chart.
        /// </summary>
        public void FireAdjusted()
        {
            OnAdjusted(EventArgs.Empty);
        }



        #endregion
    }
}
