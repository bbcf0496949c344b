/*
 * Lays out the body pages of a PDF report with PdfSharp, in two variants. AddPDFBody writes one
 * block per selected quantity code: a table, then that code's chart bitmaps. AddEventPDFBody
 * writes a boxed table of spike, inrush or sag/swell events, then their waveform bitmaps. Both use
 * a fixed-width Courier New font, so every column position is a multiple of the measured width of
 * one character. Both take a new page whenever the next row or image would pass the page height,
 * creating a fresh XGraphics for it. Both consume the shared bmps list strictly in order, and each
 * clears bmps when it finishes, so the caller must fill it before every call.
 */
using System;
using System.IO;
using System.Linq;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;
using PowerView2.Framework;
using AppContext = PowerView2.Framework.AppContext;
using PowerView2.EventRecords;
using PQProFramework.Data.Info.TSQ;
using System.Drawing;

namespace PowerView2
{
    internal partial class ReportWriter : ICancellable
    {

        /// <summary>
        /// Adds one or more pages to doc and returns the same document. Each code's block is drawn
        /// at the current origin (y argument 0), and the origin is then moved down with
        /// TranslateTransform; y only mirrors the total shift so page breaks can be detected. The
        /// vals hashtable must hold a string[] under each code's ToString() key, and for codes that
        /// reach the generic branch a bool under key + "minmax?". When drawTable is false, only the
        /// chart images are laid out, packed tightly.
        /// </summary>
        private PdfDocument AddPDFBody(PdfDocument doc, List<QuantityUUID> codes, Hashtable vals, bool drawTable)
        {
            file.GetFileType();
            double y = 0;

            var opt = new XPdfFontOptions(PdfFontEncoding.Unicode, PdfFontEmbedding.Default);
            var font = new XFont("Courier New", 10, XFontStyleEx.Regular, opt);

            PdfPage page = doc.AddPage();
            XGraphics gfx = XGraphics.FromPdfPage(page);
            // dY is the row pitch: the measured text height plus 5 points, truncated to an int.
            // Every vertical step below is a multiple of it.
            int dY = (int)gfx.MeasureString("Courier", font).Height + 5;
            double charWidth = gfx.MeasureString("A", font).Width;
            // The table block is 14 + 7 × 10 = 84 character widths wide. The horizontal shift
            // below centres that width on the page.
            int tableStart = (int)(charWidth * 10);
            int tableIndent = (int)(charWidth * 14);
            
            int tablePos = 30 + dY;
            // A new XGraphics starts untransformed, so this same centring shift is repeated after
            // every AddPage below.
            gfx.TranslateTransform((page.Width / 2) - ((tableIndent + tableStart * 7) / 2), 0);

            int last = 0;
            int size = 0;
            // size counts IEC flag rows: the lengths of the two combined flag arrays, each divided
            // by 8. For example, arrays of length 160 and 80 give 20 + 10 = 30 rows. size2 counts
            // rapid voltage change flags.
            if (AppContext.File.IECStorage.GetY_Flag_Data_Combined(0f) != null)
                size += AppContext.File.IECStorage.GetY_Flag_Data_Combined(0f).Length / 8;
            if (AppContext.File.IECStorage.GetY_Flag_Data_Combined(1f) != null)
                size += AppContext.File.IECStorage.GetY_Flag_Data_Combined(1f).Length / 8;
            int size2 = 0;
            if (AppContext.File.IECStorage.GetRVCFlags() != null)
                size2 += AppContext.File.IECStorage.GetRVCFlags().Length;

            int ind = size;

            // low and low2 are the first row each table call should draw next. They are declared
            // outside the loop, so they keep their value from one code to the next.
            int low = 0;
            int low2 = 0;
            int ind2 = size2;
            foreach (QuantityUUID curr in codes)
            {
                double change;
                float imgHeight = 0;
                string[] lines = (string[])vals[curr.ToString()];

                if (drawTable && curr.Quantity == QUANTITY.IEC_FLAGS)
                {
                    // Draws the flag table in page-sized chunks. The second condition forces one
                    // call even when there are no rows, and the loop then stops once low becomes
                    // non-zero. The drawing method reports the last row it drew in ind. If rows
                    // remain, a new centred page is started, and the next chunk starts at ind + 1.
                    while (low < size || (low == 0 && size == 0))
                    {
                        DrawIECFlagTable(font, gfx, 0, page.Height, out ind, low, false, null);
                        if (ind < size)
                        {
                            page = doc.AddPage();
                            gfx = XGraphics.FromPdfPage(page);
                            y = 0;
                            gfx.TranslateTransform((page.Width / 2) - ((tableIndent + tableStart * 7) / 2), 0);
                        }
                        low = ind + 1;
                    }

                    // The advance is based on the full row count plus 10 rows, not on the chunk
                    // drawn on the last page. For example, dY = 17 and size = 30 give 680.
                    change = (dY) * (size + 10);
                    gfx.TranslateTransform(0, change);
                    y += change;
                }
                else if (drawTable && curr.Quantity == QUANTITY.IEC_RAPIDVCHANGE)
                {
                    while (low2 < size2 || (low2 == 0 && size2 == 0))
                    {
                        DrawIECRVCTable(font, gfx, 0, page.Height, out ind2, low2, false, null);
                        // Same chunking as the flag table, driven by the RVC flag count and its
                        // own row cursor.
                        if (ind2 < size2)
                        {
                            page = doc.AddPage();
                            gfx = XGraphics.FromPdfPage(page);
                            y = 0;
                            gfx.TranslateTransform((page.Width / 2) - ((tableIndent + tableStart * 7) / 2), 0);
                        }
                        low2 = ind2 + 1;
                    }

                    change = (dY) * (size2 + 10);
                    gfx.TranslateTransform(0, change);
                    y += change;
                }
                else if (drawTable && (curr.Quantity == QUANTITY.IEC_MAGNITUDE || curr.Quantity == QUANTITY.IEC_CURRENT_MAGNITUDE ||
                    curr.Quantity == QUANTITY.IEC_THDV || curr.Quantity == QUANTITY.IEC_THDI ||
                    curr.Quantity == QUANTITY.IEC_VUNBALANCE ||
                    curr.Quantity == QUANTITY.IEC_IUNBALANCE || curr.Quantity == QUANTITY.IEC_HARMONICS ||
                    curr.Quantity == QUANTITY.IEC_CURRENT_HARMONICS ||
                    curr.Quantity == QUANTITY.IEC_INTERHARMONICS || curr.Quantity == QUANTITY.IEC_CURRENT_INTERHARMONICS))
                {
                    DrawIECTable(curr, vals, font, gfx, 0, false, null);
                    // Each IEC line takes three rows, and the +1 is added once after the
                    // multiplication. For example, dY = 17 and 4 lines give 17 × 3 × 4 + 1 = 205.
                    change = (dY) * 3 * (lines.Length) + 1;
                    gfx.TranslateTransform(0, change);
                    y += change;
                }
                else if (drawTable && (curr.Quantity == QUANTITY.IEC_FLICKER_PINST || curr.Quantity == QUANTITY.IEC_FLICKER_PST
                    || curr.Quantity == QUANTITY.IEC_FLICKER_PLT))
                {
                    DrawIECTable(curr, vals, font, gfx, 0, false, null);
                    // Flicker tables use one row per line, plus one point.
                    change = (dY) * (lines.Length) + 1;
                    gfx.TranslateTransform(0, change);
                    y += change;
                }

                else
                    if (drawTable && curr.TabType == TabType.TREND && curr.Qualifier == QUALIFIER.HARMONICS)
                    {
                        DrawTrendHarmonicsTable(curr, vals, font, gfx, 0, false, null);
                        // Trend harmonics tables also use one row per line, plus one point.
                        change = (dY) * (lines.Length) + 1;
                        gfx.TranslateTransform(0, change);
                        y += change;
                    }
                    else
                    {
                        // Keeps only the lines whose channel is enabled in reportChannels. If a
                        // line ends in a character from '1' to '5' (codes 49–53), that digit minus
                        // 1 is the channel index, so "V3" is checked against reportChannels[2].
                        // Any other line is checked by its position i. Every line must have at
                        // least one character.
                        List<string> selected = new List<string>();

                        for (int i = 0; i < lines.Length; i++)
                        {
                            if (lines[i][lines[i].Length - 1] >= 49 && lines[i][lines[i].Length - 1] <= 53)
                            {
                                if (reportChannels[Convert.ToInt16(lines[i][lines[i].Length - 1].ToString()) - 1])
                                {
                                    selected.Add(lines[i]);
                                }
                            }
                            else
                            {
                                if (reportChannels[i])
                                {
                                    selected.Add(lines[i]);
                                }
                            }
                        }

                        // "Total" is kept only when every other line survived. Example: lines
                        // {"V1","V2","V3","Total"} with reportChannels[3] false. The three V lines
                        // are selected, Total at position 3 is rejected, the count 3 equals 4 − 1,
                        // so Total is appended again. If any other line was dropped, a selected
                        // Total is removed.
                        if (lines.Contains("Total"))
                        {
                            if (selected.Count == lines.Length - 1 && !reportChannels[3])
                            {
                                selected.Add("Total");
                            }
                            else if (selected.Contains("Total") && selected.Count < lines.Length)
                            {
                                selected.Remove("Total");
                            }
                        }

                        lines = selected.ToArray();

                        // The unboxing cast needs a bool stored under this key for the current
                        // code.
                        bool isMinMax = (bool)vals[curr.ToString() + "minmax?"];

                        if (drawTable)
                            DrawTable(curr, vals, font, gfx, 0, false, null);
                        else
                        {
                            // Without a table, images start 10 points below the origin and dY
                            // becomes 1. Because dY stays 1 for the rest of the loop, every later
                            // advance becomes a few points.
                            tablePos = 10;
                            dY = 1;
                        }

                            // Because && binds tighter than ||, the second case is WATTS or
                            // WATTS_CH4 with a POWER qualifier, or else power frequency or mains
                            // signalling regardless of qualifier. With dY = 17 and 3 lines:
                            // min/max gives 17 × 7 = 119, the second case 17 × 4 × 2 = 136, and
                            // the default 17 × 4 = 68.
                            if (isMinMax)
                                change = dY * (lines.Length * 2 + 1);
                            else if ((curr.Quantity == QUANTITY.WATTS || curr.Quantity == QUANTITY.WATTS_CH4)
                                && curr.Qualifier == QUALIFIER.POWER ||
                                (curr.Quantity == QUANTITY.POWER_FREQUENCY || curr.Quantity == QUANTITY.IEC_MAINSSIGNALLING)) 
                                change = dY * (lines.Length + 1) * 2;
                            else
                                change = dY * lines.Length + dY;
                        
                        gfx.TranslateTransform(0, change);
                        y += change;
                    }

                // y already includes change, so this asks whether a block of the same height would
                // still fit below. The new page is skipped only for the last code when no images
                // follow.
                if (y + change > page.Height)
                {
                    if (codes.IndexOf(curr) != codes.Count - 1 || (bmps != null && bmps.Count > 0))
                    {
                        page = doc.AddPage();
                        gfx = XGraphics.FromPdfPage(page);
                        y = 0;
                        gfx.TranslateTransform((page.Width / 2) - ((tableIndent + tableStart * 7) / 2), 0);
                    }
                }

                // Each code consumes its charts from bmps in order, through the index last, which
                // carries across codes. The bitmap list must therefore match the codes' order and
                // per-code counts. Flag codes take no images and fall through to the 50-point gap.
                if (bmps != null && bmps.Count > 0 && curr.Quantity != QUANTITY.IEC_FLAGS)
                {
                    // By default there is one image per remaining line. Trend harmonics use one
                    // image, IEC quantities use one, and the IEC quantities listed below use
                    // three.
                    int lineNum = lines.Length;
                    if (curr.TabType == TabType.TREND)
                    {
                        if (curr.Qualifier == QUALIFIER.HARMONICS)
                            lineNum = 1;
                    }
                    else if (curr.TabType == TabType.IEC_61000)
                    {
                        lineNum = 1;
                        if (curr.Quantity == QUANTITY.IEC_MAGNITUDE || curr.Quantity == QUANTITY.IEC_HARMONICS
                            || curr.Quantity == QUANTITY.IEC_INTERHARMONICS
                            || curr.Quantity == QUANTITY.IEC_THDV || curr.Quantity == QUANTITY.IEC_THDI
                            || curr.Quantity == QUANTITY.IEC_CURRENT_MAGNITUDE || curr.Quantity == QUANTITY.IEC_CURRENT_HARMONICS
                            || curr.Quantity == QUANTITY.IEC_CURRENT_INTERHARMONICS || curr.Quantity == QUANTITY.IEC_VUNBALANCE
                            || curr.Quantity == QUANTITY.IEC_IUNBALANCE || curr.Quantity == QUANTITY.IEC_RAPIDVCHANGE)
                        {
                            lineNum = 3;
                        }
                    }
                    for (int j = 0; j < lineNum; j++)
                    {
                        // The image spans 85% of the page width, and its height keeps the bitmap's
                        // aspect ratio. For example, a 600-point page and an 800×400 bitmap give
                        // 510 × 255.
                        float imgWidth = (float)page.Width * 0.85f;
                        Bitmap tmpPicture = bmps[last];
                        last++;
                        imgHeight = ((float)tmpPicture.Height / (float)tmpPicture.Width) * imgWidth;
                        y += imgHeight + 75;
                        // The image is drawn tablePos + 5 below the current origin, which places
                        // it under the table just advanced past. The origin then moves down by the
                        // image height plus a 75-point gap.
                        gfx.DrawImage(tmpPicture.ToXImage(), new XRect(x: 0, y: tablePos + 5, width: imgWidth, height: imgHeight));
                        gfx.TranslateTransform(0, imgHeight + 75);

                        // A new page is started when another image of the same height would
                        // overflow and bitmaps remain.
                        if (y + imgHeight + 75 > page.Height && last != bmps.Count)
                        {
                            page = doc.AddPage();
                            gfx = XGraphics.FromPdfPage(page);
                            y = 0;
                            gfx.TranslateTransform((page.Width / 2) - ((tableIndent + tableStart * 7) / 2), 0);
                        }
                    }
                }

                else
                {
                    // The 50-point gap separates blocks that have no charts. The page check again
                    // looks ahead by the last block's height and skips the break after the final
                    // code.
                    gfx.TranslateTransform(0, 50);
                    y += 50;
                    if (y + change > page.Height && codes.IndexOf(curr) != codes.Count - 1)
                    {
                        page = doc.AddPage();
                        gfx = XGraphics.FromPdfPage(page);
                        y = 0;
                        gfx.TranslateTransform((page.Width / 2) - ((tableIndent + tableStart * 7) / 2), 0);
                    }
                }
            }

            // bmps is replaced by an empty list, so each batch of charts appears in only one
            // report body.
            gfx.Dispose();
            bmps = new List<Bitmap>();


            return doc;
        }

