/*
 * Builds a report page that stacks up to two result graphs, A on top and B one fixed offset below,
 * each with a title, an optional summary table and a bitmap. Create does all the work up front for
 * each non-null result. It picks a trend configuration, builds the label and table, and turns the
 * table's measured height into a vertical shift. From that shift it sizes the bitmap, so the graph
 * fills whatever space the table leaves. Write then draws the base page and the six elements in
 * order, skipping any that are null.
 */
using System;
using PdfSharp.Drawing;
using PowerView2.Configurations;
using PowerView2.Elements.Data.Result;
using PowerView2.Elements.PQS.Drawer;
using PowerView2.Elements.PQS.Selection;
using PowerView2.Elements.PQS.Table;
using PowerView2.Elements.PQS.Traces;
using PowerView2.Files;
using Math = System.Math;
using Size = System.Drawing.Size;

namespace PowerView2.Elements.PQS.Page.Specific
{
    public class PQSResultPage : PQSStandardPage
    {
        /// <summary>
        /// Vertical gaps in points: LabelSpace separates the graph title from the table, and
        /// TableSpace separates the table's top from the graph's nominal top.
        /// </summary>
        public static readonly double LabelSpace = 36;
        public static readonly double TableSpace = 90;

        /// <summary>
        /// Title, table and graph anchors are chained, each measured from the one above: title at
        /// top margin + 72, table 36 below it, graph 90 below the table.
        /// </summary>
        public static readonly XPoint GraphLabelLocation = new XPoint(PQSPage.Size.Width / 2.0, PQSPage.Margin.Top + 72);
        public static readonly XFont GraphLabelFont = new XFont(PQSPage.Family, 20);
        public static readonly XBrush GraphLabelBrush = XBrushes.Black;
        public static readonly PQSDrawer.Alignment GraphLabelAlignment = PQSDrawer.Alignment.TopCenter;

        public static readonly XPoint GraphTableLocation = new XPoint(PQSPage.Size.Width / 2.0, GraphLabelLocation.Y + LabelSpace);
        
        public static readonly XPen GraphTablePen = new XPen(XColor.FromArgb(System.Drawing.Color.Black.ToArgb()), 1);
        public static readonly PQSDrawer.Alignment GraphTableAlignment = PQSDrawer.Alignment.TopCenter;
        public static readonly XFont GraphTableLabelFont = new XFont(PQSPage.Family, 10, XFontStyleEx.Bold);
        public static readonly XBrush GraphTableLabelBrush = XBrushes.Black;
        public static readonly XFont GraphTableValueFont = new XFont(PQSPage.Family, 10);
        public static readonly XBrush GraphTableValueBrush = XBrushes.Black;

        public static readonly XPoint GraphLocation = new XPoint(PQSPage.Size.Width / 2.0, GraphTableLocation.Y + TableSpace);

        /// <summary>
        /// Nominal bitmap size in pixels before the table adjustment; GetGraphPixelSize changes
        /// only the height and keeps the 1024-pixel width.
        /// </summary>
        public static readonly Size GraphInitialPixelSize = new Size(1024, 320);
        /// <summary>
        /// Widest a graph image may be drawn (85% of the page width); GetGraphPixelSize also uses
        /// this width to convert point shifts into pixel rows.
        /// </summary>
        public static readonly XSize GraphSizeLimit = new XSize(PQSPage.Size.Width * 0.85, PQSPage.Size.Height);
        public static readonly PQSDrawer.Alignment GraphAlignment = PQSDrawer.Alignment.TopCenter;
        /// <summary>
        /// Points added to graph A's nominal top; negative when the table is smaller than the
        /// five-row sample, or absent, so the graph moves up.
        /// </summary>
        public double GraphAYShift { get; private set; }

        /// <summary>
        /// Distance in points between slot A and slot B; the A anchors use a factor of 0 and the B
        /// anchors a factor of 1.
        /// </summary>
        public static readonly double GraphYOffset = 324 + 0;

        public static readonly XPoint GraphALabelLocation = new XPoint(GraphLabelLocation.X, GraphLabelLocation.Y + 0 * GraphYOffset);
        public static readonly XPoint GraphATableLocation = new XPoint(GraphTableLocation.X, GraphTableLocation.Y + 0 * GraphYOffset);
        public static readonly XPoint GraphAInitialLocation = new XPoint(GraphLocation.X, GraphLocation.Y + 0 * GraphYOffset);
        
