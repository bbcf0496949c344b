/*
 * Builds and draws the report's title page: a centered logo, a centered title, and a block of
 * labeled lines laid out in two columns. Create turns the optional notes, location, prepared-for,
 * prepared-by and date values into key/value lines joined by the setup page's separator, and Write
 * later hands that text to PQSDrawer.DrawFormattedText. Layout positions are static and derived
 * from the base page's Size and Margin and from the setup page's text settings. VerifyText lets
 * callers check beforehand that a value fits the description column.
 */
namespace PowerView2.Elements.PQS.Page.Specific
{
    using System;
    using System.Text;
    using PdfSharp.Drawing;
    using PowerView2.Elements.PQS.Drawer;
    using PowerView2.Elements.X;

    public class PQSTitlePage : PQSPage
    {
        public static readonly string TextKeyValueSeparator = PQSSetupPage.TextKeyValueSeparator;
        public static readonly string TextKeyValueSeparatorReplacement = PQSSetupPage.TextKeyValueSeparatorReplacement;
        /// <summary>
        /// Same side and bottom margins as the setup page, but the text block starts 144 points
        /// from the top margin to leave room for the logo and title.
        /// </summary>
        public static readonly XPadding TextMargin = new XPadding(PQSSetupPage.TextMargin.Left, 144, PQSSetupPage.TextMargin.Right, PQSSetupPage.TextMargin.Bottom);

        /// <summary>
        /// The logo is anchored at its top-center on the page's horizontal middle, at the top
        /// margin.
        /// </summary>
        public static readonly XPoint LogoLocation = new XPoint(Size.Width / 2, Margin.Top);
        /// <summary>
        /// Caps the logo at half the page width and 54 points high; DrawAdjustedImage keeps its
        /// aspect ratio within that.
        /// </summary>
        public static readonly XSize LogoSizeLimit = new XSize(Size.Width / 2, 54);
        public static readonly PQSDrawer.Alignment LogoAlignment = PQSDrawer.Alignment.TopCenter;

        /// <summary>
        /// The title starts 72 points below the top margin, below the 54-point logo area.
        /// </summary>
        public static readonly XPoint TitleLocation = new XPoint(Size.Width / 2, Margin.Top + 72);
        public static readonly XFont TitleFont = new XFont(Family, 20, XFontStyleEx.Bold);
        public static readonly XBrush TitleBrush = XBrushes.Black;
        public static readonly PQSDrawer.Alignment TitleAlignment = PQSDrawer.Alignment.TopCenter;

        public static readonly XPoint TextLabelLocation = new XPoint(Margin.Left + TextMargin.Left, Margin.Top + TextMargin.Top);
        public static readonly XFont TextLabelFont = PQSSetupPage.TextLabelFont;
        public static readonly XBrush TextLabelBrush = PQSSetupPage.TextLabelBrush;

        /// <summary>
        /// The description column starts 72 points left of the page's horizontal center, on the
        /// same baseline row as the labels.
        /// </summary>
        public static readonly XPoint TextDescriptionLocation = new XPoint(Size.Width / 2 - 72, TextLabelLocation.Y);
        /// <summary>
        /// The width runs from the description column to the right margin and text margin; the zero
        /// height is not used by VerifyText.
        /// </summary>
        public static readonly XSize TextDescriptionSizeLimit = new XSize(Size.Width - TextDescriptionLocation.X - Margin.Right - TextMargin.Right, 0);
        public static readonly XFont TextDescriptionFont = PQSSetupPage.TextDescriptionFont;
        public static readonly XBrush TextDescriptionBrush = PQSSetupPage.TextDescriptionBrush;

        public XImage Logo { get; private set; }

        public string Title { get; private set; }

        public string Text { get; private set; }

        private PQSTitlePage(XImage TheLogo, string TheTitle, string TheText)
        {
            Logo = TheLogo;
            Title = TheTitle;
            Text = TheText;
        }

        private void DrawLogo(PQSDrawer TheDrawer)
        {
            if (Logo == null)
                return;
            TheDrawer.DrawAdjustedImage(Logo, LogoLocation, LogoSizeLimit, LogoAlignment);
        }

        private void DrawTitle(PQSDrawer TheDrawer)
        {
            if (Title == null)
                return;
            TheDrawer.DrawText(Title, TitleFont, TitleBrush, TitleLocation, TitleAlignment);
        }

        private void DrawText(PQSDrawer TheDrawer)
        {
            if (Text == null)
                return;
            // Zero normal lines means every line is split into label and description, so the null
            // normal font, brush and empty location are never used.
            TheDrawer.DrawFormattedText(Text, TextKeyValueSeparator, TextKeyValueSeparatorReplacement, 0, null, null, new XPoint(), TextLabelFont, TextLabelBrush, TextLabelLocation, TextDescriptionFont, TextDescriptionBrush, TextDescriptionLocation);
        }

        /// <summary>
        /// Page numbers are not drawn on this page; the parts are drawn in a fixed order: logo,
        /// title, text.
        /// </summary>
        public override void Write(PQSDrawer TheDrawer, int TheNumber, int TheTotalNumber)
        {
            DrawLogo(TheDrawer);
            DrawTitle(TheDrawer);
            DrawText(TheDrawer);
        }

        /// <summary>
        /// Fields that are null, empty or whitespace are skipped with no gap; every included field
        /// becomes one key/value line followed by a blank line, in the order notes, location,
        /// prepared for, prepared by, date.
        /// </summary>
        public static PQSTitlePage Create(XImage TheLogo, string TheTitle, string TheNotes, string TheLocation, string ThePreparedFor, string ThePreparedBy, string TheDate)
        {
            StringBuilder Text = new StringBuilder();

            if (!String.IsNullOrWhiteSpace(TheNotes))
            {
                Text.AppendLine("Report Notes" + TextKeyValueSeparator + TheNotes);
                Text.AppendLine();
            }
            if (!String.IsNullOrWhiteSpace(TheLocation))
            {
                Text.AppendLine("Location" + TextKeyValueSeparator + TheLocation);
                Text.AppendLine();
            }
            if (!String.IsNullOrWhiteSpace(ThePreparedFor))
            {
                Text.AppendLine("Prepared For" + TextKeyValueSeparator + ThePreparedFor);
                Text.AppendLine();
            }
            if (!String.IsNullOrWhiteSpace(ThePreparedBy))
            {
                Text.AppendLine("Prepared By" + TextKeyValueSeparator + ThePreparedBy);
                Text.AppendLine();
            }
            if (!String.IsNullOrWhiteSpace(TheDate))
            {
                Text.AppendLine("Report Date" + TextKeyValueSeparator + TheDate);
                Text.AppendLine();
            }

            return new PQSTitlePage(TheLogo, TheTitle, Text.ToString());
        }

        /// <summary>
        /// Only width is checked: the widest line, measured in the description font, must fit the
        /// description column.
        /// </summary>
        public static bool VerifyText(string TheText)
        {
            XSize Size = PQSDrawer.GetTextSize(TheText, TextDescriptionFont);
            return Size.Width <= TextDescriptionSizeLimit.Width;
        }
    }
}
