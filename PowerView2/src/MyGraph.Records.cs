/*
 * Fills a chart's floating data boxes with the values and timestamp under a chosen point, and
 * keeps those boxes, the timestamp label and the hover hints placed as the control is resized,
 * shown or hovered. It also runs the X-axis and Y-axis dialogs and converts between the plotted X
 * values and the time spans the axis form expects. The current tab type in mode, plus harmMode and
 * demandOne, picks the branch almost everywhere. A single point index (fX) drives
 * SetDataBoxValues: the Y value of every subset at that index is gathered, a RecordTime is built
 * for the active tab type, and the matching DataBox.SetValues overload is called. SetXAxisForm
 * must run before the axis dialog is shown so the form starts from the span currently on the
 * chart.
 */
using PowerView2.Files.FileHelpers;
using PowerView2.Forms;
using PowerView2.Framework;
using AppContext = PowerView2.Framework.AppContext;
using PowerView2.Interfaces;
using PowerView2.Properties;
using PQProFramework.Extensions;
using PQProFramework.Helpers;
using System;
using System.Drawing;
using System.Timers;
using System.Windows.Forms;
using System.Threading;
using System.Linq;
using PowerView2.EventRecords;

namespace PowerView2
{
    public partial class MyGraph : Gigasoft.ProEssentials.Pesgo
    {
        /// <summary>
        /// Sets the text to display inside DataBox using the supplied subset x co-ordinate
        /// </summary>
        /// <param name="box"></param>
        /// <param name="fX"></param>
        private void SetDataBoxValues(DataBox box, int fX)
        {
            // Subset labels are pushed to tipper1 on every call, whichever box is being filled.
            tipper1.SetSubsetLabels(dbSubs.ToArray());
            // With more than one point, fX selects a column. A chart with a single point always
            // reads column 0 in the else branch further down.
            if (PeData.Points > 1)
            {
                // An fX outside this range leaves the box text as it was, but the edge check and
                // repositioning at the end still run.
                if (fX >= 0 && fX <= PeData.Points)
                {
                    // One value per subset at column fX. Subsets hold the left channels first,
                    // then the right ones (see ResetSubsets), so ys is indexed the same way.
                    double[] ys = new double[PeData.Subsets];
                    for (int f = 0; f < PeData.Subsets; ++f)
                        ys[f] = PeData.Y[f, fX];

                    // Copies of the channel counts, used later to size the per-channel phase
                    // arrays on the harmonics path.
                    int leftControl = channels, rightControl = channelsR;

                    if (mode == TabType.TREND || mode == TabType.IEC_61000)
                    {
                        if (!demandOne)
                        {
                            // Non-demand trend data: the timestamp is looked up from the file by
                            // the point index, and the box shows the one-based record number fX +
                            // 1.
                            RecordTime time = AppContext.File.GetRecordTime(fX);
                            box.SetValues(leftSide,rightSide,fX + 1, gs.leftHarmChannel, gs.rightHarmChannel, this.WaveformStartRecord, ys, gs.minMaxAvg, minmax, channels, minmaxR, channelsR, leftUnit, leftUnit4, rightUnit, rightUnit4, time,
                            prec.GetPrec(leftUnit), prec.GetPrec4(leftUnit4), prec.GetPrec(rightUnit), prec.GetPrec4(rightUnit4), AppContext.File.HeadersInfoBase.Summary, indy4L, indy4R);
                        }
                        else
                        {
                            // Demand bars are plotted at X plus demandBarOffset (SetXAxisForm
                            // applies the same shift), so the time is rebuilt from that shifted
                            // days offset.
                            DateTime time = TimeHelper.FromDaysOffset(PeData.Xii[0, fX] + demandBarOffset);
                            RecordTime recTime = new RecordTime(false, time);

                            if (PeData.Points > 1 && fX > 0)
                            {
                                // One-based interval number, so fX 4 shows as interval 5.
                                int interval = fX + 1;

                                box.SetValues(leftSide, rightSide, interval, WaveformStartRecord, ys, gs.minMaxAvg, minmax, channels, minmaxR, channelsR, leftUnit, leftUnit4, rightUnit, rightUnit4, recTime,
                                              prec.GetPrec(leftUnit), prec.GetPrec4(leftUnit4), prec.GetPrec(rightUnit), prec.GetPrec4(rightUnit4), AppContext.File.HeadersInfoBase.Summary, indy4L, indy4R);
                            }
                            else
                            {
                                box.SetValues(leftSide, rightSide, fX + 1, WaveformStartRecord, ys, gs.minMaxAvg, minmax, channels, minmaxR, channelsR, leftUnit, leftUnit4, rightUnit, rightUnit4, recTime,
                                              prec.GetPrec(leftUnit), prec.GetPrec4(leftUnit4), prec.GetPrec(rightUnit), prec.GetPrec4(rightUnit4), AppContext.File.HeadersInfoBase.Summary, indy4L, indy4R);
                            }

                        }

                    }
                    else if (mode == TabType.WAVEFORM || harmMode)
                    {

                        // For continuous files outside harmonics, Shift moves the visible index to
                        // the sample position within the record. Example: fX 10 with Shift 200
                        // gives sample 210, which the box shows as 211.
                        int offset = AppContext.File.IsContinuous() && !harmMode ? fX + Shift : fX;
                        //if user is in Harmonics tab, then this value will need to be offset so that they match up with other tabs that do not have the xY showing
                        int recno = m_Parent.GetCurrentRecordNumber();
                        // The sample time comes from the file, using the parent tab's current
                        // record number and the adjusted offset.
                        RecordTime time = AppContext.File.GetRecordSampleTime(recno, offset);
                        // The timestamp label's text is parsed back into a DateTime. Text that
                        // Convert.ToDateTime cannot read throws here.
                        DateTime dateTime = Convert.ToDateTime(timeStamp.Text);
                        // Picks the subset row whose X spacing is measured: row 0 when the left
                        // side shows harmonics, otherwise row channels, which is the first
                        // right-side subset.
                        int temp = (leftSide.Qualifier == QUALIFIER.HARMONICS) ? 0 : channels;
                        // Spacing between the first two X values of that row, used as the bin
                        // width. It is always defined here because Points is greater than 1.
                        double intervalRaw = PeData.Xii[temp, 1] - PeData.Xii[temp, 0];
                        // this.offset is the field, not the local offset above. The label time is
                        // moved back by that many seconds before the harmonics box uses it.
                        dateTime = dateTime.AddMilliseconds(this.offset * -1000);
                        if (!harmMode)
                        {
                            box.SetValues(leftSide, rightSide, offset + 1, WaveformStartRecord, ys, gs.minMaxAvg,
                            minmax, channels, minmaxR, channelsR, leftUnit, leftUnit4, rightUnit, rightUnit4, time,
                            prec.GetPrec(leftUnit), prec.GetPrec4(leftUnit4), prec.GetPrec(rightUnit), prec.GetPrec4(rightUnit4), AppContext.File.HeadersInfoBase.Summary, indy4L, indy4R);
                        }
                        else
                        {
                            // div comes from HarmonicAxisHelper and depends on nominal frequency,
                            // both sides, the first two X values, the harmonic wave count,
                            // interharmonics, and whether the axis is labelled in Hz. Below it
                            // splits the points into per-channel blocks.
                            int div = HarmonicAxisHelper.GetRatio(AppContext.File.GetNominalFrequency(), leftSide, rightSide, 
                                PeData.Xii[temp, 0], PeData.Xii[temp, 1], numHarmWave, wantInterharmonics, PeString.XAxisLabel == "Hz");

                            // One phase slot per channel on each side. The direction arrays start
                            // empty and are filled only in the current-only cases below.
                            float[] leftPhase = new float[leftControl]; float[] rightPhase = new float[rightControl];
                            string[] leftDirects = new string[0]; string[] rightDirects = new string[0];
                            int chans;
                            string load = "Load"; string source = "Source";

                            // A side that is not showing harmonics gets no phase values.
                            if (leftSide.Qualifier != QUALIFIER.HARMONICS)
                            {
                                leftPhase = new float[0];
                            }
                            // The right array is emptied only when the right side shows a quantity
                            // other than harmonics. With Quantity NONE it keeps its rightControl
                            // length.
                            if (rightSide.Qualifier != QUALIFIER.HARMONICS && rightSide.Quantity != QUANTITY.NONE)
                            {
                                rightPhase = new float[0];
                            }
                            // Points per channel block. Example: 101 points with div 2 gives 50.
                            chans = (PeData.Points - 1) / div;
                            for (int i = 0; i < leftPhase.Length; ++i)
                            {
                                // Converts the current harmonic into a bin within block i, using
                                // integer division. Example: currHarm 5, intervalRaw 1, div 1,
                                // chans 50 and i 1 give 5 - 1 + 50 = 54.
                                int indx = (int)Math.Round(currHarm / intervalRaw) / div - 1 + (chans * i);
                                // An index outside harmAnglesL (for example -1 when currHarm
                                // rounds to bin 0) falls back to the first stored angle.
                                try
                                {
                                    leftPhase[i] = harmAnglesL[indx];
                                }
                                catch
                                {
                                    leftPhase[i] = harmAnglesL[0];
                                }
                            }

                            for (int i = 0; i < rightPhase.Length; ++i)
                            {
                                // Same index rule as the left side, applied to harmAnglesR.
                                int indx = (int)Math.Round(currHarm / intervalRaw) / div - 1 + (chans * i);
                                try
                                {
                                    rightPhase[i] = harmAnglesR[indx];
                                }
                                catch
                                {
                                    rightPhase[i] = harmAnglesR[0];
                                }
                            }

                            // Load/source direction is worked out only when both sides show plain
                            // harmonics with no second qualifier.
                            if (leftSide.Qualifier == QUALIFIER.HARMONICS && rightSide.Qualifier == QUALIFIER.HARMONICS
                                && leftSide.SecondQualifier == SECOND_QUALIFIER.NONE && rightSide.SecondQualifier == SECOND_QUALIFIER.NONE)
                            {
                                // With current on the left only, channel i's value is compared
                                // with the subset channels places later. The larger first value
                                // reads "Load". This needs ys to hold at least 2 × channels
                                // entries.
                                if (leftSide.Quantity == QUANTITY.CURRENT && rightSide.Quantity == QUANTITY.NONE)
                                {
                                    leftDirects = new string[channels];
                                    for (int i = 0; i < leftDirects.Length; ++i)
                                    {
                                        leftDirects[i] = (ys[i] > ys[i + channels]) ? load : source;
                                    }
                                }
                                else if (leftSide.Quantity == QUANTITY.NONE && rightSide.Quantity == QUANTITY.CURRENT)
                                {
                                    // Mirror of the left case: a right-side channel is "Load" when
                                    // its partner at i + channels exceeds subset i.
                                    rightDirects = new string[channelsR];
                                    for (int i = 0; i < rightDirects.Length; ++i)
                                    {
                                        rightDirects[i] = (ys[i + channels] > ys[i]) ? load : source; ;
                                    }
                                }
                            }

                            // The harmonics overload shows currHarm instead of a record number. It
                            // also takes the harmonic wave count, the interharmonics flag, both
                            // phase arrays and both direction arrays, with the label-derived time.
                            box.SetValues(leftSide, rightSide, currHarm, WaveformStartRecord, ys, gs.minMaxAvg,
                            minmax, channels, minmaxR, channelsR, leftUnit, leftUnit4, rightUnit, rightUnit4, new RecordTime(false, dateTime),
                            prec.GetPrec(leftUnit), prec.GetPrec4(leftUnit4), prec.GetPrec(rightUnit), prec.GetPrec4(rightUnit4), (int)numHarmWave, wantInterharmonics, leftPhase, rightPhase,
                            leftDirects, rightDirects, AppContext.File.HeadersInfoBase.Summary, indy4L, indy4R);
                        }



                    }
                    else if (mode == TabType.CURRENT_INRUSH || mode == TabType.VOLTAGE_SPIKE || mode == TabType.VOLTAGE_UO)
                    {
                        // Event tabs assume a TSQFile and an EventTab parent. The casts throw if
                        // either assumption fails.
                        TSQFile file = (TSQFile)AppContext.File;
                        EventRecord record = file.GetEventRecord(((EventTab)m_Parent).GetEventType(), m_Parent.GetCurrentRecordNumber());
                        DateTime dateTime = Convert.ToDateTime(timeStamp.Text);
                        // By default the time comes from the event record for sample fX.
                        RecordTime time = record.GetSampleTime(fX);
                        bool print = true;
                        // In RMS mode the X value is seconds from the label time. print false is
                        // passed on to SetValues with that rebuilt time.
                        if (((EventTab)m_Parent).IsRMSMode())
                        {
                            time = new RecordTime(false, dateTime.AddMilliseconds(PeData.Xii[0, fX] * 1000));
                            print = false;
                        }

                        box.SetValues(leftSide, rightSide, fX + 1, WaveformStartRecord, ys, gs.minMaxAvg,
                        minmax, channels, minmaxR, channelsR, leftUnit, leftUnit4, rightUnit, rightUnit4, time,
                        prec.GetPrec(leftUnit), prec.GetPrec4(leftUnit4), prec.GetPrec(rightUnit), prec.GetPrec4(rightUnit4), AppContext.File.HeadersInfoBase.Summary, indy4L, indy4R, print);
                    }
                    else if (mode == TabType.CW_CURRENT_INRUSH || mode == TabType.CW_VOLTAGE_SPIKE || mode == TabType.CW_VOLTAGE_UO)
                    {
                        // Same flow as the event tabs above, but the record is the CW tab's
                        // selected event and RMS mode comes from its display mode.
                        var tab = ((Tabs.CWEvents.CWEventTab)m_Parent);
                        Records.EventRecords.CWEventRecord record = tab.SelectedEvent;
                        DateTime dateTime = Convert.ToDateTime(timeStamp.Text);
                        RecordTime time = record.GetSampleTime(fX);
                        bool print = true;
                        if (tab.GraphDisplayMode == Tabs.CWEvents.CWEventTab.DisplayMode.RMS)
                        {
                            time = new RecordTime(false, dateTime.AddMilliseconds(PeData.Xii[0, fX] * 1000));
                            print = false;
                        }

                        box.SetValues(leftSide, rightSide, fX + 1, WaveformStartRecord, ys, gs.minMaxAvg,
                        minmax, channels, minmaxR, channelsR, leftUnit, leftUnit4, rightUnit, rightUnit4, time,
                        prec.GetPrec(leftUnit), prec.GetPrec4(leftUnit4), prec.GetPrec(rightUnit), prec.GetPrec4(rightUnit4), AppContext.File.HeadersInfoBase.Summary, indy4L, indy4R, print);
                    }
                    else if (mode == TabType.CALCULATED_EVENTS)
                    {
                        var event1 = ((Tabs.CalculatedEventsTab)m_Parent).SelectedEventRecord;
                        RecordTime time = event1.GetRecordTime(fX);

                        // The record number is offset by the event's start. Example: StartRecord
                        // 100 with fX 4 shows 105.
                        box.SetValues(leftSide, rightSide, event1.StartRecord + fX + 1, WaveformStartRecord, ys, gs.minMaxAvg,
                        minmax, channels, minmaxR, channelsR, leftUnit, leftUnit4, rightUnit, rightUnit4, time,
                        prec.GetPrec(leftUnit), prec.GetPrec4(leftUnit4), prec.GetPrec(rightUnit), prec.GetPrec4(rightUnit4), AppContext.File.HeadersInfoBase.Summary, indy4L, indy4R);
                    }
                }
            }
            else
            {
                double[] ys = new double[PeData.Subsets];
                // The first X value is read as a days offset. Only the trend and IEC branch uses
                // it; the other modes show the startTime field instead.
                DateTime dateTime = TimeHelper.FromDaysOffset(PeData.Xii[0, 0]);
                for (int f = 0; f < PeData.Subsets; ++f)
                    ys[f] = PeData.Y[f, 0];
                if (mode == TabType.TREND || mode == TabType.IEC_61000)
                {
                    box.SetValues(leftSide, rightSide, 1, WaveformStartRecord, ys, gs.minMaxAvg, minmax, channels, minmaxR, channelsR, leftUnit, leftUnit4, rightUnit, rightUnit4, new RecordTime(false, dateTime),
                    prec.GetPrec(leftUnit), prec.GetPrec4(leftUnit4), prec.GetPrec(rightUnit), prec.GetPrec4(rightUnit4), AppContext.File.HeadersInfoBase.Summary, indy4L, indy4R);
                }
                else
                {

                    box.SetValues(leftSide, rightSide, 1, WaveformStartRecord, ys, gs.minMaxAvg, minmax, channels, minmaxR, channelsR, leftUnit, leftUnit4, rightUnit, rightUnit4, new RecordTime(false, startTime),
                    prec.GetPrec(leftUnit), prec.GetPrec4(leftUnit4), prec.GetPrec(rightUnit), prec.GetPrec4(rightUnit4), AppContext.File.HeadersInfoBase.Summary, indy4L, indy4R);
                }
            }
            //Now make sure that it fits in the panel, reverse it otherwise.
            if ((box.IsRight() && box.Location.X > Width - box.Width) || (!box.IsRight() && box.Location.X <= 1))
            {
                // Flips the box to the other side of its anchor when it would run past either edge
                // of the control.
                box.SwitchRight();
            }
            // tipperLoc is tipper1's horizontal offset from its anchor: 0 when drawn to the right,
            // -Width when drawn to the left.
            int temp1 = tipperLoc;
            int temp2 = tipperLoc;
            if (box == tipper1)
            {
                // Example: tipperLoc 0 and a 120 px box now on the left gives temp2 -120, so the
                // box moves 120 px left. For any other box temp1 equals temp2 and it does not
                // move.
                temp2 =  (box.IsRight())? 0: -box.Width;
                tipperLoc = temp2;
            }
            box.Location = new Point(box.Location.X + (temp2-temp1), box.Location.Y);
            Refresh();
        }

