/*
 * Builds and draws one weekly demand page of a PDF report: a heading label, an optional table and
 * up to four graph images stacked down the page. Create does all the data work once, turning a
 * DataResult and an index range into a label string, a PQSTable and XImages, and reports through
 * IsEmpty whether nothing was found. The page then holds only these finished pieces. Write places
 * them at fixed positions reused from PQSResultPage, except for the graph bitmap size and the
 * vertical spacing between graphs.
 */
using System.Collections.Generic;
using System.Drawing;
using PdfSharp.Drawing;

using PQProFramework.Helpers;

using PowerView2.Configurations;
using PowerView2.Elements.Data.Enumerations;
using PowerView2.Elements.Data.Result;
using PowerView2.Elements.PQS.Drawer;
using PowerView2.Elements.PQS.Table;
using PowerView2.Elements.PQS.Traces;
using PowerView2.Elements.Pair;

namespace PowerView2.Elements.PQS.Page.Specific
{
    /// <summary>
    /// Instances come only from Create because the constructor is private; any content property may
    /// be null, and a null piece is simply not drawn.
    /// </summary>
    public class PQSDemandWeeklyPage : PQSStandardPage
    {
        //Attributes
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
        /// Pixel size requested from GetGraphBitmapForDemand for each of the four graphs; placement
        /// on the page is governed separately by GraphSizeLimit and the graph locations below.
        /// </summary>
        public static readonly Size GraphPixelSize = new Size(1024, 192);
        public static readonly XSize GraphSizeLimit = PQSResultPage.GraphSizeLimit;
        public static readonly PQSDrawer.Alignment GraphAlignment = PQSResultPage.GraphAlignment;
        /// <summary>
        /// Vertical step between graph slots in page units: B sits 118.8 below A, C sits 237.6
        /// below A and D sits 356.4 below A.
        /// </summary>
        public static readonly double GraphYOffset = 118.8;


        public static readonly XPoint GraphALocation = PQSResultPage.GraphLocation;

        public static readonly XPoint GraphBLocation = new XPoint(GraphALocation.X, GraphALocation.Y + (1.0 * GraphYOffset));
        public static readonly XPoint GraphCLocation = new XPoint(GraphALocation.X, GraphALocation.Y + (2.0 * GraphYOffset));
        public static readonly XPoint GraphDLocation = new XPoint(GraphALocation.X, GraphALocation.Y + (3.0 * GraphYOffset));

        public string Label { get; private set; }
        public PQSTable Table { get; private set; }
        public XImage GraphA { get; private set; }
        public XImage GraphB { get; private set; }
        public XImage GraphC { get; private set; }
        public XImage GraphD { get; private set; }

        //Constructors
        private PQSDemandWeeklyPage(XImage TheLogo, string TheTitle, bool WantPageNumber, string TheLabel, PQSTable TheTable, XImage TheGraphA, XImage TheGraphB, XImage TheGraphC, XImage TheGraphD) : base (TheLogo, TheTitle, WantPageNumber)
        {
            Label = TheLabel;
            Table = TheTable;
            GraphA = TheGraphA;
            GraphB = TheGraphB;
            GraphC = TheGraphC;
            GraphD = TheGraphD;
        }

        /// <summary>
        /// Each Draw helper skips its piece when it is null. That happens when Create got no
        /// result, when the piece was not requested, or when fewer than four graphs had data.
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

        //Method
        public override void Write(PQSDrawer TheDrawer, int TheNumber, int TheTotalNumber)
        {
            // The base page is written first, then the label, the table and the graphs in this
            // order, so later pieces are drawn over earlier ones.
            base.Write(TheDrawer, TheNumber, TheTotalNumber);

            DrawLabel(TheDrawer);
            DrawTable(TheDrawer);
            DrawGraphA(TheDrawer);
            DrawGraphB(TheDrawer);
            DrawGraphC(TheDrawer);
            DrawGraphD(TheDrawer);
        }

        //Static Method
        private static string GetLabel(DataResult TheResult, MinMaxPair<int> TheWeeklyRange)
        {
            // Reads the first entry's X values at the range's Min and Max indices as day offsets,
            // so Entries must be non-empty and both indices must be valid for XData. The result is
            // the quantity text, then " [Weekly] - ", then the start and stop dates as
            // year/month/day.
            string format = "yyyy/MM/dd";

            QuantityUUID quantity = TheResult.Code;
            DataResultEntry entry = TheResult.Entries[0];

            System.DateTime start = TimeHelper.FromDaysOffset(entry.XData[TheWeeklyRange.Min]);
            System.DateTime stop = TimeHelper.FromDaysOffset(entry.XData[TheWeeklyRange.Max]);

            return quantity.Text + " [Weekly] - " + start.ToString(format) + " to " + stop.ToString(format);
        }

