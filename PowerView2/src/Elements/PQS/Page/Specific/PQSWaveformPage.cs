/*
 * Builds a report page that shows up to two waveform graphs, A and B, each with a label line above
 * it, on top of the standard page parts drawn by PQSStandardPage. Layout values are copied from
 * PQSResultPage so both page kinds share positions and fonts. Create renders each given DataResult
 * to a bitmap sized from a vertical shift worked out against a five-row sample table, and stores
 * that shift so Write can draw each graph moved by the same amount. A missing result leaves that
 * graph's label and image null, and the draw methods then skip it.
 */
namespace PowerView2.Elements.PQS.Page.Specific
{
    using System;
    using System.Drawing;
    using Configurations;
    using Data.Result;
    using PdfSharp.Drawing;
    using PQS.Drawer;
    using PQS.Table;
    using PQS.Traces;

    public class PQSWaveformPage : PQSStandardPage
    {
        public static readonly double LabelSpace = PQSResultPage.LabelSpace;
        public static readonly double TableSpace = PQSResultPage.TableSpace;

        public static readonly XPoint GraphLabelLocation = PQSResultPage.GraphLabelLocation;
        public static readonly XFont GraphLabelFont = PQSResultPage.GraphLabelFont;
        public static readonly XBrush GraphLabelBrush = PQSResultPage.GraphLabelBrush;
        public static readonly PQSDrawer.Alignment GraphLabelAlignment = PQSResultPage.GraphLabelAlignment;

        public static readonly XPoint GraphTableLocation = PQSResultPage.GraphTableLocation;
        public static readonly XPen GraphTablePen = PQSResultPage.GraphTablePen;
        public static readonly PQSDrawer.Alignment GraphTableAlignment = PQSResultPage.GraphTableAlignment;
        public static readonly XFont GraphTableLabelFont = PQSResultPage.GraphTableLabelFont;
        public static readonly XBrush GraphTableLabelBrush = PQSResultPage.GraphTableLabelBrush;
        public static readonly XFont GraphTableValueFont = PQSResultPage.GraphTableValueFont;
        public static readonly XBrush GraphTableValueBrush = PQSResultPage.GraphTableValueBrush;

        public static readonly XPoint GraphLocation = PQSResultPage.GraphLocation;
        public static readonly Size GraphInitialPixelSize = PQSResultPage.GraphInitialPixelSize;
        public static readonly XSize GraphSizeLimit = PQSResultPage.GraphSizeLimit;
        public static readonly PQSDrawer.Alignment GraphAlignment = PQSResultPage.GraphAlignment;
        public static readonly double GraphYOffset = PQSResultPage.GraphYOffset;

        public static readonly XPoint GraphALabelLocation = PQSResultPage.GraphALabelLocation;
        public static readonly XPoint GraphATableLocation = PQSResultPage.GraphATableLocation;
        public static readonly XPoint GraphAInitialLocation = PQSResultPage.GraphAInitialLocation;
        public static readonly XPoint GraphBLabelLocation = PQSResultPage.GraphBLabelLocation;
        public static readonly XPoint GraphBTableLocation = PQSResultPage.GraphBTableLocation;
        public static readonly XPoint GraphBInitialLocation = PQSResultPage.GraphBInitialLocation;

        /// <summary>
        /// Graph A and graph B each have a label, an image and a vertical shift set once in the
        /// constructor; a null label or image means that part is not drawn.
        /// </summary>
        public string GraphALabel { get; private set; }

        public XImage GraphA { get; private set; }

        public double GraphAYShift { get; private set; }

        public string GraphBLabel { get; private set; }

        public XImage GraphB { get; private set; }

        public double GraphBYShift { get; private set; }

        private PQSWaveformPage(XImage TheLogo, string TheTitle, bool WantPageNumber, string TheGraphALabel, XImage TheGraphA, double TheGraphAYShift, string TheGraphBLabel, XImage TheGraphB, double TheGraphBYShift) : base(TheLogo, TheTitle, WantPageNumber)
        {
            GraphALabel = TheGraphALabel;
            GraphA = TheGraphA;
            GraphAYShift = TheGraphAYShift;

            GraphBLabel = TheGraphBLabel;
            GraphB = TheGraphB;
            GraphBYShift = TheGraphBYShift;
        }

        private void DrawGraphALabel(PQSDrawer TheDrawer)
        {
            if (GraphALabel == null)
                return;
            TheDrawer.DrawText(GraphALabel, GraphLabelFont, GraphLabelBrush, GraphALabelLocation, GraphLabelAlignment);
        }

        private void DrawGraphA(PQSDrawer TheDrawer)
        {
            if (GraphA == null)
                return;
            // The stored shift moves the graph from its initial location; a negative shift moves
            // it up the page.
            XPoint TheLocation = new XPoint(GraphAInitialLocation.X, GraphAInitialLocation.Y + GraphAYShift);
            TheDrawer.DrawAdjustedImage(GraphA, TheLocation, GraphSizeLimit, GraphAlignment);
        }

        private void DrawGraphBLabel(PQSDrawer TheDrawer)
        {
            if (GraphBLabel == null)
                return;
            TheDrawer.DrawText(GraphBLabel, GraphLabelFont, GraphLabelBrush, GraphBLabelLocation, GraphLabelAlignment);
        }

        private void DrawGraphB(PQSDrawer TheDrawer)
        {
            if (GraphB == null)
                return;
            XPoint TheLocation = new XPoint(GraphBInitialLocation.X, GraphBInitialLocation.Y + GraphBYShift);
            TheDrawer.DrawAdjustedImage(GraphB, TheLocation, GraphSizeLimit, GraphAlignment);
        }

