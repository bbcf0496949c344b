/*
 * Draws a dips-and-interruptions report section onto a PDF page. It first draws two settings
 * tables built from the flag settings array p, then an event table that merges two flag datasets:
 * index 0 holds dips and swells, index 1 holds interruptions. Each event is a record of 8 values.
 * The table is paginated: drawing starts at startEventID and stops once the next row would pass
 * pageHeight. endEventID then gives the index to resume from, so a caller can call again with it
 * as startEventID. Data comes from AppContext.File storage, and number formats come from the
 * precision table of this.@file.
 */
using PowerView2.Files.IEC;
using PowerView2.Files.IEC.Helpers;
using PowerView2.Framework;
using AppContext = PowerView2.Framework.AppContext;
using PdfSharp.Drawing;
using System;
using System.Drawing;
using Rectangle = PdfSharp.Drawing.XRect;

namespace PowerView2
{
    partial class ReportWriter
    {
        /// <summary>
        /// startEventID indexes the combined event list, where all f1 events come first and f2
        /// events follow. endEventID returns the next index still to draw, the total count once
        /// everything is drawn, or 0 when there are no events.
        /// </summary>
        private void DrawIECFlagTable(XFont font, XGraphics gfx, int baseY, XUnit pageHeight, out int endEventID, int startEventID = 0, bool DoNotShowDate = false, string Header = null)
        {
            var f1 = AppContext.File.IECStorage.GetY_Flag_Data_Combined(0);
            int f1NumCol = 8;
            // Each event occupies 8 consecutive values, so the row count is length / 8; integer
            // division drops any trailing partial record, and a null array counts as zero rows.
            int f1NumRows = (f1 != null) ? f1.Length / 8 : 0;
            var f2 = AppContext.File.IECStorage.GetY_Flag_Data_Combined(1);
            int f2NumCol = 8;
            int f2NumRows = (f2 != null) ? f2.Length / 8 : 0;

            // Despite the "Row" names, these are offsets inside one event's 8-value record. For
            // example, event 2's start record number is f1[2*8+0] = f1[16] and its max/min is
            // f1[2*8+3] = f1[19].
            int StartRecNumRow = 0, StartRecSampleNumRow = 1, EndRecNumRow = 5, EndRecSampleNumRow = 6, MaxMinRow = 3, ValPercentRow = 4;

            var p = AppContext.File.IECStorage.Get_IEC_FlagSettings();
            // lastFormatLen_2 is half the pattern's character count, used to center times, since
            // the formatted text has as many characters as the pattern; for the full pattern that
            // is 19 / 2 = 9.5 character widths.
            var lastFormat = (!DoNotShowDate) ? @"yyyy/MM/dd HH:mm:ss" : "HH:mm:ss";
            int lastFormatLen = lastFormat.Length;
            double lastFormatLen_2 = ((double) lastFormatLen) / 2;
            // Row height is the measured text height plus 5 points of padding. All centering
            // offsets multiply a character count by chw, the width of "A", so they match the real
            // text width only when every character is that wide.
            int rowSize = (int) gfx.MeasureString("Courier", font).Height + 5;
            var chw = gfx.MeasureString("A", font).Width;
            // A small cell is 10 character widths and a large cell 14; the event table is one
            // large plus seven small cells wide.
            int cellWidthSm = (int) (chw*10);
            int cellWidthLg = (int) (chw*14);
            XRect rect;
            Rectangle rect2;
            //##################################################################################################

            //flag time to string
            //first determine precision and type
            string timeUnit = "s", timeUnit_precStr;
            // Durations are printed with this fixed three-decimal pattern and the "s" suffix.
            string timeUnit_precStr_p = "0.000";
            timeUnit_precStr = this.@file.GetPrecisionTable().GetPrec(timeUnit);

            string unit, unitLabel;
            // The unit label of the IEC magnitude quantity supplies the suffix and the precision
            // pattern used for voltage values and percentages.
            AppContext.File.GetUnitLabels(new QuantityUUID("IEC_MAG"), out unit, out unitLabel);
            var valUnit = unit;
            string valUnit_precStr = this.@file.GetPrecisionTable().GetPrec(valUnit);

            //##################################################################################################

            if (baseY == 0)
                baseY = 30;

            // endY tracks the top of the next row; yy is the text baseline, half a row plus 5
            // below that top.
            int endY = baseY;

            var yy = endY + (rowSize / 2) + 5;
            gfx.DrawString("Flag Settings - Dips and Swells", font, XBrushes.Black, 0, yy);
            endY += rowSize;
            yy = endY + (rowSize / 2) + 5;
            rect = new Rectangle(0, endY, cellWidthSm, rowSize);
            gfx.DrawRectangle(XBrushes.LightGoldenrodYellow, rect);
            gfx.DrawRectangle(XPens.Black, rect);
            // Centering pattern used throughout: the cell center minus half the label length times
            // chw; "Udin" has 4 characters, so x = cellWidthSm/2 - 2*chw.
            gfx.DrawString("Udin", font, XBrushes.Black, (cellWidthSm / 2) - chw * 4 / 2, yy);

            // Header cells: Udin takes one small width, then three cells two small widths each,
            // spanning 7 small widths in total; label centers sit at 0.5, 2, 4 and 6 small widths.
            rect = new Rectangle(cellWidthSm, endY, cellWidthSm*2, rowSize);
            gfx.DrawRectangle(XBrushes.LightGreen, rect);
            gfx.DrawRectangle(XPens.Black, rect);
            gfx.DrawString("Swell Threshold", font, XBrushes.Black, (cellWidthSm*2) - chw * 15 / 2, yy);
            rect = new Rectangle(cellWidthSm * 3, endY, cellWidthSm*2, rowSize);
            gfx.DrawRectangle(XBrushes.LightGreen, rect);
            gfx.DrawRectangle(XPens.Black, rect);
            gfx.DrawString("Dip Threshold", font, XBrushes.Black, (cellWidthSm*4) - chw * 13 / 2, yy);
            rect = new Rectangle(cellWidthSm * 5, endY, cellWidthSm * 2, rowSize);
            gfx.DrawRectangle(XBrushes.LightCoral, rect);
            gfx.DrawRectangle(XPens.Black, rect);
            gfx.DrawString("Hysteresis", font, XBrushes.Black, (cellWidthSm * 6) - chw * 10 / 2, yy);
            endY += rowSize;
            yy = endY + (rowSize / 2) + 5;
            // The values row is a single outline across all 7 small widths, with no inner
            // dividers.
            rect = new Rectangle(0, endY, cellWidthSm * 7, rowSize);
            gfx.DrawRectangle(XPens.Black, rect);
            // p[1] is shown under Udin, and the thresholds p[3], p[2] and p[4] are multiplied by
            // p[1], so they are held as fractions of it; for example, p[1]=230 and p[3]=1.1 prints
            // 253 in the precision pattern.
            gfx.DrawString("" + p[1].ToString(valUnit_precStr) + valUnit, font, XBrushes.Black, (cellWidthSm / 2) - chw * ("" + p[1].ToString(valUnit_precStr) + "V").Length / 2, yy);
            gfx.DrawString("" + (p[3] * p[1]).ToString(valUnit_precStr) + valUnit, font, XBrushes.Black, (cellWidthSm * 2) - chw * ("" + (p[3]*p[1]).ToString(valUnit_precStr) + "V").Length / 2, yy);
            gfx.DrawString("" + (p[2] * p[1]).ToString(valUnit_precStr) + valUnit, font, XBrushes.Black, (cellWidthSm * 4) - chw * ("" + (p[2] * p[1]).ToString(valUnit_precStr) + "V").Length / 2, yy);
            gfx.DrawString("" + (p[4] * p[1]).ToString(valUnit_precStr) + valUnit, font, XBrushes.Black, (cellWidthSm * 6) - chw * ("" + (p[4] * p[1]).ToString(valUnit_precStr) + "V").Length / 2, yy);

            // Advancing two rows leaves one blank row before the next title.
            endY += rowSize*2;
            yy = endY + (rowSize / 2) + 5;
            gfx.DrawString("Flag Settings - Interruptions", font, XBrushes.Black, 0, yy);
            endY += rowSize;
            yy = endY + (rowSize / 2) + 5;
            rect = new Rectangle(0, endY, cellWidthSm, rowSize);
            gfx.DrawRectangle(XBrushes.LightGoldenrodYellow, rect);
            gfx.DrawRectangle(XPens.Black, rect);
            gfx.DrawString("Udin", font, XBrushes.Black, (cellWidthSm / 2) - chw * 4 / 2, yy);

            rect = new Rectangle(cellWidthSm, endY, cellWidthSm * 2, rowSize);
            gfx.DrawRectangle(XBrushes.LightGreen, rect);
            gfx.DrawRectangle(XPens.Black, rect);
            // The interruption table uses the same layout but only five small widths: p[6] is the
            // threshold and p[7] the hysteresis, both scaled by p[1].
            gfx.DrawString("Interrupt Threshold", font, XBrushes.Black, (cellWidthSm * 2) - chw * 19 / 2, yy);
            rect = new Rectangle(cellWidthSm * 3, endY, cellWidthSm * 2, rowSize);
            gfx.DrawRectangle(XBrushes.LightCoral, rect);
            gfx.DrawRectangle(XPens.Black, rect);
            gfx.DrawString("Hysteresis", font, XBrushes.Black, (cellWidthSm * 4) - chw * 10 / 2, yy);
            endY += rowSize;
            yy = endY + (rowSize / 2) + 5;
            rect = new Rectangle(0, endY, cellWidthSm * 5, rowSize);
            gfx.DrawRectangle(XPens.Black, rect);
            gfx.DrawString("" + p[1].ToString(valUnit_precStr) + valUnit, font, XBrushes.Black, (cellWidthSm / 2) - chw * ("" + p[1].ToString(valUnit_precStr) + "V").Length / 2, yy);
            gfx.DrawString("" + (p[6] * p[1]).ToString(valUnit_precStr) + valUnit, font, XBrushes.Black, (cellWidthSm * 2) - chw * ("" + (p[6] * p[1]).ToString(valUnit_precStr) + "V").Length / 2, yy);
            gfx.DrawString("" + (p[7] * p[1]).ToString(valUnit_precStr) + valUnit, font, XBrushes.Black, (cellWidthSm * 4) - chw * ("" + (p[7] * p[1]).ToString(valUnit_precStr) + "V").Length / 2, yy);
            // Advancing three rows leaves two blank rows before the event table.
            endY += rowSize*3;
            yy = endY + (rowSize / 2) + 5;

            // With no events, the message is drawn where the table would start and endEventID is
            // 0; this return comes before any Header is drawn, so the header is omitted.
            if ((f1NumRows + f2NumRows) == 0)
            {
                gfx.DrawString("No Events Detected", font, XBrushes.Black, 0, yy);
                endEventID = 0;
                return;

            }

            if (Header != null)
            {
                // The header box spans the full event table width, and its text is centered in it.
                rect2 = new Rectangle(0, endY, cellWidthLg + cellWidthSm*7, rowSize);
                gfx.DrawRectangle(XPens.Black, rect2);
                gfx.DrawString(Header, font, XBrushes.Black, (rect2.Width - chw * Header.Length) / 2, yy);
                // endY is advanced from its current position, so the column header row sits
                // below the header text.
                endY += rowSize;
                yy = endY + (rowSize / 2) + 5;
            }

            var str = "Event Type";
            // The "Event Type" label is centered in the large first column; str.Length / 2 is
            // integer division, so "Event Type" shifts by 5 characters.
            gfx.DrawString(str, font, XBrushes.Black, (cellWidthLg / 2) - chw * (str.Length / 2), yy);
            // Column layout: Start and End take two small widths each, while Max/Min, % and
            // Duration take one each. This adds up to the large plus 7 small widths of each row
            // outline.
            rect = new Rectangle(cellWidthLg, endY, cellWidthSm*2, rowSize);
            gfx.DrawRectangle(XBrushes.LightSkyBlue, rect);
            gfx.DrawRectangle(XPens.Black, rect);
            str = "Start Time";
            gfx.DrawString(str, font, XBrushes.Black, cellWidthLg+cellWidthSm - chw * (str.Length / 2), yy);
            rect = new Rectangle(cellWidthLg + cellWidthSm*2, endY, cellWidthSm*2, rowSize);
            gfx.DrawRectangle(XBrushes.LightSeaGreen, rect);
            gfx.DrawRectangle(XPens.Black, rect);
            str = "End Time";
            gfx.DrawString(str, font, XBrushes.Black, cellWidthLg + cellWidthSm*3 - chw * (str.Length / 2), yy);
            rect = new Rectangle(cellWidthLg + cellWidthSm*4, endY, cellWidthSm, rowSize);
            gfx.DrawRectangle(XBrushes.LightSlateGray, rect);
            gfx.DrawRectangle(XPens.Black, rect);
            gfx.DrawString("Max/Min", font, XBrushes.Black, cellWidthLg + cellWidthSm * 4 + cellWidthSm/2 - chw * 7 / 2, yy);
            rect = new Rectangle(cellWidthLg + cellWidthSm*5, endY, cellWidthSm, rowSize);
            gfx.DrawRectangle(XBrushes.LightSalmon, rect);
            gfx.DrawRectangle(XPens.Black, rect);
            gfx.DrawString("%", font, XBrushes.Black, cellWidthLg + cellWidthSm * 5 + cellWidthSm / 2 - chw / 2, yy);
            rect = new Rectangle(cellWidthLg + cellWidthSm*6, endY, cellWidthSm, rowSize);
            gfx.DrawRectangle(XBrushes.LightGoldenrodYellow, rect);
            gfx.DrawRectangle(XPens.Black, rect);
            gfx.DrawString("Duration", font, XBrushes.Black, cellWidthLg + cellWidthSm * 6 + cellWidthSm / 2 - chw * 8 / 2, yy);

            // rowY tracks the top of each row rectangle, while endY is reused as the text
            // baseline. Starting endY at yy keeps every baseline at the same offset inside its
            // rectangle as both advance by rowSize.
            int rowY = endY;
            endY = yy;
            // Indices below f1NumRows read from f1; the rest read from f2 at i - f1NumRows. For
            // example, with f1NumRows=3, i=4 reads f2 record 1.
            for (int i = startEventID; i < (f1NumRows + f2NumRows); i++)
            {
                endY += rowSize; rowY += rowSize; yy = endY;
                int colIndex;
                string colStr;
                // Each event row is one outline rectangle across the full table width.
                rect2 = new Rectangle(0, rowY, cellWidthLg + cellWidthSm * 7, rowSize);
                gfx.DrawRectangle(XPens.Black, rect2);

                if (i < f1NumRows)
                {
                    // An event is labelled a swell when its max/min value exceeds p[1], and a dip
                    // otherwise, including when it is equal. The number i+1 counts only within the
                    // f1 events.
                    if (f1[i * f1NumCol + MaxMinRow] > p[1])
                        colStr = "#"+(i+1).ToString() + " - Swell";
                    else
                        colStr = "#"+(i+1).ToString() + " - Dip";
                    gfx.DrawString(colStr, font, XBrushes.Black, (cellWidthLg/2) - chw * colStr.Length / 2, yy);
                    //start time
                    var samTime = IECTimeHelper.GetSampleTime(AppContext.File, (int)f1[i * f1NumCol + StartRecNumRow],
                                                (int)f1[i * f1NumCol + StartRecSampleNumRow]);
                    // The start time comes from the record number and sample number, converted to
                    // a timestamp by IECTimeHelper.
                    colStr = samTime.ToString(lastFormat);
                    // The time is centered at the middle of the two-wide Start column, at
                    // cellWidthLg + cellWidthSm, using half the pattern length.
                    gfx.DrawString(colStr, font, XBrushes.Black, cellWidthLg + cellWidthSm - chw * lastFormatLen_2, yy);
                    //end time
                    samTime = IECTimeHelper.GetSampleTime(AppContext.File, (int)f1[i * f1NumCol + EndRecNumRow],
                                                (int)f1[i * f1NumCol + EndRecSampleNumRow]);
                    colStr = samTime.ToString(lastFormat);
                    gfx.DrawString(colStr, font, XBrushes.Black, cellWidthLg + 3 * cellWidthSm  - chw * lastFormatLen_2 , yy);
                    //max/min
                    colIndex = MaxMinRow;
                    colStr = f1[i * f1NumCol + colIndex].ToString(valUnit_precStr) + valUnit;
                    gfx.DrawString(colStr, font, XBrushes.Black, cellWidthLg + cellWidthSm * 4  + cellWidthSm / 2 - chw * colStr.Length / 2, yy);
                    //%nominal
                    colIndex = ValPercentRow;
                    // The percent value uses the same precision pattern as the voltage.
                    colStr = f1[i * f1NumCol + colIndex].ToString(valUnit_precStr) + "%";
                    gfx.DrawString(colStr, font, XBrushes.Black, cellWidthLg + cellWidthSm * 5 + cellWidthSm / 2 - chw * colStr.Length / 2, yy);
                    //duration
                    colStr = AppContext.File.IECFunctions.Compute_IEC_Flag_Duration((int)f1[i * f1NumCol + StartRecNumRow],
                                                                             (int)f1[i * f1NumCol + StartRecSampleNumRow],
                                                                             (int)f1[i * f1NumCol + EndRecNumRow],
                                                                             (int)f1[i * f1NumCol + EndRecSampleNumRow]).ToString(timeUnit_precStr_p) + timeUnit;
                    // The duration is computed from the start and end record/sample pairs, then
                    // printed in seconds with three decimals; for example, 0.12345 prints as
                    // "0.123s".
                    gfx.DrawString(colStr, font, XBrushes.Black, cellWidthLg + cellWidthSm*6 + cellWidthSm / 2 - chw * colStr.Length / 2, yy);



                }
                else if (i >= f1NumRows)
                {
                    // Interruption rows come from f2 and use the same 8-value record layout, with
                    // the same offsets.
                    colStr = "Interrupt";
                    gfx.DrawString(colStr, font, XBrushes.Black, (cellWidthLg / 2) - chw * colStr.Length / 2, yy);
                    //start time
                    var samTime = IECTimeHelper.GetSampleTime(AppContext.File, (int)f2[(i - f1NumRows) * f1NumCol + StartRecNumRow],
                                                (int)f2[(i - f1NumRows) * f1NumCol + StartRecSampleNumRow]);
                    colStr = samTime.ToString(lastFormat);
                    gfx.DrawString(colStr, font, XBrushes.Black, cellWidthLg + cellWidthSm - chw * lastFormatLen_2, yy);
                    //end time
                    samTime = IECTimeHelper.GetSampleTime(AppContext.File, (int)f2[(i - f1NumRows) * f1NumCol + EndRecNumRow],
                                                (int)f2[(i - f1NumRows) * f1NumCol + EndRecSampleNumRow]);
                    colStr = samTime.ToString(lastFormat);
                    gfx.DrawString(colStr, font, XBrushes.Black, cellWidthLg + 3 * cellWidthSm - chw * lastFormatLen_2, yy);
                    //max/min
                    colIndex = MaxMinRow;
                    colStr = f2[(i - f1NumRows) * f1NumCol + colIndex].ToString(valUnit_precStr) + valUnit;
                    gfx.DrawString(colStr, font, XBrushes.Black, cellWidthLg + cellWidthSm * 4 + cellWidthSm / 2 - chw * colStr.Length / 2, yy);
                    //%nominal
                    colIndex = ValPercentRow;
                    colStr = f2[(i - f1NumRows) * f1NumCol + colIndex].ToString(valUnit_precStr) + "%";
                    gfx.DrawString(colStr, font, XBrushes.Black, cellWidthLg + cellWidthSm * 5 + cellWidthSm / 2 - chw * colStr.Length / 2, yy);
                    //duration
                    colStr = AppContext.File.IECFunctions.Compute_IEC_Flag_Duration((int)f2[(i - f1NumRows) * f1NumCol + StartRecNumRow],
                                                                             (int)f2[(i - f1NumRows) * f1NumCol + StartRecSampleNumRow],
                                                                             (int)f2[(i - f1NumRows) * f1NumCol + EndRecNumRow],
                                                                             (int)f2[(i - f1NumRows) * f1NumCol + EndRecSampleNumRow]).ToString(timeUnit_precStr_p) + timeUnit;
                    gfx.DrawString(colStr, font, XBrushes.Black, cellWidthLg + cellWidthSm * 6 + cellWidthSm / 2 - chw * colStr.Length / 2, yy);

                }

                // Checked after a row is drawn: if the next row would cross pageHeight and events
                // remain, endEventID = i+1 and the next call resumes at the following event. The
                // last event never triggers this return.
                if ((endY + rowSize > pageHeight) && (i < f1NumRows + f2NumRows - 1))
                {
                    endEventID = i + 1;
                    return;
                }
            }
            // All remaining events fit, so returning the total count tells the caller that nothing
            // is left to draw.
            endEventID = (f1NumRows + f2NumRows);
        }
    }
}