        public static PQSDemandWeeklyPage Create(XImage TheLogo, string TheTitle, bool WantPageNumber, DemandForm TheDemandForm, PQSTraces TheTraces, bool WantGraph, bool WantTable, DataResult TheResult, MinMaxPair<int> TheWeeklyRange, out bool IsEmpty)
        {
            //Get interval
            int interval = TheDemandForm.getInterval();
            // Window size handed to the table builder. The long literal makes the product a long,
            // so interval 15 gives 9,000,000,000, which would overflow an int.
            long window = 600000000L * interval;

            //Initialize variables
            string label = null;
            TrendConfiguration config;

            //Table variables
            bool tableisempty = false;
            PQSTable table = null;

            //Graph variables
            XImage graph;
            // Holds only the graphs that produced data, so they can be packed into slots A to D
            // without gaps.
            List<XImage> graphs = new List<XImage>();

            // These flags and tableisempty start false and stay false when the result is null or a
            // part is not requested. IsEmpty therefore becomes true only when both a table and
            // graphs were requested and all five came back empty; a null result leaves IsEmpty
            // false.
            bool graphaisempty = false;
            bool graphbisempty = false;
            bool graphcisempty = false;
            bool graphdisempty = false;

            XImage graphA = null;
            XImage graphB = null;
            XImage graphC = null;
            XImage graphD = null;

            //Default Output
            IsEmpty = false;

            //Check exisitng
            if (TheResult != null)
            {
                //Get label
                label = GetLabel(TheResult, TheWeeklyRange);

                //Get stuff
                config = TheTraces.Power;

                //Get as table
                if (WantTable)
                {
                    PowerView2.Elements.Data.Table.DataTable rows = TheResult.GetMAMTableForDemand(config, TheWeeklyRange);
                    table = PQSTable.CreateMAMTable(rows, TheResult.WaveformTime, true, window);
                    tableisempty = table.IsEmpty;
                }

                //Get as bitmaps
                if (WantGraph)
                {
                    //GraphA
                    graph = TheResult.GetGraphBitmapForDemand(GraphPixelSize, config, TheDemandForm, TheWeeklyRange, out graphaisempty, (entry) => entry.Types.Contains(DataEntryType._1)).ToXImage();
                    // Each of the four renderings keeps only entries whose Types contain one of _1
                    // to _4. A rendering that reports no data is still converted to an XImage, but
                    // it is dropped here.
                    if (!graphaisempty)
                    {
                        graphs.Add(graph);
                    }

                    graph = TheResult.GetGraphBitmapForDemand(GraphPixelSize, config, TheDemandForm, TheWeeklyRange, out graphbisempty, (entry) => entry.Types.Contains(DataEntryType._2)).ToXImage();
                    if (!graphbisempty)
                    {
                        graphs.Add(graph);
                    }

                    graph = TheResult.GetGraphBitmapForDemand(GraphPixelSize, config, TheDemandForm, TheWeeklyRange, out graphcisempty, (entry) => entry.Types.Contains(DataEntryType._3)).ToXImage();
                    if (!graphcisempty)
                    {
                        graphs.Add(graph);
                    }

                    graph = TheResult.GetGraphBitmapForDemand(GraphPixelSize, config, TheDemandForm, TheWeeklyRange, out graphdisempty, (entry) => entry.Types.Contains(DataEntryType._4)).ToXImage();
                    if (!graphdisempty)
                    {
                        graphs.Add(graph);
                    }
                }

                //Out
                IsEmpty = tableisempty && graphaisempty && graphbisempty && graphcisempty && graphdisempty;
            }

            //Asssign graphs
            if (0 < graphs.Count) { graphA = graphs[0]; }
            // Packing example: if only the _2 and _4 filters produced data, graphs holds two
            // images. These become GraphA and GraphB, while GraphC and GraphD stay null, so the
            // drawn graphs start at the top slot.
            if (1 < graphs.Count) { graphB = graphs[1]; }
            if (2 < graphs.Count) { graphC = graphs[2]; }
            if (3 < graphs.Count) { graphD = graphs[3]; }

            //Create
            return new PQSDemandWeeklyPage(TheLogo, TheTitle, WantPageNumber, label, table, graphA, graphB, graphC, graphD);
        }
    }
}
