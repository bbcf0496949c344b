/*
 * Adds filling and outlining of rounded rectangles to Graphics by building a temporary path with
 * AddRoundedRectangle and then drawing it. The path is disposed after each call. ellipse gives the
 * width and height of each corner's arc box.
 */
using PowerView2.Exceptions;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace PowerView2.Extensions
{
    public static class GraphicsExtension
    {
        public static void FillRoundedRectangle(this Graphics This, Brush brush, RectangleF rect, SizeF ellipse)
        {
            using (GraphicsPath path = new GraphicsPath())
            {
                path.AddRoundedRectangle(rect, ellipse);
                This.FillPath(brush, path);
            }
        }

        public static void DrawRoundedRectangle(this Graphics This, Pen pen, RectangleF rect, SizeF ellipse)
        {
            using (GraphicsPath path = new GraphicsPath())
            {
                path.AddRoundedRectangle(rect, ellipse);
                This.DrawPath(pen, path);
            }
        }
    }
}