        /// <summary>
        /// Writes one table of events of the given type, followed by one waveform block per bitmap.
        /// The type chooses the layout: Spike, Inrush, or the sag/swell layout for any other value.
        /// Rows are boxes of height dY, starting 15 points from the top. Interior column lines are
        /// drawn from 15 down to the current row only when a page fills or the table ends. Here the
        /// coordinates are absolute, since no transform is applied.
        /// </summary>
        private PdfDocument AddEventPDFBody(PdfDocument doc, EventType eventType, bool drawTable)
        {

            var font = new XFont("Courier New", 10, XFontStyleEx.Regular);

            PdfPage page = doc.AddPage();
            XGraphics gfx = XGraphics.FromPdfPage(page);
            // Column widths are character counts times charWidth. For example, col1 = 23
            // characters holds the 19-character timestamp plus padding.
            int dY = (int)gfx.MeasureString("Courier", font).Height + 5;
            double charWidth = gfx.MeasureString("A", font).Width;
            double x = charWidth * 14;
            int borderStart = 15;
            double col1 = charWidth * 23;
            double col2 = charWidth * 10;
            double col3 = charWidth * 21;
            double col4 = charWidth * 13;
            double col5 = charWidth * 18;
            double col6 = charWidth * 16;
            // borderStart / 2 is integer division, so text_offset is 7 + 2.5 = 9.5 points. It is
            // fixed at this point and does not follow later changes to borderStart.
            double text_offset = (borderStart / 2 + 2.5);
           
            if (eventType == EventType.Spike)
            {
                // The spike table is 10 + 23 + 21 = 54 characters wide and starts 14 characters
                // in. Column headings are roughly centred by subtracting half their length in
                // characters.
                gfx.DrawRectangle(XPens.Black, x, borderStart, col3 + col2 + col1, dY);
                gfx.DrawString("Number", font, XBrushes.Black, x + charWidth * 2, borderStart + text_offset);
                x += col2;
                gfx.DrawString("Time", font, XBrushes.Black, x + (col1 / 2) - charWidth * 2, borderStart + text_offset);
                x += col1;
                gfx.DrawString("Type", font, XBrushes.Black, x + (col3 / 2) - charWidth * 2, borderStart + text_offset);
                borderStart += dY;
                x = charWidth * 14;

                List<SpikeEvent> innerList = (file as TSQFile).GetSpikeEvents();

                foreach (SpikeEvent e in innerList)
                {
                    gfx.DrawRectangle(XPens.Black, x, borderStart, col3 + col2 + col1, dY);
                    string num = e.GetEventNumber().ToString();
                    // Right-aligns the number so it ends 5 characters before the column edge. A
                    // 2-digit number starts 10 − 5 − 2 = 3 characters into the column.
                    gfx.DrawString(e.GetEventNumber().ToString(), font, XBrushes.Black, x + col2 - 5 * charWidth - num.Length * charWidth, borderStart + text_offset);
                    x += col2;
                    gfx.DrawString(e.GetStartTime().Time.ToString("yyyy/MM/dd HH:mm:ss"), font, XBrushes.Black, x + 2*charWidth, borderStart + text_offset);
                    x += col1;
                    gfx.DrawString(e.flag, font, XBrushes.Black, x + 2*charWidth, borderStart + text_offset);
                    borderStart += dY;
                    x = charWidth*14;

                    // When the next row would pass the page bottom and this is not the last event,
                    // the column lines are closed on this page. A new page is started and the
                    // heading row is redrawn at the top.
                    if (borderStart + dY > page.Height && innerList.IndexOf(e) != innerList.Count - 1)
                    {
                        gfx.DrawLine(XPens.Black, x + col2, 15, x + col2, borderStart);
                        gfx.DrawLine(XPens.Black, x + col2 + col1, 15, x + col2 + col1, borderStart);
                        borderStart = 15;
                        gfx = null;
                        page = doc.AddPage();
                        gfx = XGraphics.FromPdfPage(page);


                        gfx.DrawRectangle(XPens.Black, x, borderStart, col3 + col2 + col1, dY);
                        gfx.DrawString("Number", font, XBrushes.Black, x + charWidth * 2, borderStart + text_offset);
                        x += col2;
                        gfx.DrawString("Time", font, XBrushes.Black, x + charWidth * 11.5, borderStart + text_offset);
                        x += col1;
                        gfx.DrawString("Type", font, XBrushes.Black, x + charWidth * 10.5, borderStart + text_offset);
                        borderStart += dY;
                        x = charWidth * 14;
                    }
                }
                // Draws the two interior column lines for the final page of the table, from the
                // top border to below the last row.
                gfx.DrawLine(XPens.Black, x + col2, 15, x + col2, borderStart);
                gfx.DrawLine(XPens.Black, x + col2 + col1, 15, x + col2 + col1, borderStart);

                borderStart += 30;

                // Spike bitmaps are paired by index with the spike events, so there must be no
                // more bitmaps than events. Each image gets a centred caption at its top edge and
                // its start time in 8-point bold near its bottom-left corner.
                if (bmps != null)
                {

                    for (int i = 0; i < bmps.Count; i++)
                    {

                            float imgWidth = (float)page.Width * 0.85f;
                            Bitmap tmpPicture = bmps[i];
                            float imgHeight = ((float)tmpPicture.Height / (float)tmpPicture.Width) * imgWidth;
                            gfx.DrawImage(tmpPicture.ToXImage(), new XRect(x: 0, y: borderStart,
                                width: imgWidth, height: imgHeight));
                            string eventnumber = "Voltage Spike #" + innerList[i].GetEventNumber().ToString();
                            gfx.DrawString(eventnumber, font, XBrushes.Black, imgWidth / 2 - eventnumber.Length * charWidth / 2, borderStart);
                            gfx.DrawString(innerList[i].GetStartTime().Time.ToString("yyyy/MM/dd HH:mm:ss"), new XFont("Courier New", 8, XFontStyleEx.Bold), 
                                XBrushes.Black, x: 40, y: borderStart + imgHeight - 3);
                            // Advances by the truncated image height plus a 25-point gap. The
                            // check below asks whether one more image of the same height would
                            // fit.
                            borderStart += (int)imgHeight + 25;

                            if (borderStart + imgHeight - 25 > page.Height && i < innerList.Count - 1)
                            {
                                borderStart = 15;
                                gfx = null;
                                page = doc.AddPage();
                                gfx = XGraphics.FromPdfPage(page);
                            }
                    }
                }


            }
            else if (eventType == EventType.Inrush)
            {
                // The inrush table has columns of 10, 23, 13 and 18 characters (64 in total). The
                // three interior lines are drawn at the first three boundaries.
                gfx.DrawRectangle(XPens.Black, x, borderStart, col1 + col2 + col4 + col5, dY);
                gfx.DrawString("Number", font, XBrushes.Black, x + charWidth * 2, borderStart + text_offset);
                x += col2;
                gfx.DrawString("Start Time", font, XBrushes.Black, x + (col1 / 2) - charWidth * 5, borderStart + text_offset);
                x += col1;
                gfx.DrawString("Magnitude", font, XBrushes.Black, x + (col4 / 2) - charWidth * 4.5, borderStart + text_offset);
                x += col4;
                gfx.DrawString("Rel. Magnitude", font, XBrushes.Black, x + (col5 / 2) - charWidth * 7, borderStart + text_offset);
                borderStart += dY;
                x = charWidth * 14;

                List<InrushEvent> innerList = (file as TSQFile).GetInrushEvents();


                // The precision table supplies the numeric format string for amperes. The first
                // inrush limit is the reference that the relative magnitude is measured from.
                String format = this.file.GetPrecisionTable().GetPrec("A");
                double relLimit = (file as TSQFile).GetEventLimits(EventType.Inrush)[0];

                foreach (InrushEvent e in innerList) {
                    gfx.DrawRectangle(XPens.Black, x, borderStart, col1 + col2 + col4 + col5, dY);
                    string num = e.GetEventNumber().ToString();
                    gfx.DrawString(num, font, XBrushes.Black, x + col2 - 4 * charWidth - num.Length * charWidth, borderStart + text_offset);
                    x += col2;
                    gfx.DrawString(e.GetStartTime().Time.ToString("yyyy/MM/dd HH:mm:ss"), font, XBrushes.Black, x + 2*charWidth, borderStart + text_offset);
                    x += col1;
                    String outStr = e.Magnitude.ToString(format) + "A";
                    gfx.DrawString(outStr, font, XBrushes.Black, x + col4 - 3*charWidth - outStr.Length *charWidth, borderStart + text_offset);
                    x += col4;
                    // For example, a magnitude of 120 with a limit of 100 prints 20 in the same
                    // format, followed by "A".
                    outStr = (e.Magnitude - relLimit).ToString(format) + "A";
                    gfx.DrawString(outStr, font, XBrushes.Black, x + col5 - 5*charWidth - outStr.Length*charWidth, borderStart + text_offset);
                    borderStart += dY;
                    x = charWidth*14;

                    if (borderStart + dY > page.Height && innerList.IndexOf(e) != innerList.Count - 1)
                    {
                        gfx.DrawLine(XPens.Black, x + col2, 15, x + col2, borderStart);
                        gfx.DrawLine(XPens.Black, x + col2 + col1, 15, x + col2 + col1, borderStart);
                        gfx.DrawLine(XPens.Black, x + col2 + col1 + col4, 15, x + col2 + col1 + col4, borderStart);
                        borderStart = 15;
                        gfx = null;
                        page = doc.AddPage();
                        gfx = XGraphics.FromPdfPage(page);

                        gfx.DrawRectangle(XPens.Black, x, borderStart, col1 + col2 + col4 + col5, dY);
                        gfx.DrawString("Number", font, XBrushes.Black, x + charWidth * 2, borderStart + text_offset);
                        x += col2;
                        gfx.DrawString("Start Time", font, XBrushes.Black, x + (col1 / 2) - charWidth * 5, borderStart + text_offset);
                        x += col1;
                        gfx.DrawString("Magnitude", font, XBrushes.Black, x + (col4 / 2) - charWidth * 4.5, borderStart + text_offset);
                        x += col4;
                        gfx.DrawString("Rel. Magnitude", font, XBrushes.Black, x + (col5 / 2) - charWidth * 7, borderStart + text_offset);
                        borderStart += dY;
                        x = charWidth * 14;
                    }
                }
                gfx.DrawLine(XPens.Black, x + col2, 15, x + col2, borderStart);
                gfx.DrawLine(XPens.Black, x + col2 + col1, 15, x + col2 + col1, borderStart);
                gfx.DrawLine(XPens.Black, x + col2 + col1 + col4, 15, x + col2 + col1 + col4, borderStart);
                borderStart += 30;

                // The inrush bitmaps come in groups of one per current channel for each event.
                // Every i that is a multiple of channels starts the next event. With 3 channels, i
                // = 0–2 label event 0 as I1–I3, and i = 3 starts event 1. channels must be
                // positive, and the bitmap count must not exceed events × channels.
                int inruscurr = -1;
                int channels = file.GetNumIChan();
                if (bmps != null)
                {

                    for (int i = 0; i < bmps.Count; i++)
                    {
                       
                            float imgWidth = (float)page.Width * 0.85f;
                            Bitmap tmpPicture = bmps[i];
                            float imgHeight = ((float)tmpPicture.Height / (float)tmpPicture.Width) * imgWidth;
                            gfx.DrawImage(tmpPicture.ToXImage(), new XRect(x: 0, y: borderStart,
                                width: imgWidth, height: imgHeight));
                            if (i % channels == 0)
                                inruscurr += 1;

                            string eventnumber = "Current Inrush #" + innerList[inruscurr].GetEventNumber().ToString() + "  I" + ((i % channels) + 1).ToString();
                            gfx.DrawString(eventnumber, font, XBrushes.Black, imgWidth / 2 - eventnumber.Length * charWidth / 2, borderStart);
                            gfx.DrawString(innerList[inruscurr].GetStartTime().Time.ToString("yyyy/MM/dd HH:mm:ss"), new XFont("Courier New", 8, XFontStyleEx.Bold), 
                                XBrushes.Black, x: 40, y: borderStart + imgHeight - 3);
                            borderStart += (int)imgHeight + 25;

                            // Unlike the spike and sag/swell loops, this test compares i with
                            // bmps.Count, which holds for every index. A new page therefore
                            // follows even the last image whenever the height test passes.
                            if (borderStart + imgHeight - 25 > page.Height && i < bmps.Count)
                            {
                                borderStart = 15;
                                gfx = null;
                                page = doc.AddPage();
                                gfx = XGraphics.FromPdfPage(page);
                            }
                        

                    }
                }


            }

            else
            {
                // The sag/swell table starts only 3 characters in and narrows the type column to
                // 12 characters. The six columns total 10 + 23 + 16 + 12 + 13 + 18 = 92
                // characters.
                x = charWidth * 3;
                col3 = charWidth * 12;
                gfx.DrawRectangle(XPens.Black, x, borderStart, col1 + col2 + col4 + col5 + col3 + col6, dY);
                gfx.DrawString("Number", font, XBrushes.Black, x + charWidth * 2, borderStart + text_offset);
                x += col2;
                gfx.DrawString("Start Time", font, XBrushes.Black, x + (col1 / 2) - charWidth * 5, borderStart + text_offset);
                x += col1;
                gfx.DrawString("Duration", font, XBrushes.Black, x + (col6 / 2) - charWidth * 4, borderStart + text_offset);
                x += col6;
                gfx.DrawString("Type", font, XBrushes.Black, x + (col3 / 2) - charWidth * 2, borderStart + text_offset);
                x += col3;
                gfx.DrawString("Magnitude", font, XBrushes.Black, x + (col4 / 2) - charWidth * 4.5, borderStart + text_offset);
                x += col4;
                gfx.DrawString("Rel. Magnitude", font, XBrushes.Black, x + (col5 / 2) - charWidth * 7, borderStart + text_offset);
                borderStart += dY;
                x = charWidth * 3;

                List<SagSwellEvent> innerList = (file as TSQFile).GetSagSwellEvents();
                
                String format = this.file.GetPrecisionTable().GetPrec("V");
                double[] relLimits = (file as TSQFile).GetEventLimits(EventType.SagSwell);

                // Keeps each row's displayed type in event order, so the image captions below can
                // repeat it by the same index.
                string[] sagSwellFlagString = new string[innerList.Count];
                int displayPos = 0;

                foreach (SagSwellEvent e in innerList) {
                    gfx.DrawRectangle(XPens.Black, x, borderStart, col1 + col2 + col4 + col5 + col6 + col3, dY);
                    string num = e.GetEventNumber().ToString();
                    gfx.DrawString(num, font, XBrushes.Black, x + col2 - 4 * charWidth - num.Length * charWidth, borderStart + text_offset);
                    x += col2;
                    gfx.DrawString(e.GetStartTime().Time.ToString("yyyy/MM/dd HH:mm:ss"), font, XBrushes.Black, x + 2 * charWidth, borderStart + text_offset);
                    x += col1;
                    // Duration is counted in half-cycles, so it is divided by twice the frequency
                    // in force at the event's start. For example, 300 half-cycles at 50 Hz give
                    // 300 / 100 = 3 s.
                    double frequency = file.GetFrequency(e.GetStartTime().Time) * 2;
                    double durationSeconds = e.Duration / frequency; //e.Duration is in half-cycles
                    TimeSpan dur = e.GetStartTime().Time.AddSeconds(durationSeconds) - e.GetStartTime().Time;

                    string outStr;
                    // Picks the largest unit present, with D1 formatting (no padding). Events
                    // under 3 s, since Seconds > 2 needs at least 3, are shown in cycles. For
                    // example, 7 half-cycles become "3.5 cycles", and 2.5 s shows in cycles, not
                    // seconds.
                    if (dur.Days > 0)
                        outStr = string.Format("{3:D1}d {0:D1}h {1:D1}m {2:D1}s", dur.Hours, dur.Minutes, dur.Seconds, dur.Days);
                    else if (dur.Hours > 0)
                        outStr = string.Format("{0:D1}h {1:D1}m {2:D1}s", dur.Hours, dur.Minutes, dur.Seconds);
                    else if (dur.Minutes > 0)
                        outStr = string.Format("{0:D1}m {1:D1}s", dur.Minutes, dur.Seconds);
                    else if (dur.Seconds > 2)
                        outStr = string.Format("{0:D1}s", dur.Seconds);
                    else
                        outStr = (((float)e.Duration) / 2).ToString() + " cycles";


                    gfx.DrawString(outStr, font, XBrushes.Black, x + col6 / 2 - outStr.Length * charWidth / 2, borderStart + text_offset);
                    x += col6;

                    // sagFlag must have at least 3 characters. The part after the first 3 decides
                    // swell versus sag. For events lasting 2 s or more, the text is rebuilt as the
                    // 3-character prefix followed by "Over" or "Under".
                    string flagString = e.sagFlag;
                    bool isSwell = e.sagFlag.Substring(3) == "Swell";

                    if (dur.TotalSeconds >= 2)
                    {
                        flagString = e.sagFlag.Substring(0, 3);
                        if (isSwell)
                        {
                            flagString = flagString + "Over";
                        }
                        else
                        {
                            flagString = flagString + "Under";
                        }
                    }

                    sagSwellFlagString[displayPos] = flagString;
                    displayPos += 1;

                    gfx.DrawString(flagString, font, XBrushes.Black, x + col3 / 2 - flagString.Length * charWidth / 2, borderStart + text_offset);
                    x += col3;

                    outStr = e.Magnitude.ToString(format) + "V";
                    gfx.DrawString(outStr, font, XBrushes.Black, x + col4 - 3 * charWidth - outStr.Length * charWidth, borderStart + text_offset);
                    x += col4;

                    // The character at index 1 of the flag must be a digit from 1 upward and picks
                    // the limit slot. Sags are offset by 4, since Convert.ToInt16(true) is 1. For
                    // example, digit '2' on a sag reads relLimits[1 + 4] = relLimits[5], and on a
                    // swell relLimits[1].
                    int eventPos = Convert.ToInt16(flagString.Substring(1, 1)) - 1;
                    double compMag = relLimits[eventPos + 4 * Convert.ToInt16(!isSwell)];
                    outStr = (e.Magnitude - compMag).ToString(format) + "V";
                    gfx.DrawString(outStr, font, XBrushes.Black, x + col5 - 5 * charWidth - outStr.Length * charWidth, borderStart + text_offset);
                    borderStart += dY;
                    x = charWidth * 3;

                    // The page break closes all five interior column lines before starting the new
                    // page and repeating the heading row.
                    if (borderStart + dY > page.Height && innerList.IndexOf(e) != innerList.Count - 1)
                    {
                        gfx.DrawLine(XPens.Black, x + col2, 15, x + col2, borderStart);
                        gfx.DrawLine(XPens.Black, x + col2 + col1, 15, x + col2 + col1, borderStart);
                        gfx.DrawLine(XPens.Black, x + col2 + col1 + col6, 15, x + col2 + col1 + col6, borderStart);
                        gfx.DrawLine(XPens.Black, x + col2 + col1 + col6 + col3, 15, x + col2 + col1 + col6 + col3, borderStart);
                        gfx.DrawLine(XPens.Black, x + col2 + col1 + col6 + col3 + col4, 15, x + col2 + col1 + col6 + col3 + col4, borderStart);
                        borderStart = 15;
                        gfx = null;
                        page = doc.AddPage();
                        gfx = XGraphics.FromPdfPage(page);

                        gfx.DrawRectangle(XPens.Black, x, borderStart, col1 + col2 + col4 + col5 + col3 + col6, dY);
                        gfx.DrawString("Number", font, XBrushes.Black, x + charWidth * 2, borderStart + text_offset);
                        x += col2;
                        gfx.DrawString("Start Time", font, XBrushes.Black, x + (col1 / 2) - charWidth * 5, borderStart + text_offset);
                        x += col1;
                        gfx.DrawString("Duration", font, XBrushes.Black, x + (col6 / 2) - charWidth * 4, borderStart + text_offset);
                        x += col6;
                        gfx.DrawString("Type", font, XBrushes.Black, x + (col3 / 2) - charWidth * 2, borderStart + text_offset);
                        x += col3;
                        gfx.DrawString("Magnitude", font, XBrushes.Black, x + (col4 / 2) - charWidth * 4.5, borderStart + text_offset);
                        x += col4;
                        gfx.DrawString("Rel. Magnitude", font, XBrushes.Black, x + (col5 / 2) - charWidth * 7, borderStart + text_offset);
                        borderStart += dY;
                        x = charWidth * 3;
                    }
                }
                // Closes the five interior column lines of the sag/swell table on its last page.
                gfx.DrawLine(XPens.Black, x + col2, 15, x + col2, borderStart);
                gfx.DrawLine(XPens.Black, x + col2 + col1, 15, x + col2 + col1, borderStart);
                gfx.DrawLine(XPens.Black, x + col2 + col1 + col6, 15, x + col2 + col1 + col6, borderStart);
                gfx.DrawLine(XPens.Black, x + col2 + col1 + col6 + col3, 15, x + col2 + col1 + col6 + col3, borderStart);
                gfx.DrawLine(XPens.Black, x + col2 + col1 + col6 + col3 + col4, 15, x + col2 + col1 + col6 + col3 + col4, borderStart);
                borderStart += 30;

                if (bmps != null)
                {
                    for (int i = 0; i < bmps.Count; i++)
                    {

                            float imgWidth = (float)page.Width * 0.85f;
                            Bitmap tmpPicture = bmps[i];
                            float imgHeight = ((float)tmpPicture.Height / (float)tmpPicture.Width) * imgWidth;
                            gfx.DrawImage(tmpPicture.ToXImage(), new XRect(x: 0, y: borderStart,
                                width: imgWidth, height: imgHeight));

                            // The caption reuses the type text stored for the row with the same
                            // index. Bitmap i is therefore assumed to belong to sag/swell event i.
                            string title = "Voltage Over/Under #" + innerList[i].GetEventNumber().ToString() + " (" + sagSwellFlagString[i] + ")";

                            gfx.DrawString(title, font, XBrushes.Black, imgWidth / 2 - title.Length * charWidth / 2, borderStart);

                            gfx.DrawString(innerList[i].GetStartTime().Time.ToString("yyyy/MM/dd HH:mm:ss"), new XFont("Courier New", 8, XFontStyleEx.Bold),
                                XBrushes.Black, x: 40, y: borderStart + imgHeight - 3);
                            borderStart += (int)imgHeight + 25;


                            // The page break is skipped after the last event's image, matching the
                            // spike layout.
                            if (borderStart + imgHeight - 25 > page.Height && i < innerList.Count - 1)
                            {
                                borderStart = 15;
                                gfx = null;
                                page = doc.AddPage();
                                gfx = XGraphics.FromPdfPage(page);
                            }
                      
                        
                    }
                }


            }
            // bmps is left null rather than emptied, so the event images cannot be reused by a
            // later call.
            bmps = null;
          
            return doc;
        }
    }
}
