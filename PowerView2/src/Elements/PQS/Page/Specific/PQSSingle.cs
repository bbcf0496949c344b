/*
 * Builds PDF report pages for a cost result in daily, hourly and weekly forms. Table pages split
 * the result's text lines over as many pages as needed, and graph pages hold one demand graph
 * bitmap converted to an image. Each class copies its layout constants from PQSResultPage, can
 * only be built through its static Create factory, and draws itself in Write after the base page
 * has drawn its standard parts. The table factories measure a one-cell sample table to find how
 * many rows fit below the table location. Only the first chunk gets a label and a Table; later
 * chunks get a WrappedTable, and every chunk shares one Reference table built from all lines.
 */
using PdfSharp.Drawing;
using PowerView2.Configurations;
using PowerView2.Elements.Data.Enumerations;
using PowerView2.Elements.Data.Result;
using PowerView2.Elements.Pair;
using PowerView2.Elements.PQS.Drawer;
using PowerView2.Elements.PQS.Table;
using PowerView2.Elements.PQS.Traces;
using PQProFramework.Helpers;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace PowerView2.Elements.PQS.Page.Specific
{
    /// <summary>
    /// Page holding one slice of the daily cost lines; a set of these comes from one Create call.
    /// </summary>
    public class PQSCostDailyTablePage : PQSStandardPage
    {
        /// <summary>
        /// Null on every page except the first one produced by Create.
        /// </summary>
        public string Label { get; private set; }
        /// <summary>
        /// Set only on the first page, built from the first chunk of lines with the table flag
        /// true.
        /// </summary>
        public PQSTable Table { get; private set; }
        /// <summary>
        /// Set only on continuation pages, built with the table flag false; it is null whenever
        /// Table is set, and the reverse.
        /// </summary>
        public PQSTable WrappedTable { get; private set; }
        
        public static readonly XPoint LabelLocation = PQSResultPage.GraphLabelLocation;
        public static readonly XFont LabelFont = PQSResultPage.GraphLabelFont;
        public static readonly XBrush LabelBrush = PQSResultPage.GraphLabelBrush;
        public static readonly PQSDrawer.Alignment LabelAlignment = PQSResultPage.GraphLabelAlignment;
        public static readonly XPen TablePen = PQSResultPage.GraphTablePen;
        public static readonly PQSDrawer.Alignment TableAlignment = PQSResultPage.GraphTableAlignment;
        public static readonly XFont TableLabelFont = PQSResultPage.GraphTableLabelFont;
        public static readonly XBrush TableLabelBrush = PQSResultPage.GraphTableLabelBrush;
        public static readonly XFont TableValueFont = PQSResultPage.GraphTableValueFont;
        public static readonly XBrush TableValueBrush = PQSResultPage.GraphTableValueBrush;
        public static readonly XPoint TableLocation = PQSResultPage.GraphTableLocation;
        /// <summary>
        /// Space kept free under the table: 36 points plus the base page's bottom margin.
        /// </summary>
        public static readonly double TotalBottomMargin = 36 + Margin.Bottom;
        /// <summary>
        /// Vertical room for table rows. For example, with a page height of 842, TableLocation.Y of
        /// 120 and Margin.Bottom of 30, this is 842 - 120 - 66 = 656.
        /// </summary>
        public static readonly double TableHeightLimit = Size.Height - TableLocation.Y - TotalBottomMargin;
        
        /// <summary>
        /// Private, so pages only come from Create, which passes either a label and Table, or a
        /// WrappedTable alone.
        /// </summary>
        private PQSCostDailyTablePage(XImage TheLogo, string TheTitle, bool WantPageNumber, string TheLabel, PQSTable TheTable, PQSTable TheWrappedTable) : base (TheLogo, TheTitle, WantPageNumber)
        {
            Label = TheLabel;
            Table = TheTable;
            WrappedTable = TheWrappedTable;
        }

        private void DrawLabel(PQSDrawer TheDrawer)
        {
            // Continuation pages have a null label, so they draw only the table.
            if (Label != null)
            {
                TheDrawer.DrawText(Label, LabelFont, LabelBrush, LabelLocation, LabelAlignment);
            }
        }

        private void DrawTable(PQSDrawer TheDrawer)
        {
            if (Table != null)
            {
                // Drawn at the same location, pen and fonts as the wrapped table, so consecutive
                // pages line up.
                TheDrawer.DrawTable(Table, TablePen, TableLocation, TableLabelFont, TableLabelBrush, TableValueFont, TableValueBrush, TableAlignment);
            }
        }

        private void DrawWrappedTable(PQSDrawer TheDrawer)
        {
            if (WrappedTable != null)
            {
                TheDrawer.DrawTable(WrappedTable, TablePen, TableLocation, TableLabelFont, TableLabelBrush, TableValueFont, TableValueBrush, TableAlignment);
            }
        }

        /// <summary>
        /// The base page is drawn first, so the label and table are painted over it; only one of
        /// the two tables is drawn.
        /// </summary>
        public override void Write(PQSDrawer TheDrawer, int TheNumber, int TheTotalNumber)
        {
            base.Write(TheDrawer, TheNumber, TheTotalNumber);
            DrawLabel(TheDrawer);
            if (WrappedTable == null)
            {
                DrawTable(TheDrawer);
            }
            else
            {
                DrawWrappedTable(TheDrawer);
            }
        }

        private static string GetLabel(DataResult TheResult)
        {
            // Produces the result code's text followed by " [Daily]".
            return TheResult.Code.Text + " [Daily]";
        }

        /// <summary>
        /// Builds a throwaway table with a single label cell, used only to measure the height of
        /// one row.
        /// </summary>
        private static PQSTable GetSampleTable()
        {
            PQSTable ReturnItem = new PQSTable();

            PQSTableRow TempRow = new PQSTableRow();
            PQSTableCell TempCell = new PQSTableCell(PQSTableCell.TextType.Label, PQSTableCell.TextAlignType.Left, "A");
            TempRow.Cells.Add(TempCell);
            ReturnItem.Rows.Add(TempRow);

            return ReturnItem;
        }

        public static PQSCostDailyTablePage[] Create(XImage TheLogo, string TheTitle, bool WantPageNumber, DemandForm TheDemandForm, PQSTraces TheTraces, DataResult TheResult, bool WantToShowCost)
        {
            // Height of one sample row in the table label font, taken as the height of every row
            // when paging.
            double TableHeight = PQSDrawer.GetTableHeight(GetSampleTable(), TableLabelFont);
            TrendConfiguration TrendConfig = TheTraces.Power;
            // Rounds down so a partial row never spills past the limit; for example, 656 / 14 =
            // 46.86 gives 46 rows per page.
            int MaxRowsPerPage = (int)Math.Floor(TableHeightLimit / TableHeight);

            // Every line is split by LinesSeparator into cells when a table is built.
            string[] Lines = TheResult.GetLinesForCostDaily(TrendConfig, TheDemandForm, WantToShowCost);
            int Consumed = 0;
            int TakenOut;
            List<string> TempLines = new List<string>();
            // False only while the first page is being built; it is set to true after each page is
            // added.
            bool MustSkip = false;

            // Built once from every line with the flag true, then attached to each page's table as
            // its Reference.
            PQSTable Reference = PQSTable.CreateTable(Lines, DataResult.LinesSeparator, true);

            string TempLabel;
            PQSTable TempTable, TempWrappedTable;

            List<PQSCostDailyTablePage> ReturnItem = new List<PQSCostDailyTablePage>();
            // If there are no lines, the loop does not run and an empty array is returned.
            while (Consumed < Lines.Length)
            {
                // The last page takes whatever is left; for example, 100 lines at 46 rows per page
                // give chunks of 46, 46 and 8.
                TakenOut = Math.Min(MaxRowsPerPage, Lines.Length - Consumed);
                TempLines.Clear();
                for (int count = 0; count < TakenOut; count++)
                {
                    TempLines.Add(Lines[Consumed]);
                    Consumed++;
                }

                // Cleared on every pass so a page only carries the values its branch sets.
                TempLabel = null;
                TempTable = null;
                TempWrappedTable = null;

                // The first chunk gets the label and a Table built with the flag true.
                if (!MustSkip)
                {
                    TempLabel = GetLabel(TheResult);
                    TempTable = PQSTable.CreateTable(TempLines.ToArray(), DataResult.LinesSeparator, true);
                    TempTable.Reference = Reference;
                }
                else
                {
                    // Later chunks get no label and a WrappedTable built with the flag false.
                    TempWrappedTable = PQSTable.CreateTable(TempLines.ToArray(), DataResult.LinesSeparator, false);
                    TempWrappedTable.Reference = Reference;
                }
                // CreateTable gets a new array from TempLines, so reusing TempLines on the next
                // pass does not change this page's table.
                ReturnItem.Add(new PQSCostDailyTablePage(TheLogo, TheTitle, WantPageNumber, TempLabel, TempTable, TempWrappedTable));
                MustSkip = true;
            }

            return ReturnItem.ToArray();
        }
    }

    /// <summary>
    /// Represents a page that includes a single hourly graph.
    /// </summary>
    public class PQSCostHourlyGraphPage : PQSStandardPage
    {
        /// <summary>
        /// Null when Create gets a null result.
        /// </summary>
        public string Label { get; private set; }
        /// <summary>
        /// Null when Create gets a null result; otherwise the converted demand graph.
        /// </summary>
        public XImage Graph { get; private set; }
        
        public static readonly XPoint LabelLocation = PQSResultPage.GraphLabelLocation;
        public static readonly XFont LabelFont = PQSResultPage.GraphLabelFont;
        public static readonly XBrush LabelBrush = PQSResultPage.GraphLabelBrush;
        public static readonly PQSDrawer.Alignment LabelAlignment = PQSResultPage.GraphLabelAlignment;
        public static readonly XPoint GraphLocation = PQSResultPage.GraphTableLocation;
        /// <summary>
        /// Pixel size of the bitmap rendered by the result, before it is fitted into GraphSizeLimit
        /// on the page.
        /// </summary>
        public static readonly Size GraphPixelSize = new Size(1024, 320);
        public static readonly XSize GraphSizeLimit = PQSResultPage.GraphSizeLimit;
        public static readonly PQSDrawer.Alignment GraphAlignment = PQSResultPage.GraphAlignment;
        
        private PQSCostHourlyGraphPage(XImage TheLogo, string TheTitle, bool WantPageNumber, string TheLabel, XImage TheGraph) : base (TheLogo, TheTitle, WantPageNumber)
        {
            Label = TheLabel;
            Graph = TheGraph;
        }

        private void DrawLabel(PQSDrawer TheDrawer)
        {
            if (Label != null)
            {
                TheDrawer.DrawText(Label, LabelFont, LabelBrush, LabelLocation, LabelAlignment);
            }
        }

        /// <summary>
        /// Passes the size limit to DrawAdjustedImage, so the 1024 by 320 bitmap is fitted into
        /// that space on the page.
        /// </summary>
        private void DrawGraph(PQSDrawer TheDrawer)
        {
            if (Graph != null)
            {
                TheDrawer.DrawAdjustedImage(Graph, GraphLocation, GraphSizeLimit, GraphAlignment);
            }
        }

        /// <summary>
        /// Draws the base page, then the label, then the graph; a page with neither still gets its
        /// base parts.
        /// </summary>
        public override void Write(PQSDrawer TheDrawer, int TheNumber, int TheTotalNumber)
        {
            base.Write(TheDrawer, TheNumber, TheTotalNumber);
            DrawLabel(TheDrawer);
            DrawGraph(TheDrawer);
        }

        private static string GetLabel(DataResult TheResult)
        {
            // Produces the result code's text followed by " [Hourly]".
            return TheResult.Code.Text + " [Hourly]";
        }

        /// <summary>
        /// Always returns exactly one page. IsEmpty reports what graph rendering found and stays
        /// false when the result is null.
        /// </summary>
        public static PQSCostHourlyGraphPage Create(XImage TheLogo, string TheTitle, bool WantPageNumber, DemandForm TheDemandForm, PQSTraces TheTraces, DataResult TheResult, out bool IsEmpty)
        {
            int DemandInterval = TheDemandForm.getInterval();
            string Label = null;
            
            TrendConfiguration TrendConfig;
            bool WasEmpty;

            XImage Graph = null;
            // Set before the null check so the out parameter is assigned on every path.
            IsEmpty = false;

            if (TheResult != null)
            {
                Label = GetLabel(TheResult);

                TrendConfig = TheTraces.Power;
                // Renders only entries whose Types contain DataEntryType._4, with a null fourth
                // argument. The bitmap is converted with ToXImage for PdfSharp drawing, and
                // WasEmpty receives the rendering's emptiness flag.
                Graph = TheResult.GetGraphBitmapForDemand(GraphPixelSize, TrendConfig, TheDemandForm, null, out WasEmpty, Entry => Entry.Types.Contains(DataEntryType._4)).ToXImage();
                IsEmpty = WasEmpty;
            }

            return new PQSCostHourlyGraphPage(TheLogo, TheTitle, WantPageNumber, Label, Graph);
        }
    }

    /// <summary>
    /// Page holding one slice of the hourly cost lines for the hour range given to Create; it pages
    /// the same way as the daily table page.
    /// </summary>
    public class PQSCostHourlyTablePage : PQSStandardPage
    {
        public string Label { get; private set; }
        public PQSTable Table { get; private set; }
        /// <summary>
        /// Null on the first page and set on every later one, so Write picks exactly one of the two
        /// tables.
        /// </summary>
        public PQSTable WrappedTable { get; private set; }
        
        public static readonly XPoint LabelLocation = PQSResultPage.GraphLabelLocation;
        public static readonly XFont LabelFont = PQSResultPage.GraphLabelFont;
        public static readonly XBrush LabelBrush = PQSResultPage.GraphLabelBrush;
        public static readonly PQSDrawer.Alignment LabelAlignment = PQSResultPage.GraphLabelAlignment;
        public static readonly XPen TablePen = PQSResultPage.GraphTablePen;
        public static readonly PQSDrawer.Alignment TableAlignment = PQSResultPage.GraphTableAlignment;
        public static readonly XFont TableLabelFont = PQSResultPage.GraphTableLabelFont;
        public static readonly XBrush TableLabelBrush = PQSResultPage.GraphTableLabelBrush;
        public static readonly XFont TableValueFont = PQSResultPage.GraphTableValueFont;
        public static readonly XBrush TableValueBrush = PQSResultPage.GraphTableValueBrush;
        public static readonly XPoint TableLocation = PQSResultPage.GraphTableLocation;
        public static readonly double TotalBottomMargin = 36 + Margin.Bottom;
        /// <summary>
        /// Same room calculation as the daily page, taken from the same base page size and margin.
        /// </summary>
        public static readonly double TableHeightLimit = Size.Height - TableLocation.Y - TotalBottomMargin;
        
        private PQSCostHourlyTablePage(XImage TheLogo, string TheTitle, bool WantPageNumber, string TheLabel, PQSTable TheTable, PQSTable TheWrappedTable) : base (TheLogo, TheTitle, WantPageNumber)
        {
            Label = TheLabel;
            Table = TheTable;
            WrappedTable = TheWrappedTable;
        }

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

        private void DrawWrappedTable(PQSDrawer TheDrawer)
        {
            if (WrappedTable != null)
            {
                TheDrawer.DrawTable(WrappedTable, TablePen, TableLocation, TableLabelFont, TableLabelBrush, TableValueFont, TableValueBrush, TableAlignment);
            }
        }

        /// <summary>
        /// Draws the base page, then the label, then whichever table this page holds.
        /// </summary>
        public override void Write(PQSDrawer TheDrawer, int TheNumber, int TheTotalNumber)
        {
            base.Write(TheDrawer, TheNumber, TheTotalNumber);
            DrawLabel(TheDrawer);
            if (WrappedTable == null)
            {
                DrawTable(TheDrawer);
            }
            else
            {
                DrawWrappedTable(TheDrawer);
            }
        }

        /// <summary>
        /// Appends the date of the range's first point, read from the first entry's XData at index
        /// Min, converted from a day offset and written as yyyy/MM/dd. This needs at least one
        /// entry, with Min inside its XData.
        /// </summary>
        private static string GetLabel(DataResult TheResult, MinMaxPair<int> TheDailyRangeWithHours)
        {
            return TheResult.Code.Text + " [Hourly] - " + TimeHelper.FromDaysOffset(TheResult.Entries[0].XData[TheDailyRangeWithHours.Min]).ToString("yyyy/MM/dd");
        }

        /// <summary>
        /// One-row measuring table, the same as in the daily page, so all table pages compute the
        /// same row height.
        /// </summary>
        private static PQSTable GetSampleTable()
        {
            PQSTable ReturnItem = new PQSTable();

            PQSTableRow TempRow = new PQSTableRow();
            PQSTableCell TempCell = new PQSTableCell(PQSTableCell.TextType.Label, PQSTableCell.TextAlignType.Left, "A");
            TempRow.Cells.Add(TempCell);
            ReturnItem.Rows.Add(TempRow);

            return ReturnItem;
        }

        /// <summary>
        /// Pages the hourly lines in chunks that fit TableHeightLimit, with only the first page
        /// carrying the dated label.
        /// </summary>
        public static PQSCostHourlyTablePage[] Create(XImage TheLogo, string TheTitle, bool WantPageNumber, DemandForm TheDemandForm, PQSTraces TheTraces, DataResult TheResult, MinMaxPair<int> TheDailyRangeWithHours, bool WantToShowCost)
        {
            double TableHeight = PQSDrawer.GetTableHeight(GetSampleTable(), TableLabelFont);
            TrendConfiguration TrendConfig = TheTraces.Power;
            int MaxRowsPerPage = (int)Math.Floor(TableHeightLimit / TableHeight);

            // The lines are limited to TheDailyRangeWithHours; the same range also chooses the
            // date in the label.
            string[] Lines = TheResult.GetLinesForCostHourly(TrendConfig, TheDemandForm, TheDailyRangeWithHours, WantToShowCost);
            int Consumed = 0;
            int TakenOut;
            List<string> TempLines = new List<string>();
            bool MustSkip = false;

            // Shared by every chunk's table below as its Reference.
            PQSTable Reference = PQSTable.CreateTable(Lines, DataResult.LinesSeparator, true);

            string TempLabel;
            PQSTable TempTable, TempWrappedTable;

            List<PQSCostHourlyTablePage> ReturnItem = new List<PQSCostHourlyTablePage>();
            while (Consumed < Lines.Length)
            {
                // Takes at most MaxRowsPerPage lines, and fewer on the last page.
                TakenOut = Math.Min(MaxRowsPerPage, Lines.Length - Consumed);
                TempLines.Clear();
                for (int count = 0; count < TakenOut; count++)
                {
                    TempLines.Add(Lines[Consumed]);
                    Consumed++;
                }

                TempLabel = null;
                TempTable = null;
                TempWrappedTable = null;

                // The first page builds its table with the flag true and gets the label; the rest
                // use the flag false and have no label.
                if (!MustSkip)
                {
                    TempLabel = GetLabel(TheResult, TheDailyRangeWithHours);
                    TempTable = PQSTable.CreateTable(TempLines.ToArray(), DataResult.LinesSeparator, true);
                    TempTable.Reference = Reference;
                }
                else
                {
                    TempWrappedTable = PQSTable.CreateTable(TempLines.ToArray(), DataResult.LinesSeparator, false);
                    TempWrappedTable.Reference = Reference;
                }
                ReturnItem.Add(new PQSCostHourlyTablePage(TheLogo, TheTitle, WantPageNumber, TempLabel, TempTable, TempWrappedTable));
                // From here on, every page is a continuation page.
                MustSkip = true;
            }

            return ReturnItem.ToArray();
        }
    }

    /// <summary>
    /// Page with one weekly demand graph; it is built the same way as the hourly graph page and
    /// differs only in its label text.
    /// </summary>
    public class PQSCostWeeklyGraphPage : PQSStandardPage
    {
        public string Label { get; private set; }
        public XImage Graph { get; private set; }
        
        public static readonly XPoint LabelLocation = PQSResultPage.GraphLabelLocation;
        public static readonly XFont LabelFont = PQSResultPage.GraphLabelFont;
        public static readonly XBrush LabelBrush = PQSResultPage.GraphLabelBrush;
        public static readonly PQSDrawer.Alignment LabelAlignment = PQSResultPage.GraphLabelAlignment;
        public static readonly XPoint GraphLocation = PQSResultPage.GraphTableLocation;
        /// <summary>
        /// Same 1024 by 320 render size as the hourly graph.
        /// </summary>
        public static readonly Size GraphPixelSize = new Size(1024, 320);
        public static readonly XSize GraphSizeLimit = PQSResultPage.GraphSizeLimit;
        public static readonly PQSDrawer.Alignment GraphAlignment = PQSResultPage.GraphAlignment;
        
        private PQSCostWeeklyGraphPage(XImage TheLogo, string TheTitle, bool WantPageNumber, string TheLabel, XImage TheGraph) : base (TheLogo, TheTitle, WantPageNumber)
        {
            Label = TheLabel;
            Graph = TheGraph;
        }

        private void DrawLabel(PQSDrawer TheDrawer)
        {
            if (Label != null)
            {
                TheDrawer.DrawText(Label, LabelFont, LabelBrush, LabelLocation, LabelAlignment);
            }
        }

        private void DrawGraph(PQSDrawer TheDrawer)
        {
            if (Graph != null)
            {
                TheDrawer.DrawAdjustedImage(Graph, GraphLocation, GraphSizeLimit, GraphAlignment);
            }
        }

        /// <summary>
        /// Base page first, then the label, then the graph, each skipped when null.
        /// </summary>
        public override void Write(PQSDrawer TheDrawer, int TheNumber, int TheTotalNumber)
        {
            base.Write(TheDrawer, TheNumber, TheTotalNumber);
            DrawLabel(TheDrawer);
            DrawGraph(TheDrawer);
        }

        private static string GetLabel(DataResult TheResult)
        {
            // Produces the result code's text followed by " [Weekly]".
            return TheResult.Code.Text + " [Weekly]";
        }

        /// <summary>
        /// Returns one page; with a null result, the label and graph stay null and IsEmpty is
        /// false.
        /// </summary>
        public static PQSCostWeeklyGraphPage Create(XImage TheLogo, string TheTitle, bool WantPageNumber, DemandForm TheDemandForm, PQSTraces TheTraces, DataResult TheResult, out bool IsEmpty)
        {
            int DemandInterval = TheDemandForm.getInterval();
            string Label = null;
            
            TrendConfiguration TrendConfig;
            bool WasEmpty;

            XImage Graph = null;
            IsEmpty = false;

            if (TheResult != null)
            {
                Label = GetLabel(TheResult);

                TrendConfig = TheTraces.Power;
                // Same rendering call and entry filter as the hourly graph page, so the two graphs
                // differ only in their labels.
                Graph = TheResult.GetGraphBitmapForDemand(GraphPixelSize, TrendConfig, TheDemandForm, null, out WasEmpty, Entry => Entry.Types.Contains(DataEntryType._4)).ToXImage();
                IsEmpty = WasEmpty;
            }

            return new PQSCostWeeklyGraphPage(TheLogo, TheTitle, WantPageNumber, Label, Graph);
        }
    }

    /// <summary>
    /// Page holding one slice of the weekly cost lines; it pages the same way as the daily table
    /// page.
    /// </summary>
    public class PQSCostWeeklyTablePage : PQSStandardPage
    {
        public string Label { get; private set; }
        public PQSTable Table { get; private set; }
        public PQSTable WrappedTable { get; private set; }
        
        public static readonly XPoint LabelLocation = PQSResultPage.GraphLabelLocation;
        public static readonly XFont LabelFont = PQSResultPage.GraphLabelFont;
        public static readonly XBrush LabelBrush = PQSResultPage.GraphLabelBrush;
        public static readonly PQSDrawer.Alignment LabelAlignment = PQSResultPage.GraphLabelAlignment;
        public static readonly XPen TablePen = PQSResultPage.GraphTablePen;
        public static readonly PQSDrawer.Alignment TableAlignment = PQSResultPage.GraphTableAlignment;
        public static readonly XFont TableLabelFont = PQSResultPage.GraphTableLabelFont;
        public static readonly XBrush TableLabelBrush = PQSResultPage.GraphTableLabelBrush;
        public static readonly XFont TableValueFont = PQSResultPage.GraphTableValueFont;
        public static readonly XBrush TableValueBrush = PQSResultPage.GraphTableValueBrush;
        public static readonly XPoint TableLocation = PQSResultPage.GraphTableLocation;
        public static readonly double TotalBottomMargin = 36 + Margin.Bottom;
        /// <summary>
        /// Room left for rows between the table's top and the reserved bottom space.
        /// </summary>
        public static readonly double TableHeightLimit = Size.Height - TableLocation.Y - TotalBottomMargin;
        
        private PQSCostWeeklyTablePage(XImage TheLogo, string TheTitle, bool WantPageNumber, string TheLabel, PQSTable TheTable, PQSTable TheWrappedTable) : base (TheLogo, TheTitle, WantPageNumber)
        {
            Label = TheLabel;
            Table = TheTable;
            WrappedTable = TheWrappedTable;
        }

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

        private void DrawWrappedTable(PQSDrawer TheDrawer)
        {
            if (WrappedTable != null)
            {
                TheDrawer.DrawTable(WrappedTable, TablePen, TableLocation, TableLabelFont, TableLabelBrush, TableValueFont, TableValueBrush, TableAlignment);
            }
        }

        /// <summary>
        /// Draws the base page, then the label, then whichever table this page holds.
        /// </summary>
        public override void Write(PQSDrawer TheDrawer, int TheNumber, int TheTotalNumber)
        {
            base.Write(TheDrawer, TheNumber, TheTotalNumber);
            DrawLabel(TheDrawer);
            if (WrappedTable == null)
            {
                DrawTable(TheDrawer);
            }
            else
            {
                DrawWrappedTable(TheDrawer);
            }
        }

        private static string GetLabel(DataResult TheResult)
        {
            return TheResult.Code.Text + " [Weekly]";
        }

        /// <summary>
        /// One-row measuring table used to find the row height.
        /// </summary>
        private static PQSTable GetSampleTable()
        {
            PQSTable ReturnItem = new PQSTable();

            PQSTableRow TempRow = new PQSTableRow();
            PQSTableCell TempCell = new PQSTableCell(PQSTableCell.TextType.Label, PQSTableCell.TextAlignType.Left, "A");
            TempRow.Cells.Add(TempCell);
            ReturnItem.Rows.Add(TempRow);

            return ReturnItem;
        }

        /// <summary>
        /// Splits the weekly lines over pages; the first page gets the label and Table, and later
        /// pages get a WrappedTable.
        /// </summary>
        public static PQSCostWeeklyTablePage[] Create(XImage TheLogo, string TheTitle, bool WantPageNumber, DemandForm TheDemandForm, PQSTraces TheTraces, DataResult TheResult, bool WantToShowCost)
        {
            double TableHeight = PQSDrawer.GetTableHeight(GetSampleTable(), TableLabelFont);
            TrendConfiguration TrendConfig = TheTraces.Power;
            int MaxRowsPerPage = (int)Math.Floor(TableHeightLimit / TableHeight);

            // The WantToShowCost flag and the demand form are passed straight through to the
            // weekly line builder.
            string[] Lines = TheResult.GetLinesForCostWeekly(TrendConfig, TheDemandForm, WantToShowCost);
            int Consumed = 0;
            int TakenOut;
            List<string> TempLines = new List<string>();
            bool MustSkip = false;

            // Table of every line, attached as Reference to each chunk's table.
            PQSTable Reference = PQSTable.CreateTable(Lines, DataResult.LinesSeparator, true);

            string TempLabel;
            PQSTable TempTable, TempWrappedTable;

            List<PQSCostWeeklyTablePage> ReturnItem = new List<PQSCostWeeklyTablePage>();
            while (Consumed < Lines.Length)
            {
                // For example, 10 lines at 46 rows per page give a single page holding all 10.
                TakenOut = Math.Min(MaxRowsPerPage, Lines.Length - Consumed);
                TempLines.Clear();
                for (int count = 0; count < TakenOut; count++)
                {
                    TempLines.Add(Lines[Consumed]);
                    Consumed++;
                }

                TempLabel = null;
                TempTable = null;
                TempWrappedTable = null;

                // The first chunk gets the label and a Table built with the flag true.
                if (!MustSkip)
                {
                    TempLabel = GetLabel(TheResult);
                    TempTable = PQSTable.CreateTable(TempLines.ToArray(), DataResult.LinesSeparator, true);
                    TempTable.Reference = Reference;
                }
                else
                {
                    // Continuation chunks are built with the flag false and carry no label.
                    TempWrappedTable = PQSTable.CreateTable(TempLines.ToArray(), DataResult.LinesSeparator, false);
                    TempWrappedTable.Reference = Reference;
                }
                ReturnItem.Add(new PQSCostWeeklyTablePage(TheLogo, TheTitle, WantPageNumber, TempLabel, TempTable, TempWrappedTable));
                MustSkip = true;
            }

            return ReturnItem.ToArray();
        }
    }
}