        /// <summary>
        /// Keeps the timestamp label 13 px above the bottom edge. Each box keeps its vertical
        /// position as a percentage of height, so YLocPercent 50 at height 400 puts it at y 200; a
        /// box that would overflow is clamped to the bottom. Adjusted is raised afterwards.
        /// </summary>
        private void MyGraph_SizeChanged(object sender, EventArgs e)
        {
            timeStamp.Location = new Point(timeStamp.Location.X, Height - 13);

            foreach (DataBox t in this.dataBoxes)
            {
                t.Location = new Point(t.Location.X, (int)Math.Round((t.YLocPercent / 100d) * this.Height));
                if (t.Location.Y + t.Height > this.Height)
                {
                    t.Location = new Point(t.Location.X, this.Height - t.Height);

                }
            }
            this.OnAdjusted(EventArgs.Empty);
        }

        /// <summary>
        /// 0 opens the X-axis dialog, 1 the left Y axis, and any other value the right Y axis.
        /// </summary>
        public void UserWantsChangeAxis(int axis)
        {
            if (axis == 0)
            {
                SetXAxis();
            }
            else if (axis == 1)
            {
                SetYAxis(false);
            }
            else
            {
                SetYAxis(true);
            }
        }

        /// <summary>
        /// Runs once per control. The first time it becomes visible with boxes present, a 50 ms
        /// timer is started to move the boxes, and the handler detaches itself.
        /// </summary>
        private void MyGraph_VisibleChanged(object sender, EventArgs e)
        {
            if (Visible && dataBoxes.Count > 0)
            {
                System.Timers.Timer t = new System.Timers.Timer(50);
                t.Elapsed += t_Elapsed;
                t.Start();
                VisibleChanged -= MyGraph_VisibleChanged;
            }
        }

