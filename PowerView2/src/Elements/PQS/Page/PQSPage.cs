/*
 * Shared page geometry and the abstract Write contract that every page type implements; all sizes
 * are in points, 72 per inch.
 */
using PdfSharp.Drawing;
using PowerView2.Elements.PQS.Drawer;
using PowerView2.Elements.X;

namespace PowerView2.Elements.PQS.Page
{
    public abstract class PQSPage
    {
        public const double PointsPerInch = 72;
        /// <summary>
        /// A 96-dpi pixel is 0.75 points.
        /// </summary>
        public const double PointsPerPixel = PointsPerInch / 96;

        /// <summary>
        /// 612 by 792 points is 8.5 by 11 inches.
        /// </summary>
        public static readonly XSize Size    = new XSize(612, 792);
        public static readonly XPadding Margin      = new XPadding(72, 36, 72, 36);
        public static readonly string Family = "Arial";

        public PQSPage()
        {
        }

        public abstract void Write(PQSDrawer TheDrawer, int TheNumber, int TheTotalNumber);
    }
}
