/*
 * Splits a calculated event group's event lines over as many pages as needed. The first page
 * carries the group label, the threshold table and an event table below it, and every later page
 * carries only a continuation table that starts higher, at the label's position, so it fits more
 * lines. Create builds all pages at once, and Write picks which layout to draw by whether the
 * continuation table is set. Layout values are taken from PQSResultPage so these pages line up
 * with its graph pages.
 */
using System;
using System.Collections.Generic;
using PdfSharp.Drawing;
using PowerView2.Elements.PQS.Drawer;
using PowerView2.Elements.PQS.Selection;
using PowerView2.Elements.PQS.Table;

namespace PowerView2.Elements.PQS.Page.Specific
{
    public class PQSCalculatedEventTablesPage: PQSStandardPage
    {
        public string       Label               { get; private set; }

        public PQSTable    ThresholdTable     { get; private set; }

        public PQSTable    EventTable           { get; private set; }

        public PQSTable    WrappedEventTable    { get; private set; }

        /// <summary>
        /// Private, so pages come only from Create, which fills either the label, threshold and
        /// event tables or the wrapped table, never both.
        /// </summary>
        private PQSCalculatedEventTablesPage(XImage TheLogo, string TheTitle, bool WantPageNumber, string TheLabel, PQSTable TheThresholdTable, PQSTable TheEventTable, PQSTable TheWrappedEventTable): base(TheLogo, TheTitle, WantPageNumber)
        {
            Label               = TheLabel;
            ThresholdTable      = TheThresholdTable;
            EventTable          = TheEventTable;
            WrappedEventTable   = TheWrappedEventTable;
        }

        /// <summary>
        /// 0.85 inch is 61.2 points between the tops of the threshold and event tables.
        /// </summary>
        public static readonly double TableSpace = 0.85 * PointsPerInch;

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

        public static readonly XPoint ThresholdTableLocation = PQSResultPage.GraphTableLocation;

        public static readonly XPoint EventTableLocation = new XPoint(ThresholdTableLocation.X, ThresholdTableLocation.Y + TableSpace);

        /// <summary>
        /// Continuation tables reuse the label's vertical position because later pages have no
        /// label or threshold table above them.
        /// </summary>
        public static readonly XPoint WrappedEventTableLocation = new XPoint(EventTableLocation.X, LabelLocation.Y);

        /// <summary>
        /// Keeps tables 36 points above the bottom margin, where the page number is drawn.
        /// </summary>
        public static readonly double TotalBottomMargin = 36 + Margin.Bottom;

        /// <summary>
        /// Vertical space for the first page's event table; Create divides this by one line's
        /// height to get that page's line capacity.
        /// </summary>
        public static readonly double EventTableHeightLimit = Size.Height - EventTableLocation.Y - TotalBottomMargin;

        public static readonly double WrappedEventTableHeightLimit = Size.Height - WrappedEventTableLocation.Y - TotalBottomMargin;

        private void DrawLabel(PQSDrawer TheDrawer)
        {
            if (Label != null)
            {
                TheDrawer.DrawText(Label, LabelFont, LabelBrush, LabelLocation, LabelAlignment);
            }
        }

        private void DrawThresholdTable(PQSDrawer TheDrawer)
        {
            if (ThresholdTable != null)
            {
                TheDrawer.DrawTable(ThresholdTable, TablePen, ThresholdTableLocation, TableLabelFont, TableLabelBrush, TableValueFont, TableValueBrush, TableAlignment);
            }
        }

        private void DrawEventTable(PQSDrawer TheDrawer)
        {
            if (EventTable != null)
            {
                TheDrawer.DrawTable(EventTable, TablePen, EventTableLocation, TableLabelFont, TableLabelBrush, TableValueFont, TableValueBrush, TableAlignment);
            }
        }

        private void DrawWrappedEventTable(PQSDrawer TheDrawer)
        {
            if (WrappedEventTable != null)
            {
                TheDrawer.DrawTable(WrappedEventTable, TablePen, WrappedEventTableLocation, TableLabelFont, TableLabelBrush, TableValueFont, TableValueBrush, TableAlignment);
            }
        }

        /// <summary>
        /// The header is drawn first; then a page shows either its continuation table or the label
        /// with both first-page tables, matching how Create filled it.
        /// </summary>
        public override void Write(PQSDrawer TheDrawer, int TheNumber, int TheTotalNumber)
        {
            base.Write(TheDrawer, TheNumber, TheTotalNumber);

            if (WrappedEventTable != null)
            {
                DrawWrappedEventTable(TheDrawer);
            }
            else
            {
                DrawLabel(TheDrawer);
                DrawThresholdTable(TheDrawer);
                DrawEventTable(TheDrawer);
            }
        }

        #region Creation

