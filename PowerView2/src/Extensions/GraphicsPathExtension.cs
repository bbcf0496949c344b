/*
 * Appends a rounded rectangle outline to a path as four quarter arcs joined by four straight
 * edges, going clockwise from the top-left corner. Each arc lies in a box the size of ellipse,
 * tucked into one corner of rect, so each ellipse dimension is twice the corner radius in that
 * direction.
 */
using PowerView2.Exceptions;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace PowerView2.Extensions
{
    public static class GraphicsPathExtension
    {
        public static void AddRoundedRectangle(this GraphicsPath This, RectangleF rect, SizeF ellipse)
        {
            // Half sizes mark where straight edges meet the arcs; for a 20 by 10 ellipse, the top
            // edge runs from Left + 10 to Right - 10.
            float halfWidth = ellipse.Width / 2.0f;
            float halfHeight = ellipse.Height / 2.0f;
            float EdgeMargin = 0;
            // ArcMap and EdgeMargin are both zero, so the arc boxes sit flush with rect and each
            // arc starts exactly at 180, 270, 0 or 90 degrees.
            const float ArcMap = 0;
            const float ArcMaj = 90;

            // GDI+ angles run clockwise from the positive x axis, so starting at 180 and sweeping
            // 90 goes from the left side of the top-left box up to its top.
            This.AddArc(new RectangleF(new PointF(rect.Left + ArcMap,                               rect.Top    + ArcMap),                              ellipse), 180 - EdgeMargin, ArcMaj);
            This.AddLine(new PointF(rect.Left + halfWidth,                                          rect.Top),                                          new PointF(rect.Right - halfWidth, rect.Top));
            This.AddArc(new RectangleF(new PointF(rect.Right - ellipse.Width - ArcMap,              rect.Top    + ArcMap),                              ellipse), 270 - EdgeMargin, ArcMaj);
            This.AddLine(new PointF(rect.Right,                                                     rect.Top    + halfHeight),                          new PointF(rect.Right, rect.Bottom - halfHeight));
            This.AddArc(new RectangleF(new PointF(rect.Right - ellipse.Width - ArcMap,              rect.Bottom - ellipse.Height - ArcMap),                 ellipse), 0    - EdgeMargin, ArcMaj);
            This.AddLine(new PointF(rect.Right - halfWidth,                                         rect.Bottom),                                       new PointF(rect.Left + halfWidth, rect.Bottom));
            This.AddArc(new RectangleF(new PointF(rect.Left + ArcMap,                               rect.Bottom - ellipse.Height - ArcMap),                 ellipse), 90   - EdgeMargin, ArcMaj);
            // The left edge ends where the first arc began, which keeps the outline continuous.
            This.AddLine(new PointF(rect.Left,                                                      rect.Bottom - halfHeight),                          new PointF(rect.Left, rect.Top + halfHeight));
        }
    }
}