        public static readonly XPoint GraphBLabelLocation = new XPoint(GraphLabelLocation.X, GraphLabelLocation.Y + 1 * GraphYOffset);
        public static readonly XPoint GraphBTableLocation = new XPoint(GraphTableLocation.X, GraphTableLocation.Y + 1 * GraphYOffset);
        public static readonly XPoint GraphBInitialLocation = new XPoint(GraphLocation.X, GraphLocation.Y + 1 * GraphYOffset);

        public string GraphALabel { get; private set; }
        public PQSTable GraphATable { get; private set; }
        public XImage GraphA { get; private set; }

        public double GraphBYShift { get; private set; }
        public string GraphBLabel { get; private set; }
        public PQSTable GraphBTable { get; private set; }
        public XImage GraphB { get; private set; }

        /// <summary>
        /// Private so pages are only built through Create, which computes the shifts and images
        /// consistently with the tables.
        /// </summary>
        private PQSResultPage(XImage TheLogo, string TheTitle, bool WantPageNumber, string TheGraphALabel, PQSTable TheGraphATable, XImage TheGraphA, double TheGraphAYShift, string TheGraphBLabel, PQSTable TheGraphBTable, XImage TheGraphB, double TheGraphBYShift)
            : base(TheLogo, TheTitle, WantPageNumber)
        {
            GraphALabel = TheGraphALabel;
            GraphATable = TheGraphATable;
            GraphA = TheGraphA;
            GraphAYShift = TheGraphAYShift;

            GraphBLabel = TheGraphBLabel;
            GraphBTable = TheGraphBTable;
            GraphB = TheGraphB;
            GraphBYShift = TheGraphBYShift;
        }

        private void DrawGraphALabel(PQSDrawer TheDrawer)
        {
            if (GraphALabel != null)
                TheDrawer.DrawText(GraphALabel, GraphLabelFont, GraphLabelBrush, GraphALabelLocation, GraphLabelAlignment);
        }
        private void DrawGraphATable(PQSDrawer TheDrawer)
        {
            if (GraphATable != null)
                TheDrawer.DrawTable(GraphATable, GraphTablePen, GraphATableLocation, GraphTableLabelFont, GraphTableLabelBrush, GraphTableValueFont, GraphTableValueBrush, GraphTableAlignment);
        }
        private void DrawGraphA(PQSDrawer TheDrawer)
        {
            if (GraphA != null)
            {
                // The graph top moves by the shift worked out from the table height, so a missing
                // or short table does not leave a gap above the graph.
                XPoint GraphALocation = new XPoint(GraphAInitialLocation.X, GraphAInitialLocation.Y + GraphAYShift);
                TheDrawer.DrawAdjustedImage(GraphA, GraphALocation, GraphSizeLimit, GraphAlignment);
            }
        }

        private void DrawGraphBLabel(PQSDrawer TheDrawer)
        {
            if (GraphBLabel != null)
                TheDrawer.DrawText(GraphBLabel, GraphLabelFont, GraphLabelBrush, GraphBLabelLocation, GraphLabelAlignment);
        }
        private void DrawGraphBTable(PQSDrawer TheDrawer)
        {
            if (GraphBTable != null)
                TheDrawer.DrawTable(GraphBTable, GraphTablePen, GraphBTableLocation, GraphTableLabelFont, GraphTableLabelBrush, GraphTableValueFont, GraphTableValueBrush, GraphTableAlignment);
        }
        private void DrawGraphB(PQSDrawer TheDrawer)
        {
            if (GraphB != null)
            {
                XPoint GraphBLocation = new XPoint(GraphBInitialLocation.X, GraphBInitialLocation.Y + GraphBYShift);
                TheDrawer.DrawAdjustedImage(GraphB, GraphBLocation, GraphSizeLimit, GraphAlignment);
            }
        }

        /// <summary>
        /// Base content is drawn first, then A's title, table and graph, then B's; a null element
        /// is skipped without moving the others.
        /// </summary>
        public override void Write(PQSDrawer TheDrawer, int TheNumber, int TheTotalNumber)
        {
            base.Write(TheDrawer, TheNumber, TheTotalNumber);
            DrawGraphALabel(TheDrawer);
            DrawGraphATable(TheDrawer);
            DrawGraphA(TheDrawer);
            DrawGraphBLabel(TheDrawer);
            DrawGraphBTable(TheDrawer);
            DrawGraphB(TheDrawer);
        }

