/*
 * Draws the shared header and footer of a standard page: a logo at the top-left margin, a title
 * starting at mid-page, and an optional page number at the bottom-right margin. Write calls the
 * three drawers in that order, and each one is skipped when its logo or title is null or page
 * numbers are off, so subclasses call base.Write and then draw their own body. VerifyTitle lets
 * callers check a title against the title area before building a page.
 */
using System;
using PdfSharp.Drawing;
using PowerView2.Elements.PQS.Drawer;
using PowerView2.Elements.X;

namespace PowerView2.Elements.PQS.Page
{
    public abstract class PQSStandardPage: PQSPage
    {
        public XImage Logo { get; private set; }

        public string Title { get; private set; }

        public bool PageNumber { get; private set; }

        public PQSStandardPage(XImage TheLogo, string TheTitle, bool WantPageNumber)
        {
            Logo = TheLogo;
            Title = TheTitle;
            PageNumber = WantPageNumber;
        }

        private void DrawLogo(PQSDrawer TheDrawer)
        {
            if (Logo != null)
            {
                TheDrawer.DrawAdjustedImage(Logo, LogoLocation, LogoSizeLimit, PQSDrawer.Alignment.TopLeft);
            }
        }

        private void DrawTitle(PQSDrawer TheDrawer)
        {
            if (Title != null)
            {
                TheDrawer.DrawText(Title, TitleFont, TitleBrush, TitleLocation, PQSDrawer.Alignment.TopLeft);
            }
        }

        /// <summary>
        /// Renders as, for example, Page 3 of 7, with both numbers supplied by the caller.
        /// </summary>
        private void DrawPageNumber(PQSDrawer TheDrawer, int TheNumber, int TheTotalNumber)
        {
            if (PageNumber)
            {
                TheDrawer.DrawText(String.Format("Page {0} of {1}", TheNumber, TheTotalNumber), PageNumberFont, PageNumberBrush, PageNumberLocation, PageNumberAlignment);
            }
        }

        public override void Write(PQSDrawer TheDrawer, int TheNumber, int TheTotalNumber)
        {
            DrawLogo(TheDrawer);
            DrawTitle(TheDrawer);
            DrawPageNumber(TheDrawer, TheNumber, TheTotalNumber);
        }

        public static readonly XPoint LogoLocation = new XPoint(Margin.Left, Margin.Top);

        public static readonly XSize LogoSizeLimit = new XSize(144, 72);

        /// <summary>
        /// 324 is half the 612-point page width.
        /// </summary>
        public static readonly XPoint TitleLocation = new XPoint(324, Margin.Top);

        /// <summary>
        /// 612 minus 324 minus 36 leaves a 252 by 36 point area for the title.
        /// </summary>
        public static readonly XSize TitleSizeLimit = new XSize(Size.Width - TitleLocation.X - 36, 36);

        public static readonly XFont TitleFont = new XFont(Family, 16, XFontStyleEx.Bold);

        public static readonly XBrush TitleBrush = XBrushes.Black;

        public static readonly XPoint PageNumberLocation = new XPoint(Size.Width - Margin.Right, Size.Height - Margin.Bottom);

        public static readonly XFont PageNumberFont = new XFont(Family, 8);

        public static readonly XBrush PageNumberBrush = XBrushes.Black;

        public static readonly PQSDrawer.Alignment PageNumberAlignment = PQSDrawer.Alignment.BottomRight;

        /// <summary>
        /// Only measures the title with TitleFont and compares both dimensions to TitleSizeLimit;
        /// DrawTitle does not call it, so a longer title is still drawn.
        /// </summary>
        public static bool VerifyTitle(string TheTitle)
        {
            XSize AdjustedSize = PQSDrawer.GetTextSize(TheTitle, TitleFont);

            return AdjustedSize.Width <= TitleSizeLimit.Width && AdjustedSize.Height <= TitleSizeLimit.Height;
        }
    }
}
