/*
 * Lays out report content on a PDF page through a PdfSharp XGraphics: images, multi-line text,
 * key/value text in two columns, and bordered tables. Each drawing method turns an anchor point
 * plus an Alignment into a top-left corner with GetAdjustedLocation, then draws with top-left
 * string formatting. DrawTable gets its geometry from the table's GetSizes and can borrow widths
 * from a reference table. The static helpers measure text, font and table heights without a
 * caller-supplied surface by opening a throwaway one-page PdfDocument through GetTemporaryDrawer.
 * A PQSDrawer owns the XGraphics it wraps and disposes it in Dispose.
 */
namespace PowerView2.Elements.PQS.Drawer
{
    using System;
    using System.Drawing;
    using System.Linq;
    using Extensions;
    using PdfSharp.Drawing;
    using PdfSharp.Pdf;
    using PQS.Table;
    using StringExtension = Extensions.StringExtension;

    public class PQSDrawer : IDisposable
    {
        /// <summary>
        /// Passed to DrawImage as the unit for the destination and source rectangles.
        /// </summary>
        public static readonly XGraphicsUnit Unit = XGraphicsUnit.Point;
        /// <summary>
        /// Every measure and draw call uses top-left formatting, so a location is always the
        /// top-left corner of the text box and alignment is done by GetAdjustedLocation instead.
        /// </summary>
        public static readonly XStringFormat Format = XStringFormats.TopLeft;

        /// <summary>
        /// Names the point of a box that an anchor location refers to; None behaves like TopLeft
        /// because it leaves the location unchanged.
        /// </summary>
        public enum Alignment
        {
            None,
            TopLeft,
            TopCenter,
            TopRight,
            MiddleLeft,
            MiddleCenter,
            MiddleRight,
            BottomLeft,
            BottomCenter,
            BottomRight,
        }
        
        /// <summary>
        /// Owned by this instance: Dispose disposes it and sets it to null, after which drawing
        /// calls can no longer be made.
        /// </summary>
        private XGraphics Drawer;
        public bool Disposed { get; private set; }

        public PQSDrawer(XGraphics TheDrawer)
        {
            Drawer = TheDrawer;
        }

        /// <summary>
        /// Moves an anchor point to the top-left corner of a box of the given size, first
        /// horizontally and then vertically. Example: MiddleCenter at (100, 50) with size 40 x 20
        /// gives (80, 40); BottomRight gives (60, 30).
        /// </summary>
        private XPoint GetAdjustedLocation(Alignment TheAlignment, XPoint TheLocation, XSize TheSize)
        {
            XPoint TargetLocation = TheLocation;

            switch (TheAlignment)
            {
                case Alignment.TopCenter:
                case Alignment.MiddleCenter:
                case Alignment.BottomCenter:
                    TargetLocation = new XPoint(TargetLocation.X - TheSize.Width / 2, TargetLocation.Y);
                    break;
                case Alignment.TopRight:
                case Alignment.MiddleRight:
                case Alignment.BottomRight:
                    TargetLocation = new XPoint(TargetLocation.X - TheSize.Width, TargetLocation.Y);
                    break;
            }

            switch (TheAlignment)
            {
                case Alignment.MiddleLeft:
                case Alignment.MiddleCenter:
                case Alignment.MiddleRight:
                    TargetLocation = new XPoint(TargetLocation.X, TargetLocation.Y - TheSize.Height / 2);
                    break;
                case Alignment.BottomLeft:
                case Alignment.BottomCenter:
                case Alignment.BottomRight:
                    TargetLocation = new XPoint(TargetLocation.X, TargetLocation.Y - TheSize.Height);
                    break;
            }

            return TargetLocation;
        }

        /// <summary>
        /// The XGraphics is disposed only when Disposing is true; Disposed is set to true on every
        /// call, so later calls do nothing more.
        /// </summary>
        protected virtual void Dispose(bool Disposing)
        {
            if (!Disposed)
            {
                if (Disposing)
                {
                    if (Drawer != null)
                    {
                        Drawer.Dispose();
                        Drawer = null;
                    }
                }
            }
            Disposed = true;
        }

        /// <summary>
        /// Stretches the whole source image into the box of TheSize whose anchor is TheLocation;
        /// aspect ratio is not kept, so use DrawAdjustedImage for that.
        /// </summary>
        public void DrawImage(XImage TheImage, XPoint TheLocation, XSize TheSize, Alignment TheAlignment = Alignment.TopLeft)
        {
            XPoint Location = GetAdjustedLocation(TheAlignment, TheLocation, TheSize);
            Drawer.DrawImage(TheImage, new XRect(Location, TheSize), new XRect(new XPoint(), TheImage.Size), Unit);
        }
        
