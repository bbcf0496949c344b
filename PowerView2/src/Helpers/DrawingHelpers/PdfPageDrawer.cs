/*
 * Implements the page drawer's abstract primitives on a PdfSharp XGraphics. Every shape and text
 * is drawn in black, except for one white line primitive. System.Drawing fonts and bitmaps are
 * converted to their PdfSharp forms on each call.
 */
using System;
using System.Drawing;
using PdfSharp.Drawing;

namespace PowerView2.Helpers.DrawingHelpers
{
    public class PdfPageDrawer : IPageDrawer
    {
        private XGraphics gfx;

        /// <summary>
        /// The page geometry goes to the base class, and only the graphics target is kept here.
        /// </summary>
        public PdfPageDrawer(XGraphics graphics, int pageWidth, int pageHeight, int pageMargin, int textMargin)
            : base(pageWidth, pageHeight, pageMargin, textMargin)
        {
            gfx = graphics;
        }

        /// <summary>
        /// Measurement uses the same font conversion as DrawString, so text measured and text drawn
        /// agree.
        /// </summary>
        protected override IPageDrawer.StringSize GetStringSize(String s, Font font)
        {
            XSize size = gfx.MeasureString(s, Font2XFont(font));
            return new IPageDrawer.StringSize(size.Width, size.Height);
        }

        protected override void DrawRectangle(double x, double y, double width, double height)
        {
            gfx.DrawRectangle(XPens.Black, x, y, width, height);
        }

        protected override void DrawString(String s, Font font, double x, double y)
        {
            gfx.DrawString(s, Font2XFont(font), XBrushes.Black, x, y);
        }

        protected override void DrawImage(Bitmap image, int x, int y, int width, int height)
        {
            gfx.DrawImage(image.ToXImage(), x, y, width, height);
        }

        /// <summary>
        /// Only the family name, size and bold are carried over, so italic and underline are lost
        /// in the PDF.
        /// </summary>
        private static XFont Font2XFont(Font font)
        {
            Single emSize = font.Size;
            Boolean bold = font.Bold;
            return new XFont(font.OriginalFontName, emSize, bold ? XFontStyleEx.Bold : XFontStyleEx.Regular);
        }

        protected override void DrawRoundedRectangle(double x, double y, double width, double height)
        {
            // The corners are rounded with a fixed 5 by 5 ellipse, whatever the rectangle size.
            gfx.DrawRoundedRectangle(XPens.Black, x, y, width, height, 5, 5);
        }

        protected override void DrawWhiteLine(double x, double y, double width)
        {
            // Draws a horizontal line from x to x + width at height y.
            gfx.DrawLine(XPens.White, x, y, x + width, y);
        }
    }
}
