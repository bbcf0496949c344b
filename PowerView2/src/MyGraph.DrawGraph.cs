/*
 * Loads one set of samples into the chart control and sets up both Y axes, the X axis, plot styles
 * and labels for the given tab type. The method first compares the incoming quantities, units and
 * tab type with the leftSide, rightSide, leftUnit, rightUnit and mode fields kept from the
 * previous call, and only then overwrites them, so that comparison has to come first. Y ranges are
 * chosen in stages: fixed ranges for frequency and power factor, then a floor of a tenth of the
 * rated value on trend-style tabs, then rounding to resUnitL/resUnitR steps. A last step picks
 * among a saved per-quantity range, the range in force at entry and the lAxis/rAxis auto range.
 * The data arrays go to the native control before PeFunction.Reinitialize, and the range steps
 * after it read values back from the control; the method ends by refreshing subset labels and
 * settings and raising OnAdjusted.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;

using PQProFramework.Extensions;
using PQProFramework.Helpers;

using PowerView2.EventRecords;
using PowerView2.Files.IEC;
using PowerView2.Framework;
using AppContext = PowerView2.Framework.AppContext;
using PowerView2.Records.EventRecords;
using PowerView2.Tabs;
using PowerView2.Tabs.CWEvents;

using Gigasoft.ProEssentials;
using Gigasoft.ProEssentials.Enums;

namespace PowerView2
{
    public partial class MyGraph : Pesgo
    {
        #region Interface API

        /// <summary>
        /// Draws the graph by setting PE group and plot properties. Also sets yData
        /// and xData as the graph's data and invalidates the control so it is redrawn.
        /// </summary>
        /// <param name="numPoints">Number of data points being graphed.</param>
        /// <param name="yData">Array of floating point values, containg the values to graph.</param>
        /// <param name="xData">Array of floating point values, containg the times associated with
        /// each value.</param>
        /// <param name="unitL">The unit for the quantity on the left axis.</param>
        /// <param name="unitR">The unit for the quantity on the right axis.</param>
        /// <param name="quantityL">The quantity to be graphed on the left axis.</param>
        /// <param name="quantityR">The quantity to be graphed on the right axis.</param>
        /// <param name="subsets">Labels of the subsets.</param>
        public void drawGraph(int numPoints, float[] yData, double[] xData, string unitL, string unit4L, string unitR, string unit4R,
            QuantityUUID quantityL, QuantityUUID quantityR, string[] subsets, int RYCompare, TabType tabType, int oneChannelToShow)
        {
            indy4L = false;
            indy4R = false;

            //remember the limits for when we come back 
            double origMaxY = this.PeGrid.Configure.ManualMaxY;
            // These four values are read before anything below changes the grid, so the "same
            // quantity, manual scale" branch near the end can put the user's range back exactly as
            // it was.
            double origMinY = this.PeGrid.Configure.ManualMinY;
            double origMaxRY = this.PeGrid.Configure.ManualMaxRY;
            double origMinRY = this.PeGrid.Configure.ManualMinRY;

            //remember when we started
            lastModified = DateTime.Now;

            //This allows us to not reset the scaling when we come back to the tab
            bool lqChanged = (!leftSide.Equals(quantityL) || mode != tabType || unitL != leftUnit);
            bool rqChanged = (!rightSide.Equals(quantityR) || mode != tabType || unitR != rightUnit);


            // sets the Y axes' precision
            lAxis.SetUnits(unitL, prec);
            // The precision in prec is passed along with each unit, so both axes format their
            // numbers the same way.
            rAxis.SetUnits(unitR, prec);

            leftUnit = unitL;
            rightUnit = unitR;
            leftUnit4 = unit4L;
            rightUnit4 = unit4R;

            //check if these are harmonic graphs
            bool harmLeft = (quantityL.Qualifier == QUALIFIER.HARMONICS);
            bool harmRight = (quantityR != null && quantityR.Qualifier == QUALIFIER.HARMONICS);

            previousharmMode = harmMode;
            // Harmonic mode needs both a tab type after TREND in the enum order and at least one
            // harmonic side; a harmonic quantity on the trend tab still draws as an ordinary line
            // graph.
            harmMode = (tabType > TabType.TREND && (harmLeft || harmRight)); 

            // max number of grid lines
            this.PeGrid.Configure.YAxisLineLimit = 100;
            this.PeGrid.Configure.RYAxisLineLimit = 100;

            // label numbers on y-axes using designated values; default is false
            this.PeGrid.Option.CustomGridNumbersRY = false;
            this.PeGrid.Option.CustomGridNumbersY = false;

            // Custom X grid numbers are turned on only when a trend or IEC graph spans more than
            // one calendar day, e.g. first sample late on one day and last sample early the next;
            // this reads xData[0], so xData must not be empty.
            PeGrid.Option.CustomGridNumbersX =  (tabType == TabType.TREND || tabType == TabType.IEC_61000) && (TimeHelper.FromDaysOffset(xData[0]).Date !=
                                                TimeHelper.FromDaysOffset(xData.Last()).Date);

            leftSide = new QuantityUUID(quantityL.TabType, quantityL.Quantity, quantityL.Qualifier, quantityL.SecondQualifier, quantityL.Text);
            // New QuantityUUID instances are stored instead of the arguments, and the next call
            // compares its quantities against these stored copies.
            rightSide = new QuantityUUID(quantityR.TabType, quantityR.Quantity, quantityR.Qualifier, quantityR.SecondQualifier, quantityR.Text);

            if (!harmMode)
            {
                tipper1.SetLayout(leftSide, rightSide, this.gs.subsets, channels, channelsR);
            }
            else
            {
                tipper1.SetLayout(leftSide, rightSide, this.gs.subsets, channels, channelsR);
            }


            // The scaling dictionary is keyed by the quantity's text; for tabs other than
            // waveform, trend and IEC the tab type name is appended, so the same quantity keeps
            // separate saved ranges per event tab.
            string key = quantityL.ToString();
            string key2 = quantityR.ToString();

            if (tabType != TabType.WAVEFORM && tabType != TabType.TREND && tabType != TabType.IEC_61000)
            {
                key = key + tabType.ToString();
                key2 = key2 + tabType.ToString();
            }

            // Each key gets a "max" and a "min" entry set to -9999d, which the scaling section
            // treats as "no range saved yet"; both entries are added together, so checking only
            // the "max" key is enough.
            if (!scaling.ContainsKey(key + "max"))
            {
                scaling.Add(key + "max", -9999d);
                scaling.Add(key + "min", -9999d);
            }

            if (!scaling.ContainsKey(key2 + "max"))
            {
                scaling.Add(key2 + "max", -9999d);
                scaling.Add(key2 + "min", -9999d);
            }


            #region Resolve Y-Axes

            // mode takes the new tab type only now, after lqChanged and rqChanged have used the
            // old value.
            mode = tabType;
            bool DoneCalculatingL = false;
            bool DoneCalculatingR = false;
            
            // Unless the axis is auto-locked, manual Y scaling is switched off while the new data
            // is loaded; every call later reaches one of three branches in the scaling section
            // that sets MinMax again.
            if (!lAxis.autoLocked)
                PeGrid.Configure.ManualScaleControlY = ManualScaleControl.None;

            if (!rAxis.autoLocked)
                PeGrid.Configure.ManualScaleControlRY = ManualScaleControl.None;

            #endregion

            #region Points

            //get rid of the databoxes (flags)
            foreach (DataBox t in dataBoxes)
            {
                // Handlers are detached and the control removed before Dispose, so the form holds
                // no reference to a disposed box.
                t.MouseDown -= db_MouseDown;
                t.MouseMove -= db_MouseMoveTool;
                Controls.Remove(t);
                t.Dispose();

                // Resets the annotation line paired with this box, at its list position plus one;
                // IndexOf still finds the box because the list is cleared only after the loop
                // ends.
                PeAnnotation.Line.XAxis[(dataBoxes.IndexOf(t)) + 1] = -99;
            }

            // remove all references to the data-boxes
            dataBoxes.Clear();

            m_Parent.ClearBubbles();

            // set PE to date-time mode for trend in AC/DC only
            if (tabType == TabType.TREND || tabType == TabType.IEC_61000)
                PeData.DateTimeMode = true;
            else
                PeData.DateTimeMode = false;

            // set number of data points we need to graph
            PeData.Points = numPoints;
            // One subset per label in subsets; the later index ranges split them into the first
            // subsets.Length - RYCompare for the left axis and the last RYCompare for the right.
            PeData.Subsets = subsets.Length;

            int count = 0;
            tipper1.SetRecordLabel(PowerView2.Properties.Resources.Record + " #:");

            if (!harmMode)
            {
                // Highest harmonic that can be shown is half the samples per cycle, e.g. 256
                // samples per cycle gives 128.
                origMaxHarm = samplesPerCycle / 2;

                // When the last X value is above 0.01 the X axis gets a three-decimal format;
                // smaller spans keep the current format.
                if (xData.Last() > (1.0d / 100.0d))
                    PeGrid.Option.AxisFormatX = "|.000|";

                // A maxHarm still holding 999 is replaced by origMaxHarm; any other value the user
                // chose is kept.
                if (maxHarm == 999)
                    maxHarm = origMaxHarm;
            }
            else
            {
                // In harmonic mode the tooltip row label depends on whether the X axis is labelled
                // in harmonic numbers or in "Hz".
                if (PeString.XAxisLabel != "Hz")
                {
                    tipper1.SetRecordLabel(PowerView2.Properties.Resources.HarmNum);
                    SetXAxisPrecision();
                }
                else
                {
                    tipper1.SetRecordLabel(PowerView2.Properties.Resources.FRQ + ":");
                    SetXAxisPrecision();
                }
            }

            #region Set Unit Labels

            // Calculated-event X values are in seconds, or in minutes once interval1 is 60 or
            // more; the X range code for this tab uses the same threshold.
            if (mode == TabType.CALCULATED_EVENTS)
            {
                PeString.XAxisLabel = PowerView2.Properties.Resources.Seconds;

                if (interval1 >= 60)
                    PeString.XAxisLabel = PowerView2.Properties.Resources.Minutes;
            }
            // don't set x-axis unit labels for demand
            else if (leftSide.Qualifier != QUALIFIER.DEMAND && leftSide.Qualifier != QUALIFIER.COST &&
                     rightSide.Qualifier != QUALIFIER.DEMAND && rightSide.Qualifier != QUALIFIER.COST)
            {
                // Trend and IEC graphs get an empty X label because they are in date-time mode;
                // demand and cost quantities keep whatever X label is already there.
                if (mode == TabType.TREND || mode == TabType.IEC_61000)
                    PeString.XAxisLabel = "";
                else if (!harmMode && PeString.XAxisLabel != "Hz")
                    PeString.XAxisLabel = PowerView2.Properties.Resources.Seconds;
            }

            #endregion

            #region FRQ

            if (leftSide.Quantity == QUANTITY.FREQUENCY)
            {
                float Max;
                float Min;

                // yData holds subsets back to back, each yData.Length / subsets.Length long, so
                // copying the first block takes the first subset, i.e. the first left-axis
                // channel: 3 subsets of 100 points give indexes 0 to 99.
                float[] yDataL = new float[yData.Length / subsets.Length];

                Array.Copy(yData, yDataL, yDataL.Length);

                Max = yDataL.Max();

                
                // Values of -999 are left out of the minimum; DefaultIfEmpty makes Min return -999
                // instead of throwing when nothing is left.
                Min = (from Number in yDataL where Number != -999 select Number).DefaultIfEmpty(-999).Min();

                // Three range choices, worked: min 59.7 and max 60.2 give 59.5 to 60.5; min 59.2
                // and max 60.8 give 59 to 61; min 58 and max 62 fall through to 57 to 63, one unit
                // of margin on each side.
                if (Min > 59.5 && Max < 60.5)
                {
                    lAxis.setAutoMinMax(59.5, 60.5);
                }

                else if (Min > 59 && Max < 61)
                {
                    lAxis.setAutoMinMax(59, 61);
                }
                else
                {
                    lAxis.setAutoMinMax(Min - 1, Max + 1);
                }

                // Marks the left range as settled so the rated-value floor does not override it;
                // the resUnitL rounding further down is also skipped for this axis.
                DoneCalculatingL = true;
            }

            else if (leftSide.Quantity == QUANTITY.POWER_FREQUENCY)
            {
                float Max;
                float Min;

                float[] yDataL = new float[yData.Length / subsets.Length];

                Array.Copy(yData, yDataL, yDataL.Length);

                // An empty block leaves Max at -999 instead of letting Enumerable.Max throw.
                if (yDataL.Length != 0)
                {
                    Max = yDataL.Max();
                }
                else
                {
                    Max = -999;
                }
                // A maximum of -999 means every value is at most -999, so the filtered sequence
                // may be empty and Enumerable.Min would throw; Min is set to -999 directly
                // instead.
                if (Max == -999)
                {
                    Min = -999;
                }
                else
                {
                    Min = (from Number in yDataL where Number != -999 select Number).Min();
                }

                if (Min > 59.5 && Max < 60.5)
                {
                    lAxis.setAutoMinMax(59.5, 60.5);
                }

                else if (Min > 59 && Max < 61)
                {
                    lAxis.setAutoMinMax(59, 61);
                }
                else
                {
                    lAxis.setAutoMinMax(Min - 1, Max + 1);
                }

                DoneCalculatingL = true;
            }

            else if (leftSide.Quantity == QUANTITY.POWER_FACTOR || leftSide.Quantity == QUANTITY.PF_CH4)
            {
                // Power factor always gets a fixed -1 to 1 range, with at most 5 grid lines and
                // custom grid numbers on the left axis.
                lAxis.setAutoMinMax(-1, 1);

                DoneCalculatingL = true;

                PeGrid.Configure.YAxisLineLimit = 5;
                PeGrid.Option.CustomGridNumbersY = true;
            }

            if (rightSide.Quantity == QUANTITY.FREQUENCY)
            {
                float Max;
                float Min;

                float[] yDataR = new float[yData.Length / subsets.Length];

                // The right-axis block is taken from the end of yData, i.e. the last subset: 3
                // subsets of 100 points give indexes 200 to 299.
                Array.Copy(yData, (yData.Length - yDataR.Length), yDataR, 0, yDataR.Length);

                Max = yDataR.Max();

                Min = (from Number in yDataR where Number != -999 select Number).DefaultIfEmpty(-999).Min();

                if (Min > 59.5 && Max < 60.5)
                {
                    rAxis.setAutoMinMax(59.5, 60.5);
                }

                else if (Min > 59 && Max < 61)
                {
                    rAxis.setAutoMinMax(59, 61);
                }
                else
                {
                    rAxis.setAutoMinMax(Min - 1, Max + 1);
                }

                DoneCalculatingR = true;
            }

            else if (rightSide.Quantity == QUANTITY.POWER_FREQUENCY)
            {
                float Max;
                float Min;

                float[] yDataR = new float[yData.Length / subsets.Length];

                Array.Copy(yData, (yData.Length - yDataR.Length), yDataR, 0, yDataR.Length);

                // If the right block is empty, Enumerable.Max throws here, since nothing guards it
                // the way the left-side power-frequency branch does.
                Max = yDataR.Max();
                if (Max == -999)
                {
                    Min = -999;
                }
                else
                {
                    Min = (from Number in yDataR where Number != -999 select Number).Min();
                }

                if (Min > 59.5 && Max < 60.5)
                {
                    rAxis.setAutoMinMax(59.5, 60.5);
                }

                else if (Min > 59 && Max < 61)
                {
                    rAxis.setAutoMinMax(59, 61);
                }
                else
                {
                    rAxis.setAutoMinMax(Min - 1, Max + 1);
                }

                DoneCalculatingR = true;
            }

            else if (rightSide.Quantity == QUANTITY.POWER_FACTOR || rightSide.Quantity == QUANTITY.PF_CH4)
            {
                rAxis.setAutoMinMax(-1, 1);

                DoneCalculatingR = true;

                PeGrid.Configure.RYAxisLineLimit = 5;
                PeGrid.Option.CustomGridNumbersRY = true;
            }

            #endregion

            #region Subsets and Channels

            // Labels are written in the order given, index 0 upward, so subset i of the data
            // matches subsets[i].
            foreach (string name in subsets)
            {
                PeString.SubsetLabels[count] = name;
                count++;
            }

            #endregion

            #region Harmonic Specific Stuff

            if (harmMode)
            {
                // Bar widths come from the X spacing in xData and are set before plot methods are
                // chosen.
                SetPlotBarWidth(xData);

                if ((harmLeft && !harmRight))
                {
                    tipper1.SetLayout(leftSide, rightSide, this.gs.subsets, channels, channelsR);
                }

                else if ((harmRight && !harmLeft))
                {
                    tipper1.SetLayout(leftSide, rightSide, this.gs.subsets, channels, channelsR);
                }

                PeGrid.Configure.ManualScaleControlX = ManualScaleControl.MinMax;

                if (harmLeft)
                {
                    PePlot.RYAxisComparisonSubsets = 0;

                    // Left subsets are indexes 0 to subsets.Length - RYCompare - 1; with 6 subsets
                    // and RYCompare 2 that is 0 to 3 drawn as bars, and 4 to 5 belong to the right
                    // axis.
                    for (int u = 0; u < subsets.Length - RYCompare; u++)
                        PePlot.Methods[u] = SGraphPlottingMethods.Bar;

                    // Sets the harmonic Y range with a lower bound of 0 and the sentinel upper
                    // value passed as is to lAxis.
                    lAxis.setAutoMinMax(0, -9999.1086);
                }

                if (harmRight)
                {
                    PePlot.RYAxisComparisonSubsets = 0;

                    // Right-axis harmonic subsets are drawn as unlinked lines so they can sit over
                    // left-axis bars.
                    for (int u = subsets.Length - RYCompare; u < subsets.Length; u++)
                        PePlot.Methods[u] = SGraphPlottingMethods.UnlinkedLine;

                    if (!harmLeft)
                    {
                        // With harmonics only on the right, the left subsets are ordinary lines
                        // rather than bars.
                        for (int u = 0; u < subsets.Length - RYCompare; u++)
                            PePlot.Methods[u] = SGraphPlottingMethods.Line;
                    }

                    rAxis.setAutoMinMax(0, -9999.1086);
                }
                else
                {
                    // Without right-side harmonics, the right subsets are linked lines, but only
                    // when the last label is not null.
                    if (subsets.Last() != null)
                    {
                        for (int u = subsets.Length - RYCompare; u < subsets.Length; u++)
                            PePlot.Methods[u] = SGraphPlottingMethods.LinkedLine;
                    }
                }
            }
            else
            {
                // Outside harmonic mode, left subsets are lines and right subsets linked lines.
                PePlot.RYAxisComparisonSubsets = 0;

                for (int u = subsets.Length - RYCompare; u < subsets.Length; u++)
                    PePlot.Methods[u] = SGraphPlottingMethods.LinkedLine;

                for (int u = 0; u < subsets.Length - RYCompare; u++)
                    PePlot.Methods[u] = SGraphPlottingMethods.Line;
            }

            PeGrid.Configure.ManualScaleControlX = ManualScaleControl.MinMax;

            #endregion

            #region XAxis Scaling

            if (mode == TabType.TREND && demandOne)
            {
                // Needs an X label that starts with the integration period in minutes followed by
                // "m"; e.g. a label starting "15m" gives 15.
                integrationPeriod = Convert.ToInt16(PeString.XAxisLabel.Substring(0, PeString.XAxisLabel.IndexOf("m")));

                // Half a demand interval in days, e.g. 15 minutes gives 15 / 60 / 24 / 2 ≈ 0.0052
                // days (7.5 minutes); it shifts demand bars and pads the X range.
                demandBarOffset = integrationPeriod / 60.0d / 24.0d / 2.0d;
            }

            if (mode == TabType.TREND)
            {
                if (!demandOne)
                {
                    // The full data span is stored as the X axis's original range, and startTime
                    // becomes the first sample's time.
                    xaxis.SetOriginal(xData[0], xData.Last(), PeData.DateTimeMode, interval1);
                    startTime = TimeHelper.FromDaysOffset(xData[0]);
                }
                else
                {
                    // Demand graphs shift both ends by half a bar so the stored range and
                    // startTime match the bar positions.
                    double first = xData.First() + demandBarOffset;
                    double last = xData.Last() + demandBarOffset;

                    xaxis.SetOriginal(first,last, PeData.DateTimeMode, interval1);
                    startTime = TimeHelper.FromDaysOffset(first);
                }
            }
            else if (mode == TabType.IEC_61000)
            {
                xaxis.SetOriginal(xData[0], xData.Last(), PeData.DateTimeMode, interval1);
                startTime = TimeHelper.FromDaysOffset(xData[0]);
                // IEC graphs also set the zoom window to the full data span, so any earlier zoom
                // is dropped.
                PeGrid.Configure.ManualMinX = PeGrid.Zoom.MinX = xData[0];
                PeGrid.Configure.ManualMaxX = PeGrid.Zoom.MaxX = xData.Last();
            }
            else if (mode == TabType.WAVEFORM)
            {
                // Continuous and non-continuous files pass 1 and 0 respectively as the fourth
                // argument; the range is always the startTime to endTime fields.
                if (AppContext.File.IsContinuous())
                    xaxis.SetOriginal(startTime.ToDaysOffset(), endTime.ToDaysOffset(), false, 1, frequency);
                else
                    xaxis.SetOriginal(startTime.ToDaysOffset(), endTime.ToDaysOffset(), false, 0, frequency);

                // The waveform start record is passed after SetOriginal, as an integer.
                xaxis.SetWaveformStartRecord((int)WaveformStartRecord);
            }

            #region Single Cycle XAxis Range

            else if (mode == TabType.CURRENT_INRUSH || mode == TabType.VOLTAGE_SPIKE || mode == TabType.VOLTAGE_UO)
            {
                // Requires m_Parent to be an EventTab and the open file a TSQFile; the as-casts
                // give null otherwise and the calls then fail.
                EventRecord record = ((AppContext.File) as TSQFile).GetEventRecord(((this.m_Parent as EventTab)).GetEventType(), (this.m_Parent as EventTab).GetCurrentRecordNumber());

                int samplesPerCycle = (this.m_Parent as EventTab).GetSamplesPerCycle();

                // Step between samples, 1 divided by frequency and then by samplesPerCycle; this
                // local reads the parent tab's samples per cycle, not the field of the same name.
                double sampleFreq = 1 / frequency / samplesPerCycle;

                if (!harmMode)
                {
                    xaxis.SetEventRecord(record, leftSide.SecondQualifier);

                    if (leftSide.SecondQualifier == SECOND_QUALIFIER.RMS)
                    {
                        // RMS values come two per cycle, so the step is half a cycle: at frequency
                        // 60 this is about 0.00833 s.
                        sampleFreq = 1.0 / frequency / 2;

                        // The range runs from (pre-trigger count - 1) steps before startTime to
                        // (Points - pre-trigger count) steps after it; with 10 pre-trigger
                        // samples, 100 points and 0.00833 s steps that is about -0.075 s to +0.75
                        // s, i.e. 99 steps for 100 points.
                        xaxis.SetOriginal((startTime.AddSeconds(-(record.GetNumPreTriggerRMSSamples() - 1) * sampleFreq)).ToDaysOffset(), (startTime.AddSeconds((PeData.Points - record.GetNumPreTriggerRMSSamples()) * sampleFreq)).ToDaysOffset(), true, sampleFreq, frequency);
                    }
                    else
                    {
                        // For non-RMS data the xData values are treated as seconds after
                        // startTime.
                        xaxis.SetOriginal((startTime.AddSeconds(xData[0])).ToDaysOffset(), (startTime.AddSeconds(xData.Last())).ToDaysOffset(), false, interval1, frequency);
                    }
                }
            }
            else if (mode == TabType.CW_CURRENT_INRUSH || mode == TabType.CW_VOLTAGE_SPIKE || mode == TabType.CW_VOLTAGE_UO)
            {
                // Direct cast, so m_Parent must be a CWEventTab here or this throws
                // InvalidCastException.
                CWEventRecord record = ((CWEventTab) m_Parent).SelectedEvent;

                //CWs are always 2 half-cycle samples per cycle
                double sampleFreq = 1 / frequency / 2;

                if (!harmMode)
                {
                    xaxis.SetEventRecord(record, leftSide.SecondQualifier);

                    if (leftSide.SecondQualifier == SECOND_QUALIFIER.RMS)
                    {
                        xaxis.SetOriginal((startTime.AddSeconds(-(record.GetNumPreTriggerRMSSamples() - 1) * sampleFreq)).ToDaysOffset(), (startTime.AddSeconds((PeData.Points - record.GetNumPreTriggerRMSSamples()) * sampleFreq)).ToDaysOffset(), true, sampleFreq, frequency);
                    }
                    else
                    {
                        xaxis.SetOriginal((startTime.AddSeconds(xData[0])).ToDaysOffset(), (startTime.AddSeconds(xData.Last())).ToDaysOffset(), false, interval1, frequency);
                    }
                }
            }
            else if (mode == TabType.CALCULATED_EVENTS)
            {
                DateTime triggerTime = ((CalculatedEventsTab) m_Parent).SelectedEventRecord.TriggerTime;

                // Scales xData to seconds, matching the X label: with interval1 of 120 an xData
                // minimum of -2 becomes 120 seconds before the trigger time.
                double minutes = (interval1 < 60) ? 1 : 60;

                double xMin = (triggerTime.AddSecondsHighResolution(xData.Min() * minutes)).ToDaysOffset();
                double xMax = (triggerTime.AddSecondsHighResolution(xData.Max() * minutes)).ToDaysOffset();

                xaxis.SetOriginal(xMin, xMax, false, 0);
            }

            #endregion

            //only do this for non-continuous single cycles so it doesn't autoscale all the time
            //also we need to make sure our current Quantity is the same as last time we were here
            //also check harmonics states, ie if moving between waveform and harmonics
            if (mode != TabType.WAVEFORM && !continuousManual && xaxis.GetAuto() || (lqChanged &&
                mode != TabType.TREND && (harmMode || previousharmMode || xaxis.GetAuto())) || (rqChanged &&
                mode != TabType.TREND && (harmMode || previousharmMode || xaxis.GetAuto())))
            {
                //get the min and max X from the data
                PeGrid.Configure.ManualMinX = xData.First();
                PeGrid.Configure.ManualMaxX = xData.Last();

                if (demandOne)
                {
                    // Demand graphs widen the X range by half a bar on each side so the first and
                    // last bars are not clipped.
                    PeGrid.Configure.ManualMinX = xData.First() - demandBarOffset;
                    PeGrid.Configure.ManualMaxX = xData.Last() + demandBarOffset;
                }
            }

            #region Single Point Plotting

            //change the points type if there is only one data point
            if (PeData.Points == 1)
            {
                // A single point cannot form a line, so its subsets are drawn as dots; the
                // exception is a waveform tab where that side holds harmonics.
                if (mode != TabType.WAVEFORM || !harmLeft)
                {
                    for (int u = 0; u < subsets.Length - RYCompare; u++)
                    {
                        PePlot.Methods[u] = SGraphPlottingMethods.Point;
                        PePlot.SubsetPointTypes[u] = PointType.Dot;
                    }
                }
                if (mode != TabType.WAVEFORM || !harmRight)
                {
                    for (int u = subsets.Length - RYCompare; u < subsets.Length; u++)
                    {
                        // Right-axis single points use the ScatterRY method so they stay on the
                        // right axis.
                        PePlot.Methods[u] = SGraphPlottingMethods.ScatterRY;
                        PePlot.SubsetPointTypes[u] = PointType.Dot;
                    }
                }
            }

            #endregion

            #region Set Colours

            //no point, but makes the graphs draw in subset order
            PePlot.SubsetForPointColors[0] = -1;
            PePlot.SubsetForPointColors[1] = -1;

            #endregion

            // Clears the demand flag after its X-axis uses, so a later call adds no demand offset
            // unless the flag is set again.
            demandOne = false;

            #endregion

            #endregion

            #region Assign X AND Y Axis Values to the Data Array

            // Passes yData and xData to the native chart object with a count of numPoints *
            // PeData.Subsets, so both arrays must hold at least that many values; xData is read
            // with the same count as yData.
            Api.PEvsetW(PeSpecial.HObject, 2140, yData, (numPoints * PeData.Subsets));
            Api.PEvsetW(PeSpecial.HObject, 3013, xData, (numPoints * PeData.Subsets));

            #endregion

            #region Resolve the Min/Max For the Y Siacas_

            // Rebuilds the chart with the new data; the range code below reads ManualMinY,
            // ManualMaxY and their right-axis counterparts back from the grid after this call.
            PeFunction.Reinitialize();

            if (tabType == TabType.TREND || tabType == TabType.CALCULATED_EVENTS || tabType == TabType.IEC_61000)
            {
                // On trend, calculated-event and IEC tabs, an axis whose maximum is below a tenth
                // of the rated value is stretched to that tenth: with ratedL 240 and a maximum of
                // 5 the range becomes 0 to 24, or -24 to 24 for DC.
                if (PeGrid.Configure.ManualMaxY < (ratedL * 0.1) && leftSide.Quantity != QUANTITY.POWER_FACTOR && leftSide.Quantity != QUANTITY.PF_CH4)
                {
                    if (quantityL.Qualifier == QUALIFIER.DC ||
                        (quantityL.Qualifier == QUALIFIER.DEMAND && PeGrid.Configure.ManualMinY < 0)) //may not work for IEC dc
                        lAxis.setAutoMinMax(-ratedL * 0.1, ratedL * 0.1);
                    else if (quantityL.Qualifier == QUALIFIER.POWER)
                        lAxis.setAutoMinMax(
                            Math.Round(PeGrid.Configure.ManualMinY) - (resUnitL + Math.Round(PeGrid.Configure.ManualMinY) % resUnitL),
                            ratedL * 0.1);
                    else
                        lAxis.setAutoMinMax(0, ratedL * 0.1);

                    DoneCalculatingL = true;
                }

                if (PeGrid.Configure.ManualMaxRY < (ratedR * 0.1) && rightSide.Quantity != QUANTITY.POWER_FACTOR && rightSide.Quantity != QUANTITY.PF_CH4)
                {
                    if (quantityR.Qualifier == QUALIFIER.DC ||
                        (quantityR.Qualifier == QUALIFIER.DEMAND && PeGrid.Configure.ManualMinRY < 0))
                        rAxis.setAutoMinMax(-ratedR * 0.1, ratedR * 0.1);
                    else if (quantityR.Qualifier == QUALIFIER.POWER)
                        rAxis.setAutoMinMax(
                            Math.Round(PeGrid.Configure.ManualMinRY) - (resUnitR + Math.Round(PeGrid.Configure.ManualMinRY) % resUnitR),
                            ratedR * 0.1);
                    else
                        rAxis.setAutoMinMax(0, ratedR * 0.1);

                    DoneCalculatingR = true;
                }
            }

            // Only runs when no fixed range was set above and the axis is not auto-locked; event
            // tabs (after TREND) take the control's range as is.
            if (!DoneCalculatingL && !lAxis.autoLocked)
            {
                if (mode > TabType.TREND)
                {
                    lAxis.setAutoMinMax(PeGrid.Configure.ManualMinY, PeGrid.Configure.ManualMaxY);
                }

                else if (quantityL.Qualifier != QUALIFIER.POWER && quantityL.Qualifier != QUALIFIER.DC)
                {
                    // Rounds the maximum up to the next resUnitL step: 237.4 with a step of 50
                    // gives 237 + (50 - 37) = 250; a value already on a step gets a whole extra
                    // step, so 250 becomes 300.
                    lAxis.setAutoMinMax(0, Math.Round(PeGrid.Configure.ManualMaxY) + (resUnitL - (Math.Round(PeGrid.Configure.ManualMaxY) % resUnitL)));
                }
                else if (quantityL.Qualifier == QUALIFIER.DC)
                {
                    // DC ranges are symmetric about zero, so a maximum rounded up to 250 gives
                    // -250 to 250.
                    double calc = Math.Round(PeGrid.Configure.ManualMaxY) + (resUnitL - (Math.Round(PeGrid.Configure.ManualMaxY) % resUnitL));

                    lAxis.setAutoMinMax(calc * -1, calc);
                }
                else
                {
                    // Power axes round the minimum down and the maximum up, the same as above; a
                    // positive minimum of 20 with step 50 gives 20 - (50 + 20) = -50, so the range
                    // always includes zero or below.
                    lAxis.setAutoMinMax(Math.Round(PeGrid.Configure.ManualMinY) - (resUnitL + Math.Round(PeGrid.Configure.ManualMinY) % resUnitL),
                        Math.Round(PeGrid.Configure.ManualMaxY) + ((resUnitL - (Math.Round(PeGrid.Configure.ManualMaxY) % resUnitL))));
                }
            }

            if (!DoneCalculatingR && !rAxis.autoLocked)
            {
                if (mode > TabType.TREND)
                {
                    rAxis.setAutoMinMax(PeGrid.Configure.ManualMinRY, PeGrid.Configure.ManualMaxRY);
                }
                else if (quantityR.Qualifier != QUALIFIER.POWER && quantityR.Qualifier != QUALIFIER.DC)
                {
                    rAxis.setAutoMinMax(0, Math.Round(PeGrid.Configure.ManualMaxRY) + (resUnitR - (Math.Round(PeGrid.Configure.ManualMaxRY) % resUnitR)));
                }
                else if (quantityR.Qualifier == QUALIFIER.DC)
                {
                    double calc = Math.Round(PeGrid.Configure.ManualMaxRY) + (resUnitR - (Math.Round(PeGrid.Configure.ManualMaxRY) % resUnitR));

                    rAxis.setAutoMinMax(calc * -1, calc);
                }
                else
                {
                    rAxis.setAutoMinMax(Math.Round(PeGrid.Configure.ManualMinRY) - (resUnitR + Math.Round(PeGrid.Configure.ManualMinRY) % resUnitR),
                        Math.Round(PeGrid.Configure.ManualMaxRY) + ((resUnitR - (Math.Round(PeGrid.Configure.ManualMaxRY) % resUnitR))));
                }
            }

            #region Handle Scaling

            // Three cases: a manual axis whose quantity changed gets the range saved for the new
            // quantity if one exists; a manual axis with the same quantity gets back the range
            // captured at entry; every other case uses the auto range. A manual axis with no saved
            // range falls to the third branch because lqChanged is true.
            if (!lAxis.Auto() & lqChanged && (double)scaling[key + "max"] != -9999d)
            {
                PeGrid.Configure.ManualScaleControlY = ManualScaleControl.MinMax;
                PeGrid.Configure.ManualMaxY = (double)scaling[key + "max"];
                PeGrid.Configure.ManualMinY = (double)scaling[key + "min"];
            }
            else if (!lAxis.Auto() && !lqChanged)
            {
                PeGrid.Configure.ManualScaleControlY = ManualScaleControl.MinMax;
                PeGrid.Configure.ManualMaxY = origMaxY;
                PeGrid.Configure.ManualMinY = origMinY;
            }
            else if (lAxis.Auto() || lqChanged)
            {
                PeGrid.Configure.ManualScaleControlY = ManualScaleControl.MinMax;
                PeGrid.Configure.ManualMaxY = lAxis.AxisMax();
                PeGrid.Configure.ManualMinY = lAxis.AxisMin();
            }

            // Same three-way choice as the left axis, using key2, the captured right range and
            // rAxis.
            if (!rAxis.Auto() & rqChanged && (double)scaling[key2 + "max"] != -9999d)
            {
                PeGrid.Configure.ManualScaleControlRY = ManualScaleControl.MinMax;
                PeGrid.Configure.ManualMaxRY = (double)scaling[key2 + "max"];
                PeGrid.Configure.ManualMinRY = (double)scaling[key2 + "min"];
            }
            else if (!rAxis.Auto() && !rqChanged)
            {
                PeGrid.Configure.ManualScaleControlRY = ManualScaleControl.MinMax;
                PeGrid.Configure.ManualMaxRY = origMaxRY;
                PeGrid.Configure.ManualMinRY = origMinRY;
            }
            else if (rAxis.Auto() || rqChanged)
            {
                PeGrid.Configure.ManualScaleControlRY = ManualScaleControl.MinMax;
                PeGrid.Configure.ManualMaxRY = rAxis.AxisMax();
                PeGrid.Configure.ManualMinRY = rAxis.AxisMin();
            }

            #endregion

            #endregion

            //This is tricky, we need to handle harmonic segement XAxis properly
            if (mode == TabType.WAVEFORM || mode == TabType.VOLTAGE_SPIKE || mode == TabType.CURRENT_INRUSH || mode == TabType.VOLTAGE_UO || mode == TabType.CW_VOLTAGE_SPIKE || mode == TabType.CW_CURRENT_INRUSH || mode == TabType.CW_VOLTAGE_UO)
            {
                if (harmLeft || harmRight)
                {
                    // Harmonic graphs on waveform and event tabs need their own X range because
                    // bars centre on harmonic numbers, not on times.
                    PeGrid.Configure.ManualScaleControlX = ManualScaleControl.MinMax;

                    //really we don't need this specifically, any minHarm < xData[0] would work
                    if (maxHarm == 0)
                    {
                        // Inside this branch at least one side is harmonic, so equal flags mean
                        // both are; with only one side harmonic the range starts at xData[1]
                        // instead of xData[0].
                        if (harmLeft == harmRight)
                        {
                            PeGrid.Configure.ManualMinX = xData[0] - barOffset;
                            PeGrid.Configure.ManualMaxX = xData.Last() + barOffset;
                        }

                        else
                        {
                            PeGrid.Configure.ManualMinX = xData[1] - barOffset;
                            PeGrid.Configure.ManualMaxX = xData.Last() + barOffset;
                        }
                    }
                    //here scale the axis so that they can't zoom out past enough to show the maxHarm and minHarm
                    //note that its not xData as everything is scaled to the right channel not necessarily the left
                    else
                    {
                        int index = 0;

                        if (harmLeft != harmRight)
                            index = 1;

                        // Padding is 0.4% of the harmonic span, e.g. harmonics 1 to 51 give 50 *
                        // 0.004 = 0.2 on each side.
                        barOffset = (float)(maxHarm - minHarm) * 0.004f;

                        if (!dcHarm)
                        {
                            PeGrid.Configure.ManualMinX = minHarm - barOffset;
                            PeGrid.Configure.ManualMaxX = maxHarm + barOffset;
                        }
                        else
                        {
                            // With dcHarm set the range starts just below zero so the harmonic-0
                            // bar stays in view.
                            PeGrid.Configure.ManualMinX = -barOffset;
                            PeGrid.Configure.ManualMaxX = maxHarm + barOffset;
                        }

                        //after it's already been set we need to reset
                        if ((minHarm != xData[index] || maxHarm != xData.Last()))
                        {
                            ResetHarmXAxis();
                        }
                    }
                }
                else
                {
                    // An infinite minTime or maxTime means no time window is stored yet, so the
                    // current X range is taken as the window before UpdateHarmonicCycleRange runs.
                    if (double.IsNegativeInfinity(minTime) || double.IsPositiveInfinity(maxTime))
                    {
                        minTime = PeGrid.Configure.ManualMinX;
                        maxTime = PeGrid.Configure.ManualMaxX;
                    }

                    UpdateHarmonicCycleRange();

                    PeGrid.Configure.ManualMinX = minTime;
                    PeGrid.Configure.ManualMaxX = maxTime;
                }
            }

            #region Resolve the Y-Axis Unit Labels

            if (leftSide.TabType == TabType.IEC_61000 && leftSide.Quantity != QUANTITY.NONE)
            {
                // IEC axes add the class returned by IECClassDetector to the label, and the unit
                // in brackets only when unitL is not empty.
                string currentClass = IECClassDetector.Detect(AppContext.File, leftSide, false);
                
                if (unitL != "")
                    PeString.YAxisLabel = leftSide.ToString() + " " + currentClass + " (" + unitL + ")";
                else
                    PeString.YAxisLabel = leftSide.ToString() + " " + currentClass;
            }

            else if (leftSide.Quantity != QUANTITY.POWER_FACTOR && leftSide.Quantity != QUANTITY.PF_CH4)
            {
                if (unitL != "")
                    PeString.YAxisLabel = leftSide.ToString() + " (" + unitL + ")";
                else
                    PeString.YAxisLabel = leftSide.ToString();
            }
            else
            {
                // Power factor labels put the quantity between Lead and Lag, padded with spaces to
                // spread them along the axis; the right axis uses the reverse order.
                PeString.YAxisLabel = PowerView2.Properties.Resources.Lead + "                   " + leftSide.ToString() + "                   " + PowerView2.Properties.Resources.Lag;
            }

            if (rightSide.TabType == TabType.IEC_61000 && rightSide.Quantity != QUANTITY.NONE)
            {
                string currentClass = IECClassDetector.Detect(AppContext.File, rightSide, false);

                if (unitR != "")
                    PeString.RYAxisLabel = rightSide.ToString() + " " + currentClass + " (" + unitR + ")";
                else
                    PeString.RYAxisLabel = rightSide.ToString() + " " + currentClass;
            }

            else if (rightSide.Quantity != QUANTITY.POWER_FACTOR && rightSide.Quantity != QUANTITY.PF_CH4)
            {
                if (unitR !="")
                    PeString.RYAxisLabel = rightSide.ToString() + " (" + unitR + ")";
                else
                    PeString.RYAxisLabel = rightSide.ToString();
            }
            else
            {
                PeString.RYAxisLabel = PowerView2.Properties.Resources.Lag + "                   " + rightSide.ToString() + "                   " + PowerView2.Properties.Resources.Lead;
            }

            #endregion

            // -1 means no single channel was requested, so all channels stay visible.
            if (oneChannelToShow != -1)
                SetChannelToShow(oneChannelToShow);
            
            // Waveform graphs with a non-zero offset are not invalidated here; for them
            // fixXAxis(false) runs below instead.
            if (mode != TabType.WAVEFORM || offset == 0)
                Invalidate();

            ((Pesgo)this).Parent.Cursor = Cursors.Default;


            if (offset != 0)
            {
                fixXAxis(false);
            }

            DodbSubs();

            // Harmonic phase angle arrays are emptied for any side that is no longer harmonic.
            if (!harmLeft)
                harmAnglesL = new float[0];

            if (!harmRight)
                harmAnglesR = new float[0];

            ResetSettings();



            //We just graphed a new file, so we need to update the subset labels on the left hand side gui.
            if(!DoNotSetSubsetLabels)
            {
                // Left labels are taken every minmax subsets from index 0 and right labels every
                // minmaxR subsets after the left block: channels 3 with minmax 2 gives 0, 2, 4,
                // and channelsR 2 with minmaxR 1 then gives 6, 7.
                List<string> subsetsLeft = new List<string>();
                List<string> subsetsRight = new List<string>();

                for(int i = 0; i < channels; ++i)
                {
                    subsetsLeft.Add(PeString.SubsetLabels[minmax*i]);
                }
                for(int i = 0; i < channelsR; ++i)
                {
                    subsetsRight.Add(PeString.SubsetLabels[(channels * minmax) + (minmaxR*i)]);
                }

                this.gs.SetSubsetLabels(subsetsLeft.ToArray(), subsetsRight.ToArray());

                // Trend configuration is refreshed only when labels were refreshed and
                // DoNotSetTrendConfiguration is not set.
                if(!DoNotSetTrendConfiguration)
                {
                    SetTrendConfiguration();
                }

                changeLeftSubs(); // This updated tooltip appropriately.
            }

            // DoNotSetSubsetLabels applies to one call only and is cleared whether or not labels
            // were refreshed.
            DoNotSetSubsetLabels = false;

            // demandOne was cleared earlier in this method, so this runs only if one of the calls
            // since then set it again.
            if (demandOne)
                SetSubsetColours(false);

            SetXAxisForm();

            // OnAdjusted is raised last, after data, ranges and labels are all in place.
            OnAdjusted(EventArgs.Empty);
        }

        #endregion
    }
}