        /// <summary>
        /// Fits the image inside the limit while keeping its aspect ratio by using the smaller of
        /// the two scale factors, which can also enlarge it. Example: a 200 x 100 image with a 300
        /// x 54 limit gives scales 1.5 and 0.54, so it is drawn at 108 x 54. The alignment applies
        /// to the scaled size, not the limit.
        /// </summary>
        public void DrawAdjustedImage(XImage TheImage, XPoint TheLocation, XSize TheSizeLimit, Alignment TheAlignment = Alignment.TopLeft)
        {
            double ScaleX = TheSizeLimit.Width / TheImage.Size.Width;
            double ScaleY = TheSizeLimit.Height / TheImage.Size.Height;
            double Scale = Math.Min(ScaleX, ScaleY);

            double Width = TheImage.Size.Width * Scale;
            double Height = TheImage.Size.Height * Scale;
            XSize Size = new XSize(Width, Height);

            DrawImage(TheImage, TheLocation, Size, TheAlignment);
        }

        public void DrawText(string TheText, XFont TheFont, XBrush TheBrush, XPoint TheLocation, Alignment TheAlignment = Alignment.TopLeft)
        {
            // Line spacing comes from the height of "A" in this font, not from each line, so all
            // lines are evenly spaced.
            string[] Lines = StringExtension.SplitIntoLines(TheText);
            double LineHeight = Drawer.MeasureString("A", TheFont, Format).Height;

            string Line;
            XPoint TargetLocation;
            XSize TargetSize;
            XPoint DrawLocation;

            for (int Index = 0; Index < Lines.Length; Index++)
            {
                Line = Lines[Index];
                TargetLocation = new XPoint(TheLocation.X, TheLocation.Y + LineHeight * Index);
                TargetSize = Drawer.MeasureString(Line, TheFont, Format);
                // Alignment is applied to each line's own measured size, so centered lines are
                // centered one by one and a Middle alignment shifts each line up by half its own
                // height, not half the block's height.
                DrawLocation = GetAdjustedLocation(TheAlignment, TargetLocation, TargetSize);
                Drawer.DrawString(Line, TheFont, TheBrush, DrawLocation, Format);
            }
        }
        
        /// <summary>
        /// Draws the first TheNormalAmount lines whole in the normal font at the normal location.
        /// Each later line is split at the first separator into a label, drawn in the label column
        /// with the separator replaced by TheSeparatorReplacement, and a description in the
        /// description column. Rows are placed by line index with spacing from the label font, so
        /// blank lines leave gaps. The normal font and brush are only used when TheNormalAmount is
        /// above zero.
        /// </summary>
        public void DrawFormattedText(string TheText, string TheSeparator, string TheSeparatorReplacement, int TheNormalAmount, XFont TheNormalFont, XBrush TheNormalBrush, XPoint TheNormalLocation, XFont TheLabelFont, XBrush TheLabelBrush, XPoint TheLabelLocation, XFont TheDescriptionFont, XBrush TheDescriptionBrush, XPoint TheDescriptionLocation)
        {
            string[] Lines = StringExtension.SplitIntoLines(TheText);
            double LineHeight = Drawer.MeasureString("A", TheLabelFont, Format).Height;

            string Line;
            string[] Split;
            string Label, Description;
            XPoint LabelLocation, DescriptionLocation;

            for (int Index = 0; Index < Lines.Length; Index++)
            {
                Line = Lines[Index];

                if (Index < TheNormalAmount)
                {
                    LabelLocation = new XPoint(TheNormalLocation.X, TheNormalLocation.Y + LineHeight * Index);
                    Drawer.DrawString(Line, TheNormalFont, TheNormalBrush, LabelLocation, Format);
                    continue;
                }

                // The count of 2 splits at the first separator only, so any later separators stay
                // in the description.
                Split = Line.Split(new string[] { TheSeparator }, 2, StringSplitOptions.None);

                // A line without the separator has no label; the whole line, trimmed, is drawn in
                // the description column.
                if (Split.Length < 2)
                {
                    Label = null;
                    Description = Line;
                }
                else
                {
                    Label = Split[0];
                    Description = Split[1];
                }

                if (Label != null)
                    Label = Label.Trim() + TheSeparatorReplacement;

                Description = Description.Trim();

                LabelLocation = new XPoint(TheLabelLocation.X, TheLabelLocation.Y + LineHeight * Index);
                DescriptionLocation = new XPoint(TheDescriptionLocation.X, TheDescriptionLocation.Y + LineHeight * Index);

                if (Label != null)
                    Drawer.DrawString(Label, TheLabelFont, TheLabelBrush, LabelLocation, Format);

                Drawer.DrawString(Description, TheDescriptionFont, TheDescriptionBrush, DescriptionLocation, Format);
            }
        }

