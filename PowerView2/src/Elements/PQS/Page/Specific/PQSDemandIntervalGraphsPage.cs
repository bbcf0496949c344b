/*
 * Builds an interval demand report page from one data result. Create asks the result for four
 * demand graphs over the daily range, each filtered to one entry type, keeps those whose out flag
 * came back false, and passes up to four of them with a dated label to the private constructor.
 * Write draws the base page content, then the label and each non-null graph at its fixed vertical
 * slot. Nothing is recomputed after Create, so the page draws only what Create handed it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using PdfSharp.Drawing;
using PQProFramework.Helpers;
using System.Linq.Expressions;
using PowerView2.Elements.PQS.Traces;
using PowerView2.Elements.Data.Enumerations;
using PowerView2.Elements.PQS.Table;
using PowerView2.Elements.Data.Result;
using PowerView2.Elements.PQS.Drawer;
using PowerView2.Configurations;
using PowerView2.Elements.Pair;

namespace PowerView2.Elements.PQS.Page.Specific
{
    /// <summary>
    /// Interval demand page: a label and up to four graphs stacked at fixed vertical slots, with no
    /// table.
    /// </summary>
    public class PQSDemandIntervalGraphsPage : PQSStandardPage
    {
        /// <summary>
        /// Label position, font, brush and alignment are taken from the result page, so changing
        /// them there moves or restyles this page's label too.
        /// </summary>
        public static readonly XPoint LabelLocation = PQSResultPage.GraphLabelLocation;
        public static readonly XFont LabelFont = PQSResultPage.GraphLabelFont;
        public static readonly XBrush LabelBrush = PQSResultPage.GraphLabelBrush;
        public static readonly PQSDrawer.Alignment LabelAlignment = PQSResultPage.GraphLabelAlignment;
        /// <summary>
        /// These graphs are taller than the daily ones (240 px against 192 px), so the slots are
        /// spaced further apart.
        /// </summary>
        public static readonly System.Drawing.Size GraphPixelSize = new System.Drawing.Size(1024, 240);
        /// <summary>
        /// Every slot passes this same bound to DrawAdjustedImage, whatever the graph's pixel size.
        /// </summary>
        public static readonly XSize GraphSizeLimit = PQSResultPage.GraphSizeLimit;
        public static readonly PQSDrawer.Alignment GraphAlignment = PQSResultPage.GraphAlignment;
        /// <summary>
        /// B, C and D sit 144, 288 and 432 below A. A starts at the result page's table position
        /// because this page has no table.
        /// </summary>
        public static readonly Double GraphYOffset = 144;
        /// <summary>
        /// Worked example: if A's Y were 100, the slots would be at 100, 244, 388 and 532, each
        /// placed according to GraphAlignment.
        /// </summary>
        public static readonly XPoint GraphALocation = PQSResultPage.GraphATableLocation;
        public static readonly XPoint GraphBLocation = new XPoint(GraphALocation.X, GraphALocation.Y + 1 * GraphYOffset);
        public static readonly XPoint GraphCLocation = new XPoint(GraphALocation.X, GraphALocation.Y + 2 * GraphYOffset);
        public static readonly XPoint GraphDLocation = new XPoint(GraphALocation.X, GraphALocation.Y + 3 * GraphYOffset);

        /// <summary>
        /// Null when Create got a null result; DrawLabel then skips it.
        /// </summary>
        public String Label { get; private set; }
        /// <summary>
        /// Slots are filled in order, so a non-null D means A, B and C are non-null too.
        /// </summary>
        public XImage GraphA { get; private set; }
        public XImage GraphB { get; private set; }
        public XImage GraphC { get; private set; }
        public XImage GraphD { get; private set; }

        /// <summary>
        /// Private, so Create is the way to build a page and it decides which slots are filled.
        /// </summary>
        private PQSDemandIntervalGraphsPage(XImage TheLogo, String TheTitle, Boolean WantPageNumber,
                                            String TheLabel, XImage TheGraphA, XImage TheGraphB, XImage TheGraphC, XImage TheGraphD)
            : base(TheLogo, TheTitle, WantPageNumber)
        {
            this.Label = TheLabel;
            this.GraphA = TheGraphA;
            this.GraphB = TheGraphB;
            this.GraphC = TheGraphC;
            this.GraphD = TheGraphD;
        }

        private void DrawLabel(PQSDrawer TheDrawer)
        {
            if (Label != null)
            {
                TheDrawer.DrawText(Label, LabelFont, LabelBrush, LabelLocation, LabelAlignment);
            }
        }

        /// <summary>
        /// Each DrawGraph method skips a null slot, so a page with two kept graphs leaves C and D
        /// blank.
        /// </summary>
        private void DrawGraphA(PQSDrawer TheDrawer)
        {
            if (GraphA != null)
            {
                TheDrawer.DrawAdjustedImage(GraphA, GraphALocation, GraphSizeLimit, GraphAlignment);
            }
        }

        private void DrawGraphB(PQSDrawer TheDrawer)
        {
            if (GraphB != null)
            {
                TheDrawer.DrawAdjustedImage(GraphB, GraphBLocation, GraphSizeLimit, GraphAlignment);
            }
        }

        private void DrawGraphC(PQSDrawer TheDrawer)
        {
            if (GraphC != null)
            {
                TheDrawer.DrawAdjustedImage(GraphC, GraphCLocation, GraphSizeLimit, GraphAlignment);
            }
        }

        private void DrawGraphD(PQSDrawer TheDrawer)
        {
            if (GraphD != null)
            {
                TheDrawer.DrawAdjustedImage(GraphD, GraphDLocation, GraphSizeLimit, GraphAlignment);
            }
        }

        public override void Write(PQSDrawer TheDrawer, int TheNumber, int TheTotalNumber)
        {
            // Base content is drawn before the label and graphs, so they are drawn on top of it.
            base.Write(TheDrawer, TheNumber, TheTotalNumber);

            DrawLabel(TheDrawer);
            DrawGraphA(TheDrawer);
            DrawGraphB(TheDrawer);
            DrawGraphC(TheDrawer);
            DrawGraphD(TheDrawer);
        }

        /// <summary>
        /// Same lookup as the daily page: Entries[0] and index TheDailyRange.Min must exist.
        /// </summary>
        private static String GetLabel(DataResult TheResult, MinMaxPair<Int32> TheDailyRange)
        {
            QuantityUUID Code = TheResult.Code;
            // The X value at the start of the range is read as a day offset; the yyyy/MM/dd format
            // below keeps only its date part.
            DateTime Date = TimeHelper.FromDaysOffset(TheResult.Entries[0].XData[TheDailyRange.Min]);

            return Code.Text + " [Interval] - " + Date.ToString("yyyy/MM/dd");
        }

        /// <summary>
        /// IsEmpty is true only when all four graph flags come back true. It stays false for a null
        /// result.
        /// </summary>
        public static PQSDemandIntervalGraphsPage Create(XImage TheLogo, String TheTitle, Boolean WantPageNumber, DemandForm TheDemandForm, 
                                                            PQSTraces TheTraces, DataResult TheResult, MinMaxPair<Int32> TheDailyRange, 
                                                            out Boolean IsEmpty)
        {
            // With a null result these stay null, so the page shows only the base content.
            String Label = null;
            TrendConfiguration Trend;
            Bitmap Bitmap;
            List<Bitmap> Bitmaps = new List<Bitmap>();
            Boolean Graph1Exist = false, Graph2Exist = false, Graph3Exist = false, Graph4Exist = false;
            XImage GraphA = null, GraphB = null, GraphC = null, GraphD = null;
            // An out parameter must be set on every path; false is the answer for a null result.
            IsEmpty = false;

            if (TheResult != null)
            {
                Label = GetLabel(TheResult, TheDailyRange);
                // Only the Power trend configuration from TheTraces is used, for all four graphs.
                Trend = TheTraces.Power;

                // A bitmap is kept only when its out flag is false. Kept ones are packed in order
                // into slots A to D.
                Bitmap = TheResult.GetGraphBitmapForDemand(GraphPixelSize, Trend, TheDemandForm, TheDailyRange, out Graph1Exist,
                                                           Entry => Entry.Types.Contains(DataEntryType._1)); if (!Graph1Exist) Bitmaps.Add(Bitmap);
                // Same call as above, differing only in the entry-type filter: _2 here, then _3
                // and _4.
                Bitmap = TheResult.GetGraphBitmapForDemand(GraphPixelSize, Trend, TheDemandForm, TheDailyRange, out Graph2Exist,
                                                           Entry => Entry.Types.Contains(DataEntryType._2)); if (!Graph2Exist) Bitmaps.Add(Bitmap);
                Bitmap = TheResult.GetGraphBitmapForDemand(GraphPixelSize, Trend, TheDemandForm, TheDailyRange, out Graph3Exist,
                                                           Entry => Entry.Types.Contains(DataEntryType._3)); if (!Graph3Exist) Bitmaps.Add(Bitmap);
                Bitmap = TheResult.GetGraphBitmapForDemand(GraphPixelSize, Trend, TheDemandForm, TheDailyRange, out Graph4Exist,
                                                           Entry => Entry.Types.Contains(DataEntryType._4)); if (!Graph4Exist) Bitmaps.Add(Bitmap);

                // Example: flags true, false, true, false keep the _2 and _4 bitmaps in slots A
                // and B, and IsEmpty is false; all four true keep none and make IsEmpty true.
                IsEmpty = Graph1Exist && Graph2Exist && Graph3Exist && Graph4Exist;
            }

            // Each kept System.Drawing bitmap is converted to an XImage when it is assigned to a
            // slot.
            if (Bitmaps.Count >= 1) GraphA = Bitmaps[0].ToXImage();
            // Bitmaps.Count can't exceed four, so every kept bitmap gets a slot.
            if (Bitmaps.Count >= 2) GraphB = Bitmaps[1].ToXImage();
            if (Bitmaps.Count >= 3) GraphC = Bitmaps[2].ToXImage();
            if (Bitmaps.Count >= 4) GraphD = Bitmaps[3].ToXImage();

            // Slots left unfilled are passed as null and are not drawn by Write.
            return new PQSDemandIntervalGraphsPage(TheLogo, TheTitle, WantPageNumber, Label, GraphA, GraphB, GraphC, GraphD);
        }
    }
}
