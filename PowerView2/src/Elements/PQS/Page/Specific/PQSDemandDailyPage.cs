/*
 * Builds a daily demand page with a date label, an optional MAM table and up to four demand
 * graphs, one for each data entry type. Create does the data work. It makes the label from the
 * result's first entry, builds the table from the daily range, and renders one bitmap per entry
 * type. It keeps only the bitmaps whose out flag is false, packs them into the slots in order, and
 * reports IsEmpty to the caller. Write then draws the label, the table and the four graph slots,
 * and skips any that are null.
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
    public class PQSDemandDailyPage : PQSStandardPage
    {
        public static readonly XPoint LabelLocation = PQSResultPage.GraphLabelLocation;
        public static readonly XFont LabelFont = PQSResultPage.GraphLabelFont;
        public static readonly XBrush LabelBrush = PQSResultPage.GraphLabelBrush;
        public static readonly PQSDrawer.Alignment LabelAlignment = PQSResultPage.GraphLabelAlignment;
        public static readonly XPoint TableLocation = PQSResultPage.GraphTableLocation;
        public static readonly XPen TablePen = PQSResultPage.GraphTablePen;
        public static readonly PQSDrawer.Alignment TableAlignment = PQSResultPage.GraphTableAlignment;
        public static readonly XFont TableLabelFont = PQSResultPage.GraphTableLabelFont;
        public static readonly XBrush TableLabelBrush = PQSResultPage.GraphTableLabelBrush;
        public static readonly XFont TableValueFont = PQSResultPage.GraphTableValueFont;
        public static readonly XBrush TableValueBrush = PQSResultPage.GraphTableValueBrush;
        /// <summary>
        /// The pixel size used to render each graph bitmap before it is converted to an XImage. It
        /// is then scaled into GraphSizeLimit when drawn.
        /// </summary>
        public static readonly System.Drawing.Size GraphPixelSize = new System.Drawing.Size(1024, 192);
        public static readonly XSize GraphSizeLimit = PQSResultPage.GraphSizeLimit;
        public static readonly PQSDrawer.Alignment GraphAlignment = PQSResultPage.GraphAlignment;
        /// <summary>
        /// The four graph slots share the X of the result page graph and are spaced 118.8 points
        /// apart. B is at +118.8, C at +237.6 and D at +356.4 from A's Y.
        /// </summary>
        public static readonly Double GraphYOffset = 118.8;
        public static readonly XPoint GraphALocation = PQSResultPage.GraphLocation;
        public static readonly XPoint GraphBLocation = new XPoint(GraphALocation.X, GraphALocation.Y + 1 * GraphYOffset);
        public static readonly XPoint GraphCLocation = new XPoint(GraphALocation.X, GraphALocation.Y + 2 * GraphYOffset);
        public static readonly XPoint GraphDLocation = new XPoint(GraphALocation.X, GraphALocation.Y + 3 * GraphYOffset);

        public String Label { get; private set; }
        public PQSTable Table { get; private set; }
        public XImage GraphA { get; private set; }
        public XImage GraphB { get; private set; }
        public XImage GraphC { get; private set; }
        public XImage GraphD { get; private set; }

        private PQSDemandDailyPage(XImage TheLogo, String TheTitle, Boolean WantPageNumber,
                                    String TheLabel, PQSTable TheTable, XImage TheGraphA, XImage TheGraphB, XImage TheGraphC, XImage TheGraphD) 
            : base(TheLogo, TheTitle, WantPageNumber)
        {
            this.Label = TheLabel;
            this.Table = TheTable;
            this.GraphA = TheGraphA;
            this.GraphB = TheGraphB;
            this.GraphC = TheGraphC;
            this.GraphD = TheGraphD;
        }

        /// <summary>
        /// Each Draw method below skips a null member, so a page with fewer kept graphs leaves its
        /// lower slots blank.
        /// </summary>
        private void DrawLabel(PQSDrawer TheDrawer)
        {
            if (Label != null)
            {
                TheDrawer.DrawText(Label, LabelFont, LabelBrush, LabelLocation, LabelAlignment);
            }
        }

        private void DrawTable(PQSDrawer TheDrawer)
        {
            if (Table != null)
            {
                TheDrawer.DrawTable(Table, TablePen, TableLocation, TableLabelFont, TableLabelBrush, TableValueFont, TableValueBrush, TableAlignment);
            }
        }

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

        /// <summary>
        /// The label, table and graphs are drawn after the base page content, in top-to-bottom slot
        /// order.
        /// </summary>
        public override void Write(PQSDrawer TheDrawer, int TheNumber, int TheTotalNumber)
        {
            base.Write(TheDrawer, TheNumber, TheTotalNumber);

            DrawLabel(TheDrawer);
            DrawTable(TheDrawer);
            DrawGraphA(TheDrawer);
            DrawGraphB(TheDrawer);
            DrawGraphC(TheDrawer);
            DrawGraphD(TheDrawer);
        }

        /// <summary>
        /// The date comes from the first entry's X value at the start index of the daily range. In
        /// .NET custom date formats "/" is the culture's date separator, so the output separator
        /// can differ from a literal slash.
        /// </summary>
        private static String GetLabel(DataResult TheResult, MinMaxPair<Int32> TheDailyRange)
        {
            QuantityUUID Code = TheResult.Code;
            DateTime Date = TimeHelper.FromDaysOffset(TheResult.Entries[0].XData[TheDailyRange.Min]);

            return Code.Text + " [Daily] - " + Date.ToString("yyyy/MM/dd");
        }

        /// <summary>
        /// IsEmpty is an out parameter, so it is assigned on every path. When TheResult is null it
        /// stays false, and the page is returned with no label, table or graphs.
        /// </summary>
        public static PQSDemandDailyPage Create(XImage TheLogo, String TheTitle, Boolean WantPageNumber, DemandForm TheDemandForm,
                                                PQSTraces TheTraces, Boolean WantGraph, Boolean WantTable,
                                                DataResult TheResult, MinMaxPair<Int32> TheDailyRange,
                                                out Boolean IsEmpty)
        {
            var Interval = TheDemandForm.getInterval();
            // Converts the demand interval into TimeSpan ticks for the table. For example, an
            // interval of 15 gives 15 × 600,000,000 = 9,000,000,000 ticks, which is 15 minutes.
            var Time = TimeSpan.TicksPerMinute * Interval;

            String Label = null;
            TrendConfiguration Trend;
            Boolean TableEmpty = false;
            XImage Bitmap;
            List<XImage> Images = new List<XImage>();
            Boolean Graph1Exist = false, Graph2Exist = false, Graph3Exist = false, Graph4Exist = false;
            PQSTable Table = null;
            XImage GraphA = null, GraphB = null, GraphC = null, GraphD = null;
            IsEmpty = false;

            if (TheResult != null)
            {
                Label = GetLabel(TheResult, TheDailyRange);
                Trend = TheTraces.Power;

                // TableEmpty stays false when no table is requested, and this alone keeps IsEmpty
                // false.
                if (WantTable)
                {
                    Table = PQSTable.CreateMAMTable(TheResult.GetMAMTableForDemand(Trend, TheDailyRange), TheResult.WaveformTime, true, Time);
                    TableEmpty = Table.IsEmpty;
                }

                // Each call renders the graph for one entry type, filtered by the lambda. A bitmap
                // is kept only when that call's out flag is false. Because the flags stay false
                // when no graph is requested, IsEmpty is also false in that case.
                if (WantGraph)
                {
                    Bitmap = TheResult.GetGraphBitmapForDemand(GraphPixelSize, Trend, TheDemandForm, TheDailyRange, out Graph1Exist,
                                           Entry => Entry.Types.Contains(DataEntryType._1)).ToXImage(); if (!Graph1Exist) Images.Add(Bitmap);
                    Bitmap = TheResult.GetGraphBitmapForDemand(GraphPixelSize, Trend, TheDemandForm, TheDailyRange, out Graph2Exist,
                                           Entry => Entry.Types.Contains(DataEntryType._2)).ToXImage(); if (!Graph2Exist) Images.Add(Bitmap);
                    Bitmap = TheResult.GetGraphBitmapForDemand(GraphPixelSize, Trend, TheDemandForm, TheDailyRange, out Graph3Exist,
                                           Entry => Entry.Types.Contains(DataEntryType._3)).ToXImage(); if (!Graph3Exist) Images.Add(Bitmap);
                    Bitmap = TheResult.GetGraphBitmapForDemand(GraphPixelSize, Trend, TheDemandForm, TheDailyRange, out Graph4Exist,
                                           Entry => Entry.Types.Contains(DataEntryType._4)).ToXImage(); if (!Graph4Exist) Images.Add(Bitmap);
                }

                // IsEmpty is true only when a table was built and found empty and all four graph
                // calls set their flags.
                IsEmpty = TableEmpty && Graph1Exist && Graph2Exist && Graph3Exist && Graph4Exist;
            }

            // The kept bitmaps fill the slots from the top with no gaps. For example, if only the
            // type _1 call sets its flag, GraphA shows type _2, GraphB type _3, GraphC type _4,
            // and GraphD stays null.
            if (Images.Count >= 1) GraphA = Images[0];
            if (Images.Count >= 2) GraphB = Images[1];
            if (Images.Count >= 3) GraphC = Images[2];
            if (Images.Count >= 4) GraphD = Images[3];

            return new PQSDemandDailyPage(TheLogo, TheTitle, WantPageNumber, Label, Table, GraphA, GraphB, GraphC, GraphD);
        }
    }
}
