/*
 * Menu, tab and background-worker handlers for the main window. The calibration export writes the
 * open TSQ file's option flags, clock data and per-frequency calibration tables to a CSV, one row
 * at a time. The PQS report, the IEC report and the TSE-to-TXT export each collect settings
 * through a dialog and then hand the work to RunCancellableTask. Each progress callback updates
 * the progress display and then spins while Wait is true. Several handlers share window state:
 * hotTab, set by a right-click, is used by the rename and remove actions; WorkerSuccess and
 * WorkerErrorMessage carry the outcome from DoWork to RunWorkerCompleted; and the tab handlers
 * keep myTabs and the two Bluetooth lists in step with graphTab.
 */
using Gigasoft.ProEssentials;
using Maker.Forms;
using PowerView2.Elements.CEF;
using PowerView2.Files.FileHelpers;
using PowerView2.Forms.IEC;
using PowerView2.Interfaces;
using PowerView2.Tabs;
using PowerView2.Tabs.Bluetooth;
using PowerView2.Tabs.CWEvents;
using PQProFramework.Communication;
using PQProFramework.Data;
using PQProFramework.Data.Info;
using PQProFramework.Data.HeaderStructs.TSQ;
using PQProFramework.Forms.WiFi;
using PQProFramework.Helpers;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Net.NetworkInformation;
using System.Collections.Concurrent;
using System.ComponentModel;
using PowerView2.Tabs.INET;
using System.Timers;
using System.Net.Sockets;
using PowerView2.Trackers;
using PowerView2.Elements.PQS;
using PowerView2.Forms.PQS;
using PowerView2.Properties;
using PowerView2.Helpers;