        /// <summary>
        /// Decides whether a result uses the Power trace configuration: trend power quantities
        /// (watts except DC, VA, VAR, power factor) and trend energy quantities, or waveform
        /// instantaneous power and energy.
        /// </summary>
        private static bool IsPowerOrEnergy(DataResult TheResult)
        {
            QuantityUUID Code = TheResult.Code;

            bool IsTrend = (Code.TabType == TabType.TREND);
            bool IsWaveform = (Code.TabType == TabType.WAVEFORM);
            // && binds tighter than ||, so this reads (WATTS and not DC) or VA or VAR or
            // POWER_FACTOR.
            bool WantPower = ((Code.Quantity == QUANTITY.WATTS) && (Code.Qualifier != QUALIFIER.DC) || (Code.Quantity == QUANTITY.VA || Code.Quantity == QUANTITY.VAR) || (Code.Quantity == QUANTITY.POWER_FACTOR));
            bool WantEnergy = ((Code.Quantity == QUANTITY.WATTHOUR || Code.Quantity == QUANTITY.VAHOUR || Code.Quantity == QUANTITY.VARHOUR));
            bool WantInstantaneousPower = (Code.Quantity == QUANTITY.INSTPOWER);
            bool WantInstantaneousEnergy = (Code.Quantity == QUANTITY.INSTENERGY);

            return IsTrend && (WantPower | WantEnergy) || IsWaveform && (WantInstantaneousPower | WantInstantaneousEnergy);
        }
        private static bool IsTrendSequences(DataResult TheResult, QUANTITY TheQuantityA, QUANTITY TheQuantityB)
        {
            QuantityUUID Code = TheResult.Code;

            bool IsTrend = (Code.TabType == TabType.TREND);
            bool IsSequence = Files.FileHelpers.UnbalanceHelper.IsUnbalanceSequence(Code);

            return IsTrend && IsSequence && (Code.Quantity == TheQuantityA || Code.Quantity == TheQuantityB);
        }
        /// <summary>
        /// True for trend harmonics of the given quantity; unbalance sequence codes are excluded
        /// even when their qualifier is HARMONICS, leaving them to IsTrendSequences.
        /// </summary>
        private static bool IsTrendHarmonics(DataResult TheResult, QUANTITY TheQuantity)
        {
            QuantityUUID Code = TheResult.Code;

            bool IsTrend = (Code.TabType == TabType.TREND);
            bool IsHarmonics = (Code.Qualifier == QUALIFIER.HARMONICS && !Files.FileHelpers.UnbalanceHelper.IsUnbalanceSequence(Code));

            return IsTrend && IsHarmonics && (Code.Quantity == TheQuantity);
        }
        /// <summary>
        /// Checks run in order and the first match wins, so a code that is power or energy never
        /// reaches the sequence or harmonic branches; anything unmatched keeps the Regular traces.
        /// </summary>
        private static TrendConfiguration GetGraphConfiguration(PQSTraces TheTraces, PQSTrendSequenceHarmonicSelection TheSequences, PQSTrendHarmonicSelection TheHarmonics, DataResult TheResult)
        {
            TrendConfiguration GraphConfiguration = TheTraces.Regular;
            if (IsPowerOrEnergy(TheResult))
                GraphConfiguration = TheTraces.Power;
            else if (IsTrendSequences(TheResult, QUANTITY.VZERO, QUANTITY.IZERO))
                GraphConfiguration = TheSequences.ZState.ToTrend();
            else if (IsTrendSequences(TheResult, QUANTITY.VPOSITIVE, QUANTITY.IPOSITIVE))
                GraphConfiguration = TheSequences.PState.ToTrend();
            else if (IsTrendSequences(TheResult, QUANTITY.VNEGATIVE, QUANTITY.INEGATIVE))
                GraphConfiguration = TheSequences.NState.ToTrend();
            else if (IsTrendHarmonics(TheResult, QUANTITY.VOLTAGE))
                GraphConfiguration = TheHarmonics.VState.ToTrend();
            else if (IsTrendHarmonics(TheResult, QUANTITY.CURRENT))
                GraphConfiguration = TheHarmonics.IState.ToTrend();
            return GraphConfiguration;
        }
        private static string GetGraphLabel(DataResult TheResult)
        {
            QuantityUUID Code = TheResult.Code;

            string WaveformText = String.Empty;
            // Plain waveform results get a " Waveform" suffix; waveform power, energy and
            // harmonics codes keep their text unchanged.
            if (Code.TabType == TabType.WAVEFORM && Code.Qualifier != QUALIFIER.POWER && Code.Qualifier != QUALIFIER.ENERGY && Code.Qualifier != QUALIFIER.HARMONICS)
                WaveformText = " Waveform";

            return Code.Text + WaveformText;
        }

