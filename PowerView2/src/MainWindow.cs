/*
 * Runs the main window of the viewer: it builds the graph tabs, keeps the menus in step with
 * whether a measurement file is open, and opens single or multiple files through dialogs. The open
 * file is shared through AppContext.File. The FileIsOpen setter reads it to decide which menu
 * items apply, and it adds the file to or removes it from m_CurrentOperations. RunCancellableTask
 * runs work on its own BackgroundWorker and tracks it in m_CurrentOperations, so
 * CancelAllOperations can cancel it. The open handlers reach dialogs and message boxes through
 * Invoke, so they can run off the UI thread, while the file work itself stays on the calling
 * thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Resources;
using System.Threading;
using MessageBox = System.Windows.Forms.MessageBox;
using PQProFramework;
using PQProFramework.Data;
using PQProFramework.Forms;


using PQProFramework.Forms.Wait;
using PQProFramework.Forms.WiFi;
using PQProFramework.Helpers;


using PowerView2.Files;



using PowerView2.Forms;
using PowerView2.Framework;
using AppContext = PowerView2.Framework.AppContext;
using PowerView2.Helpers;
using PowerView2.Interfaces;
using PowerView2.Forms.IEC;




using PowerView2.Forms.UDF;

using PowerView2.Files;

using PowerView2.Settings;

using PowerView2.Tabs;

using PowerView2.Tabs.CWEvents;



using Maker.Forms;
using System.Xml.Serialization;
using System.ServiceProcess;


using PowerView2.Tabs.Bluetooth;
using CFF_Library;


namespace PowerView2
{
    public partial class MainWindow : Form, ITranslatable
    {
        /// <summary>
        /// Key passed to DirectoryHelper.GetOpenDir and AddOpenDir, so the single-file and
        /// multiple-file open dialogs share one remembered folder.
        /// </summary>
        private const string CommonOpenType = "LastOpen";

        /// <summary>
        /// Created once with the window and reused, each carrying its own fixed message and an
        /// ExpireTime of 1500.
        /// </summary>
        private PowerView2.Forms.AutoCloseForm FileSavedForm = new PowerView2.Forms.AutoCloseForm { Message = "File saved.", ExpireTime = 1500 };
        private PowerView2.Forms.AutoCloseForm TemplateExportedForm = new PowerView2.Forms.AutoCloseForm { Message = "Template saved.", ExpireTime = 1500 };

        private BluetoothWaitForm m_WaitForm;
        
        private NewTabForm ProgramNewTabForm = new NewTabForm();
        private PowerView2.Forms.OpenMultipleForm MainOpenMultipleForm = new PowerView2.Forms.OpenMultipleForm();
        private PowerView2.Forms.ConnectionForm MainConnectionForm = new PowerView2.Forms.ConnectionForm();

        private WiFiNetworksForm MainWiFiNetworksForm;

        private PowerView2.Forms.ServerForm MainServerForm = new PowerView2.Forms.ServerForm();

        private PreferencesForm GraphPreferencesForm;

        private ProgressForm WorkProgress = new ProgressForm();
        private PowerView2.Forms.PQS.PQSForm MainPQSForm = new PowerView2.Forms.PQS.PQSForm();
        private PowerView2.Forms.CFF.CFFExportForm MainCFFExportForm = new PowerView2.Forms.CFF.CFFExportForm();
        private PowerView2.Forms.UDF.UDFAdjustmentsForm MainUDFAdjustmentsForm = new PowerView2.Forms.UDF.UDFAdjustmentsForm();

        private PowerView2.Forms.IEC.IECSettingsForm MainIECSettingsForm;

        private PowerView2.Forms.TSEToTXTExportForm MainTSEToTXTExportForm = new PowerView2.Forms.TSEToTXTExportForm();
        private FirmwareCardForm MainFirmwareCardForm = new FirmwareCardForm();
        private OptionCardForm MainOptionCardForm = new OptionCardForm();
        public DemandForm DemandForm;
        private AboutForm MainAboutForm = new AboutForm();

        /// <summary>
        /// Graph tabs created by this window; CreateInitialTabs adds the first one.
        /// </summary>
        private List<MyTab> myTabs = new List<MyTab>();
        private bool TabCreationInProgress = false;
        /// <summary>
        /// The "*" page that sits after the graph tabs; entering it raises NewTabSelected.
        /// </summary>
        private TabPage newTabPage;
        private TabPage hotTab;
        private DateTime processStart = DateTime.Now;

        /// <summary>
        /// Items that CancelAllOperations cancels; RunCancellableTask adds and removes its tasks
        /// here, and the FileIsOpen setter adds and removes the open file.
        /// </summary>
        private List<ICancellable> m_CurrentOperations = new List<ICancellable>();

        /// <summary>
        /// showScrub and scrub are overwritten from the configuration in Intialize, so these
        /// initial values apply only until then.
        /// </summary>
        private bool showScrub = false;

        private bool scrub = true;

        private bool bubbleListener = false;
        private Bitmap Logo;
        private bool overwriteCurrent = false;
        /// <summary>
        /// When true, the next HandleOpen closes the current file without asking to save;
        /// HandleOpen then resets it, so it covers just one open.
        /// </summary>
        private bool DoNotShowSavePrompt = false;

        private object ProgressLock = new object();
        private int ProgressPercent = 0;
        private System.Windows.Forms.Timer m_ProgressTimeleftUpdateTimer;

        private bool WorkerSuccess;
        private string WorkerErrorMessage;


        /// <summary>
        /// Volatile because RunCancellableTask sets it on a worker thread and clears it on the
        /// completion thread.
        /// </summary>
        private volatile bool Working = false;
        private volatile bool Wait = false;

        private volatile bool WindowClosing = false;

        private bool m_FileIsOpen = false;

        private bool IsSaving = false;

        private PVIISettings DefaultSettings;

        private IContainer components;
        private TabControl graphTab;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem renameToolStripMenuItem;
        private ToolStripTextBox newNameText;
        private ToolStripMenuItem removeToolStripMenuItem;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem openToolStripMenuItem;
        private ToolStripMenuItem ReportsToolStripMenuItem;
        private ToolStripMenuItem exportToolStripMenuItem;
        private ToolStripMenuItem saveSegToolStripItem;
        private ToolStripMenuItem excelCSVToolStripMenuItem;
        private ToolStripMenuItem setupToolStripMenuItem;
        private ToolStripMenuItem helpToolStripMenuItem;
        private ToolStripMenuItem aboutToolStripMenuItem;
        private ToolStripMenuItem demandAndCostingToolStripMenuItem;
        private ToolStripMenuItem PTCTRatiosToolStripMenuItem;
        private ToolStripMenuItem realTimeToolStripMenuItem;
        private ToolStripMenuItem calFactorToolStrip;
        private ToolStripMenuItem PQDIFToolStripMenuItem;
        private ToolStripMenuItem closeFileToolStripMenuItem;
        private ToolStripMenuItem saveAsToolStripMenuItem;
        private ToolStripMenuItem instrumentSetupMenuItem;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel readingLabel;
        private ToolStripProgressBar progressBar;
        private ToolStripStatusLabel timeRemaining;
        private Button cancelButton;
        private ToolStripMenuItem graphAnyDataItem;
        private ToolStripMenuItem languageToolStripMenuItem;
        private ToolStripMenuItem englishToolStripMenuItem;
        private ToolStripMenuItem españolToolStripMenuItem;
        private ToolStripMenuItem AddBTLocalTabToolStripMenuItem;
        private ToolStripMenuItem customToolStripMenuItem;
        private ToolStripMenuItem preferencesToolStripMenuItem;
        private ToolStripMenuItem concatToolStripMenuItem;
        private ToolStripMenuItem graphToolStripMenuItem;
        private ToolStripMenuItem xAxisToolStripMenuItem;
        private ToolStripMenuItem yAxisToolStripMenuItem;
        private ToolStripMenuItem rYAxisToolStripMenuItem;
        private ToolStripMenuItem tracesToolStripMenuItem;
        private ToolStripMenuItem saveToolStripMenuItem;
        private ToolStripMenuItem editNotesToolStripMenuItem;
        private BackgroundWorker OpenBackgroundWorker;
        private ToolStripMenuItem instrumentOptionsMenuItem;
        private ToolStripMenuItem ChannelsToolStripMenuItem;
        private ToolStripMenuItem ColorsToolStripMenuItem;
        private ToolStripMenuItem TimesToolStripMenuItem;
        private ToolStripMenuItem HarmonicsToolStripMenuItem;
        private ToolStripMenuItem MagnitudesToolStripMenuItem;
        private ToolStripMenuItem IEC61000430SetupToolStripMenuItem;
        private System.Windows.Forms.Timer UpdateTimer;
        private ToolStripMenuItem ToolsToolStripMenuItem;
        private ToolStripMenuItem FirmwareCardToolStripMenuItem;
        private ToolStripMenuItem AddWiFiLocalTabToolStripMenuItem;
        private ToolStripMenuItem AddWiFiRouterTabToolStripMenuItem;
        private ToolStripMenuItem AddWiFiHotspotTabToolStripMenuItem;
        private ToolStripMenuItem ReportToolStripMenuItem;
        private ToolStripMenuItem OptionCardToolStripMenuItem;
        private ToolStripMenuItem COMTRADEToolStripMenuItem;
        private ToolStripMenuItem IEC61000430ReportToolStripMenuItem;
        private ToolStripMenuItem ViewAdjustmentsToolStripMenuItem;
        private ToolStripMenuItem IECOnlyToolStripMenuItem;
        private ToolStripMenuItem TitleAndNotesToolStripMenuItem;
        private ToolStripMenuItem AddEPSDBTLocalTabToolStripMenuItem;
        private ToolStripMenuItem SaveTemplateToolStripMenuItem;
        private ToolStripMenuItem LoadTemplateToolStripMenuItem;
        private ToolStripMenuItem SpecialToolStripMenuItem;
        private ToolStripMenuItem TSEToTXTToolStripMenuItem;

        /// <summary>
        /// Setting this only refreshes the menus and the operation list from AppContext.File; it
        /// does not open or close the file.
        /// </summary>
        public bool FileIsOpen
        {
            get
            {
                return m_FileIsOpen;
            }
            set
            {
                // Read once so that every check below sees the same file object.
                FileBase TheFile = AppContext.File;
                m_FileIsOpen = value;
                saveToolStripMenuItem.Enabled = value;
                saveAsToolStripMenuItem.Enabled = value;
                exportToolStripMenuItem.Enabled = value;
                SaveTemplateToolStripMenuItem.Enabled = value;
                LoadTemplateToolStripMenuItem.Enabled = value;
                ReportsToolStripMenuItem.Enabled = value;
                closeFileToolStripMenuItem.Enabled = value;
                TitleAndNotesToolStripMenuItem.Enabled = value;
                // With value false the && stops before TheFile is used, so a null AppContext.File
                // is never dereferenced on the closing path, which Intialize relies on.
                PTCTRatiosToolStripMenuItem.Enabled = value && !TheFile.IsIECOnly();
                instrumentSetupMenuItem.Enabled = value;
                instrumentOptionsMenuItem.Enabled = value && TheFile.GetFileType() == PQProFramework.Data.Info.FileType.TSQ;
                ViewAdjustmentsToolStripMenuItem.Enabled = value;
                IEC61000430SetupToolStripMenuItem.Enabled = value && TheFile.IsContinuous() && TheFile.HasWaveData();
                calFactorToolStrip.Enabled = value;
                editNotesToolStripMenuItem.Enabled = value;
                saveSegToolStripItem.Enabled = value;


                // && binds tighter than ||, so this reads !value || (type check &&
                // HasCommunications()): with no file open the item is always enabled; with a TSQ
                // file it depends on HasCommunications; with any other type it is disabled.
                AddBTLocalTabToolStripMenuItem.Enabled = !value || TheFile.GetFileType() == PQProFramework.Data.Info.FileType.TSQ && TheFile.HasCommunications();
                AddEPSDBTLocalTabToolStripMenuItem.Enabled = !value || TheFile.GetFileType() == PQProFramework.Data.Info.FileType.EPSD && TheFile.HasCommunications();
             
                // Closing the file hides the adjustments item and disables IEC-only. Opening does
                // not set them back, so other code must show or enable them again.
                if (!value)
                {
                    ViewAdjustmentsToolStripMenuItem.Visible = false;
                    IECOnlyToolStripMenuItem.Enabled = false;
                }

                // Each add-tab item is shown only while enabled. The WiFi items' Enabled state is
                // not set in this setter, so their visibility follows whatever Enabled already
                // holds.
                AddBTLocalTabToolStripMenuItem.Visible = AddBTLocalTabToolStripMenuItem.Enabled;
                AddWiFiLocalTabToolStripMenuItem.Visible = AddWiFiLocalTabToolStripMenuItem.Enabled;
                AddWiFiRouterTabToolStripMenuItem.Visible = AddWiFiRouterTabToolStripMenuItem.Enabled;
                AddWiFiHotspotTabToolStripMenuItem.Visible = AddWiFiHotspotTabToolStripMenuItem.Enabled;
                AddEPSDBTLocalTabToolStripMenuItem.Visible = AddEPSDBTLocalTabToolStripMenuItem.Enabled;

                // The open file goes into m_CurrentOperations so CancelAllOperations also cancels
                // it. IEC-only files are not handed to the PQS form.
                if (value)
                {
                    m_CurrentOperations.Add(TheFile);
                    if (!TheFile.IsIECOnly())
                    {
                        MainPQSForm.SetFile(TheFile);
                    }
                }
                else
                {
                    m_CurrentOperations.Remove(TheFile);
                }
            }
        }

        private Dictionary<TabType, PowerView2.Tabs.CWEvents.CWEventTab> SelectedCWEventTabs = new Dictionary<TabType,PowerView2.Tabs.CWEvents.CWEventTab>();
        public List<PowerView2.Tabs.BTInstrumentTabTSQ> BTInstrumentTabs = new List<PowerView2.Tabs.BTInstrumentTabTSQ>();
        public List<EPBluetoothTab> EPBluetoothTabs = new List<EPBluetoothTab>();

        /// <summary>
        /// InitializeComponent must come first, because Intialize uses the designer-created
        /// controls such as graphTab and statusStrip1.
        /// </summary>
        public MainWindow()
        {
            InitializeComponent();
            Intialize();
        }

        private void Intialize()
        {
            MainPQSForm.SetTabControl(graphTab);

            // The progress form is bound to the same worker whose IsBusy and CancellationPending
            // UpdateMaximumDemandCurrent checks.
            WorkProgress.AssociatedBackgroundWorker = OpenBackgroundWorker;

            Icon = PowerView2.Properties.Resources.pvii; 
            newTabPage = new TabPage();

            statusStrip1.Visible = false;
            // A 0 to 100 range with a step of 1 lets the bar take a whole percentage.
            progressBar.Minimum = 0;
            progressBar.Maximum = 100;
            progressBar.Step = 1;

            DemandForm = new DemandForm();

            GraphPreferencesForm = new PreferencesForm();

            MainIECSettingsForm = new PowerView2.Forms.IEC.IECSettingsForm();

            LoadPVIIConfig();

            DirectoryHelper.Main = this;
            

            // The window is maximised before the first tabs are created and added to graphTab.
            WindowState = FormWindowState.Maximized;
            CreateInitialTabs();

            // Images are added in this order, so ledAlive is image index 0 and redX is image index
            // 1 for the tabs.
            ImageList tabImages = new ImageList(components);
            tabImages.Images.Add(PowerView2.Properties.ImageResources.ledAlive);
            tabImages.Images.Add(PowerView2.Properties.ImageResources.redX);
            graphTab.ImageList = tabImages;


            // These three flags are read once at start-up; later changes to the configuration do
            // not reach this window until it is created again.
            graphAnyDataItem.Visible = Configuration.GetConfigValueBoolean(Configuration.ENABLE_GRAPH_ANY_DATA);
            scrub = Configuration.GetConfigValueBoolean(Configuration.SCRUB_EVENTS);
            showScrub = Configuration.GetConfigValueBoolean(Configuration.SHOW_SCRUB);

            calFactorToolStrip.Visible = Configuration.GetConfigValueBoolean(Configuration.ENABLE_CAL_FACTORS);


            Logo = LogoHelper.GetLogo();

            // The interval of 1000 is milliseconds, since this is a Windows Forms timer. It is
            // only created here, not started and given no Tick handler.
            m_ProgressTimeleftUpdateTimer = new System.Windows.Forms.Timer();
            m_ProgressTimeleftUpdateTimer.Interval = 1000;

            BackColor = Color.White;

            ChannelsToolStripMenuItem.Text = "Channel";
            ColorsToolStripMenuItem.Text = "Colour";
            TimesToolStripMenuItem.Text = "Time Interval";
            HarmonicsToolStripMenuItem.Text = "Harm Interval";
            MagnitudesToolStripMenuItem.Text = "Scaling";

            // Runs last, after every menu item exists, to put the menus into the no-file state;
            // with false the setter reads no member of AppContext.File.
            FileIsOpen = false;
            UpdateGraphMenuState();
        }

        /// <summary>
        /// Builds one trend tab and the trailing "*" page. It also subscribes graphTab.MouseDown,
        /// so calling it more than once would attach that handler again.
        /// </summary>
        private void CreateInitialTabs()
        {
            RMSTab myTab1 = new RMSTab("Tab 1", this, false, false);
            myTab1.BackColor = System.Drawing.Color.White;
            myTab1.Location = new System.Drawing.Point(4, 22);
            myTab1.Name = "tabPage1";
            myTab1.Size = new System.Drawing.Size(1057, 529);
            myTab1.TabIndex = 0;
            myTab1.Text = "Trend - 1";

            myTab1.WantsUnitChange += new MyTab.UnitChangeHandler(myTab_WantsUnitChange);
            graphTab.MouseDown+=new MouseEventHandler(graphTab_MouseDown);
            myTab1.fileDragDropped += new MyTab.FileDragDroppedHandler(tabPage1_fileDragDropped);

            // Replaces the "tabPage1" name set a few lines above; "Trend1" is the name the tab
            // keeps.
            myTab1.Name = "Trend1";
            myTab1.SetGraphSettings();

            graphTab.Controls.Add(myTab1);
            myTabs.Add(myTab1);

            // Replaces the page made in Intialize, so the page with the Enter handler is the one
            // actually added to graphTab.
            newTabPage = new TabPage();
            newTabPage.BackColor = System.Drawing.Color.White;
            newTabPage.Location = new System.Drawing.Point(4, 22);
            newTabPage.Name = "tabPage2";
            newTabPage.Size = new System.Drawing.Size(1057, 529);
            newTabPage.TabIndex = 1;
            newTabPage.Text = "*";
            // Entering the "*" page raises NewTabSelected, which makes this page act as an add-tab
            // control rather than a graph.
            newTabPage.Enter += new EventHandler(NewTabSelected);
            graphTab.TabPages.Add(newTabPage);

            // Runs after the tab is in graphTab. At this point myTabs holds only the trend tab, so
            // SetGraphSettings runs on it a second time, now after SetHints.
            foreach (MyTab t in myTabs)
            {
                t.SetHints();
                t.SetGraphSettings();
                t.SetEventMarkerVisibility();
            }
        }

        /// <summary>
        /// Runs work on a new BackgroundWorker, shows progress, and tracks task so
        /// CancelAllOperations can reach it. An exception thrown by work arrives as args.Error.
        /// With callOnCompleteOnError false, a failing work skips onComplete and only shows the
        /// error box; with the default true, onComplete runs and then the box appears.
        /// </summary>
        private void RunCancellableTask(ICancellable task, Action work, Action onComplete, bool callOnCompleteOnError = true)
        {
            BackgroundWorker rctWorker = new BackgroundWorker();
            rctWorker.DoWork += delegate(object sender, DoWorkEventArgs args)
            {
                // Set on the worker thread, just before work starts.
                Working = true;
                work();
            };
            rctWorker.RunWorkerCompleted += delegate(object sender, RunWorkerCompletedEventArgs args)
            {
                EndProgress();
                // The task is removed and Working cleared before onComplete runs, so a cancel
                // issued from onComplete never reaches a finished task, and an onComplete that
                // throws (opening a written report where no program takes PDF files) leaves no
                // task counted as running.
                m_CurrentOperations.Remove(task);
                Working = false;
                if (args.Error == null || callOnCompleteOnError)
                {
                    onComplete();
                }
                // The error box comes after onComplete, so the caller's completion step has
                // already run or been skipped when the message appears.
                if (args.Error != null)
                {
                    MessageBox.Show(args.Error.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            };
            // Progress is started and the task registered before the worker starts, so the
            // completion handler always finds both in place.
            StartProgress(true, false);
            m_CurrentOperations.Add(task);
            rctWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Calls Cancel on each non-null entry and leaves the list untouched; entries are removed
        /// by the completion handler in RunCancellableTask or by setting FileIsOpen to false.
        /// </summary>
        private void CancelAllOperations()
        {
            foreach (ICancellable c in m_CurrentOperations)
            {
                if (c != null)
                {
                    c.Cancel();
                }
            }
        }

        /// <summary>
        /// Does nothing when no file is open or the file is IEC-only. Otherwise it computes the
        /// maximum demand current over the demand form's interval and stores it as the auto rated
        /// current in both the file and the preferences form.
        /// </summary>
        private void UpdateMaximumDemandCurrent()
        {
            FileBase TheFile = AppContext.File;
            if (TheFile != null && !TheFile.IsIECOnly())
            {
                // The callback receives a progress message and returns whether to continue. When
                // OpenBackgroundWorker is not busy it always returns true and reports nothing.
                float MaxCurrent = AppContext.File.CalculateMaximumDemandCurrent(DemandForm.getInterval(), delegate(string TheMessage)
                {
                    bool ReturnValue = true;
                    if (OpenBackgroundWorker.IsBusy)
                    {
                        WorkProgress.Report("Updating maximum demand current..." + Environment.NewLine + Environment.NewLine + TheMessage);
                        // Once a cancel is pending on the open worker, the callback returns false.
                        ReturnValue = !OpenBackgroundWorker.CancellationPending;
                    }
                    return ReturnValue;
                });

                AppContext.File.SetAutoRatedI(MaxCurrent);
                GraphPreferencesForm.SetAutoRatedI(MaxCurrent);
            }
        }

        /// <summary>
        /// Decides from the file name alone, using case-sensitive Contains. For example,
        /// "Q999_0001.TSQ" gives true, and any TSQ name holding "XXXX" also gives true. Extensions
        /// other than TSQ and TSE always give false.
        /// </summary>
        private bool WasCardRemoved(string TheFilePath)
        {
            bool ReturnValue = false;

            string Extension = ExtensionHelper.GetExtension(TheFilePath);
            string Filename = Path.GetFileName(TheFilePath);
            switch (Extension)
            {
                case "TSQ":
                    {
                        ReturnValue = Filename.Contains("XXXX") || Filename.Contains("Q999"); 
                        break;
                    }
                case "TSE":
                    {
                        ReturnValue = Filename.Contains("EPXXXX");
                        break;
                    }
            }

            return ReturnValue;
        }

        /// <summary>
        /// With an argument, Arguments[0] is cast to string and used as the path, and the dialog is
        /// skipped. With none, the dialog is shown on the UI thread through Invoke. A non-string
        /// argument throws InvalidCastException.
        /// </summary>
        private void HandleOpen(params object[] Arguments)
        {
            OpenFileDialog theFileDialog = new OpenFileDialog();
            theFileDialog.InitialDirectory = DirectoryHelper.GetOpenDir(CommonOpenType);
            
            theFileDialog.Filter = PowerView2.Properties.Resources.AllSupportedFiles + "|*.TSQ;*.TSE;*.TSS;*.EPF|PQPro " + PowerView2.Properties.Resources.Files + "|*.TSQ|EP600i " + PowerView2.Properties.Resources.Files + "|*.TSE;*.EPF|EPsd " + PowerView2.Properties.Resources.Files + "|*.TSS";

            // The || stops before the dialog whenever an argument is given, so the dialog opens
            // only when there is no argument.
            if( Arguments.Length > 0 || (DialogResult) this.Invoke(new ShowDialogDelegate(theFileDialog.ShowDialog)) == DialogResult.OK)
            {
                if (Arguments.Length > 0)
                {
                    theFileDialog.FileName = (string)Arguments[0];
                }

                // An empty path, for example an empty string argument, ends the method without
                // closing the current file.
                if (theFileDialog.FileName.Length > 0)
                {
                    DirectoryHelper.AddOpenDir(CommonOpenType, Path.GetDirectoryName(theFileDialog.FileName));
                    bool KeepGoing = true;
                    // CloseFileWithPrompt returns false when the user backs out, and then the new
                    // file is not opened.
                    if (DoNotShowSavePrompt)
                    {
                        this.Invoke(new MethodInvoker(CloseFile));
                    }
                    else
                    {
                        KeepGoing = (bool)this.Invoke(new Func<bool>( CloseFileWithPrompt)); 
                    }
                    DoNotShowSavePrompt = false;

                    if( KeepGoing )
                    {
                        // OpenFile runs on the calling thread, not through Invoke.
                        OpenFile(theFileDialog.FileName);
                   }
                }
            }
        }

        /// <summary>
        /// Lets the user pick several files, closes the current file after a save prompt, checks
        /// that none of the picked files is locked, and hands the whole selection to the helper for
        /// the first file's extension. An OperationCanceledException thrown inside the try ends the
        /// method without a message; other exceptions are not caught here.
        /// </summary>
        private void HandleOpenMultipleFiles(params object[] Arguments)
        {
            OpenFileDialog openOtherFiles = new OpenFileDialog();
            try
            { 
                openOtherFiles.InitialDirectory = DirectoryHelper.GetOpenDir(CommonOpenType);
                // Unlike HandleOpen, this filter has no combined entry and no EPF pattern.
                openOtherFiles.Filter = "PQPro " + PowerView2.Properties.Resources.Files + "|*.TSQ|EP600i " + PowerView2.Properties.Resources.Files + "|*.TSE|EPsd " + PowerView2.Properties.Resources.Files + "|*.TSS";
                openOtherFiles.Title = "Open Multiple";
                openOtherFiles.Multiselect = true;
                   
                    if ((DialogResult)this.Invoke(new ShowDialogDelegate(openOtherFiles.ShowDialog)) == DialogResult.OK)
                    {
                        DirectoryHelper.AddOpenDir(CommonOpenType, Path.GetDirectoryName(openOtherFiles.FileName));
                        bool KeepGoing = true;
                        // The save prompt is always shown here; DoNotShowSavePrompt is neither
                        // read nor reset.
                        KeepGoing = (bool)this.Invoke(new Func<bool>(CloseFileWithPrompt));
                        if (KeepGoing)
                        {
                            bool NoError = true;
                            // Stops at the first locked file, so NoError is false exactly when at
                            // least one selected file is in use.
                            foreach (string filename in openOtherFiles.FileNames)
                            {
                                NoError = !FileHelper.IsFileLocked(filename);
                                if (!NoError)
                                {
                                    break;
                                }
                            }

                            if( NoError )
                            {
                                // Only the first file's extension picks the helper. For A.TSQ with
                                // B.TSE, the TSQ helper receives both files.
                                string Extension = ExtensionHelper.GetExtension(openOtherFiles.FileNames[0]);
                                switch (Extension)
                                {
                                    case "TSQ":
                                        {
                                            TSQOpenMultipleHelper.Run(this, openOtherFiles, MainOpenMultipleForm, OpenBackgroundWorker, WorkProgress, OpenFiles);
                                            break;
                                        }
                                    case "TSE":
                                        {
                                            TSEOpenMultipleHelper.Run(this, openOtherFiles, MainOpenMultipleForm, OpenBackgroundWorker, WorkProgress, OpenFiles);
                                            break;
                                        }
                                    case "TSS":
                                        {
                                            TSSOpenMultipleHelper.Run(this, openOtherFiles, MainOpenMultipleForm, OpenBackgroundWorker, WorkProgress, OpenFiles);
                                            break;
                                        }
                                    default:
                                        {
                                            // Thrown outside the OperationCanceledException catch,
                                            // so it reaches the caller.
                                            throw new NotSupportedException(String.Format("The extension '{0}' is not supported.", Extension));
                                        }
                                }
                            }
                            else
                            {
                                // MessageBox.Show is invoked on the UI thread, taking the text as
                                // its only argument.
                                this.Invoke(new Func<string, DialogResult>(MessageBox.Show), "One or more files are currently in use. Please close them before continuing.");
                            }
                        }
                }
            }
            catch (OperationCanceledException) { }
        }

        /// <summary>
        /// Handles a file whose stored settings come from another program version. After the user
        /// confirms, it saves a copy of the original data under a new name, strips the stored
        /// settings from that copy, and reopens it with OpenFiles. The settings parameter is not
        /// read here.
        /// </summary>
        private void HandleDifferentVersion(PVIISettings settings)
        {
            Version verison = Assembly.GetExecutingAssembly().GetName().Version;
            string PVIIVersion = AppContext.File.GetSoftwareVersion();
            string Filename = AppContext.File.Filename;
            PQProFramework.Data.Info.FileType Type = AppContext.File.GetFileType();
            string Extension = ExtensionHelper.GetExtension(Filename);
            // The version shown is Major.Minor.Build of the executing assembly; OK continues and
            // Cancel closes the file.
            if ((DialogResult)this.Invoke(new Func<string, string, MessageBoxButtons, DialogResult>(MessageBox.Show), Filename + " has been formatted with PVII version " + PVIIVersion + "." + Environment.NewLine + Environment.NewLine + "The formatted file cannot be opened with this version of PVII (" +
                    verison.Major + "." + verison.Minor + "." + verison.Build + "). However, the original data can be opened." + Environment.NewLine + Environment.NewLine +
                    "The original data will first be saved into a new file before opening.", "Different Version", MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                SaveFileDialog sf;

                // Picks a save dialog matching the file type; any type other than TSQ, TSE or EPSD
                // throws before anything on disk changes.
                switch (Type)
                {
                    case PQProFramework.Data.Info.FileType.TSQ:
                        {
                            sf = DirectoryHelper.GetSaveFileDialog("PQPro", "TSQ", Filename, "");
                            break;
                        }
                    case PQProFramework.Data.Info.FileType.TSE:
                        {
                            sf = DirectoryHelper.GetSaveFileDialog("EP600i", "TSE", Filename, "");
                            break;
                        }
                    case PQProFramework.Data.Info.FileType.EPSD:
                        {
                            sf = DirectoryHelper.GetSaveFileDialog("EPsd", "TSS", Filename, "");
                            break;
                        }
                    default:
                        {
                            throw new NotSupportedException(string.Format("Type '{0}' is not supported.", Type));
                        }

                }
      
                sf.InitialDirectory = Path.GetDirectoryName(AppContext.File.FullPath);
                // The suggested name appends the build version to the old name. For example,
                // Site.TSQ under version 2.3.17 becomes "Site 2_3_17.TSQ".
                sf.FileName = Path.GetFileNameWithoutExtension(Filename) + " " + verison.Major + "_" + verison.Minor + "_" + verison.Build + "." + Extension;
                if ((DialogResult)this.Invoke(new ShowDialogDelegate(delegate()
                    {
                        return ReservedHelper.ShowDialog(sf);
                    })) == DialogResult.OK)
                {
                    DirectoryHelper.AddSaveDir(Extension, Path.GetDirectoryName(sf.FileName));
                    // If the user keeps the same path, no copy is made and the original file
                    // itself has its settings cleaned below.
                    if (AppContext.File.FullPath != sf.FileName)
                    {
                        // The current file is closed before the copy, so the copy is taken from a
                        // closed file rather than one still held open.
                        AppContext.File.Close();

                        // File.Copy without the overwrite flag throws when the target exists, so
                        // an existing target is deleted first.
                        if (File.Exists(sf.FileName))
                        {
                            File.Delete(sf.FileName);
                        }

                        File.Copy(AppContext.File.FullPath, sf.FileName);
                        // From here on, AppContext.File points at the new copy, so the cleaning
                        // below applies to the copy and not the original.
                        AppContext.File = FileFactory.CreateFile(sf.FileName);
                    }

                    // The file is cleaned, closed, and then recreated from its own path, so
                    // OpenFiles starts with a new file object built from the cleaned file.
                    AppContext.File.CleanPVIISettings();
                    AppContext.File.Close();

                    AppContext.File = FileFactory.CreateFile(AppContext.File.FullPath);
                    OpenFiles();
                    
                }
                else
                {
                    //User bailed out of save operation.  Close the file operation.
                    this.Invoke(new MethodInvoker(CloseFile));
                }

            }
            else
            {
                //User bailed out of save operation.  Close the file operation.
                this.Invoke(new MethodInvoker(CloseFile));
            }
        }
    }
}