namespace PowerView2
{
    public partial class MainWindow : Form, ITranslatable
    {
        /// <summary>
        /// Exports calibration factors only when the open file is a TSQFile. When no file is open,
        /// or the open file is another type, the else branch shows a notice for an EP600i file; for
        /// any other type it does nothing.
        /// </summary>
        private void calFactorsToolStripMenuItem_Click(object sender, EventArgs e)
        {


                // The `as` cast gives null for anything that is not a TSQFile, and that null sends
                // control to the EP600i branch at the end of the method.
                TSQFile file = (PowerView2.Framework.AppContext.File as TSQFile);

                SaveFileDialog fd = DirectoryHelper.GetSaveFileDialog("CSV", "CSV", "", "");
                DialogResult dialog;
                string fileName = null;

                // Lookup table indexed by the RTC calibration index read from the file header; the
                // entry at that index is written as the cell after "RTC Cal:".
                int[] rtccals = { 0, -2, -4, -6, -8, -10, -12, -14, -16, -18, -20, -22, -24, -26, -28, -31, -33, -35, -37, -39, -41, -43, -45, -47, -49, -51, -53, -55, -57, -59, -61, -63, 0, 4, 8, 12, 16, 20, 24, 28, 33, 37, 41, 45, 49, 53, 57, 61, 65, 69, 73, 77, 81, 85, 90, 94, 98, 102, 106, 110, 114, 118, 122, 126 };

                if (file != null)
                {
                    dialog = VerifyLockedHelper.ShowDialog(fd); //show fd and verify if locked
                    fileName = fd.FileName;
                    if (dialog == DialogResult.OK)
                    {
                        // Throughout this block, Submit adds cells to the pending row and Write
                        // closes that row, so a Write with nothing submitted leaves a blank spacer
                        // row. The creator is disposed when the using block ends, after the last
                        // row.
                        using (PowerView2.Elements.CAL.CALCreator cc = new PowerView2.Elements.CAL.CALCreator(fileName))
                        {
                            int i;
                            // Number of option names placed beside each of the first two header
                            // rows.
                            int optCols = 6;
                            PQProFramework.Data.Option options = file.HeadersInfo.Options;
                            List<string> optionsArray = new List<string>();
                            DateTime[] times;

                            int RTCIndex;


                            // Each set flag adds one short name, in this fixed order. The nine
                            // spare flags all add "SPARE", so the list holds at most one entry per
                            // flag.
                            if ((options & PQProFramework.Data.Option.Bluetooth) > 0)
                            {
                                optionsArray.Add("BT");
                            }
                            if ((options & PQProFramework.Data.Option.GPS) > 0)
                            {
                                optionsArray.Add("GPS");
                            }
                            if ((options & PQProFramework.Data.Option.MIV) > 0)
                            {
                                optionsArray.Add("MIV");
                            }
                            if ((options & PQProFramework.Data.Option.CW) > 0)
                            {
                                optionsArray.Add("XCW");
                            }
                            if ((options & PQProFramework.Data.Option.WiFi) > 0)
                            {
                                optionsArray.Add("WiFi");
                            }
                            if ((options & PQProFramework.Data.Option.Fix) > 0)
                            {
                                optionsArray.Add("Fix");
                            }
                            if ((options & PQProFramework.Data.Option.SpareH) > 0)
                            {
                                optionsArray.Add("SPARE");
                            }
                            if ((options & PQProFramework.Data.Option.SpareI) > 0)
                            {
                                optionsArray.Add("SPARE");
                            }
                            if ((options & PQProFramework.Data.Option.SpareJ) > 0)
                            {
                                optionsArray.Add("SPARE");
                            }
                            if ((options & PQProFramework.Data.Option.SpareK) > 0)
                            {
                                optionsArray.Add("SPARE");
                            }
                            if ((options & PQProFramework.Data.Option.SpareL) > 0)
                            {
                                optionsArray.Add("SPARE");
                            }
                            if ((options & PQProFramework.Data.Option.SpareM) > 0)
                            {
                                optionsArray.Add("SPARE");
                            }
                            if ((options & PQProFramework.Data.Option.SpareN) > 0)
                            {
                                optionsArray.Add("SPARE");
                            }
                            if ((options & PQProFramework.Data.Option.SpareO) > 0)
                            {
                                optionsArray.Add("SPARE");
                            }
                            if ((options & PQProFramework.Data.Option.SpareP) > 0)
                            {
                                optionsArray.Add("SPARE");
                            }

                            // Padding keeps indexes 0 to 11, read by the next two rows, in range
                            // even when no option is set. For example, with only BT and GPS set,
                            // row one gets "BT", "GPS" and four empty cells, row two gets six
                            // empty cells, and row three gets the last three empty cells.
                            while (optionsArray.Count < 15)
                            {
                                optionsArray.Add(string.Empty);
                            }

                            // i is shared by the three header rows, so each row's option cells
                            // continue where the previous row stopped.
                            i = 0;

                            // First header row: device name, an empty cell, the "Options:" label,
                            // then six option cells.
                            cc.Submit(new object[] { PowerView2.Framework.AppContext.File.HeadersInfoBase.DeviceName, "", "Options:" });
                            for (int r = 0; r < optCols; r++)
                            {
                                cc.Submit(new object[] { optionsArray[i] });
                                i++;
                            }
                            cc.Write();

                            cc.Submit(new object[] { PowerView2.Framework.AppContext.File.HeadersInfoBase.FirmwareVersion, "", "" });
                            for (int r = 0; r < optCols; r++)
                            {
                                cc.Submit(new object[] { optionsArray[i] });
                                i++;
                            }
                            cc.Write();

                            cc.Submit(new object[] { PowerView2.Framework.AppContext.File.GetStartTime().Time.ToString("yyyy/MM/dd"), "" });
                            // The third row takes everything from index 12 onward, which is three
                            // entries when the list holds exactly 15.
                            for (; i < optionsArray.Count; i++)
                            {

                                cc.Submit(new object[] { optionsArray[i] });
                            }
                            cc.Write();

                            RTCIndex = (PowerView2.Framework.AppContext.File as TSQFile).HeadersInfo.HeaderStruct.H4.OLDH4.RTCCalIndex;
                            // Any index past the table's last entry is replaced with 1, so the
                            // lookup below stays inside the table.
                            if (RTCIndex > rtccals.Length - 1)// i am fixing a bug in firmware, findind the wrong rtc index id
                            {
                                RTCIndex = 1;
                            }

                            // The start-time row also carries the RTC calibration value. The
                            // second Write that follows adds a blank row.
                            cc.Submit(new object[] { PowerView2.Framework.AppContext.File.GetStartTime().Time.ToString("HH:mm:ss"), "", "RTC Cal:", rtccals[RTCIndex] });
                            cc.Write();
                            cc.Write();

                            // The three time sets are used in the order GPS, computer, manual.
                            // Each one is written as a date cell, then a time cell with
                            // milliseconds after a space, for example "14:05:09 123".
                            times = (PowerView2.Framework.AppContext.File as TSQFile).GetTimeSets();
                            cc.Submit(new object[] { "GPS Time Set:", times[0].ToString("yyyy/MM/dd"), times[0].ToString("HH:mm:ss") + " " + times[0].ToString("fff") });
                            cc.Write();
                            cc.Submit(new object[] { "Comp Time Set:", times[1].ToString("yyyy/MM/dd"), times[1].ToString("HH:mm:ss") + " " + times[1].ToString("fff") });
                            cc.Write();
                            cc.Submit(new object[] { "Manual Time Set:", times[2].ToString("yyyy/MM/dd"), times[2].ToString("HH:mm:ss") + " " + times[2].ToString("fff") });
                            cc.Write();


                            // One block for each SystemFreq value 0, 1 and 2, cast from j. Each
                            // block holds a frequency line, a voltage table, four clamp CT
                            // sections and three flex CT sections.
                            for (int j = 0; j < 3; j++)
                            {
                                int[] clamps;
                                int[] volts;
                                int[] flex;
                                int[] freqs;
                                int[] freqCals;


                                clamps = (PowerView2.Framework.AppContext.File as TSQFile).GetClampCalFactors((SystemFreq)j);
                                volts = (PowerView2.Framework.AppContext.File as TSQFile).GetVoltageCalFactors((SystemFreq)j);
                                flex = (PowerView2.Framework.AppContext.File as TSQFile).GetFlexCalFactors((SystemFreq)j);
                                freqs = (PowerView2.Framework.AppContext.File as TSQFile).GetFreqs();
                                freqCals = (PowerView2.Framework.AppContext.File as TSQFile).GetFreqCals();

                                // freqs and freqCals are indexed by j, so each must hold at least
                                // three entries.
                                cc.Submit(new object[] { "Freq" + (j + 1).ToString() + ":", freqs[j], "Hz", "Cal:", freqCals[j] });
                                cc.Write();
                                cc.Submit(new object[] { "Volt Cal:", "V1", "V2", "V3", "V4 " });
                                cc.Write();

                                // The voltage array is read as four gains at 0-3, four DC offsets
                                // at 4-7 and four phase shifts at 8-11, one per V1 to V4 column.
                                cc.Submit(new object[] { "Gain", volts[0], volts[1], volts[2], volts[3] });
                                cc.Write();
                                cc.Submit(new object[] { "DC Offset", volts[4], volts[5], volts[6], volts[7] });
                                cc.Write();
                                cc.Submit(new object[] { "Phs Shft", volts[8], volts[9], volts[10], volts[11] });
                                cc.Write();
                                cc.Write();


                                // Layout of the clamp array for CT i (0 to 3): two range values at
                                // i*2, the first shown under I1-I3 and the second under I4. Four
                                // gains start at 8+i*4, four DC offsets at 24+i*4, four fine phase
                                // shifts at 40+i*4, and one coarse shift at 56+i is repeated
                                // across all columns. For example, CT2 (i=1) reads range 2 and 3,
                                // gains 12-15, offsets 28-31, fine 44-47 and coarse 57.
                                for (i = 0; i < 4; i++)
                                {
                                    cc.Submit(new object[] { "CT" + (i + 1).ToString() + " Cal:", "I1", "I2", "I3", "I4" });
                                    cc.Write();
                                    cc.Submit(new object[] { "Clamp(A)", clamps[i * 2].ToString(), clamps[i * 2].ToString(), clamps[i * 2].ToString(), clamps[i * 2 + 1].ToString() });
                                    cc.Write();
                                    cc.Submit(new object[] { "Gain", clamps[8 + i * 4 + 0], clamps[8 + i * 4 + 1], clamps[8 + i * 4 + 2], clamps[8 + i * 4 + 3] });
                                    cc.Write();
                                    cc.Submit(new object[] { "DC Offset", clamps[24 + i * 4 + 0], clamps[24 + i * 4 + 1], clamps[24 + i * 4 + 2], clamps[24 + i * 4 + 3] });
                                    cc.Write();
                                    cc.Submit(new object[] { "Fine Phs Shft", clamps[40 + i * 4 + 0], clamps[40 + i * 4 + 1], clamps[40 + i * 4 + 2], clamps[40 + i * 4 + 3] });
                                    cc.Write();
                                    cc.Submit(new object[] { "Coar Phs Shft", clamps[56 + i], clamps[56 + i], clamps[56 + i], clamps[56 + i] });
                                    cc.Write();
                                    cc.Write();
                                }

                                // The flex array has the same shape with smaller base offsets,
                                // because it covers three sensors labelled CT5 to CT7. Range
                                // values sit at i*2, gains start at 6+i*4, offsets at 18+i*4, fine
                                // shifts at 30+i*4, and the coarse shift is at 42+i. For example,
                                // CT7 (i=2) reads range 4 and 5, gains 14-17, offsets 26-29, fine
                                // 38-41 and coarse 44.
                                for (i = 0; i < 3; i++)
                                {
                                    cc.Submit(new object[] { "CT" + (i + 5).ToString() + " Cal:", "I1", "I2", "I3", "I4" });
                                    cc.Write();
                                    cc.Submit(new object[] { "Flex(A)", flex[i * 2].ToString(), flex[i * 2].ToString(), flex[i * 2].ToString(), flex[i * 2 + 1].ToString() });
                                    cc.Write();
                                    cc.Submit(new object[] { "Gain", flex[6 + i * 4 + 0], flex[6 + i * 4 + 1], flex[6 + i * 4 + 2], flex[6 + i * 4 + 3] });
                                    cc.Write();
                                    cc.Submit(new object[] { "DC Offset", flex[18 + i * 4 + 0], flex[18 + i * 4 + 1], flex[18 + i * 4 + 2], flex[18 + i * 4 + 3] });
                                    cc.Write();
                                    cc.Submit(new object[] { "Fine Phs Shft", flex[30 + i * 4 + 0], flex[30 + i * 4 + 1], flex[30 + i * 4 + 2], flex[30 + i * 4 + 3] });
                                    cc.Write();
                                    cc.Submit(new object[] { "Coar Phs Shft", flex[42 + i], flex[42 + i], flex[42 + i], flex[42 + i] });
                                    cc.Write();
                                    cc.Write();
                                }

                                // Two blank rows separate this frequency block from the next one.
                                cc.Write();
                                cc.Write();
                            }

                            // The MIV section follows all three frequency blocks. Its header row
                            // numbers the value columns 1 through 9.
                            MIVPrecisionCals precisionCals = (PowerView2.Framework.AppContext.File as TSQFile).GetMIVPrecisionCals();

                            cc.Submit(new object[] { "MIV Precision Cals:" });
                            for (i = 0; i < 9; i++)
                            {
                                cc.Submit(new object[] { (i + 1) });
                            }
                            cc.Write();

                            cc.Submit(new object[] { "CT1 Watts" });
                            // Each labelled row gets one cell per element that GetValues yields,
                            // with foreach converting each element to sbyte.
                            foreach (sbyte value in precisionCals.CT1Watts.GetValues())
                            {
                                cc.Submit(new object[] { value });
                            }
                            cc.Write();

                            cc.Submit(new object[] { "CT1 Vars" });
                            foreach (sbyte value in precisionCals.CT1Vars.GetValues())
                            {
                                cc.Submit(new object[] { value });
                            }
                            cc.Write();

                            cc.Submit(new object[] { "CT2 Watts" });
                            foreach (sbyte value in precisionCals.CT2Watts.GetValues())
                            {
                                cc.Submit(new object[] { value });
                            }
                            cc.Write();

                            cc.Submit(new object[] { "CT2 Vars" });
                            foreach (sbyte value in precisionCals.CT2Vars.GetValues())
                            {
                                cc.Submit(new object[] { value });
                            }
                            cc.Write();

                            cc.Submit(new object[] { "MBA CT4 Watts" });
                            foreach (sbyte value in precisionCals.MBACT4Watts.GetValues())
                            {
                                cc.Submit(new object[] { value });
                            }
                            cc.Write();

                            cc.Submit(new object[] { "MBA CT4 Vars" });
                            foreach (sbyte value in precisionCals.MBACT4Vars.GetValues())
                            {
                                cc.Submit(new object[] { value });
                            }
                            cc.Write();

                        } //  using (PowerView2.Elements.CAL.CALCreator cc = new PowerView2.Elements.CAL.CALCreator(fileName))
                    } //if (dialog == DialogResult.OK)
                }// if (file != null)
             
            
            else if (PowerView2.Framework.AppContext.File != null && PowerView2.Framework.AppContext.File.GetFileType() == FileType.EP600i)
            {
                MessageBox.Show(string.Format("Calibration factor export is under construction for the {0}", "EP600i"));
            }
        } //calFactorsToolStripMenuItem_Click

  


