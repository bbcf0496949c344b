/*
 * Handles the main form's menu commands for an open logger file: exporting loaded series to a
 * PQDIF file, closing the file and resetting the graph tabs, saving, custom CSV export,
 * relabelling menus, showing licensed instruments, and joining several TSQ files into one. Joining
 * runs in two phases: concatToolStripMenuItem_Click sorts the chosen files and starts a
 * BackgroundWorker, then conc_DoWork writes the combined file, conc_ProgressChanged advances the
 * status bar and conc_RunWorkerCompleted opens or deletes the result. The shared cancelFlag field
 * links the cancel button, the worker loop and the completion handler. Several handlers detach and
 * reattach the file's WorkComplete and progress events around their work, so the order of those
 * subscriptions matters.
 */
namespace PowerView2
{
    using DataAcquisition;
    using Functions.Report;
    using InTheHand.Net;
    using InTheHand.Net.Sockets;
    using PowerView;
    using PQDCOM4Lib;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO.Ports;
    using System.Linq;
    using System.Resources;
    using System.Windows.Forms;

    public partial class Form1 : Form
    {
        /// <summary>
        /// Runs once per completed data request during PQDIF export. It splits the flat YData array
        /// into per-series (and optionally three per-phase) arrays and adds them to the open PQDIF
        /// observation. On the last request it also writes the file and restores normal event
        /// handling.
        /// </summary>
        public void workCompletePQDIF(object sender, WorkCompleteArgs wc)
        {
            // Reading of extraInfo: [0] is the number of series, [1] is the block count per series
            // (above 1 means three phase blocks are read), [2] is the observation index and [3] is
            // the first channel number.
            int[] extraInfo = (int[]) wc.extraInfo;
            int seriesCount = extraInfo[0];
            // For example, 600 values with extraInfo[1] = 3 and extraInfo[0] = 2 give 100 points
            // per block.
            int pointCount = (wc.YData.Length / extraInfo[1]) / extraInfo[0];
            int observationIndex = extraInfo[2];
            int channelStart = extraInfo[3];
            bool isPower = wc.code.qualifier == QUALIFIER.POWER;
            for (int i = 0; i < seriesCount; i++)
            {
                float[] firstSeries = new float[pointCount];
                float[] secondSeries = new float[pointCount];
                float[] thirdSeries = new float[pointCount];
                // Each series occupies pointCount * extraInfo[1] values. With the numbers above,
                // series 1 starts at 300, its second block at 400 and its third at 500.
                int index = (pointCount * i) * extraInfo[1];
                for (int j = 0; j < pointCount; j++)
                {
                    if (isPower)
                    {
                        // Power quantities are scaled by 1000 before storing. Every other quantity
                        // is copied unchanged.
                        firstSeries[j] = wc.YData[index + j] * 1000f;
                        if (extraInfo[1] > 1)
                        {
                            secondSeries[j] = wc.YData[(index + pointCount) + j] * 1000f;
                            thirdSeries[j] = wc.YData[(index + (pointCount * 2)) + j] * 1000f;
                        }
                    }
                    else
                    {
                        firstSeries[j] = wc.YData[index + j];
                        if (extraInfo[1] > 1)
                        {
                            secondSeries[j] = wc.YData[(index + pointCount) + j];
                            thirdSeries[j] = wc.YData[(index + (pointCount * 2)) + j];
                        }
                    }
                }
                object seriesData = firstSeries;
                // All blocks of one series go to the same channel (channelStart + i), added in
                // first, second, third order.
                this.pqdif.ObservationAddSeriesData(observationIndex, channelStart + i, ref seriesData);
                if (extraInfo[1] > 1)
                {
                    seriesData = secondSeries;
                    this.pqdif.ObservationAddSeriesData(observationIndex, channelStart + i, ref seriesData);
                    seriesData = thirdSeries;
                    this.pqdif.ObservationAddSeriesData(observationIndex, channelStart + i, ref seriesData);
                }
            }
            // lastOne marks the final request of the export, so saving and cleanup happen only
            // once.
            if (this.lastOne)
            {
                SaveFileDialog dialog = new SaveFileDialog {
                    InitialDirectory = this.GetSaveDir("pqd"),
                    Filter = "PQDIF Files | *.pqd",
                    FileName = this.file.fileName.Remove(this.file.fileName.Length - 3) + "pqd"
                };
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    this.pqdif.FlatFileName = dialog.FileName;
                    this.pqdif.WriteNew();
                    this.pqdif.Close();
                    this.AddSaveDir("pqd", dialog.FileName);
                }
                // The handler swap happens whether or not the user saved, so later data requests
                // go back to Form1_WorkComplete.
                this.file.WorkComplete -= new File.WorkCompleteHandler(this.workCompletePQDIF);
                this.file.WorkComplete += new File.WorkCompleteHandler(this.Form1_WorkComplete);
                this.file.ChangeScaleToDynamic();
                this.Cursor = Cursors.Default;
                // Any failure while resetting the active tab's cursor is ignored, for example when
                // there are no tabs to index.
                try
                {
                    this.myTabs[this.graphTab.SelectedIndex].SetCursor(Cursors.Default);
                }
                catch (Exception)
                {
                }
            }
            // pqfin is set on every call, not only the last one, to signal that this batch has
            // been processed.
            this.pqfin = true;
        }

