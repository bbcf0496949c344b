/*
 * Splits a demand interval listing into as many pages as needed, each holding a table chunk that
 * fits above the bottom margin. Create first measures one row height, works out how many lines fit
 * per page, and builds a full table from all lines to act as the shared Reference. It then cuts
 * the lines into chunks. The first page gets a date label and a Table built with the true flag.
 * Every later page gets only a WrappedTable built with the false flag. Write draws whichever of
 * the two tables the page holds, at the same location.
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
    public class PQSDemandIntervalTablePage : PQSStandardPage
    {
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
        /// Available table height runs from the table's top to the page bottom, less the page
        /// bottom margin plus 36 extra points.
        /// </summary>
        public static readonly Double TotalBottomMargin = 36 + PQSPage.Margin.Bottom;
        public static readonly Double TableHeightLimit = PQSPage.Size.Height - TableLocation.Y - TotalBottomMargin;

        public String Label { get; private set; }
        public PQSTable Table { get; private set; }
        /// <summary>
        /// Set only on continuation pages, which then have no Label and no Table.
        /// </summary>
        public PQSTable WrappedTable { get; private set; }

        private PQSDemandIntervalTablePage(XImage TheLogo, String TheTitle, Boolean WantPageNumber,
                                            String TheLabel, PQSTable TheTable, PQSTable TheWrappedTable)
            : base(TheLogo, TheTitle, WantPageNumber)
        {
            this.Label = TheLabel;
            this.Table = TheTable;
            this.WrappedTable = TheWrappedTable;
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

        public override void Write(PQSDrawer TheDrawer, int TheNumber, int TheTotalNumber)
        {
            base.Write(TheDrawer, TheNumber, TheTotalNumber);

            DrawLabel(TheDrawer);

            // A page holds either Table or WrappedTable, so exactly one branch has content. Both
            // draw at TableLocation with the same styling.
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
        /// Built the same way as the daily page label, with "[Interval]" in place of "[Daily]".
        /// </summary>
        private static String GetLabel(DataResult TheResult, MinMaxPair<Int32> TheDailyRange)
        {
            QuantityUUID Code = TheResult.Code;
            DateTime Date = TimeHelper.FromDaysOffset(TheResult.Entries[0].XData[TheDailyRange.Min]);

            return Code.Text + " [Interval] - " + Date.ToString("yyyy/MM/dd");
        }

        /// <summary>
        /// A one-row, one-cell table used only to measure the height of a single row in the table
        /// label font.
        /// </summary>
        private static PQSTable GetSampleTable()
        {
            PQSTable Table = new PQSTable();
            PQSTableRow Row = new PQSTableRow();
            PQSTableCell Cell = new PQSTableCell(PQSTableCell.TextType.Label, PQSTableCell.TextAlignType.Left, "A");
            Row.Cells.Add(Cell); Table.Rows.Add(Row);

            return Table;
        }

        public static PQSDemandIntervalTablePage[] Create(XImage TheLogo, String TheTitle, Boolean WantPageNumber, DemandForm TheDemandForm,
                                                        PQSTraces TheTraces, DataResult TheResult, MinMaxPair<Int32> TheDailyRange)
        {
            // The page capacity comes from that row height. For example, a 600-point limit with
            // 14-point rows gives floor(42.86) = 42 lines per page.
            Double RowHeight = PQSDrawer.GetTableHeight(GetSampleTable(), TableLabelFont);
            TrendConfiguration Trend = TheTraces.Power;
            Int32 Step = (Int32)Math.Floor(TableHeightLimit / RowHeight);
            String[] Lines = TheResult.GetLinesForDemand(Trend, TheDemandForm, TheDailyRange);
            Int32 i = 0, ActualStep; List<String> Buffer = new List<String>();
            Boolean IsFirst = false;
            PQSTable MainTable;
            List<PQSDemandIntervalTablePage> Pages = new List<PQSDemandIntervalTablePage>();

            // Built from every line and assigned as Reference on each chunk table, so all pages
            // share one source table.
            MainTable = PQSTable.CreateTable(Lines, DataResult.LinesSeparator, true);
            // Each pass takes up to Step lines, and fewer on the last page. For example, 100 lines
            // at 42 per page give chunks of 42, 42 and 16. An empty Lines array returns an empty
            // page array.
            while (i < Lines.Length)
            {
                ActualStep = Math.Min(Step, Lines.Length - i); Buffer.Clear();
                for (Int32 j = 0; j < ActualStep; j++) { Buffer.Add(Lines[i]); i++; }
                String Label = null;
                PQSTable LabelTable = null;
                PQSTable WrappedTable = null;
                // IsFirst is false only on the first pass, so only that page gets the label and
                // the table built with true. IsFirst is set to true after each page is added.
                if (!IsFirst)
                {
                    Label = GetLabel(TheResult, TheDailyRange);
                    LabelTable = PQSTable.CreateTable(Buffer.ToArray(), DataResult.LinesSeparator, true);
                    LabelTable.Reference = MainTable;
                }
                else
                {
                    WrappedTable = PQSTable.CreateTable(Buffer.ToArray(), DataResult.LinesSeparator, false);
                    WrappedTable.Reference = MainTable;
                }
                Pages.Add(new PQSDemandIntervalTablePage(TheLogo, TheTitle, WantPageNumber, Label, LabelTable, WrappedTable));
                IsFirst = true;
            }

            return Pages.ToArray();
        }
    }
}
