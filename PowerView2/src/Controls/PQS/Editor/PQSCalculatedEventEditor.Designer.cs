namespace PowerView2.Controls.PQS.Editor
{
    partial class PQSCalculatedEventEditor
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

        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.ConfigurationGroupBox = new System.Windows.Forms.GroupBox();
            this.MainPQSCalculatedEventSelector = new PQSCalculatedEventSelector();
            this.MainPanel = new System.Windows.Forms.Panel();
            this.ConfigurationGroupBox.SuspendLayout();
            this.MainPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // ConfigurationGroupBox
            // 
            this.ConfigurationGroupBox.Controls.Add(this.MainPQSCalculatedEventSelector);
            this.ConfigurationGroupBox.Location = new System.Drawing.Point(3, 3);
            this.ConfigurationGroupBox.Name = "ConfigurationGroupBox";
            this.ConfigurationGroupBox.Size = new System.Drawing.Size(690, 535);
            this.ConfigurationGroupBox.TabIndex = 0;
            this.ConfigurationGroupBox.TabStop = false;
            this.ConfigurationGroupBox.Text = "Configuration";
            // 
            // MainPQSCalculatedEventSelector
            // 
            this.MainPQSCalculatedEventSelector.AutoSize = true;
            this.MainPQSCalculatedEventSelector.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.MainPQSCalculatedEventSelector.Location = new System.Drawing.Point(20, 27);
            this.MainPQSCalculatedEventSelector.Name = "MainPQSCalculatedEventSelector";
            this.MainPQSCalculatedEventSelector.Size = new System.Drawing.Size(652, 494);
            this.MainPQSCalculatedEventSelector.TabIndex = 0;
            this.MainPQSCalculatedEventSelector.TabChanging += new System.EventHandler(this.MainPQSCalculatedEventSelector_TabChanging);
            this.MainPQSCalculatedEventSelector.TabContentChanging += new PowerView2.Events.Handlers.CalculatedEventsChangedEventHandler(this.MainPQSCalculatedEventSelector_TabContentChanging);
            this.MainPQSCalculatedEventSelector.TabChanged += new System.EventHandler(this.MainPQSCalculatedEventSelector_TabChanged);
            this.MainPQSCalculatedEventSelector.TabContentChanged += new PowerView2.Events.Handlers.CalculatedEventsChangedEventHandler(this.MainPQSCalculatedEventSelector_TabContentChanged);
            // 
            // MainPanel
            // 
            this.MainPanel.AutoSize = true;
            this.MainPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.MainPanel.Controls.Add(this.ConfigurationGroupBox);
            this.MainPanel.Location = new System.Drawing.Point(0, 0);
            this.MainPanel.Margin = new System.Windows.Forms.Padding(0);
            this.MainPanel.Name = "MainPanel";
            this.MainPanel.Size = new System.Drawing.Size(696, 541);
            this.MainPanel.TabIndex = 1;
            // 
            // PQSCalculatedEventEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.MainPanel);
            this.Name = "PQSCalculatedEventEditor";
            this.Size = new System.Drawing.Size(696, 541);
            this.ConfigurationGroupBox.ResumeLayout(false);
            this.ConfigurationGroupBox.PerformLayout();
            this.MainPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private System.Windows.Forms.GroupBox ConfigurationGroupBox;
        private System.Windows.Forms.Panel MainPanel;
        private PQSCalculatedEventSelector MainPQSCalculatedEventSelector;
    }
}
