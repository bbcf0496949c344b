/*
 * Models a table as a list of rows of cells; when HasHeader is set, the first row is the header.
 * The static factories build tables either from separated text lines or from data table entries.
 * Entries are sorted into four groups by the first of four entry types they contain, giving one
 * header row plus one row for each non-empty group. GetSizes measures the cell text with a given
 * graphics context and font to lay out a grid in which every cell of a column has the same size.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using PowerView2.Elements.Data;
using PowerView2.Elements.Data.Enumerations;
using PowerView2.Elements.Data.Limit;
using PowerView2.Elements.Data.Table;
using PowerView2.Elements.PQS.Drawer;

using PdfSharp.Drawing;

using PQProFramework.Extensions;
using PQProFramework.Helpers;


namespace PowerView2.Elements.PQS.Table {

    public class PQSTable {

        public Boolean HasHeader { get; set; }
        public PQSTable Reference { get; set; }
        
        public List<PQSTableRow> Rows { get; private set; }
        public Boolean IsEmpty{
            get {
                // && binds tighter than ||, so a table is empty when it has no rows, or when its
                // only row is the header.
                return this.Rows.Count == 0 || this.HasHeader && this.Rows.Count == 1;
            }
        }

        public PQSTable() {
            this.HasHeader = true;
            this.Reference = null;
            this.Rows = new List<PQSTableRow>();
        }

        /// <summary>
        /// Requires at least one row, since First() throws on an empty list. Every row needs at
        /// least as many cells as the first row, or the index throws. Each column is sized from its
        /// widest and tallest text.
        /// </summary>
        public void GetSizes(XGraphics TheDrawer, XFont TheFont, 
            out XSize[][] TheCellContentSizes, out XSize[][] TheCellSizes, 
            out XSize TheRowSize, out XSize[] TheColumnSizes, out XSize TheTableSize) {

            Int32 Rows = this.Rows.Count;
            Int32 Columns = this.Rows.First().Cells.Count;
            PQSTableCell Cell;
            XSize CellContentSize, Size;
            Double RowWidth = 0;

            TheCellContentSizes = new XSize[Rows][];
            TheCellSizes = new XSize[Rows][];
            for(Int32 Y = 0; Y < Rows; Y++) {
                TheCellContentSizes[Y] = new XSize[Columns];
                TheCellSizes[Y] = new XSize[Columns];
            }

            for(Int32 X = 0; X < Columns; X++) {
                CellContentSize = default(XSize);
                for(Int32 Y = 0; Y < Rows; Y++) {
                    Cell = this.Rows[Y].Cells[X];
                    Size = TheDrawer.MeasureString(Cell.Text, TheFont, PQSDrawer.Format);
                    if(CellContentSize.Width < Size.Width)
                        CellContentSize.Width = Size.Width;
                    if(CellContentSize.Height < Size.Height)
                        CellContentSize.Height = Size.Height;
                }
                // The padding is derived from the column's content height only. For example,
                // content 40 wide and 12 high gives 9 and 3, so each cell is 49 x 15.
                Double LeftSpace = CellContentSize.Height * 0.75;
                Double RightSpace = CellContentSize.Height * 0.25;
                Size = new XSize(CellContentSize.Width + LeftSpace, CellContentSize.Height + RightSpace);
                for(Int32 Y = 0; Y < Rows; Y++) {
                    TheCellContentSizes[Y][X] = CellContentSize;
                    TheCellSizes[Y][X] = Size;
                }
                RowWidth += Size.Width;
            }

            // Row height and table height both use the first column's padded height. For example,
            // 15 high with 4 rows gives 60, even when another column's text is taller.
            Double TableHeight = TheCellSizes.First().First().Height * Rows;
            TheRowSize = new XSize(RowWidth, TheCellSizes.First().First().Height);
            // Each column size pairs that column's width with the full table height.
            TheColumnSizes = TheCellSizes.First().Select(CellSize => new XSize(CellSize.Width, TableHeight)).ToArray();
            TheTableSize = new XSize(RowWidth, TableHeight);
        }

        /// <summary>
        /// Each line becomes one row, split on TheSeparator; only the first line is made a header,
        /// and only when HasHeader is true.
        /// </summary>
        public static PQSTable CreateTable(String[] TheLines, String TheSeparator, Boolean HasHeader) {
            String Line; 

            PQSTable Table = new PQSTable() { HasHeader = HasHeader };
            for(Int32 i = 0; i < TheLines.Length; i++) {
                Line = TheLines[i];
                // With bool operands, & evaluates both sides but gives the same result as &&.
                if(i == 0 & HasHeader) { 
                    Table.Rows.Add(PQSTableRow.CreateHeader(Line, TheSeparator));
                }else {
                    Table.Rows.Add(PQSTableRow.CreateRow(Line, TheSeparator));
                }
            }

            return Table;
        }    

        /// <summary>
        /// An entry with several types goes only into the first matching group, in order _1 to _4.
        /// An entry with none of them throws NotSupportedException before any row is built.
        /// TheMultipleInTicks is passed through to the time rounding in the row builders.
        /// </summary>
        public static PQSTable CreateMAMTable(DataTable TheTable, DateTime? TheWaveformTime, Boolean WantMinMaxTimes, long TheMultipleInTicks = 1) {
            DataTableEntry[] Entries = TheTable.Entries.ToArray();
            List<DataTableEntry>[] SeperatedEntries = { new List<DataTableEntry>(), new List<DataTableEntry>(), new List<DataTableEntry>(), new List<DataTableEntry>() };

            PQSTable Table = new PQSTable();
            foreach(DataTableEntry Entry in Entries) {
                if(Entry.Types.Contains(DataEntryType._1))
                    SeperatedEntries[0].Add(Entry);
                else if(Entry.Types.Contains(DataEntryType._2))
                    SeperatedEntries[1].Add(Entry);
                else if(Entry.Types.Contains(DataEntryType._3))
                    SeperatedEntries[2].Add(Entry);
                else if(Entry.Types.Contains(DataEntryType._4))
                    SeperatedEntries[3].Add(Entry);
                else
                    throw new NotSupportedException("Entry does not contain a required type.");
            }
            // The header is built from all entries, not from one group.
            Table.Rows.Add(PQSTableRow.CreateMAMHeader(Entries, WantMinMaxTimes));
            // Rows follow group order _1 to _4, and empty groups are skipped. For example, entries
            // only of types _1 and _3 give a header plus two rows.
            foreach (List<DataTableEntry> ccEntry in SeperatedEntries) {
                if (ccEntry.Count > 0) {
                    Table.Rows.Add(PQSTableRow.CreateMAMRow(ccEntry.ToArray(), TheWaveformTime, WantMinMaxTimes, TheMultipleInTicks));
                }
            }

            return Table;
        }

        /// <summary>
        /// Uses the same four-way grouping and skipping of empty groups as CreateMAMTable, but with
        /// the IEN header and row builders and no time arguments.
        /// </summary>
        public static PQSTable CreateIENTable(DataTable TheTable) {
            DataTableEntry[] Entries = TheTable.Entries.ToArray();
            List<DataTableEntry>[] SeperatedEntries = { new List<DataTableEntry>(), new List<DataTableEntry>(), new List<DataTableEntry>(), new List<DataTableEntry>() };

            PQSTable Table = new PQSTable();
            foreach(DataTableEntry Entry in Entries) {
                if(Entry.Types.Contains(DataEntryType._1))
                    SeperatedEntries[0].Add(Entry);
                else if(Entry.Types.Contains(DataEntryType._2))
                    SeperatedEntries[1].Add(Entry);
                else if(Entry.Types.Contains(DataEntryType._3))
                    SeperatedEntries[2].Add(Entry);
                else if(Entry.Types.Contains(DataEntryType._4))
                    SeperatedEntries[3].Add(Entry);
                else
                    throw new NotSupportedException("Entry does not contain a required type.");
            }
            Table.Rows.Add(PQSTableRow.CreateIENHeader(Entries));
            foreach (List<DataTableEntry> CurrNoneEntry in SeperatedEntries) {
                if(CurrNoneEntry.Count > 0)
                    Table.Rows.Add(PQSTableRow.CreateIENRow(CurrNoneEntry.ToArray()));
            }

            return Table;
        }
        
        /// <summary>
        /// Uses the same grouping again; the limit is passed only to the header builder.
        /// </summary>
        public static PQSTable CreateLimitTable(DataTable TheTable, DataLimit TheLimit) {
            DataTableEntry[] Entries = TheTable.Entries.ToArray();
            List<DataTableEntry>[] SeparatedEntries = { new List<DataTableEntry>(), new List<DataTableEntry>(), new List<DataTableEntry>(), new List<DataTableEntry>() };

            PQSTable Table = new PQSTable();
            foreach(DataTableEntry CurrEntry in Entries) {
                if(CurrEntry.Types.Contains(DataEntryType._1))
                    SeparatedEntries[0].Add(CurrEntry);
                else if(CurrEntry.Types.Contains(DataEntryType._2))
                    SeparatedEntries[1].Add(CurrEntry);
                else if(CurrEntry.Types.Contains(DataEntryType._3))
                    SeparatedEntries[2].Add(CurrEntry);
                else if(CurrEntry.Types.Contains(DataEntryType._4))
                    SeparatedEntries[3].Add(CurrEntry);
                else
                    throw new NotSupportedException("Entry does not contain a required type.");
            }
            Table.Rows.Add(PQSTableRow.CreateLimitHeader(Entries, TheLimit));
            foreach (List<DataTableEntry> CurrEntry in SeparatedEntries) {
                if (CurrEntry.Count > 0)
                    Table.Rows.Add(PQSTableRow.CreateLimitRow(CurrEntry.ToArray()));
            }

            return Table;
        }

    }

}