        /// <summary>
        /// Reference table of five one-cell rows (one header row plus four data rows); its measured
        /// height is the table height the default layout is built around.
        /// </summary>
        private static PQSTable GetSampleTable()
        {
            int NOneLength = 1;

            int NARow = 4;
            int NDataRow = NOneLength + NARow;

            PQSTable Table = new PQSTable();
            for (int i = 0; i < NDataRow; i++)
            {
                PQSTableRow Row = new PQSTableRow();
                PQSTableCell Cell = new PQSTableCell(PQSTableCell.TextType.Label, PQSTableCell.TextAlignType.Left, "A");
                Row.Cells.Add(Cell);
                Table.Rows.Add(Row);
            }
            return Table;
        }
        /// <summary>
        /// TableSpace minus the sample table's height: the blank band between a standard table and
        /// the graph.
        /// </summary>
        private static double GetExtraTableSpace()
        {
            double Height = PQSDrawer.GetTableHeight(GetSampleTable(), GraphTableLabelFont);
            return (TableSpace - Height);
        }
        /// <summary>
        /// Chooses at most one table, giving import/export energy tables priority over min/avg/max
        /// tables. On trend results a min/avg/max table is allowed for any qualifier; on waveforms
        /// only for the POWER qualifier. The out height feeds GetGraphShift, and IsTableEmpty stays
        /// false when no table is built.
        /// </summary>
        private static PQSTable GetGraphTable(bool WantTrendMinAvgMaxTable, bool WantTrendMinMaxTimes, bool WantEnergyImportExportTable, bool WantInstantaneousPowerMinAvgMaxTable, bool WantInstantaneousPowerMinMaxTimes, bool WantInstantaneousEnergyImportExportTable, DataResult TheResult, TrendConfiguration TheGraphConfiguration, out double TheGraphTableHeight, out bool IsTableEmpty)
        {
            QuantityUUID Code = TheResult.Code;

            bool IsTrend = (Code.TabType == TabType.TREND);
            bool IsWaveform = (Code.TabType == TabType.WAVEFORM);
            bool WantPower = (Code.Qualifier == QUALIFIER.POWER);
            bool WantEnergy = (Code.Qualifier == QUALIFIER.ENERGY);

            PQSTable GraphTable = null;

            // Default when no table is chosen: sample height minus TableSpace, which GetGraphShift
            // turns into a shift of exactly -TableSpace, so the graph starts where the table would
            // have.
            TheGraphTableHeight = -GetExtraTableSpace();
            IsTableEmpty = false;

            if (IsTrend && WantEnergy && WantEnergyImportExportTable && TheResult.HasIENTable())
                GraphTable = PQSTable.CreateIENTable(TheResult.GetIENTable(TheGraphConfiguration));
            else if (IsWaveform && WantEnergy && WantInstantaneousEnergyImportExportTable && TheResult.HasIENTable())
                GraphTable = PQSTable.CreateIENTable(TheResult.GetIENTable(TheGraphConfiguration));
            else if (IsTrend && WantTrendMinAvgMaxTable && TheResult.HasMAMTable())
                GraphTable = PQSTable.CreateMAMTable(TheResult.GetMAMTable(TheGraphConfiguration), TheResult.WaveformTime, WantTrendMinMaxTimes, 1L);
            else if (IsWaveform && WantPower && WantInstantaneousPowerMinAvgMaxTable && TheResult.HasMAMTable())
                GraphTable = PQSTable.CreateMAMTable(TheResult.GetMAMTable(TheGraphConfiguration), TheResult.WaveformTime, WantInstantaneousPowerMinMaxTimes, 1L);

            if (GraphTable != null)
            {
                // A real table reports its measured height, so taller tables push the graph down
                // and shorter ones pull it up relative to the sample.
                TheGraphTableHeight = PQSDrawer.GetTableHeight(GraphTable, GraphTableLabelFont);
                IsTableEmpty = GraphTable.IsEmpty;
            }
            return GraphTable;
        }
        /// <summary>
        /// Shift = table height minus sample height. Example: no table gives (h - 90) - h = -90; a
        /// table exactly as tall as the sample gives 0.
        /// </summary>
        private static double GetGraphShift(double TheGraphTableHeight)
        {
            double GraphTableExtraHeight = PQSDrawer.GetTableHeight(GetSampleTable(), GraphTableLabelFont);
            return (TheGraphTableHeight - GraphTableExtraHeight);
        }
        /// <summary>
        /// Converts the point shift into pixel rows at the scale where 1024 pixels span
        /// GraphSizeLimit.Width; PointsPerPixel cancels out. Example: were that width 512 points, a
        /// shift of -90 gives 320 + 1024 * 90 / 512 = 500 pixels high.
        /// </summary>
        private static Size GetGraphPixelSize(double TheGraphShift)
        {
            double PixelUnit = PointsPerPixel * GraphInitialPixelSize.Width / GraphSizeLimit.Width;
            return new Size(GraphInitialPixelSize.Width, (int)Math.Round(GraphInitialPixelSize.Height - PixelUnit * TheGraphShift / PointsPerPixel));
        }
        /// <summary>
        /// Builds one page for up to two results; a null result leaves its label, table and image
        /// null and its shift 0. The out flags report a graph as empty only when the bitmap call's
        /// flag is set and a table was built and is empty; a result with no table never counts as
        /// empty.
        /// </summary>
        public static PQSResultPage Create(XImage TheLogo, string TheTitle, bool WantPageNumber, PQSTraces TheTraces, PQSTrendSequenceHarmonicSelection TheTrendSequences, PQSTrendHarmonicSelection TheTrendHarmonics, bool WantTrendMinAvgMaxTable, bool WantTrendMinMaxTimes, bool WantEnergyImportExportTable, bool WantInstantaneousPowerMinAvgMaxTable, bool WantInstantaneousPowerMinMaxTimes, bool WantInstantaneousEnergyImportExportTable, DataResult TheResultA, DataResult TheResultB, out bool IsAEmpty, out bool IsBEmpty)
        {
            Size GraphAPixelSize, GraphBPixelSize;
            TrendConfiguration GraphAConfiguration;
            string GraphALabel = null;
            PQSTable GraphATable = null;
            XImage GraphA = null; bool IsAExpected; double GALength; bool IsATableEmpty; double GraphAYShift = 0;
            TrendConfiguration GraphBConfiguration;
            string GraphBLabel = null;
            PQSTable GraphBTable = null;
            XImage GraphB = null; bool IsBExpected; double GBLength; bool IsBTableEmpty; double GraphBYShift = 0;

            IsAEmpty = false;
            IsBEmpty = false;

            if (TheResultA != null)
            {
                GraphAConfiguration = GetGraphConfiguration(TheTraces, TheTrendSequences, TheTrendHarmonics, TheResultA);
                GraphALabel = GetGraphLabel(TheResultA);
                // The configuration must be chosen first, because both the table values and the
                // bitmap are taken from it.
                GraphATable = GetGraphTable(WantTrendMinAvgMaxTable, WantTrendMinMaxTimes, WantEnergyImportExportTable, WantInstantaneousPowerMinAvgMaxTable, WantInstantaneousPowerMinMaxTimes, WantInstantaneousEnergyImportExportTable, TheResultA, GraphAConfiguration, out GALength, out IsATableEmpty);
                GraphAYShift = GetGraphShift(GALength);
                // The bitmap height depends on the shift, so the table must be measured before the
                // graph is rendered.
                GraphAPixelSize = GetGraphPixelSize(GraphAYShift);
                GraphA = TheResultA.GetGraphBitmap(GraphAPixelSize, GraphAConfiguration, out IsAExpected, null).ToXImage();
                IsAEmpty = (IsAExpected && IsATableEmpty);
            }
            if (TheResultB != null)
            {
                GraphBConfiguration = GetGraphConfiguration(TheTraces, TheTrendSequences, TheTrendHarmonics, TheResultB);
                GraphBLabel = GetGraphLabel(TheResultB);
                GraphBTable = GetGraphTable(WantTrendMinAvgMaxTable, WantTrendMinMaxTimes, WantEnergyImportExportTable, WantInstantaneousPowerMinAvgMaxTable, WantInstantaneousPowerMinMaxTimes, WantInstantaneousEnergyImportExportTable, TheResultB, GraphBConfiguration, out GBLength, out IsBTableEmpty);
                GraphBYShift = GetGraphShift(GBLength);
                GraphBPixelSize = GetGraphPixelSize(GraphBYShift);
                GraphB = TheResultB.GetGraphBitmap(GraphBPixelSize, GraphBConfiguration, out IsBExpected, null).ToXImage();
                IsBEmpty = (IsBExpected && IsBTableEmpty);
            }
            // Slots are fixed: if only TheResultB is given, its graph still appears in the lower
            // position below an empty upper slot.
            return new PQSResultPage(TheLogo, TheTitle, WantPageNumber, GraphALabel, GraphATable, GraphA, GraphAYShift, GraphBLabel, GraphBTable, GraphB, GraphBYShift);
        }
    }
}
