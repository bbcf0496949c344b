/*
 * Sets the chart's axis scales and handles the dialogs that change them. ChangeXAxis turns the
 * xaxis selection into manual X limits that depend on the tab mode, stores them in
 * minTime/maxTime, reports them through an X-axis event, and then moves annotations and data boxes
 * to the new scale. ResetHarmXAxis spreads harmonic subset X values across the visible range and
 * sets frequency gridlines, while fixXAxis shifts X values back by an offset. A right click is
 * routed by where it lands: the top strip opens graph settings, the left and right margins open
 * the Y-axis dialogs, and the bottom band opens X-axis setting. SetFonts passes fonts to the chart
 * labels, the data boxes and the tooltip.
 */
using Gigasoft.ProEssentials.Enums;
using PowerView2.Framework;
using AppContext = PowerView2.Framework.AppContext;
using PQProFramework;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PowerView2
{
    public partial class MyGraph : Gigasoft.ProEssentials.Pesgo
    {
        private void ChangeXAxis()
        {
            lastModified = DateTime.Now;
            // MinAndMax is set first so that the ManualMinX/ManualMaxX values assigned below bound
            // the X axis.
            PeGrid.Configure.ManualScaleControlX = ManualScaleControl.MinAndMax;
            double trueStart = xaxis.GetOriginalStart();
            double trueEnd = xaxis.GetOriginalEnd();
            if(mode == TabType.CALCULATED_EVENTS)
            {
                // For example, with interval1 = 120 and an xaxis start of 300, the minimum becomes
                // 300/60 + Xii[0,0] = 5 + Xii[0,0]. The first X value of subset 0 serves as the
                // base for these limits.
                double secondsAdjust = interval1 < 60 ? 1.0 : 60.0;  // Get Minutes or Seconds
                PeGrid.Configure.ManualMinX = (xaxis.GetStart(mode > 0)/secondsAdjust)+PeData.Xii[0,0];
                PeGrid.Configure.ManualMaxX = (xaxis.GetEnd(mode > 0)/secondsAdjust)+PeData.Xii[0,0];
            }
            else if(mode == TabType.VOLTAGE_UO || mode == TabType.VOLTAGE_SPIKE || mode == TabType.CURRENT_INRUSH
                || mode == TabType.CW_VOLTAGE_UO || mode == TabType.CW_VOLTAGE_SPIKE || mode == TabType.CW_CURRENT_INRUSH)
            {
                // Voltage and current event tabs use the unscaled xaxis values, shifted by the
                // first X value of subset 0.
                PeGrid.Configure.ManualMinX = xaxis.GetStart(mode > 0)+PeData.Xii[0,0];
                PeGrid.Configure.ManualMaxX = xaxis.GetEnd(mode > 0)+PeData.Xii[0,0];
            }
            else if(demandOne)
            {
                // The minimum is lowered by twice demandBarOffset. For example, an offset of 0.5
                // starts the axis one unit before the xaxis start.
                PeGrid.Configure.ManualMinX = xaxis.GetStart(mode > 0)-(2*demandBarOffset);
                PeGrid.Configure.ManualMaxX = xaxis.GetEnd(mode > 0);
            }
            else
            {
                // IEC_61000 passes false to GetStart/GetEnd, even though its mode value is
                // positive.
                PeGrid.Configure.ManualMinX = xaxis.GetStart(mode > 0 && mode != TabType.IEC_61000);
                PeGrid.Configure.ManualMaxX = xaxis.GetEnd(mode > 0 && mode != TabType.IEC_61000);
            }
            // For non-continuous files in time modes, the maximum is clamped to the last X value
            // of subset 0, so the view does not extend past the loaded points.
            if(mode > 0 && !AppContext.File.IsContinuous() && PeGrid.Configure.ManualMaxX > PeData.Xii[0,PeData.Points-1])
            {
                PeGrid.Configure.ManualMaxX = PeData.Xii[0,PeData.Points-1];
            }
            // The limits actually applied, after the clamp above, are saved before
            // UpdateHarmonicCycleRange runs.
            minTime = PeGrid.Configure.ManualMinX;
            maxTime = PeGrid.Configure.ManualMaxX;

            UpdateHarmonicCycleRange();

            // There are three outcomes. Time modes with a subscriber raise XAxisScaleChanged. Time
            // modes without one raise xAxisChanged with empty args. Mode 0 and IEC_61000 report
            // the xaxis record count and start record.
            if(mode != 0 && mode != TabType.IEC_61000 && XAxisScaleChanged != null)
            {
                double min = PeGrid.Configure.ManualMinX;
                if(AppContext.File.IsContinuous())
                {
                    double i = AppContext.File.GetInterval();
                    int numRecord = AppContext.File.GetNumRecord();
                
                    continuousManual = true;
                    // The record count is capped by the records left after the start record. For
                    // example, asking for 500 records from record 9800 of a 10000-record file
                    // reports 200.
                    XAxisChangedArgs args = new XAxisChangedArgs(Math.Min(xaxis.GetNumRecord(), numRecord-xaxis.GetStartRecord()), 0);
                    XAxisScaleChanged(this, args);

                    // SetTime runs after subscribers have handled the event.
                    SetTime(startTime);
                }
                else
                {
                    continuousManual = false;
                    // Non-continuous files report a count of 1 and the new minimum X.
                    XAxisChangedArgs args = new XAxisChangedArgs(1,PeGrid.Configure.ManualMinX);
                    XAxisScaleChanged(this, args);
                    SetTime(startTime);
                }
            }
            else if(mode != 0 && mode != TabType.IEC_61000)
            {
                continuousManual = false;
                xAxisChanged(this, new XAxisChangedArgs());
            }
            else
            {
                continuousManual = false;
                xAxisChanged(this, new XAxisChangedArgs(xaxis.GetNumRecord(), xaxis.GetStartRecord()));
            }

            // While zoomed, the zoom window is moved to the same limits, so the view matches the
            // new scale.
            if(PeGrid.Zoom.Mode)
            {
                PeGrid.Zoom.MinX = PeGrid.Configure.ManualMinX;
                PeGrid.Zoom.MaxX = PeGrid.Configure.ManualMaxX;
            }

            // Change Annotations
            makeAnnotations();

            // Change DataBox
            foreach(DataBox db in dataBoxes)
            {
                // NewXLocation maps the box's stored X value to a pixel position. Boxes that are
                // not right-anchored are then shifted left by their width, so their right edge
                // sits on that point.
                db.Location = new Point(NewXLocation(db.GetX()),db.Location.Y);
				if(!db.IsRight())
				{
                	db.Location = new Point(db.Location.X - db.Width, db.Location.Y);
				}
                // A box that would spill past the chart's right edge is flipped and moved left by
                // its width. A left-anchored box that would go past 0 is flipped and moved right
                // by its width.
                if(db.IsRight() && db.Location.X + db.Width > this.Width)
                {
                    db.SwitchRight();
                    db.Location = new Point(db.Location.X - db.Width, db.Location.Y);
                }
                else if(!db.IsRight() && db.Location.X < 0)
                {
                    db.SwitchRight();
                    db.Location = new Point(db.Location.X + db.Width, db.Location.Y);
                }
            }
        }

        /// <summary>
        /// The X range comes from the zoom window when zoomed, otherwise from the manual limits.
        /// When only one side shows harmonics, the X values of the subsets in the other index range
        /// are respaced evenly across that range. When zoomed, the zoom Y window is reset to the
        /// manual Y limits of the axis not plotting harmonics, or of the left axis when neither
        /// side or both sides show harmonics.
        /// </summary>
        public void ResetHarmXAxis()
        {
            double trueStart = 0;
            double trueEnd = origMaxHarm;
            if(leftSide.Qualifier == QUALIFIER.HARMONICS && rightSide.Qualifier != QUALIFIER.HARMONICS)
            {
                if(PeGrid.Zoom.Mode)
                {
                    trueStart = PeGrid.Zoom.MinX;
                    trueEnd = PeGrid.Zoom.MaxX;
                    PeGrid.Zoom.MinRY = PeGrid.Configure.ManualMinRY;
                    PeGrid.Zoom.MaxRY = PeGrid.Configure.ManualMaxRY;
                }
                else
                {
                    trueStart = PeGrid.Configure.ManualMinX;
                    trueEnd = PeGrid.Configure.ManualMaxX;
                }
                // Convert.ToInt16 turns dcHarm into 1 or 0. For example, a range of 0..50 with 51
                // points and dcHarm true gives an increment of 50/50 = 1 per point.
                double increment = (trueEnd - trueStart)/(PeData.Points-Convert.ToInt16(dcHarm));
                // Subsets are indexed with the channels*minmax block first, followed by the
                // channelsR*minmaxR block, which is rewritten here.
                int start = channels*minmax;
                int end = start + channelsR*minmaxR;
                for(int i = start; i < end; i++)
                {
                    for(int j = 0; j < PeData.Points; j++)
                    {
                         PeData.Xii[i,j] = trueStart + (j*increment);
                    }
                }
            }
            else if(leftSide.Qualifier != QUALIFIER.HARMONICS && rightSide.Qualifier == QUALIFIER.HARMONICS)
            {
                if(PeGrid.Zoom.Mode)
                {
                    trueStart = PeGrid.Zoom.MinX;
                    trueEnd = PeGrid.Zoom.MaxX;
                    PeGrid.Zoom.MinY = PeGrid.Configure.ManualMinY;
                    PeGrid.Zoom.MaxY = PeGrid.Configure.ManualMaxY;
                }
                else
                {
                    // When not zoomed, this case trims barOffset from both ends of the manual
                    // range before spacing the points.
                    trueStart = PeGrid.Configure.ManualMinX+barOffset;
                    trueEnd = PeGrid.Configure.ManualMaxX-barOffset;
                }
                double increment = (trueEnd - trueStart)/(PeData.Points-Convert.ToInt16(dcHarm));
                // Only the first channels*minmax subsets are rewritten in this case.
                int end = channels*minmax;
                for(int i = 0; i < end; i++)
                {
                    for(int j = 0; j < PeData.Points; j++)
                    {
                         PeData.Xii[i,j] = trueStart + (j*increment);
                    }
                }
            }
            else
            {
                if(PeGrid.Zoom.Mode)
                {
                    trueStart = PeGrid.Zoom.MinX;
                    trueEnd = PeGrid.Zoom.MaxX;
                    PeGrid.Zoom.MinY = PeGrid.Configure.ManualMinY;
                    PeGrid.Zoom.MaxY = PeGrid.Configure.ManualMaxY;
                }
                else
                {
                    trueStart = PeGrid.Configure.ManualMinX;
                    trueEnd = PeGrid.Configure.ManualMaxX;
                }
            }
            // For a frequency axis, gridline spacing is about a twelfth of the range, rounded down
            // to a multiple of frequency. For example, a range of 3000 at frequency 50 gives div =
            // 250, so the spacing is 250.
            if(PeString.XAxisLabel == "Hz")
            {
                tipper1.SetRecordLabel(Properties.Resources.FRQ + ":");
                double div = (trueEnd - trueStart)/12;
                PeGrid.Configure.ManualXAxisLine = (int)Math.Round(div - (div % frequency));
                // If div is below frequency, the rounding above gives 0. The fallback divides
                // frequency by round(frequency/div). For example, a range of 300 gives div = 25,
                // so the spacing is 50/2 = 25.
                if(PeGrid.Configure.ManualXAxisLine == 0)
                {
                     PeGrid.Configure.ManualXAxisLine = (int)(Math.Round(frequency)/Math.Round(frequency/div));
                }
                // Spacing is kept at or above round(frequency)/numHarmWave, and ticks are placed
                // at the same spacing.
                if(PeGrid.Configure.ManualXAxisLine < Math.Round(frequency)/numHarmWave)
                {
                    PeGrid.Configure.ManualXAxisLine = (int)(Math.Round(frequency)/numHarmWave);
                }
                PeGrid.Configure.ManualXAxisTick = PeGrid.Configure.ManualXAxisLine;
            }
            else
                tipper1.SetRecordLabel(Properties.Resources.HarmNum);
            Invalidate();
        }

        public void fixXAxis(bool orig)
        {
            // The X range becomes 0 up to the number of seconds between the xaxis start and end
            // dates.
            PeGrid.Configure.ManualMinX = 0;
            PeGrid.Configure.ManualMaxX = (xaxis.GetEndDate() - xaxis.GetStartDate()).TotalSeconds;

            if(!continuousManual)
            {
                // Unless continuousManual was set by ChangeXAxis, offset is the sub-200 ms part of
                // startTime in seconds. For example, 450 ms gives 50/1000 = 0.05. Otherwise the
                // previous offset field is kept.
                offset = (startTime.Millisecond % 200)/1000.0;
            }

            // If that offset is zero, the first X value of subset 0 is used as the offset instead.
            if(offset == 0 && PeData.Xii[0,0] != 0)
            {
                offset = PeData.Xii[0,0];
            }

            // The offset is subtracted from every point of every subset when it is nonzero and
            // either the first X value is non-negative or orig is set.
            if(offset != 0 && (PeData.Xii[0,0] >= 0 | orig))
            {
                for(int subs = 0; subs < PeData.Subsets; subs++)
                {
                    for(int pt = 0; pt < PeData.Points; pt++)
                    {
                        PeData.Xii[subs,pt] -= offset;
                    }
                }
                Invalidate();
            }
        }

        public void UndoZoom()
        {
            // Zooming is enabled only around the UndoZoom call and set back to None afterwards, so
            // interactive zooming stays off.
            PeUserInterface.Allow.Zooming = AllowZooming.HorzAndVert;
            PeFunction.UndoZoom();
            PeUserInterface.Allow.Zooming = AllowZooming.None;
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// The scaling table is keyed by the side's string plus "min"/"max". For time tabs other
        /// than waveform, the mode value is appended to that side string. The dialog is seeded with
        /// the current manual limits, the stored limits and the unit precision. Nothing happens if
        /// prec is null, but OnAdjusted is raised in every case.
        /// </summary>
        private void SetYAxis(bool right)
        {
            bool change = false;
            if(prec != null)
            {
                if(right)
                {
                    if(rightSide.Quantity != QUANTITY.NONE)
                    {
                        string side;
                        if(mode != TabType.WAVEFORM && mode != 0 && mode != TabType.IEC_61000)
                        {
                            side = rightSide.ToString()+mode;
                        }
                        else
                        {
                            side = rightSide.ToString();
                        }
                        rAxis.SetMinMax(PeGrid.Configure.ManualMinRY,PeGrid.Configure.ManualMaxRY,(double)scaling[side+"min"],(double)scaling[side+"max"],prec.GetPrec(rightUnit),rightSide);

                        if(rAxis.ShowPopUpForm() == DialogResult.OK)
                        {
                            lastModified = DateTime.Now;
                            PeGrid.Configure.ManualScaleControlRY = ManualScaleControl.MinAndMax;
                            PeGrid.Configure.ManualMaxRY = rAxis.AxisMax();
                            PeGrid.Configure.ManualMinRY = rAxis.AxisMin();
                            // In auto mode the dialog's limits are applied to the chart but not
                            // stored in scaling.
                            if(!rAxis.Auto())
                            {
                                scaling[side+"max"] = PeGrid.Configure.ManualMaxRY;
                                scaling[side+"min"] = PeGrid.Configure.ManualMinRY;
                            }
                            UndoZoom();
                            if(rAxis.unitChange())
                            {
                                // The unit change is raised twice, with the second flag false and
                                // then true. The third flag is true for the right axis.
                                WantsUnitChange(this, new UnitChangeArgs(rAxis.GetNewUnit(), false, true));
                                WantsUnitChange(this, new UnitChangeArgs(rAxis.GetNewUnit(), true, true));
                            }
                            change = true;
                        }
                    }
                }
                else if(leftSide.Quantity != QUANTITY.NONE)
                {
                    string side;
                    if(mode != 0 && mode != TabType.WAVEFORM && mode != TabType.IEC_61000)
                    {
                        side = leftSide.ToString()+mode;
                    }
                    else
                    {
                        side = leftSide.ToString();
                    }

                    lAxis.SetMinMax(PeGrid.Configure.ManualMinY,PeGrid.Configure.ManualMaxY,(double)scaling[side+"min"],(double)scaling[side+"max"],prec.GetPrec(leftUnit),leftSide);

                    if(lAxis.ShowPopUpForm() == DialogResult.OK)
                    {
                        lastModified = DateTime.Now;
                        PeGrid.Configure.ManualScaleControlY = ManualScaleControl.MinAndMax;
                        PeGrid.Configure.ManualMaxY = lAxis.AxisMax();
                        PeGrid.Configure.ManualMinY = lAxis.AxisMin();
                        if(!lAxis.Auto())
                        {
                            scaling[side+"max"] = PeGrid.Configure.ManualMaxY;
                            scaling[side+"min"] = PeGrid.Configure.ManualMinY;
                        }
                        // Only mode 0 and IEC_61000 raise yLAxisChanged for the left axis.
                        if(mode == 0 || mode == TabType.IEC_61000)
                        {
                            yLAxisChanged(this,EventArgs.Empty);
                        }
                        UndoZoom();
                        if(lAxis.unitChange())
                        {
                            WantsUnitChange(this, new UnitChangeArgs(lAxis.GetNewUnit(), false, false));
                            WantsUnitChange(this, new UnitChangeArgs(lAxis.GetNewUnit(), true, false));
                        }
                        change = true;
                    }
                }
                if(change)
                {
                    // After any accepted change, the image is reinitialized and refreshed,
                    // out-of-view text bubbles are hidden through the parent, and the chart is
                    // refreshed again.
                    PeFunction.ReinitializeResetImage();
                    Refresh();
                    m_Parent.HideTextBubblesIfOutofSight();
                    Refresh();
                }
            }
            OnAdjusted(EventArgs.Empty);
        }

        private void pesgo1_MouseDown(object sender, MouseEventArgs e)
        {
            // Only right clicks are handled. Because the checks run in order, a click in the top
            // 37 pixels opens settings even when it is also in a side margin.
            int distFromRight = this.Width - e.X;
            int distFromBottom = this.Height - e.Y;
            if(e.Button == MouseButtons.Right)
            {
                if(distFromBottom > this.Height-37)
                {
                    int pivot = AppContext.File.GetRefFrequency();
                    gs.setGraphType(leftSide, rightSide, channels, minmax, channelsR, minmaxR, leftSide.ToString(), rightSide.ToString(), AppContext.File.GetFileType(), (int)numWave, samplesPerCycle, pivot, AppContext.File.IsContinuous(), AppContext.File.HasWaveData(), AppContext.File.IECStorage.Get_IEC_FlagSettings());
                    // In time modes, a side showing harmonics is switched to a bar graph. The
                    // first argument is true for the right side.
                    if(mode > 0 && leftSide.Qualifier == QUALIFIER.HARMONICS)
                    {
                        gs.BarGraph(false, true);
                    }
                    if(mode > 0 && rightSide.Qualifier == QUALIFIER.HARMONICS)
                    {
                        gs.BarGraph(true, true);
                    }
                    ChangeGraphSettings();
                }
                else if(distFromRight > this.Width - 55)
                {
                    // Clicks in the left 55 pixels edit the left axis, and clicks in the right 50
                    // pixels edit the right axis.
                    SetYAxis(false);
                }
                else if(distFromRight < 50)
                {
                    SetYAxis(true);
                }
                else if(distFromBottom < 59)
                {
                    // Clicks in the bottom 59 pixels edit the X axis. Anywhere else the click is
                    // passed to OnGraphClick.
                    SetXAxis();
                }
                else
                {
                    OnGraphClick(e);
                }
            }
        }

        /// <summary>
        /// Public entry point to the same settings dialog used by the top-strip right click.
        /// </summary>
        public void UserWantsChangeSettings()
        {
            ChangeGraphSettings();
        }

        private void ChangeGraphSettings()
        {
            // Accepting the dialog clears demandOne both here and on the parent before the
            // settings and data-box subsets are rebuilt.
            if(gs.ShowPopUpForm() == DialogResult.OK)
            {
                demandOne = false;
                m_Parent.demandOne = false;
                ResetSettings();
                DodbSubs();
            }
        }

        public void SetFonts(Font dbFont, Font graphFont, Color dbColor, Color graphColor)
        {
            // A null dbFont leaves every font unchanged. Only the family and style of graphFont
            // are copied to the chart labels.
            if(dbFont != null)
            {
                gs.SetFonts(graphFont, dbFont);
                dataBoxFontColor = dbColor;
                dataBoxFont = dbFont;

                PeFont.Label.Font = graphFont.FontFamily.Name;
                PeFont.Label.Bold = graphFont.Bold;
                PeFont.Label.Italic = graphFont.Italic;
                PeFont.Label.Underline = graphFont.Underline;
                PeColor.Text = graphColor;

                foreach(DataBox db in dataBoxes)
                {
                    db.ChangeFont(dbFont, dbColor);
                    // Each box's layout is recomputed after its font changes, and the boxes are
                    // repositioned after the chart is refreshed.
                    db.SetLayout(leftSide, rightSide, gs.subsets, channels, channelsR);
                    db.Invalidate();
                }
                tipper1.ChangeFont(dbFont, dbColor);
                tipper1.Invalidate();

                Refresh();
                MoveDataBoxes();
            }
        }
    }
}
