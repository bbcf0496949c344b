/*
 * Draws a PDF table of trend harmonic statistics for one voltage or current quantity. Row labels
 * come from the enabled harmonic selections in rf.TrendHarmonicsVI. The method draws an optional
 * header row, then a coloured column-header row, then one row per enabled harmonic with min, avg
 * and max values and the times of min and max. Values are read from vals using keys made of the
 * quantity code, a 1-based row number and a suffix such as "minavg" or "maxavgtime". Strings are
 * centred by estimating their width as character count times the width of "A".
 */
using System;
using System.Linq;
using PdfSharp.Drawing;
using PowerView2.Forms;
using QuantityUUID = PowerView2.QuantityUUID;
using HarmonicsSelector = PowerView2.Controls.HarmonicsSelector;
using PowerView2.Framework;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using Rectangle = PdfSharp.Drawing.XRect;

namespace PowerView2
{
    partial class ReportWriter : ICancellable
    {

        private void DrawTrendHarmonicsTable(QuantityUUID code, Hashtable vals, XFont font, XGraphics gfx, int baseY, bool DoNotShowDate = false, string Header = null)
        {
            // When DoNotShowDate is set, timestamps show only the time of day.
            string date_format = (DoNotShowDate?"HH:mm:ss":"yyyy/MM/dd HH:mm:ss");
            // Row height is the measured text height plus 5 points of padding.
            int rowHeight = (int)gfx.MeasureString("Courier", font).Height + 5;
            // The width of one character serves as the per-character estimate for all centring
            // below.
            double width = gfx.MeasureString("A", font).Width;

            // Rows get an "Avg" tag only when this quantity's "minmax?" flag and the first
            // GetMinAvgMax() flag are both true.
            bool average = (bool)vals[code + "minmax?"] && rf.GetMinAvgMax()[0];

            // The table is w2 for labels, then three w1 columns (Min, Avg, Max), then two 2*w1
            // columns for the times, so w2 + 7*w1 wide in total.
            int w1 = (int)(width * 10);
            int w2 = (int)(width * 14);

            String[] SUM = (String[])vals[code.ToString()];
            HarmonicsForm.Harmonics state = rf.TrendHarmonicsVI;
            HarmonicsSelector.State HarmState = null;
            string chan = null, units = null;
            switch (code.Quantity)
            {
                case QUANTITY.VOLTAGE:
                    HarmState = state.VState;
                    chan = "Voltage Harm";
                    units = "V";
                    break;
                case QUANTITY.CURRENT:
                    HarmState = state.IState;
                    chan = "Current Harm";
                    units = "I";
                    break;
            }

            // Holds the harmonic numbers of the enabled selections, in selection order.
            double[] freqList = HarmState.Selections
                .Where(Selection => Selection.Enabled)
                .Select(Selection => Selection.Harmonic)
                .ToArray();
            // Built with the same Enabled filter as freqList, so index i of both lists describes
            // the same row. In One mode every row uses the selected channel. In All mode each row
            // uses the selection's 1-based index; for example, selections 0 and 2 give channels 1
            // and 3.
            List<int> freqChanNums = new List<int>();
            for (int i = 0; i < HarmState.Selections.Length; i++)
            {
                if (!HarmState.Selections[i].Enabled)
                    continue;
                switch (HarmState.Mode)
                {
                    case HarmonicsSelector.ChannelMode.One:
                        freqChanNums.Add(HarmState.Number);
                        break;
                    case HarmonicsSelector.ChannelMode.All:
                        freqChanNums.Add(i + 1);
                        break;
                }
            }

            string[] channels = new string[freqList.Length];
            for (int i = 0; i < freqList.Length; i++)
            {
                // For example, units "V", channel 3 and harmonic 5 produce "V3 Harm 5".
                channels[i] = string.Format("{0}{1} Harm {2}", units, freqChanNums[i], freqList[i]);
            }

            // A baseY of 0 is treated as unset, so the table starts 30 points down.
            if (baseY == 0)
                baseY = 30;
            int y = baseY;
            int centeringOffset = y + rowHeight / 2 + 5;

            if (Header != null)
            {
                Rectangle r = new Rectangle(0, y, w2 + w1 * 7, rowHeight);
                gfx.DrawRectangle(XPens.Black, r);

                // Centres the header text across the full table width.
                gfx.DrawString(Header, font, XBrushes.Black, (r.Width - width * Header.Length) / 2, centeringOffset);

                y = baseY + rowHeight;
            }

            XRect r1 = new Rectangle(w2, y, w1, rowHeight);
            gfx.DrawRectangle(XBrushes.LightSkyBlue, r1);
            gfx.DrawRectangle(XPens.Black, r1);

            r1 = new Rectangle(w2 + w1, y, w1, rowHeight);
            gfx.DrawRectangle(XBrushes.LightSeaGreen, r1);
            gfx.DrawRectangle(XPens.Black, r1);

            r1 = new Rectangle(w2 + w1 * 2, y, w1, rowHeight);
            gfx.DrawRectangle(XBrushes.LightPink, r1);
            gfx.DrawRectangle(XPens.Black, r1);

            r1 = new Rectangle(w2 + w1 * 3, y, w1 * 2, rowHeight);
            gfx.DrawRectangle(XBrushes.LightSkyBlue, r1);
            gfx.DrawRectangle(XPens.Black, r1);

            r1 = new Rectangle(w2 + w1 * 5, y, w1 * 2, rowHeight);
            gfx.DrawRectangle(XBrushes.LightPink, r1);
            gfx.DrawRectangle(XPens.Black, r1);

            // Draws the outer border around the whole column-header row.
            r1 = new Rectangle(0, y, w2 + 7 * w1, rowHeight);
            gfx.DrawRectangle(XPens.Black, r1);

            centeringOffset = y + rowHeight / 2 + 5;

            gfx.DrawString(chan, font, XBrushes.Black, w2 / 2 - width * chan.Length / 2, centeringOffset);
            gfx.DrawString("Min", font, XBrushes.Black, w2 + w1 / 2 - width * 3 / 2, centeringOffset);
            gfx.DrawString("Avg", font, XBrushes.Black, w2 + w1 + w1 / 2 - width * 3 / 2, centeringOffset);
            gfx.DrawString("Max", font, XBrushes.Black, w2 + w1 * 2 + w1 / 2 - width * 3 / 2, centeringOffset);

            // 11 is the length of "Time of Min". The centre sits at w2 + 4*w1, the middle of the
            // first double-width column.
            gfx.DrawString("Time of Min", font, XBrushes.Black, w2 + w1 * 4 - width * 11 / 2, centeringOffset);
            gfx.DrawString("Time of Max", font, XBrushes.Black, w2 + w1 * 6 - width * 11 / 2, centeringOffset);

            String Unit = (String)vals[code + "unit"];
            // Prec is a numeric format string chosen for this unit and used for every value cell.
            String Prec = file.GetPrecisionTable().GetPrec(Unit);
            String text;
            int center;

            y += rowHeight;
            int length = Prec.Length;
            for (int i = 0; i < channels.Length; i++)
            {
                // The row number, not the channel number, selects the values. For example, the
                // first row reads code + "1" + "avg".
                string graphNum = (i + 1).ToString();
                Rectangle r = new Rectangle(0, y, w2 + w1 * 7, rowHeight);
                gfx.DrawRectangle(XPens.Black, r);

                // y now marks the row's bottom, so the text baseline is half a row up plus 2.5.
                y += rowHeight;

                gfx.DrawString(channels[i], font, XBrushes.Black, 5, y - (rowHeight) * (0.5) + 2.5);

                double rowCenter = y - (rowHeight) * (0.5) + 2.5;

                if (average)
                {
                    gfx.DrawString("Avg", font, XBrushes.Black, 45, rowCenter);
                }

                // The Min column shows the stored "minavg" value, and the Max column shows
                // "maxavg".
                text = ((float)vals[code + graphNum + "minavg"]).ToString(Prec) + Unit;
                center = text.Length;
                gfx.DrawString(text, font, XBrushes.Black, w2 + w1 * (0.5) - center * width / 2.0, rowCenter);

                text = ((float)vals[code + graphNum + "avg"]).ToString(Prec) + Unit;
                center = text.Length;
                gfx.DrawString(text, font, XBrushes.Black, w2 + w1 + w1 * (0.5) - center * width / 2.0, rowCenter);

                text = ((float)vals[code + graphNum + "maxavg"]).ToString(Prec) + Unit;
                center = text.Length;
                gfx.DrawString(text, font, XBrushes.Black, w2 + w1 * 2 + w1 * (0.5) - center * width / 2.0, rowCenter);

                // The time strings are centred on the midpoints of the two double-width columns.
                text = ((DateTime)vals[code + graphNum + "minavgtime"]).ToString(date_format);
                gfx.DrawString(text, font, XBrushes.Black, w2 + w1 * 4 - width * text.Length / 2.0, rowCenter);

                text = ((DateTime)vals[code + graphNum + "maxavgtime"]).ToString(date_format);
                gfx.DrawString(text, font, XBrushes.Black, w2 + w1 * 6 - width * text.Length / 2.0, rowCenter);

            }
        }

}
}
