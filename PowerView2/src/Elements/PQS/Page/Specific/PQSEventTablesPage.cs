/*
 * Splits one group of event text lines into a run of report pages, each sized to the space left on
 * it. Create measures a one-row table to get a line height, converts the free height on first and
 * continuation pages into line counts, and slices the event lines to match. The first page carries
 * the group label, the threshold table and the first slice. Every later page carries only a
 * wrapped slice, and Write chooses the layout by whether the wrapped table is set.
 */
using System.Collections.Generic;

using PdfSharp.Drawing;

using PowerView2.Elements.PQS.Drawer;
using PowerView2.Elements.PQS.Selection;
using PowerView2.Elements.PQS.Table;

namespace PowerView2.Elements.PQS.Page.Specific
{
    public class PQSEventTablesPage : PQSStandardPage
    {
        //Attributes
        public static readonly double TableSpace = 61.199999999999996;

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
        /// Continuation pages start their table at the label's height, since they draw no label or
        /// threshold table.
        /// </summary>
        public static readonly XPoint WrappedEventTableLocation = new XPoint(EventTableLocation.X, LabelLocation.Y);

        public static readonly double TotalBottomMargin = 36.0 + Margin.Bottom;

        /// <summary>
        /// Space from each table's top down to the page bottom, less a 36-unit gap plus the page
        /// margin. Create divides these by one line's height to get line counts.
        /// </summary>
        public static readonly double EventTableHeightLimit = Size.Height - EventTableLocation.Y - TotalBottomMargin;
        public static readonly double WrappedEventTableHeightLimit = Size.Height - WrappedEventTableLocation.Y - TotalBottomMargin;

        public string Label { get; private set; }
        public PQSTable ThresholdTable { get; private set; }
        public PQSTable EventTable { get; private set; }
        public PQSTable WrappedEventTable { get; private set; }

        //Constructors
        private PQSEventTablesPage(XImage TheLogo, string TheTitle, bool WantPageNumber, string TheLabel, PQSTable TheThresholdTable, PQSTable TheEventTable, PQSTable TheWrappedEventTable) : base(TheLogo, TheTitle, WantPageNumber)
        {
            Label = TheLabel;
            ThresholdTable = TheThresholdTable;
            EventTable = TheEventTable;
            WrappedEventTable = TheWrappedEventTable;
        }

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

        //Method
        public override void Write(PQSDrawer TheDrawer, int TheNumber, int TheTotalNumber)
        {
            base.Write(TheDrawer, TheNumber, TheTotalNumber);

            //Wrapped event
            if (WrappedEventTable != null)
            {
                // Create gives each page either a wrapped table or the first-page tables, never
                // both, so the else branch covers exactly the first page.
                DrawWrappedEventTable(TheDrawer);
            }
            //Regular event
            else
            {
                DrawLabel(TheDrawer);
                DrawThresholdTable(TheDrawer);
                DrawEventTable(TheDrawer);
            }
        }

        /// <summary>
        /// One row with a single label cell, used only so GetTableHeight can measure the height of
        /// one line in TableLabelFont.
        /// </summary>
        private static PQSTable GetSampleTable()
        {
            PQSTable table = new PQSTable();

            PQSTableRow row = new PQSTableRow();
            PQSTableCell cell;

            cell = new PQSTableCell(PQSTableCell.TextType.Label, PQSTableCell.TextAlignType.Left, "A");
            row.Cells.Add(cell);



            table.Rows.Add(row);

            return table;
        }

        public static PQSEventTablesPage[] Create(XImage TheLogo, string TheTitle, bool WantPageNumber, PQSEventSelection.Group TheEventGroup)
        {
            //Measure Heights
            double height;
            int eventlinecountlimit;
            int wrappedeventlinecountlimit;

            // The line-count limits are floored, so a partial line is never counted. For example,
            // a line height of 14 against a limit of 500 units gives 35 lines.
            height = PQSDrawer.GetTableHeight(GetSampleTable(), TableLabelFont);
            eventlinecountlimit = (int)System.Math.Floor(EventTableHeightLimit / height);
            wrappedeventlinecountlimit = (int)System.Math.Floor(WrappedEventTableHeightLimit / height);

            //Retireve info
            string[] thresholdlines = TheEventGroup.ThresholdLines;
            string[] eventlines = TheEventGroup.EventLines;

            int eventlinecountlimittouse;

            // startindex walks through eventlines across all pages. When there are no event lines,
            // the loop never runs and Create returns an empty array, so not even the threshold
            // table gets a page.
            int startindex = 0;
            int eventlinecounttouse;

            List<string> templines = new List<string>();

            bool haswrapped = false;

            //Get threshold tables
            PQSTable thresholdtable = PQSTable.CreateTable(TheEventGroup.ThresholdLines, "|", true);

            //Get event table
            PQSTable eventtable = PQSTable.CreateTable(TheEventGroup.EventLines, "|", true);

            string label;
            PQSTable a, b, c;

            //Create list
            List<PQSEventTablesPage> result = new List<PQSEventTablesPage>();

            //Create pages
            while (startindex < eventlines.Length)
            {
                //Get count limit to use
                eventlinecountlimittouse = eventlinecountlimit;
                // The first pass uses the first-page limit. Once the first page is added,
                // haswrapped is set, so every later pass uses the wrapped limit. Example: 100
                // lines with limits 30 and 40 give pages of 30, 40 and 30 lines.
                if (haswrapped)
                {
                    eventlinecountlimittouse = wrappedeventlinecountlimit;
                }

                //Measure how many items to grab
                eventlinecounttouse = System.Math.Min(eventlinecountlimittouse, eventlines.Length - startindex);

                //Get lines
                templines.Clear();
                // Copies the next slice and advances startindex, which is what ends the loop once
                // every line has been placed.
                for (int index = 0; index < eventlinecounttouse; index++)
                {
                    templines.Add(eventlines[startindex]);
                    startindex++;
                }

                //Create info
                label = null;
                a = null;
                b = null;
                c = null;

                //Populate
                if (!haswrapped)
                {
                    // Only the first page gets the label and the threshold table. Each slice
                    // table's Reference is set to eventtable, the one table built from all event
                    // lines and shared by every page. First-page slices pass true to CreateTable
                    // and wrapped slices pass false.
                    label = TheEventGroup.Label;
                    a = thresholdtable;
                    b = PQSTable.CreateTable(templines.ToArray(), "|", true);
                    b.Reference = eventtable;
                }
                else
                {
                    c = PQSTable.CreateTable(templines.ToArray(), "|", false);
                    c.Reference = eventtable;
                }

                //Assign needed page
                result.Add(new PQSEventTablesPage(TheLogo, TheTitle, WantPageNumber, label, a, b, c));
                haswrapped = true;
            }

            //Return result
            return result.ToArray();
        }
    }
}
