/*
 * Draws one quantity's statistics table onto a PDF page with PdfSharp, and lets a caller request
 * cancellation of report writing. DrawTable looks up the channel names stored under the quantity's
 * code in a Hashtable and keeps only the channels enabled in reportChannels. It draws a header
 * row, then one row per kept channel, reading each cell from the same Hashtable under keys built
 * from the code, a channel key and a suffix such as "avg" or "maxinsttime". Mains-signalling, watt
 * and power-frequency quantities get extra blocks above or below the main rows. Cancel only sets
 * m_CancellationPending, a flag shared with the rest of this partial class.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using PdfSharp;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using PowerView2.Files;
using PowerView2.Files.IEC;
using PowerView2.Interfaces;
using Color = System.Drawing.Color;
using Rectangle = PdfSharp.Drawing.XRect;

namespace PowerView2
{
    internal partial class ReportWriter : Framework.ICancellable
    {
		/// <summary>
		/// Draws the table starting at baseY, or at 30 when baseY is 0, and moves down one box
		/// height per drawn line. vals must hold every key this method casts; a missing or wrongly
		/// typed entry throws. Text is centred by treating every character as charWidth wide, which
		/// only lines up with a monospaced font. DoNotShowDate drops the date part of every
		/// timestamp.
		/// </summary>
		private void DrawTable(QuantityUUID code, Hashtable vals, XFont font, XGraphics gfx, int baseY, bool DoNotShowDate = false, string Header = null)
        {
            // halfLen is half the length of the format pattern, which matches the length of the
            // formatted time because every field in both patterns has a fixed width. For example,
            // "yyyy/MM/dd HH:mm:ss" gives 9.5 characters.
            string formatString = DoNotShowDate ? "HH:mm:ss" : "yyyy/MM/dd HH:mm:ss";
            double halfLen = formatString.Length / 2.0;
            bool iscurrent = code.Quantity == QUANTITY.LL_VOLTAGE;
            var table = (string[])vals[code.ToString()];

			var lstSelectedChannels = new List<string>();
			for (int i = 0; i < table.Length; i++)
			{
				// A last character from '1' to '5' selects reportChannels[digit - 1], so "V3" is
				// tested against reportChannels[2]. Any other name, and every name when iscurrent
				// is true, is tested by its position in the table.
				var c = table[i][table[i].Length - 1];
				if (!iscurrent && (c >= '1' && c <= '5'))
				{
					if (reportChannels[Convert.ToInt16(table[i][table[i].Length - 1].ToString()) - 1])
					{
						lstSelectedChannels.Add(table[i]);
					}
				}
				else if(reportChannels[i])
				{
					lstSelectedChannels.Add(table[i]);
				}
			}

			// A "Total" entry survives only when the selected count equals the full table length,
			// so all channels including Total are selected. It is added when every other channel
			// was selected and reportChannels[3] is false.
			if (table.Contains("Total"))
			{
				if (lstSelectedChannels.Count == table.Length - 1 && !reportChannels[3])
				{
					lstSelectedChannels.Add("Total");
				}
				else if (lstSelectedChannels.Contains("Total") && lstSelectedChannels.Count < table.Length)
				{
					lstSelectedChannels.Remove("Total");
				}
			}
			// From here on, table holds only the selected names, so each later table.Length counts
			// selected rows.
			table = lstSelectedChannels.ToArray();

			// Box height is the font's line height plus 5 points, truncated to an int. Every row
			// and header uses this height.
			int boxHeight = (int)gfx.MeasureString("Courier", font).Height + 5;
            double charWidth = gfx.MeasureString("A", font).Width;
            // Min/Max rows need both the per-quantity "minmax?" flag and the first entry of
            // rf.GetMinAvgMax().
            bool showStats = (bool)vals[code + "minmax?"] && rf.GetMinAvgMax()[0];
            // The first column is 14 characters wide and each value column is 10. The main table
            // is nQuant + 7 * boxWidth wide: Min, Avg and Max take one box each, and each time
            // column takes two.
            int boxWidth = (int)(charWidth * 10);
			int nQuant = (int)(charWidth * 14);
			if (baseY == 0)
				baseY = 30;
			int y = baseY;
            // ty is the text baseline for a row at y, placed about half a box down plus 5 points.
            int ty = y + boxHeight / 2 + 5;

            if(Header != null)
            {
                Rectangle r = new Rectangle(0, y, nQuant + boxWidth * 7, boxHeight);
                gfx.DrawRectangle(XPens.Black, r);
                gfx.DrawString(Header, font, XBrushes.Black, (r.Width - charWidth * Header.Length) / 2.0, ty);
                y = baseY + boxHeight;
			}

			if (code.Quantity == QUANTITY.IEC_MAINSSIGNALLING)
            {
                // Draws a three-column settings block of Frequency, Threshold and Recording
                // Length. It reads indexes 12, 11 and 13 of the flag settings into those columns,
                // in that order.
                float[] values = Framework.AppContext.File.IECStorage.Get_IEC_FlagSettings();

                ty = y + boxHeight / 2 + 5;

				var r = new Rectangle(0, y, boxWidth, boxHeight);
                gfx.DrawRectangle(XBrushes.LightCyan, r);
                gfx.DrawRectangle(XPens.Black, r);
                gfx.DrawString("Frequency", font, XBrushes.Black, boxWidth / 2 - charWidth * 9 / 2.0, ty);

                r = new Rectangle(boxWidth, y, boxWidth, boxHeight);
                gfx.DrawRectangle(XBrushes.LightSalmon, r);
                gfx.DrawRectangle(XPens.Black, r);
                gfx.DrawString("Threshold", font, XBrushes.Black, boxWidth + boxWidth / 2 - charWidth * 9 / 2.0, ty);

                r = new Rectangle(boxWidth * 2, y, boxWidth * 2, boxHeight);
                gfx.DrawRectangle(XBrushes.LightGreen, r);
                gfx.DrawRectangle(XPens.Black, r);
                gfx.DrawString("Recording Length", font, XBrushes.Black, boxWidth * 3 - charWidth * 16 / 2.0, ty);

                y += boxHeight;
                ty += boxHeight;

                r = new Rectangle(0, y, boxWidth * 4, boxHeight);
                gfx.DrawRectangle(XPens.Black, r);

                string txt = values[12].ToString("0.00") + "Hz";
                gfx.DrawString(txt, font, XBrushes.Black, boxWidth / 2 - charWidth * (txt).Length / 2.0, ty);
                var head = Framework.AppContext.File.HeadersInfoBase;
                int[] Factors = Framework.AppContext.File.GetFactors();
                var unit = (string)vals[code + "unit"];
                txt = values[11].ToString("0.00") + unit;
                gfx.DrawString(txt, font, XBrushes.Black, boxWidth + boxWidth / 2 - charWidth * (txt).Length / 2.0, ty);

                txt = values[13].ToString("0.0") + "s";
                gfx.DrawString(txt, font, XBrushes.Black, boxWidth * 3 - charWidth * (txt).Length / 2.0, ty);

				// Moves down two boxes: one for the value row just drawn and one left empty before
				// the main header.
				y += boxHeight * 2;
            }

			// The header row has coloured boxes for Min, Avg, Max, Time of Min and Time of Max. An
			// outline around the full width closes the name column on the left.
			XRect rect = new Rectangle(nQuant, y, boxWidth, boxHeight);
            gfx.DrawRectangle(XBrushes.LightSkyBlue, rect);
            gfx.DrawRectangle(XPens.Black, rect);

            rect = new Rectangle(nQuant + boxWidth, y, boxWidth, boxHeight);
            gfx.DrawRectangle(XBrushes.LightSeaGreen, rect);
            gfx.DrawRectangle(XPens.Black, rect);

            rect = new Rectangle(nQuant + boxWidth * 2, y, boxWidth, boxHeight);
            gfx.DrawRectangle(XBrushes.LightPink, rect);
            gfx.DrawRectangle(XPens.Black, rect);

            rect = new Rectangle(nQuant + boxWidth * 3, y, boxWidth * 2, boxHeight);
            gfx.DrawRectangle(XBrushes.LightSkyBlue, rect);
            gfx.DrawRectangle(XPens.Black, rect);

            rect = new Rectangle(nQuant + boxWidth * 5, y, boxWidth * 2, boxHeight);
            gfx.DrawRectangle(XBrushes.LightPink, rect);
            gfx.DrawRectangle(XPens.Black, rect);

            rect = new Rectangle(0, y, nQuant + 7 * boxWidth, boxHeight);
            gfx.DrawRectangle(XPens.Black, rect);

			ty = y + boxHeight / 2 + 5;

            gfx.DrawString(code.ToString(), font, XBrushes.Black, nQuant / 2 - charWidth * code.ToString().Length / 2.0, ty);
            gfx.DrawString("Min", font, XBrushes.Black, nQuant + boxWidth / 2 - charWidth * 3 / 2.0, ty);
            gfx.DrawString("Avg", font, XBrushes.Black, nQuant + boxWidth + boxWidth / 2 - charWidth * 3 / 2.0, ty);
            gfx.DrawString("Max", font, XBrushes.Black, nQuant + boxWidth * 2 + boxWidth / 2 - charWidth * 3 / 2.0, ty);
            gfx.DrawString("Time of Min", font, XBrushes.Black, nQuant + boxWidth * 4 - charWidth * 11 / 2.0, ty);
            gfx.DrawString("Time of Max", font, XBrushes.Black, nQuant + boxWidth * 6 - charWidth * 11 / 2.0, ty);

			var unt = (string)vals[code + "unit"];
            // A unit of "X" is shown as no unit at all.
            if (unt == "X")
                unt = "";
            string precisionString;
            switch (code.Quantity)
            {
                case QUANTITY.FREQUENCY:
                case QUANTITY.POWER_FREQUENCY:
                    // Frequencies always show three decimals. Other quantities take their format
                    // from the precision table entry for the unit.
                    precisionString = "0." + new string('0', 3);
                    break;
                default:
                    precisionString = file.GetPrecisionTable().GetPrec(unt);
                    break;
            }


			y += boxHeight;
            // back is the format length minus one; "0.000" gives 4. Later x positions subtract
            // (len + (len - back)) * charWidth / 2 from 0.65 of the column. For example,
            // "230.123V" (len 8) shifts left by 6 characters.
            int back = (precisionString).Length - 1;
            for (int i = 0; i < table.Length; i++)
            {
                // cur is the channel key used in every Hashtable lookup below. By default it is
                // the last character of the channel name.
                string cur = table[i][table[i].Length - 1].ToString().ToString();
                // A name ending in 'l' (such as "Total") is keyed by the number of selected rows.
                // For example, three phases plus Total give "4".
                if (cur == "l")
                    cur = table.Length.ToString();
                else if (code.SecondQualifier == SECOND_QUALIFIER.CH4 || code.Quantity == QUANTITY.PF_CH4 || code.Quantity == QUANTITY.WATTS_CH4 || code.Quantity == QUANTITY.VAR_CH4 || code.Quantity == QUANTITY.VA_CH4 || code.Quantity == QUANTITY.POWER_FREQUENCY)
                    cur = "1";
                else if (iscurrent)
                    cur = table[i][table[i].Length - 2].ToString().ToString();
                else if (code.Quantity == QUANTITY.IEC_RAPIDVCHANGE && !cur.All(j => Char.IsDigit(j)))
                    continue;


                // With statistics on, each channel takes a double-height row. The top half shows
                // instantaneous min and max with their times and "--" under Avg. The bottom half
                // shows the averages. The name is drawn at the centre of the two halves.
                if (showStats)
                {
                    var r = new Rectangle(0, y, nQuant + boxWidth * 7, boxHeight * 2);
                    gfx.DrawRectangle(XPens.Black, r);
                    y += boxHeight * 2;
                    gfx.DrawString(table[i], font, XBrushes.Black, 5, y - boxHeight + 2.5);
                    double cy = (y - boxHeight * 1.5 + 2.5);
                    gfx.DrawString("Min/Max", font, XBrushes.Black, 35, cy);

					// Instantaneous values are read from keys such as code + "2" + "mininst"; the
					// same form is used for "maxinst" and the two "...insttime" keys.
					string txt = ((float)vals[code + cur + "mininst"]).ToString(precisionString) + unt;
					int abc = txt.Length;
                    gfx.DrawString(txt,
                        font, XBrushes.Black, nQuant + boxWidth * 0.65 - (abc + (abc - back)) * charWidth / 2.0,
                        cy);

					gfx.DrawString("--", font, XBrushes.Black,
                        nQuant + boxWidth + boxWidth / 2 - charWidth * 3 / 2.0, cy);

					txt = ((float)vals[code + cur + "maxinst"]).ToString(precisionString) + unt;
					abc = txt.Length;
                    gfx.DrawString(txt,
                        font, XBrushes.Black, nQuant + boxWidth * 2 + boxWidth * 0.65 - (abc + (abc - back)) * charWidth / 2.0,
                        cy);

					txt = ((DateTime)vals[code + cur + "mininsttime"]).ToString(formatString);
                    gfx.DrawString(txt,
                        font, XBrushes.Black, nQuant + boxWidth * 4 - charWidth * halfLen, cy);
					txt = ((DateTime)vals[code + cur + "maxinsttime"]).ToString(formatString);
                    gfx.DrawString(txt,
                        font, XBrushes.Black, nQuant + boxWidth * 6 - charWidth * halfLen, cy);
                }
                else
                {
                    var r = new Rectangle(0, y, nQuant + boxWidth * 7, boxHeight);
                    gfx.DrawRectangle(XPens.Black, r);
                    y += boxHeight;
                    gfx.DrawString(table[i], font, XBrushes.Black, 5, y - boxHeight * 0.5 + 2.5);
                }
                // yy is the baseline of the averages line. That is the bottom half of a double
                // row, or the only line of a single row.
                double yy = y - boxHeight * 0.5 + 2.5;
                if (showStats)
                {
                    gfx.DrawString("Avg", font, XBrushes.Black, 45, yy);
                }
                string txtVal;
                // Power factor is shown as 1 - |v|, followed by " Ld" when v is negative and " Lg"
                // otherwise. For example, v = -0.05 prints 0.95 (in the unit's precision) followed
                // by " Ld".
                if (code.Quantity == QUANTITY.POWER_FACTOR || code.Quantity == QUANTITY.PF_CH4)
                {
                    float v = (float)vals[code + cur + "minavg"];
					string poschar = " Lg";
					if (v < 0)
						poschar = " Ld";
					txtVal = (1 - Math.Abs(v)).ToString(precisionString) + poschar;
				}
                else if ((code.Quantity == QUANTITY.POWER_FREQUENCY || code.Quantity == QUANTITY.IEC_MAINSSIGNALLING) && (float)vals[code + cur + "minavg"] == -999)
                    txtVal = "N/A";
                else
                    txtVal = ((float)vals[code + cur + "minavg"]).ToString(precisionString) + unt;
                int off = txtVal.Length;
                gfx.DrawString(txtVal, font, XBrushes.Black, nQuant + boxWidth * 0.5 - off * charWidth / 2, yy);

                if (code.Quantity == QUANTITY.POWER_FACTOR || code.Quantity == QUANTITY.PF_CH4)
                {
					float v = (float)vals[code + cur + "avg"];
					string poschar = " Lg";
					if (v < 0)
						poschar = " Ld";
					txtVal = (1 - Math.Abs(v)).ToString(precisionString) + poschar;
				}
				else if ((code.Quantity == QUANTITY.POWER_FREQUENCY || code.Quantity == QUANTITY.IEC_MAINSSIGNALLING) && (float)vals[code + cur + "avg"] == -999)
                    txtVal = "N/A";
                else
                    txtVal = ((float)vals[code + cur + "avg"]).ToString(precisionString) + unt;
                off = txtVal.Length;
                gfx.DrawString(txtVal, font, XBrushes.Black, nQuant + boxWidth + boxWidth * 0.5 - off * charWidth / 2, yy);

                if (code.Quantity == QUANTITY.POWER_FACTOR || code.Quantity == QUANTITY.PF_CH4)
                {
					float v = (float)vals[code + cur + "maxavg"];
					string poschar = " Lg";
					if (v < 0)
						poschar = " Ld";
					txtVal = (1 - Math.Abs(v)).ToString(precisionString) + poschar;
				}
                else if ((code.Quantity == QUANTITY.POWER_FREQUENCY || code.Quantity == QUANTITY.IEC_MAINSSIGNALLING) && (float)vals[code + cur + "maxavg"] == -999)
                    txtVal = "N/A";
                else
                    txtVal = ((float)vals[code + cur + "maxavg"]).ToString(precisionString) + unt;
                off = txtVal.Length;
                gfx.DrawString(txtVal, font, XBrushes.Black, nQuant + boxWidth * 2 + boxWidth * 0.5 - off * charWidth / 2, yy);

                // The time columns reuse the -999 test on the matching minavg or maxavg value.
                // Their timestamps are not read when that value is absent.
                if ((code.Quantity == QUANTITY.POWER_FREQUENCY || code.Quantity == QUANTITY.IEC_MAINSSIGNALLING) && (float)vals[code + cur + "minavg"] == -999)
                    txtVal = "N/A";
                else
                    txtVal = ((DateTime)vals[code + cur + "minavgtime"]).ToString(formatString);
                gfx.DrawString(txtVal, font, XBrushes.Black, nQuant + boxWidth * 4 - charWidth * (txtVal).Length / 2,
                    yy);
                if ((code.Quantity == QUANTITY.POWER_FREQUENCY || code.Quantity == QUANTITY.IEC_MAINSSIGNALLING) && (float)vals[code + cur + "maxavg"] == -999)
                    txtVal = "N/A";
                else
                    txtVal = ((DateTime)vals[code + cur + "maxavgtime"]).ToString(formatString);
                gfx.DrawString(txtVal, font, XBrushes.Black, nQuant + boxWidth * 6 - charWidth * (txtVal).Length / 2,
                    yy);
            }

            // Watt quantities with the POWER qualifier end with an energy block and return.
            // Nothing further is drawn for them.
            if (code.Quantity == QUANTITY.WATTS || code.Quantity == QUANTITY.WATTS_CH4)
            {
                if (code.Qualifier == QUALIFIER.POWER)
                {
					y += boxHeight;
					// The energy block has three 15-character columns. It keeps the earlier
					// precisionString and back but prints "kWh" as the unit.
					boxWidth = (int)(charWidth * 15);
					rect = new Rectangle(nQuant, y, boxWidth, boxHeight);
                    gfx.DrawRectangle(XBrushes.LightSkyBlue, rect);
                    gfx.DrawRectangle(XPens.Black, rect);

                    rect = new Rectangle(nQuant + boxWidth, y, boxWidth, boxHeight);
                    gfx.DrawRectangle(XBrushes.LightSeaGreen, rect);
                    gfx.DrawRectangle(XPens.Black, rect);

                    rect = new Rectangle(nQuant + boxWidth * 2, y, boxWidth, boxHeight);
                    gfx.DrawRectangle(XBrushes.LightPink, rect);
                    gfx.DrawRectangle(XPens.Black, rect);

                    rect = new Rectangle(0, y, nQuant + 3 * boxWidth, boxHeight);
                    gfx.DrawRectangle(XPens.Black, rect);

					ty = y + boxHeight / 2 + 5;

					if (code.Quantity == QUANTITY.WATTS)
                        gfx.DrawString("Watthours", font, XBrushes.Black, nQuant / 2 - charWidth * 9 / 2.0, ty);
                    else
						gfx.DrawString("Ch4 Watthours", font, XBrushes.Black, nQuant / 2 - charWidth * 13 / 2.0, ty);

					gfx.DrawString("Import", font, XBrushes.Black, nQuant + boxWidth / 2 - charWidth * 6 / 2.0, ty);
                    gfx.DrawString("Export", font, XBrushes.Black, nQuant + boxWidth + boxWidth / 2 - charWidth * 6 / 2.0, ty);
                    gfx.DrawString("Net", font, XBrushes.Black, nQuant + boxWidth * 2 + boxWidth / 2 - charWidth * 3 / 2.0, ty);

                    unt = "kWh";
                    y += boxHeight;
                    for (int i = 0; i < table.Length; i++)
                    {
                        // Energy keys have no code prefix. A name ending in 'l' uses "T", every
                        // Ch4 watt row uses "4", and any other row uses the name's last character.
                        string cur = table[i][table[i].Length - 1].ToString().ToString();
                        if (cur == "l")
                            cur = "T";
                        else if (code.Quantity == QUANTITY.WATTS_CH4)
                            cur = "4";

						var r = new Rectangle(0, y, nQuant + boxWidth * 3, boxHeight);
						gfx.DrawRectangle(XPens.Black, r);

						y += boxHeight;
						gfx.DrawString(table[i], font, XBrushes.Black, 5, y - boxHeight * 0.5 + 2.5);

						double yy = y - boxHeight * 0.5 + 2.5;

                        string txtVal = ((float)vals[("import" + cur)]).ToString(precisionString) + unt;
                        int off2 = txtVal.Length;
                        gfx.DrawString(txtVal, font, XBrushes.Black,
                            nQuant + boxWidth * 0.65 - (off2 + (off2 - back)) * charWidth / 2, yy);

                        txtVal = ((float)vals[("export" + cur)]).ToString(precisionString) + unt;
                        off2 = txtVal.Length;
                        gfx.DrawString(txtVal, font, XBrushes.Black,
                            nQuant + boxWidth + boxWidth * 0.65 - (off2 + (off2 - back)) * charWidth / 2, yy);

                        // Net is the sum of the stored import and export values.
                        txtVal = ((float)vals[("import" + cur)] + (float)vals[("export" + cur)]).ToString(precisionString) + unt;
                        off2 = txtVal.Length;
                        gfx.DrawString(txtVal, font, XBrushes.Black,
                            nQuant + boxWidth * 2 + boxWidth * 0.65 - (off2 + (off2 - back)) * charWidth / 2, yy);
                    }
                    return;
                }
            }

            // Power frequency appends the count of 10-second values and the standard deviation,
            // both read under channel key "1". It shows only table[0], or only the headers if no
            // channel was selected.
            if (code.Quantity == QUANTITY.POWER_FREQUENCY)
            {
                y += boxHeight;
                // Two 15-character columns follow. The header row is drawn even when no channel is
                // selected.
                boxWidth = (int)(charWidth * 15);
                rect = new Rectangle(nQuant, y, boxWidth, boxHeight);
                gfx.DrawRectangle(XBrushes.LightBlue, rect);
                gfx.DrawRectangle(XPens.Black, rect);

                rect = new Rectangle(nQuant + boxWidth, y, boxWidth, boxHeight);
                gfx.DrawRectangle(XBrushes.LimeGreen, rect);
                gfx.DrawRectangle(XPens.Black, rect);
				ty = y + boxHeight / 2 + 5;
                gfx.DrawString("Num 10 Sec", font, XBrushes.Black, nQuant + boxWidth / 2 - charWidth * 10 / 2.0, ty);
                gfx.DrawString("St Dev", font, XBrushes.Black, nQuant + boxWidth + boxWidth / 2 - charWidth * 6 / 2.0, ty);

                y += boxHeight;

                if (table.Length == 0)
                    return;
                rect = new Rectangle(0, y, nQuant + boxWidth * 2, boxHeight);
                gfx.DrawRectangle(XPens.Black, rect);

                y += boxHeight;
                gfx.DrawString(table[0], font, XBrushes.Black, 5, y - boxHeight * 0.5 + 2.5);

                double yy = y - boxHeight * 0.5 + 2.5;

                // The 10-second count is stored as an int, unlike the float statistics. It is
                // printed without the precision format or a unit.
                string txtVal = ((int)vals[code + "1num10sec"]).ToString();
                int off2 = txtVal.Length;
                gfx.DrawString(txtVal, font, XBrushes.Black,
                    nQuant + boxWidth * 0.65 - (off2 + (off2 - back)) * charWidth / 2, yy);

                txtVal = ((float)vals[code + "1stdev"]).ToString(precisionString) + unt;
                off2 = txtVal.Length;
                gfx.DrawString(txtVal, font, XBrushes.Black,
                    nQuant + boxWidth + boxWidth * 0.65 - (off2 + (off2 - back)) * charWidth / 2, yy);

                y += boxHeight;
            }
        }
        /// <summary>
        /// Only raises the flag; DrawTable never checks it, so a table already being drawn is
        /// finished.
        /// </summary>
        public void Cancel() { m_CancellationPending = true; }
    }
}