        /// <summary>
        /// A one-row, one-cell table whose measured height serves as the height of a single table
        /// line.
        /// </summary>
        private static PQSTable GetSampleTable()
        {
            PQSTable TheSampleTable = new PQSTable();

            PQSTableRow TheSampleRow        = new PQSTableRow();
            PQSTableCell TheSampleCell      = new PQSTableCell(PQSTableCell.TextType.Label, PQSTableCell.TextAlignType.Left, "A");

            TheSampleRow.Cells.Add(TheSampleCell);
            TheSampleTable.Rows.Add(TheSampleRow);

            return TheSampleTable;
        }

        public static PQSCalculatedEventTablesPage[] Create(XImage TheLogo, string TheTitle, bool WantPageNumber, PQSCalculatedEventSelection.Group TheCalculatedEventGroup)
        {
            // Assumes every row is as tall as the sample row; FirstTableHeight and TableLineHeight
            // hold the same value.
            double FirstTableHeight     = PQSDrawer.GetTableHeight(GetSampleTable(), TableLabelFont);
            double TableLineHeight      = FirstTableHeight;

            // Capacities are floored so a page never gets a partial line: with 500 points of space
            // and 12-point lines, 41 lines fit.
            int MaxEventTableLines      = (int)Math.Floor(EventTableHeightLimit / TableLineHeight);
            int MaxWrappedEventTableLines = (int)Math.Floor(WrappedEventTableHeightLimit / TableLineHeight);

            string[]        TheEventLines = TheCalculatedEventGroup.EventLines;

            int             LinesLeftToAdd, MaximumLines;
            int             AlreadyAdded        = 0;

            bool            IsWrappedTable      = false;
            List<string>    TheLinesGroup       = new List<string>();

            // The threshold table is built once and shown only on the first page.
            PQSTable        FirstThresholdTable     = PQSTable.CreateTable(TheCalculatedEventGroup.ThresholdLines, "|", true);
            // Built from all event lines, not just one page's share, and set as Reference on every
            // page's event table so all pages point at the same complete table.
            PQSTable        FirstReferenceTable     = PQSTable.CreateTable(TheCalculatedEventGroup.EventLines, "|", true);

            string          TheLabel;

            PQSTable        TheThresholdTable;
            PQSTable        TheEventTable;
            PQSTable        ThisReferenceTable;

            PQSCalculatedEventTablesPage AddingThisPage;
            List<PQSCalculatedEventTablesPage> ThePagesCreated = new List<PQSCalculatedEventTablesPage>();

            // An empty EventLines array skips the loop and returns no pages at all, so not even
            // the threshold table is drawn.
            while (AlreadyAdded < TheEventLines.Length)
            {
                #region Vars For this iteration

                MaximumLines    = MaxEventTableLines;

                if (IsWrappedTable)
                {
                    MaximumLines = MaxWrappedEventTableLines;
                }

                // Takes a full page's worth or whatever remains: with 100 lines, 20 per first page
                // and 30 per later page, the pages get 20, 30, 30 and 20 lines.
                LinesLeftToAdd  = Math.Min(MaximumLines, TheEventLines.Length - AlreadyAdded);

                // TheLinesGroup is reused across pages, so it is cleared here; ToArray below
                // copies its contents before the next pass changes it.
                TheLinesGroup.Clear();
                for (int j = 0; j < LinesLeftToAdd; j++)
                {
                    TheLinesGroup.Add(TheEventLines[AlreadyAdded]);
                    AlreadyAdded++;
                }

                #endregion

                #region Set the Table Aside variables

                TheLabel            = null;
                TheThresholdTable   = null;
                TheEventTable       = null;
                ThisReferenceTable  = null;

                #endregion

                #region Build the tables

                if (!IsWrappedTable)
                {
                    #region Non Wrapped

                    TheLabel        = TheCalculatedEventGroup.Label;
                    TheThresholdTable   = FirstThresholdTable;
                    TheEventTable       = PQSTable.CreateTable(TheLinesGroup.ToArray(), "|", true);
                    TheEventTable.Reference = FirstReferenceTable;

                    #endregion
                }
                else
                {
                    #region Wrapped

                    // Continuation pages build their lines with false instead of true, while still
                    // referencing the full table.
                    ThisReferenceTable  = PQSTable.CreateTable(TheLinesGroup.ToArray(), "|", false);
                    ThisReferenceTable.Reference = FirstReferenceTable;

                    #endregion
                }

                #endregion

                #region Create The Page

                AddingThisPage      = new PQSCalculatedEventTablesPage(TheLogo, TheTitle, WantPageNumber, TheLabel, TheThresholdTable, TheEventTable, ThisReferenceTable);
                ThePagesCreated.Add(AddingThisPage);

                #endregion

                #region After All This: IsWrappedTable will be true, after the first iteration

                // Set after the first pass so every following page uses the taller continuation
                // capacity.
                IsWrappedTable      = true;

                #endregion
            }

            return ThePagesCreated.ToArray();
        }

        #endregion
    }
}
