using PowerView2.Events.Handlers;
using PowerView2.Events.Arguments;

namespace PowerView2.Controls.PQS.Editor
{
    partial class PQSEventEditor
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
            this.MainPQSEventSelector = new PowerView2.Controls.PQS.PQSEventSelector();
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
            this.MainPanel.Size = new System.Drawing.Size(796, 516);
            this.MainPanel.TabIndex = 0;
            // 
            // ConfigurationGroupBox
            // 
            this.ConfigurationGroupBox.Controls.Add(this.MainPQSEventSelector);
            this.ConfigurationGroupBox.Location = new System.Drawing.Point(3, 3);
            this.ConfigurationGroupBox.Name = "ConfigurationGroupBox";
            this.ConfigurationGroupBox.Size = new System.Drawing.Size(790, 510);
            this.ConfigurationGroupBox.TabIndex = 0;
            this.ConfigurationGroupBox.TabStop = false;
            this.ConfigurationGroupBox.Text = "Configuration";
            // 
            // MainPQSEventSelector
            // 
            this.MainPQSEventSelector.AutoSize = true;
            this.MainPQSEventSelector.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.MainPQSEventSelector.Location = new System.Drawing.Point(20, 27);
            this.MainPQSEventSelector.Name = "MainPQSEventSelector";
            this.MainPQSEventSelector.Size = new System.Drawing.Size(752, 469);
            this.MainPQSEventSelector.TabIndex = 0;
            this.MainPQSEventSelector.TabChanging += new System.EventHandler(this.MainPQSEventSelector_TabChanging);
            this.MainPQSEventSelector.TabContentChanging += new PowerView2.Events.Handlers.CountEventHandler(this.MainPQSEventSelector_TabContentChanging);
            this.MainPQSEventSelector.TabChanged += new System.EventHandler(this.MainPQSEventSelector_TabChanged);
            this.MainPQSEventSelector.TabContentChanged += new PowerView2.Events.Handlers.CountEventHandler(this.MainPQSEventSelector_TabContentChanged);
            // 
            // PQSEventEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.MainPanel);
            this.Name = "PQSEventEditor";
            this.Size = new System.Drawing.Size(796, 516);
            this.MainPanel.ResumeLayout(false);
            this.ConfigurationGroupBox.ResumeLayout(false);
            this.ConfigurationGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

    }

    #endregion

        private System.Windows.Forms.Panel MainPanel;
        private System.Windows.Forms.GroupBox ConfigurationGroupBox;
        private PowerView2.Controls.PQS.PQSEventSelector MainPQSEventSelector;
    }
}