        public override void Write(PQSDrawer TheDrawer, int TheNumber, int TheTotalNumber)
        {
            // The standard page parts are drawn first, then each graph's label followed by its
            // graph.
            base.Write(TheDrawer, TheNumber, TheTotalNumber);
            DrawGraphALabel(TheDrawer);
            DrawGraphA(TheDrawer);
            DrawGraphBLabel(TheDrawer);
            DrawGraphB(TheDrawer);
        }

        private static TrendConfiguration GetGraphConfiguration(PQSTraces TheTraces, DataResult TheResult)
        {
            // Always the regular trend configuration; the result is not looked at here.
            return TheTraces.Regular;
        }

        /// <summary>
        /// Numbers records from 1 and adds "Waveform" for waveform-tab quantities that are not
        /// harmonics. Example: record 0 with code text "Voltage" gives "Record #1 - Voltage
        /// Waveform"; otherwise the string ends with a space.
        /// </summary>
        private static string GetGraphLabel(int TheRecordNumber, DataResult TheResult)
        {
            QuantityUUID Code = TheResult.Code;

            string Text = string.Empty;

            if (Code.TabType == TabType.WAVEFORM && Code.Qualifier != QUALIFIER.HARMONICS)
                Text = "Waveform";

            return String.Format("Record #{0} - {1} {2}", TheRecordNumber + 1, Code.Text, Text);
        }

        /// <summary>
        /// A table of five one-cell label rows holding "A" (one result row plus four calculation
        /// rows), used only to measure a table height.
        /// </summary>
        private static PQSTable GetSampleTable()
        {
            int ResultRowCount = 1;
            int CalculationRowCount = 4;

            int RowCount = ResultRowCount + CalculationRowCount;
            PQSTableRow Row;
            PQSTableCell Cell;
            PQSTable Table = new PQSTable();

            for (int i = 0; i < RowCount; i++)
            {
                Row = new PQSTableRow();

                Cell = new PQSTableCell(PQSTableCell.TextType.Label, PQSTableCell.TextAlignType.Left, "A");
                Row.Cells.Add(Cell);

                Table.Rows.Add(Row);
            }

            return Table;
        }

        /// <summary>
        /// Space left in TableSpace once the sample table is drawn; negative if the table is
        /// taller.
        /// </summary>
        private static double GetExtraTableSpace()
        {
            double TableHeight = PQSDrawer.GetTableHeight(GetSampleTable(), GraphTableLabelFont);
            return TableSpace - TableHeight;
        }

        /// <summary>
        /// ExtraSpace equals TableHeight - TableSpace, so subtracting TableHeight gives
        /// -TableSpace. Example: TableSpace 80 and table height 60 give -20 - 60 = -80.
        /// </summary>
        private static double GetGraphShift()
        {
            double ExtraSpace = -GetExtraTableSpace();
            double TableHeight = PQSDrawer.GetTableHeight(GetSampleTable(), GraphTableLabelFont);

            return ExtraSpace - TableHeight;
        }

        /// <summary>
        /// Keeps the pixel width and adds height in proportion to the shift, using the
        /// pixel-per-point ratio of the graph width; PointsPerPixel cancels out. Example: 800
        /// pixels across a 400-point limit with shift -80 adds 2 x 80 = 160 pixels of height.
        /// </summary>
        private static Size GetGraphPixelSize(double TheGraphShift)
        {
            double Scale = PointsPerPixel * GraphInitialPixelSize.Width / GraphSizeLimit.Width;
            return new Size(GraphInitialPixelSize.Width, (int)Math.Round(GraphInitialPixelSize.Height - Scale * TheGraphShift / PointsPerPixel));
        }

        /// <summary>
        /// The out flags start false and only take the renderer's empty result for graphs whose
        /// DataResult is given. The shift is computed the same way for both graphs and stored so
        /// Write moves each graph by the amount its bitmap grew.
        /// </summary>
        public static PQSWaveformPage Create(XImage TheLogo, string TheTitle, bool WantPageNumber, PQSTraces TheTraces, int TheRecordNumber, DataResult TheResultA, DataResult TheResultB, out bool IsAEmpty, out bool IsBEmpty)
        {
            Size GraphSize;
            TrendConfiguration GraphConfiguration;

            string GraphALabel = null;
            XImage GraphA = null;
            bool GraphAIsEmpty;
            double GraphAShift = 0;

            string GraphBLabel = null;
            XImage GraphB = null;
            bool GraphBIsEmpty;
            double GraphBShift = 0;

            IsAEmpty = false;
            IsBEmpty = false;

            if (TheResultA != null)
            {
                GraphConfiguration = GetGraphConfiguration(TheTraces, TheResultA);

                GraphALabel = GetGraphLabel(TheRecordNumber, TheResultA);

                GraphAShift = GetGraphShift();
                GraphSize = GetGraphPixelSize(GraphAShift);
                GraphA = TheResultA.GetGraphBitmap(GraphSize, GraphConfiguration, out GraphAIsEmpty, null).ToXImage();
                IsAEmpty = GraphAIsEmpty;
            }

            if (TheResultB != null)
            {
                GraphConfiguration = GetGraphConfiguration(TheTraces, TheResultB);

                GraphBLabel = GetGraphLabel(TheRecordNumber, TheResultB);

                GraphBShift = GetGraphShift();
                GraphSize = GetGraphPixelSize(GraphBShift);
                GraphB = TheResultB.GetGraphBitmap(GraphSize, GraphConfiguration, out GraphBIsEmpty, null).ToXImage();
                IsBEmpty = GraphBIsEmpty;
            }

            return new PQSWaveformPage(TheLogo, TheTitle, WantPageNumber, GraphALabel, GraphA, GraphAShift, GraphBLabel, GraphB, GraphBShift);
        }
    }
}
