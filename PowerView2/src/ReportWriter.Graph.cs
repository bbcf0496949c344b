/*
 * Renders one quantity as a bitmap by reconfiguring the shared ProEssentials graph pesgo1 on each
 * call and then capturing it. DrawPESGO picks one of three x-axis schemes: demand or cost values
 * become bars spaced by the demand interval, inrush, spike and UO waveforms get evenly spaced
 * sample times, and all other series take their times from the file's records. The y and x arrays
 * are pushed into the graph with the low-level Api call and the graph is reinitialised before the
 * point colours, bar settings, annotation lines and scale overrides are applied. The fields
 * pesgo1, dog, demandForm, file and bmpSize are shared with the rest of the class, and dog is
 * cleared after each demand chart.
 */
using Gigasoft.ProEssentials;
using Gigasoft.ProEssentials.Enums;
using PowerView2.Extensions;
using PowerView2.Files.IEC;
using PowerView2.Framework;
using AppContext = PowerView2.Framework.AppContext;
using PQProFramework;
using PQProFramework.Extensions;
using PQProFramework.Helpers;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
namespace PowerView2
{
    internal partial class ReportWriter : ICancellable
    {
        /// <summary>
        /// Values equal to -999 mark missing data throughout, both in ydata and in the annotation
        /// arguments. When minmax holds, ydata must be three consecutive blocks of equal length
        /// (Min, Avg, Max), because each block becomes one subset.
        /// </summary>
        private Bitmap DrawPESGO(QuantityUUID code, float[] ydata, bool cost, string subName, bool minmax, string unit, DateTime start, DateTime end, Color lineColor, float annoteMin = -999f,
                                                                                                                                                                           float annoteMax = -999f) {
            // Returns true for an empty array too, so an empty series also hides the Y axis.
            bool allAreNullData = ydata.All(Value => Value == -999f);

            pesgo1.PeGrid.Option.ShowYAxis = ShowAxis.All;
            if (allAreNullData) {
                pesgo1.PeGrid.Option.ShowYAxis = ShowAxis.None;
            }

            if (code.Quantity == QUANTITY.POWER_FACTOR ||
                code.Quantity == QUANTITY.PF_CH4) {
                pesgo1.PeGrid.Option.CustomGridNumbersY = true;
                pesgo1.PeCustomGridNumber += pesgo1_PeCustomGridNumber;
            }

            // Demand and cost series always plot as a single bar subset, whatever minmax was
            // passed in. With minmax, 300 values give 100 points per subset.
            bool costy = false;
            if (code.Qualifier == QUALIFIER.DEMAND ||
                code.Qualifier == QUALIFIER.COST) {
                pesgo1.PeData.Points = ydata.Length;
                costy = true;
                minmax = false;
            }
            else if (!minmax) {
                pesgo1.PeData.Points = ydata.Length;
            }
            else {
                pesgo1.PeData.Points = ydata.Length / 3;
            }

            pesgo1.PeGrid.Configure.ManualScaleControlY = ManualScaleControl.None;
            pesgo1.PeGrid.Configure.ManualScaleControlX = ManualScaleControl.None;
            pesgo1.Size = bmpSize;
            pesgo1.PeString.YAxisLabel = unit;
            pesgo1.PeString.MainTitle = code.ToString();
            if (code.Quantity == QUANTITY.POWER_FREQUENCY) {
                pesgo1.PeString.MainTitle = "FREQ";
            }
            if (code.TabType == TabType.IEC_61000 &&
                code.Quantity != QUANTITY.NONE) {
                pesgo1.PeString.MainTitle += " " + IECClassDetector.Detect(AppContext.File, code, false);
            }
            pesgo1.PeData.DateTimeMode = true;
            pesgo1.PeData.Subsets = 1;

            if (minmax) {
                pesgo1.PeData.Subsets = 3;
            }
            else {
                pesgo1.PeLegend.SubsetsToLegend[0] = 0;
            }

            pesgo1.PeData.UsingXDataii = true;

            pesgo1.PeData.DateTimeMode = true;
            pesgo1.PeString.SubTitle = "";
            pesgo1.PeString.XAxisLabel = "Time";
            pesgo1.PePlot.DataShadows = DataShadows.None;
            pesgo1.PeString.TextShadows = TextShadows.None;
            pesgo1.PeData.NullDataValue = -999d;
            pesgo1.PeData.NullDataValueX = -999d;

            pesgo1.PeConfigure.RenderEngine = RenderEngine.GdiPlus;
            Color desk = Color.White;
            pesgo1.PeColor.Desk = desk;
            pesgo1.PeConfigure.BorderTypes = TABorder.SingleLine;
            pesgo1.PePlot.Option.NullDataGaps = true;
            // Holds one x value per plotted y value. Only the record-time branch fills every
            // subset; the other branches fill just the first Points entries.
            double[] xdata = new double[pesgo1.PeData.Points * pesgo1.PeData.Subsets];
            if (costy) {
                // Dividing by 1440 converts the interval, taken as minutes, into days. Starting
                // half an interval early and adding before each store centres the bars: with 15
                // minutes, xdata[0] lands 7.5 minutes after start.
                double intervalInDays = demandForm.getInterval() / 1440d;
                double nextTime = start.ToDaysOffset() - intervalInDays / 2;
                for (int i = 0; i < pesgo1.PeData.Points; i++) {
                    nextTime += intervalInDays;
                    xdata[i] = nextTime;
                }
            }
            else if (code.TabType == TabType.CURRENT_INRUSH ||
                     code.TabType == TabType.VOLTAGE_SPIKE ||
                     code.TabType == TabType.VOLTAGE_UO) {
                pesgo1.PeString.MainTitle = "";
                int samplesPerPeriod;
                if (code.TabType == TabType.VOLTAGE_SPIKE) {
                    samplesPerPeriod = 1024;
                }
                else {
                    samplesPerPeriod = 256;
                }

                double frequency = file.GetFrequency(start);
                // The multiplier cancels out in the next line, leaving 1 / (frequency ×
                // samplesPerPeriod). At 50 Hz and 256 samples this is 78.125 µs per sample.
                float arrayToRealMultiplier = (float)ydata.Length / (float)samplesPerPeriod;

                double timePerArrayElement = arrayToRealMultiplier / frequency / (samplesPerPeriod * arrayToRealMultiplier);
                double startVal;
                // RMS traces step by half a cycle (10 ms at 50 Hz), and the axis starts 128 such
                // steps below zero.
                if (code.SecondQualifier == SECOND_QUALIFIER.RMS) {
                    timePerArrayElement = 1 / (frequency * 2);
                    startVal = -128 * timePerArrayElement;
                }
                else {
                    pesgo1.PeString.XAxisLabel = "Time (s)";
                    // Raw waveforms use plain seconds from zero, so date-time mode is turned off.
                    pesgo1.PeData.DateTimeMode = false;
                    startVal = 0;
                }


                xdata[0] = startVal;
                for (int i = 1; i < pesgo1.PeData.Points; i++) {
                    xdata[i] = xdata[i - 1] + timePerArrayElement;
                }
            }
            else {

                // Starts at the record closest to start and copies Points record times into every
                // subset, so all subsets share one x axis. ydata must not reach past the last
                // record, or Array.Copy throws.
                int indexToStart = BinarySearch.SearchReturnClosestMatch(file.RecordTimes, 0, file.GetNumRecord(), start, (c, index) => c[index].Time);
                double[] recordTimes = file.RecordTimes.Select(RecordTime => RecordTime.Time.ToDaysOffset()).ToArray();

                for (int i = 0; i < pesgo1.PeData.Subsets; i++) {
                    Array.Copy(recordTimes, indexToStart, xdata, pesgo1.PeData.Points * i, pesgo1.PeData.Points);
                }
            }

            if (minmax) {
                pesgo1.PeString.SubsetLabels[0] = subName + " Min";
                pesgo1.PeString.SubsetLabels[1] = subName + " Avg";
                pesgo1.PeString.SubsetLabels[2] = subName + " Max";
                pesgo1.PePlot.SubsetLineTypes[0] = LineType.Dash;
                pesgo1.PePlot.SubsetLineTypes[1] = LineType.ThinSolid;
                pesgo1.PePlot.SubsetLineTypes[2] = LineType.Dash;
                pesgo1.PePlot.SubsetColors[0] = lineColor;
                pesgo1.PePlot.SubsetColors[1] = lineColor;
                pesgo1.PePlot.SubsetColors[2] = lineColor;
                pesgo1.PeLegend.SubsetsToLegend[0] = 0;
                pesgo1.PeLegend.SubsetsToLegend[1] = 1;
                pesgo1.PeLegend.SubsetsToLegend[2] = 2;
            }
            else {
                pesgo1.PeString.SubsetLabels[0] = subName;
                pesgo1.PePlot.SubsetColors[0] = lineColor;
                pesgo1.PePlot.SubsetLineTypes[0] = LineType.ExtraThickSolid;
            }

            // Passes the whole arrays to the graph in one call. ydata must hold at least Points ×
            // Subsets values.
            Api.PEvsetW(pesgo1.PeSpecial.HObject, (int)idSelect.PEP_faYData, ydata, pesgo1.PeData.Points * pesgo1.PeData.Subsets);
            Api.PEvsetW(pesgo1.PeSpecial.HObject, (int)idSelect.PEP_faXData, xdata, pesgo1.PeData.Points * pesgo1.PeData.Subsets);

            // Reinitialises the graph before the per-point colours, bar method and scale overrides
            // below are applied.
            pesgo1.PeFunction.Reinitialize();

            if (costy) {
                // dog holds run lengths at index 0 and colours at index 1. It is computed here
                // only if it is still null, and it is cleared at the end of this block.
                if (dog == null) {
                    dog = demandForm.getTimesRunThroughPeriods(start, end);
                }
                List<Color> colors = (List<Color>)dog[1];

                List<int> times = (List<int>)dog[0];
                pesgo1.PePlot.SubsetForPointColors[0] = 0;
                int ind = 0;
                int colInd = 0;
                // Each run gets the next colour. For example, runs {3, 2} with colours {A, B}
                // paint points 0–2 in A and points 3–4 in B.
                foreach (int num in times) {
                    for (int i = 0; i < num; i++) {
                        pesgo1.PeColor.PointColors[0, ind] = colors[colInd];
                        ind++;
                    }
                    colInd++;
                }
                pesgo1.PePlot.Methods[0] = SGraphPlottingMethods.Bar;
                int interval = demandForm.getInterval();
                // A bar width of one interval in days makes neighbouring bars touch.
                pesgo1.PePlot.Option.BarWidth = interval / 1440d;

                // Black borders are added only when the chart spans one day or less.
                if ((end - start).TotalDays <= 1) {
                    pesgo1.PeColor.BarBorderColor = Color.Black;
                }


                double intervalInDays = demandForm.getInterval() / 1440d;
                pesgo1.PeGrid.Configure.ManualScaleControlX = ManualScaleControl.MinMax;
                // Padding half an interval on each side keeps the first and last bars fully inside
                // the plot.
                pesgo1.PeGrid.Configure.ManualMinX = xdata[0] - intervalInDays / 2;
                pesgo1.PeGrid.Configure.ManualMaxX = xdata.Last() + intervalInDays / 2;
                dog = null;
            }

            pesgo1.PeAnnotation.Line.YAxisShow = false;
            // Lines are drawn only when a maximum is given. If no minimum is given, both lines sit
            // at the maximum.
            if (annoteMax != -999f) {
                pesgo1.PeAnnotation.Show = true;
                pesgo1.PeAnnotation.InFront = true;
                pesgo1.PeAnnotation.Line.YAxisShow = true;
                pesgo1.PeAnnotation.Line.YAxisColor[0] = Color.Red;
                pesgo1.PeAnnotation.Line.YAxisColor[1] = Color.Red;
                pesgo1.PeAnnotation.Line.YAxis[0] = annoteMin != -999f ? annoteMin : annoteMax;
                pesgo1.PeAnnotation.Line.YAxis[1] = annoteMax;

                bool overAnnotate = false;

                // Extends the manual Y range so that each line is visible. When both bounds need
                // extending, it switches to MinMax control so the new minimum is kept.
                if (annoteMin != -999f && pesgo1.PeGrid.Configure.ManualMinY > annoteMin) {
                    overAnnotate = true;
                    pesgo1.PeGrid.Configure.ManualScaleControlY = ManualScaleControl.Min;
                    pesgo1.PeGrid.Configure.ManualMinY = annoteMin;
                }
                if (pesgo1.PeGrid.Configure.ManualMaxY < annoteMax) {
                    if (overAnnotate) {
                        pesgo1.PeGrid.Configure.ManualScaleControlY = ManualScaleControl.MinMax;
                        pesgo1.PeGrid.Configure.ManualMaxY = annoteMax;
                        pesgo1.PeGrid.Configure.ManualMinY = annoteMin;
                    }
                    else {
                        pesgo1.PeGrid.Configure.ManualScaleControlY = ManualScaleControl.Max;
                        pesgo1.PeGrid.Configure.ManualMaxY = annoteMax;
                    }
                }
            }
            // Runs after the annotation step, so power-factor charts always end up fixed at -1 to
            // 1. The spaces in the label push Lead and Lag towards the two ends of the axis.
            if (code.Quantity == QUANTITY.POWER_FACTOR ||
                code.Quantity == QUANTITY.PF_CH4) {
                pesgo1.PeGrid.Configure.ManualScaleControlY = ManualScaleControl.MinMax;
                pesgo1.PeGrid.Configure.ManualMinY = -1;
                pesgo1.PeGrid.Configure.ManualMaxY = 1;
                pesgo1.PeString.YAxisLabel = "Lead                               Lag";
            }

            if (code.Text.StartsWith("IEC")) {
                makeFlagAnnotations(code);
            }
            // Halves the size set from bmpSize earlier in this method, so repeated calls do not
            // keep shrinking the graph.
            pesgo1.Size = new Size(pesgo1.Width / 2, pesgo1.Height / 2);
            pesgo1.Refresh();
            return pesgo1.GetBitmap();
        }
    }
}