        /// <summary>
        /// Draws the table border, a header rectangle, column rectangles and then each cell's text.
        /// Columns are counted from the first row, so an empty table makes First throw and every
        /// row must have at least that many cells. Geometry comes from GetSizes measured with the
        /// label font, even for value cells.
        /// </summary>
        public void DrawTable(PQSTable TheTable, XPen ThePen, XPoint TheLocation, XFont TheLabelFont, XBrush TheLabelBrush, XFont TheValueFont, XBrush TheValueBrush, Alignment TheAlignment = Alignment.TopLeft)
        {
            int Rows = TheTable.Rows.Count;
            int Columns = TheTable.Rows.First().Cells.Count;

            XSize[][] CellContentSizes, CellSizes, ReferenceCellContentSizes, ReferenceCellSizes;
            XSize RowSize, ReferenceRowSize;
            XSize[] ColumnSizes, ReferenceColumnSizes;
            XSize TableSize, ReferenceTableSize;

            TheTable.GetSizes(Drawer, TheLabelFont, out CellContentSizes, out CellSizes, out RowSize, out ColumnSizes, out TableSize);

            // With a reference table, cell sizes, row size, column widths and table width are
            // taken from it, while column and table heights stay this table's own. The reference
            // must have at least as many rows and columns as this table.
            if (TheTable.Reference != null)
            {
                TheTable.Reference.GetSizes(Drawer, TheLabelFont, out ReferenceCellContentSizes, out ReferenceCellSizes, out ReferenceRowSize, out ReferenceColumnSizes, out ReferenceTableSize);

                for (int Index = 0; Index < Columns; Index++)
                {
                    for (int next = 0; next < Rows; next++)
                    {
                        CellContentSizes[next][Index] = ReferenceCellContentSizes[next][Index];
                        CellSizes[next][Index] = ReferenceCellSizes[next][Index];
                    }
                }

                RowSize = ReferenceRowSize;

                for (int Index = 0; Index < Columns; Index++)
                    ColumnSizes[Index] = new XSize(ReferenceColumnSizes[Index].Width, ColumnSizes[Index].Height);

                TableSize = new XSize(ReferenceTableSize.Width, TableSize.Height);
            }

            XPoint TargetLocation = GetAdjustedLocation(TheAlignment, TheLocation, TableSize);

            Drawer.DrawRectangle(ThePen, new XRect(TargetLocation, TableSize));

            // The header is outlined as one row-sized rectangle at the table's top-left corner.
            if (TheTable.HasHeader)
                Drawer.DrawRectangle(ThePen, new XRect(TargetLocation, RowSize));

            XPoint TempLocation = TargetLocation;
            XSize TempColumnSize;

            for (int Index = 0; Index < Columns; Index++)
            {
                TempColumnSize = ColumnSizes[Index];
                Drawer.DrawRectangle(ThePen, new XRect(TempLocation, TempColumnSize));
                TempLocation.X += TempColumnSize.Width;
            }

            PQSTableCell Cell;
            XSize BoxSize, ContentSize;
            XFont Font;
            XBrush Brush;

            XPoint FinalLocation = TargetLocation;

            // Cells are drawn column by column; each row is RowSize.Height tall, so all rows share
            // one height.
            for (int ColumnIndex = 0; ColumnIndex < Columns; ColumnIndex++)
            {
                TempColumnSize = ColumnSizes[ColumnIndex];
                FinalLocation.Y = TargetLocation.Y;

                for (int RowIndex = 0; RowIndex < Rows; RowIndex++)
                {
                    Cell = TheTable.Rows[RowIndex].Cells[ColumnIndex];
                    BoxSize = CellSizes[RowIndex][ColumnIndex];
                    ContentSize = CellContentSizes[RowIndex][ColumnIndex];

                    switch (Cell.Type)
                    {
                        case PQSTableCell.TextType.Label:
                            Font = TheLabelFont;
                            Brush = TheLabelBrush;
                            break;
                        case PQSTableCell.TextType.Value:
                            Font = TheValueFont;
                            Brush = TheValueBrush;
                            break;
                        default:
                            throw new NotSupportedException($"Text type '{Cell.Type}' is not supported.");
                    }

                    switch (Cell.AlignType)
                    {
                        case PQSTableCell.TextAlignType.Left:
                            // Left text starts at the box's left edge plus half the spare width,
                            // vertically centered. Example: a 100 wide box with 60 wide content
                            // puts the text's left edge 20 in; Right puts its right edge 80 in.
                            TempLocation = new XPoint(FinalLocation.X + (BoxSize.Width - ContentSize.Width) / 2, FinalLocation.Y + BoxSize.Height / 2);
                            // TheAlignment is reused here per cell; the caller's value was only
                            // needed to place the table.
                            TheAlignment = Alignment.MiddleLeft;
                            break;
                        case PQSTableCell.TextAlignType.Center:
                            TempLocation = new XPoint(FinalLocation.X + BoxSize.Width / 2, FinalLocation.Y + BoxSize.Height / 2);
                            TheAlignment = Alignment.MiddleCenter;
                            break;
                        case PQSTableCell.TextAlignType.Right:
                            TempLocation = new XPoint(FinalLocation.X + BoxSize.Width - (BoxSize.Width - ContentSize.Width) / 2, FinalLocation.Y + BoxSize.Height / 2);
                            TheAlignment = Alignment.MiddleRight;
                            break;
                        default:
                            throw new NotSupportedException($"Text align type '{Cell.AlignType}' is not supported.");
                    }

                    DrawText(Cell.Text, Font, Brush, TempLocation, TheAlignment);
                    FinalLocation.Y += RowSize.Height;
                }

                FinalLocation.X += TempColumnSize.Width;
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// Gives the callback an XGraphics on a page of a new, never-saved PdfDocument so sizes can
        /// be measured without a real page. The graphics object is disposed when the callback
        /// returns, so it must not be kept, and the page is closed after it.
        /// </summary>
        private static void GetTemporaryDrawer(Action<XGraphics> TheCallback)
        {
            PdfPage Page;
            XGraphics Drawer;

            using (PdfDocument Document = new PdfDocument())
            {
                Page = Document.AddPage();

                using (Drawer = XGraphics.FromPdfPage(Page))
                {
                    TheCallback(Drawer);
                }

                Page.Close();
            }
        }

        /// <summary>
        /// Returns the widest line's width and the sum of all line heights.
        /// </summary>
        public static XSize GetTextSize(string TheText, XFont TheFont)
        {
            string[] Lines = StringExtension.SplitIntoLines(TheText);

            string Target;
            XSize TargetSize;

            XSize TextSize = new XSize();

            GetTemporaryDrawer((XGraphics TheDrawer) =>
            {
                foreach (string Line in Lines)
                {
                    Target = Line;
                    // An empty line is measured as "A" so it still adds one line's height.
                    if (String.IsNullOrEmpty(Target))
                        Target = "A";
                    // One trailing space is replaced by "A" so that the last character is measured
                    // as a visible glyph.
                    if (Target.EndsWith(" "))
                        Target = Target.Substring(0, Target.Length - 1) + "A";
                    TargetSize = TheDrawer.MeasureString(Target, TheFont, Format);
                    if (TextSize.Width < TargetSize.Width)
                        TextSize.Width = TargetSize.Width;
                    TextSize.Height += TargetSize.Height;
                }
            });

            return TextSize;
        }

        public static double GetFontHeight(XFont TheFont)
        {
            double Height = 0;

            GetTemporaryDrawer((XGraphics TheDrawer) =>
            {
                Height = TheDrawer.MeasureString("A", TheFont, Format).Height;
            });

            return Height;
        }

        /// <summary>
        /// Uses the same GetSizes measurement as DrawTable, so the height matches a drawn table
        /// without a reference.
        /// </summary>
        public static double GetTableHeight(PQSTable TheTable, XFont TheLabelFont)
        {
            XSize[][] CellContentSizes, CellSizes;
            XSize RowSize;
            XSize[] ColumnSizes;
            XSize TableSize = new XSize();

            GetTemporaryDrawer((XGraphics TheDrawer) =>
            {
                TheTable.GetSizes(TheDrawer, TheLabelFont, out CellContentSizes, out CellSizes, out RowSize, out ColumnSizes, out TableSize);
            });

            return TableSize.Height;
        }
    }
}
