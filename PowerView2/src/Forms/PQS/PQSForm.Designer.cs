namespace PowerView2.Forms.PQS
{
    partial class PQSForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.MainTabControl = new System.Windows.Forms.TabControl();
            this.LayoutTabPage = new System.Windows.Forms.TabPage();
            this.MainPQSLayoutEditor = new PowerView2.Controls.PQS.Editor.PQSLayoutEditor();
            this.TitleTabPage = new System.Windows.Forms.TabPage();
            this.MainPQSTitleEditor = new PowerView2.Controls.PQS.Editor.PQSTitleEditor();
            this.SetupTabPage = new System.Windows.Forms.TabPage();
            this.MainPQSSetupEditor = new PowerView2.Controls.PQS.Editor.PQSSetupEditor();
            this.CustomTabPage = new System.Windows.Forms.TabPage();
            this.MainPQSCustomEditor = new PowerView2.Controls.PQS.Editor.PQSCustomEditor();
            this.TrendTabPage = new System.Windows.Forms.TabPage();
            this.MainPQSTrendEditor = new PowerView2.Controls.PQS.Editor.PQSTrendEditor();
            this.EnergyTabPage = new System.Windows.Forms.TabPage();
            this.MainPQSEnergyEditor = new PowerView2.Controls.PQS.Editor.PQSEnergyEditor();
            this.DemandTabPage = new System.Windows.Forms.TabPage();
            this.MainPQSDemandEditor = new PowerView2.Controls.PQS.Editor.PQSDemandEditor();
            this.WaveformTabPage = new System.Windows.Forms.TabPage();
            this.MainPQSWaveformEditor = new PowerView2.Controls.PQS.Editor.PQSWaveformEditor();
            this.InstantaneousTabPage = new System.Windows.Forms.TabPage();
            this.MainPQSInstantaneousEditor = new PowerView2.Controls.PQS.Editor.PQSInstantaneousEditor();
            this.LimitTabPage = new System.Windows.Forms.TabPage();
            this.MainPQSLimitEditor = new PowerView2.Controls.PQS.Editor.PQSLimitEditor();
            this.EventTabPage = new System.Windows.Forms.TabPage();
            this.MainPQSEventEditor = new PowerView2.Controls.PQS.Editor.PQSEventEditor();
            this.CalculatedEventTabPage = new System.Windows.Forms.TabPage();
            this.MainPQSCalculatedEventEditor = new PowerView2.Controls.PQS.Editor.PQSCalculatedEventEditor();
            this.LoadTemplateButton = new System.Windows.Forms.Button();
            this.SaveTemplateButton = new System.Windows.Forms.Button();
            this.WriteReportButton = new System.Windows.Forms.Button();
            this.QuitButton = new System.Windows.Forms.Button();
            this.MainTabControl.SuspendLayout();
            this.LayoutTabPage.SuspendLayout();
            this.TitleTabPage.SuspendLayout();
            this.SetupTabPage.SuspendLayout();
            this.CustomTabPage.SuspendLayout();
            this.TrendTabPage.SuspendLayout();
            this.EnergyTabPage.SuspendLayout();
            this.DemandTabPage.SuspendLayout();
            this.WaveformTabPage.SuspendLayout();
            this.InstantaneousTabPage.SuspendLayout();
            this.LimitTabPage.SuspendLayout();
            this.EventTabPage.SuspendLayout();
            this.CalculatedEventTabPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // MainTabControl
            // 
            this.MainTabControl.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.MainTabControl.Controls.Add(this.LayoutTabPage);
            this.MainTabControl.Controls.Add(this.TitleTabPage);
            this.MainTabControl.Controls.Add(this.SetupTabPage);
            this.MainTabControl.Controls.Add(this.CustomTabPage);
            this.MainTabControl.Controls.Add(this.TrendTabPage);
            this.MainTabControl.Controls.Add(this.EnergyTabPage);
            this.MainTabControl.Controls.Add(this.DemandTabPage);
            this.MainTabControl.Controls.Add(this.WaveformTabPage);
            this.MainTabControl.Controls.Add(this.InstantaneousTabPage);
            this.MainTabControl.Controls.Add(this.LimitTabPage);
            this.MainTabControl.Controls.Add(this.EventTabPage);
            this.MainTabControl.Controls.Add(this.CalculatedEventTabPage);
            this.MainTabControl.Location = new System.Drawing.Point(12, 12);
            this.MainTabControl.Name = "MainTabControl";
            this.MainTabControl.SelectedIndex = 0;
            this.MainTabControl.Size = new System.Drawing.Size(712, 512);
            this.MainTabControl.TabIndex = 0;
            // 
            // LayoutTabPage
            // 
            this.LayoutTabPage.Controls.Add(this.MainPQSLayoutEditor);
            this.LayoutTabPage.Name = "LayoutTabPage";
            this.LayoutTabPage.TabIndex = 0;
            this.LayoutTabPage.Text = "Layout";
            // 
            // MainPQSLayoutEditor
            // 
            this.MainPQSLayoutEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MainPQSLayoutEditor.Name = "MainPQSLayoutEditor";
            this.MainPQSLayoutEditor.TabIndex = 0;
            // 
            // TitleTabPage
            // 
            this.TitleTabPage.Controls.Add(this.MainPQSTitleEditor);
            this.TitleTabPage.Name = "TitleTabPage";
            this.TitleTabPage.TabIndex = 1;
            this.TitleTabPage.Text = "Title";
            // 
            // MainPQSTitleEditor
            // 
            this.MainPQSTitleEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MainPQSTitleEditor.Name = "MainPQSTitleEditor";
            this.MainPQSTitleEditor.TabIndex = 0;
            // 
            // SetupTabPage
            // 
            this.SetupTabPage.Controls.Add(this.MainPQSSetupEditor);
            this.SetupTabPage.Name = "SetupTabPage";
            this.SetupTabPage.TabIndex = 2;
            this.SetupTabPage.Text = "Setup";
            // 
            // MainPQSSetupEditor
            // 
            this.MainPQSSetupEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MainPQSSetupEditor.Name = "MainPQSSetupEditor";
            this.MainPQSSetupEditor.TabIndex = 0;
            // 
            // CustomTabPage
            // 
            this.CustomTabPage.Controls.Add(this.MainPQSCustomEditor);
            this.CustomTabPage.Name = "CustomTabPage";
            this.CustomTabPage.TabIndex = 3;
            this.CustomTabPage.Text = "Customs";
            // 
            // MainPQSCustomEditor
            // 
            this.MainPQSCustomEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MainPQSCustomEditor.Name = "MainPQSCustomEditor";
            this.MainPQSCustomEditor.TabIndex = 0;
            // 
            // TrendTabPage
            // 
            this.TrendTabPage.Controls.Add(this.MainPQSTrendEditor);
            this.TrendTabPage.Name = "TrendTabPage";
            this.TrendTabPage.TabIndex = 4;
            this.TrendTabPage.Text = "Trends";
            // 
            // MainPQSTrendEditor
            // 
            this.MainPQSTrendEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MainPQSTrendEditor.Name = "MainPQSTrendEditor";
            this.MainPQSTrendEditor.TabIndex = 0;
            // 
            // EnergyTabPage
            // 
            this.EnergyTabPage.Controls.Add(this.MainPQSEnergyEditor);
            this.EnergyTabPage.Name = "EnergyTabPage";
            this.EnergyTabPage.TabIndex = 5;
            this.EnergyTabPage.Text = "Energies";
            // 
            // MainPQSEnergyEditor
            // 
            this.MainPQSEnergyEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MainPQSEnergyEditor.Name = "MainPQSEnergyEditor";
            this.MainPQSEnergyEditor.TabIndex = 0;
            // 
            // DemandTabPage
            // 
            this.DemandTabPage.Controls.Add(this.MainPQSDemandEditor);
            this.DemandTabPage.Name = "DemandTabPage";
            this.DemandTabPage.TabIndex = 6;
            this.DemandTabPage.Text = "Demands";
            // 
            // MainPQSDemandEditor
            // 
            this.MainPQSDemandEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MainPQSDemandEditor.Name = "MainPQSDemandEditor";
            this.MainPQSDemandEditor.TabIndex = 0;
            // 
            // WaveformTabPage
            // 
            this.WaveformTabPage.Controls.Add(this.MainPQSWaveformEditor);
            this.WaveformTabPage.Name = "WaveformTabPage";
            this.WaveformTabPage.TabIndex = 7;
            this.WaveformTabPage.Text = "Waveforms";
            // 
            // MainPQSWaveformEditor
            // 
            this.MainPQSWaveformEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MainPQSWaveformEditor.Name = "MainPQSWaveformEditor";
            this.MainPQSWaveformEditor.TabIndex = 0;
            // 
            // InstantaneousTabPage
            // 
            this.InstantaneousTabPage.Controls.Add(this.MainPQSInstantaneousEditor);
            this.InstantaneousTabPage.Name = "InstantaneousTabPage";
            this.InstantaneousTabPage.TabIndex = 8;
            this.InstantaneousTabPage.Text = "Instantaneous";
            // 
            // MainPQSInstantaneousEditor
            // 
            this.MainPQSInstantaneousEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MainPQSInstantaneousEditor.Name = "MainPQSInstantaneousEditor";
            this.MainPQSInstantaneousEditor.TabIndex = 0;
            // 
            // LimitTabPage
            // 
            this.LimitTabPage.Controls.Add(this.MainPQSLimitEditor);
            this.LimitTabPage.Name = "LimitTabPage";
            this.LimitTabPage.TabIndex = 9;
            this.LimitTabPage.Text = "Limits";
            // 
            // MainPQSLimitEditor
            // 
            this.MainPQSLimitEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MainPQSLimitEditor.Name = "MainPQSLimitEditor";
            this.MainPQSLimitEditor.TabIndex = 0;
            // 
            // EventTabPage
            // 
            this.EventTabPage.Controls.Add(this.MainPQSEventEditor);
            this.EventTabPage.Name = "EventTabPage";
            this.EventTabPage.TabIndex = 10;
            this.EventTabPage.Text = "Events";
            // 
            // MainPQSEventEditor
            // 
            this.MainPQSEventEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MainPQSEventEditor.Name = "MainPQSEventEditor";
            this.MainPQSEventEditor.TabIndex = 0;
            // 
            // CalculatedEventTabPage
            // 
            this.CalculatedEventTabPage.Controls.Add(this.MainPQSCalculatedEventEditor);
            this.CalculatedEventTabPage.Name = "CalculatedEventTabPage";
            this.CalculatedEventTabPage.TabIndex = 11;
            this.CalculatedEventTabPage.Text = "Calculated Events";
            // 
            // MainPQSCalculatedEventEditor
            // 
            this.MainPQSCalculatedEventEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MainPQSCalculatedEventEditor.Name = "MainPQSCalculatedEventEditor";
            this.MainPQSCalculatedEventEditor.TabIndex = 0;
            // 
            // LoadTemplateButton
            // 
            this.LoadTemplateButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.LoadTemplateButton.Location = new System.Drawing.Point(12, 535);
            this.LoadTemplateButton.Name = "LoadTemplateButton";
            this.LoadTemplateButton.Size = new System.Drawing.Size(100, 23);
            this.LoadTemplateButton.TabIndex = 1;
            this.LoadTemplateButton.Text = "Load Template...";
            this.LoadTemplateButton.Click += new System.EventHandler(this.LoadTemplateButton_Click);
            // 
            // SaveTemplateButton
            // 
            this.SaveTemplateButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.SaveTemplateButton.Location = new System.Drawing.Point(118, 535);
            this.SaveTemplateButton.Name = "SaveTemplateButton";
            this.SaveTemplateButton.Size = new System.Drawing.Size(100, 23);
            this.SaveTemplateButton.TabIndex = 2;
            this.SaveTemplateButton.Text = "Save Template...";
            this.SaveTemplateButton.Click += new System.EventHandler(this.SaveTemplateButton_Click);
            // 
            // WriteReportButton
            // 
            this.WriteReportButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.WriteReportButton.Location = new System.Drawing.Point(518, 535);
            this.WriteReportButton.Name = "WriteReportButton";
            this.WriteReportButton.Size = new System.Drawing.Size(100, 23);
            this.WriteReportButton.TabIndex = 3;
            this.WriteReportButton.Text = "Write Report";
            this.WriteReportButton.Click += new System.EventHandler(this.WriteReportButton_Click);
            // 
            // QuitButton
            // 
            this.QuitButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.QuitButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.QuitButton.Location = new System.Drawing.Point(624, 535);
            this.QuitButton.Name = "QuitButton";
            this.QuitButton.Size = new System.Drawing.Size(100, 23);
            this.QuitButton.TabIndex = 4;
            this.QuitButton.Text = "Cancel";
            // 
            // PQSForm
            // 
            this.AcceptButton = this.WriteReportButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.QuitButton;
            this.ClientSize = new System.Drawing.Size(736, 570);
            this.Controls.Add(this.MainTabControl);
            this.Controls.Add(this.LoadTemplateButton);
            this.Controls.Add(this.SaveTemplateButton);
            this.Controls.Add(this.WriteReportButton);
            this.Controls.Add(this.QuitButton);
            this.MinimizeBox = false;
            this.Name = "PQSForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Report Wizard";
            this.MainTabControl.ResumeLayout(false);
            this.LayoutTabPage.ResumeLayout(false);
            this.TitleTabPage.ResumeLayout(false);
            this.SetupTabPage.ResumeLayout(false);
            this.CustomTabPage.ResumeLayout(false);
            this.TrendTabPage.ResumeLayout(false);
            this.EnergyTabPage.ResumeLayout(false);
            this.DemandTabPage.ResumeLayout(false);
            this.WaveformTabPage.ResumeLayout(false);
            this.InstantaneousTabPage.ResumeLayout(false);
            this.LimitTabPage.ResumeLayout(false);
            this.EventTabPage.ResumeLayout(false);
            this.CalculatedEventTabPage.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TabControl MainTabControl;
        private System.Windows.Forms.TabPage LayoutTabPage;
        private PowerView2.Controls.PQS.Editor.PQSLayoutEditor MainPQSLayoutEditor;
        private System.Windows.Forms.TabPage TitleTabPage;
        private PowerView2.Controls.PQS.Editor.PQSTitleEditor MainPQSTitleEditor;
        private System.Windows.Forms.TabPage SetupTabPage;
        private PowerView2.Controls.PQS.Editor.PQSSetupEditor MainPQSSetupEditor;
        private System.Windows.Forms.TabPage CustomTabPage;
        private PowerView2.Controls.PQS.Editor.PQSCustomEditor MainPQSCustomEditor;
        private System.Windows.Forms.TabPage TrendTabPage;
        private PowerView2.Controls.PQS.Editor.PQSTrendEditor MainPQSTrendEditor;
        private System.Windows.Forms.TabPage EnergyTabPage;
        private PowerView2.Controls.PQS.Editor.PQSEnergyEditor MainPQSEnergyEditor;
        private System.Windows.Forms.TabPage DemandTabPage;
        private PowerView2.Controls.PQS.Editor.PQSDemandEditor MainPQSDemandEditor;
        private System.Windows.Forms.TabPage WaveformTabPage;
        private PowerView2.Controls.PQS.Editor.PQSWaveformEditor MainPQSWaveformEditor;
        private System.Windows.Forms.TabPage InstantaneousTabPage;
        private PowerView2.Controls.PQS.Editor.PQSInstantaneousEditor MainPQSInstantaneousEditor;
        private System.Windows.Forms.TabPage LimitTabPage;
        private PowerView2.Controls.PQS.Editor.PQSLimitEditor MainPQSLimitEditor;
        private System.Windows.Forms.TabPage EventTabPage;
        private PowerView2.Controls.PQS.Editor.PQSEventEditor MainPQSEventEditor;
        private System.Windows.Forms.TabPage CalculatedEventTabPage;
        private PowerView2.Controls.PQS.Editor.PQSCalculatedEventEditor MainPQSCalculatedEventEditor;
        private System.Windows.Forms.Button LoadTemplateButton;
        private System.Windows.Forms.Button SaveTemplateButton;
        private System.Windows.Forms.Button WriteReportButton;
        private System.Windows.Forms.Button QuitButton;
    }
}
