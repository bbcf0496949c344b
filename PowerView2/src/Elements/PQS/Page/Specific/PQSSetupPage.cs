/*
 * Splits free-form notes plus the setup's text into pages of text that fit the usable height.
 * Notes come first, followed by four line breaks and the setup. Create breaks the combined lines
 * at blank lines where it can and records how many leading lines on each page came from the notes.
 * Write passes each page's text and that count to the drawer, together with the label, description
 * and normal fonts and their anchors.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PdfSharp.Drawing;
using PowerView2.Elements.PQS.Drawer;
using PowerView2.Elements.PQS.Setup;
using PowerView2.Elements.X;
using PowerView2.Extensions;
using Math = System.Math;

namespace PowerView2.Elements.PQS.Page.Specific
{
    public class PQSSetupPage : PQSStandardPage
    {
        public static readonly string TextKeyValueSeparator = "=";
        public static readonly string TextKeyValueSeparatorReplacement = ":";

        public static readonly string TextLineSeparator = Environment.NewLine;
        /// <summary>
        /// Four line breaks between notes and setup give blank lines that Create's page-break
        /// search can stop at.
        /// </summary>
        public static readonly string TextNotesSetupSeparator = String.Concat(Enumerable.Repeat(TextLineSeparator, 4));

        public static readonly XPadding TextMargin = new XPadding(36, 72, 36, 36);
        /// <summary>
        /// Usable text box: the page size minus both the page margins and the extra text margins on
        /// each side; only its height is used, to fix lines per page.
        /// </summary>
        public static readonly XSize TextSizeLimit = new XSize(PQSPage.Size.Width - (PQSPage.Margin.Left + TextMargin.Left + TextMargin.Right + PQSPage.Margin.Right), PQSPage.Size.Height - (PQSPage.Margin.Top + TextMargin.Top + TextMargin.Bottom + PQSPage.Margin.Bottom));

        public static readonly XPoint TextLabelLocation = new XPoint(PQSPage.Margin.Left + TextMargin.Left, PQSPage.Margin.Top + TextMargin.Top);
        public static readonly XFont TextLabelFont = new XFont(PQSPage.Family, 10, XFontStyleEx.Bold);
        public static readonly XBrush TextLabelBrush = XBrushes.Black;

        public static readonly XPoint TextDescriptionLocation = new XPoint(PQSPage.Size.Width / 2.0, TextLabelLocation.Y);
        public static readonly XFont TextDescriptionFont = new XFont(PQSPage.Family, 10);
        public static readonly XBrush TextDescriptionBrush = XBrushes.Black;

        public static readonly XPoint TextNormalLocation = TextLabelLocation;
        /// <summary>
        /// Width available to normal text, from its left anchor to the right margins; the zero
        /// height is not used here, and VerifyNotes checks notes against the width.
        /// </summary>
        public static readonly XSize TextNormalSizeLimit = new XSize(PQSPage.Size.Width - TextNormalLocation.X - PQSPage.Margin.Right - TextMargin.Right, 0);
        public static readonly XFont TextNormalFont = TextDescriptionFont;
        public static readonly XBrush TextNormalBrush = TextDescriptionBrush;

        public string Text { get; private set; }
        public int NormalAmount { get; private set; }

        private PQSSetupPage(XImage TheLogo, string TheTitle, bool WantPageNumber, string TheText, int TheNormalAmount)
            : base(TheLogo, TheTitle, WantPageNumber)
        {
            Text = TheText;
            NormalAmount = TheNormalAmount;
        }

        private void DrawText(PQSDrawer TheDrawer)
        {
            // The key/value separator and its replacement are passed through with the page's notes
            // count, so the drawer can handle the leading notes lines differently from the setup
            // lines.
            if (Text != null)
                TheDrawer.DrawFormattedText(Text, TextKeyValueSeparator, TextKeyValueSeparatorReplacement, NormalAmount, TextNormalFont, TextNormalBrush, TextNormalLocation, TextLabelFont, TextLabelBrush, TextLabelLocation, TextDescriptionFont, TextDescriptionBrush, TextDescriptionLocation);
        }
        public override void Write(PQSDrawer TheDrawer, int TheNumber, int TheTotalNumber)
        {
            base.Write(TheDrawer, TheNumber, TheTotalNumber);
            DrawText(TheDrawer);
        }

        /// <summary>
        /// Pages are filled in order until every line is used; each page gets the same logo, title
        /// and page-number setting.
        /// </summary>
        public static PQSSetupPage[] Create(XImage TheLogo, string TheTitle, bool WantPageNumber, string TheNotes, PQSSetup TheSetup)
        {
            string Notes = TheNotes.Trim();
            string Setup = TheSetup.ToString().Trim();

            int NotesCount;
            double LineHeight = PQSDrawer.GetFontHeight(TextLabelFont);
            // Lines per page = floor(usable height / bold label line height).
            int LineLimit = (int)Math.Floor(TextSizeLimit.Height / LineHeight);

            string[] Lines = (Notes + TextNotesSetupSeparator + Setup).Trim().SplitIntoLines();

            int c = 0;
            // Notes were trimmed, so the first NotesCount combined lines are exactly the notes;
            // with no notes the count is 0.
            NotesCount = String.IsNullOrEmpty(Notes) ? 0 : Notes.SplitIntoLines().Length;

            List<string> LineBuilder = new List<string>();
            List<PQSSetupPage> PageBuilder = new List<PQSSetupPage>();

            while (c < Lines.Length)
            {
                while (String.IsNullOrWhiteSpace(Lines[c])) c++;

                int MaximumLines = Math.Min(LineLimit, Lines.Length - c);
                int TestLines = MaximumLines;
                // Walks back from the fullest page until the line right after it is blank, so
                // pages end at paragraph breaks. Example: limit 50 with Lines[50] non-blank but
                // Lines[42] blank gives a 42-line page.
                while (TestLines > 0 && (c + TestLines) < Lines.Length && !String.IsNullOrWhiteSpace(Lines[c + TestLines]))
                    TestLines--;
                // No blank line found inside the limit, so the page is cut hard at the full limit;
                // the same applies when the remainder fits and the loop never runs.
                if (TestLines == 0)
                    TestLines = MaximumLines;

                // Notes lines still left at this page's start. Example: 60 notes lines and a page
                // starting at c = 50 gives 10; once the notes are past, the value clamps to 0.
                int NormalAmount = NotesCount - c;
                if (NormalAmount < 0)
                    NormalAmount = 0;

                LineBuilder.Clear();
                for (int i = 0; i < TestLines; i++)
                {
                    LineBuilder.Add(Lines[c]);
                    c++;
                }

                string PageText = String.Join(TextLineSeparator, LineBuilder.ToArray());
                PageBuilder.Add(new PQSSetupPage(TheLogo, TheTitle, WantPageNumber, PageText, NormalAmount));
            }

            return PageBuilder.ToArray();
        }
        /// <summary>
        /// Measures the notes as one string against the normal-text width limit; only width is
        /// checked, not height.
        /// </summary>
        public static bool VerifyNotes(string TheNotes)
        {
            XSize NoteSize = PQSDrawer.GetTextSize(TheNotes, TextNormalFont);
            return NoteSize.Width <= TextNormalSizeLimit.Width;
        }
    }
}
