/*
 * Renders report graphs as bitmaps using the ProEssentials Pesgo scientific graph, one method for
 * IEC quantities and one for trend harmonics. Both methods turn the file's record times into day
 * offsets and find the record index closest to the requested start. They copy that x slice once
 * per subset so every subset shares one time axis. They then set titles, subset labels, colours
 * and the -999 null marker, push the raw Y and X arrays through the Api, reinitialize, and capture
 * a bitmap. DrawIECPESGO reuses the shared pesgo1 control and reads channel selections from
 * rf.IECHarmonics or rf.IECInterharmonics. DrawTrendHarmonicsPESGO builds and disposes its own
 * Pesgo and reads rf.TrendHarmonicsVI.
 */
using Gigasoft.ProEssentials;
using Gigasoft.ProEssentials.Enums;
using PowerView2.Controls;
using PowerView2.Extensions;
using PowerView2.Files.IEC;
using PowerView2.Forms.IEC;
using PowerView2.Framework;
using AppContext = PowerView2.Framework.AppContext;
using PowerView2.Interfaces;
using PQProFramework.Extensions;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using static PowerView2.Controls.IECHarmonicsSelector;

namespace PowerView2
{
    partial class ReportWriter : ICancellable
    {
        #region Helper Methods
        /// <summary>
        /// Draws an IEC quantity graph with pes
        /// </summary>
        /// <param name="code">The quantity code</param>
        /// <param name="ydata">Y Data</param>
        /// <param name="subname">subset name used to extract X representation</param>
        /// <param name="numSubs">Length of subset array</param>
        /// <param name="unit">Unit of the data</param>
        /// <param name="start">Start date (x axis min)</param>
        /// <param name="end">End date (x axis max)</param>
        /// <returns>Bitmap</returns>
        private Bitmap DrawIECPESGO(QuantityUUID code, float[] ydata, string subname, int numSubs, string unit, DateTime start, DateTime end, string graphType = "")
        {
            // Converts every record time in the file, not just the requested range; the range is
            // cut out below by index.
            double[] xdata = file.RecordTimes.Select(RecordTime => RecordTime.Time.ToDaysOffset()).ToArray(); //extracting x points

            // Both indices are the closest record matches to start and end, and endIndex is
            // inclusive.
            int startIndex = BinarySearch.SearchReturnClosestMatch(file.RecordTimes, 0, file.GetNumRecord(), start, (RecordTimes, index) => RecordTimes[index].Time);
            int endIndex = BinarySearch.SearchReturnClosestMatch(file.RecordTimes, 0, file.GetNumRecord(), end, (RecordTimes, index) => RecordTimes[index].Time);
            
            // With startIndex 10 and endIndex 19 this gives 10 points per subset.
            int points = endIndex - startIndex + 1;

            // Holds one copy of the time slice per subset, laid end to end: with 10 points and 3
            // subsets, subset i fills entries i*10 through i*10+9.
            double[] x = new double[points * numSubs];
            // y refers to the same array as ydata, and it is only read for the all-null test
            // below.
            float[] y = ydata;

            for (int i = 0; i < numSubs; i++) { Array.Copy(xdata, startIndex, x, i * points, points); }

            // True when every sample equals the -999 null marker set on the graph below, and also
            // true for an empty array.
            bool AllNull = y.All(Value => Value == -999);

            // The prefix is set only for the unbalance and harmonics quantities listed here and
            // stays null for any other quantity.
            string prefix = null;
            switch (code.Quantity)
            {
                case QUANTITY.IEC_VUNBALANCE:
                case QUANTITY.IEC_HARMONICS:
                    prefix = "V";
                    break;

                case QUANTITY.IEC_IUNBALANCE:
                case QUANTITY.IEC_CURRENT_HARMONICS:
                    prefix = "I";
                    break;
            }

            // IEC Only
            IECReportHarmonicsForm.Harmonics iecharmreportstates;
            IECReportInterharmonicsForm.Interharmonics iecinterharmreportstates;

            State iecharmstate = null;
            IECInterharmonicsSelector.State iecinterharmstate = null;

            // num is the single channel chosen in the selector; in All mode it is set to 5 so the
            // label code below numbers channels by subset position instead.
            int num = 0;        // number of harmonics
            string sel = null;  // selection filter
            int[] selectionValues = null;
            bool[] selectionEnabled = null;

            switch (code.Quantity)
            {
                case QUANTITY.IEC_HARMONICS:
                case QUANTITY.IEC_CURRENT_HARMONICS:

                    // The harmonics report state holds separate voltage and current selector
                    // states, picked by the quantity.
                    iecharmreportstates = rf.IECHarmonics;
                    if (code.Quantity == QUANTITY.IEC_HARMONICS)
                        iecharmstate = iecharmreportstates.VState;
                    if (code.Quantity == QUANTITY.IEC_CURRENT_HARMONICS)
                        iecharmstate = iecharmreportstates.IState;
                    num = iecharmstate.Number;

                    if (iecharmstate.Mode == ChannelMode.All)
                        num = 5;

                    sel = prefix + "-Gsg";
                    // selectionValues and selectionEnabled run in parallel, and entry k describes
                    // subset k.
                    selectionValues = iecharmstate.Selections.Select(Selection => Selection.Value.Value).ToArray();
                    selectionEnabled = iecharmstate.Selections.Select(Selection => Selection.Enabled).ToArray();
                    break;

                case QUANTITY.IEC_INTERHARMONICS:
                case QUANTITY.IEC_CURRENT_INTERHARMONICS:

                    iecinterharmreportstates = rf.IECInterharmonics;
                    if (code.Quantity == QUANTITY.IEC_INTERHARMONICS)
                        iecinterharmstate = iecinterharmreportstates.VState;
                    if (code.Quantity == QUANTITY.IEC_CURRENT_INTERHARMONICS)
                        iecinterharmstate = iecinterharmreportstates.IState;
                    num = iecinterharmstate.Number;

                    if (iecinterharmstate.Mode == IECInterharmonicsSelector.ChannelMode.All)
                        num = 5;

                    // Interharmonic labels use the "-Cisg" group name where harmonics use "-Gsg".
                    sel = prefix + "-Cisg";
                    selectionValues = iecinterharmstate.Selections.Select(Selection => Selection.Value.Value).ToArray();
                    selectionEnabled = iecinterharmstate.Selections.Select(Selection => Selection.Enabled).ToArray();
                    break;
            }

            // When every sample is null the Y axis is still drawn, so an empty graph keeps its
            // frame.
            pesgo1.PeGrid.Option.ShowYAxis = AllNull ? ShowAxis.ShowAlways : ShowAxis.All;
            // Points is the count per subset, matching the slice length copied into x.
            pesgo1.PeData.Points = points;
            pesgo1.PeGrid.Configure.ManualScaleControlY = ManualScaleControl.None;
            pesgo1.Size = bmpSize;
            pesgo1.PeString.YAxisLabel = unit;
            // The title adds the class text that IECClassDetector returns for AppContext.File and
            // this code.
            pesgo1.PeString.MainTitle = code.ToString() + " " + IECClassDetector.Detect(AppContext.File, code, false);
            if(graphType != "")
                pesgo1.PeString.MainTitle += " - " + graphType;
            pesgo1.PeData.DateTimeMode = true;
            pesgo1.PeData.Subsets = numSubs;
            pesgo1.PeData.UsingXDataii = true;
            pesgo1.PeData.DateTimeMode = true;
            pesgo1.PeString.SubTitle = "";
            pesgo1.PeString.XAxisLabel = "Time";
            pesgo1.PePlot.DataShadows = DataShadows.None;
            pesgo1.PeString.TextShadows = TextShadows.NoShadows;
            // Sets the same -999 value tested by AllNull, so those samples are treated as missing
            // on both axes.
            pesgo1.PeData.NullDataValue = -(double)999;
            pesgo1.PeData.NullDataValueX = -(double)999;
            pesgo1.PeConfigure.RenderEngine = RenderEngine.Gdi;
            pesgo1.PeColor.Desk = Color.White;    // Set all desktop color to white for color for printing on graph and export feature
            pesgo1.PeConfigure.BorderTypes = TABorder.SingleLine;

            //label subsets
            if (code.Quantity == QUANTITY.IEC_VUNBALANCE || code.Quantity == QUANTITY.IEC_IUNBALANCE) // V/I Unbalance
                pesgo1.PeString.SubsetLabels[0] = "Negative Sequence";
            else if (code.Quantity == QUANTITY.IEC_HARMONICS || code.Quantity == QUANTITY.IEC_CURRENT_HARMONICS || code.Quantity == QUANTITY.IEC_INTERHARMONICS || code.Quantity == QUANTITY.IEC_CURRENT_INTERHARMONICS)
            {
                // In One mode with Number 2 every label reads "Ch2"; in All mode (num 5) the
                // subsets are labelled Ch1 to Ch4 by position.
                int ch = num;
                if (num == 5)
                    ch = 1;
                // For example, ch 2, sel "V-Gsg" and a first selection value of 3 give the label
                // "Ch2 V-Gsg3".
                pesgo1.PeString.SubsetLabels[0] = string.Format("Ch{0} {1}{2}", ch, sel, selectionValues[0]);
            }
            else
                pesgo1.PeString.SubsetLabels[0] = "Ch1";

            //set colors and line types
            pesgo1.PePlot.SubsetLineTypes[0] = LineType.ThinSolid;
            // Subsets 0 to 3 always get red, yellow, blue and green in that order.
            pesgo1.PePlot.SubsetColors[0] = Color.Red;
            // Legend slot k is mapped to subset k.
            pesgo1.PeLegend.SubsetsToLegend[0] = 0;
            // A disabled selection still has its data loaded, but the subset is hidden, since
            // false converts to 0 and true to 1.
            if (code.Quantity == QUANTITY.IEC_HARMONICS || code.Quantity == QUANTITY.IEC_CURRENT_HARMONICS || code.Quantity == QUANTITY.IEC_INTERHARMONICS || code.Quantity == QUANTITY.IEC_CURRENT_INTERHARMONICS)
                pesgo1.PeData.SubsetsToShow[0] = Convert.ToInt32(selectionEnabled[0]);

            // Only subsets 0 to 3 get labels, colours and visibility here; a fifth or later subset
            // is left as the control already has it.
            if (numSubs > 1)
            {
                //label subsets
                if (code.Quantity == QUANTITY.IEC_VUNBALANCE || code.Quantity == QUANTITY.IEC_IUNBALANCE)
                    pesgo1.PeString.SubsetLabels[1] = "Zero Sequence";
                else if (code.Quantity == QUANTITY.IEC_HARMONICS || code.Quantity == QUANTITY.IEC_CURRENT_HARMONICS || code.Quantity == QUANTITY.IEC_INTERHARMONICS || code.Quantity == QUANTITY.IEC_CURRENT_INTERHARMONICS)
                {
                    int ch = num;
                    if (num == 5)
                        ch = 2;
                    pesgo1.PeString.SubsetLabels[1] = string.Format("Ch{0} {1}{2}", ch, sel, selectionValues[1]);
                }
                else
                    pesgo1.PeString.SubsetLabels[1] = "Ch2";

                //set colors and line types
                pesgo1.PePlot.SubsetLineTypes[1] = LineType.ThinSolid;
                pesgo1.PePlot.SubsetColors[1] = Color.Yellow;
                pesgo1.PeLegend.SubsetsToLegend[1] = 1;
                if (code.Quantity == QUANTITY.IEC_HARMONICS || code.Quantity == QUANTITY.IEC_CURRENT_HARMONICS || code.Quantity == QUANTITY.IEC_INTERHARMONICS || code.Quantity == QUANTITY.IEC_CURRENT_INTERHARMONICS)
                    pesgo1.PeData.SubsetsToShow[1] = Convert.ToInt32(selectionEnabled[1]);
            }

            // This block has no unbalance branch, so an unbalance graph with a third subset would
            // label it "Ch3".
            if (numSubs > 2)
            {
                //label subsets
                if (code.Quantity == QUANTITY.IEC_HARMONICS || code.Quantity == QUANTITY.IEC_CURRENT_HARMONICS || code.Quantity == QUANTITY.IEC_INTERHARMONICS || code.Quantity == QUANTITY.IEC_CURRENT_INTERHARMONICS)
                {
                    int ch = num;
                    if (num == 5)
                        ch = 3;
                    pesgo1.PeString.SubsetLabels[2] = string.Format("Ch{0} {1}{2}", ch, sel, selectionValues[2]);
                }
                else
                    pesgo1.PeString.SubsetLabels[2] = "Ch3";

                //set colors and line types
                pesgo1.PePlot.SubsetLineTypes[2] = LineType.ThinSolid;
                pesgo1.PePlot.SubsetColors[2] = Color.Blue;
                pesgo1.PeLegend.SubsetsToLegend[2] = 2;
                if (code.Quantity == QUANTITY.IEC_HARMONICS || code.Quantity == QUANTITY.IEC_CURRENT_HARMONICS || code.Quantity == QUANTITY.IEC_INTERHARMONICS || code.Quantity == QUANTITY.IEC_CURRENT_INTERHARMONICS)
                    pesgo1.PeData.SubsetsToShow[2] = Convert.ToInt32(selectionEnabled[2]);
            }

            if (numSubs > 3)
            {
                //label subsets
                if (code.Quantity == QUANTITY.IEC_HARMONICS || code.Quantity == QUANTITY.IEC_CURRENT_HARMONICS || code.Quantity == QUANTITY.IEC_INTERHARMONICS || code.Quantity == QUANTITY.IEC_CURRENT_INTERHARMONICS)
                {
                    int ch = num;
                    if (num == 5)
                        ch = 4;
                    pesgo1.PeString.SubsetLabels[3] = string.Format("Ch{0} {1}{2}", ch, sel, selectionValues[3]);
                }
                else
                    pesgo1.PeString.SubsetLabels[3] = "Ch4";

                //set colors and line types
                pesgo1.PePlot.SubsetLineTypes[3] = LineType.ThinSolid;
                pesgo1.PePlot.SubsetColors[3] = Color.Green;
                pesgo1.PeLegend.SubsetsToLegend[3] = 3;
                if (code.Quantity == QUANTITY.IEC_HARMONICS || code.Quantity == QUANTITY.IEC_CURRENT_HARMONICS || code.Quantity == QUANTITY.IEC_INTERHARMONICS || code.Quantity == QUANTITY.IEC_CURRENT_INTERHARMONICS)
                    pesgo1.PeData.SubsetsToShow[3] = Convert.ToInt32(selectionEnabled[3]);
            }

            //load Y and X
            Api.PEvsetW(pesgo1.PeSpecial.HObject, 2140, ydata, ydata.Length);
            // The X array length is points times numSubs, which matches the Y data only when ydata
            // has that many samples.
            Api.PEvsetW(pesgo1.PeSpecial.HObject, 3013, x, x.Length);
            // The control is first sized to bmpSize and then halved, so the captured bitmap is
            // half of bmpSize in each direction.
            pesgo1.Size = new Size(pesgo1.Width / 2, pesgo1.Height / 2);
            // Reinitialize has to run after the data load and every property change, and before
            // Refresh and GetBitmap, or the capture shows stale settings.
            pesgo1.PeFunction.Reinitialize();
            pesgo1.Refresh();
            // pesgo1 is a shared field, so settings made here, such as labels or SubsetsToShow for
            // higher subsets, stay on the control into later calls.
            return pesgo1.GetBitmap();
        }

