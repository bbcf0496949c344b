/*
 * Implements IPageDrawer's measuring and drawing primitives on a supplied Graphics, in black, so
 * the base class's layout arithmetic renders through GDI+. Text is measured with the same Graphics
 * that draws it.
 */
using System.Drawing;

namespace PowerView2.Helpers.DrawingHelpers
{
    public class BitmapPageDrawer : IPageDrawer
    {
        private Graphics gfx;

        public BitmapPageDrawer(Graphics graphics, int pageWidth, int pageHeight, int pageMargin, int textMargin) : base(pageWidth, pageHeight, pageMargin, textMargin)
        {
            gfx = graphics;
        }

        /// <summary>
        /// Uses Graphics.MeasureString so that layout widths and heights match how this Graphics
        /// renders the text.
        /// </summary>
        protected override IPageDrawer.StringSize GetStringSize(string s, Font font)
        {
            SizeF size = gfx.MeasureString(s, font);
            return new IPageDrawer.StringSize(size.Width, size.Height);
        }

        protected override void DrawRectangle(double x, double y, double width, double height)
        {
            gfx.DrawRectangle(Pens.Black, (float)x, (float)y, (float)width, (float)height);
        }

        protected override void DrawString(string s, Font font, double x, double y)
        {
            gfx.DrawString(s, font, Brushes.Black, (float)x, (float)y);
        }

        protected override void DrawImage(Bitmap image, int x, int y, int width, int height)
        {
            gfx.DrawImage(image, x, y, width, height);
        }

        /// <summary>
        /// No rounded corners are drawn here; this falls back to a plain rectangle.
        /// </summary>
        protected override void DrawRoundedRectangle(double x, double y, double width, double height)
        {
            DrawRectangle(x, y, width, height);
        }

        /// <summary>
        /// Draws a horizontal white line so that DrawNotes can blank out part of a box's top border
        /// behind its "Notes" label.
        /// </summary>
        protected override void DrawWhiteLine(double x, double y, double width)
        {
            gfx.DrawLine(Pens.White, (float) x, (float) y, (float) (x + width), (float) y);
        }
    }
}
