/*
 * Builds a report page that shows one SEMI F47 curve image under a fixed heading. Create resizes
 * the curve control, refreshes it, captures its bitmap as an image and stores it together with the
 * heading text. Write then draws the base page content, the heading, and the image fitted within
 * the size limit around the page center. The heading style, heading position and size limit all
 * come from PQSResultPage.
 */
using PdfSharp.Drawing;
using PowerView2.Controls.PQS;
using PowerView2.Elements.PQS.Drawer;

namespace PowerView2.Elements.PQS.Page.Specific
{
    /// <summary>
    /// Page showing the SEMI F47 voltage-sag tolerance curve centered on the page below its
    /// heading.
    /// </summary>
    public class PQSSEMIF47Page : PQSStandardPage
    {
        /// <summary>
        /// Heading style and place are shared with the result pages so both page types look alike.
        /// </summary>
        public static readonly XPoint CurveLabelLocation = PQSResultPage.GraphLabelLocation;
        public static readonly XFont CurveLabelFont = PQSResultPage.GraphLabelFont;
        public static readonly XBrush CurveLabelBrush = PQSResultPage.GraphLabelBrush;
        public static readonly PQSDrawer.Alignment CurveLabelAlignment = PQSResultPage.GraphLabelAlignment;

        /// <summary>
        /// Page center point; it is paired with the MiddleCenter alignment below, whereas
        /// result-page graphs use TopCenter.
        /// </summary>
        public static readonly XPoint CurveLocation = new XPoint(PQSPage.Size.Width / 2.0, PQSPage.Size.Height / 2.0);

        /// <summary>
        /// Rendered at 1024 by 576 pixels and then scaled to the shared size limit.
        /// </summary>
        public static readonly System.Drawing.Size CurvePixelSize = new System.Drawing.Size(1024, 576);
        /// <summary>
        /// The limit is 85% of the page width by the full page height.
        /// </summary>
        public static readonly XSize CurveSizeLimit = PQSResultPage.GraphSizeLimit;
        public static readonly PQSDrawer.Alignment CurveAlignment = PQSDrawer.Alignment.MiddleCenter;

        public string CurveLabel { get; private set; }
        public XImage Curve { get; private set; }

        private PQSSEMIF47Page(XImage TheLogo, string TheTitle, bool WantPageNumber, string TheCurveLabel, XImage TheCurve)
            : base(TheLogo, TheTitle, WantPageNumber)
        {
            CurveLabel = TheCurveLabel;
            Curve = TheCurve;
        }

        private void DrawCurveLabel(PQSDrawer TheDrawer)
        {
            if (CurveLabel != null)
                TheDrawer.DrawText(CurveLabel, CurveLabelFont, CurveLabelBrush, CurveLabelLocation, CurveLabelAlignment);
        }
        private void DrawCurve(PQSDrawer TheDrawer)
        {
            if (Curve != null)
                TheDrawer.DrawAdjustedImage(Curve, CurveLocation, CurveSizeLimit, CurveAlignment);
        }
        public override void Write(PQSDrawer TheDrawer, int TheNumber, int TheTotalNumber)
        {
            base.Write(TheDrawer, TheNumber, TheTotalNumber);
            DrawCurveLabel(TheDrawer);
            DrawCurve(TheDrawer);
        }

        /// <summary>
        /// The control is resized and refreshed before GetBitmap so the captured bitmap is drawn at
        /// CurvePixelSize. The casts require the curve argument to be a Windows Forms control.
        /// </summary>
        public static PQSSEMIF47Page Create(XImage TheLogo, string TheTitle, bool WantPageNumber, PQSSEMIF47Curve TheCurve)
        {
            ((System.Windows.Forms.Control)TheCurve).Size = CurvePixelSize;
            ((System.Windows.Forms.Control)TheCurve).Refresh();
            // The heading text is fixed, not taken from the curve.
            return new PQSSEMIF47Page(TheLogo, TheTitle, WantPageNumber, "SEMI F47 Curve", TheCurve.GetBitmap().ToXImage());
        }
    }
}
