/*
 * Manages the main window's graph tab area and the work around it. Factory methods build each kind
 * of analysis tab, number it from the current counts of existing tabs, wire its drag-drop and
 * unit-change events, and pass InsertTab a position summed from those counts so tabs of one kind
 * stay together. The CSV/text and PQDIF exports run as cancellable tasks whose progress callbacks
 * write a shared percent under a lock, while StartProgress and EndProgress lock and unlock the
 * menu and graph tabs around that work. Save and open directories persist in a binary config file
 * that is read at startup and rewritten with retries when the form closes, after running work is
 * cancelled and instruments are disconnected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using PowerView2.Tabs;
using PowerView2.Tabs.CWEvents;
using PQProFramework.Data.Info;
using PQProFramework.Data.Info.TSQ;
using PQProFramework.Bluetooth;
using System.IO;
using System.Drawing;
using PowerView2.Files.IEC.Sources;
using PowerView2.Forms.IEC;
using PowerView2.Helpers;
using PowerView2.Elements;
using PowerView2.Elements.CSV;
using PowerView2.Elements.PQD;
using PowerView2.Elements.CSV.Details;
using PowerView2.Elements.PQD.Details;
using PowerView2.Elements.PQD.Details.Detailed;
using PowerView2.Elements.PQD.Mode;
using PowerView2.Constants;

namespace PowerView2
{
    public partial class MainWindow : Form, PowerView2.Interfaces.ITranslatable
    {
        /// <summary>
        /// Builds a vector tab numbered one past the existing vector tabs, so with two present the
        /// title ends in "3" and the Name is "Vector3".
        /// </summary>
        public VectorTab CreateVectorTab(bool selectAfterCreate = true)
        {
            TabTypeCounts counts = GetTabTypeCounts();

            // The second constructor argument is true only when the open file's interval is below
            // 1.
            VectorTab tab = new VectorTab(Properties.Resources.Vector + " - " + (counts.NumVector + 1), Framework.AppContext.File.GetInterval() < 1, this);
            tab.Name = "Vector" + (counts.NumVector + 1);
            tab.BackColor = Color.White;
            tab.fileDragDropped += tabPage1_fileDragDropped;

            // The position is the sum of the vector, trend, wave, spike, sag, inrush and
            // calculated counts; with 1 trend, 2 wave, 1 vector and none of the rest, InsertTab
            // receives 4.
            InsertTab(tab, counts.NumVector + counts.NumTrend + counts.NumWave + counts.NumSpike + counts.NumSag + counts.NumRush + counts.NumCalculated, selectAfterCreate);

            return tab;
        }
        /// <summary>
        /// doSimplerLoad is handed unchanged to the WaveTab constructor.
        /// </summary>
        public WaveTab CreateWaveTab(bool selectAfterCreate = true, bool doSimplerLoad = false)
        {
            TabTypeCounts counts = GetTabTypeCounts();

            WaveTab tab = new WaveTab(Properties.Resources.Wave + " - " + (counts.NumWave + 1), this, doSimplerLoad);
            tab.Name = "Waveform" + (counts.NumWave + 1);
            tab.BackColor = Color.White;
            tab.WantsUnitChange += myTab_WantsUnitChange;
            tab.fileDragDropped += tabPage1_fileDragDropped;

            // Only trend and wave tabs are counted, so with 1 trend and 2 wave tabs the new wave
            // tab goes to position 3.
            InsertTab(tab, counts.NumWave + counts.NumTrend, selectAfterCreate);

            return tab;
        }
        /// <summary>
        /// The title "3D Harm" is a literal, not a resource string, so it is the same in every
        /// language.
        /// </summary>
        public Harm3DTab CreateHarm3DTab(bool selectAfterCreate = true)
        {
            TabTypeCounts counts = GetTabTypeCounts();

            Harm3DTab tab = new Harm3DTab("3D Harm - " + (counts.NumHarm + 1), this);
            tab.Name = "3D Harm" + (counts.NumHarm + 1);
            tab.BackColor = Color.White;
            tab.WantsUnitChange += myTab_WantsUnitChange;
            tab.fileDragDropped += tabPage1_fileDragDropped;

            // The position sums every counted kind except the calculated tabs.
            InsertTab(tab, counts.NumHarm + counts.NumTrend + counts.NumWave + counts.NumRush + counts.NumSag + counts.NumSpike + counts.NumVector, selectAfterCreate);

            return tab;
        }
        /// <summary>
        /// Picks the EventTab subclass, its resource title and its own count from the event type.
        /// Only Spike, Inrush and Sag are handled, and the member accesses after the branch rely on
        /// one of them having set tab.
        /// </summary>
        public EventTab CreateEventTab(EventType type, bool selectAfterCreate = true)
        {
            TabTypeCounts counts = GetTabTypeCounts();

            String tabTitle = "";
            EventTab tab = null;
            int numCount = 0;

            if (type == EventType.Spike)
            {
                numCount = counts.NumSpike;

                tabTitle = Properties.Resources.Spike;
                tab = new SpikeEventTab(Properties.Resources.Spike + " - " + (counts.NumSpike + 1), this);

            }
            else if (type == EventType.Inrush)
            {
                numCount = counts.NumRush;

                tabTitle = Properties.Resources.Inrush;
                tab = new RushEventTab(Properties.Resources.Inrush + " - " + (counts.NumRush + 1), this);

            }
            else if (type == EventType.Sag)
            {
                numCount = counts.NumSag;

                tabTitle = Properties.Resources.Sag;
                tab = new SagSwellEventTab(Properties.Resources.Sag + " - " + (counts.NumSag + 1), this);
            }

            // With one sag tab already open, numCount is 1 and the Name becomes the Sag resource
            // text followed by "2".
            tab.Name = tabTitle + (numCount + 1);
            tab.BackColor = Color.White;
            tab.fileDragDropped += tabPage1_fileDragDropped;
            tab.WantsUnitChange += myTab_WantsUnitChange;

            // Event kinds follow the wave and trend tabs in the order spike, inrush, sag; with 1
            // trend, 1 wave, 2 spike and 0 inrush tabs, a new inrush tab goes to 0 + 1 + 1 + 2 =
            // 4.
            if (type == EventType.Spike)
            {
                InsertTab(tab, numCount + counts.NumWave + counts.NumTrend, selectAfterCreate);
            }
            else if (type == EventType.Inrush)
            {
                InsertTab(tab, numCount + counts.NumWave + counts.NumTrend + counts.NumSpike, selectAfterCreate);
            }
            else if (type == EventType.Sag)
            {
                InsertTab(tab, numCount + counts.NumWave + counts.NumTrend + counts.NumSpike + counts.NumRush, selectAfterCreate);
            }

            return tab;
        }
        /// <summary>
        /// Uses the same counters as CreateEventTab, so CW and plain tabs of one kind share
        /// numbering and titles. Only the Name gets the "CW" prefix, which keeps the two kinds
        /// apart.
        /// </summary>
        public CWEventTab CreateCWEventTab(EventType type, bool selectAfterCreate = true)
        {
            TabTypeCounts counts = GetTabTypeCounts();

            String tabTitle = "";
            CWEventTab tab = null;
            int numCount = 0;

            if (type == EventType.Spike)
            {
                numCount = counts.NumSpike;

                tabTitle = "CW" + Properties.Resources.Spike;
                tab = new CWSpikeEventTab(Properties.Resources.Spike + " - " + (counts.NumSpike + 1), this);

            }
            else if (type == EventType.Inrush)
            {
                numCount = counts.NumRush;

                tabTitle = "CW" + Properties.Resources.Inrush;
                tab = new CWInrushEventTab(Properties.Resources.Inrush + " - " + (counts.NumRush + 1), this);
            }
            else if (type == EventType.Sag)
            {
                numCount = counts.NumSag;

                tabTitle = "CW" + Properties.Resources.Sag;
                tab = new CWSagSwellEventTab(Properties.Resources.Sag + " - " + (counts.NumSag + 1), this);
            }

            tab.Name = tabTitle + (numCount + 1);
            tab.BackColor = Color.White;
            tab.fileDragDropped += tabPage1_fileDragDropped;
            tab.WantsUnitChange += myTab_WantsUnitChange;

            // The insert positions are worked out exactly as for the plain event tabs.
            if (type == EventType.Spike)
            {
                InsertTab(tab, numCount + counts.NumWave + counts.NumTrend, selectAfterCreate);
            }
            else if (type == EventType.Inrush)
            {
                InsertTab(tab, numCount + counts.NumWave + counts.NumTrend + counts.NumSpike, selectAfterCreate);
            }
            else if (type == EventType.Sag)
            {
                InsertTab(tab, numCount + counts.NumWave + counts.NumTrend + counts.NumSpike + counts.NumRush, selectAfterCreate);
            }

            return tab;
        }
        /// <summary>
        /// The title constant is fixed English text, so neither the visible title nor the Name is
        /// translated.
        /// </summary>
        public CalculatedEventsTab CreateCalculatedEventsTab(bool selectAfterCreate = true)
        {
            // Tab title
            const String TAB_TITLE = "Calculated Events";

            // Get the total number of tabs to determine which tab the new tabs will
            // be placed at
            TabTypeCounts counts = GetTabTypeCounts();

            CalculatedEventsTab tab = new CalculatedEventsTab(TAB_TITLE + " - " + (counts.NumCalculated + 1), this);
            tab.Name = TAB_TITLE + (counts.NumCalculated + 1);
            tab.BackColor = Color.White;
            tab.WantsUnitChange += myTab_WantsUnitChange;
            tab.fileDragDropped += tabPage1_fileDragDropped;

            // The position includes the 3D harmonic and calculated counts but leaves out the
            // vector count.
            InsertTab(tab, counts.NumHarm + counts.NumTrend + counts.NumWave + counts.NumRush + counts.NumSag + counts.NumSpike + counts.NumCalculated, selectAfterCreate);

            return tab;
        }

        /// <summary>
        /// Takes the page out of the graph tab control only; the myTabs collection is not changed
        /// here.
        /// </summary>
        public void RemoveTabPage(TabPage InterestedTabPage)
        {
            this.graphTab.TabPages.Remove(InterestedTabPage);
        }
        /// <summary>
        /// Walks myTabs and acts on every tab whose runtime type is T or derives from it. The
        /// precision table from the current file is applied before Renew so the rebuild uses it,
        /// and saved bubbles and databoxes are dropped afterwards.
        /// </summary>
        public void Renew<T>() where T : MyTab
        {
            foreach (MyTab tab in myTabs)
            {
                if (tab is T)
                {
                    tab.SetPrecision(Framework.AppContext.File.GetPrecisionTable());
                    tab.Renew();
                    tab.DeleteSavedBubblesAndDataboxes();
                }
            }
        }

        /// <summary>
        /// Loads the shared IEC settings form from the current file's IEC data source, its header
        /// info and the stored checked calculations and flags, then shows it modally. Only an OK
        /// result renews the IEC tabs.
        /// </summary>
        public DialogResult ShowIECSettings(bool UseAsyncRenew = false)
        {
            FileBase file = Framework.AppContext.File;
            IECDataSource dataSource = file.IECFunctions.DataSource;

            MainIECSettingsForm.SetDataSource(dataSource);
            MainIECSettingsForm.Initialize_CheckBox_Settings(file.HeadersInfoBase);
            MainIECSettingsForm.Update_IEC_Measurement_Checkbox(dataSource.Storage.Get_IEC_Checked_Calculations(), dataSource.Storage.Get_IEC_FlagSettings());
            MainIECSettingsForm.IEC_SetCheckboxes();

            DialogResult result = MainIECSettingsForm.ShowDialog();
            if (result == DialogResult.OK)
            {
                if (UseAsyncRenew)
                {
                    // BeginInvoke queues the renew on the UI thread's message loop, so this method
                    // returns before the IEC tabs are rebuilt.
                    this.BeginInvoke((MethodInvoker)Renew<IECTab>);
                }
                else
                {
                    Renew<IECTab>();
                }
            }
            // Runs whatever the dialog result was, so the menu item reflects whether the storage
            // has IEC calculations.
            IECOnlyToolStripMenuItem.Enabled = file.IECStorage.HasIECCalculations();

            return result;

        }
        /// <summary>
        /// The Graph menu is enabled only when a tab is selected, that tab is not a PV2Tab, and a
        /// file is open.
        /// </summary>
        public void UpdateGraphMenuState()
        {
            TabPage selectedTab = graphTab.SelectedTab;

            this.graphToolStripMenuItem.Enabled = selectedTab != null && !(selectedTab is PV2Tab) && this.FileIsOpen;

            // If the selected page is not a MyTab, the submenu items keep whatever visibility they
            // had before.
            if (this.graphToolStripMenuItem.Enabled && selectedTab is MyTab)
            {
                // Hides every submenu item first, so only the items for the current tab kind end
                // up visible.
                xAxisToolStripMenuItem.Visible = false;
                yAxisToolStripMenuItem.Visible = false;
                rYAxisToolStripMenuItem.Visible = false;
                tracesToolStripMenuItem.Visible = false;
                ChannelsToolStripMenuItem.Visible = false;
                ColorsToolStripMenuItem.Visible = false;
                TimesToolStripMenuItem.Visible = false;
                HarmonicsToolStripMenuItem.Visible = false;
                MagnitudesToolStripMenuItem.Visible = false;

                if (selectedTab is RMSTab ||
                    (selectedTab is WaveTab) ||
                    (selectedTab is EventTab) ||
                    (selectedTab is IECTab))
                {
                    xAxisToolStripMenuItem.Visible = true;
                    yAxisToolStripMenuItem.Visible = true;
                    rYAxisToolStripMenuItem.Visible = true;
                    tracesToolStripMenuItem.Visible = true;

                    // For an event tab, the menu also needs the tab to be showing its graph.
                    if (selectedTab is EventTab)
                        this.graphToolStripMenuItem.Enabled = (selectedTab as EventTab).ShowingGraph;
                }
                else if (selectedTab is VectorTab)
                {
                    yAxisToolStripMenuItem.Visible = true;
                    tracesToolStripMenuItem.Visible = true;
                }
                else if (selectedTab is Harm3DTab)
                {
                    ChannelsToolStripMenuItem.Visible = true;
                    ColorsToolStripMenuItem.Visible = true;
                    TimesToolStripMenuItem.Visible = true;
                    HarmonicsToolStripMenuItem.Visible = true;
                    MagnitudesToolStripMenuItem.Visible = true;
                }
            }
        }

        /*
         * Background Worker
         */
        public void OpenFileImmediately(string FileName)
        {
            // Runs HandleOpen for the given path on the open worker.
            // BackgroundWorker.RunWorkerAsync throws InvalidOperationException if that worker is
            // already busy.
            OpenBackgroundWorker.RunWorkerAsync(new WorkerArgument(HandleOpen, FileName));
        }

        // Serialization
        public void CreateCSV(Interfaces.IReport TheReport, SpikeEventTab TheSpike, RushEventTab TheInrush, SagSwellEventTab TheSagSwell, CWSpikeEventTab TheCWSpike, CWInrushEventTab TheCWInrush, CWSagSwellEventTab TheCWSagSwell, CalculatedEventsTab TheCalculated)
        {
            CSVDetails Details;

            FileBase file = Framework.AppContext.File;

            // Create dialog and generator
            String DialogType = (TheReport.GetSelectedDelimiter() == Delimiter.Comma) ? "CSV" : "TXT";
            // The dialog type follows the report's delimiter: "CSV" for a comma and "TXT"
            // otherwise. The suggested name is the open file's name with that extension, so
            // run1.dat becomes run1.CSV.
            SaveFileDialog Dialog = DirectoryHelper.GetSaveFileDialog(DialogType, DialogType,
                Path.ChangeExtension(file.Filename, DialogType), "");
            // The generator is built before the dialog is shown, so it is passed to
            // RunCancellableTask only after the user picks a file.
            CSVGenerator Generator = new CSVGenerator(file);

            if (VerifyLockedHelper.ShowDialog(Dialog) == DialogResult.OK)
            {
                // Create details
                Details = new CSVDetails();
                // Details bundles the demand form, the report configuration and each event tab the
                // caller passed in, for the generator to read.
                Details.Demand = this.DemandForm;
                Details.Configuration = TheReport;
                Details.Spike = TheSpike;
                Details.Inrush = TheInrush;
                Details.SagSwell = TheSagSwell;
                Details.CWSpike = TheCWSpike;
                Details.CWInrush = TheCWInrush;
                Details.CWSagSwell = TheCWSagSwell;
                Details.Calculated = TheCalculated;

                // Run task
                RunCancellableTask(Generator,
                    () => Generator.Write(Dialog.FileName, Details, (percent) =>
                        {
                            // Publishes the percent, then spins while Wait is true. This stalls
                            // the generator's thread while MainWindow_FormClosing asks the user
                            // whether to close, and the spin ends when it sets Wait back to false.
                            UpdateProgress(percent);
                            while (Wait) ;
                        }),
                    () => { }, true);
            }
        }
        /// <summary>
        /// Maps the export flags and harmonic settings into a PQDDetails object and writes it to
        /// the chosen file as a cancellable task. Unlike CreateCSV, it also records the chosen
        /// folder as the "pqd" save directory, which SavePVIIConfig later persists.
        /// </summary>
        public void CreatePQDIF(bool ExportTrend, bool ExportWaveform, bool ExportHarmonics, 
            bool ExportEvents, bool ExportCalculatedEvents, bool ExportIEC, 
            I4Mode TrendI4Mode, I4Mode WaveformI4Mode, double[] Harmonics, HarmonicResolution Resolution, 
			HarmonicMode Mode, AggregationPeriod Period, I4Mode HarmonicI4Mode, 
            PQDIECExportMode IECExportMode, bool ExportNonCWSpikes, bool ExportNonCWInrushes, 
            bool ExportNonCWSagSwells, SpikeEventTab Spike, RushEventTab Inrush, 
            SagSwellEventTab SagSwell, CWSpikeEventTab CWSpike, CWInrushEventTab CWInrush, 
            CWSagSwellEventTab CWSagSwell, CalculatedEventsTab Calculated)
        {
            PQDDetails Details;

            FileBase file = Framework.AppContext.File;

            // Create dialog and generator
            SaveFileDialog Dialog = DirectoryHelper.GetSaveFileDialog("PQDIF", "pqd",
                Path.ChangeExtension(file.Filename, "pqd"), "");
            // The generator is built before the dialog is shown, so it is passed to
            // RunCancellableTask only after the user picks a file.
            PQDGenerator Generator = new PQDGenerator(file);

            if (VerifyLockedHelper.ShowDialog(Dialog) == DialogResult.OK)
            {
                // Remember the chosen directory
                DirectoryHelper.AddSaveDir("pqd", Path.GetDirectoryName(Dialog.FileName));

                // Create details
                Details = new PQDDetails();
                // Every record is exported: start at 0 and take the file's full record count.
                Details.StartRecord = 0;
                Details.RecordAmount = file.GetNumRecord();
                Details.Trend = new PQDTrendDetails { Enabled = ExportTrend, I4Mode = TrendI4Mode };
                Details.TrendHarmonic = new PQDTrendHarmonicDetails { Enabled = ExportHarmonics, Harmonics = Harmonics, Resolution = Resolution, Mode = Mode, Period = Period, I4Mode = HarmonicI4Mode };
                Details.Waveform = new PQDWaveformDetails { Enabled = ExportWaveform, I4Mode = WaveformI4Mode };
                // ExportEvents switches on both the plain and the CW event groups. The plain group
                // also has per-kind flags, while the CW group has none and exports all three tabs
                // it is given.
                Details.Event = new PQDEventDetails
                {
                    Enabled = ExportEvents,
                    ExportSpikes = ExportNonCWSpikes,
                    ExportInrushes = ExportNonCWInrushes,
                    ExportSagSwells = ExportNonCWSagSwells,
                    Spike = Spike,
                    Inrush = Inrush,
                    SagSwell = SagSwell
                };
                Details.CWEvent = new PQDCWEventDetails
                {
                    Enabled = ExportEvents,
                    Spike = CWSpike,
                    Inrush = CWInrush,
                    SagSwell = CWSagSwell
                };
                // ShownQuantityOnly is always true here, so callers cannot change it.
                Details.CalculatedEvent = new PQDCalculatedEventDetails
                {
                    Enabled = ExportCalculatedEvents,
                    Calculated = Calculated,
                    ShownQuantityOnly = true
                };
                Details.IEC = new PQDIECDetails
                {
                    Enabled = ExportIEC,
                    ExportMode = IECExportMode
                };

                // Run task
                RunCancellableTask(Generator,
                    () => Generator.Write(Dialog.FileName, Details, (percent) =>
                    {
                        // Same progress callback as the CSV export: it stores the percent and then
                        // stalls while Wait is set.
                        UpdateProgress(percent);
                        while (Wait) ;
                    }),
                    () => { }, true);
            }
        }

        // Progress management for background workers
        public void StartProgress(bool disableGraphTab = true, bool indeterminate = false)
        {
            // Sets the shared percent to 0 without taking ProgressLock, before any timer starts.
            ProgressPercent = 0;

            // Marquee style is for work with no known length; the continuous bar is reset to a 0
            // to 100 range for percent updates.
            if (indeterminate)
            {
                this.progressBar.Style = ProgressBarStyle.Marquee;
            }
            else
            {
                this.progressBar.Style = ProgressBarStyle.Continuous;
                this.progressBar.Maximum = 100;
                this.progressBar.Value = 0;
            }
            
            this.statusStrip1.Visible = true;
            this.cancelButton.Visible = true;
            // The start time is recorded here and the menu is disabled, so no other operation can
            // be started from the menu while this one runs.
            this.processStart = DateTime.Now;
            this.menuStrip1.Enabled = false;
            if (disableGraphTab)
                this.graphTab.Enabled = false;

            // Each tick of this timer calls UpdateProgressTimeLeft; it is stopped again in
            // EndProgress.
            m_ProgressTimeleftUpdateTimer.Tick += (sender, e) => UpdateProgressTimeLeft();
            m_ProgressTimeleftUpdateTimer.Start();
            UpdateTimer.Start();
        }
        /// <summary>
        /// The export callbacks call this from the generator's thread, not the UI thread.
        /// </summary>
        public void UpdateProgress(int percent)
        {
            // Taking ProgressLock serializes this write with any other code that locks the same
            // object.
            lock (ProgressLock)
            {
                ProgressPercent = percent;
            }
        }
        /// <summary>
        /// Undoes the StartProgress state. The graph tab is re-enabled whether or not StartProgress
        /// disabled it, and the percent and progress bar value are left as they were.
        /// </summary>
        public void EndProgress()
        {
            this.statusStrip1.Visible = false;
            this.cancelButton.Visible = false;
            this.menuStrip1.Enabled = true;
            this.graphTab.Enabled = true;
            this.m_ProgressTimeleftUpdateTimer.Stop();
            this.UpdateTimer.Stop();
        }

        // PVII config
        public void LoadPVIIConfig()
        {
            // The config file holds an Int16 count followed by that many (type, directory) string
            // pairs for save directories, then the same for open directories. Demand settings are
            // loaded from the preferences demand file, not from this stream.
            BinaryReader reader = null;

            if (File.Exists(PVIIConfigFilePath))
            {
                try
                {
                    // Open file
                    reader = new BinaryReader(new FileStream(PVIIConfigFilePath, FileMode.Open));
                    // An empty file is skipped: nothing is loaded and the reader is simply closed.
                    if (reader.BaseStream.Length > 0)
                    {
                        // Get save directories
                        int Count = reader.ReadInt16();
                        for (int i = 0; i < Count; i++)
                        {
                            // C# evaluates arguments left to right, so the first string read is
                            // the type key and the second is the directory, the same order
                            // SavePVIIConfig writes them.
                            DirectoryHelper.AddSaveDir(reader.ReadString(), reader.ReadString());
                        }

                        // Get open directories
                        Count = reader.ReadInt16();
                        for (int i = 0; i < Count; i++)
                        {
                            DirectoryHelper.AddOpenDir(reader.ReadString(), reader.ReadString());
                        }

                        // Load Demand#
                        DemandForm.ReadTXT(Preferences.GetDemandFile());

                        // Refresh form by invalidating, so that it displays as expected
                        Invalidate();
                    }
                    // On any exception the reader is closed if still readable, and the
                    // preferences, IEC and demand forms are replaced with new defaults.
                    // Directories already added before the failure stay registered.
                    reader.Close();
                }
                catch (Exception)
                {
                    // Close reader
                    if (reader != null && reader.BaseStream.CanRead)
                        reader.Close();

                    // Get the default forms
                    GraphPreferencesForm = new PreferencesForm();
                    // Replacing MainIECSettingsForm means ShowIECSettings later works with this
                    // fresh form.
                    MainIECSettingsForm = new IECSettingsForm();
                    DemandForm = new DemandForm();

                    // Reset Window State
                    WindowState = FormWindowState.Maximized;
                }
            }
        }
        /// <summary>
        /// Retries the whole write for up to 3 seconds from the first attempt, with no pause
        /// between tries. Every failure is swallowed, so after the timeout the method returns
        /// without any error.
        /// </summary>
        public void SavePVIIConfig()
        {
            const double TIMEOUT_SECONDS = 3.0;
            DateTime startTime = DateTime.Now;
            bool writeSucceeded;

            do
            {
                BinaryWriter writer;

                // Write the file
                try
                {
                    // Open file
                    writer = new BinaryWriter(new FileStream(PVIIConfigFilePath, FileMode.Create));

                    // Write save directories
                    writer.Write((short)DirectoryHelper.SaveDirs.Keys.Count);
                    // Each key is written just before its directory, giving the (type, directory)
                    // pairs the loader expects.
                    foreach (string type in DirectoryHelper.SaveDirs.Keys)
                    {
                        writer.Write(type);
                        writer.Write(DirectoryHelper.SaveDirs[type]);
                    }

                    // Write open directories
                    writer.Write((short)DirectoryHelper.OpenDirs.Keys.Count);
                    foreach (string type in DirectoryHelper.OpenDirs.Keys)
                    {
                        writer.Write(type);
                        writer.Write(DirectoryHelper.OpenDirs[type]);
                    }

                    // Write Demand#
                    writer.Write(DemandForm.SaveAsMemoryStream());

                    // writeSucceeded is set only after Close returns, so a failure while flushing
                    // also leads to another attempt.
                    writer.Close();

                    writeSucceeded = true;
                }
                catch (Exception)
                {
                    writeSucceeded = false;
                    // Ignore.
                }

                if (writeSucceeded) { break; }
            }
            while ((DateTime.Now - startTime).TotalSeconds < TIMEOUT_SECONDS);
        }

        /*
         * Translation
         */
        public void Translate()
        {
            // Mono keeps the window thread's UI culture once the thread's culture is set, so the
            // default the language items set is given to this thread too.
            System.Threading.Thread.CurrentThread.CurrentUICulture = System.Globalization.CultureInfo.DefaultThreadCurrentUICulture;
            // Each caption comes from the Translations resources, resolved against the UI culture
            // set on the line above.
            fileToolStripMenuItem.Text = Properties.Translations.FileMenu;
            openToolStripMenuItem.Text = Properties.Translations.OpenMenu;
            concatToolStripMenuItem.Text = Properties.Translations.OpenMultipleMenu;
            exportToolStripMenuItem.Text = Properties.Translations.ExportMenu;
            SaveTemplateToolStripMenuItem.Text = Properties.Translations.SaveTemplateMenu;
            LoadTemplateToolStripMenuItem.Text = Properties.Translations.LoadTemplateMenu;
            saveToolStripMenuItem.Text = Properties.Translations.SaveMenu;
            saveAsToolStripMenuItem.Text = Properties.Translations.SaveAsMenu;
            closeFileToolStripMenuItem.Text = Properties.Translations.CloseMenu;

            ReportsToolStripMenuItem.Text = Properties.Translations.ReportsMenu;
            ReportToolStripMenuItem.Text = Properties.Translations.ReportMenu;
            graphAnyDataItem.Text = Properties.Translations.GraphAnyDataMenu;
            editNotesToolStripMenuItem.Text = Properties.Translations.EditNotesMenu;

            setupToolStripMenuItem.Text = Properties.Translations.SetupMenu;
            graphToolStripMenuItem.Text = Properties.Translations.GraphMenu;
            preferencesToolStripMenuItem.Text = Properties.Translations.PreferencesMenu;
            demandAndCostingToolStripMenuItem.Text = Properties.Translations.DemandMenu;
            TitleAndNotesToolStripMenuItem.Text = Properties.Translations.TitleAndNotesMenu;
            PTCTRatiosToolStripMenuItem.Text = Properties.Translations.RatiosMenu;
            instrumentSetupMenuItem.Text = Properties.Translations.InstrumentSetupMenu;
            instrumentOptionsMenuItem.Text = Properties.Translations.InstrumentOptionsMenu;
            languageToolStripMenuItem.Text = Properties.Translations.LanguageMenu;
            IEC61000430SetupToolStripMenuItem.Text = Properties.Translations.IECMenu;

            realTimeToolStripMenuItem.Text = Properties.Translations.CommunicationsMenu;
            // These communication tab captions are built with fixed English text through
            // string.Format and are not translated.
            AddBTLocalTabToolStripMenuItem.Text = string.Format("Add {0} Bluetooth Local Tab", "PQPro");
            AddWiFiLocalTabToolStripMenuItem.Text = string.Format("Add {0} WiFi Local Tab", "PQPro");
            AddWiFiRouterTabToolStripMenuItem.Text = string.Format("Add {0} WiFi Router Tab", "PQPro");
            AddWiFiHotspotTabToolStripMenuItem.Text = string.Format("Add {0} WiFi Hotspot Tab", "PQPro");
            AddEPSDBTLocalTabToolStripMenuItem.Text = string.Format("Add {0} Bluetooth Local Tab", "EPsd");

            ToolsToolStripMenuItem.Text = Properties.Translations.ToolsMenu;
            SpecialToolStripMenuItem.Text = Properties.Translations.SpecialMenu;
            TSEToTXTToolStripMenuItem.Text = Properties.Translations.TSEToTXTMenu;
            FirmwareCardToolStripMenuItem.Text = Properties.Translations.FirmwareMenu;
            OptionCardToolStripMenuItem.Text = Properties.Translations.OptionCardMenu;

            helpToolStripMenuItem.Text = Properties.Translations.HelpMenu;
            aboutToolStripMenuItem.Text = Properties.Translations.AboutMenu;
        }

        /// <summary>
        /// SelectedCWEventTabs holds at most one CW tab per tab type, so setting a new one replaces
        /// the earlier tab of that type. Every RMS tab then redraws its markers from all selected
        /// CW tabs.
        /// </summary>
        public void SetSelectedCWEventTab(CWEventTab TheCWEventTab)
        {
            TabType TargetTabType = TheCWEventTab.GetTabType();
            this.SelectedCWEventTabs[TargetTabType] = TheCWEventTab;

            foreach (MyTab tab in myTabs)
            {
                if (tab is RMSTab)
                    (tab as RMSTab).UpdateCWEventMarkers(this.SelectedCWEventTabs.Values.ToArray());
            }
        }
        /// <summary>
        /// Clears the selection only when the given tab is the one currently stored for its type,
        /// so releasing an older tab does not drop a newer selection.
        /// </summary>
        public void UnsetSelectedCWEventTab(CWEventTab TheCWEventTab)
        {
            TabType CaughtTabType = TheCWEventTab.GetTabType();

            if (this.SelectedCWEventTabs.ContainsKey(CaughtTabType))
            {
                CWEventTab CorrespondingTab = this.SelectedCWEventTabs[CaughtTabType];

                // This is a reference comparison between the two tab objects.
                if (TheCWEventTab == CorrespondingTab)
                {
                    this.SelectedCWEventTabs.Remove(CaughtTabType);

                    foreach (MyTab tab in myTabs)
                    {
                        if (tab is RMSTab)
                            (tab as RMSTab).UpdateCWEventMarkers(this.SelectedCWEventTabs.Values.ToArray());
                    }
                }
            }
        }

        public void SelectTab(MyTab TheTab)
        {
            this.graphTab.SelectedTab = TheTab;
        }

        private void MainWindow_Load(object sender, EventArgs e)
        {
            // Runs the English menu item's click handler in code when the form loads.
            englishToolStripMenuItem.PerformClick();
        }

        /*
         * Args
         */
        private void MainWindow_Shown(object sender, EventArgs e)
        {
            // Load file if given an argument.
            string FilePath = Program.Arguments.FilePath;
            // Runs only when a file path was given on the command line. A missing or locked file
            // raises an exception whose message is shown in an error box.
            if (FilePath != null)
            {
                string FileName = Path.GetFileName(FilePath);

                try
                {
                    // Check file exists
                    if (!File.Exists(FilePath))
                    {
                        throw new FileNotFoundException(string.Format("File '{0}' could not be found.", FilePath));
                    }

                    // Check if file is locked
                    if (PQProFramework.Helpers.FileHelper.IsFileLocked(FilePath))
                    {
                        throw new IOException(string.Format("File '{0}' is locked by another process.", FilePath));
                    }

                    // Check if card was removed
                    if (WasCardRemoved(FileName) &&
                        MessageBox.Show(Properties.Resources.MemCardRemoved,
                            Properties.Resources.RecoverData, MessageBoxButtons.YesNo) != DialogResult.Yes)
                    {
                        throw new OperationCanceledException();
                    }

                    // The checks have passed, so the file is opened on the background worker.
                    OpenFileImmediately(FilePath);
                }
                catch (OperationCanceledException)
                {
                    // Do nothing.
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void MainWindow_FormClosing(object sender, FormClosingEventArgs e)
        {
            // If the user declines to close, the closing is cancelled in the else branch.
            if (AskWhetherToClose())
            {
                // Setting Wait stalls the export progress callbacks while the warning is on
                // screen.
                this.Wait = true;

                if (Working)
                {
                    if (DialogResult.No == MessageBox.Show("Closing the program will cancel all tasks that are currently running.\nAre you sure you want to continue?",
						"Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2))
					{
						e.Cancel = true;
					}
				}

				// The cancel process might make the file unnecessary.
                if (!e.Cancel && PowerView2.Framework.AppContext.File != null)
                {
                    // Cancellation runs only if the close still stands and a file is loaded.
                    CancelAllOperations();
                }

                // Clearing Wait lets the stalled callbacks return, so the cancelled tasks can
                // finish.
                this.Wait = false;

                if (!e.Cancel)
                {
                    this.WindowClosing = true;

                    // Application.DoEvents keeps the message loop running, so worker completion
                    // events can clear Working; without it this loop would block the UI thread for
                    // good.
                    while (Working)
                    {
                        System.Windows.Forms.Application.DoEvents();
                    }

                    // The config is saved only after all work has stopped, so it holds the
                    // directories as they stood at the end.
                    SavePVIIConfig();

                    // Every Bluetooth instrument tab and wireless connection is disconnected
                    // before the file is closed.
                    foreach (Tabs.BTInstrumentTabTSQ tab in BTInstrumentTabs)
                    {
                        tab.Disconnect();
                    }
                    foreach (Tabs.Bluetooth.EPBluetoothTab tab in EPBluetoothTabs)
                    {
                        tab.Disconnect();
                    }
                    BTDiscover.Instance().UnloadAPI();
                    if (MainWiFiNetworksForm != null)
                    {
                       MainWiFiNetworksForm.Disconnect();
                    }

                    if (PowerView2.Framework.AppContext.File != null)
                    {
                        CloseFile();
                    }
                }
            }
            else
            {
                e.Cancel = true;
            }
        }

        private void MainWindow_Resize(object sender, EventArgs e)
        {
            // The graph tab's top edge is kept just below the menu strip, and its width and height
            // follow the window's size.
            this.graphTab.SetBounds(graphTab.Location.X, menuStrip1.Location.Y + menuStrip1.Height + 5, this.Width - graphTab.Location.X - 21, this.Height - graphTab.Location.Y - 46);
            this.cancelButton.Location = new Point(this.cancelButton.Location.X, graphTab.Height + 15);
            // Every page is resized to fit inside the graph tab control.
            foreach (TabPage tp in graphTab.TabPages)
            {
                tp.Height = graphTab.Height - 16;
                tp.Width = graphTab.Width - 8;
            }

            foreach (MyTab tab in myTabs)
            {
                // Marks every tab as not shown.
                tab.shown = false;
            }

            // bubbleListener makes sure the SelectedIndexChanged handler is attached only once,
            // however many resizes occur.
            if (!bubbleListener)
            {
                graphTab.SelectedIndexChanged += graphTab_SelectedIndexChangedFixBubbles;
                bubbleListener = true; // prevent more than one from opening.
            }

            graphTab.Invalidate();
        }

        /// <summary>
        /// When the window loses activation, every tab drops any grabbed state.
        /// </summary>
        private void MainWindow_Deactivate(object sender, EventArgs e)
        {
            foreach (MyTab tab in myTabs)
            {
                tab.ClearGrabbedState();
            }
        }

        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The argument carries no file name, only the HandleOpen handler.
            WorkerArgument Arg = new WorkerArgument(HandleOpen);

            // overwriteCurrent is reset before the worker starts.
            overwriteCurrent = false;
            // Start Background Worker
            OpenBackgroundWorker.RunWorkerAsync(Arg);
        }
    }
}