        /// <summary>
        /// Draws a trend harmonic graph using pesgo.
        /// </summary>
        /// <returns>Bitmap</returns>
        private Bitmap DrawTrendHarmonicsPESGO(DataRequestResult result, DateTime start, DateTime end)
        {
            Forms.HarmonicsForm.Harmonics reportstates = rf.TrendHarmonicsVI;
            // Colours are picked by the selection's position in the selector, not by its position
            // among the enabled selections.
            Color[] harmonicColors = new Color[] { Color.Red, Color.Yellow, Color.Blue, Color.Green };
            QuantityUUID Code = result.Code;
            float[] Data = result.Data.YData;
            string Unit = result.Unit;
            int NumRecords = result.NumRecords;

            // A selector state is chosen only for VOLTAGE and CURRENT codes.
            HarmonicsSelector.State hState = null;
            string Type = null;
            switch (Code.Quantity)
            {
                case QUANTITY.VOLTAGE:
                    hState = reportstates.VState;
                    Type = "V";
                    break;
                case QUANTITY.CURRENT:
                    hState = reportstates.IState;
                    Type = "I";
                    break;
            }

            // Harmonics, Channels and HarmonicColors are built in the same selection order over
            // enabled entries only, so index i in each refers to the same subset.
            double[] Harmonics = hState.Selections.Where(Selection => Selection.Enabled).Select(Selection => Selection.Harmonic).ToArray();

            List<int> Channels = new List<int>();
            List<Color> HarmonicColors = new List<Color>();
            for (int i = 0; i < hState.Selections.Length; i++)
            {
                if (hState.Selections[i].Enabled)
                {
                    // In One mode every enabled selection uses the chosen channel; in All mode
                    // selection i maps to channel i+1, so enabled selections 0 and 2 give Channels
                    // [1, 3].
                    switch (hState.Mode)
                    {
                        case HarmonicsSelector.ChannelMode.One:
                            Channels.Add(hState.Number);
                            break;
                        case HarmonicsSelector.ChannelMode.All:
                            Channels.Add(i + 1);
                            break;
                    }
                    HarmonicColors.Add(harmonicColors[i]);
                }
            }

            // Each label reads like "V1 Harm 3": type, channel, then harmonic number.
            string[] just = new string[Harmonics.Length];
            for (int i = 0; i < Harmonics.Length; i++)
                just[i] = string.Format("{0}{1} Harm {2}", Type, Channels[i], Harmonics[i]);

            List<float> ydata = new List<float>();
            // In One mode Data already holds a single series and is used as is; in All mode Data
            // stores channels back to back, each NumRecords long.
            switch (hState.Mode)
            {
                case HarmonicsSelector.ChannelMode.One:
                    ydata.AddRange(Data);  //straight read
                    break;
                case HarmonicsSelector.ChannelMode.All:
                    // yd is reused for each channel; AddRange copies its values, so later
                    // overwrites do not change earlier entries.
                    float[] yd = new float[NumRecords];
                    foreach (int item in Channels)
                    {
                        // Channel n starts at (n-1)*NumRecords; with 100 records, channel 3 is
                        // copied from offset 200.
                        Array.Copy(Data, (item - 1) * NumRecords, yd, 0, NumRecords); //extracting channel
                        ydata.AddRange(yd);
                    }
                    break;
            }

            // The local control is disposed when the using block ends, which happens after
            // GetBitmap has produced the returned bitmap.
            using (Pesgo pegsv = new Pesgo())
            {
                pegsv.PeGrid.Option.ShowYAxis = ShowAxis.All;
                // Each subset spans NumRecords points, the length of the result, not a range
                // worked out from start and end.
                pegsv.PeData.Points = NumRecords;
                pegsv.PeGrid.Configure.ManualScaleControlY = ManualScaleControl.None;
                pegsv.Size = bmpSize;
                pegsv.PeString.YAxisLabel = Unit;
                pegsv.PeString.MainTitle = Code.ToString();
                pegsv.PeData.DateTimeMode = true;
                pegsv.PeData.Subsets = just.Length;
                pegsv.PeData.UsingXDataii = true;
                pegsv.PeData.DateTimeMode = true;
                pegsv.PeString.SubTitle = "";
                pegsv.PeString.XAxisLabel = "Time";
                pegsv.PePlot.DataShadows = DataShadows.None;
                pegsv.PeString.TextShadows = TextShadows.NoShadows;
                pegsv.PeData.NullDataValue = -(double)999;
                pegsv.PeData.NullDataValueX = -(double)999;

                pegsv.PeConfigure.RenderEngine = RenderEngine.Gdi;
                pegsv.PeColor.Desk = Color.White;    // Set all desktop color to white for color for printing on graph and export feature
                pegsv.PeConfigure.BorderTypes = TABorder.SingleLine;
                // Samples equal to -999 break the line instead of being joined across.
                pegsv.PePlot.Option.NullDataGaps = true; // or false if no gaps wanted

                //x values list (or array)
                double[] x = new double[pegsv.PeData.Points * pegsv.PeData.Subsets];

                // Only the start index is looked up; the x slice then runs for Points records from
                // that index.
                int StartIndex = BinarySearch.SearchReturnClosestMatch(file.RecordTimes, 0, file.GetNumRecord(), start, (File, index) => File[index].Time);
                double[] xdata = file.RecordTimes.Select(RecordTime => RecordTime.Time.ToDaysOffset()).ToArray(); //extracting x points

                //extracting correct length and position
                for (int i = 0; i < pegsv.PeData.Subsets; i++) { Array.Copy(xdata, StartIndex, x, pegsv.PeData.Points * i, pegsv.PeData.Points); }

                //load subsetlabels
                for (int i = 0; i < HarmonicColors.Count; i++)
                {
                    // HarmonicColors.Count equals just.Length, so every subset gets a label, a
                    // colour and a thick line.
                    pegsv.PeString.SubsetLabels[i] = just[i];
                    pegsv.PePlot.SubsetColors[i] = HarmonicColors[i];
                    pegsv.PePlot.SubsetLineTypes[i] = LineType.ExtraThickSolid;
                }

                //load Y and X
                Api.PEvsetW(pegsv.PeSpecial.HObject, 2140, ydata.ToArray(), pegsv.PeData.Points * pegsv.PeData.Subsets);
                // The Y and X loads both pass Points times Subsets as their length, so ydata needs
                // that many samples.
                Api.PEvsetW(pegsv.PeSpecial.HObject, 3013, x, pegsv.PeData.Points * pegsv.PeData.Subsets);
                // The same halving as the IEC graph: the bitmap comes out at half of bmpSize.
                pegsv.Size = new Size(pegsv.Width / 2, pegsv.Height / 2);
                pegsv.PeFunction.Reinitialize();
                pegsv.Refresh();

                // Reinitialize and Refresh above have to run before this capture so it reflects
                // the loaded data.
                return pegsv.GetBitmap();
            }
        }
        #endregion
    }
}
