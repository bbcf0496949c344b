/*
 * Draws a table of uniform cells from rows of text, where each row string is split on '|' into
 * cells. Format builds such rows from arbitrary values. Draw measures the largest element across
 * all rows first, so every cell in every row has the same size. It returns the point just below
 * the last row, so that further drawing can continue there.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using PdfSharp.Drawing;

namespace PowerView2.Helpers.DrawingHelpers
{
    public class TableDrawer
    {
        #region private Static variables
        /// <summary>
        /// Format and Draw must use this same character. A value whose text contains '|' splits
        /// into extra cells.
        /// </summary>
        private const Char Separator = '|';
        private const int Padding = 5;

        private XGraphics Graphics;
        private XFont Font;
        private XPen Pen;
        private XBrush Brush;

        #endregion
        #region Constructor
        public TableDrawer(XGraphics TheGraphics, XFont TheFont, XPen ThePen, XBrush TheBrush)
        {
            Graphics = TheGraphics;
            Font = TheFont;
            Pen = ThePen;
            Brush = TheBrush;
        }
        #endregion

        #region private Methods
        /// <summary>
        /// Takes the widest width and the tallest height independently, so the two may come from
        /// different elements. An empty input gives 0 by 0.
        /// </summary>
        private XSize DetermineLargestValueSize(String[] TheEntries)
        {
            List<String> Elements = new List<string>();
            XSize TheMax = new XSize(0, 0);
            XSize TheSize;
            foreach (String TheEntry in TheEntries)
            {
                Elements.AddRange(TheEntry.Split(Separator));
            }
            foreach (String Element in Elements)
            {
                TheSize = Graphics.MeasureString(Element, Font);
                if (TheSize.Width > TheMax.Width)
                {
                    TheMax.Width = TheSize.Width;
                }
                if (TheSize.Height > TheMax.Height)
                {
                    TheMax.Height = TheSize.Height;
                }
            }
            return TheMax;
        }
        #endregion
        #region public Methods
        public XPoint Draw(String[] TheEntries, XPoint TheLocation)
        {
            XSize LargestValueSize = DetermineLargestValueSize(TheEntries);
            // The cell height uses only half the text height. For example, a largest element of 60
            // by 14 gives a cell of 70 by 17.
            XSize EntryCellSize = new XSize(LargestValueSize.Width + Padding * 2, LargestValueSize.Height / 2 + Padding * 2);
            String[] Elements;
            XRect TheOutSize;
            XRect CellFrame;
            XSize CellSize;
            XPoint CellPoint;
            XPoint OutPoint = TheLocation;
            foreach (String TheEntry in TheEntries)
            {
                Elements = TheEntry.Split(Separator);
                // Only the outline of the whole row is drawn, as wide as its own cell count, so
                // rows with fewer cells are shorter and cells have no dividers.
                TheOutSize = new XRect(OutPoint, new XSize(Elements.Length * EntryCellSize.Width, EntryCellSize.Height));
                Graphics.DrawRectangle(Pen, TheOutSize);
                foreach (String Element in Elements)
                {
                    CellFrame = new XRect(OutPoint, EntryCellSize);
                    CellSize = Graphics.MeasureString(Element, Font);
                    // The text is centred horizontally. Its baseline sits a quarter of the text
                    // height below the cell's middle.
                    CellPoint = new XPoint(CellFrame.X + ((CellFrame.Width - CellSize.Width) / 2), CellFrame.Y + (CellFrame.Height / 2) + CellSize.Height / 4);
                    Graphics.DrawString(Element, Font, Brush, CellPoint);
                    OutPoint = new XPoint(OutPoint.X + EntryCellSize.Width, OutPoint.Y);
                }
                // The next row starts back at the original X, one cell height lower. With no
                // entries, TheLocation itself is returned.
                OutPoint = new XPoint(TheLocation.X, OutPoint.Y + EntryCellSize.Height);
            }
            return OutPoint;
        }

        public static string Format(params object[] Elements)
        {
            // Each element's ToString is used, so a null element throws here.
            return string.Join(Separator.ToString(), Elements.Select(E => E.ToString()).ToArray());
        }
        #endregion
    }
}
