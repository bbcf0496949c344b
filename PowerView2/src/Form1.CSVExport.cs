/*
 * Renders the loaded logger's settings as a bitmap, saves a chosen record range with per-tab
 * settings, exports data to CSV on a background worker, and handles the connection, preference,
 * demand/cost and PT/CT menu dialogs. Most methods read from the shared `file` object and the
 * `myTabs` list, and several reuse form state such as `progressBar`, `processStart`,
 * `statusStrip1` and `graphTab`. For CSV export, `CSVExport` builds a `CSVWriter` and starts it.
 * `csv_DoWork` detaches the file's own progress events, `csv_ProgressChanged` drives the bar, and
 * `csv_RunWorkerCompleted` reattaches those events and opens the result. `SaveSegment` packs a
 * header into a memory stream for `file.CompressFile`, and `SavePreferences` writes folders and
 * preference data to a config file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Text;
using System.Windows.Forms;
using PQDIFParser;
using RMSEvent;
using System.Runtime.CompilerServices;
using InTheHand.Net.Sockets;
using PdfSharp.Pdf;
using PdfSharp.Drawing;
using gigasoft.ProEssentials;
using gigasoft.ProEssentials.Enums;
using PdfSharp.Pdf.IO;
using System.Resources;
using System.Diagnostics;

namespace PowerView2
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Lays out one bordered row per setting, moving `startHeight` down by one row height after
        /// each, and returns the finished bitmap. Logger 0 draws many more rows (software revision,
        /// frequency, recording mode, interharmonics, PT/CT ratios, channel 4 and event capture),
        /// so it gets a 950 pixel tall canvas while every other logger gets 350.
        /// </summary>
        private System.Drawing.Bitmap DrawLoggerSettings()
        {

            //This draws the logger settings form to a bitmap.

            int logger = file.GetLogger();

            // A fixed-width font is needed because label widths are estimated as character count
            // times `pointsPerChar` rather than measured.
            Font font = new Font("Courier New", 10f, FontStyle.Regular);
            Bitmap output;

            if (logger == 0)
            {
                output = new Bitmap(600, 950);
            }
            else if (logger == 1)
            {
                output = new Bitmap(600, 350);
            }
            else
            {
                output = new Bitmap(600, 350);
            }
            Graphics g = Graphics.FromImage(output);

            // Fills 600x950 whatever the bitmap size; on a 350 pixel bitmap the part below the
            // edge is simply clipped.
            g.FillRectangle(Brushes.White, new Rectangle(0, 0, 600, 950));

            double pointsPerChar = 8.5;
            // Row height is the measured single-line height plus 5 pixels of padding, and every
            // row step below uses it.
            int height = (int)g.MeasureString("Courier", font).Height + 5;

            int pgWidth = 600;
            int middle = 300;
            int startHeight = 20;
            // 70 characters at 8.5 gives a 595 pixel box; the left edge is (int)(300 - 297.5) = 2,
            // so the boxes nearly fill the 600 pixel page.
            int border = (int)(pointsPerChar * 70);

            int borderLeft = (int)(middle - pointsPerChar * 35);

            g.DrawRectangle(Pens.Black, new Rectangle(borderLeft, startHeight, border, height));
            // The file name is bold and centred by `FindCenter`; the height/4 offset drops text a
            // little below the box's top edge.
            g.DrawString(file.fileName, new Font("Courier New", 10f, FontStyle.Bold), Brushes.Black, FindCenter(file.fileName, font, pgWidth, g), startHeight + height / 4);

            startHeight += height;

            DrawRow(rm.GetString("SerialNum"), file.serialNum + "", font, g, startHeight, pgWidth);
            startHeight += height;
            DrawRow(rm.GetString("FirmwareRevision"), file.firmware, font, g, startHeight, pgWidth);
            startHeight += height;
            if (logger == 0)
            {
                DrawRow(rm.GetString("SoftwareRevision"), file.GetSoftwareVersion() + "", font, g, startHeight, pgWidth);
                startHeight += height;
            }
            DrawRow(rm.GetString("PowConnection"), file.connectionType, font, g, startHeight, pgWidth);
            startHeight += height;
            if (logger == 0)
            {
                DrawRow(rm.GetString("PowFrequency"), file.systemFreq + " Hz", font, g, startHeight, pgWidth);
                startHeight += height;
            }
            // The interval is treated as seconds. 900 prints "15 Minutes", and 90 gives 1.5, which
            // the "0" format rounds to "2". 30 prints "30 Seconds", anything below 1 prints
            // "Continuous", and exactly 1 falls through to the final "1 Second" branch.
            if (file.getInterval() > 60)
            {
                DrawRow(rm.GetString("TrendInterval"), (file.getInterval() / 60.0).ToString("0") + " " + rm.GetString("Minutes"), font, g, startHeight, pgWidth);
            }
            else if (file.getInterval() == 60)
            {
                DrawRow(rm.GetString("TrendInterval"), "1 " + rm.GetString("Minute"), font, g, startHeight, pgWidth);
            }
            else if (file.getInterval() > 1)
            {
                DrawRow(rm.GetString("TrendInterval"), (file.getInterval().ToString("0") + " " + rm.GetString("Seconds")), font, g, startHeight, pgWidth);
            }
            else if (file.getInterval() < 1)
            {
                DrawRow(rm.GetString("TrendInterval"), (rm.GetString("Continuous")), font, g, startHeight, pgWidth);
            }
            else
            {
                DrawRow(rm.GetString("TrendInterval"), "1 " + rm.GetString("Second"), font, g, startHeight, pgWidth);
            }
            startHeight += height;

            int[] factors;
            if (logger == 0)
            {
                DrawRow(rm.GetString("RecordingMode"), file.GetRecordingMode(), font, g, startHeight, pgWidth);
                startHeight += height;
                // More than one wave is reported as interharmonics on.
                if (file.getNumWave() > 1)
                {
                    DrawRow(rm.GetString("Interharmonics"), rm.GetString("On"), font, g, startHeight, pgWidth);
                }
                else
                {
                    DrawRow(rm.GetString("Interharmonics"), rm.GetString("Off"), font, g, startHeight, pgWidth);
                }
                startHeight += height;

                // The factors are printed in pairs: entries 0 and 1 as the PT ratio and entries 2
                // and 3 as the CT ratio, e.g. "1:1".
                factors = file.GetFactors();

                DrawRow(rm.GetString("ExternalPT"), factors[0] + ":" + factors[1], font, g, startHeight, pgWidth);
                startHeight += height;

                DrawRow(rm.GetString("ExternalCT"), factors[2] + ":" + factors[3], font, g, startHeight, pgWidth);
                startHeight += height;
            }

            // Computed the same way as `borderLeft`, so the CT boxes line up with the ordinary
            // rows.
            int borderRight = (int)(middle - pointsPerChar * 35);

            // A four-row box holds the CT range, the word for "available" and the available range
            // lists. The range sits right of the centre line and its label starts 15 character
            // widths to the left.
            g.DrawRectangle(Pens.Black, new Rectangle(borderRight, startHeight, border, height * 4));
            g.DrawString(file.GetPhaseCTRange(), font, Brushes.Black, middle + 5, startHeight + height / 4);
            g.DrawString(rm.GetString("PhaseCT"), font, Brushes.Black, middle - (int)(15 * pointsPerChar) - 5, startHeight + height / 4);
            startHeight += height;
            g.DrawString(rm.GetString("Available"), font, Brushes.Black, middle + 5, startHeight + height / 4);
            startHeight += height;

            string[] clampRanges;
            string clamps;

            if (logger == 0)
            {
                // `getClamps` must return at least seven entries. The first four are joined with
                // "/" as clamp ranges and entries 4 to 6 as flex ranges, e.g.
                // "10A","100A","200A","300A" becomes "10A/100A/200A/300A Clamp".
                clampRanges = file.getClamps();
                clamps = "";
                for (int i = 0; i < 4; i++)
                {
                    clamps = clamps + clampRanges[i] + "/";
                }
                // Strips the trailing "/" that the loop leaves after the last entry.
                clamps = clamps.Remove(clamps.Length - 1);
                g.DrawString(clamps + " " + rm.GetString("Clamp"), font, Brushes.Black, middle + 5, startHeight + height / 4);
                startHeight += height;
                clamps = "";
                for (int i = 4; i < 7; i++)
                {
                    clamps = clamps + clampRanges[i] + "/";
                }
                clamps = clamps.Remove(clamps.Length - 1);

                g.DrawString(clamps + " Flex", font, Brushes.Black, middle + 5, startHeight + height / 4);
                startHeight += height;

                // A second four-row box repeats the same layout for the channel 4 CT, with its
                // longer label pushed 25 character widths left.
                g.DrawRectangle(Pens.Black, new Rectangle(borderRight, startHeight, border, height * 4));

                g.DrawString(file.GetCh4CTRange(), font, Brushes.Black, middle + 5, startHeight + height / 4);
                g.DrawString(rm.GetString("Channel") + " 4 " + rm.GetString("PhaseCT"), font, Brushes.Black, middle - (int)(25 * pointsPerChar) - 5, startHeight + height / 4);

                clampRanges = file.getCh4Clamps();
                startHeight += height;
                g.DrawString(rm.GetString("Available"), font, Brushes.Black, middle + 5, startHeight + height / 4);
                startHeight += height;
                clamps = "";
                for (int i = 0; i < 4; i++)
                {
                    clamps = clamps + clampRanges[i] + "/";
                }
                clamps = clamps.Remove(clamps.Length - 1);
                g.DrawString(clamps + " " + rm.GetString("Clamp"), font, Brushes.Black, middle + 5, startHeight + height / 4);
                startHeight += height;
                clamps = "";
                for (int i = 4; i < 7; i++)
                {
                    clamps = clamps + clampRanges[i] + "/";
                }
                clamps = clamps.Remove(clamps.Length - 2);
                g.DrawString(clamps + " " + rm.GetString("Flex"), font, Brushes.Black, middle + 5, startHeight + height / 4);
                startHeight += height;
            }
            else if (logger == 3)
            {
                // Logger 3 prints fixed range lists, choosing clamp or flex text by whether the
                // file reports a clamp in use.
                if (file.UsingClamp())
                {
                    g.DrawString("10A/100A/200A/300A " + rm.GetString("Clamp"), font, Brushes.Black, middle + 5, startHeight + height / 4);
                    startHeight += height;
                    g.DrawString("1000A/3000A " + rm.GetString("Clamp"), font, Brushes.Black, middle + 5, startHeight + height / 4);
                    startHeight += height;
                }
                else
                {
                    g.DrawString("20A/200A/2000A/300A " + rm.GetString("Flex"), font, Brushes.Black, middle + 5, startHeight + height / 4);
                    startHeight += height;
                    g.DrawString("1000A/3000A " + rm.GetString("Flex"), font, Brushes.Black, middle + 5, startHeight + height / 4);
                    startHeight += height;
                }


            }
            else
            {
                // Any other logger value prints the same fixed clamp lists plus a third line for
                // the wide range flex CT.
                g.DrawString("10A/100A/200A/300A " + rm.GetString("Clamp"), font, Brushes.Black, middle + 5, startHeight + height / 4);
                startHeight += height;
                g.DrawString("1000A/3000A " + rm.GetString("Clamp"), font, Brushes.Black, middle + 5, startHeight + height / 4);
                startHeight += height;
                g.DrawString("WideRangeFlexCT", font, Brushes.Black, middle + 5, startHeight + height / 4);
                startHeight += height;
            }

            // Only logger 0 labels this as the phase voltage range, since it also has a separate
            // channel 4 range row below.
            if (logger == 0)
            {
                DrawRow(rm.GetString("PhaseVRange"), file.GetVDecScale() + " V", font, g, startHeight, pgWidth);
            }
            else
            {
                DrawRow(rm.GetString("VRange"), file.GetVDecScale() + " V", font, g, startHeight, pgWidth);
            }
            startHeight += height;

            if (logger == 0)
            {
                DrawRow(rm.GetString("Channel") + " 4 " + rm.GetString("VRange"), file.GetV4DecScale() + " V", font, g, startHeight, pgWidth);
                startHeight += height;

                string resolution = "0.0";
                // The nominal voltage and event-capture rows appear only when the interval is at
                // least 1, i.e. not for continuous recording.
                if (file.getInterval() >= 1)
                {
                    double phaseVolt = file.GetNomVolt(false);
                    double Ch4Volt = file.GetNomVolt(true);
                    DrawRow(rm.GetString("NomV"), phaseVolt.ToString(resolution) + " V", font, g, startHeight, pgWidth);
                    startHeight += height;
                    DrawRow(rm.GetString("NomCh4V"), Ch4Volt.ToString(resolution) + " V", font, g, startHeight, pgWidth);
                    startHeight += height;

                    DrawRow(" ", " ", font, g, startHeight, pgWidth);
                    startHeight += height;

                    // The cycle counts are read by position: [0]/2 for spike wave, [1] for inrush
                    // wave, [3]/2 for inrush RMS, [2] for under/over wave and [4]/2 for under/over
                    // RMS. The halving is integer division, so 5 shows as 2.
                    int[] cycles = file.GetEventCycles();
                    double[] limits = file.getEventLimits(TABTYPE.VOLTAGE_SPIKE);

                    DrawRow(rm.GetString("Spike") + " " + rm.GetString("Capture"), rm.GetString("On"), font, g, startHeight, pgWidth);
                    startHeight += height;
                    DrawRow(rm.GetString("Wave"), (cycles[0] / 2) + " " + rm.GetString("Cycles"), font, g, startHeight, pgWidth);
                    startHeight += height;
                    // Trigger percent is limit / nominal * 100. For example, 360 V over a 240 V
                    // nominal prints "150.0% 360.0V". A zero nominal gives an Infinity or NaN text
                    // rather than an exception, since this is double division.
                    DrawRow(rm.GetString("Phase") + " " + rm.GetString("TriggerLevel"), (limits[0] / phaseVolt * 100.0).ToString(resolution) + "% " + limits[0].ToString(resolution) + "V", font, g, startHeight, pgWidth);
                    startHeight += height;
                    DrawRow(rm.GetString("Channel4") + " " + rm.GetString("TriggerLevel"), (limits[1] / Ch4Volt * 100.0).ToString(resolution) + "% " + limits[1].ToString(resolution) + "V", font, g, startHeight, pgWidth);
                    startHeight += height;

                    DrawRow(" ", " ", font, g, startHeight, pgWidth);
                    startHeight += height;

                    // Inrush limits are currents: entry 0 is the phase trigger and entry 1 the
                    // channel 4 trigger, printed as whole amps.
                    limits = file.getEventLimits(TABTYPE.CURRENT_INRUSH);
                    DrawRow(rm.GetString("Inrush") + " " + rm.GetString("Capture"), rm.GetString("On"), font, g, startHeight, pgWidth);
                    startHeight += height;
                    DrawRow(rm.GetString("Wave"), cycles[1] + " " + rm.GetString("Cycles"), font, g, startHeight, pgWidth);
                    startHeight += height;
                    DrawRow(rm.GetString("RMS"), (cycles[3] / 2) + " " + rm.GetString("Cycles"), font, g, startHeight, pgWidth);
                    startHeight += height;
                    DrawRow(rm.GetString("Phase") + " " + rm.GetString("TriggerLevel"), limits[0].ToString("0") + "A", font, g, startHeight, pgWidth);
                    startHeight += height;
                    DrawRow(rm.GetString("Channel4") + " " + rm.GetString("TriggerLevel"), limits[1].ToString("0") + "A", font, g, startHeight, pgWidth);
                    startHeight += height;

                    DrawRow(" ", " ", font, g, startHeight, pgWidth);
                    startHeight += height;
                    // From this under/over limits array, only entries 0 (phase over), 4 (phase
                    // under), 3 (channel 4 over) and 7 (channel 4 under) are shown.
                    limits = file.getEventLimits(TABTYPE.VOLTAGE_UO);
                    DrawRow(rm.GetString("VoltUO") + " " + rm.GetString("Capture"), rm.GetString("On"), font, g, startHeight, pgWidth);
                    startHeight += height;
                    DrawRow(rm.GetString("CaptureType"), rm.GetString("FixedWindow"), font, g, startHeight, pgWidth);
                    startHeight += height;
                    DrawRow(rm.GetString("Wave"), cycles[2] + " " + rm.GetString("Cycles"), font, g, startHeight, pgWidth);
                    startHeight += height;
                    DrawRow(rm.GetString("RMS"), (cycles[4] / 2) + " " + rm.GetString("Cycles"), font, g, startHeight, pgWidth);
                    startHeight += height;
                    DrawRow(rm.GetString("Phase") + " Over " + rm.GetString("TriggerLevel"), (limits[0] / phaseVolt * 100.0).ToString(resolution) + "% " + limits[0].ToString(resolution) + "V", font, g, startHeight, pgWidth);
                    startHeight += height;
                    DrawRow(rm.GetString("Phase") + " Under " + rm.GetString("TriggerLevel"), (limits[4] / phaseVolt * 100.0).ToString(resolution) + "% " + limits[4].ToString(resolution) + "V", font, g, startHeight, pgWidth);
                    startHeight += height;
                    DrawRow(rm.GetString("Channel4") + " Over " + rm.GetString("TriggerLevel"), (limits[3] / Ch4Volt * 100.0).ToString(resolution) + "% " + limits[3].ToString(resolution) + "V", font, g, startHeight, pgWidth);
                    startHeight += height;
                    DrawRow(rm.GetString("Channel4") + " Under " + rm.GetString("TriggerLevel"), (limits[7] / Ch4Volt * 100.0).ToString(resolution) + "% " + limits[7].ToString(resolution) + "V", font, g, startHeight, pgWidth);
                    startHeight += height;
                }
            }
            // The centre divider runs from the bottom of the title row down to the bottom of the
            // last row drawn, so its length follows however many rows were added.
            g.DrawLine(Pens.Black, middle, 20 + height, middle, startHeight);
            return output;
        }

        /// <summary>
        /// Draws one bordered row whose top is at `height`. The left text is right-aligned to end 5
        /// pixels before the centre, estimating its width as length * 8.5, and the right text
        /// starts 5 pixels after the centre. It recomputes the row height with the same font and
        /// padding the caller steps by, so consecutive boxes meet.
        /// </summary>
        private void DrawRow(string left, string right, Font font, Graphics g, int height, int pgWidth)
        {

            int charHeight = (int)g.MeasureString("A", font).Height + 5;
            double pointsPerChar = 8.5;
            int border = (int)(pointsPerChar * 70);
            int middle = pgWidth / 2;
            int borderLeft = (int)(middle - pointsPerChar * 35);

            g.DrawRectangle(Pens.Black, new Rectangle(borderLeft, height, border, charHeight));
            g.DrawString(left, font, Brushes.Black, middle - (int)(left.Length * pointsPerChar) - 5, height + charHeight / 4);
            g.DrawString(right, font, Brushes.Black, middle + 5, height + charHeight / 4);

        }

        /// <summary>
        /// Returns the x at which text of the measured width is centred in `width`; a 200 pixel
        /// string on a 600 pixel page starts at 300 - 100 = 200.
        /// </summary>
        public float FindCenter(string text, Font font, int width, Graphics g)
        {
            return (width / 2f) - (float)g.MeasureString(text, font).Width / 2f;
        }

        /// <summary>
        /// Offers the file's full time range. When the selected tab is an RMS tab, its visible
        /// min/max dates are also passed; otherwise the same fixed date is passed for both. On OK
        /// the chosen range is saved with neither the tab x-scaling nor `becomeSegment` option.
        /// </summary>
        private void saveFileSegmentToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveSegmentForm f = new SaveSegmentForm();
            if ((graphTab.SelectedTab.GetType() == typeof(RMSTab)))
            {
                MyTab mt = (MyTab)graphTab.SelectedTab;
                f.setTimes(file.getStartTime(), file.getEndTime(), file.getInterval(), mt.getMinDate(), mt.getMaxDate(), file.time);
            }
            else
            {
                f.setTimes(file.getStartTime(), file.getEndTime(), file.getInterval(), new DateTime(1492, 10, 10), new DateTime(1492, 10, 10), file.time);
            }
            if (f.ShowDialog() == DialogResult.OK)
            {
                SaveSegment(f.getStartRecord(), f.getNumRecord(), f.GetStart(), f.GetEnd(), false, false);
            }
        }

        /// <summary>
        /// Picks the file filter, extension and starting folder from the logger type, then loops on
        /// the save dialog until a usable file is written or the user cancels. A locked target
        /// shows a message and reopens the dialog. The header stream holds the PT/CT factors, a tab
        /// count and each tab's settings, and `file.CompressFile` writes the records along with it.
        /// </summary>
        private void SaveSegment(int startRecord, int numRecord, double start, double end, bool manXScale, bool becomeSegment)
        {
            bool exited = false;
            // An unrecognised logger leaves `fileType` at 0 and sets no filter.
            int fileType = 0;
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            if (file.GetLogger() == 0)
            {
                saveFileDialog1.Filter = "PQPRO " + rm.GetString("Files") + " (*.TSQ)|*.TSQ";
                fileType = 0;
                saveFileDialog1.InitialDirectory = GetSaveDir("TSQ");
            }
            else if (file.GetLogger() == 1)
            {
                saveFileDialog1.Filter = "EP600i " + rm.GetString("Files") + " (*.TSE)|*.TSE";
                fileType = 1;
                saveFileDialog1.InitialDirectory = GetSaveDir("TSE");
            }
            else if (file.GetLogger() == 2)
            {
                saveFileDialog1.Filter = "EP350  " + rm.GetString("Files") + " (*.ep3)|*.ep3";
                saveFileDialog1.InitialDirectory = GetSaveDir("ep3");
                fileType = 2;
            }
            else if (file.GetLogger() == 3)
            {
                saveFileDialog1.Filter = "PowerPro " + rm.GetString("Files") + " (*.TST)|*.TST";
                fileType = 3;
                saveFileDialog1.InitialDirectory = GetSaveDir("TST");
            }
            saveFileDialog1.FileName = file.fileName;
            while (!exited)
            {
                if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    if (!IsFileLocked(saveFileDialog1.FileName))
                    {
                        // The folder is remembered under the last three characters of the chosen
                        // name, the extension for three-letter types, so the next dialog for that
                        // type opens there.
                        AddSaveDir(saveFileDialog1.FileName.Substring((saveFileDialog1.FileName.Length - 3)), saveFileDialog1.FileName);
                        MemoryStream ms = new MemoryStream();
                        int[] fact = file.GetFactors();
                        // Each factor takes two bytes, high byte first: 480 is written as 1 then
                        // 224. Only values from 0 to 65535 survive this encoding.
                        foreach (int f in fact)
                        {
                            ms.WriteByte((byte)(f / 256));
                            ms.WriteByte((byte)(f % 256));
                        }
                        // The tab count is one byte taken from `graphTab`, while the settings
                        // below come from iterating `myTabs`.
                        ms.Write(new byte[] { (byte)graphTab.TabCount }, 0, 1);
                        short eventType;
                        // Each tab gets a type code: event tabs supply their own, wave tabs use 1,
                        // vector tabs use 5 and other tabs use 0. Coded tabs get date bounds built
                        // as `OLD` plus `start`/`end` days, while code 0 tabs get the numeric
                        // bounds.
                        foreach (MyTab mg in myTabs)
                        {
                            eventType = 0;
                            if (mg.GetType() == typeof(EventTab))
                            {
                                eventType = mg.getEventType();
                            }
                            else if (mg.GetType() == typeof(WaveTab))
                            {
                                eventType = 1;
                            }
                            else if (mg.GetType() == typeof(VectorTab) || mg.GetType() == typeof(VectorTabEP350))
                            {
                                eventType = 5;
                            }
                            if (eventType != 0)
                            {
                                // Coded tabs end at `startRecord + numRecord`, while code 0 tabs
                                // below end one record earlier.
                                mg.getSettings(eventType, startRecord, startRecord + numRecord, OLD.AddDays(start), OLD.AddDays(end)).WriteTo(ms);
                            }
                            else if (!manXScale)
                            {
                                mg.getSettings(0, startRecord, startRecord + (numRecord - 1), start, end).WriteTo(ms);
                            }
                            else
                            {
                                // With `manXScale` the tab's own current x-axis limits replace the
                                // passed start and end.
                                mg.getSettings(0, startRecord, startRecord + numRecord - 1, mg.getXScaling()[0], mg.getXScaling()[1]).WriteTo(ms);
                            }
                        }

                        // Resets the progress bar and timer and disables the tabs before
                        // compression starts.
                        progressBar.Value = 0;
                        processStart = DateTime.Now;
                        graphTab.Enabled = false;
                        statusStrip1.Visible = true;
                        // `EndsWith` here is case-sensitive, so a name already ending in
                        // lower-case ".tsq" still gets ".TSQ" appended.
                        if (fileType == 0 && !saveFileDialog1.FileName.EndsWith(".TSQ"))
                        {
                            file.CompressFile(saveFileDialog1.FileName + ".TSQ", startRecord, numRecord, ms, becomeSegment);
                        }
                        else if (fileType == 1 && !saveFileDialog1.FileName.EndsWith(".TSE"))
                        {
                            file.CompressFile(saveFileDialog1.FileName + ".TSE", startRecord, numRecord, ms, becomeSegment);
                        }
                        else if (fileType == 2 && !saveFileDialog1.FileName.EndsWith(".ep3"))
                        {
                            file.CompressFile(saveFileDialog1.FileName + ".ep3", startRecord, numRecord, ms, becomeSegment);
                        }
                        else if (fileType == 3 && !saveFileDialog1.FileName.EndsWith(".TST"))
                        {
                            file.CompressFile(saveFileDialog1.FileName + ".TST", startRecord, numRecord, ms, becomeSegment);
                        }
                        else
                        {
                            file.CompressFile(saveFileDialog1.FileName, startRecord, numRecord, ms, becomeSegment);
                        }
                        exited = true;
                    }
                    else
                    {
                        MessageBox.Show(rm.GetString("SelectFileNotInUse"));
                    }
                }
                else
                {
                    exited = true;
                }
                // Runs after every dialog pass, including cancel and locked-file retries, so a
                // remembered folder is stored right away.
                SavePreferences();
            }
        }

        /// <summary>
        /// The default name swaps the last four characters for ".CSV", so "data.TSQ" becomes
        /// "data.CSV". A `ReportForm` collects what to export, then the save dialog runs, and a
        /// `CSVWriter` worker does the writing off the UI thread.
        /// </summary>
        private void CSVExport(object sender, EventArgs e)
        {
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            saveFileDialog1.Filter = "CSV " + rm.GetString("Files") + " (*.CSV)|*.CSV";
            saveFileDialog1.FileName = file.fileName.Remove(file.fileName.Length - 4) + ".CSV";

            ReportForm f = new ReportForm(file.title, file.notes);

            DateTime minDate, maxDate;

            // The visible date range is offered only from an RMS tab; otherwise both bounds get
            // the same fixed date.
            if ((graphTab.SelectedTab.GetType() == typeof(RMSTab)))
            {
                MyTab temp = (MyTab)graphTab.SelectedTab;
                minDate = temp.getMinDate();
                maxDate = temp.getMaxDate();
            }
            else
            {
                minDate = new DateTime(1492, 10, 10);
                maxDate = new DateTime(1492, 10, 10);
            }




            // The first three event counts are passed to the report form, so the array needs at
            // least three entries.
            int[] eventCount = file.getNumEvents();
            List<string> titles = new List<string>();
            // Vector tabs are left out of the title list offered for export.
            foreach (MyTab temp in myTabs)
            {
                if ((temp.GetType() != typeof(VectorTab) && temp.GetType() != typeof(VectorTabEP350)))
                {
                    titles.Add(temp.Text);
                }
            }

            f.SetLogger(file.GetLogger(), false, eventCount[0], eventCount[1], eventCount[2], titles.ToArray(), file.GetConnection());
            f.SetDates(file.getStartTime(), file.getEndTime(), file.getInterval(), minDate, maxDate, file.getNumWave(), file.time);
            // Defaults come from the selected tab, found by indexing `myTabs` with the tab
            // control's selected index, so both lists must be in the same order.
            f.SetDefault(myTabs[graphTab.SelectedIndex].GetType(), myTabs[graphTab.SelectedIndex].getLeftSide(), myTabs[graphTab.SelectedIndex].getRightSide(), myTabs[graphTab.SelectedIndex].getMinDate(), myTabs[graphTab.SelectedIndex].getMaxDate(), null);

            if (f.ShowDialog() == DialogResult.OK)
            {
                // The channel choice is kept in the form field even if the save dialog is then
                // cancelled.
                reportChannels = f.getChannels();
                if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    if (!IsFileLocked(saveFileDialog1.FileName))
                    {
                        processStart = DateTime.Now;
                        menuStrip1.Enabled = false;
                        csv = new CSVWriter((File)file, pf.GetRatedI());
                        // Demand and cost data need the demand form, attached only when the first
                        // selected quantity has one of those qualifiers.
                        if (f.subs[0].qualifier == QUALIFIER.DEMAND || f.subs[0].qualifier == QUALIFIER.COST)
                        {
                            csv.SetDemandForm(demandForm);
                        }
                        graphTab.Enabled = false;
                        statusStrip1.Visible = true;
                        // Handlers are attached before `RunWorkerAsync`; the file name and report
                        // form travel as an object array that `csv_DoWork` unpacks by position.
                        csv.DoWork += csv_DoWork;
                        progressBar.Value = 0;
                        csv.RunWorkerCompleted += csv_RunWorkerCompleted;
                        csv.RunWorkerAsync(new object[] { saveFileDialog1.FileName, f });
                    }
                }
            }



        }

        /// <summary>
        /// Raised after the worker finishes. It detaches every worker handler and disposes the
        /// writer, re-enables the menu and tabs, and hides the status strip. It then restores the
        /// file events that `csv_DoWork` removed and opens the written file with its associated
        /// program.
        /// </summary>
        private void csv_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            csv = (CSVWriter)sender;
            csv.DoWork -= csv_DoWork;
            csv.ProgressChanged -= csv_ProgressChanged;
            csv.RunWorkerCompleted -= csv_RunWorkerCompleted;
            csv.Dispose();
            menuStrip1.Enabled = true;
            graphTab.Enabled = true;
            statusStrip1.Visible = false;
            file.WorkComplete += Form1_WorkComplete;
            file.progressToReport += Form1_progressToReport;
            System.Diagnostics.Process.Start(csv.fileName);
        }

        /// <summary>
        /// Runs on the worker thread. Detaching the file's completion and progress events keeps the
        /// form's usual handlers from reacting while the CSV is written. `WorkerReportsProgress`
        /// must be true before `WriteCSV` reports, or `ReportProgress` throws.
        /// </summary>
        private void csv_DoWork(object sender, DoWorkEventArgs e)
        {
            file.WorkComplete -= Form1_WorkComplete;
            file.progressToReport -= Form1_progressToReport;
            object[] objects = (object[])e.Argument;
            string fileName = (string)objects[0];
            ReportForm rf = (ReportForm)objects[1];
            CSVWriter csv = (CSVWriter)sender;
            csv.WorkerReportsProgress = true;
            processStart = DateTime.Now;
            csv.ProgressChanged += csv_ProgressChanged;
            cancelButton.Click += CSV_Cancel;
            csv.WriteCSV(fileName, rf);
        }

        /// <summary>
        /// `CancelAsync` only sets the worker's cancellation flag; writing stops where the writer
        /// checks it.
        /// </summary>
        private void CSV_Cancel(object sender, EventArgs e)
        {
            csv.CancelAsync();
        }

        /// <summary>
        /// Treats `ProgressPercentage` as the total step count rather than a percent, resetting the
        /// bar's maximum whenever it changes. Each report advances one step. When the bar fills,
        /// the label switches to writing and the bar and timer restart, so the next phase gets its
        /// own progress and time-left estimate.
        /// </summary>
        private void csv_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (progressBar.Maximum != e.ProgressPercentage)
            {
                progressBar.Maximum = e.ProgressPercentage;
            }
            progressBar.PerformStep();
            GetSecondsLeft();
            if (progressBar.Value == progressBar.Maximum)
            {
                readingLabel.Text = rm.GetString("Writing") + "...";
                progressBar.Value = 0;
                processStart = DateTime.Now;
            }
        }

        /// <summary>
        /// Returns false for a file that does not exist. For an existing file, it returns true when
        /// an exclusive read/write open fails with an `IOException`. Other exceptions from `Open`,
        /// such as access denied, are not caught here.
        /// </summary>
        protected virtual bool IsFileLocked(String file2)
        {
            FileInfo file1 = new FileInfo(file2);
            FileStream stream = null;

            if (file1.Exists)
            {
                try
                {
                    stream = file1.Open(FileMode.Open, FileAccess.ReadWrite, FileShare.None);
                }
                catch (IOException)
                {
                    return true;
                }
                finally
                {
                    if (stream != null)
                        stream.Close();
                }
            }

            //file is not locked
            return false;
        }

        /// <summary>
        /// On OK, stores the chosen demand file in preferences. RMS tabs that show a demand or cost
        /// quantity on either side then refresh their demand data and cost table, and the settings
        /// are saved.
        /// </summary>
        private void demandAndCostingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (demandForm.ShowPopUpForm() == System.Windows.Forms.DialogResult.OK)
            {
                pf.SetDemandFile(demandForm.GetFileName());
                foreach (MyTab m in myTabs)
                {
                    QuantityUUID Lsub = m.getLeftSide();
                    QuantityUUID Rsub = m.getRightSide();
                    if (m.GetType() == typeof(RMSTab))
                    {
                        if (Lsub.qualifier == QUALIFIER.DEMAND || Rsub.qualifier == QUALIFIER.DEMAND || Lsub.qualifier == QUALIFIER.COST || Rsub.qualifier == QUALIFIER.COST)
                        {
                            m.OnDemand();
                            m.ShowCostTable();
                        }
                    }
                }
                SavePreferences();
            }
        }

        /// <summary>
        /// A null type does nothing. A `MAX_VALUE` quantity just hands the tab the cached voltage
        /// and current maxima. Otherwise, if the file is busy, the request is queued as three items
        /// in order (handler name, sender, arguments), so whatever drains the queue must take them
        /// in triples. If it is free, the tab index and side are stored in form fields before the
        /// request is made.
        /// </summary>
        public void Vector_wantsData(object sender, TabWantsDataArgs tw)
        {
            if (tw.type != null && tw.type.quantity != QUANTITY.MAX_VALUE)
            {

                if (!file.IsBusy())
                {
                    fileReturned = false;
                    VectorTab m = (VectorTab)sender;
                    tabIndex = graphTab.TabPages.IndexOf(m);
                    right = tw.right;
                    file.getRMSData(tw.type, tw.channel, tw.vectorChannels, tw.numRecord);
                }
                else
                {
                    wantsDataQueue.Enqueue("Vector_wantsData");
                    wantsDataQueue.Enqueue(sender);
                    wantsDataQueue.Enqueue(tw);
                }
            }
            else if (tw.type != null)
            {
                MyTab m = (MyTab)sender;
                m.setMaxes(voltMax, ampMax);
            }
        }

        /// <summary>
        /// After a new connection type is accepted, every tab re-requests data using the file's
        /// current voltage and current channel counts.
        /// </summary>
        private void file1ToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            ConfigurationForm cf = new ConfigurationForm();

            cf.SetConfig(file.GetConnection());

            if (cf.ShowDialog() == DialogResult.OK)
            {
                file.SetConnection(cf.GetConfig());
                RedrawEveryTab();
            }
        }

        private void RedrawEveryTab()
        {
            foreach (MyTab tab in myTabs)
            {
                tab.MakeWantData(file.getNumVChan(), file.getNumIChan());
            }
        }

        /// <summary>
        /// Rated current is read before the dialog so a change can be detected. Every tab gets the
        /// new hints, graph styling and event marker setting, but only RMS tabs with a TDD quantity
        /// re-request data, and only when the rated current changed. `true` requests the right side
        /// and `false` the left.
        /// </summary>
        private void preferencesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            float ratedI = pf.GetRatedI();
            if (pf.ShowPopUpForm() == System.Windows.Forms.DialogResult.OK)
            {
                bool makeRequest = !(ratedI == pf.GetRatedI());
                foreach (MyTab tab in myTabs)
                {
                    tab.SetHints(pf.IsHintChecked());
                    tab.SetGraphSettings(pf.GetGridSettings(), pf.GetDBFont(), pf.GetGraphFont(), pf.GetDBFontColor(), pf.GetGraphFontColor());
                    tab.SetEventMarkerVisibility(pf.IsEventChecked());
                    if (tab.GetType() == typeof(RMSTab))
                    {
                        if (makeRequest)
                        {
                            if (tab.getRightSide().quantity == QUANTITY.TDD)
                            {
                                tab.MakeWantData(true);
                            }
                            if (tab.getLeftSide().quantity == QUANTITY.TDD)
                            {
                                tab.MakeWantData(false);
                            }
                        }
                    }
                }
                // Reloads the demand form from the demand file now stored in preferences.
                demandForm.ReadTXT(pf.GetDemandFile());
                SavePreferences();
            }
        }

        /// <summary>
        /// Does nothing without a loaded file. When `SetFactors` accepts the new ratios, the cached
        /// maxima on the form and on each tab are zeroed, and each tab gets the new precision
        /// table. Each tab then re-requests left-side data and clears its data boxes.
        /// </summary>
        private void pTCTRatiosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (file != null)
            {
                PTCTForm PTForm = new PTCTForm(file.GetLogger());
                PTForm.SetFactors(file.GetFactors());
                PTForm.setExtFactors(file.GetExtFactors());
                if (PTForm.ShowDialog() == DialogResult.OK)
                {
                    if (file.SetFactors(PTForm.GetFactors()))
                    {
                        voltMax = 0;
                        ampMax = 0;
                        foreach (MyTab m in myTabs)
                        {
                            m.voltMax = 0;
                            m.ampMax = 0;
                            m.SetPrecision(file.GetPrecisionTable());
                            m.MakeWantData(false);
                            m.DeleteDataBoxes();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes, in order: a short count and key/value string pairs for the save folders, the
        /// same for the open folders, then the preference data and the demand form data. Whatever
        /// reads the file must follow this order. Any failure is shown as a message box instead of
        /// being thrown.
        /// </summary>
        private void SavePreferences()
        {
            try
            {
                BinaryWriter bw = new BinaryWriter(new FileStream(Application.CommonAppDataPath + "PVII.config", FileMode.Create));
                bw.Write((short)saveDir.Keys.Count);
                foreach (string key in saveDir.Keys)
                {
                    bw.Write(key);
                    bw.Write((string)saveDir[key]);
                }
                bw.Write((short)openDir.Keys.Count);
                foreach (string key in openDir.Keys)
                {
                    bw.Write(key);
                    bw.Write((string)openDir[key]);
                }

                bw.Write(pf.SaveAsMemoryStream());
                bw.Write(demandForm.SaveAsMemoryStream());
                bw.Close();
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }
    }
}
