/*
 * Draws RVC information onto a PDF page: first the dip/swell flag settings and the RVC threshold
 * settings as small boxed tables, then a column header row and one bordered row per RVC event,
 * starting at startEventID. Settings come from the flag settings array and events from the RVC
 * flag objects, both read from IECStorage. Each event's start and end record/sample pairs become
 * clock times through IECTimeHelper and a duration through Compute_IEC_Flag_Duration. When the
 * next row would pass pageHeight, the method returns the index to resume from in endEventID, so a
 * caller can call it again on a new page with that index. All positions derive from the measured
 * font, so a different font rescales the whole layout.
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
        //###########################################################################################

        private void DrawIECRVCTable(XFont font, XGraphics gfx, int baseY, XUnit pageHeight, out int endEventID, int startEventID = 0, bool DoNotShowDate = false, string Header = null)
        {
            // ps holds the same flag settings as the dip table. Index 1 is the reference that the
            // fractional thresholds are scaled by.
            var ps = AppContext.File.IECStorage.Get_IEC_FlagSettings();
            var rs = AppContext.File.IECStorage.GetRVCFlags();
            // rs is one object per RVC event rather than a flat array. A null result counts as
            // zero events.
            int rNum = (rs != null) ? rs.Length : 0;

            // Times show the date and time unless DoNotShowDate is set, in which case only the
            // time of day is shown. lastFormatLen_2 is half the format's character count and
            // serves as the half-width of every time cell's text.
            var lastFormat = (!DoNotShowDate) ? @"yyyy/MM/dd HH:mm:ss" : "HH:mm:ss";
            int lastFormatLen = lastFormat.Length;
            double lastFormatLen_2 = ((double)lastFormatLen) / 2;
            // Every settings line, header and event row advances by this height. For example, a
            // measured height of 11.3 gives (int)11.3 + 5 = 16.
            int rowSize = (int)gfx.MeasureString("Courier", font).Height + 5;
            // chw is the width of one character, and every x position is a multiple of
            // cellWidthSm. For example, a chw of 6.0 makes cellWidthSm 60. Text is centred by
            // subtracting chw times half its length from a cell centre.
            var chw = gfx.MeasureString("A", font).Width;
            int cellWidthSm = (int) (chw*10);
            XRect rect;
            Rectangle rect2;
            // xx is the table's left offset and is always 0 here. Every column x position adds it.
            int xx = 0;

            //flag time to string
            //first determine precision and type
            string timeUnit = "s", timeUnit_precStr;
            timeUnit_precStr = this.@file.GetPrecisionTable().GetPrec(timeUnit);

            string unit, unitLabel;
            // The unit and its precision string come from the IEC_RVC quantity. They format every
            // voltage figure drawn here, including the dip and swell settings that the dip table
            // formats with the IEC_MAG unit.
            AppContext.File.GetUnitLabels(new QuantityUUID("IEC_RVC"), out unit, out unitLabel);
            var valUnit = unit;
            string valUnit_precStr = this.@file.GetPrecisionTable().GetPrec(valUnit);

            var header = AppContext.File.HeadersInfoBase;
            var factors = AppContext.File.GetFactors();
            //##################################################################################################
            if (baseY == 0)
                baseY = 30;

            int endY = baseY;

            // yy is the text baseline for the row whose top is endY, and it is recomputed every
            // time endY moves.
            var yy = endY + (rowSize / 2) + 5;
            gfx.DrawString("Flag Settings - Dips and Swells", font, XBrushes.Black, 0, yy);
            endY += rowSize;
            yy = endY + (rowSize / 2) + 5;
            rect = new Rectangle(0, endY, cellWidthSm, rowSize);
            gfx.DrawRectangle(XBrushes.LightGoldenrodYellow, rect);
            gfx.DrawRectangle(XPens.Black, rect);
            gfx.DrawString("Udin", font, XBrushes.Black, (cellWidthSm / 2) - chw * 4 / 2, yy);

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
            rect = new Rectangle(0, endY, cellWidthSm * 7, rowSize);
            gfx.DrawRectangle(XPens.Black, rect);
            // Udin is ps[1]. The swell threshold uses ps[3], the dip threshold ps[2] and the
            // hysteresis ps[4], each multiplied by ps[1] before display.
            gfx.DrawString("" + ps[1].ToString(valUnit_precStr) + valUnit, font, XBrushes.Black, (cellWidthSm / 2) - chw * ("" + ps[1].ToString(valUnit_precStr) + "V").Length / 2, yy);
            gfx.DrawString("" + (ps[3] * ps[1]).ToString(valUnit_precStr) + valUnit, font, XBrushes.Black, (cellWidthSm * 2) - chw * ("" + (ps[3] * ps[1]).ToString(valUnit_precStr) + "V").Length / 2, yy);
            gfx.DrawString("" + (ps[2] * ps[1]).ToString(valUnit_precStr) + valUnit, font, XBrushes.Black, (cellWidthSm * 4) - chw * ("" + (ps[2] * ps[1]).ToString(valUnit_precStr) + "V").Length / 2, yy);
            gfx.DrawString("" + (ps[4] * ps[1]).ToString(valUnit_precStr) + valUnit, font, XBrushes.Black, (cellWidthSm * 6) - chw * ("" + (ps[4] * ps[1]).ToString(valUnit_precStr) + "V").Length / 2, yy);

            // Two rows of space separate the dip settings from the RVC settings block.
            endY += rowSize*2;
            yy = endY + (rowSize / 2) + 5;
            gfx.DrawString("RVC Settings", font, XBrushes.Black, 0, yy);
            endY += rowSize;
            yy = endY + (rowSize / 2) + 5;
            rect = new Rectangle(0, endY, cellWidthSm*2, rowSize);
            gfx.DrawRectangle(XBrushes.LightCoral, rect);
            gfx.DrawRectangle(XPens.Black, rect);
            gfx.DrawString("RVC Event Threshold", font, XBrushes.Black, (cellWidthSm) - chw * 19 / 2, yy);

            rect = new Rectangle(cellWidthSm*2, endY, cellWidthSm*2, rowSize);
            gfx.DrawRectangle(XBrushes.LightGray, rect);
            gfx.DrawRectangle(XPens.Black, rect);
            gfx.DrawString("Hysteresis", font, XBrushes.Black, (cellWidthSm * 3) - chw * 10 / 2, yy);

            endY += rowSize;
            yy = endY + (rowSize / 2) + 5;
            rect = new Rectangle(0, endY, cellWidthSm * 4, rowSize);
            gfx.DrawRectangle(XPens.Black, rect);
            // The event threshold is displayed as a symmetric band of (1 − ps[9]) times the
            // reference. For example, a ps[9] of 0.95 with 230 shows ±11.5.
            gfx.DrawString("±"+((1f-ps[9]) * ps[1]).ToString(valUnit_precStr) + valUnit, font, XBrushes.Black, (cellWidthSm) - chw * ("±"+((1f - ps[9]) * ps[1]).ToString(valUnit_precStr) + "V").Length / 2, yy);
            // Hysteresis is ps[10] scaled by the reference. For example, 0.005 with 230 shows
            // 1.15.
            gfx.DrawString("" + (ps[10] * ps[1]).ToString(valUnit_precStr) + valUnit, font, XBrushes.Black, (cellWidthSm * 3) - chw * ("" + (ps[10] * ps[1]).ToString(valUnit_precStr) + "V").Length / 2, yy);
            // Three rows of space follow. The no-events notice, or otherwise the event table,
            // starts at this position.
            endY += rowSize*3;
            yy = endY + (rowSize / 2) + 5;
            // With no RVC events, endEventID is 0, telling the caller that no further page is
            // needed.
            if (rNum == 0)
            {
                gfx.DrawString("No Events Detected", font, XBrushes.Black, 0, yy);
                endEventID = 0;
                return;

            }

            if (Header != null)
            {
                // The header box spans seven small cells while event rows span nine, so the header
                // text is centred over the first seven columns only.
                rect2 = new Rectangle(0, endY, xx + cellWidthSm*7, rowSize);
                gfx.DrawRectangle(XPens.Black, rect2);
                gfx.DrawString(Header, font, XBrushes.Black, (rect2.Width - chw * Header.Length) / 2, yy);
                // The column header row follows one row below the header line.
                endY += rowSize;
                yy = endY + (rowSize / 2) + 5;
            }
            // The ID header rectangle is two cells wide but overlaps the Channel cell, which
            // starts one cell to the right. As a result, the visible column borders are one cell
            // apart.
            rect = new Rectangle(xx, endY, cellWidthSm*2, rowSize);
            gfx.DrawRectangle(XPens.Black, rect);
            gfx.DrawString("ID", font, XBrushes.Black, xx + (cellWidthSm / 2) - chw * 2 / 2, yy);
            rect = new Rectangle(xx + cellWidthSm, endY, cellWidthSm*2, rowSize);
            gfx.DrawRectangle(XPens.Black, rect);
            gfx.DrawString("Channel", font, XBrushes.Black, xx + (cellWidthSm + cellWidthSm / 2) - chw * 7 / 2, yy);
            // From here the columns occupy cells 2–3 for the start time, 4–5 for the end time,
            // then one cell each for ΔUmax at 6, ΔUss at 7 and duration at 8. The row border below
            // therefore needs nine cells.
            rect = new Rectangle(xx + cellWidthSm*2, endY, cellWidthSm*2, rowSize);
            gfx.DrawRectangle(XBrushes.LightSkyBlue, rect);
            gfx.DrawRectangle(XPens.Black, rect);
            string str = "Start Time";
            gfx.DrawString(str, font, XBrushes.Black, xx + (cellWidthSm * 3) - chw * 10 / 2, yy);
            rect = new Rectangle(xx + cellWidthSm*4, endY, cellWidthSm*2, rowSize);
            gfx.DrawRectangle(XBrushes.LightSeaGreen, rect);
            gfx.DrawRectangle(XPens.Black, rect);
            str = "End Time";
            gfx.DrawString(str, font, XBrushes.Black, xx + (cellWidthSm * 5) - chw * 8 / 2, yy);
            rect = new Rectangle(xx + cellWidthSm*6, endY, cellWidthSm, rowSize);
            gfx.DrawRectangle(XBrushes.LightSlateGray, rect);
            gfx.DrawRectangle(XPens.Black, rect);
            gfx.DrawString("ΔUmax", font, XBrushes.Black, xx + (cellWidthSm*6 + cellWidthSm/2) - chw * 5 / 2, yy);
            rect = new Rectangle(xx + cellWidthSm*7, endY, cellWidthSm, rowSize);
            gfx.DrawRectangle(XBrushes.LightSalmon, rect);
            gfx.DrawRectangle(XPens.Black, rect);
            gfx.DrawString("ΔUss", font, XBrushes.Black, xx + (cellWidthSm * 7 + cellWidthSm / 2) - chw * 4 / 2, yy);
            rect = new Rectangle(xx + cellWidthSm*8, endY, cellWidthSm, rowSize);
            gfx.DrawRectangle(XBrushes.LightGoldenrodYellow, rect);
            gfx.DrawRectangle(XPens.Black, rect);
            gfx.DrawString("Duration", font, XBrushes.Black, xx + (cellWidthSm * 8 + cellWidthSm / 2) - chw * 8 / 2, yy);

            // rowY starts at the column header's top and endY at its baseline. After each
            // increment by rowSize, an event row's border and text line up just as the header's
            // do.
            int rowY = endY;
            endY = yy;
            for (int i = startEventID; i < rNum; i++)
            {
                endY += rowSize;
                rowY += rowSize;
                yy = endY;
                string colStr;
                // The row rectangle's width includes xx a second time. The table spans 9 small
                // cells while xx stays 0.
                rect2 = new Rectangle(xx+0, rowY, xx + cellWidthSm*9, rowSize);
                gfx.DrawRectangle(XPens.Black, rect2);
                // This test always holds inside the loop, since the loop bound is rNum.
                if (i < rNum)
                {
                    // IDs are one-based list positions, so numbering continues across pages. For
                    // example, a call with startEventID 20 begins with ID 21.
                    colStr = (i+1).ToString();
                    gfx.DrawString(colStr, font, XBrushes.Black, xx + (cellWidthSm/2) - chw * colStr.Length / 2, yy);
                    //channel
                    var rv = rs[i];
                    // Channel is drawn as stored on the event, centred in the second cell.
                    colStr = rv.Channel.ToString();
                    gfx.DrawString(colStr, font, XBrushes.Black, xx + (cellWidthSm/2 + cellWidthSm) - chw * colStr.Length / 2, yy);
                    //start time
                    var samTime = IECTimeHelper.GetSampleTime(AppContext.File, (int)rv.StartRecordNumber,
                                                (int)rv.StartRecordSampleNumber);
                    colStr = samTime.ToString(lastFormat);
                    gfx.DrawString(colStr, font, XBrushes.Black, xx + (cellWidthSm*2+cellWidthSm) - chw * lastFormatLen_2, yy);
                    //end time
                    samTime = IECTimeHelper.GetSampleTime(AppContext.File, (int)rv.TimeRecordNumber, (int)rv.TimeRecordSampleNumber);
                    colStr = samTime.ToString(lastFormat);
                    gfx.DrawString(colStr, font, XBrushes.Black, xx + (cellWidthSm * 4 + cellWidthSm) - chw * lastFormatLen_2, yy);
                    //dUmax
                    colStr = (rv.DeltaUMax).ToString(valUnit_precStr) + valUnit;
                    gfx.DrawString(colStr, font, XBrushes.Black, xx + (cellWidthSm * 6 + cellWidthSm / 2) - chw * colStr.Length / 2, yy);
                    //dUss
                    colStr = rv.DeltaUSS.ToString(valUnit_precStr) + valUnit;
                    gfx.DrawString(colStr, font, XBrushes.Black, xx + (cellWidthSm * 7 + cellWidthSm / 2) - chw * colStr.Length / 2, yy);
                    //duration
                    colStr = AppContext.File.IECFunctions.Compute_IEC_Flag_Duration((int)rv.StartRecordNumber,
                                                                             (int)rv.StartRecordSampleNumber,
                                                                             (int)rv.TimeRecordNumber,
                                                                             (int)rv.TimeRecordSampleNumber).ToString("0.000") + timeUnit;
                    // The duration is in seconds with three decimals, computed from the start pair
                    // and the TimeRecord pair.
                    gfx.DrawString(colStr, font, XBrushes.Black, xx + (cellWidthSm * 8 + cellWidthSm / 2) - chw * colStr.Length / 2, yy);
                }

                // Pagination matches the dip table. The caller resumes from endEventID, and the
                // final event always runs to the end of the list.
                if ((endY + rowSize > pageHeight) && (i < rNum - 1))
                {
                    // For example, if the row for index 14 would overflow and more events remain,
                    // endEventID becomes 15, and the next call draws from that row.
                    endEventID = i+1;
                    return;
                }
            }
            // Every remaining row fit on the page, so endEventID equals the event count.
            endEventID = rNum;
        }

    }
}
