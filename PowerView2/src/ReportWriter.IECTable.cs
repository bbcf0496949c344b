/*
 * Draws one table of IEC statistics for a single quantity onto a PdfSharp page, reading every
 * figure from the supplied Hashtable. Keys are built from the quantity code, the last character of
 * each row entry and a suffix, such as "min10min" or "avg180cyc". The layout is derived from the
 * measured width of one character: a label area, then Min, Avg and Max columns, then two
 * double-width time columns, all under a coloured header row and an optional caption row. Flicker
 * Pinst, Pst and Plt get one row per channel and return early. Every other quantity gets a
 * three-row block per entry (10-min, 180-cycle, 12-cycle), and harmonic and interharmonic entries
 * are filtered and labelled from the selector state in rf.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Linq;
using Rectangle = PdfSharp.Drawing.XRect;

namespace PowerView2
{
    internal partial class ReportWriter : PowerView2.Framework.ICancellable
    {
        /// <summary>
        /// vals must hold a string[] under code.ToString(), a string under code + "unit", and a
        /// boxed float or DateTime under each key the chosen branch reads. Unboxing a missing key
        /// (null) or a value of another type throws, so each such key must be present with exactly
        /// that type. baseY is the top edge of the table; 0 is replaced by a default.
        /// </summary>
        void DrawIECTable(QuantityUUID code, Hashtable vals, PdfSharp.Drawing.XFont font, PdfSharp.Drawing.XGraphics gfx, int baseY, bool DoNotShowDate = false, string Header = null) 
        {
            // With DoNotShowDate the time columns print only the clock time. The pattern's length
            // also feeds SubWidth below.
            var DateFormat = DoNotShowDate ? "HH:mm:ss" : "yyyy/MM/dd HH:mm:ss";
            // Half the pattern length, in characters, is used to centre the 12-cycle timestamps by
            // pattern size rather than by printed text: 19 / 2 = 9.5 for the full pattern, 8 / 2 =
            // 4 for time only.
            var SubWidth = DateFormat.Length / 2.0;

            // The number of entries sets the number of rows or blocks drawn. An empty array draws
            // only the header.
            var arr = (string[])vals[code.ToString()];
            // Row height is the measured text height, truncated to int, plus 5 points of padding.
            int rowHeight = (int)gfx.MeasureString("Courier", font).Height + 5;

            // All positions assume every character has this width, so text is centred by character
            // count times charwid. Example: charwid 6 gives colwid 60, tablemaxx 84 and a full
            // table width of 84 + 7 * 60 = 504.
            var charwid = gfx.MeasureString("A", font).Width; //width of any letter
            var colwid = (int)(charwid * 10);
            var tablemaxx = (int)(charwid * 14);


            // A baseY of 0 is treated as unset and moved down to 30.
            if (baseY == 0)
            {
                baseY = 30;
            }

            var curY = baseY;
            // Text y for a single row: half a row plus 5 below its top. With rowHeight 17 and curY
            // 30, that is 30 + 8 + 5 = 43.
            var curY2 = curY + (rowHeight / 2) + 5;

            // These hold selector state for the harmonic and interharmonic quantities only. For
            // every other quantity they stay null, and the later reads are guarded by the same
            // quantity tests.
            Controls.IECHarmonicsSelector.State harmState = null;
            Controls.IECInterharmonicsSelector.State interharmState = null;
            int Ch = 0;
            string Prefix = null;
            int[] valArr = null;
            bool[] boolArr = null;

            switch (code.Quantity)
            {
                case QUANTITY.IEC_HARMONICS:
                case QUANTITY.IEC_CURRENT_HARMONICS:
                    // Both harmonic quantities share one object; the voltage one uses VState and
                    // the current one uses IState.
                    var harmonics = rf.IECHarmonics;
                    if (code.Quantity == QUANTITY.IEC_HARMONICS)
                    {
                        harmState = harmonics.VState;
                    }
                    if (code.Quantity == QUANTITY.IEC_CURRENT_HARMONICS)
                    {
                        harmState = harmonics.IState;
                    }
                    // When the mode is All, Ch becomes 5. A Ch of 5 later makes each row print its
                    // own channel number as n + 1 instead of the single selected number.
                    Ch = harmState.Number;
                    if (harmState.Mode == Controls.IECHarmonicsSelector.ChannelMode.All)
                    {
                        Ch = 5;
                    }
                    Prefix = "Gsg";
                    // valArr and boolArr run parallel to Selections but are indexed by the same n
                    // as arr. Selections must therefore have at least as many entries as arr.
                    valArr = harmState.Selections.Select(Selection => Selection.Value.Value).ToArray();
                    boolArr = harmState.Selections.Select(Selection => Selection.Enabled).ToArray();
                    break;
                case QUANTITY.IEC_INTERHARMONICS:
                case QUANTITY.IEC_CURRENT_INTERHARMONICS:
                    var interharmonics = rf.IECInterharmonics;
                    if (code.Quantity == QUANTITY.IEC_INTERHARMONICS)
                    {
                        interharmState = interharmonics.VState;
                    }
                    if (code.Quantity == QUANTITY.IEC_CURRENT_INTERHARMONICS)
                    {
                        interharmState = interharmonics.IState;
                    }
                    Ch = interharmState.Number;
                    if (interharmState.Mode == Controls.IECInterharmonicsSelector.ChannelMode.All)
                    {
                        Ch = 5;
                    }
                    Prefix = "Cisg";
                    valArr = interharmState.Selections.Select(Selection => Selection.Value.Value).ToArray();
                    boolArr = interharmState.Selections.Select(Selection => Selection.Enabled).ToArray();
                    break;
            }

            string title;
            if (code.Quantity == QUANTITY.IEC_MAGNITUDE)
            {
                title = "IEC V MAG";
            }
            else if (code.Quantity == QUANTITY.IEC_CURRENT_MAGNITUDE)
            {
                title = "IEC I MAG";
            }
            else if (code.Quantity == QUANTITY.IEC_HARMONICS)
            {
                title = "IEC V HARM";
            }
            else if (code.Quantity == QUANTITY.IEC_CURRENT_HARMONICS)
            {
                title = "IEC I HARM";
            }
            else if (code.Quantity == QUANTITY.IEC_INTERHARMONICS)
            {
                title = "IEC V INTHARM";
            }
            else if (code.Quantity == QUANTITY.IEC_CURRENT_INTERHARMONICS)
            {
                title = "IEC I INTHARM";
            }
            else if (code.Quantity == QUANTITY.IEC_VUNBALANCE)
            {
                title = "IEC V UNBAL";
            }
            else if (code.Quantity == QUANTITY.IEC_IUNBALANCE)
            {
                title = "IEC I UNBAL";
            }
            else if (code.Quantity == QUANTITY.IEC_FLICKER)
            {
                title = "IEC Flicker";
            }
            else if (code.Quantity == QUANTITY.IEC_FLICKER_PINST)
            {
                title = "IEC FLK Pinst";
            }
            else if (code.Quantity == QUANTITY.IEC_FLICKER_PST)
            {
                title = "IEC FLK Pst";
            }
            else if (code.Quantity == QUANTITY.IEC_FLICKER_PLT)
            {
                title = "IEC FLK Plt";
            }
            else if (code.Quantity == QUANTITY.IEC_RAPIDVCHANGE)
            {
                title = "IEC RVC";
            }
            else if (code.Quantity == QUANTITY.IEC_MAINSSIGNALLING)
            {
                title = "IEC MSV";
            }
            else if (code.Quantity == QUANTITY.POWER_FREQUENCY)
            {
                title = "IEC FREQ";
            }
            else
            {
                // Quantities without a short name show the code's own text as the title.
                title = code.ToString();
            }

            // The optional caption takes a full-width row of its own, and the column header moves
            // down by one row.
            if (Header != null)
            {
                var r = new Rectangle(0, curY, tablemaxx + (colwid * 7), rowHeight);
                gfx.DrawRectangle(PdfSharp.Drawing.XPens.Black, r);
                // The x position centres the caption in the full width: (504 - 10 * 6) / 2 = 222
                // for a 10-character caption with charwid 6. Its y is the curY2 computed from
                // baseY.
                gfx.DrawString(Header, font, PdfSharp.Drawing.XBrushes.Black, (r.Width - (charwid * Header.Length)) / 2, curY2);
                curY = baseY + rowHeight;
            }

            //headers
            var r1 = new Rectangle(tablemaxx, curY, colwid, rowHeight);
            // r1, r2 and r3 are the Min, Avg and Max header cells, each one colwid wide from
            // tablemaxx. Each is filled first and then outlined, so the fill does not paint over
            // the border.
            gfx.DrawRectangle(PdfSharp.Drawing.XBrushes.LightSkyBlue, r1);
            gfx.DrawRectangle(PdfSharp.Drawing.XPens.Black, r1);

            var r2 = new Rectangle(tablemaxx + colwid, curY, colwid, rowHeight);
            gfx.DrawRectangle(PdfSharp.Drawing.XBrushes.LightSeaGreen, r2);
            gfx.DrawRectangle(PdfSharp.Drawing.XPens.Black, r2);

            var r3 = new Rectangle(tablemaxx + (colwid * 2), curY, colwid, rowHeight);
            gfx.DrawRectangle(PdfSharp.Drawing.XBrushes.LightPink, r3);
            gfx.DrawRectangle(PdfSharp.Drawing.XPens.Black, r3);

            // The two time columns are two colwid wide, spanning colwid 3 to 5 and 5 to 7 after
            // tablemaxx. Their centres are therefore tablemaxx + 4 * colwid and tablemaxx + 6 *
            // colwid, the points every time string below is centred on.
            var r4 = new Rectangle(tablemaxx + (colwid * 3), curY, colwid * 2, rowHeight);
            gfx.DrawRectangle(PdfSharp.Drawing.XBrushes.LightSkyBlue, r4);
            gfx.DrawRectangle(PdfSharp.Drawing.XPens.Black, r4);

            var r5 = new Rectangle(tablemaxx + (colwid * 5), curY, colwid * 2, rowHeight);
            gfx.DrawRectangle(PdfSharp.Drawing.XBrushes.LightPink, r5);
            gfx.DrawRectangle(PdfSharp.Drawing.XPens.Black, r5);

            // r6 outlines the whole header row, which also gives the title cell from 0 to
            // tablemaxx its border.
            var r6 = new Rectangle(0, curY, tablemaxx + (7 * colwid), rowHeight);
            gfx.DrawRectangle(PdfSharp.Drawing.XPens.Black, r6);


            // Recomputed because curY may have moved down past the caption row.
            curY2 = curY + (rowHeight / 2) + 5;
            // The title is centred in the label cell; tablemaxx / 2 is integer division. With
            // tablemaxx 84, charwid 6 and the 10-character "IEC V HARM", x = 42 - 30 = 12.
            gfx.DrawString(title, font, PdfSharp.Drawing.XBrushes.Black, tablemaxx / 2 - (charwid * title.Length / 2.0), curY2);
            gfx.DrawString("Min", font, PdfSharp.Drawing.XBrushes.Black, tablemaxx + (colwid / 2) - (charwid * 3 / 2), curY2);
            gfx.DrawString("Avg", font, PdfSharp.Drawing.XBrushes.Black, tablemaxx + colwid + (colwid / 2) - (charwid * 3 / 2), curY2);
            gfx.DrawString("Max", font, PdfSharp.Drawing.XBrushes.Black, tablemaxx + (colwid * 2) + (colwid / 2) - (charwid * 3 / 2), curY2);
            // "Time of Min" is 11 characters, so with the example sizes x = 84 + 240 - 33 = 291.
            gfx.DrawString("Time of Min", font, PdfSharp.Drawing.XBrushes.Black, tablemaxx + (colwid * 4) - (charwid * 11 / 2), curY2);
            gfx.DrawString("Time of Max", font, PdfSharp.Drawing.XBrushes.Black, tablemaxx + (colwid * 6) - (charwid * 11 / 2), curY2);

            var unit = (string)vals[code.ToString() + "unit"];

            // A unit of "X" is printed as no unit at all, and the empty string is also what the
            // precision lookup receives.
            if (unit == "X")
            {
                unit = "";
            }

            // prec is used as the format string for every float value printed below.
            var prec = file.GetPrecisionTable().GetPrec(unit);
            // curY now marks the top of the first data row.
            curY += rowHeight;

            var len = prec.Length;

            // Flicker Pinst, Pst and Plt draw one row per entry, labelled Ch1, Ch2 and so on by
            // position. They read the minavg, avg and maxavg keys.
            if (code.Quantity == QUANTITY.IEC_FLICKER_PINST || code.Quantity == QUANTITY.IEC_FLICKER_PST || code.Quantity == QUANTITY.IEC_FLICKER_PLT)
            {
                for (int n = 0; n < arr.Length; n++)
                {
                    // The row is outlined at its top, and then curY moves to its bottom. Text sits
                    // 0.35 of a row above the bottom: rowHeight 20 and curY 50 give curY 70 and
                    // dblY 63.
                    var r7 = new Rectangle(0, curY, tablemaxx + (colwid * 7), rowHeight);
                    gfx.DrawRectangle(PdfSharp.Drawing.XPens.Black, r7);
                    curY += rowHeight;
                    var dblY = curY - (0.35 * rowHeight);
                    var channel = "Ch" + (n + 1).ToString();
                    gfx.DrawString(channel, font, PdfSharp.Drawing.XBrushes.Black, 5, dblY);

                    // Only the last character of the entry is used in the keys. Entries must
                    // differ in that character to read different values: an entry ending in '2'
                    // reads code + "2minavg".
                    var key = arr[n][arr[n].Length - 1];
                    var number = key.ToString();

                    // A stored value of -999 prints as N/A. The same test on the value decides its
                    // time column, so a time key is read only when its value is not -999.
                    var val = "";
                    //Min
                    if ((float)vals[code.ToString() + number + "minavg"] == -999)
                    {
                        val = "N/A";
                    }
                    else
                    {
                        // Example: 230.5 with a prec of "0.00" and unit "V" prints "230.50V".
                        val = ((float)vals[code.ToString() + number + "minavg"]).ToString(prec) + unit;
                    }

                    var len3 = val.Length;

                    // x is the column centre minus half the text width. A 7-character value with
                    // charwid 6 in the Min column gives 114 - 21 = 93.
                    gfx.DrawString(val, font, PdfSharp.Drawing.XBrushes.Black, tablemaxx + (colwid * 0.5) - (len3 * charwid / 2), dblY);

                    //Avg
                    if ((float)vals[code.ToString() + number + "avg"] == -999)
                    {
                        val = "N/A";
                    }
                    else
                    {
                        val = ((float)vals[code.ToString() + number + "avg"]).ToString(prec) + unit;
                    }

                    var len4 = val.Length;

                    gfx.DrawString(val, font, PdfSharp.Drawing.XBrushes.Black, tablemaxx + colwid + (colwid * 0.5) - (len4 * charwid / 2), dblY);

                    //Max
                    if ((float)vals[code.ToString() + number + "maxavg"] == -999)
                    {
                        val = "N/A";
                    }
                    else
                    {
                        val = ((float)vals[code.ToString() + number + "maxavg"]).ToString(prec) + unit;
                    }

                    var len5 = val.Length;

                    gfx.DrawString(val, font, PdfSharp.Drawing.XBrushes.Black, tablemaxx + (colwid * 2) + (colwid * 0.5) - (len5 * charwid / 2), dblY);

                    //Min Time
                    if ((float)vals[code.ToString() + number + "minavg"] == -999)
                    {
                        val = "N/A";
                    }
                    else
                    {
                        val = ((DateTime)vals[code.ToString() + number + "minavgtime"]).ToString(DateFormat);
                    }

                    // Times are centred on the time column's midpoint using the actual length of
                    // the formatted text.
                    gfx.DrawString(val, font, PdfSharp.Drawing.XBrushes.Black, tablemaxx + (colwid * 4) - charwid * val.Length / 2.0, dblY);

                    //Max Time
                    if ((float)vals[code.ToString() + number + "maxavg"] == -999)
                    {
                        val = "N/A";
                    }
                    else
                    {
                        val = ((DateTime)vals[code.ToString() + number + "maxavgtime"]).ToString(DateFormat);
                    }

                    gfx.DrawString(val, font, PdfSharp.Drawing.XBrushes.Black, tablemaxx + (colwid * 6) - charwid * val.Length / 2.0, dblY);
                }

                // Returning here keeps the flicker rows out of the three-row block layout below.
                return;
            }

            for (int n = 0; n < arr.Length; n++)
            {
                // Non-harmonic quantities draw every entry. Harmonic and interharmonic quantities
                // draw only entries whose matching selection is enabled, and skipped entries leave
                // no gap.
                if ((code.Quantity == QUANTITY.IEC_HARMONICS || code.Quantity == QUANTITY.IEC_CURRENT_HARMONICS || code.Quantity == QUANTITY.IEC_INTERHARMONICS || code.Quantity == QUANTITY.IEC_CURRENT_INTERHARMONICS) == false || true == boolArr[n])
                {
                    var key = arr[n][arr[n].Length - 1];
                    var number = key.ToString();

                    // Each drawn entry takes a three-row block. curY is moved to the block's
                    // bottom first, and every y below is measured upward from it.
                    var r7 = new Rectangle(0, curY, tablemaxx + (colwid * 7), rowHeight * 3);
                    gfx.DrawRectangle(PdfSharp.Drawing.XPens.Black, r7);
                    curY += rowHeight * 3;

                    string Channel;
                    // IEC_FLICKER, THD and magnitude entries are labelled by position. Unbalance
                    // entries use fixed names, harmonic entries use the selected value, and any
                    // other quantity shows the entry text itself.
                    if (code.Quantity == QUANTITY.IEC_MAGNITUDE || code.Quantity == QUANTITY.IEC_CURRENT_MAGNITUDE || code.Quantity == QUANTITY.IEC_FLICKER
                        || code.Quantity == QUANTITY.IEC_FLICKER_PINST || code.Quantity == QUANTITY.IEC_FLICKER_PST || code.Quantity == QUANTITY.IEC_FLICKER_PLT
                        || code.Quantity == QUANTITY.IEC_THDV || code.Quantity == QUANTITY.IEC_THDI)
                    {
                        Channel = "Ch" + (n + 1).ToString();
                    }
                    else if (code.Quantity == QUANTITY.IEC_VUNBALANCE || code.Quantity == QUANTITY.IEC_IUNBALANCE)
                    {
                        // Only the first two unbalance entries get a name; any further entry gets
                        // an empty label.
                        if (n == 0)
                        {
                            Channel = "u2";
                        }
                        else if (n == 1)
                        {
                            Channel = "u0";
                        }
                        else
                        {
                            Channel = "";
                        }
                    }
                    else if (code.Quantity == QUANTITY.IEC_HARMONICS || code.Quantity == QUANTITY.IEC_CURRENT_HARMONICS || code.Quantity == QUANTITY.IEC_INTERHARMONICS || code.Quantity == QUANTITY.IEC_CURRENT_INTERHARMONICS)
                    {
                        // The label is the prefix followed by the selection value at the same
                        // index, for example Prefix + 5.
                        Channel = Prefix + valArr[n];
                    }
                    else
                    {
                        Channel = arr[n];
                    }

                    if (code.Quantity == QUANTITY.IEC_HARMONICS || code.Quantity == QUANTITY.IEC_CURRENT_HARMONICS || code.Quantity == QUANTITY.IEC_INTERHARMONICS || code.Quantity == QUANTITY.IEC_CURRENT_INTERHARMONICS)
                    {
                        var chnum = Ch;
                        if (Ch == 5)
                        {
                            chnum = n + 1;
                        }

                        // Harmonic blocks carry a two-line label. The channel goes at two rows
                        // above the bottom and the selection label at one row above. For a block
                        // from 50 to 110 with rowHeight 20, these are y 70 and y 90.
                        gfx.DrawString("Ch" + chnum, font, PdfSharp.Drawing.XBrushes.Black, 5, curY - (rowHeight + (rowHeight * 1.00)));
                        gfx.DrawString(Channel, font, PdfSharp.Drawing.XBrushes.Black, 5, curY - (rowHeight + (rowHeight * 0.00)));
                    }
                    else
                    {
                        // Other blocks get one label, placed 1.5 rows above the bottom, the
                        // block's middle: y 80 in the same example.
                        gfx.DrawString(Channel, font, PdfSharp.Drawing.XBrushes.Black, 5, curY - (rowHeight + (rowHeight * 0.5)));
                    }

                    // The 10-min line sits in the middle of the block's first row: 110 - 50 = 60
                    // in the example.
                    var dblY = curY - ((rowHeight * 2) + (rowHeight * 0.5));

                    // Period names start at x 35, inside the label area, to the right of the
                    // channel label at x 5.
                    gfx.DrawString("10-min", font, PdfSharp.Drawing.XBrushes.Black, 35, dblY);

                    //Min
                    var val = "";
                    // The 10-min values use the min10min, avg10min and max10min keys and their
                    // "time" forms, with the same -999 handling as above.
                    if ((float)vals[code.ToString() + number + "min10min"] == -999)
                    {
                        val = "N/A";
                    }
                    else
                    {
                        val = ((float)vals[code.ToString() + number + "min10min"]).ToString(prec) + unit;
                    }

                    var len3 = val.Length;

                    gfx.DrawString(val, font, PdfSharp.Drawing.XBrushes.Black, tablemaxx + (colwid * 0.5) - (len3 * charwid / 2), dblY);

                    //Avg
                    if ((float)vals[code.ToString() + number + "avg10min"] == -999)
                    {
                        val = "N/A";
                    }
                    else
                    {
                        val = ((float)vals[code.ToString() + number + "avg10min"]).ToString(prec) + unit;
                    }

                    var len4 = val.Length;

                    gfx.DrawString(val, font, PdfSharp.Drawing.XBrushes.Black, tablemaxx + colwid + (colwid * 0.5) - (len4 * charwid / 2), dblY);

                    //Max
                    if ((float)vals[code.ToString() + number + "max10min"] == -999)
                    {
                        val = "N/A";
                    }
                    else
                    {
                        val = ((float)vals[code.ToString() + number + "max10min"]).ToString(prec) + unit;
                    }

                    var len5 = val.Length;

                    gfx.DrawString(val, font, PdfSharp.Drawing.XBrushes.Black, tablemaxx + (colwid * 2) + (colwid * 0.5) - (len5 * charwid / 2), dblY);

                    //Min Time
                    if ((float)vals[code.ToString() + number + "min10min"] == -999)
                    {
                        val = "N/A";
                    }
                    else
                    {
                        val = ((DateTime)vals[code.ToString() + number + "min10mintime"]).ToString(DateFormat);
                    }

                    gfx.DrawString(val, font, PdfSharp.Drawing.XBrushes.Black, tablemaxx + (colwid * 4) - charwid * val.Length / 2.0, dblY);

                    //Max Time
                    if ((float)vals[code.ToString() + number + "max10min"] == -999)
                    {
                        val = "N/A";
                    }
                    else
                    {
                        val = ((DateTime)vals[code.ToString() + number + "max10mintime"]).ToString(DateFormat);
                    }

                    gfx.DrawString(val, font, PdfSharp.Drawing.XBrushes.Black, tablemaxx + (colwid * 6) - charwid * val.Length / 2.0, dblY);


                    // The 180-cycle line sits in the middle of the second row: 110 - 30 = 80 in
                    // the example.
                    dblY = curY - (rowHeight + 0.5 * rowHeight);

                    // The 180-cycle values use the min180cyc, avg180cyc and max180cyc keys and
                    // their time keys.
                    gfx.DrawString("180-cycle", font, PdfSharp.Drawing.XBrushes.Black, 35, dblY);

                    //Min
                    if ((float)vals[code.ToString() + number + "min180cyc"] == -999)
                    {
                        val = "N/A";
                    }
                    else
                    {
                        val = ((float)vals[code.ToString() + number + "min180cyc"]).ToString(prec) + unit;
                    }

                    var len6 = val.Length;

                    gfx.DrawString(val, font, PdfSharp.Drawing.XBrushes.Black, tablemaxx + (colwid * 0.5) - (len6 * charwid / 2), dblY);

                    //Avg
                    if ((float)vals[code.ToString() + number + "avg180cyc"] == -999)
                    {
                        val = "N/A";
                    }
                    else
                    {
                        val = ((float)vals[code.ToString() + number + "avg180cyc"]).ToString(prec) + unit;
                    }

                    var len7 = val.Length;

                    gfx.DrawString(val, font, PdfSharp.Drawing.XBrushes.Black, tablemaxx + colwid + (colwid * 0.5) - (len7 * charwid / 2), dblY);

                    //Max
                    if ((float)vals[code.ToString() + number + "max180cyc"] == -999)
                    {
                        val = "N/A";
                    }
                    else
                    {
                        val = ((float)vals[code.ToString() + number + "max180cyc"]).ToString(prec) + unit;
                    }

                    var len8 = val.Length;

                    gfx.DrawString(val, font, PdfSharp.Drawing.XBrushes.Black, tablemaxx + (colwid * 2) + (colwid * 0.5) - (len8 * charwid / 2), dblY);

                    //Min Time
                    if ((float)vals[code.ToString() + number + "min180cyc"] == -999)
                    {
                        val = "N/A";
                    }
                    else
                    {
                        val = ((DateTime)vals[code.ToString() + number + "min180cyctime"]).ToString(DateFormat);
                    }

                    gfx.DrawString(val, font, PdfSharp.Drawing.XBrushes.Black, tablemaxx + (colwid * 4) - charwid * val.Length / 2.0, dblY);

                    //Max Time
                    if ((float)vals[code.ToString() + number + "max180cyc"] == -999)
                    {
                        val = "N/A";
                    }
                    else
                    {
                        val = ((DateTime)vals[code.ToString() + number + "max180cyctime"]).ToString(DateFormat);
                    }

                    gfx.DrawString(val, font, PdfSharp.Drawing.XBrushes.Black, tablemaxx + (colwid * 6) - charwid * val.Length / 2.0, dblY);

                    // The 12-cycle line sits in the middle of the third row: 110 - 10 = 100 in the
                    // example.
                    dblY = curY - (0.5 * rowHeight);
                    // Unlike the lines above, the 12-cycle values and both 12-cycle times are read
                    // with no -999 test. These keys must always be present, and a stored -999
                    // prints as a number. The times are centred with SubWidth, half the pattern
                    // length, instead of the formatted text's length.
                    gfx.DrawString("12-cycle", font, PdfSharp.Drawing.XBrushes.Black, 35, dblY);

                    //Min
                    val = ((float)vals[code.ToString() + number + "min12cyc"]).ToString(prec) + unit;
                    var len9 = val.Length;

                    gfx.DrawString(val, font, PdfSharp.Drawing.XBrushes.Black, tablemaxx + (colwid * 0.5) - (len9 * charwid / 2), dblY);
                    //Avg
                    val = ((float)vals[code.ToString() + number + "avg12cyc"]).ToString(prec) + unit;
                    var len10 = val.Length;

                    gfx.DrawString(val, font, PdfSharp.Drawing.XBrushes.Black, tablemaxx + colwid + (colwid * 0.5) - (len10 * charwid / 2), dblY);
                    //Max
                    val = ((float)vals[code.ToString() + number + "max12cyc"]).ToString(prec) + unit;
                    var len11 = val.Length;

                    // This is the last value drawn for the entry; the loop then moves to the next
                    // entry, or ends with curY at the bottom of the last block drawn.
                    gfx.DrawString(val, font, PdfSharp.Drawing.XBrushes.Black, tablemaxx + (colwid * 2) + (colwid * 0.5) - (len11 * charwid / 2), dblY);
                    //Min Time

                    gfx.DrawString(((DateTime)vals[code.ToString() + number + "min12cyctime"]).ToString(DateFormat), font, PdfSharp.Drawing.XBrushes.Black, tablemaxx + (colwid * 4) - charwid * SubWidth, dblY);

                    //Max Time
                    gfx.DrawString(((DateTime)vals[code.ToString() + number + "max12cyctime"]).ToString(DateFormat), font, PdfSharp.Drawing.XBrushes.Black, tablemaxx + (colwid * 6) - charwid * SubWidth, dblY);
                }
            }
        }
    }
}
