/*
 * Sizes tabs to fit the widest and the tallest caption among the given pages, measuring each
 * caption with its page's own font, then enlarges both by 30 percent and rounds.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using PowerView2.Extensions;

namespace PowerView2.Calculators
{
    public static class TabSizeCalculator
    {
        public static Size Calculate(TabPage[] TheTabPages)
        {
            SizeF Measurements;
            SizeF Maxima = SizeF.Empty;
            foreach (TabPage TheTabPage in TheTabPages)
            {
                Measurements = TheTabPage.Text.Measure(TheTabPage.Font);
                // Width and height maxima are tracked separately, so they may come from different
                // pages. An empty array yields 0 by 0.
                if (Measurements.Width > Maxima.Width)
                {
                    Maxima.Width = Measurements.Width;
                }
                if (Measurements.Height > Maxima.Height)
                {
                    Maxima.Height = Measurements.Height;
                }
            }
            // For example, maxima of 100 by 20 give a size of 130 by 26.
            Int32 Width = (Int32)Math.Round(Maxima.Width * 1.3F);
            Int32 Height = (Int32)Math.Round(Maxima.Height * 1.3F);
            return new Size(Width, Height);
        }
    }
}
