namespace PowerView2
{
    partial class MainWindow
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.graphTab = new System.Windows.Forms.TabControl();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.concatToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.PQDIFToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.COMTRADEToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.excelCSVToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.customToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.calFactorToolStrip = new System.Windows.Forms.ToolStripMenuItem();
            this.SaveTemplateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.LoadTemplateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveSegToolStripItem = new System.Windows.Forms.ToolStripMenuItem();
            this.IECOnlyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.closeFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ReportsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ReportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.IEC61000430ReportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.graphAnyDataItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editNotesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.graphToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.xAxisToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.yAxisToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rYAxisToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tracesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ChannelsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ColorsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.TimesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.HarmonicsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.MagnitudesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.preferencesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.demandAndCostingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.TitleAndNotesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.PTCTRatiosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.instrumentSetupMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.instrumentOptionsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.languageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.englishToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.españolToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.IEC61000430SetupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ViewAdjustmentsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.realTimeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.AddBTLocalTabToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.AddWiFiLocalTabToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.AddWiFiRouterTabToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.AddWiFiHotspotTabToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.AddEPSDBTLocalTabToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SpecialToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.TSEToTXTToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.FirmwareCardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.OptionCardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.renameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newNameText = new System.Windows.Forms.ToolStripTextBox();
            this.removeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.readingLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.progressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.timeRemaining = new System.Windows.Forms.ToolStripStatusLabel();
            this.cancelButton = new System.Windows.Forms.Button();
            this.OpenBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.UpdateTimer = new System.Windows.Forms.Timer(this.components);
            this.contextMenuStrip1.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // graphTab
            // 
            this.graphTab.Location = new System.Drawing.Point(0, 29);
            this.graphTab.Name = "graphTab";
            this.graphTab.SelectedIndex = 0;
            this.graphTab.Size = new System.Drawing.Size(1065, 555);
            this.graphTab.TabIndex = 0;
            this.graphTab.SelectedIndexChanged += new System.EventHandler(this.graphTab_SelectedIndexChanged);
            this.graphTab.ControlAdded += new System.Windows.Forms.ControlEventHandler(this.graphTab_ControlAdded);
            this.graphTab.ControlRemoved += new System.Windows.Forms.ControlEventHandler(this.graphTab_ControlRemoved);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.renameToolStripMenuItem,
            this.removeToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(118, 48);
            this.contextMenuStrip1.Closed += new System.Windows.Forms.ToolStripDropDownClosedEventHandler(this.contextMenuStrip1_Closed);
            // 
            // renameToolStripMenuItem
            // 
            this.renameToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newNameText});
            this.renameToolStripMenuItem.Name = "renameToolStripMenuItem";
            this.renameToolStripMenuItem.Text = "Rename";
            // 
            // newNameText
            // 
            this.newNameText.Name = "newNameText";
            this.newNameText.Size = new System.Drawing.Size(100, 23);
            this.newNameText.Leave += new System.EventHandler(this.newNameText_Leave);
            this.newNameText.KeyDown += new System.Windows.Forms.KeyEventHandler(this.toolStripTextBox1_KeyDown);
            // 
            // removeToolStripMenuItem
            // 
            this.removeToolStripMenuItem.Name = "removeToolStripMenuItem";
            this.removeToolStripMenuItem.Text = "Remove";
            this.removeToolStripMenuItem.Click += new System.EventHandler(this.removeToolStripMenuItem_Click);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.ReportsToolStripMenuItem,
            this.setupToolStripMenuItem,
            this.realTimeToolStripMenuItem,
            this.ToolsToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1084, 24);
            this.menuStrip1.TabIndex = 1;
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openToolStripMenuItem,
            this.concatToolStripMenuItem,
            this.exportToolStripMenuItem,
            this.SaveTemplateToolStripMenuItem,
            this.LoadTemplateToolStripMenuItem,
            this.saveToolStripMenuItem,
            this.saveAsToolStripMenuItem,
            this.saveSegToolStripItem,
            this.IECOnlyToolStripMenuItem,
            this.closeFileToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Text = "File";
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.Text = "Open...";
            this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
            // 
            // concatToolStripMenuItem
            // 
            this.concatToolStripMenuItem.Name = "concatToolStripMenuItem";
            this.concatToolStripMenuItem.Text = "Open Multiple...";
            this.concatToolStripMenuItem.Click += new System.EventHandler(this.concatToolStripMenuItem_Click);
            // 
            // exportToolStripMenuItem
            // 
            this.exportToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.PQDIFToolStripMenuItem,
            this.COMTRADEToolStripMenuItem,
            this.excelCSVToolStripMenuItem,
            this.customToolStripMenuItem,
            this.calFactorToolStrip});
            this.exportToolStripMenuItem.Name = "exportToolStripMenuItem";
            this.exportToolStripMenuItem.Text = "Export Formats...";
            // 
            // PQDIFToolStripMenuItem
            // 
            this.PQDIFToolStripMenuItem.Name = "PQDIFToolStripMenuItem";
            this.PQDIFToolStripMenuItem.Text = "PQDIF...";
            this.PQDIFToolStripMenuItem.Click += new System.EventHandler(this.PQDIFToolStripMenuItem_Click);
            // 
            // COMTRADEToolStripMenuItem
            // 
            this.COMTRADEToolStripMenuItem.Name = "COMTRADEToolStripMenuItem";
            this.COMTRADEToolStripMenuItem.Text = "COMTRADE...";
            this.COMTRADEToolStripMenuItem.Click += new System.EventHandler(this.COMTRADEToolStripMenuItem_Click);
            // 
            // excelCSVToolStripMenuItem
            // 
            this.excelCSVToolStripMenuItem.Name = "excelCSVToolStripMenuItem";
            this.excelCSVToolStripMenuItem.Text = "CSV...";
            this.excelCSVToolStripMenuItem.Click += new System.EventHandler(this.CSVExport);
            // 
            // customToolStripMenuItem
            // 
            this.customToolStripMenuItem.Name = "customToolStripMenuItem";
            this.customToolStripMenuItem.Text = "Custom CSV...";
            this.customToolStripMenuItem.Click += new System.EventHandler(this.customToolStripMenuItem_Click);
            // 
            // calFactorToolStrip
            // 
            this.calFactorToolStrip.Name = "calFactorToolStrip";
            this.calFactorToolStrip.Text = "Cal Factors...";
            this.calFactorToolStrip.Click += new System.EventHandler(this.calFactorsToolStripMenuItem_Click);
            // 
            // SaveTemplateToolStripMenuItem
            // 
            this.SaveTemplateToolStripMenuItem.Name = "SaveTemplateToolStripMenuItem";
            this.SaveTemplateToolStripMenuItem.Text = "Save Template...";
            this.SaveTemplateToolStripMenuItem.Click += new System.EventHandler(this.SaveTemplateToolStripMenuItem_Click);
            // 
            // LoadTemplateToolStripMenuItem
            // 
            this.LoadTemplateToolStripMenuItem.Name = "LoadTemplateToolStripMenuItem";
            this.LoadTemplateToolStripMenuItem.Text = "Load Template...";
            this.LoadTemplateToolStripMenuItem.Click += new System.EventHandler(this.LoadTemplateToolStripMenuItem_Click);
            // 
            // saveToolStripMenuItem
            // 
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            this.saveToolStripMenuItem.Text = "Save...";
            this.saveToolStripMenuItem.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
            // 
            // saveAsToolStripMenuItem
            // 
            this.saveAsToolStripMenuItem.Name = "saveAsToolStripMenuItem";
            this.saveAsToolStripMenuItem.Text = "Save As...";
            this.saveAsToolStripMenuItem.Click += new System.EventHandler(this.saveAsToolStripMenuItem_Click);
            // 
            // saveSegToolStripItem
            // 
            this.saveSegToolStripItem.Name = "saveSegToolStripItem";
            this.saveSegToolStripItem.Text = "Save File Segment...";
            this.saveSegToolStripItem.Click += new System.EventHandler(this.saveFileSegmentToolStripMenuItem_Click);
            // 
            // IECOnlyToolStripMenuItem
            // 
            this.IECOnlyToolStripMenuItem.Enabled = false;
            this.IECOnlyToolStripMenuItem.Name = "IECOnlyToolStripMenuItem";
            this.IECOnlyToolStripMenuItem.Text = "Save IEC Only...";
            this.IECOnlyToolStripMenuItem.Click += new System.EventHandler(this.IECOnlyToolStripMenuItem_Click);
            // 
            // closeFileToolStripMenuItem
            // 
            this.closeFileToolStripMenuItem.Name = "closeFileToolStripMenuItem";
            this.closeFileToolStripMenuItem.Text = "Close";
            this.closeFileToolStripMenuItem.Click += new System.EventHandler(this.closeFileToolStripMenuItem_Click);
            // 
            // ReportsToolStripMenuItem
            // 
            this.ReportsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ReportToolStripMenuItem,
            this.IEC61000430ReportToolStripMenuItem,
            this.graphAnyDataItem,
            this.editNotesToolStripMenuItem});
            this.ReportsToolStripMenuItem.Name = "ReportsToolStripMenuItem";
            this.ReportsToolStripMenuItem.Text = "Reports";
            // 
            // ReportToolStripMenuItem
            // 
            this.ReportToolStripMenuItem.Name = "ReportToolStripMenuItem";
            this.ReportToolStripMenuItem.Text = "Report Wizard...";
            this.ReportToolStripMenuItem.Click += new System.EventHandler(this.ReportToolStripMenuItem_Click);
            // 
            // IEC61000430ReportToolStripMenuItem
            // 
            this.IEC61000430ReportToolStripMenuItem.Name = "IEC61000430ReportToolStripMenuItem";
            this.IEC61000430ReportToolStripMenuItem.Text = "IEC 61000-4-30 Report...";
            this.IEC61000430ReportToolStripMenuItem.Click += new System.EventHandler(this.IEC61000430ReportToolStripMenuItem_Click);
            // 
            // graphAnyDataItem
            // 
            this.graphAnyDataItem.Name = "graphAnyDataItem";
            this.graphAnyDataItem.Text = "Graph Any Data...";
            this.graphAnyDataItem.Click += new System.EventHandler(this.graphAnyDataItem_Click);
            // 
            // editNotesToolStripMenuItem
            // 
            this.editNotesToolStripMenuItem.Name = "editNotesToolStripMenuItem";
            this.editNotesToolStripMenuItem.Text = "Notes...";
            this.editNotesToolStripMenuItem.Click += new System.EventHandler(this.editNotesToolStripMenuItem_Click);
            // 
            // setupToolStripMenuItem
            // 
            this.setupToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.graphToolStripMenuItem,
            this.preferencesToolStripMenuItem,
            this.demandAndCostingToolStripMenuItem,
            this.TitleAndNotesToolStripMenuItem,
            this.PTCTRatiosToolStripMenuItem,
            this.instrumentSetupMenuItem,
            this.instrumentOptionsMenuItem,
            this.languageToolStripMenuItem,
            this.IEC61000430SetupToolStripMenuItem,
            this.ViewAdjustmentsToolStripMenuItem});
            this.setupToolStripMenuItem.Name = "setupToolStripMenuItem";
            this.setupToolStripMenuItem.Text = "Setup";
            // 
            // graphToolStripMenuItem
            // 
            this.graphToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.xAxisToolStripMenuItem,
            this.yAxisToolStripMenuItem,
            this.rYAxisToolStripMenuItem,
            this.tracesToolStripMenuItem,
            this.ChannelsToolStripMenuItem,
            this.ColorsToolStripMenuItem,
            this.TimesToolStripMenuItem,
            this.HarmonicsToolStripMenuItem,
            this.MagnitudesToolStripMenuItem});
            this.graphToolStripMenuItem.Name = "graphToolStripMenuItem";
            this.graphToolStripMenuItem.Text = "Graph";
            // 
            // xAxisToolStripMenuItem
            // 
            this.xAxisToolStripMenuItem.Name = "xAxisToolStripMenuItem";
            this.xAxisToolStripMenuItem.Text = "X Axis...";
            this.xAxisToolStripMenuItem.Click += new System.EventHandler(this.xAxisToolStripMenuItem_Click);
            // 
            // yAxisToolStripMenuItem
            // 
            this.yAxisToolStripMenuItem.Name = "yAxisToolStripMenuItem";
            this.yAxisToolStripMenuItem.Text = "Y Axis...";
            this.yAxisToolStripMenuItem.Click += new System.EventHandler(this.yAxisToolStripMenuItem_Click);
            // 
            // rYAxisToolStripMenuItem
            // 
            this.rYAxisToolStripMenuItem.Name = "rYAxisToolStripMenuItem";
            this.rYAxisToolStripMenuItem.Text = "Right Y Axis...";
            this.rYAxisToolStripMenuItem.Click += new System.EventHandler(this.rYAxisToolStripMenuItem_Click);
            // 
            // tracesToolStripMenuItem
            // 
            this.tracesToolStripMenuItem.Name = "tracesToolStripMenuItem";
            this.tracesToolStripMenuItem.Text = "Traces...";
            this.tracesToolStripMenuItem.Click += new System.EventHandler(this.tracesToolStripMenuItem_Click);
            // 
            // ChannelsToolStripMenuItem
            // 
            this.ChannelsToolStripMenuItem.Name = "ChannelsToolStripMenuItem";
            this.ChannelsToolStripMenuItem.Text = "Channel";
            this.ChannelsToolStripMenuItem.Click += new System.EventHandler(this.ChannelsToolStripMenuItem_Click);
            // 
            // ColorsToolStripMenuItem
            // 
            this.ColorsToolStripMenuItem.Name = "ColorsToolStripMenuItem";
            this.ColorsToolStripMenuItem.Text = "Colour";
            this.ColorsToolStripMenuItem.Click += new System.EventHandler(this.ColorsToolStripMenuItem_Click);
            // 
            // TimesToolStripMenuItem
            // 
            this.TimesToolStripMenuItem.Name = "TimesToolStripMenuItem";
            this.TimesToolStripMenuItem.Text = "Time Interval";
            this.TimesToolStripMenuItem.Click += new System.EventHandler(this.TimesToolStripMenuItem_Click);
            // 
            // HarmonicsToolStripMenuItem
            // 
            this.HarmonicsToolStripMenuItem.Name = "HarmonicsToolStripMenuItem";
            this.HarmonicsToolStripMenuItem.Text = "Harm Interval";
            this.HarmonicsToolStripMenuItem.Click += new System.EventHandler(this.HarmonicsToolStripMenuItem_Click);
            // 
            // MagnitudesToolStripMenuItem
            // 
            this.MagnitudesToolStripMenuItem.Name = "MagnitudesToolStripMenuItem";
            this.MagnitudesToolStripMenuItem.Text = "Scaling";
            this.MagnitudesToolStripMenuItem.Click += new System.EventHandler(this.MagnitudesToolStripMenuItem_Click);
            // 
            // preferencesToolStripMenuItem
            // 
            this.preferencesToolStripMenuItem.Name = "preferencesToolStripMenuItem";
            this.preferencesToolStripMenuItem.Text = "Preferences...";
            this.preferencesToolStripMenuItem.Click += new System.EventHandler(this.preferencesToolStripMenuItem_Click);
            // 
            // demandAndCostingToolStripMenuItem
            // 
            this.demandAndCostingToolStripMenuItem.Name = "demandAndCostingToolStripMenuItem";
            this.demandAndCostingToolStripMenuItem.Text = "Demand...";
            this.demandAndCostingToolStripMenuItem.Click += new System.EventHandler(this.demandAndCostingToolStripMenuItem_Click);
            // 
            // TitleAndNotesToolStripMenuItem
            // 
            this.TitleAndNotesToolStripMenuItem.Name = "TitleAndNotesToolStripMenuItem";
            this.TitleAndNotesToolStripMenuItem.Text = "Title and Notes...";
            this.TitleAndNotesToolStripMenuItem.Click += new System.EventHandler(this.TitleAndNotesToolStripMenuItem_Click);
            // 
            // PTCTRatiosToolStripMenuItem
            // 
            this.PTCTRatiosToolStripMenuItem.Name = "PTCTRatiosToolStripMenuItem";
            this.PTCTRatiosToolStripMenuItem.Text = "Cost Settlement...";
            this.PTCTRatiosToolStripMenuItem.Click += new System.EventHandler(this.PTCTRatiosToolStripMenuItem_Click);
            // 
            // instrumentSetupMenuItem
            // 
            this.instrumentSetupMenuItem.Name = "instrumentSetupMenuItem";
            this.instrumentSetupMenuItem.Text = "Instrument Setup...";
            this.instrumentSetupMenuItem.Click += new System.EventHandler(this.viewInstrumentSetupToolStripMenuItem_Click);
            // 
            // instrumentOptionsMenuItem
            // 
            this.instrumentOptionsMenuItem.Name = "instrumentOptionsMenuItem";
            this.instrumentOptionsMenuItem.Text = "Instrument Options...";
            this.instrumentOptionsMenuItem.Click += new System.EventHandler(this.instrumentOptionsMenuItem_Click);
            // 
            // languageToolStripMenuItem
            // 
            this.languageToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.englishToolStripMenuItem,
            this.españolToolStripMenuItem});
            this.languageToolStripMenuItem.Name = "languageToolStripMenuItem";
            this.languageToolStripMenuItem.Text = "Language";
            // 
            // englishToolStripMenuItem
            // 
            this.englishToolStripMenuItem.Name = "englishToolStripMenuItem";
            this.englishToolStripMenuItem.Text = "English";
            this.englishToolStripMenuItem.Click += new System.EventHandler(this.englishToolStripMenuItem_Click);
            // 
            // españolToolStripMenuItem
            // 
            this.españolToolStripMenuItem.Name = "españolToolStripMenuItem";
            this.españolToolStripMenuItem.Text = "Español";
            this.españolToolStripMenuItem.Click += new System.EventHandler(this.españolToolStripMenuItem_Click);
            // 
            // IEC61000430SetupToolStripMenuItem
            // 
            this.IEC61000430SetupToolStripMenuItem.Name = "IEC61000430SetupToolStripMenuItem";
            this.IEC61000430SetupToolStripMenuItem.Text = "IEC 62586-2...";
            this.IEC61000430SetupToolStripMenuItem.Click += new System.EventHandler(this.IEC61000430SetupToolStripMenuItem_Click);
            // 
            // ViewAdjustmentsToolStripMenuItem
            // 
            this.ViewAdjustmentsToolStripMenuItem.Name = "ViewAdjustmentsToolStripMenuItem";
            this.ViewAdjustmentsToolStripMenuItem.Text = "View Adjustments...";
            this.ViewAdjustmentsToolStripMenuItem.Click += new System.EventHandler(this.ViewAdjustmentsToolStripMenuItem_Click);
            // 
            // realTimeToolStripMenuItem
            // 
            this.realTimeToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.AddBTLocalTabToolStripMenuItem,
            this.AddWiFiLocalTabToolStripMenuItem,
            this.AddWiFiRouterTabToolStripMenuItem,
            this.AddWiFiHotspotTabToolStripMenuItem,
            this.AddEPSDBTLocalTabToolStripMenuItem});
            this.realTimeToolStripMenuItem.Name = "realTimeToolStripMenuItem";
            this.realTimeToolStripMenuItem.Text = "Communications";
            // 
            // AddBTLocalTabToolStripMenuItem
            // 
            this.AddBTLocalTabToolStripMenuItem.Name = "AddBTLocalTabToolStripMenuItem";
            this.AddBTLocalTabToolStripMenuItem.Text = "Add PQPro Bluetooth Local Tab";
            this.AddBTLocalTabToolStripMenuItem.Click += new System.EventHandler(this.AddBTLocalTabToolStripMenuItem_Click);
            // 
            // AddWiFiLocalTabToolStripMenuItem
            // 
            this.AddWiFiLocalTabToolStripMenuItem.Name = "AddWiFiLocalTabToolStripMenuItem";
            this.AddWiFiLocalTabToolStripMenuItem.Text = "Add PQPro WiFi Local Tab";
            this.AddWiFiLocalTabToolStripMenuItem.Click += new System.EventHandler(this.AddWiFiLocalTabToolStripMenuItem_Click);
            // 
            // AddWiFiRouterTabToolStripMenuItem
            // 
            this.AddWiFiRouterTabToolStripMenuItem.Name = "AddWiFiRouterTabToolStripMenuItem";
            this.AddWiFiRouterTabToolStripMenuItem.Text = "Add PQPro WiFi Router Tab";
            this.AddWiFiRouterTabToolStripMenuItem.Click += new System.EventHandler(this.AddWiFiRouterTabToolStripMenuItem_Click);
            // 
            // AddWiFiHotspotTabToolStripMenuItem
            // 
            this.AddWiFiHotspotTabToolStripMenuItem.Name = "AddWiFiHotspotTabToolStripMenuItem";
            this.AddWiFiHotspotTabToolStripMenuItem.Text = "Add PQPro WiFi Hotspot Tab";
            this.AddWiFiHotspotTabToolStripMenuItem.Click += new System.EventHandler(this.AddWiFiHotspotTabToolStripMenuItem_Click);
            // 
            // AddEPSDBTLocalTabToolStripMenuItem
            // 
            this.AddEPSDBTLocalTabToolStripMenuItem.Name = "AddEPSDBTLocalTabToolStripMenuItem";
            this.AddEPSDBTLocalTabToolStripMenuItem.Text = "Add EPsd Bluetooth Local Tab";
            this.AddEPSDBTLocalTabToolStripMenuItem.Click += new System.EventHandler(this.AddEPSDBTLocalTabToolStripMenuItem_Click);
            // 
            // ToolsToolStripMenuItem
            // 
            this.ToolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.SpecialToolStripMenuItem,
            this.FirmwareCardToolStripMenuItem,
            this.OptionCardToolStripMenuItem});
            this.ToolsToolStripMenuItem.Name = "ToolsToolStripMenuItem";
            this.ToolsToolStripMenuItem.Text = "Tools";
            // 
            // SpecialToolStripMenuItem
            // 
            this.SpecialToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.TSEToTXTToolStripMenuItem});
            this.SpecialToolStripMenuItem.Name = "SpecialToolStripMenuItem";
            this.SpecialToolStripMenuItem.Text = "Special";
            // 
            // TSEToTXTToolStripMenuItem
            // 
            this.TSEToTXTToolStripMenuItem.Name = "TSEToTXTToolStripMenuItem";
            this.TSEToTXTToolStripMenuItem.Text = "TSE Conversion...";
            this.TSEToTXTToolStripMenuItem.Click += new System.EventHandler(this.TSEToTXTToolStripMenuItem_Click);
            // 
            // FirmwareCardToolStripMenuItem
            // 
            this.FirmwareCardToolStripMenuItem.Name = "FirmwareCardToolStripMenuItem";
            this.FirmwareCardToolStripMenuItem.Text = "Firmware Update...";
            this.FirmwareCardToolStripMenuItem.Click += new System.EventHandler(this.FirmwareCardToolStripMenuItem_Click);
            // 
            // OptionCardToolStripMenuItem
            // 
            this.OptionCardToolStripMenuItem.Name = "OptionCardToolStripMenuItem";
            this.OptionCardToolStripMenuItem.Text = "Option Card...";
            this.OptionCardToolStripMenuItem.Click += new System.EventHandler(this.OptionCardToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Text = "Help";
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Text = "About...";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.readingLabel,
            this.progressBar,
            this.timeRemaining});
            this.statusStrip1.Location = new System.Drawing.Point(0, 589);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(1084, 22);
            this.statusStrip1.TabIndex = 2;
            this.statusStrip1.VisibleChanged += new System.EventHandler(this.statusStrip1_VisibleChanged);
            // 
            // readingLabel
            // 
            this.readingLabel.Name = "readingLabel";
            this.readingLabel.Size = new System.Drawing.Size(72, 17);
            this.readingLabel.Text = "Working...";
            // 
            // progressBar
            // 
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(200, 16);
            // 
            // timeRemaining
            // 
            this.timeRemaining.Name = "timeRemaining";
            this.timeRemaining.Size = new System.Drawing.Size(0, 17);
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new System.Drawing.Point(420, 588);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 3;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Visible = false;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // OpenBackgroundWorker
            // 
            this.OpenBackgroundWorker.WorkerSupportsCancellation = true;
            this.OpenBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.OpenBackgroundWorker_DoWork);
            this.OpenBackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.OpenBackgroundWorker_RunWorkerCompleted);
            // 
            // UpdateTimer
            // 
            this.UpdateTimer.Tick += new System.EventHandler(this.UpdateTimer_Tick);
            // 
            // MainWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1084, 611);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.graphTab);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "MainWindow";
            this.Text = "PV II";
            this.Deactivate += new System.EventHandler(this.MainWindow_Deactivate);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainWindow_FormClosing);
            this.Load += new System.EventHandler(this.MainWindow_Load);
            this.Shown += new System.EventHandler(this.MainWindow_Shown);
            this.Resize += new System.EventHandler(this.MainWindow_Resize);
            this.contextMenuStrip1.ResumeLayout(false);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