        /// <summary>
        /// System.Timers.Timer fires on a worker thread, so MoveDataBoxes is marshalled to the UI
        /// thread with Invoke. The timer repeats until it is disposed after the first successful
        /// call. Exceptions from Invoke are swallowed.
        /// </summary>
        void t_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                Invoke(new MoveBoxes(MoveDataBoxes));
                System.Timers.Timer t = (System.Timers.Timer)sender;
                t.Elapsed -= t_Elapsed;
                t.Dispose();
            }
            catch { }
        }

        /// <summary>
        /// Hover handlers are attached only when hints go from off to on while no data box is
        /// showing, and detached when hints go from on to off. Removing a handler that was never
        /// attached does nothing. showHint always takes the new value.
        /// </summary>
        public void SetHints(bool hints)
        {
            if (!showHint & hints & !showingDataBox)
            {
                this.MouseMove += Mouse_Move;
                this.MouseLeave += Mouse_Leave;
            }
            else if (showHint & !hints)
            {
                this.MouseMove -= Mouse_Move;
                this.MouseLeave -= Mouse_Leave;
            }
            showHint = hints;
        }

        /// <summary>
        /// Repeated events at the same point are ignored. xBount and yBount are distances to the
        /// right and bottom edges. The tests run in order: a top 37 px strip, a left 55 px strip, a
        /// right 50 px strip (tip shown 210 px left of the cursor so it stays inside), then a
        /// bottom 59 px strip. Anywhere else hides the tip.
        /// </summary>
        void Mouse_Move(object sender, MouseEventArgs e)
        {
            if (e.Location != lastMouseMove)
            {
                lastMouseMove = e.Location;
                int xBount = Width - e.X;
                int yBount = Height - e.Y;
                if (yBount > this.Height - 37)
                {
                    tooler.Show(Resources.RClickChangeSettings, this, e.X + 15, e.Y, 2000);
                }
                else if (xBount > this.Width - 55)
                {
                    tooler.Show(Resources.RClickChangeY, this, e.X + 15, e.Y, 2000);
                }
                else if (xBount < 50)
                {
                    tooler.Show(Resources.RClickChangeY, this, e.X - 210, e.Y, 2000);
                }
                else if (yBount < 59)
                {
                    tooler.Show(Resources.RClickChangeX, this, e.X + 15, e.Y, 2000);
                }
                else
                {
                    tooler.Hide(this);
                }
            }

        }

        /// <summary>
        /// Leaving the control always hides any hint.
        /// </summary>
        void Mouse_Leave(object sender, EventArgs e)
        {
            tooler.Hide(this);
        }

        public float GetRatedValue(bool right)
        {
            float ratedVal = ratedL;
            if (right)
            {
                ratedVal = ratedR;
            }
            return ratedVal;
        }

        /// <summary>
        /// Step size grows with the rated value: 5 gives 1, 50 gives 5, 230 gives 10, 2000 gives
        /// 50. Step and rating are stored for the chosen side only.
        /// </summary>
        public void SetRatedValue(bool right, float ratedValue)
        {
            int step;
            if (ratedValue <= 10)
            {
                step = 1;
            }
            else if (ratedValue <= 100)
            {
                step = 5;
            }
            else if (ratedValue <= 1000)
            {
                step = 10;
            }
            else
            {
                step = 50;
            }
            if (right)
            {
                resUnitR = step;
                ratedR = ratedValue;
            }
            else
            {
                resUnitL = step;
                ratedL = ratedValue;
            }
        }

        /// <summary>
        /// True when anything is subscribed to XAxisScaleChanged.
        /// </summary>
        public bool hasListener()
        {
            return XAxisScaleChanged != null;
        }

        /// <summary>
        /// Data box colours are read from tipper1 and stand for all boxes.
        /// </summary>
        public Color GetDataBoxColour()
        {
            return tipper1.BackColor;
        }

        public Color GetDataBoxBorderColour()
        {
            return tipper1.BorderColor;
        }

        /// <summary>
        /// These four getters pass straight through to the current X-axis form.
        /// </summary>
        public int GetStartRecord()
        {
            return xaxis.GetStartRecord();
        }

        public int GetRecordAmount()
        {
            return xaxis.GetNumRecord();
        }

        public DateTime GetStartDate()
        {
            return xaxis.GetStartDate();
        }

        public DateTime GetEndDate()
        {
            return xaxis.GetEndDate();
        }

        /// <summary>
        /// These four getters read the selection only when xaxis is a WaveformXAxisForm, and return
        /// 0 for any other form.
        /// </summary>
        public int GetStartRecordNumber()
        {
            int returnval = 0;
            WaveformXAxisForm form = xaxis as WaveformXAxisForm;
            if (form != null)
            {
                returnval = form.SelectedStartRecordNumber;
            }
            return returnval;
        }

        public int GetFinishRecordNumber()
        {
            int returnval = 0;
            WaveformXAxisForm form = xaxis as WaveformXAxisForm;
            if (form != null)
            {
                returnval = form.SelectedFinishRecordNumber;
            }
            return returnval;
        }

        public int GetStartRecordSampleNumber()
        {
            int returnval = 0;
            WaveformXAxisForm form = xaxis as WaveformXAxisForm;
            if (form != null)
            {
                returnval = form.SelectedStartRecordSampleNumber;
            }
            return returnval;
        }

        public int GetFinishRecordSampleNumber()
        {
            int returnval = 0;
            WaveformXAxisForm form = xaxis as WaveformXAxisForm;
            if (form != null)
            {
                returnval = form.SelectedFinishRecordSampleNumber;
            }
            return returnval;
        }

        /// <summary>
        /// Event sample selections are read only from an EventXAxisForm, with 0 for any other form.
        /// </summary>
        public int GetEventStartSampleNumber()
        {
            int returnval = 0;
            EventXAxisForm form = xaxis as EventXAxisForm;
            if (form != null)
            {
                returnval = form.SelectedStartSampleNumber;
            }
            return returnval;
        }

        public int GetEventFinishSampleNumber()
        {
            int returnval = 0;
            EventXAxisForm form = xaxis as EventXAxisForm;
            if (form != null)
            {
                returnval = form.SelectedFinishSampleNumber;
            }
            return returnval;
        }

        /// <summary>
        /// A click on the chart's grid numbers opens the matching axis dialog. Any grid type other
        /// than X_Axis opens a Y dialog, which is the right side only for X2_Axis2.
        /// </summary>
        private void MyGraph_PeGridNumber(object sender, Gigasoft.ProEssentials.EventArg.GridNumberEventArgs e)
        {
            if (e.GridType == Gigasoft.ProEssentials.Enums.GridNumberType.X_Axis)
            {
                SetXAxis();
            }
            else
            {
                SetYAxis(e.GridType == Gigasoft.ProEssentials.Enums.GridNumberType.X2_Axis2);
            }
        }

        /// <summary>
        /// Turns all subsets of one side back on. Left subsets are the first channels × minmax
        /// entries and right ones follow. Example: channels 3, minmax 2, channelsR 2, minmaxR 3
        /// makes the right side entries 6 to 11.
        /// </summary>
        public void ResetSubsets(bool right)
        {
            int temp2 = (right) ? channelsR * minmaxR : channels * minmax;
            int first = (right) ? channels * minmax : 0;
            for (int f = first; f < first + temp2; ++f)
            {
                PeData.SubsetsToShow[f] = 1;
            }
        }

        void SetXAxisForm()
        {
            if (mode == TabType.CALCULATED_EVENTS)
            {
                // Calculated events plot X relative to the trigger time. maximumSpan scales X to
                // seconds, so ManualMinX -2 with interval1 900 starts 120 s before the trigger.
                var selectedEvent = ((Tabs.CalculatedEventsTab)m_Parent).SelectedEventRecord;

                // interval1 gets set to 900 for 15 minute intervals and 3600 for 60 minute etc intervals.
                var maximumSpan = this.interval1 < 60 ? 1.0 : 60.0;
                var startOfTimeSpan = selectedEvent.TriggerTime.AddSecondsHighResolution(this.PeGrid.Configure.ManualMinX * maximumSpan).ToDaysOffset();
                var endOfTimeSpan = selectedEvent.TriggerTime.AddSecondsHighResolution(this.PeGrid.Configure.ManualMaxX * maximumSpan).ToDaysOffset();
                this.xaxis.SetTimeSpan(startOfTimeSpan, endOfTimeSpan);
            }
            else if (mode != TabType.TREND && mode != TabType.IEC_61000 && !harmMode && (leftSide.SecondQualifier == SECOND_QUALIFIER.WAVE || leftSide.TabType == TabType.WAVEFORM))
            {
                if (mode == TabType.WAVEFORM)
                {
                    // For continuous files the WantsStarts handler must set times. This loop polls
                    // every 250 ms on the calling thread and does not return until it does. times
                    // is cleared after use so the next call waits for fresh values.
                    if (AppContext.File.IsContinuous())
                    {
                        WantsStarts(this, EventArgs.Empty);
                        while (times == null)
                        {
                            Thread.Sleep(250);
                        }
                        this.xaxis.SetTimeSpan(startTime.AddSecondsHighResolution(PeGrid.Configure.ManualMinX).ToDaysOffset(), startTime.AddSecondsHighResolution(PeGrid.Configure.ManualMaxX).ToDaysOffset(), times, (int)numWave, (double)AppContext.File.GetNumSamplesPerCycle());
                        times = null;
                    }
                    else
                    {
                        this.xaxis.SetTimeSpan(startTime.AddSecondsHighResolution(PeGrid.Configure.ManualMinX).ToDaysOffset(), startTime.AddSecondsHighResolution(PeGrid.Configure.ManualMaxX).ToDaysOffset());
                    }
                }
                else
                {
                    this.xaxis.SetTimeSpan(startTime.AddSecondsHighResolution(PeGrid.Configure.ManualMinX).ToDaysOffset(), startTime.AddSecondsHighResolution(PeGrid.Configure.ManualMaxX).ToDaysOffset());
                }

            }
            else
            {
                if (mode != TabType.TREND && mode != TabType.IEC_61000)
                {
                    // Other non-trend charts plot X as seconds from startTime, so each point is
                    // turned into a days offset for the form.
                    double[] distances = new double[PeData.Points];
                    for (int i = 0; i < distances.Length; ++i)
                    {
                        distances[i] = startTime.AddSecondsHighResolution(PeData.Xii[0, i]).ToDaysOffset();
                    }
                    this.xaxis.SetTimeSpan(startTime.AddSecondsHighResolution(PeGrid.Configure.ManualMinX).ToDaysOffset(), startTime.AddSecondsHighResolution(PeGrid.Configure.ManualMaxX).ToDaysOffset(), distances);
                }
                else if (!demandOne)
                {
                    // Trend X values are already days offsets and are passed through unchanged.
                    double[] distances = new double[PeData.Points];
                    for (int i = 0; i < distances.Length; ++i)
                    {
                        distances[i] = PeData.Xii[0, i];
                    }
                    this.xaxis.SetTimeSpan(PeGrid.Configure.ManualMinX, PeGrid.Configure.ManualMaxX, distances);
                }
                else
                {
                    // Demand bars are shifted by demandBarOffset to match SetDataBoxValues, and
                    // the left limit moves by twice that offset.
                    double[] distances = new double[PeData.Points];
                    for (int i = 0; i < distances.Length; ++i)
                    {
                        distances[i] = PeData.Xii[0, i] + demandBarOffset;
                    }
                    this.xaxis.SetTimeSpan(PeGrid.Configure.ManualMinX + 2 * this.demandBarOffset, PeGrid.Configure.ManualMaxX, distances);
                }
            }

        }

        /// <summary>
        /// Returns null for tab types other than the six event tabs.
        /// </summary>
        private EventRecord GetEventRecord()
        {
            EventRecord record = null;
            switch (this.mode)
            {
                case TabType.CURRENT_INRUSH:
                case TabType.VOLTAGE_SPIKE:
                case TabType.VOLTAGE_UO:
                    TSQFile file = (TSQFile)AppContext.File;
                    EventTab eventTab = (EventTab)m_Parent;
                    record = file.GetEventRecord(eventTab.GetEventType(), eventTab.GetCurrentRecordNumber());
                    break;
                case TabType.CW_CURRENT_INRUSH:
                case TabType.CW_VOLTAGE_SPIKE:
                case TabType.CW_VOLTAGE_UO:
                    record = ((Tabs.CWEvents.CWEventTab)m_Parent).SelectedEvent;
                    break;
            }

            return record;
        }

        void SetXAxis()
        {
            // The form is prepared first so the dialog opens on the current span.
            SetXAxisForm();
            if (!harmMode)
            {
                // Outside harmonics the chart changes only when the dialog returns OK.
                if (xaxis.ShowForm() == DialogResult.OK)
                    ChangeXAxis();
            }
            else
            {
                IHarmonicXAxisForm form;
                EventRecord record = null;
                switch (mode)
                {
                    case TabType.WAVEFORM:
                        form = new WaveformHarmonicXAxisForm();
                        break;
                    case TabType.CURRENT_INRUSH:
                    case TabType.VOLTAGE_SPIKE:
                    case TabType.VOLTAGE_UO:
                    case TabType.CW_CURRENT_INRUSH:
                    case TabType.CW_VOLTAGE_SPIKE:
                    case TabType.CW_VOLTAGE_UO:
                        form = new EventHarmonicXAxisForm();
                        record = GetEventRecord();
                        break;
                    default:
                        // Harmonics X dialogs exist only for waveform and event tabs. Any other
                        // mode throws.
                        throw new NotSupportedException(String.Format("The tab type '{0}' is not supported.", mode));
                }

                form.SetInitial(minHarm, maxHarm, PeString.XAxisLabel != "Hz", numWave, AppContext.File.IsContinuous(), WaveformStartRecord, numRecordsInFile, 0, frequency, false, record);
                form.SetWaves(startHarmWave, numHarmWave, wantInterharmonics);
                if (form.ShowForm() == DialogResult.OK)
                {
                    minHarm = form.GetStartHarm();
                    maxHarm = form.GetEndHarm();
                    // A start harmonic of 0 means the DC component is included.
                    if (minHarm == 0)
                    {
                        dcHarm = true;
                    }
                    else
                    {
                        dcHarm = false;
                    }
                    // Bar offset is 0.4% of the harmonic span. Example: 0 to 50 gives 0.2.
                    this.barOffset = (float)(maxHarm - minHarm) * 0.004f;
                    if (PeString.XAxisLabel == "Hz")
                    {
                        // With a Hz axis, the limits are also kept as harmonic orders. Example:
                        // 150 Hz at 50 Hz frequency stores 3.
                        this.origMaxHarm = maxHarm / this.frequency;
                        this.origMinHarm = minHarm / this.frequency;
                    }
                    else
                    {
                        this.origMaxHarm = maxHarm;
                        this.origMinHarm = minHarm;
                    }
                    this.numHarmWave = form.GetNumWave();
                    this.startHarmWave = form.GetStartWave();
                    this.wantInterharmonics = form.Interharmonics();
                    this.DoNotSetTrendConfiguration = true;
                    // Manual min/max X scaling is turned on, and harmChange is raised with the
                    // chosen wave count and start so listeners reload the harmonic data.
                    PeGrid.Configure.ManualScaleControlX = Gigasoft.ProEssentials.Enums.ManualScaleControl.MinMax;
                    harmChange(this, new HarmonicsChangeArgs(form.GetNumWave(), form.GetStartWave(), numWave));
                }
            }
            Refresh();
            // Bubbles are hidden between two refreshes so the check runs against the redrawn axes.
            // Adjusted is raised last.
            m_Parent.HideTextBubblesIfOutofSight();
            Refresh();
            OnAdjusted(EventArgs.Empty);
        }

        /// <summary>
        /// Forces a change of the Xaxis, same as the form setting.
        /// </summary>
        public void ForceXAxisChange()
        {
            // The X values are passed as days offsets, as on the trend path. xAxisChanged is
            // raised directly with true, without showing the dialog.
            double[] distances = new double[PeData.Points];
            for (int i = 0; i < distances.Length; ++i)
            {
                distances[i] = PeData.Xii[0, i];
            }
            this.xaxis.SetTimeSpan(PeGrid.Configure.ManualMinX, PeGrid.Configure.ManualMaxX, distances);
            xAxisChanged(this, new XAxisChangedArgs(xaxis.GetNumRecord(), xaxis.GetStartRecord(), true));
        }

        public void SetXaxisMinMax(double min, double max) //Seconds
        {
            // Need to convert values to fine grained days instead of seconds.
            min = min / (24d * 3600d);
            // 86400 seconds per day. Example: 43200 s becomes 0.5 days, added to the form's
            // original start.
            max = max / (24d * 3600d);
            if (AppContext.File.IsContinuous())
            {
                // times is passed as it stands once the WantsStarts handlers return, then cleared.
                // ChangeXAxis then applies the new span.
                WantsStarts(this, EventArgs.Empty);
                this.xaxis.SetTimeSpan(xaxis.GetOriginalStart() + min, xaxis.GetOriginalStart() + max, times, (int)numWave, (double)AppContext.File.GetNumSamplesPerCycle());
                times = null;
            }
            else
            {
                this.xaxis.SetTimeSpan(xaxis.GetOriginalStart() + min, xaxis.GetOriginalStart() + max);
            }
            ChangeXAxis();


        }
    }
}
