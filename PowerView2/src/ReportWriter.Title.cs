/*
 * Adds three pieces to ReportWriter: flag brackets on the pesgo1 chart, relabelled grid numbers
 * for one of its axes, and a two-page PDF title section. makeFlagAnnotations shares the
 * numPrevAnnotations field with its own later calls. Each call first hides every annotation slot
 * the previous call used, then writes new ones from index 1 upward and stores the new count. It
 * reads X positions from pesgo1.PeData.Xii, so the chart data must be loaded before it runs.
 * MakePDFTitle builds its pages through PdfPageDrawer and returns the document without saving it.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using Gigasoft.ProEssentials.Enums;
using Gigasoft.ProEssentials;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using PowerView2.Helpers;
using PowerView2.Helpers.DrawingHelpers;
using PowerView2.Interfaces;
using PowerView2.Framework;
using AppContext = PowerView2.Framework.AppContext;

namespace PowerView2
{
    partial class ReportWriter : ICancellable
    {
        /// <summary>
        /// Turns the IEC flag record arrays into bracket annotations on pesgo1. Each array holds
        /// [start, end] record pairs. Adjacent pairs are joined into one run, and each run gets
        /// four annotations at a fixed height. The quantity of code decides which arrays are drawn
        /// and at which height.
        /// </summary>
        private void makeFlagAnnotations(QuantityUUID code)
        {
            // Only 50 and 60 give labels. Any other reference frequency leaves the two cycle
            // labels empty, but their runs are still drawn.
            int refFreq = (int)AppContext.File.GetRefFrequency();
            string str12Cycles = "";
            string str180Cyles = "";
            if (refFreq == 50)
            {
                str12Cycles = "10 cyc";
                str180Cyles = "150 cyc";
            }
            else if (refFreq == 60)
            {
                str12Cycles = "12 cyc";
                str180Cyles = "180 cyc";
            }
            // New annotations start at index 1. Index 0 is hidden by the loop below but not
            // written again in this method.
            int numAnno = 1;
            // Moves every slot used by the previous call off the plot (-9999), turns it white and
            // sets its type to 0. This stops stale flags from showing when the new set is shorter.
            for (int ii = 0; ii < numPrevAnnotations; ii++)
            {
                pesgo1.PeAnnotation.Graph.X[ii] = -9999.0;
                pesgo1.PeAnnotation.Graph.Y[ii] = -9999.0;
                pesgo1.PeAnnotation.Graph.Color[ii] = Color.White;
                pesgo1.PeAnnotation.Graph.Type[ii] = 0;
            }
            // Copied as one block into the chart's annotation text locations. The values are used
            // as they stand.
            int[] annoTextOffsets = { 232, 187, 202, 217, 247, 262, 277, 292, 307, 322, 337, 352 };
            float annoFontSize = Convert.ToSingle(0.8);

            pesgo1.PeAnnotation.Graph.TextLocation.CopyFrom(annoTextOffsets);

            int[] Flag12Record_Array;
            int[] Flag180Record_Array;
            int[] Flag10MinRecord_Array;
            int[] Flag10SecRecord_Array;
            int[] FlagTwoHourRecord_Array;
            // Flags are drawn only when the IEC flag settings exist and their first element is
            // exactly 0.0. Otherwise all five arrays are empty, and the method only clears old
            // annotations. Null arrays become empty so the loops below can read Length.
            if (AppContext.File.IECStorage.Get_IEC_FlagSettings() != null && AppContext.File.IECStorage.Get_IEC_FlagSettings()[0] == 0.0)
            {
                if (AppContext.File.IECFunctions.Flag12Record_Array != null)
                    Flag12Record_Array = AppContext.File.IECFunctions.Flag12Record_Array;
                else
                    Flag12Record_Array = new int[0];

                if (AppContext.File.IECFunctions.Flag180Record_Array != null)
                    Flag180Record_Array = AppContext.File.IECFunctions.Flag180Record_Array;
                else
                    Flag180Record_Array = new int[0];

                if (AppContext.File.IECFunctions.Flag10MinRecord_Array != null)
                    Flag10MinRecord_Array = AppContext.File.IECFunctions.Flag10MinRecord_Array;
                else
                    Flag10MinRecord_Array = new int[0];

                if (AppContext.File.IECFunctions.Flag10SecRecord_Array != null)
                    Flag10SecRecord_Array = AppContext.File.IECFunctions.Flag10SecRecord_Array;
                else
                    Flag10SecRecord_Array = new int[0];

                if (AppContext.File.IECFunctions.FlagTwoHourRecord_Array != null)
                    FlagTwoHourRecord_Array = AppContext.File.IECFunctions.FlagTwoHourRecord_Array;
                else
                    FlagTwoHourRecord_Array = new int[0];
            }
            else
            {
                Flag12Record_Array = new int[0];
                Flag180Record_Array = new int[0];
                Flag10MinRecord_Array = new int[0];
                Flag10SecRecord_Array = new int[0];
                FlagTwoHourRecord_Array = new int[0];

            }
            double min;
            double max;

            // Each flag group gets its own row, placed as a fraction of the quantity's value
            // range. For min 0 and max 200 the rows fall at 194 (cycles), 188 (180/150 cycles),
            // 182 (10 min), 176 (10 sec) and 170 (2 hour).
            AppContext.File.GetMinMaxes(code, out min, out max);
            float annoYCyc = Convert.ToSingle((max - min) * 0.97 + min);
            float annoYMinute = Convert.ToSingle((max - min) * 0.94 + min);
            float annoYSec = Convert.ToSingle((max - min) * 0.91 + min);
            float annoYTwoH = Convert.ToSingle((max - min) * 0.85 + min);
            float annoYSignalECanal = Convert.ToSingle((max - min) * 0.88 + min);
            int quantity = 0;
            // Sorts the quantity into a flag group: 1 for the magnitude, unbalance, THD and
            // harmonic kinds, 2 for power frequency, 3 for flicker. Rapid voltage change, mains
            // signalling and anything else fall into group 0, which draws no flags.
            switch (code.Quantity)
            {
                case QUANTITY.IEC_MAGNITUDE:
                case QUANTITY.IEC_VUNBALANCE:
                case QUANTITY.IEC_THDV:
                case QUANTITY.IEC_THDI:
                case QUANTITY.IEC_HARMONICS:
                case QUANTITY.IEC_INTERHARMONICS:
                case QUANTITY.IEC_CURRENT_MAGNITUDE:
                case QUANTITY.IEC_CURRENT_HARMONICS:
                case QUANTITY.IEC_CURRENT_INTERHARMONICS:
                case QUANTITY.IEC_IUNBALANCE:
                    quantity = 1;
                    break;
                case QUANTITY.POWER_FREQUENCY:
                    quantity = 2;
                    break;
                case QUANTITY.IEC_FLICKER:
                case QUANTITY.IEC_FLICKER_PINST:
                case QUANTITY.IEC_FLICKER_PST:
                case QUANTITY.IEC_FLICKER_PLT:
                    quantity = 3;
                    break;
                case QUANTITY.IEC_RAPIDVCHANGE:
                case QUANTITY.IEC_MAINSSIGNALLING:
                default:
                    quantity = 0;
                    break;
            }
            if (quantity == 1) // 12 and 180 cyc or 10 and 150 cyc, 10 min
            {
                // The loop steps ii by two, one pair per step, but the joining loop inside can
                // move ii further. Example: [3,5,6,9,12,14]. The first pass joins 3..5 with 6..9
                // because 5+1 equals 6, giving one run from 3 to 9. The next pass starts at 12 and
                // gives a run from 12 to 14.
                for (int ii = 0; ii < Flag12Record_Array.Length; ii += 2)
                {
                    // Values in this array are used as given, so X comes from Xii element value-1.
                    // A pair (5,7) brackets Xii[0,4] to Xii[0,6].
                    int start = Flag12Record_Array[ii];
                    // Only the first run carries the group label and the smaller font size. Later
                    // runs get empty text so the label shows once.
                    if (ii == 0)
                    {
                        pesgo1.PeAnnotation.Graph.Text[numAnno] = str12Cycles;
                        pesgo1.PeAnnotation.Graph.FontSize[numAnno] = annoFontSize;
                    }
                    else
                        pesgo1.PeAnnotation.Graph.Text[numAnno] = "";
                    if (ii + 2 < Flag12Record_Array.Length)
                    {
                        // Keeps taking the next pair while its start is exactly one past the
                        // current end. ii is left on the last joined pair, so its end becomes the
                        // run's end.
                        while (ii + 2 < Flag12Record_Array.Length && Flag12Record_Array[ii + 1] + 1 == Flag12Record_Array[ii + 2])
                        {
                            ii += 2;
                        }
                        if (ii >= Flag12Record_Array.Length)
                            ii = Flag12Record_Array.Length - 1;
                    }
                    int end = Flag12Record_Array[ii + 1];
                    // Each run uses four slots in a row. There is a type-16 marker at the start, a
                    // type-43 annotation at the start, a type-45 annotation at the end, and a
                    // type-16 marker at the end. The label text set above goes in the first of
                    // these slots.
                    pesgo1.PeAnnotation.Graph.Type[numAnno] = 16;
                    pesgo1.PeAnnotation.Graph.X[numAnno] = pesgo1.PeData.Xii[0, start - 1];
                    pesgo1.PeAnnotation.Graph.Y[numAnno] = annoYCyc;
                    pesgo1.PeAnnotation.Graph.Color[numAnno] = Color.Black;
                    numAnno++;
                    pesgo1.PeAnnotation.Graph.X[numAnno] = pesgo1.PeData.Xii[0, start - 1];
                    pesgo1.PeAnnotation.Graph.Y[numAnno] = annoYCyc;
                    pesgo1.PeAnnotation.Graph.Type[numAnno] = 43;
                    pesgo1.PeAnnotation.Graph.Color[numAnno] = Color.Black;
                    pesgo1.PeAnnotation.Graph.Text[numAnno] = "";
                    numAnno++;
                    pesgo1.PeAnnotation.Graph.X[numAnno] = pesgo1.PeData.Xii[0, end - 1];
                    pesgo1.PeAnnotation.Graph.Y[numAnno] = annoYCyc;
                    pesgo1.PeAnnotation.Graph.Type[numAnno] = 45;
                    pesgo1.PeAnnotation.Graph.Color[numAnno] = Color.Black;
                    pesgo1.PeAnnotation.Graph.Text[numAnno] = "";
                    numAnno++;
                    pesgo1.PeAnnotation.Graph.Type[numAnno] = 16;
                    pesgo1.PeAnnotation.Graph.X[numAnno] = pesgo1.PeData.Xii[0, end - 1];
                    pesgo1.PeAnnotation.Graph.Y[numAnno] = annoYCyc;
                    pesgo1.PeAnnotation.Graph.Text[numAnno] = "";
                    pesgo1.PeAnnotation.Graph.Color[numAnno] = Color.Black;
                    numAnno++;
                }
                // Same run building as the loop above, drawn on the 94% row with type 38 at the
                // start.
                for (int ii = 0; ii < Flag180Record_Array.Length; ii += 2)
                {
                    // Unlike the loop above, this adds 1 before the Xii index has 1 taken off, so
                    // the value itself is the Xii index. A pair (5,7) brackets Xii[0,5] to
                    // Xii[0,7].
                    int start = Flag180Record_Array[ii] + 1;
                    if (ii == 0)
                    {
                        pesgo1.PeAnnotation.Graph.Text[numAnno] = str180Cyles;
                        pesgo1.PeAnnotation.Graph.FontSize[numAnno] = annoFontSize;
                    }
                    else
                        pesgo1.PeAnnotation.Graph.Text[numAnno] = "";
                    if (ii + 2 < Flag180Record_Array.Length)
                    {
                        while (ii + 2 < Flag180Record_Array.Length && Flag180Record_Array[ii + 1] + 1 == Flag180Record_Array[ii + 2])
                        {
                            ii += 2;
                        }
                        if (ii >= Flag180Record_Array.Length)
                            ii = Flag180Record_Array.Length - 1;
                    }
                    int end = Flag180Record_Array[ii + 1] + 1;
                    pesgo1.PeAnnotation.Graph.Type[numAnno] = 16;
                    pesgo1.PeAnnotation.Graph.X[numAnno] = pesgo1.PeData.Xii[0, start - 1];
                    pesgo1.PeAnnotation.Graph.Y[numAnno] = annoYMinute;
                    pesgo1.PeAnnotation.Graph.Color[numAnno] = Color.Black;
                    numAnno++;

                    pesgo1.PeAnnotation.Graph.X[numAnno] = pesgo1.PeData.Xii[0, start - 1];
                    pesgo1.PeAnnotation.Graph.Y[numAnno] = annoYMinute;
                    pesgo1.PeAnnotation.Graph.Type[numAnno] = 38;
                    pesgo1.PeAnnotation.Graph.Color[numAnno] = Color.Black;
                    pesgo1.PeAnnotation.Graph.Text[numAnno] = "";
                    numAnno++;
                    pesgo1.PeAnnotation.Graph.X[numAnno] = pesgo1.PeData.Xii[0, end - 1];
                    pesgo1.PeAnnotation.Graph.Y[numAnno] = annoYMinute;
                    pesgo1.PeAnnotation.Graph.Type[numAnno] = 45;
                    pesgo1.PeAnnotation.Graph.Color[numAnno] = Color.Black;
                    pesgo1.PeAnnotation.Graph.Text[numAnno] = "";
                    numAnno++;
                    pesgo1.PeAnnotation.Graph.Type[numAnno] = 16;
                    pesgo1.PeAnnotation.Graph.X[numAnno] = pesgo1.PeData.Xii[0, end - 1];
                    pesgo1.PeAnnotation.Graph.Y[numAnno] = annoYMinute;
                    pesgo1.PeAnnotation.Graph.Text[numAnno] = "";
                    pesgo1.PeAnnotation.Graph.Color[numAnno] = Color.Black;
                    numAnno++;
                }
                // In this group, 10-minute runs use the 91% row and type 41 at the start. Their
                // values also map straight to Xii indexes.
                for (int ii = 0; ii < Flag10MinRecord_Array.Length; ii += 2)
                {
                    int start = Flag10MinRecord_Array[ii] + 1;
                    if (ii == 0)
                    {
                        pesgo1.PeAnnotation.Graph.Text[numAnno] = "10min";
                        pesgo1.PeAnnotation.Graph.FontSize[numAnno] = annoFontSize;
                    }
                    else
                        pesgo1.PeAnnotation.Graph.Text[numAnno] = "";
                    if (ii + 2 < Flag10MinRecord_Array.Length)
                    {
                        while (ii + 2 < Flag10MinRecord_Array.Length && Flag10MinRecord_Array[ii + 1] + 1 == Flag10MinRecord_Array[ii + 2])
                        {
                            ii += 2;
                        }
                        if (ii >= Flag10MinRecord_Array.Length)
                            ii = Flag10MinRecord_Array.Length - 1;
                    }
                    int end = Flag10MinRecord_Array[ii + 1] + 1;
                    pesgo1.PeAnnotation.Graph.X[numAnno] = pesgo1.PeData.Xii[0, start - 1];
                    pesgo1.PeAnnotation.Graph.Y[numAnno] = annoYSec;
                    pesgo1.PeAnnotation.Graph.Type[numAnno] = 16;
                    pesgo1.PeAnnotation.Graph.Color[numAnno] = Color.Black;
                    numAnno++;

                    pesgo1.PeAnnotation.Graph.X[numAnno] = pesgo1.PeData.Xii[0, start - 1];
                    pesgo1.PeAnnotation.Graph.Y[numAnno] = annoYSec;
                    pesgo1.PeAnnotation.Graph.Type[numAnno] = 41;
                    pesgo1.PeAnnotation.Graph.Color[numAnno] = Color.Black;
                    pesgo1.PeAnnotation.Graph.Text[numAnno] = "";
                    numAnno++;
                    pesgo1.PeAnnotation.Graph.X[numAnno] = pesgo1.PeData.Xii[0, end - 1];
                    pesgo1.PeAnnotation.Graph.Y[numAnno] = annoYSec;
                    pesgo1.PeAnnotation.Graph.Type[numAnno] = 45;
                    pesgo1.PeAnnotation.Graph.Color[numAnno] = Color.Black;
                    pesgo1.PeAnnotation.Graph.Text[numAnno] = "";
                    numAnno++;
                    pesgo1.PeAnnotation.Graph.Type[numAnno] = 16;
                    pesgo1.PeAnnotation.Graph.X[numAnno] = pesgo1.PeData.Xii[0, end - 1];
                    pesgo1.PeAnnotation.Graph.Y[numAnno] = annoYSec;
                    pesgo1.PeAnnotation.Graph.Text[numAnno] = "";
                    pesgo1.PeAnnotation.Graph.Color[numAnno] = Color.Black;
                    numAnno++;
                }
            }
            // Frequency draws only the 10-second runs, on the 88% row. The end markers are type
            // 20.
            if (quantity == 2) // frequency
            {
                if (Flag10SecRecord_Array == null)
                    Flag10SecRecord_Array = new int[0];
                for (int ii = 0; ii < Flag10SecRecord_Array.Length; ii += 2)
                {
                    // Like the first cycle array, these values have 1 taken off before indexing
                    // Xii.
                    int start = Flag10SecRecord_Array[ii];
                    if (ii == 0)
                    {
                        pesgo1.PeAnnotation.Graph.Text[numAnno] = "10sec";
                        pesgo1.PeAnnotation.Graph.FontSize[numAnno] = annoFontSize;
                    }
                    else
                        pesgo1.PeAnnotation.Graph.Text[numAnno] = "";
                    if (ii + 2 < Flag10SecRecord_Array.Length)
                    {
                        while (ii + 2 < Flag10SecRecord_Array.Length && Flag10SecRecord_Array[ii + 1] + 1 == Flag10SecRecord_Array[ii + 2])
                        {
                            ii += 2;
                        }
                        if (ii >= Flag10SecRecord_Array.Length)
                            ii = Flag10SecRecord_Array.Length - 1;
                    }
                    int end = Flag10SecRecord_Array[ii + 1];
                    pesgo1.PeAnnotation.Graph.Type[numAnno] = 20;
                    pesgo1.PeAnnotation.Graph.X[numAnno] = pesgo1.PeData.Xii[0, start - 1];
                    pesgo1.PeAnnotation.Graph.Y[numAnno] = annoYSignalECanal;
                    pesgo1.PeAnnotation.Graph.Color[numAnno] = Color.Black;
                    numAnno++;

                    pesgo1.PeAnnotation.Graph.X[numAnno] = pesgo1.PeData.Xii[0, start - 1];
                    pesgo1.PeAnnotation.Graph.Y[numAnno] = annoYSignalECanal;
                    pesgo1.PeAnnotation.Graph.Type[numAnno] = 38;
                    pesgo1.PeAnnotation.Graph.Color[numAnno] = Color.Black;
                    pesgo1.PeAnnotation.Graph.Text[numAnno] = "";
                    numAnno++;
                    pesgo1.PeAnnotation.Graph.X[numAnno] = pesgo1.PeData.Xii[0, end - 1];
                    pesgo1.PeAnnotation.Graph.Y[numAnno] = annoYSignalECanal;
                    pesgo1.PeAnnotation.Graph.Type[numAnno] = 45;
                    pesgo1.PeAnnotation.Graph.Color[numAnno] = Color.Black;
                    pesgo1.PeAnnotation.Graph.Text[numAnno] = "";
                    numAnno++;
                    pesgo1.PeAnnotation.Graph.Type[numAnno] = 20;
                    pesgo1.PeAnnotation.Graph.X[numAnno] = pesgo1.PeData.Xii[0, end - 1];
                    pesgo1.PeAnnotation.Graph.Y[numAnno] = annoYSignalECanal;
                    pesgo1.PeAnnotation.Graph.Text[numAnno] = "";
                    pesgo1.PeAnnotation.Graph.Color[numAnno] = Color.Black;
                    numAnno++;
                }
            }
            // Flicker draws 10-minute runs on the 91% row with type-14 end markers, then 2-hour
            // runs on the 85% row.
            if (quantity == 3) // flicker
            {
                for (int ii = 0; ii < Flag10MinRecord_Array.Length; ii += 2)
                {
                    int start = Flag10MinRecord_Array[ii] + 1;
                    if (ii == 0)
                    {
                        pesgo1.PeAnnotation.Graph.Text[numAnno] = "10min";
                        pesgo1.PeAnnotation.Graph.FontSize[numAnno] = annoFontSize;
                    }
                    else
                        pesgo1.PeAnnotation.Graph.Text[numAnno] = "";
                    if (ii + 2 < Flag10MinRecord_Array.Length)
                    {
                        while (ii + 2 < Flag10MinRecord_Array.Length && Flag10MinRecord_Array[ii + 1] + 1 == Flag10MinRecord_Array[ii + 2])
                        {
                            ii += 2;
                        }
                        if (ii >= Flag10MinRecord_Array.Length)
                            ii = Flag10MinRecord_Array.Length - 1;
                    }
                    int end = Flag10MinRecord_Array[ii + 1] + 1;
                    pesgo1.PeAnnotation.Graph.X[numAnno] = pesgo1.PeData.Xii[0, start - 1];
                    pesgo1.PeAnnotation.Graph.Y[numAnno] = annoYSec;
                    pesgo1.PeAnnotation.Graph.Type[numAnno] = 14;
                    pesgo1.PeAnnotation.Graph.Color[numAnno] = Color.Black;
                    numAnno++;

                    pesgo1.PeAnnotation.Graph.X[numAnno] = pesgo1.PeData.Xii[0, start - 1];
                    pesgo1.PeAnnotation.Graph.Y[numAnno] = annoYSec;
                    pesgo1.PeAnnotation.Graph.Type[numAnno] = 38;
                    pesgo1.PeAnnotation.Graph.Color[numAnno] = Color.Black;
                    pesgo1.PeAnnotation.Graph.Text[numAnno] = "";
                    numAnno++;
                    pesgo1.PeAnnotation.Graph.X[numAnno] = pesgo1.PeData.Xii[0, end - 1];
                    pesgo1.PeAnnotation.Graph.Y[numAnno] = annoYSec;
                    pesgo1.PeAnnotation.Graph.Type[numAnno] = 45;
                    pesgo1.PeAnnotation.Graph.Color[numAnno] = Color.Black;
                    pesgo1.PeAnnotation.Graph.Text[numAnno] = "";
                    numAnno++;
                    pesgo1.PeAnnotation.Graph.Type[numAnno] = 14;
                    pesgo1.PeAnnotation.Graph.X[numAnno] = pesgo1.PeData.Xii[0, end - 1];
                    pesgo1.PeAnnotation.Graph.Y[numAnno] = annoYSec;
                    pesgo1.PeAnnotation.Graph.Text[numAnno] = "";
                    pesgo1.PeAnnotation.Graph.Color[numAnno] = Color.Black;
                    numAnno++;
                }
                // The 2-hour runs use type-22 end markers. Their values map straight to Xii
                // indexes.
                for (int ii = 0; ii < FlagTwoHourRecord_Array.Length; ii += 2)
                {
                    int start = FlagTwoHourRecord_Array[ii] + 1;
                    if (ii == 0)
                    {
                        pesgo1.PeAnnotation.Graph.Text[numAnno] = "2 hour";
                        pesgo1.PeAnnotation.Graph.FontSize[numAnno] = annoFontSize;
                    }
                    else
                        pesgo1.PeAnnotation.Graph.Text[numAnno] = "";
                    if (ii + 2 < FlagTwoHourRecord_Array.Length)
                    {
                        while (ii + 2 < FlagTwoHourRecord_Array.Length && FlagTwoHourRecord_Array[ii + 1] + 1 == FlagTwoHourRecord_Array[ii + 2])
                        {
                            ii += 2;
                        }
                        if (ii >= FlagTwoHourRecord_Array.Length)
                            ii = FlagTwoHourRecord_Array.Length - 1;
                    }
                    int end = FlagTwoHourRecord_Array[ii + 1] + 1;
                    pesgo1.PeAnnotation.Graph.Type[numAnno] = 22;
                    pesgo1.PeAnnotation.Graph.X[numAnno] = pesgo1.PeData.Xii[0, start - 1];
                    pesgo1.PeAnnotation.Graph.Y[numAnno] = annoYTwoH;
                    pesgo1.PeAnnotation.Graph.Color[numAnno] = Color.Black;
                    numAnno++;

                    pesgo1.PeAnnotation.Graph.X[numAnno] = pesgo1.PeData.Xii[0, start - 1];
                    pesgo1.PeAnnotation.Graph.Y[numAnno] = annoYTwoH;
                    pesgo1.PeAnnotation.Graph.Type[numAnno] = 38;
                    pesgo1.PeAnnotation.Graph.Color[numAnno] = Color.Black;
                    pesgo1.PeAnnotation.Graph.Text[numAnno] = "";
                    numAnno++;
                    pesgo1.PeAnnotation.Graph.X[numAnno] = pesgo1.PeData.Xii[0, end - 1];
                    pesgo1.PeAnnotation.Graph.Y[numAnno] = annoYTwoH;
                    pesgo1.PeAnnotation.Graph.Type[numAnno] = 45;
                    pesgo1.PeAnnotation.Graph.Color[numAnno] = Color.Black;
                    pesgo1.PeAnnotation.Graph.Text[numAnno] = "";
                    numAnno++;
                    pesgo1.PeAnnotation.Graph.Type[numAnno] = 22;
                    pesgo1.PeAnnotation.Graph.X[numAnno] = pesgo1.PeData.Xii[0, end - 1];
                    pesgo1.PeAnnotation.Graph.Y[numAnno] = annoYTwoH;
                    pesgo1.PeAnnotation.Graph.Text[numAnno] = "";
                    pesgo1.PeAnnotation.Graph.Color[numAnno] = Color.Black;
                    numAnno++;
                }
            }
            // Saves how many slots this call used, so the next call knows how many to hide. Group
            // 0 still stores 1 here.
            numPrevAnnotations = numAnno;
        }

        /// <summary>
        /// Rewrites the grid number labels for axis type 0 as 1 minus the absolute value. Other
        /// axis types keep the library's own text.
        /// </summary>
        private void pesgo1_PeCustomGridNumber(object sender, Gigasoft.ProEssentials.EventArg.CustomGridNumberEventArgs e)
        {
            if (e.AxisType == 0)
            {
                // The four fixed cases give the same numbers as the general formula, but always
                // show one decimal place. For example, 0 shows "1.0" rather than "1". Other values
                // use the formula: 0.25 shows 0.75 and -0.75 shows 0.25.
                if (e.NumberValue == -1.0)
                    e.NumberString = "0.0";
                else if (e.NumberValue == 0)
                    e.NumberString = "1.0";
                else if (e.NumberValue == -0.5)
                    e.NumberString = "0.5";
                else if (e.NumberValue == 1.0)
                    e.NumberString = "0.0";
                else
                    e.NumberString = (1.0 - Math.Abs(e.NumberValue)).ToString();
            }
        }

        /// <summary>
        /// Produces a PDF Document containing title-page information, with the specified subtitles added just below the basic subtitles
        /// </summary>
        private PdfDocument MakePDFTitle(string customGraph, IReport rf, string ReportTypeTitle, params string[] AdditionalSubtitles)
        {
            PQProFramework.Data.Info.FileType fileType = file.GetFileType();
            PdfDocument document = new PdfDocument();
            // Only the title metadata is set. The caller gets back an unsaved document.
            document.Info.Title = "Created by PVII";

            System.Drawing.Font pageFont = new System.Drawing.Font("Courier New", 10, System.Drawing.FontStyle.Regular);
            System.Drawing.Font headerFont = new System.Drawing.Font("Courier New", 14, System.Drawing.FontStyle.Bold);
            System.Drawing.Font subFont = new System.Drawing.Font("Courier New", 12, System.Drawing.FontStyle.Regular);
            PdfPage page1 = document.AddPage();
            // Page one's drawer places content downward from the top of the page. Each DrawString
            // call below adds one line in the order it is made.
            PdfPageDrawer page1Drawer = new PdfPageDrawer(XGraphics.FromPdfPage(page1), (int)page1.Width, (int)page1.Height, 10, 3);

            page1Drawer.AddSpace(20);
            // The logo is optional. When it is present it is drawn centred at 200 by 200 with
            // extra space below it. Without it, the title moves up.
            if (logo != null)
            {
                page1Drawer.DrawImageCentered(logo, 200, 200);
                page1Drawer.AddSpace(40);
            }

            page1Drawer.DrawString(rf.GetTitle(), headerFont);
            // The second line joins the file's logger string and the report type title, with a
            // space between them.
            page1Drawer.DrawString(this.file.LoggerString + " " + ReportTypeTitle, subFont);
            // Extra subtitles go between the report-type line and the start time. An explicit null
            // array is skipped, and an empty array adds nothing.
            if (AdditionalSubtitles != null)
            {
                foreach (var subtitle in AdditionalSubtitles)
                {
                    page1Drawer.DrawString(subtitle, subFont);
                }
            }
            // Start and end times use a fixed year/month/day 24-hour format, with "to" on its own
            // line between them.
            page1Drawer.DrawString(rf.GetStart().ToString("yyyy/MM/dd HH:mm:ss"), subFont);
            page1Drawer.DrawString("to", subFont);
            page1Drawer.DrawString(rf.GetEnd().ToString("yyyy/MM/dd HH:mm:ss"), subFont);


            // Then the record count and the file's notes are drawn below the time range.
            page1Drawer.DrawString(rf.GetNumRecord() + " Records", subFont);
            page1Drawer.DrawNotes(this.file.Notes, pageFont);
            // customGraph must not be null, since its Length is read. An empty string skips the
            // custom graph section.
            if (customGraph.Length > 0)
            {
                // The image comes from the custGraph field. The customGraph parameter is used only
                // as the caption drawn under it.
                page1Drawer.DrawImageCentered(custGraph);
                page1Drawer.DrawString(customGraph, subFont);
            }

            // Page two holds only the instrument setup image, from its own XGraphics and a new
            // drawer stored in the same variable.
            PdfPage page2 = document.AddPage();
            XGraphics graph2 = XGraphics.FromPdfPage(page2);
            page1Drawer = new PdfPageDrawer(graph2, (int)page2.Width, (int)page2.Height, 5, 3);

            Bitmap setupImage = InstrumentSetupHelper.GetInstrumentSetupImage(file);
            page1Drawer.DrawImageCentered(setupImage);

            // Only page two's XGraphics is disposed here, after its image has been drawn.
            graph2.Dispose();
            return document;
        }
    }
}
