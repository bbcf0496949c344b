/*
 * Lays out one page from top to bottom using a vertical cursor. The cursor starts at the top
 * margin, and each public Draw call renders at the cursor and then moves it down by the height it
 * used. Subclasses supply the text measuring and the raw drawing primitives, so the same layout
 * code works for any output surface. Calls must be made in reading order, because nothing moves
 * the cursor back up. After the last call, GetTotalHeight gives the height the content needs. Only
 * DrawImageCentered limits its output to the remaining page height.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;

namespace PowerView2.Helpers.DrawingHelpers
{
    public abstract class IPageDrawer
    {
        protected int PAGE_WIDTH;
        protected int PAGE_HEIGHT;

        /// <summary>
        /// Uses integer division, so an odd width rounds down; for example, 595 gives 297.
        /// </summary>
        protected int PAGE_CENTER;
        protected int PAGE_MARGIN;
        protected int TEXT_MARGIN;

        /// <summary>
        /// Starts at PAGE_MARGIN; every public Draw method only adds to it.
        /// </summary>
        protected double CURRENT_HEIGHT_POS;

        protected abstract StringSize GetStringSize(string s, Font font);

        protected abstract void DrawRectangle(double x, double y, double width, double height);

        protected abstract void DrawRoundedRectangle(double x, double y, double width, double height);

        protected abstract void DrawWhiteLine(double x, double y, double width);

        protected abstract void DrawString(string s, Font font, double x, double y);

        protected abstract void DrawImage(Bitmap image, int x, int y, int width, int height);

        public IPageDrawer(int pageWidth, int pageHeight, int pageMargin, int textMargin)
        {
            this.PAGE_WIDTH = pageWidth;
            this.PAGE_HEIGHT = pageHeight;
            this.PAGE_CENTER = PAGE_WIDTH / 2;
            this.PAGE_MARGIN = pageMargin;
            this.TEXT_MARGIN = textMargin;
            this.CURRENT_HEIGHT_POS = PAGE_MARGIN;
        }

        /// <summary>
        /// Adds the bottom margin below the content; for example, with margin 20 and content ending
        /// at 480, the result is 500.
        /// </summary>
        public int GetTotalHeight()
        {
            return (int)CURRENT_HEIGHT_POS + PAGE_MARGIN;
        }

        public void AddSpace(int height)
        {
            CURRENT_HEIGHT_POS += height;
        }

        public void DrawImageCentered(Bitmap image)
        {
            DrawImageCentered(image, image.Width, image.Height);
        }

        /// <summary>
        /// Caps the width at the page width minus both margins, and the height at the remaining
        /// page height minus two margins. A single scale factor is used for both axes, so the
        /// aspect ratio is kept and the image can grow as well as shrink. Example: an 800x400 image
        /// on a 600x1000 page with margin 20 and the cursor at 20 gives maxWidth 560, maxHeight 400
        /// and scale min(0.7, 1.0) = 0.7. It is drawn at 560x280 with x = 300 - 280 = 20.
        /// </summary>
        public void DrawImageCentered(Bitmap image, int newWidth, int newHeight)
        {
            int maxWidth = Math.Min(newWidth, PAGE_WIDTH - PAGE_MARGIN * 2);
            int maxHeight = (int)Math.Min(newHeight, PAGE_HEIGHT - CURRENT_HEIGHT_POS - PAGE_MARGIN * 2);
            int width = image.Width;
            int height = image.Height;
            float scale = Math.Min((float)maxWidth / (float)width, (float)maxHeight / (float)height);
            width = (int)(width * scale);
            height = (int)(height * scale);

            DrawImage(image, PAGE_CENTER - width / 2, (int)CURRENT_HEIGHT_POS, width, height);
            CURRENT_HEIGHT_POS += height;
        }


        /// <summary>
        /// Uses the same layout as a grid row but without the box, so plain text takes exactly the
        /// same vertical space as a boxed row.
        /// </summary>
        public void DrawString(string text, Font font)
        {
            DrawGridRow(text, font, false);
        }

        /// <summary>
        /// Row height is the text height plus TEXT_MARGIN above and below. The box spans the full
        /// width between the margins, and the text is centred on PAGE_CENTER.
        /// </summary>
        public void DrawGridRow(string text, Font font, bool drawBox = true)
        {
            StringSize textSize = GetStringSize(text, font);
            double width = textSize.Width;
            double height = textSize.Height;
            if (drawBox)
            {
                DrawRectangle(PAGE_MARGIN, CURRENT_HEIGHT_POS, PAGE_WIDTH - PAGE_MARGIN * 2, height + TEXT_MARGIN * 2);
            }
            DrawString(text, font, (PAGE_CENTER - (width / 2.0)), CURRENT_HEIGHT_POS + TEXT_MARGIN);
            CURRENT_HEIGHT_POS += height + TEXT_MARGIN * 2;
        }

        /// <summary>
        /// Draws two equal boxes that meet at PAGE_CENTER, since PAGE_MARGIN plus half of the inner
        /// width equals the centre. The left text is right-aligned against the centre line and the
        /// right text starts just after it, each inset by TEXT_MARGIN. The taller text sets the row
        /// height.
        /// </summary>
        public void DrawSplitGridRow(string leftText, string rightText, Font leftFont, Font rightFont)
        {
            StringSize leftSize = GetStringSize(leftText, leftFont);
            StringSize rightSize = GetStringSize(rightText, rightFont);
            double maxHeight = Math.Max(leftSize.Height, rightSize.Height) + TEXT_MARGIN * 2;
            DrawRectangle(PAGE_MARGIN, CURRENT_HEIGHT_POS, (PAGE_WIDTH - PAGE_MARGIN * 2) / 2, maxHeight);
            DrawRectangle(PAGE_CENTER, CURRENT_HEIGHT_POS, (PAGE_WIDTH - PAGE_MARGIN * 2) / 2, maxHeight);
            DrawString(leftText, leftFont, PAGE_CENTER - leftSize.Width - TEXT_MARGIN, CURRENT_HEIGHT_POS + TEXT_MARGIN);
            DrawString(rightText, rightFont, PAGE_CENTER + TEXT_MARGIN, CURRENT_HEIGHT_POS + TEXT_MARGIN);
            CURRENT_HEIGHT_POS += maxHeight;
        }

        /// <summary>
        /// Each right-hand entry takes one line, whose height is the height of "A" plus
        /// TEXT_MARGIN. Example: with line height 15, TEXT_MARGIN 5 and three entries, the stack is
        /// 60, which beats a left side of 15 + 10 = 25. With an empty list, the row takes the left
        /// side's height.
        /// </summary>
        public void DrawSplitGridRow(string leftText, List<string> rightTexts, Font leftFont, Font rightFont)
        {
            StringSize leftSize = GetStringSize(leftText, leftFont);
            StringSize rightSize = GetStringSize("A", rightFont);
            double maxHeight = Math.Max(leftSize.Height + TEXT_MARGIN * 2, (rightSize.Height + TEXT_MARGIN) * rightTexts.Count);
            DrawRectangle(PAGE_MARGIN, CURRENT_HEIGHT_POS, (PAGE_WIDTH - PAGE_MARGIN * 2) / 2, maxHeight);
            DrawRectangle(PAGE_CENTER, CURRENT_HEIGHT_POS, (PAGE_WIDTH - PAGE_MARGIN * 2) / 2, maxHeight);
            DrawString(leftText, leftFont, PAGE_CENTER - leftSize.Width - TEXT_MARGIN, CURRENT_HEIGHT_POS + TEXT_MARGIN);
            for (int i = 0; i < rightTexts.Count; i++)
            {
                DrawString(rightTexts[i], rightFont, PAGE_CENTER + TEXT_MARGIN, CURRENT_HEIGHT_POS + TEXT_MARGIN + i * (rightSize.Height + TEXT_MARGIN));
            }
            CURRENT_HEIGHT_POS += maxHeight;
        }

        /// <summary>
        /// The box is inset by twice the page margin on both sides. Its height is, for each line,
        /// the height of "A" plus TEXT_MARGIN, with 10 of padding added. Text is split only on
        /// Environment.NewLine and is never wrapped.
        /// </summary>
        public void DrawNotes(string notes, Font font)
        {
            int padding = 10;
            double lineHeight = GetStringSize("A", font).Height;

            string[] lines = notes.Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
            double width = PAGE_WIDTH - PAGE_MARGIN * 4;
            double height = (lineHeight + TEXT_MARGIN) * lines.Length + padding;

            DrawRectangle(PAGE_MARGIN * 2, CURRENT_HEIGHT_POS, width, height);

            Font boldFont = new Font("Courier New", 10, FontStyle.Bold);
            StringSize notesWidth = GetStringSize("Notes", boldFont);

            int notesX = PAGE_MARGIN + 20;
            // The white line erases the box's top border under the bold label, so that "Notes"
            // appears to sit on the border.
            DrawWhiteLine(notesX, CURRENT_HEIGHT_POS, notesWidth.Width + TEXT_MARGIN * 2);
            DrawString("Notes", boldFont, notesX+TEXT_MARGIN, CURRENT_HEIGHT_POS + notesWidth.Height / 4.0);

            // The cursor advances 2*TEXT_MARGIN more than the box height in total, so it ends that
            // far below the box's bottom edge.
            CURRENT_HEIGHT_POS += TEXT_MARGIN*2 + padding;
            double notesX2 = PAGE_MARGIN * 2 + TEXT_MARGIN + padding;

            for (int i = 0; i < lines.Length; i++)
            {
                DrawString(lines[i], font, notesX2, CURRENT_HEIGHT_POS);
                CURRENT_HEIGHT_POS += lineHeight + TEXT_MARGIN;
            }
        }

        /// <summary>
        /// Carries a measured size as doubles, so GetStringSize does not return a System.Drawing
        /// type.
        /// </summary>
        protected class StringSize
        {
            public double Width;
            public double Height;
            public StringSize(double width, double height)
            {
                this.Width = width;
                this.Height = height;
            }
        }
    }
}
