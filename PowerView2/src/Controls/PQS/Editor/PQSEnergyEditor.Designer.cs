namespace PowerView2.Controls.PQS.Editor
{
    partial class PQSEnergyEditor
{ 
	/// <summary> 
	/// Required designer variable.
	/// </summary>
	private System.ComponentModel.IContainer components = null;

	/// <summary> 
	/// Clean up any resources being used.
	/// </summary>
	/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
	protected override void Dispose(bool disposing)
	{
		if (disposing && (components != null))
		{
		    components.Dispose();
		}
		base.Dispose(disposing);
	}

	#region Windows Form Designer generated code

	/// <summary> 
	/// Required method for Designer support - do not modify 
	/// the contents of this method with the code editor.
	/// </summary>
    private void InitializeComponent()
    {
            this.MainPanel = new System.Windows.Forms.Panel();
            this.ConfigurationGroupBox = new System.Windows.Forms.GroupBox();
            this.MainPQSEnergySelector = new PowerView2.Controls.PQS.PQSEnergySelector();
            this.ImportExportTableCheckBox = new System.Windows.Forms.CheckBox();
            this.MainPanel.SuspendLayout();
            this.ConfigurationGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // MainPanel
            // 
            this.MainPanel.AutoSize = true;
            this.MainPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.MainPanel.Controls.Add(this.ConfigurationGroupBox);
            this.MainPanel.Location = new System.Drawing.Point(0, 0);
            this.MainPanel.Margin = new System.Windows.Forms.Padding(0);
            this.MainPanel.Name = "MainPanel";
            this.MainPanel.Size = new System.Drawing.Size(171, 151);
            this.MainPanel.TabIndex = 0;
            // 
            // ConfigurationGroupBox
            // 
            this.ConfigurationGroupBox.Controls.Add(this.MainPQSEnergySelector);
            this.ConfigurationGroupBox.Controls.Add(this.ImportExportTableCheckBox);
            this.ConfigurationGroupBox.Location = new System.Drawing.Point(3, 3);
            this.ConfigurationGroupBox.Name = "ConfigurationGroupBox";
            this.ConfigurationGroupBox.Size = new System.Drawing.Size(165, 145);
            this.ConfigurationGroupBox.TabIndex = 0;
            this.ConfigurationGroupBox.TabStop = false;
            this.ConfigurationGroupBox.Text = "Configuration";
            // 
            // MainPQSEnergySelector
            // 
            this.MainPQSEnergySelector.AutoSize = true;
            this.MainPQSEnergySelector.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.MainPQSEnergySelector.Location = new System.Drawing.Point(20, 27);
            this.MainPQSEnergySelector.Name = "MainPQSEnergySelector";
            this.MainPQSEnergySelector.Size = new System.Drawing.Size(131, 69);
            this.MainPQSEnergySelector.TabIndex = 0;
            // 
            // ImportExportTableCheckBox
            // 
            this.ImportExportTableCheckBox.AutoSize = true;
            this.ImportExportTableCheckBox.Location = new System.Drawing.Point(23, 110);
            this.ImportExportTableCheckBox.Name = "ImportExportTableCheckBox";
            this.ImportExportTableCheckBox.Size = new System.Drawing.Size(120, 17);
            this.ImportExportTableCheckBox.TabIndex = 1;
            this.ImportExportTableCheckBox.Text = "Import/Export Table";
            this.ImportExportTableCheckBox.UseVisualStyleBackColor = true;
            // 
            // PQSEnergyEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.MainPanel);
            this.Name = "PQSEnergyEditor";
            this.Size = new System.Drawing.Size(171, 151);
            this.MainPanel.ResumeLayout(false);
            this.ConfigurationGroupBox.ResumeLayout(false);
            this.ConfigurationGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

    }

    #endregion

        private System.Windows.Forms.Panel MainPanel;
        private System.Windows.Forms.GroupBox ConfigurationGroupBox;
        private PowerView2.Controls.PQS.PQSEnergySelector MainPQSEnergySelector;
        private System.Windows.Forms.CheckBox ImportExportTableCheckBox;
    }
}