        /// <summary>
        /// Returns the form to its no-file state. It rebuilds a single fresh trend tab with the
        /// usual event wiring and graph settings, disables the file-dependent menu items, and
        /// releases the File.
        /// </summary>
        private void closeFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.closeFileToolStripMenuItem.Enabled = false;
            // tabPage2 is removed first and added back after the new trend tab, so it stays the
            // last tab.
            this.graphTab.TabPages.Remove(this.tabPage2);
            this.ClearGraphTab();
            RMSTab item = new RMSTab("Tab 1") {
                BackColor = Color.White,
                Location = new Point(4, 0x16),
                Name = "tabPage1",
                Size = new Size(0x421, 0x211),
                TabIndex = 0,
                Text = this.rm.GetString("Trend") + " - 1"
            };
            item.wantsData += new MyTab.TabWantsDataHandler(this.RMS_wantsData);
            item.WantsUnitChange += new MyTab.UnitChangeHandler(this.myTab_WantsUnitChange);
            item.changeType += new MyTab.TabChangeTypeHandler(this.EventAnnotation_Click);
            this.graphTab.MouseDown += new MouseEventHandler(this.graphTab_MouseDown);
            item.fileDragDropped += new MyTab.FileDragDroppedHandler(this.tabPage1_fileDragDropped);
            item.Name = "Trend1";
            item.SetGraphSettings(this.pf.GetGridSettings(), this.pf.GetDBFont(), this.pf.GetGraphFont(), this.pf.GetDBFontColor(), this.pf.GetGraphFontColor());
            this.graphTab.TabPages.Add(item);
            this.myTabs.Add(item);
            this.graphTab.TabPages.Add(this.tabPage2);
            this.saveAsToolStripMenuItem.Enabled = false;
            this.pQDIFToolStripMenuItem.Enabled = false;
            this.calFactorToolStrip.Enabled = false;
            this.saveAsToolStripMenuItem.Enabled = false;
            this.createReportToolStripMenuItem.Enabled = false;
            this.excelCSVToolStripMenuItem.Enabled = false;
            this.configFileMenu1.Enabled = false;
            this.configFileMenu2.Enabled = false;
            this.pTCTRatiosToolStripMenuItem.Visible = false;
            this.instrumentSetupMenuItem.Enabled = false;
            this.excelCSVToolStripMenuItem.Enabled = false;
            this.saveSegToolStripItem.Enabled = false;
            // The file is closed before the reference is dropped; this.file is null afterward, so
            // handlers that use it must not run until a new file is opened.
            this.file.Close();
            this.file = null;
            GC.Collect();
        }

        private void saveAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Saves the whole file: records 0 through GetNumRecord and the first to last entries
            // of file.time. Last() throws if the time list is empty.
            this.SaveSegment(0, this.file.GetNumRecord(), this.file.time[0], this.file.time.Last<double>(), true, true);
        }

        /// <summary>
        /// Renders the logger settings into a bitmap and shows it in a modeless window.
        /// </summary>
        private void viewInstrumentSetupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Bitmap pic = this.DrawLoggerSettings();
            PictureForm form = new PictureForm();
            form.SetPicture(pic, this.rm.GetString("InstrumentSetup"));
            form.Show();
        }

        /// <summary>
        /// Lets the user graph raw values read at a chosen offset, scale and byte width. It applies
        /// only when the first tab's exact type is RMSTab, not a subclass.
        /// </summary>
        private void graphAnyDataItem_Click(object sender, EventArgs e)
        {
            GraphAnyDataForm form = new GraphAnyDataForm();
            if ((form.ShowDialog() == DialogResult.OK) && (this.myTabs[0].GetType() == typeof(RMSTab)))
            {
                RMSTab item = (RMSTab) this.myTabs[0];
                item.GraphAnyData(form.GetName());
                float[] anyData = this.file.GetAnyData(form.GetOffset(), (float) form.GetScale(), form.GetBytes());
                // The first value is passed as a separate argument, so GetAnyData must return at
                // least one value here.
                item.ChangeYData(false, anyData, anyData[0], form.GetName(), "", false, this.file.GetNumRecord());
            }
        }

        /// <summary>
        /// Sets fixed Spanish captions on these menu items only. Other controls keep their current
        /// text.
        /// </summary>
        private void españolToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.fileToolStripMenuItem.Text = "Archivo";
            this.helpToolStripMenuItem.Text = "Ayuda";
            this.openToolStripMenuItem.Text = "Abrir";
            this.saveAsToolStripMenuItem.Text = "Guardar Como...";
            this.reportToolStripMenuItem.Text = "Informe";
            this.setupToolStripMenuItem.Text = "Configuración";
            this.closeFileToolStripMenuItem.Text = "Cerar Archivo";
            this.preferencesToolStripMenuItem.Text = "Preferencias";
            this.createReportToolStripMenuItem.Text = "Crear un Informe";
            this.exportToolStripMenuItem.Text = "Exportar";
            this.graphAnyDataItem.Text = "Gráphico de Algo";
            this.instrumentSetupMenuItem.Text = "Ver la Configuración del Instrumento";
            this.demandAndCostingToolStripMenuItem.Text = "Demanda y el Coste";
            this.aboutToolStripMenuItem.Text = "Acerca";
            this.realTimeToolStripMenuItem.Text = "Comunicaciones";
            this.pTCTRatiosToolStripMenuItem.Text = "PT/CT Proporciones";
            this.languageToolStripMenuItem.Text = "Lengua";
        }

        /// <summary>
        /// Restores the fixed English captions for the same set of menu items changed by the
        /// Spanish handler.
        /// </summary>
        private void englishToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.fileToolStripMenuItem.Text = "File";
            this.helpToolStripMenuItem.Text = "Help";
            this.openToolStripMenuItem.Text = "Open";
            this.saveAsToolStripMenuItem.Text = "Save As";
            this.reportToolStripMenuItem.Text = "Report";
            this.setupToolStripMenuItem.Text = "Setup";
            this.closeFileToolStripMenuItem.Text = "Close File";
            this.preferencesToolStripMenuItem.Text = "Preferences";
            this.createReportToolStripMenuItem.Text = "Create Report";
            this.exportToolStripMenuItem.Text = "Export";
            this.graphAnyDataItem.Text = "Graph Any Data";
            this.instrumentSetupMenuItem.Text = "View Instrument Setup";
            this.demandAndCostingToolStripMenuItem.Text = "Demand and Costing";
            this.aboutToolStripMenuItem.Text = "About";
            this.realTimeToolStripMenuItem.Text = "Communications";
            this.pTCTRatiosToolStripMenuItem.Text = "PT/CT Ratios";
            this.languageToolStripMenuItem.Text = "Language";
        }

        private void connectIPToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// This handler and the next both call NewTabSelected with no other data. The only
        /// difference between them is the sender object they pass.
        /// </summary>
        private void addBlueToothStatusToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.NewTabSelected(this.graphTab, EventArgs.Empty);
        }

        private void addBTMeterTabToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.NewTabSelected(this.fileToolStripMenuItem, EventArgs.Empty);
        }

        /// <summary>
        /// Exports a user-chosen time range to CSV, using a text file picked as the format
        /// template.
        /// </summary>
        private void customToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveSegmentForm form = new SaveSegmentForm();
            MyTab tab = (MyTab) this.graphTab.TabPages[0];
            // The dialog is given the file's full time span and interval, plus the visible date
            // range of the first tab page.
            form.setTimes(this.file.getStartTime(), this.file.getEndTime(), this.file.getInterval(), tab.getMinDate(), tab.getMaxDate(), this.file.time);
            // The main form's completion and progress handlers are detached during the export, so
            // events the file raises then do not reach them. They are reattached afterward however
            // the dialogs end.
            this.file.WorkComplete -= new File.WorkCompleteHandler(this.Form1_WorkComplete);
            this.file.progressToReport -= new File.ReportProgressHandler(this.Form1_progressToReport);
            if (form.ShowDialog() == DialogResult.OK)
            {
                OpenFileDialog dialog = new OpenFileDialog {
                    Filter = "Text Files|*.txt",
                    InitialDirectory = this.GetOpenDir("txt"),
                    Title = "Select a file to use as format"
                };
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    this.AddOpenDir("txt", dialog.FileName);
                    // The CustomCSV constructor does the export. The object itself is not kept.
                    new CustomCSV(dialog.FileName, this.file, form.GetStartTime(), form.GetEndTime(), form.getNumRecord(), form.getStartRecord(), this.demandForm);
                    MessageBox.Show("Export Complete");
                }
            }
            this.file.WorkComplete += new File.WorkCompleteHandler(this.Form1_WorkComplete);
            this.file.progressToReport += new File.ReportProgressHandler(this.Form1_progressToReport);
        }

        /// <summary>
        /// Builds a message listing licensed instruments, grouped by the prefixes "PP", "EP" and
        /// "BT" as in the code. A group's matching "Unlimited ..." entry is shown as "Unlimited".
        /// </summary>
        private void licensingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string text = "License File: " + System.IO.Path.GetFileName(this.licenseFile) + "\n\nPQPro:\n          Unlimited\n\nPowerPro:\n          ";
            List<string> energyProList = new List<string>();
            List<string> powerProList = new List<string>();
            List<string> bluetoothList = new List<string>();
            if (this.LicensedInstruments != null)
            {
                foreach (string instrument in this.LicensedInstruments)
                {
                    if (instrument.StartsWith("EP"))
                    {
                        energyProList.Add(instrument);
                    }
                    else if (instrument == "Unlimited EnergyPro")
                    {
                        energyProList.Add("Unlimited");
                    }
                    else if (instrument.StartsWith("PP"))
                    {
                        powerProList.Add(instrument);
                    }
                    else if (instrument == "Unlimited PowerPro")
                    {
                        powerProList.Add("Unlimited");
                    }
                    else if (instrument.StartsWith("BT"))
                    {
                        // The "BT" prefix is stripped for display. The other groups show the full
                        // entry.
                        bluetoothList.Add(instrument.Substring(2));
                    }
                    else if (instrument == "Unlimited BlueTooth")
                    {
                        bluetoothList.Add("Unlimited");
                    }
                }
                foreach (string powerPro in powerProList)
                {
                    text = text + powerPro + "\n          ";
                }
                text = text + "\nEnergyPro:\n          ";
                foreach (string energyPro in energyProList)
                {
                    text = text + energyPro + "\n          ";
                }
                text = text + "\nBluetooth:\n          ";
                foreach (string bluetooth in bluetoothList)
                {
                    text = text + bluetooth + "\n          ";
                }
                MessageBox.Show(text, System.IO.Path.GetFileName(this.licenseFile));
            }
            else
            {
                MessageBox.Show("No license file found");
            }
        }

        /// <summary>
        /// Collects several TSQ files and an output path, then starts conc_DoWork in the
        /// background. Nothing is written if the user cancels either dialog or picks fewer than two
        /// files.
        /// </summary>
        private void concatToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bool monitor;
            OpenFileDialog dialog = new OpenFileDialog {
                Filter = "TSQ Files|*.TSQ",
                Title = "Select multiple files to open",
                Multiselect = true,
                InitialDirectory = this.GetOpenDir("TSQ")
            };
            if (dialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            if (dialog.FileNames.Length <= 1)
            {
                MessageBox.Show("Please select more than 1 file to open");
                return;
            }
            monitor = MessageBox.Show("Include waveform data?", "", MessageBoxButtons.YesNo) == DialogResult.Yes;
            SaveFileDialog saveDialog = new SaveFileDialog {
                Title = "Select file to save new TSQ",
                Filter = "TSQ Files|*.TSQ",
                InitialDirectory = this.GetSaveDir("TSQ")
            };
            this.progressBar.Maximum = dialog.FileNames.Length;
            this.progressBar.Value = 0;
            this.progressBar.Step = 1;
            this.progressBar.Visible = true;
            // Insertion sort on GetHeaderStart. A file is placed before the first entry with a
            // later start, so files with equal starts keep their selection order.
            List<File> list = new List<File>(dialog.FileNames.Length);
            foreach (string fileName in dialog.FileNames)
            {
                int position;
                File item = new File(fileName, 0);
                bool inserted = false;
                for (position = 0; position < list.Count; position++)
                {
                    if (item.GetHeaderStart() < list[position].GetHeaderStart())
                    {
                        list.Insert(position, item);
                        inserted = true;
                        break;
                    }
                }
                if (!inserted)
                {
                    list.Add(item);
                }
            }
            string[] paths = new string[list.Count];
            int index = 0;
            foreach (File sortedFile in list)
            {
                paths[index] = sortedFile.path;
                index++;
                // Each file is opened only to read its start and is closed once its path is
                // recorded. The worker reopens the files by path.
                sortedFile.Close();
            }
            if (saveDialog.ShowDialog() == DialogResult.OK)
            {
                BackgroundWorker worker = new BackgroundWorker();
                worker.DoWork += new DoWorkEventHandler(this.conc_DoWork);
                worker.WorkerSupportsCancellation = true;
                worker.WorkerReportsProgress = true;
                worker.ProgressChanged += new ProgressChangedEventHandler(this.conc_ProgressChanged);
                worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.conc_RunWorkerCompleted);
                this.statusStrip1.Visible = true;
                this.progressBar.Value = 0;
                // The bar is rescaled to 300 steps, the same figure conc_DoWork uses to space its
                // progress reports.
                this.progressBar.Maximum = 300;
                this.progressBar.Step = 1;
                this.processStart = DateTime.Now;
                // The cancel button is rewired to only set cancelFlag while joining. The
                // completion handler reattaches cancelButton_Click.
                this.cancelButton.Click -= new EventHandler(this.cancelButton_Click);
                this.cancelButton.Click += new EventHandler(this.cancelButton_Click_Concat);
                this.cancelFlag = false;
                // The element order must match the unpacking in conc_DoWork: paths, output file
                // name, waveform flag.
                object[] argument = new object[] { paths, saveDialog.FileName, monitor };
                worker.RunWorkerAsync(argument);
            }
        }

        private void cancelButton_Click_Concat(object sender, EventArgs e)
        {
            this.cancelFlag = true;
        }

        /// <summary>
        /// If not cancelled, the joined file is opened as the current file. Otherwise the output
        /// path is deleted. File.Delete does not throw when the file is already gone, as in the
        /// incompatible-file case.
        /// </summary>
        private void conc_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (!this.cancelFlag)
            {
                this.file = new File((string) e.Result);
                this.OpenFiles();
            }
            else
            {
                System.IO.File.Delete((string) e.Result);
                this.cancelFlag = false;
                MessageBox.Show("Concatenation cancelled");
                this.statusStrip1.Visible = false;
            }
            this.cancelButton.Click += new EventHandler(this.cancelButton_Click);
            BackgroundWorker worker = (BackgroundWorker) sender;
            worker.DoWork -= new DoWorkEventHandler(this.conc_DoWork);
            worker.ProgressChanged -= new ProgressChangedEventHandler(this.conc_ProgressChanged);
            worker.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(this.conc_RunWorkerCompleted);
            worker.Dispose();
        }

        private void conc_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Every report advances the bar by one step, whatever percentage the report carries.
            this.progressBar.PerformStep();
            this.GetSecondsLeft();
            if (this.progressBar.Value == 300)
            {
                this.statusStrip1.Visible = false;
            }
        }

        /// <summary>
        /// Writes one TSQ from the sorted sources. A first pass checks compatibility and measures
        /// record counts and gaps, then the edited headers, the records, an end record, optional
        /// event data and a gap table are written in that order.
        /// </summary>
        private void conc_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = (BackgroundWorker) sender;
            object[] argument = (object[]) e.Argument;
            string[] source = (string[]) argument[0];
            string path = (string) argument[1];
            bool includeWaveforms = (bool) argument[2];
            // Result is set before any early return, so the completion handler always receives the
            // output path.
            e.Result = path;
            int numWaveform = 0;
            System.IO.BinaryWriter writer = new System.IO.BinaryWriter(new System.IO.FileStream(path, System.IO.FileMode.Create));
            // The first source supplies the header templates and the starting point for gap
            // measurement.
            File file = new File(source[0]);
            Header1 h = file.h1;
            Header2 h2 = file.h2;
            Header3 h3 = file.h3;
            Header4 h4 = file.h4;
            int eventCount2 = 0;
            int eventCount1 = 0;
            int eventCount0 = 0;
            DateTime nextTime = file.getEndTime().AddSeconds((double) h.interval);
            file.Close();
            Queue<int> gaps = new Queue<int>();
            Queue<int> recordCounts = new Queue<int>();
            int totalGaps = 0;
            bool incompatible = false;
            foreach (string tsqPath in source)
            {
                file = new File(tsqPath, 0);
                Header1 header = file.h1;
                Header2 header2 = file.h2;
                // Logger name, firmware, connection type, interval and the three event lengths
                // must all match the first file. Wave length must also match, but only when
                // waveforms are included.
                bool compatible = (((header.firmware == h.firmware) && (header.connectionType == h.connectionType)) && ((header.interval == h.interval) && (header.loggerName == h.loggerName))) && (((header2.lengthRush == h2.lengthRush) && (header2.lengthSag == h2.lengthSag)) && (header2.lengthSpike == h2.lengthSpike));
                if (compatible && ((header.waveLength == h.waveLength) || !includeWaveforms))
                {
                    numWaveform += file.GetNumRecord();
                    if (includeWaveforms)
                    {
                        int[] numEvents = file.getNumEvents();
                        eventCount2 += numEvents[2];
                        eventCount1 += numEvents[1];
                        eventCount0 += numEvents[0];
                    }
                    int gap = 0;
                    DateTime time3 = nextTime;
                    // Counts missing intervals before this file, with half an interval of
                    // tolerance. Example with a 60 s interval: a previous end of 10:00:00 gives
                    // nextTime 10:01:00. A start of 10:03:00 then yields gap 2, for the missing
                    // 10:01 and 10:02 records.
                    while (time3.AddSeconds((double) (h.interval / 2.0)) < file.getStartTime())
                    {
                        gap++;
                        time3 = time3.AddSeconds((double) h.interval);
                    }
                    gaps.Enqueue(gap);
                    recordCounts.Enqueue(file.GetNumRecord());
                    totalGaps += gap;
                    DateTime time = file.getEndTime();
                    nextTime = time.AddSeconds((double) h.interval);
                    file.Close();
                    continue;
                }
                // On any mismatch the output is closed and deleted, and cancelFlag is set, so the
                // completion handler reports cancellation instead of opening a file.
                MessageBox.Show(tsqPath + " is not compatible within the group of files. Can not complete concatenation");
                this.cancelFlag = true;
                incompatible = true;
                file.Close();
                writer.Close();
                System.IO.File.Delete(path);
                break;
            }
            if (incompatible)
            {
                return;
            }
            // Spacing between progress reports, aiming at about 300 reports. For example, 1000
            // records give an interval of 4.
            int reportInterval = (int) Math.Ceiling(((double) numWaveform) / 300.0);
            // The first queued gap is measured against the first file's own end, so it counts as
            // zero for any file whose start is not after its end. Dropping it leaves one gap
            // between each pair of neighbouring files.
            gaps.Dequeue();
            h.ChangeValue(source.Length - 1, 0x7a, 1);
            // 0x3b and 0x40 are the same offsets read below from each source as 4-byte big-endian
            // counts. The combined file gets total records plus gaps at 0x3b and the record total
            // plus one at 0x40.
            h.ChangeValue(totalGaps + numWaveform, 0x3b, 4);
            h.ChangeValue(Convert.ToInt16(!includeWaveforms), 0x7b, 1);
            h.ChangeValue(0x38, 0x73, 1);
            h.ChangeValue(numWaveform + 1, 0x40, 4);
            h2.ChangeValue(eventCount1, 0, 3);
            h2.ChangeValue(eventCount0, 3, 3);
            h2.ChangeValue(eventCount2, 6, 3);
            // The four headers total 0x80 + 0x80 + 0x100 + 0x200 = 0x400 bytes, which is where
            // records begin in each source.
            writer.Write(h.GetBuffer(), 0, 0x80);
            writer.Write(h2.GetBuffer(), 0, 0x80);
            writer.Write(h3.GetBuffer(), 0, 0x100);
            writer.Write(h4.GetBuffer(), 0, 0x200);
            // For example, 6 waves of 256 bytes give 0x200 + 1536 = 2048 bytes per record. Without
            // waveforms only each record's first 512 bytes are copied.
            int recordLength = 0x200 + (h.numWave * h.waveLength);
            int count = 0x200 + (h.numWave * h.waveLength);
            if (!includeWaveforms)
            {
                count = 512;
            }
            this.processStart = DateTime.Now;
            foreach (string str3 in source)
            {
                System.IO.BinaryReader reader = new System.IO.BinaryReader(new System.IO.FileStream(str3, System.IO.FileMode.Open));
                reader.BaseStream.Seek(0x3bL, System.IO.SeekOrigin.Begin);
                int recordCount = (((reader.ReadByte() * 0x1000000) + (reader.ReadByte() * 0x10000)) + (reader.ReadByte() * 0x100)) + reader.ReadByte();
                reader.BaseStream.Seek(0x40L, System.IO.SeekOrigin.Begin);
                int wrapCount = (((reader.ReadByte() * 0x1000000) + (reader.ReadByte() * 0x10000)) + (reader.ReadByte() * 0x100)) + reader.ReadByte();
                // When the value at 0x40 is nonzero, the two counts are swapped: the 0x40 value
                // becomes the record count and the 0x3b value becomes the wrap position.
                if (wrapCount > 0)
                {
                    int swap = recordCount;
                    recordCount = wrapCount;
                    wrapCount = swap;
                }
                if (wrapCount == 0)
                {
                    for (int record = 0; record < recordCount; record++)
                    {
                        /// <summary>
                        /// Cancellation stops copying this file. The outer loop still opens each
                        /// remaining source, but breaks out of it immediately.
                        /// </summary>
                        if (!this.cancelFlag)
                        {
                            reader.BaseStream.Seek((long) (0x400 + (recordLength * record)), System.IO.SeekOrigin.Begin);
                            writer.Write(reader.ReadBytes(count));
                            if ((record % reportInterval) == 0)
                            {
                                worker.ReportProgress(300);
                            }
                            continue;
                        }
                        reader.Close();
                        break;
                    }
                }
                else
                {
                    // Maps logical record order to file positions in a wrapped file. With 5
                    // records and wrap 2, record 3 sits at 0x400, record 4 follows, then records
                    // 0, 1 and 2. Reading records 0 to 4 therefore starts at slot 2 and wraps back
                    // to slot 0.
                    int[] offsets = new int[recordCount];
                    offsets[recordCount - wrapCount] = 0x400;
                    for (int k = (recordCount - wrapCount) + 1; k < recordCount; k++)
                    {
                        offsets[k] = offsets[k - 1] + recordLength;
                    }
                    offsets[0] = offsets.Last<int>() + recordLength;
                    for (int k = 1; k < (recordCount - wrapCount); k++)
                    {
                        offsets[k] = offsets[k - 1] + recordLength;
                    }
                    for (int record = 0; record < recordCount; record++)
                    {
                        if (!this.cancelFlag)
                        {
                            reader.BaseStream.Seek((long) offsets[record], System.IO.SeekOrigin.Begin);
                            writer.Write(reader.ReadBytes(count));
                            if ((record % reportInterval) == 0)
                            {
                                worker.ReportProgress(300);
                            }
                            continue;
                        }
                        reader.Close();
                        break;
                    }
                }
                reader.Close();
            }
            if (!this.cancelFlag)
            {
                // file still refers to the last source opened in the first pass, so the end
                // record's time is one interval after that file's end.
                DateTime time2 = file.getEndTime().AddSeconds((double) h.interval);
                byte[] buffer = new byte[count];
                buffer[0] = 0x52;
                buffer[1] = 0xff;
                buffer[2] = 0xff;
                buffer[3] = 0xff;
                buffer[4] = 0xff;
                buffer[5] = 0xff;
                buffer[6] = 0xff;
                buffer[7] = 0xff;
                buffer[8] = 0xff;
                buffer[9] = 0xff;
                buffer[10] = 0xff;
                buffer[11] = 0xff;
                buffer[12] = 0xff;
                // The year is reduced modulo 256 to fit one byte. Milliseconds are stored in
                // hundredths, so 750 ms becomes 75.
                buffer[0xe9] = (byte) (time2.Year % 0x100);
                buffer[0xea] = (byte) time2.Month;
                buffer[0xeb] = (byte) time2.Day;
                buffer[0xec] = (byte) time2.Hour;
                buffer[0xed] = (byte) time2.Minute;
                buffer[0xee] = (byte) time2.Second;
                buffer[0xef] = (byte) (time2.Millisecond / 10);
                time2 = time2.AddSeconds((double) h.interval);
                writer.Write(buffer);
                int eventIndex = 1;
                if (includeWaveforms)
                {
                    // Event data is appended type by type in source order. eventIndex advances by
                    // each file's event count, so each file's events are numbered after the
                    // previous file's.
                    foreach (string str4 in source)
                    {
                        file = new File(str4, 0);
                        writer.Write(file.GetEventData(TABTYPE.CURRENT_INRUSH, eventIndex));
                        eventIndex += file.h2.numRush;
                        file.Close();
                    }
                    eventIndex = 1;
                    foreach (string str5 in source)
                    {
                        file = new File(str5, 0);
                        writer.Write(file.GetEventData(TABTYPE.VOLTAGE_SPIKE, eventIndex));
                        eventIndex += file.h2.numSpike;
                        file.Close();
                    }
                    eventIndex = 1;
                    foreach (string str6 in source)
                    {
                        file = new File(str6, 0);
                        writer.Write(file.GetEventData(TABTYPE.VOLTAGE_UO, eventIndex));
                        eventIndex += file.h2.numSag;
                        file.Close();
                    }
                }
                // Writes record-count and gap pairs, with one more record count than gaps, using
                // BinaryWriter's 4-byte little-endian integers.
                while (gaps.Count > 0)
                {
                    writer.Write(recordCounts.Dequeue());
                    writer.Write(gaps.Dequeue());
                }
                writer.Write(recordCounts.Dequeue());
                writer.Close();
            }
            else
            {
                writer.Close();
            }
        }

        private void newNameText_Leave(object sender, EventArgs e)
        {
            // Sends a synthetic Return key through the rename box's KeyDown handler, so leaving
            // the box follows the same path as pressing Enter.
            this.toolStripTextBox1_KeyDown(this.newNameText, new KeyEventArgs(Keys.Return));
        }

        private void contextMenuStrip1_Closed(object sender, ToolStripDropDownClosedEventArgs e)
        {
            // Closing the context menu routes the rename text through the same Enter-key path as
            // leaving the box.
            this.toolStripTextBox1_KeyDown(this.newNameText, new KeyEventArgs(Keys.Return));
        }

        /// <summary>
        /// Disposes designer-created components only when called from Dispose, not from a
        /// finalizer, then lets the base form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
