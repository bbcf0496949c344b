/*
 * Part of the MyGraph chart control, built on the ProEssentials Pesgo scientific graph. The
 * constructor configures the chart, picks an x-axis settings form from the parent tab's type,
 * creates the floating data box tipper1 and hooks up mouse, zoom, grid-number and delta-time
 * handlers. The keyboard and mouse-move handlers move tipper1 along the plotted points. They track
 * the point index in currFX and, in harmonic mode, the harmonic position in currHarm, then refresh
 * the box through SetDataBoxValues. OnPaint draws a vertical marker at the box's edge. The
 * movedByArrow flag lets an arrow-key move skip the next mouse-driven snap in Tipperman.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Gigasoft.ProEssentials;
using Gigasoft.ProEssentials.Enums;
using System.Media;
using PowerView2.Forms;
using PowerView2.Files.FileHelpers;
using System.Collections;
using PowerView2.Framework;
using AppContext = PowerView2.Framework.AppContext;
using PowerView2.Addons;
using PowerView2.Interfaces;
using PowerView2.Organizers;

namespace PowerView2
{
    public partial class MyGraph:Pesgo
    {
        public bool UseChannelSelections = true;

        /// <summary>
        /// Needs a non-null parent, because its GetTabType result chooses both the x-axis form and
        /// the GraphSettings used by this graph.
        /// </summary>
        public MyGraph(MyTab parent)
        {
            m_Parent = parent;

            // Works with the empty OnPaintBackground override below to reduce flicker when the
            // data box and marker line are redrawn.
            DoubleBuffered = true;

            //Init per-file fields
            numRecordsInFile = 0;

            //set the graph defaults
            barOffset = 0.5f;

            showingDataBox = false;

            continuousManual = false;

            tipperLoc = 0;

            movedByArrow = false;

            // X values come from PeData.Xii, which the cursor code reads as Xii[subset,
            // pointIndex].
            PeData.UsingXDataii = true;

            PePlot.DataShadows = DataShadows.None;

            PePlot.Method = SGraphPlottingMethod.Line;

            PeFont.FontSize = Gigasoft.ProEssentials.Enums.FontSize.Large;

            PeConfigure.PrepareImages = true;
            PeUserInterface.Dialog.Page1 = false;
            PeUserInterface.Dialog.Page2 = false;
            PeUserInterface.Dialog.PlotCustomization = false;
            PeUserInterface.Dialog.Style = false;
            PeUserInterface.Dialog.Font = false;
            PeUserInterface.Dialog.Subsets = false;
            PeUserInterface.Dialog.Color = false;
            PeUserInterface.Dialog.Axis = false;
            PeUserInterface.Menu.Show = false;
            PeUserInterface.Allow.UserInterface = AllowUserInterface.No;
            PePlot.Option.AdjoinBars = true;

            PeString.XAxisLabel = "";
            PeColor.GraphBackground = Color.LightGray;

            PeString.SubTitle = "";
            PeString.TextShadows = TextShadows.None;

            PeLegend.SubsetsToLegend[0] = -1;
            PeLegend.Show = true;

            PeGrid.Configure.ManualScaleControlX = ManualScaleControl.Minimum_and_Maximum;
            PeUserInterface.Allow.Zooming = AllowZooming.HorizontalAndVertical;
            PeUserInterface.Allow.ZoomStyle = ZoomStyle.XY;
            // -999 marks a missing sample on both axes; with NullDataGaps set further down, such
            // points leave a gap in the line instead of dropping to -999.
            PeData.NullDataValue = -999;
            PeData.NullDataValueX = -999;
            PeData.AutoScaleData = false;

            //force adjust x grid
            this.PeGridNumber += new Pesgo.GridNumberEventHandler(MyGraph_PeGridNumber);

            lAxis = new YAxisSettings();
            rAxis = new YAxisSettings();

            // The six event tab types share EventXAxisForm, while waveform and calculated-events
            // tabs get their own forms and every other tab type gets RegularXAxisForm.
            switch (parent.GetTabType())
            {
                case TabType.WAVEFORM:
                    xaxis = new WaveformXAxisForm();
                    break;

                case TabType.CURRENT_INRUSH:
                case TabType.VOLTAGE_SPIKE:
                case TabType.VOLTAGE_UO:
                case TabType.CW_CURRENT_INRUSH:
                case TabType.CW_VOLTAGE_SPIKE:
                case TabType.CW_VOLTAGE_UO:
                    xaxis = new EventXAxisForm();
                    break;

                case TabType.CALCULATED_EVENTS:
                    xaxis = new CalculatedEventsXAxisForm();
                    break;

                default:
                    xaxis = new RegularXAxisForm();
                    break;
            }

            // The subset palette is the same four colors repeated, so subset 4 gets the same color
            // as subset 0.
            gs = new GraphSettings(parent.GetTabType(), new Color[]{Color.Red, Color.Yellow, Color.Blue, Color.Green, Color.Red, Color.Yellow, Color.Blue, Color.Green}, PeColor.GraphBackground, PeColor.GraphForeground);

            MouseDown += new MouseEventHandler(pesgo1_MouseDown);

            PeAnnotation.Show = true;
            PeAnnotation.InFront = true;
            PeAnnotation.Graph.Show = true;
            PeAnnotation.Graph.TextSize = 100;

            channels = 0;
            channelsR = 0;
            minmax = 0;
            minmaxR = 0;

            //setup the databoxes
            tipper1 = new DataBox(0.0, true, dataBoxFont);
            tipper1.Location = new Point(10, 10);
            Controls.Add(tipper1);
            tipper1.Visible = false;
            // 10 is only the initial capacity of the list.
            dataBoxes = new List<DataBox>(10);

            PeData.SpeedBoost = 10;

            PePlot.Option.NullDataGaps = true;

            // A fixed-width hidden label added as a child control of the graph.
            this.timeStamp = new Label();

            this.timeStamp.Width = 223;
            
            PeData.DateTimeMilliSeconds = true;
            this.Controls.Add(this.timeStamp);
            this.timeStamp.Visible = false;

            this.leftSide = new QuantityUUID(QUANTITY.NONE);
            this.rightSide = new QuantityUUID(QUANTITY.NONE);

            //set up zoom in activity
            this.PeZoomIn += new Pesgo.ZoomInEventHandler(MyGraph_PeZoomIn);
            this.PeZoomOut += new Pesgo.ZoomOutEventHandler(MyGraph_PeZoomOut);

            scaling = new Hashtable();

            PeUserInterface.Cursor.HourGlassThreshold = 10000;

            PeUserInterface.HotSpot.GraphAnnotation = AnnotationHotSpot.SingleDrag;
            PeConfigure.RenderEngine = RenderEngine.Win32;
            PeConfigure.AntiAliasGraphics = true;
            PeConfigure.CacheBmp = true;

            PeData.SequentialDataX = SequentialData.AutoDetect;
            PeData.SequentialDataY = SequentialData.SequentialFast;

            PeGrid.Option.DayLabelType = DayLabelType.DayMonthAndYear;

            PeCustomGridNumber += new Pesgo.CustomGridNumberEventHandler(MyGraph_PeCustomGridNumber);
            MouseMove += new MouseEventHandler(Mouse_Move);
            MouseLeave += new EventHandler(Mouse_Leave);
            tooler = new ToolTip();
            showHint = true;

            ResetMinMaxTimes();

            // Harmonic-mode cursor limits: currHarm is kept between minHarm (or 0 when dcHarm) and
            // maxHarm by the key and mouse handlers.
            startHarmWave = -1;
            numHarmWave = 1;
            minHarm = 0;
            maxHarm = 999;
            wantInterharmonics = false;
            PeGrid.Configure.AutoMinMaxPadding = 0;

            this.VisibleChanged += new EventHandler(MyGraph_VisibleChanged);
            SizeChanged += new EventHandler(MyGraph_SizeChanged);
            dcHarm = true;

            origMinHarm = 0;

            // Fills 65535 graph-annotation text slots with empty strings before any annotation is
            // placed.
            for (int i = 0; i < 65535; i++)
                PeAnnotation.Graph.Text[i] = string.Empty;
            PeAnnotation.Line.XAxisType[0] = LineAnnotationType.Absolute;

            // Both the Complete and the Drop event of the delta-time organizer end up raising
            // DeltaTimePasted.
            MainDeltaTimeOrganizer = new DeltaTimeOrganizer(this, 1000, DeltaTimeAnnotationStart);
            MainDeltaTimeOrganizer.Complete += MainDeltaTimeOrganizer_Complete;
            MainDeltaTimeOrganizer.Drop += MainDeltaTimeOrganizer_Drop;

            Calculator = new GraphCalculator(this);
        }

        private void MainDeltaTimeOrganizer_Complete(object sender, EventArgs e)
        {
            // DeltaTimePasted is invoked without a null check, so a handler must be subscribed
            // before the organizer raises Complete or Drop.
            DeltaTimePasted.Invoke(this, EventArgs.Empty);
        }

        void MainDeltaTimeOrganizer_Drop(object sender, EventArgs e)
        {
            DeltaTimePasted.Invoke(this, EventArgs.Empty);
        }

        protected virtual void OnAdjusted(EventArgs e)
        {
            // Unlike the delta-time handlers, this raiser does nothing when no handler is
            // attached.
            if (Adjusted != null)
            {
                Adjusted(this, e);
            }
        }

        public int GetIntegrationPeriod()
        {
            return this.integrationPeriod;
        }

        private void MyGraph_MouseMove(object sender, MouseEventArgs e)
        {
            // Repeated move events at the same pixel are ignored, so the snap and full Refresh run
            // once per new position.
            if (e.Location != MouseLocationForTipperman)
            {
                MouseLocationForTipperman = e.Location; // remembering, disables extra calls

                Tipperman();
                Refresh();
            }
        }

        private void MyGraph_KeyDown(object sender, KeyEventArgs e)
        {
            // Left/Right step the data box one point at a time in time/frequency mode, or one
            // harmonic spacing at a time in harmonic mode.
            if(e.KeyCode == Keys.Left || e.KeyCode == Keys.Right)//If right or left arrow keys are pressed, move the tipper forwards/backwards
            {
                movedByArrow = true;
                int subset = 0;
                // When the right axis shows harmonics, x positions are read from the last subset
                // instead of subset 0.
                if((rightSide.Qualifier == QUALIFIER.HARMONICS))
                {
                    subset = PeData.Subsets - 1;
                }
                if(!harmMode)
                {
                        if(e.KeyCode == Keys.Right)
                        {
                            // A step right is allowed only if a next point exists.
                            if(currFX < this.PeData.Points - 1)
                            {
                                double maxAxis;
                                if(this.PeGrid.Zoom.Mode == true)
                                    maxAxis = this.PeGrid.Zoom.MaxX;
                                else
                                    maxAxis = this.PeGrid.Configure.ManualMaxX;
                                // The next point's x must also lie inside the visible range (the
                                // zoom maximum when zoomed, otherwise the manual maximum). Both
                                // values are rounded to 9 decimals so tiny floating-point
                                // differences do not block the last visible point.
                                if(System.Math.Round(this.PeData.Xii[subset, currFX + 1], 9) <= (System.Math.Round(maxAxis, 9)))
                                {
                                    currFX++;
                                    // In demand mode the x is shifted by demandBarOffset so the
                                    // box lines up with the bar rather than its left edge.
                                    if (!this.demandOne)
                                        this.tipper1.Location = new Point(this.NewXLocation(this.PeData.Xii[subset, this.currFX]) + tipperLoc, this.PointToClient(new Point(0, Cursor.Position.Y + 20)).Y);
                                    else
                                        this.tipper1.Location = new Point(this.NewXLocation(this.PeData.Xii[subset, this.currFX] + demandBarOffset) + tipperLoc, this.PointToClient(new Point(0, Cursor.Position.Y + 20)).Y);
                                    SetDataBoxValues(this.tipper1, this.currFX);
                                }
                            }
                        }
                        else
                        {
                            if(currFX > 0)
                            {
                                double minAxis;
                                if(this.PeGrid.Zoom.Mode == true)
                                    minAxis = this.PeGrid.Zoom.MinX;
                                else
                                    minAxis = this.PeGrid.Configure.ManualMinX;
                                // Mirror of the right-step check, using the zoom or manual
                                // minimum.
                                if(System.Math.Round(this.PeData.Xii[subset, currFX - 1], 9) >= (System.Math.Round(minAxis, 9)))
                                {
                                    currFX--;
                                    if (!this.demandOne)
                                        this.tipper1.Location = new Point(this.NewXLocation(this.PeData.Xii[subset, this.currFX]) + tipperLoc, this.PointToClient(new Point(0, Cursor.Position.Y + 20)).Y);
                                    else
                                        this.tipper1.Location = new Point(this.NewXLocation(this.PeData.Xii[subset, this.currFX] + demandBarOffset) + tipperLoc, this.PointToClient(new Point(0, Cursor.Position.Y + 20)).Y);
                                    SetDataBoxValues(this.tipper1, this.currFX);
                                }
                            }
                        }

                }
                else
                {
                    FileBase file = AppContext.File;
                    // Picks the x row used to measure point spacing: subset 0 when the left axis
                    // is harmonic, otherwise the subset at index channels.
                    int ind = (leftSide.Qualifier == QUALIFIER.HARMONICS) ? 0 : channels;
                    // ratio is the number of data points per harmonic step, so a step moves
                    // currHarm by space and currFX by ratio together.
                    int ratio = HarmonicAxisHelper.GetRatio(file.GetNominalFrequency(), leftSide, rightSide, this.PeData.Xii[ind, 0], this.PeData.Xii[ind, 1], this.numHarmWave, this.wantInterharmonics, this.PeString.XAxisLabel == "Hz");//ratio between waveform and the other axis

                    // space is the harmonic step in axis units. For example, with interharmonics
                    // and numHarmWave 10 it is 0.1; on a Hz axis it is multiplied by the rounded
                    // frequency, so a 60 Hz system gives a step of 60 without interharmonics.
                    int num = (this.wantInterharmonics) ? this.numHarmWave : 1;
                    double space = ((double)1 / num);
                    if(this.PeString.XAxisLabel == "Hz")
                        space *= System.Math.Round(this.frequency);
                    double minAxis = this.minHarm;
                    // With dcHarm set and minHarm exactly one step, the left limit drops to 0 so
                    // the DC component can be reached.
                    if(this.dcHarm && space == this.minHarm)
                        minAxis = 0;
                    if(e.KeyCode == Keys.Right)
                    {
                        if(this.currHarm < this.maxHarm)
                        {
                            double maxAxis;
                            if(this.PeGrid.Zoom.Mode == true)
                                maxAxis = this.PeGrid.Zoom.MaxX;
                            else
                                maxAxis = this.maxHarm;
                            // When zoomed, the zoom maximum overrides maxHarm as the right limit.
                            if(this.currHarm + space <= maxAxis)
                            {
                                this.currHarm += space;
                                this.currFX += ratio;
                                this.tipper1.Location = new Point(this.NewXLocation(this.PeData.Xii[subset, this.currFX]) + tipperLoc, this.PointToClient(new Point(0, Cursor.Position.Y + 20)).Y);
                                SetDataBoxValues(this.tipper1, this.currFX);
                            }
                        }
                    }
                    else
                    {
                        if(this.currHarm > minAxis)
                        {
                            double minAxis2;
                            if(this.PeGrid.Zoom.Mode == true)
                                minAxis2 = this.PeGrid.Zoom.MinX;
                            else
                                minAxis2 = minAxis;
                            // When zoomed, the zoom minimum replaces the harmonic minimum as the
                            // left limit.
                            if(this.currHarm - space >= minAxis2)
                            {
                                this.currHarm -= space;
                                this.currFX -= ratio;
                                this.tipper1.Location = new Point(this.NewXLocation(this.PeData.Xii[subset, this.currFX]) + tipperLoc, this.PointToClient(new Point(0, Cursor.Position.Y + 20)).Y);
                                SetDataBoxValues(this.tipper1, this.currFX);
                                this.tipper1.Invalidate();
                            }
                        }
                    }

                }
                //Hide mouse pointer and move the tipper along 
                Point pt = this.tipper1.Location;
                pt = this.PointToScreen(new Point(pt.X - tipperLoc, 0));
                Cursor.Position = new Point(pt.X, Cursor.Position.Y);
            }
            else if(e.KeyCode == Keys.Up)//If up or down keys are pressed, move the tipper
            {
                movedByArrow = true;
                // Up and Down only shift the box 4 pixels vertically; currFX and the displayed
                // values are unchanged.
                this.tipper1.Location = new Point(this.tipper1.Location.X, this.tipper1.Location.Y - 4);
            }
            else if (e.KeyCode == Keys.Down)
            {
                movedByArrow = true;
                this.tipper1.Location = new Point(this.tipper1.Location.X, this.tipper1.Location.Y + 4);
            }
            else if(e.KeyCode == Keys.Enter)//If Return key is pressed, simulate mouse click at current location
            {
                // Enter builds a single left-button click at coordinates (0, 0) and passes it
                // straight to MyGraph_MouseDown.
                MouseEventArgs me = new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0);
                MyGraph_MouseDown(this, me);
            }
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            // The chart is painted by the base control first; the marker line below is drawn over
            // it.
            base.OnPaint(pe);

            // Create the offscreen graphics context
            if(backBuffer == null)
                backBuffer = new Bitmap(ClientSize.Width, ClientSize.Height);

            // Create a graphics object that we can use to draw in the offscreen bitmap
            Graphics g = Graphics.FromImage(backBuffer);

            // Draw the contents of the bitmap to the screen!
            pe.Graphics.DrawImageUnscaled(backBuffer, new Point(0, 0));

            // The marker runs from y 34 to 40 pixels above the bottom. It sits at the box's left
            // edge when IsRight reports the box on the right, otherwise at its right edge, so the
            // line marks the selected point rather than the middle of the box.
            if(this.showingDataBox && this.tipper1.Visible)
            {
                if(tipper1.IsRight())
                {
                    pe.Graphics.DrawLine(new Pen(Color.Black), new Point(this.tipper1.Location.X, 34), new Point(this.tipper1.Location.X, this.Height - 40));
                }
                else
                {
                    pe.Graphics.DrawLine(new Pen(Color.Black), new Point(this.tipper1.Location.X + this.tipper1.Width, 34), new Point(this.tipper1.Location.X + this.tipper1.Width, this.Height - 40));
                }
            }

            g.Dispose();
        }

        /// <summary>
        /// Leaving this empty skips the background erase; the base OnPaint covers the whole client
        /// area.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs pe)
        {
            // Overriden to make the flickering stop
        }

        /// <summary>
        /// Raises GraphClick only when a handler is attached.
        /// </summary>
        protected void OnGraphClick(MouseEventArgs e)
        {
            if (GraphClick != null)
            {
                GraphClick(this, e);
            }
        }

        private void Tipperman()
        {
            // Skipped once right after an arrow-key move, because that move already placed the box
            // and the pointer.
            if(!movedByArrow)
            {
                System.Drawing.Point currPos = PeUserInterface.Cursor.LastMouseMove;
                int center = 0;
                int tempX = currPos.X;
                int tempY = currPos.Y;
                double calcTime = 0;
                double calcLeftNumber = 0;
                // Converts the last mouse pixel into graph coordinates; calcTime receives the x
                // value in axis units.
                PeFunction.ConvPixelToGraph(ref center, ref tempX, ref tempY, ref calcTime, ref calcLeftNumber, false, false, false);
                if (harmMode == false)//in freq/time mode
                {
                    int maxFX;
                    // Searches subset 0's x values over all points for the closest match, and the
                    // result is then used as a point index.
                    calcTime = BinarySearch.SearchReturnClosestMatch<TwoDimensionalDoubleArray, double>(PeData.Xii, 0, PeData.Points - 1, calcTime, delegate(TwoDimensionalDoubleArray c, int index) { return c[0, index]; });
                    maxFX = PowerView2.Framework.AppContext.File.GetMaxSampleForRecordNum(m_Parent.GetCurrentRecordNumber());
                    // On waveform tabs the index is capped at the last sample of the current
                    // record.
                    if (mode == TabType.WAVEFORM && calcTime > maxFX)
                    {
                        calcTime = maxFX;
                    }
                    // If the pointer is still over the same point, only the box's vertical
                    // position follows the pointer and the values are not recomputed.
                    if (currFX == (int)System.Math.Round(calcTime))
                    {
                        this.tipper1.Location = new Point(this.tipper1.Location.X, this.PointToClient(new Point(0, Cursor.Position.Y + 20)).Y);
                    }
                    else
                    {
                        currFX = (int)System.Math.Round(calcTime);
                        if (!this.demandOne)
                            this.tipper1.Location = new Point(this.NewXLocation(this.PeData.Xii[0, this.currFX]) + tipperLoc, this.PointToClient(new Point(0, Cursor.Position.Y + 20)).Y);
                        else
                            this.tipper1.Location = new Point(this.NewXLocation(this.PeData.Xii[0, this.currFX] + demandBarOffset) + tipperLoc, this.PointToClient(new Point(0, Cursor.Position.Y + 20)).Y);
                        SetDataBoxValues(this.tipper1, this.currFX);
                    }
                }
                else//in harm mode
                {
                    FileBase file = PowerView2.Framework.AppContext.File;
                    int ind = (leftSide.Qualifier == QUALIFIER.HARMONICS) ? 0 : channels;
                    int ratio = HarmonicAxisHelper.GetRatio(file.GetNominalFrequency(), leftSide, rightSide, this.PeData.Xii[ind, 0], this.PeData.Xii[ind, 1], this.numHarmWave, this.wantInterharmonics, this.PeString.XAxisLabel == "Hz");
                    int subset = 0;
                    if (rightSide.Qualifier == QUALIFIER.HARMONICS && mode != TabType.WAVEFORM)
                    {
                        subset = PeData.Subsets - 1;
                    }
                    
                    // Snaps the pointer's x to a harmonic step. For example, with space 1 and
                    // ratio 4, x 2.3 has remainder 0.3, above 0.25, so it rounds up to 3; x 2.2
                    // rounds down to 2. Harmonic 3 then maps to currFX = 3 / 1 * 4 = 12.
                    calcTime = Math.Round(calcTime, 3);
                    int num = (this.wantInterharmonics) ? this.numHarmWave : 1;
                    double space = ((double)1 / num);
                    if (this.PeString.XAxisLabel == "Hz")
                        space *= System.Math.Round(this.frequency);
                    double rem = calcTime % space;
                    double newCCi;
                    if (rem > space / ratio)
                        newCCi = calcTime + (space - rem);
                    else
                        newCCi = calcTime - rem;
                    // The snapped value is clamped to [minHarm, maxHarm], or to [0, maxHarm] when
                    // dcHarm is set.
                    double minAxis2 = minHarm;
                    if (this.dcHarm)
                        minAxis2 = 0;
                    if (newCCi < minAxis2)
                        newCCi = minAxis2;
                    if (newCCi > maxHarm)
                        newCCi = maxHarm;
                    if (newCCi != this.currHarm)
                    {
                        this.currHarm = newCCi;
                        this.currFX = (int)System.Math.Round(newCCi / space * ratio);
                        this.tipper1.Location = new Point(this.NewXLocation(this.PeData.Xii[subset, this.currFX]) + tipperLoc, this.PointToClient(new Point(0, Cursor.Position.Y + 20)).Y);
                        SetDataBoxValues(this.tipper1, this.currFX);
                    }
                    else if (this.currHarm == 0 && newCCi == 0)
                    {
                        this.tipper1.Location = new Point(this.NewXLocation(this.PeData.Xii[subset, 0]) + tipperLoc, this.PointToClient(new Point(0, Cursor.Position.Y + 20)).Y);
                        SetDataBoxValues(this.tipper1, this.currFX);
                    }
                    else
                    {
                        // Same harmonic as before, so only the box's vertical position follows the
                        // pointer.
                        this.tipper1.Location = new Point(this.tipper1.Location.X, this.PointToClient(new Point(0, Cursor.Position.Y + 20)).Y);
                    }
                }
            }
            // Cleared on every call, so an arrow-key move suppresses exactly one mouse-driven
            // update.
            this.movedByArrow = false;
        }

    }
}
