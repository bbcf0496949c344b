/*
 * Builds and draws a report page holding a single ITIC curve chart under a fixed label. Create
 * renders the supplied curve control to a bitmap and stores the converted image. Write later draws
 * the base page, then the label, then the image.
 */
using System.Drawing;
using System.Windows.Forms;

using PdfSharp.Drawing;

using PowerView2.Elements.PQS.Drawer;

namespace PowerView2.Elements.PQS.Page.Specific
{
    public class PQSITICPage : PQSStandardPage
    {
        //Attributes
        public static readonly XPoint CurveLabelLocation = PQSResultPage.GraphLabelLocation;
        public static readonly XFont CurveLabelFont = PQSResultPage.GraphLabelFont;
        public static readonly XBrush CurveLabelBrush = PQSResultPage.GraphLabelBrush;
        public static readonly PQSDrawer.Alignment CurveLabelAlignment = PQSResultPage.GraphLabelAlignment;

        /// <summary>
        /// Middle of the page. The curve image is placed relative to this point with MiddleCenter
        /// alignment and bounded by the same size limit as result-page graphs.
        /// </summary>
        public static readonly XPoint CurveLocation = new XPoint(Size.Width / 2.0, Size.Height / 2.0);
        public static readonly Size CurvePixelSize = new Size(1024, 576);
        public static readonly XSize CurveSizeLimit = PQSResultPage.GraphSizeLimit;
        public static readonly PQSDrawer.Alignment CurveAlignment = PQSDrawer.Alignment.MiddleCenter;

        public string CurveLabel { get; private set; }
        public XImage Curve { get; private set; }

        //Constructors
        private PQSITICPage(XImage TheLogo, string TheTitle, bool WantPageNumber, string TheCurveLabel, XImage TheCurve) : base(TheLogo, TheTitle, WantPageNumber)
        {
            CurveLabel = TheCurveLabel;
            Curve = TheCurve;
        }

        private void DrawCurveLabel(PQSDrawer TheDrawer)
        {
            if (CurveLabel != null)
            {
                TheDrawer.DrawText(CurveLabel, CurveLabelFont, CurveLabelBrush, CurveLabelLocation, CurveLabelAlignment);
            }
        }

        private void DrawCurve(PQSDrawer TheDrawer)
        {
            if (Curve != null)
            {
                TheDrawer.DrawAdjustedImage(Curve, CurveLocation, CurveSizeLimit, CurveAlignment);
            }
        }

        //Method
        public override void Write(PQSDrawer TheDrawer, int TheNumber, int TheTotalNumber)
        {
            base.Write(TheDrawer, TheNumber, TheTotalNumber);

            DrawCurveLabel(TheDrawer);
            DrawCurve(TheDrawer);
        }

        //Static Method
        public static PQSITICPage Create(XImage TheLogo, string TheTitle, bool WantPageNumber, PowerView2.Controls.PQS.PQSITICCurve TheCurve)
        {
            // Create changes the caller's control: it is resized to 1024 by 576 pixels and
            // repainted with Refresh before its bitmap is taken. The control keeps that size
            // afterwards.
            TheCurve.Size = CurvePixelSize;
            TheCurve.Refresh();

            return new PQSITICPage(TheLogo, TheTitle, WantPageNumber, "ITIC (CBEMA) Curve", TheCurve.GetBitmap().ToXImage());
        }
    }
}