        /// <summary>
        /// Removes the page last right-clicked, stored in hotTab by graphTab_MouseDown. It acts
        /// only while more than two pages exist and hotTab is not the "*" page. The page is
        /// disposed and hotTab cleared so a later click cannot reuse it.
        /// </summary>
        private void removeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (graphTab.TabPages.Count > 2 && hotTab != newTabPage)//don't remove * tab
            {
                graphTab.TabPages.Remove(hotTab);
                hotTab.Dispose();
                hotTab = null;
            }
        }

        /// <summary>
        /// The default report name is the open file's name with a ".pdf" extension.
        /// </summary>
        private void ReportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string reportExtention = "PDF";
            string defaultFileName = Path.ChangeExtension(PowerView2.Framework.AppContext.File.Filename, reportExtention.ToLower());
            SaveFileDialog sd = DirectoryHelper.GetSaveFileDialog(reportExtention, reportExtention, defaultFileName, "");
            PQSReportWriter reportWriter;

            // The three checks run in order and stop at the first that fails, so the save dialog
            // opens only after the PQS form is confirmed with the WriteReport action.
            if (MainPQSForm.ShowDialog() == DialogResult.OK && MainPQSForm.UserActionType == PQSForm.ActionType.WriteReport && VerifyLockedHelper.ShowDialog(sd)==DialogResult.OK)
            {
                string SelectedFilePath = sd.FileName;
                // Remembers the chosen folder for the next PDF save dialog.
                DirectoryHelper.AddSaveDir(reportExtention, Path.GetDirectoryName(SelectedFilePath));
                reportWriter = new PQSReportWriter(PowerView2.Framework.AppContext.File, graphTab, DemandForm);
                reportWriter.SetTabs(MainPQSForm.Value);

                // The writer goes to RunCancellableTask with a work action, a completion action
                // and false. In the progress callback, the writer's thread loops without pause
                // while Wait is true, so the report stops at that point until the flag clears.
                RunCancellableTask(reportWriter, 
                    new Action(
                        ()=> 
                        {
                            reportWriter.Write(SelectedFilePath, MainPQSForm.Value, (Value) =>
                            {
                                UpdateProgress(Value);
                                while(Wait ==true)
                                {
                                    //Do nothing, while we wait.
                                }

                            });
                        }
                    ), 
                    new Action(
                        ()=> 
                        {
                            // The completion action opens the PDF with the shell's default handler
                            // only if the file exists, so a report that was never written opens
                            // nothing.
                            if (File.Exists(SelectedFilePath))
                            {
                                Process.Start(SelectedFilePath);
                            }
                        }
                    ),false);
            }
        }

        #region << IEC 610000-4-30 Report>>

        /// <summary>
        /// Builds the IEC report dialog from the open file's title, notes, tab names, time range
        /// and record data. On OK it gets a writable PDF path, an optional custom graph bitmap and
        /// a rated current, then runs ReportWriter as a cancellable task.
        /// </summary>
        private void IEC61000430ReportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            IECForm iecWindow = new IECForm(PowerView2.Framework.AppContext.File.Title, PowerView2.Framework.AppContext.File.Notes);
            // Indexes myTabs with graphTab's selected index, which depends on
            // graphTab_ControlAdded keeping the two in the same order.
            MyTab selectedTab = myTabs[graphTab.SelectedIndex];
            List<string> OptTabTypes = new List<string>();
            foreach (MyTab tab in myTabs)
            {
                OptTabTypes.Add(tab.Text);
            }

            DateTime cycleMinTime;
            DateTime cycleMaxTime;
            // This is an exact type comparison, so subclasses of IECTab take the else branch.
            // There, both cycle bounds get the same fixed date.
            if (graphTab.SelectedTab.GetType() == typeof(IECTab))
            {
                IECTab tab = (IECTab)graphTab.SelectedTab;
                cycleMinTime = tab.getMinDate();
                cycleMaxTime = tab.getMaxDate();
                tab.GetRegions();
            }
            else
            {
                cycleMinTime = new DateTime(1492, 10, 10);
                cycleMaxTime = new DateTime(1492, 10, 10);
            }


            iecWindow.Init(PowerView2.Framework.AppContext.File.GetFileType(), OptTabTypes.ToArray(), PowerView2.Framework.AppContext.File.HeadersInfoBase.ConnectionType);
            iecWindow.SetDates(PowerView2.Framework.AppContext.File.GetStartTime().Time, PowerView2.Framework.AppContext.File.GetEndTime().Time, cycleMinTime, cycleMaxTime, PowerView2.Framework.AppContext.File.NumWavesPerRecord(), PowerView2.Framework.AppContext.File.RecordTimes, PowerView2.Framework.AppContext.File.GetNominalFrequency());
            iecWindow.SetDefault(selectedTab.getLeftSide(), selectedTab.getRightSide());
            if (iecWindow.ShowDialog() == DialogResult.OK)
            {
                SaveFileDialog fd = DirectoryHelper.GetSaveFileDialog("PDF", "PDF", Path.ChangeExtension(PowerView2.Framework.AppContext.File.Filename, "pdf"), "");
                bool shouldWrite = false;
                bool cancel = false;
                // The save dialog is shown again until the user picks a file that is not locked,
                // setting shouldWrite, or cancels, setting cancel. A locked choice shows a message
                // and then loops.
                while (shouldWrite == false && cancel == false)
                {
                    if (ReservedHelper.ShowDialog(fd) == DialogResult.OK)
                    {
                        shouldWrite = !FileHelper.IsFileLocked(fd.FileName);
                        if (!shouldWrite)
                        {
                            MessageBox.Show(fd.FileName + Resources.FileInUseByOther);
                        }
                    }
                    else
                    {
                        cancel = true;
                    }
                }

                if (shouldWrite == true)
                {
                    DirectoryHelper.AddSaveDir("pdf", Path.GetDirectoryName(fd.FileName));
                    Bitmap cbg = null;
                    string selectedCustomGraph = iecWindow.GetCustomGraph();
                    // An empty name from GetCustomGraph means no custom graph, and cbg stays null.
                    if (selectedCustomGraph != "")
                    {
                        TabPage tempPage = graphTab.SelectedTab;
                        foreach (MyTab tab in myTabs)
                        {
                            if (tab.Text == selectedCustomGraph)
                            {
                                // Selects the first tab whose title matches and waits 250 ms on
                                // the UI thread before capturing it. The previous selection is
                                // restored afterwards.
                                graphTab.SelectedTab = tab;
                                Thread.Sleep(250);
                                cbg = tab.GetBMP();
                                graphTab.SelectedTab = tempPage;
                                break;
                            }
                        }
                    }

                    // A rated current of 0 in the preferences means "not set", so the value
                    // computed from the file is used instead.
                    float ratedI = Preferences.GetRatedI();
                    if (ratedI == 0)
                    {
                        ratedI = PowerView2.Framework.AppContext.File.GetAutoRatedI();
                    }

                    ReportWriter reportWriter = new ReportWriter(fd.FileName, PowerView2.Framework.AppContext.File,DemandForm, myTabs[0].GetGraphSize(), cbg, iecWindow, ratedI, Logo);



                    // Same task pattern as the PQS report: progress updates wait out the Wait
                    // flag, and on completion the PDF at reportWriter.fileName is opened if it
                    // exists.
                    RunCancellableTask(
                        reportWriter,
                        new Action(
                            () =>
                            {
                                reportWriter.WriteReport(
                                    (progress) =>
                                    {
                                        UpdateProgress(progress);
                                        while (Wait == true)
                                        {
                                            //Do nothing, while we wait.
                                        }

                                    }
                                );
                            }
                        ),
                        new Action(
                            ()=>
                            {
                                if (File.Exists(reportWriter.fileName))
                                {
                                    Process.Start(reportWriter.fileName);
                                }


                            }
                        ),false
                    );
                }
            }
        }

        #endregion << IEC 610000-4-30 Report>>

        /// <summary>
        /// Closes the current file before the export form appears. The form is prefilled from the
        /// tracked format path and the remembered source and destination folders.
        /// </summary>
        private void TSEToTXTToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TSEToTXTExporter Exporter = new TSEToTXTExporter();

            CloseFile();
            try
            {
                MainTSEToTXTExportForm.Text = TSEToTXTToolStripMenuItem.Text.Replace("&", string.Empty);
                MainTSEToTXTExportForm.FormatFilePath = FileTracker.Standard["TSEcust"];
                MainTSEToTXTExportForm.SourceFolderPath = DirectoryHelper.GetOpenDir("TSEToTXT - Source");
                MainTSEToTXTExportForm.DestinationFolderPath = DirectoryHelper.GetOpenDir("TSEToTXT - Destination");
                // On OK the format path and both folders are stored back before the export starts,
                // so they are kept even if the export later fails.
                if (MainTSEToTXTExportForm.ShowDialog()==DialogResult.OK)
                {
                    //Save Tracked items
                    FileTracker.Standard["TSEcust"] = MainTSEToTXTExportForm.FormatFilePath;
                    DirectoryHelper.AddOpenDir("TSEToTXT - Source", MainTSEToTXTExportForm.SourceFolderPath);
                    DirectoryHelper.AddOpenDir("TSEToTXT - Destination", MainTSEToTXTExportForm.DestinationFolderPath);

                    //Perform the thing.
                    CEFContent CEF = new PowerView2.Elements.CEF.CEFContent(MainTSEToTXTExportForm.FormatFilePath);

                    RunCancellableTask(
                        Exporter,
                       new Action(
                           () =>
                           {
                               Exporter.Export(CEF, MainTSEToTXTExportForm.SourceFolderPath, MainTSEToTXTExportForm.DestinationFolderPath,DemandForm, (Percent) => {
                                   UpdateProgress(Percent);
                                   while (Wait == true)
                                   {
                                       //Do nothing, while we wait.
                                   }
                               });

                           }
                       ),
                       new Action(
                           () =>
                           {
                               MessageBox.Show("The export has completed.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);

                           }
                       ),false
                   );
                              
                }
            }
            catch (Exception ex)
            {
                // Reports any exception raised while preparing the export, including building
                // CEFContent from the format file.
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void FirmwareCardToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens in the last remembered "PQC" folder. On OK, the folder of the chosen file
            // becomes the new default.
            MainFirmwareCardForm.DefaultDirectory = DirectoryHelper.GetOpenDir("PQC");
            if (MainFirmwareCardForm.ShowDialog() == DialogResult.OK)
            {
                DirectoryHelper.AddOpenDir("PQC", Path.GetDirectoryName(MainFirmwareCardForm.File));
            }
        }

        private void OptionCardToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same as the firmware card, but remembers the folder under "PQL".
            MainOptionCardForm.DefaultDirectory = DirectoryHelper.GetOpenDir("PQL");
            if (MainOptionCardForm.ShowDialog() == DialogResult.OK)
            {
                DirectoryHelper.AddOpenDir("PQL", Path.GetDirectoryName(MainOptionCardForm.File));
            }
        }
        
        /// <summary>
        /// Runs on the worker thread. BeginInvoke posts the modal ShowDialog to the UI thread
        /// without waiting, so this method carries on with the work while the dialog is open.
        /// </summary>
        private void OpenBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            WorkerArgument argument = (WorkerArgument)e.Argument;
            BeginInvoke(new ShowDialogDelegate(WorkProgress.ShowDialog));
            WorkProgress.Report("Starting...");
            try
            {
                // Set to true before the call and to false only in the catch, so
                // RunWorkerCompleted sees the outcome of this run alone.
                WorkerSuccess = true;
                argument.Method(argument.MethodArguments);
            }
            catch (Exception ex)
            {
                WorkerSuccess = false;
                WorkerErrorMessage = ex.Message;
            }
            WorkProgress.Report("Finished...");
        }

        /// <summary>
        /// Runs on the UI thread after DoWork returns. On failure it closes the partly opened file
        /// and shows the captured message. The progress dialog is closed either way.
        /// </summary>
        private void OpenBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (!WorkerSuccess)
            {
                CloseFile();
                MessageBox.Show(WorkerErrorMessage, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            WorkProgress.Close();
        }

        private void UpdateTimer_Tick(object sender, EventArgs e)
        {
            lock (ProgressLock)
            {
                // ProgressPercent is read while holding ProgressLock, so the read cannot overlap
                // any other code that holds that lock.
                progressBar.Value = ProgressPercent;
            }
        }

        #region << graph tab range copy stuff >>
        
        /// <summary>
        /// On a right-click, finds the tab header under the pointer, stores that page in hotTab,
        /// copies its title into the rename box and shows the tab context menu.
        /// </summary>
        private void graphTab_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                for (int i = 0; i < graphTab.TabCount; i++)
                {
                    Rectangle r = graphTab.GetTabRect(i);

                    if (r.Contains(e.Location))
                    {
                        TabPage t = graphTab.TabPages[i];
                        // The "*" page never becomes hotTab, so rename and remove cannot target
                        // it.
                        if (t.Text != "*")
                        {
                            hotTab = t;
                            newNameText.Text = hotTab.Text;
                            contextMenuStrip1.Show(newTabPage, graphTab.PointToClient(Cursor.Position));
                        }
                    }
                }
            }
        }
        #endregion << graph tab range copy stuff >>

        private void statusStrip1_VisibleChanged(object sender, EventArgs e)
        {
            // The cancel button shows and hides with the status strip. BringToFront keeps it drawn
            // above sibling controls.
            cancelButton.Visible = statusStrip1.Visible;
            cancelButton.BringToFront();
            cancelButton.Invalidate();
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            CancelAllOperations();
        }

        /// <summary>
        /// Sorts each added page into its list: TSQ Bluetooth tabs, EP Bluetooth tabs, or myTabs
        /// for every other page except the "*" page.
        /// </summary>
        private void graphTab_ControlAdded(object sender, ControlEventArgs e)
        {
            RMSTab rmsTab = e.Control as RMSTab;

            if (e.Control is BTInstrumentTabTSQ)
            {
                BTInstrumentTabs.Add(e.Control as BTInstrumentTabTSQ);
            }
            else if (e.Control is EPBluetoothTab)
            {
                EPBluetoothTabs.Add((EPBluetoothTab)e.Control);
            }
            else if (e.Control != newTabPage)
            {
                // Inserting at the page's own index keeps myTabs in tab order. For example, a page
                // added at position 1 while myTabs holds three tabs goes to myTabs[1]. A page
                // whose index is out of that range is appended, but only if it is a MyTab.
                int index = graphTab.TabPages.IndexOf((TabPage)e.Control);
                if (index < myTabs.Count && index >= 0)
                {
                    myTabs.Insert(graphTab.TabPages.IndexOf((TabPage)e.Control), (MyTab)e.Control);
                }
                else
                {
                    if (e.Control is MyTab)
                    {
                        myTabs.Add((MyTab)e.Control);
                    }
                }
            }
            // A new RMS tab gets the markers of the currently selected CW event tabs, but only
            // while a file is open.
            if (PowerView2.Framework.AppContext.File != null)
            {
                if (rmsTab != null)
                {
                    rmsTab.UpdateCWEventMarkers(SelectedCWEventTabs.Values.ToArray());
                }
            }
        }


        /// <summary>
        /// Mirrors graphTab_ControlAdded: Bluetooth tabs are disconnected and dropped from their
        /// lists, and other pages except "*" leave myTabs.
        /// </summary>
        private void graphTab_ControlRemoved(object sender, ControlEventArgs e)
        {
            CWEventTab cwEventTab = e.Control as CWEventTab;

            if (e.Control is BTInstrumentTabTSQ)
            {
                BTInstrumentTabTSQ tab = e.Control as BTInstrumentTabTSQ;
                tab.Disconnect();
                BTInstrumentTabs.Remove(tab);

                // An INET local tab is also a TSQ Bluetooth tab here, so closing it also
                // disconnects the WiFi networks form.
                if(tab is INETLocalTab)
                {
                    MainWiFiNetworksForm.Disconnect();
                }
            }
            else if (e.Control is EPBluetoothTab)
            {
                var ebFormTab = (EPBluetoothTab)e.Control;
                ebFormTab.Disconnect();
                EPBluetoothTabs.Remove(ebFormTab);
            }
            else if (e.Control != newTabPage)
            {
                myTabs.Remove((MyTab)e.Control);
            }

            // A removed CW event tab is also cleared from the selected CW event tabs.
            if (cwEventTab != null)
            {
                UnsetSelectedCWEventTab(cwEventTab);
            }
        }

        /// <summary>
        /// The file rebuilds its precision table once for the requested unit, and that same table
        /// is then pushed to every tab in myTabs.
        /// </summary>
        private void myTab_WantsUnitChange(object sender, UnitChangeArgs e)
        {
            PowerView2.Framework.AppContext.File.ChangePrecisionTable(e.unit, e.ch4);
            foreach (MyTab tab1 in myTabs)
            {
                tab1.SetPrecision(PowerView2.Framework.AppContext.File.GetPrecisionTable());
            }
        }

        private void tabPage1_fileDragDropped(object sender, FileDragDroppedArgs fd)
        {
            // Only the first dropped file is used. CloseFileWithPrompt runs only when something
            // was dropped, and a false result stops the open.
            if (fd.files.Length > 0 && CloseFileWithPrompt())
            {

                bool setupCancel = false;

                // When WasCardRemoved reports a removed memory card, the user is asked whether to
                // recover data. Any answer other than Yes cancels the open.
                if (WasCardRemoved(fd.shortFiles[0]) && MessageBox.Show(PowerView2.Properties.Resources.MemCardRemoved, PowerView2.Properties.Resources.RecoverData, MessageBoxButtons.YesNo) != DialogResult.Yes)
                {
                    setupCancel = true;
                }
                if (!setupCancel)
                {
                    if (!FileHelper.IsFileLocked(fd.files[0]))
                    {
                        OpenFileImmediately(fd.files[0]);
                    }
                    else
                    {
                        MessageBox.Show(PowerView2.Properties.Resources.FileInUse);
                    }
                }

              
            }
        }

        /// <summary>
        /// Each selection change starts its own 50 ms timer. System.Timers.Timer raises Elapsed on
        /// a thread-pool thread, which is why t_Elapsed marshals its work through Invoke.
        /// </summary>
        private void graphTab_SelectedIndexChangedFixBubbles(object sender, EventArgs e)
        {
            System.Timers.Timer t = new System.Timers.Timer(50);
            t.Elapsed += new ElapsedEventHandler(t_Elapsed);
            t.Start();
        }

        /// <summary>
        /// Skips the UI work once WindowClosing is set, because Invoke on a closing form can fail.
        /// Whether or not it does that work, it unhooks and disposes the timer that fired, so each
        /// timer acts once.
        /// </summary>
        void t_Elapsed(object sender, ElapsedEventArgs e)
        {
            if (!WindowClosing)
            {
                Invoke(new Action(() =>
                {
                    Type t = graphTab.SelectedTab.GetType();
                    if (graphTab.SelectedTab != null)
                    {
                        // Only these three exact types are handled; subclasses and other tab types
                        // are ignored.
                        if (t == typeof(RMSTab) || t == typeof(WaveTab) || t == typeof(EventTab))
                        {
                            MyTab mt = (MyTab)graphTab.SelectedTab;
                            // The shown flag makes SelectedFirstTime run once per tab.
                            if (!mt.shown)
                            {
                                mt.SelectedFirstTime();
                            }
                            // work stays true only if every RMS, wave and event tab in myTabs has
                            // been shown. The handler then unhooks itself from
                            // SelectedIndexChanged, which works because a new delegate with the
                            // same target and method equals the registered one, and clears
                            // bubbleListener.
                            bool work = true;
                            foreach (MyTab tab in myTabs)
                            {
                                t = tab.GetType();
                                if (t == typeof(RMSTab) || t == typeof(WaveTab) || t == typeof(EventTab))
                                {
                                    if (!tab.shown)
                                    {
                                        work = false;
                                        break;
                                    }
                                }
                            }
                            if (work)
                            {
                                graphTab.SelectedIndexChanged -= new EventHandler(graphTab_SelectedIndexChangedFixBubbles);
                                bubbleListener = false;
                            }
                        }
                    }
                }));
            }
            System.Timers.Timer timer = (System.Timers.Timer)sender;
            timer.Elapsed -= new ElapsedEventHandler(t_Elapsed);
            timer.Dispose();
        }
    }
    }
