namespace PowerView2.Controls.PQS.Editor
{
    partial class PQSDemandEditor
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
            this.GraphCheckBox = new System.Windows.Forms.CheckBox();
            this.TableCheckBox = new System.Windows.Forms.CheckBox();
            this.AutoZoomedCheckBox = new System.Windows.Forms.CheckBox();
            this.I4ComboBox = new System.Windows.Forms.ComboBox();
            this.I4Label = new System.Windows.Forms.Label();
            this.MainPQSDemandSelector = new PowerView2.Controls.PQS.PQSDemandSelector();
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
            this.MainPanel.Size = new System.Drawing.Size(586, 221);
            this.MainPanel.TabIndex = 0;
            // 
            // ConfigurationGroupBox
            // 
            this.ConfigurationGroupBox.Controls.Add(this.GraphCheckBox);
            this.ConfigurationGroupBox.Controls.Add(this.TableCheckBox);
            this.ConfigurationGroupBox.Controls.Add(this.AutoZoomedCheckBox);
            this.ConfigurationGroupBox.Controls.Add(this.I4ComboBox);
            this.ConfigurationGroupBox.Controls.Add(this.I4Label);
            this.ConfigurationGroupBox.Controls.Add(this.MainPQSDemandSelector);
            this.ConfigurationGroupBox.Location = new System.Drawing.Point(3, 3);
            this.ConfigurationGroupBox.Name = "ConfigurationGroupBox";
            this.ConfigurationGroupBox.Size = new System.Drawing.Size(580, 215);
            this.ConfigurationGroupBox.TabIndex = 0;
            this.ConfigurationGroupBox.TabStop = false;
            this.ConfigurationGroupBox.Text = "Configuration";
            // 
            // GraphCheckBox
            // 
            this.GraphCheckBox.AutoSize = true;
            this.GraphCheckBox.Location = new System.Drawing.Point(23, 131);
            this.GraphCheckBox.Name = "GraphCheckBox";
            this.GraphCheckBox.Size = new System.Drawing.Size(55, 17);
            this.GraphCheckBox.TabIndex = 1;
            this.GraphCheckBox.Text = "Graph";
            this.GraphCheckBox.UseVisualStyleBackColor = true;
            this.GraphCheckBox.CheckedChanged += new System.EventHandler(this.GraphCheckBox_CheckedChanged);
            // 
            // TableCheckBox
            // 
            this.TableCheckBox.AutoSize = true;
            this.TableCheckBox.Location = new System.Drawing.Point(23, 177);
            this.TableCheckBox.Name = "TableCheckBox";
            this.TableCheckBox.Size = new System.Drawing.Size(53, 17);
            this.TableCheckBox.TabIndex = 3;
            this.TableCheckBox.Text = "Table";
            this.TableCheckBox.UseVisualStyleBackColor = true;
            // 
            // AutoZoomedCheckBox
            // 
            this.AutoZoomedCheckBox.AutoSize = true;
            this.AutoZoomedCheckBox.Location = new System.Drawing.Point(53, 154);
            this.AutoZoomedCheckBox.Name = "AutoZoomedCheckBox";
            this.AutoZoomedCheckBox.Size = new System.Drawing.Size(90, 17);
            this.AutoZoomedCheckBox.TabIndex = 2;
            this.AutoZoomedCheckBox.Text = "Auto-Zoomed";
            this.AutoZoomedCheckBox.UseVisualStyleBackColor = true;
            // 
            // I4ComboBox
            // 
            this.I4ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.I4ComboBox.FormattingEnabled = true;
            this.I4ComboBox.Location = new System.Drawing.Point(320, 129);
            this.I4ComboBox.Name = "I4ComboBox";
            this.I4ComboBox.Size = new System.Drawing.Size(121, 21);
            this.I4ComboBox.TabIndex = 5;
            // 
            // I4Label
            // 
            this.I4Label.AutoSize = true;
            this.I4Label.Location = new System.Drawing.Point(295, 132);
            this.I4Label.Name = "I4Label";
            this.I4Label.Size = new System.Drawing.Size(19, 13);
            this.I4Label.TabIndex = 4;
            this.I4Label.Text = "I4:";
            // 
            // MainPQSDemandSelector
            // 
            this.MainPQSDemandSelector.AutoSize = true;
            this.MainPQSDemandSelector.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.MainPQSDemandSelector.Location = new System.Drawing.Point(20, 27);
            this.MainPQSDemandSelector.Name = "MainPQSDemandSelector";
            this.MainPQSDemandSelector.Size = new System.Drawing.Size(552, 52);
            this.MainPQSDemandSelector.TabIndex = 0;
            // 
            // PQSDemandEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.MainPanel);
            this.Name = "PQSDemandEditor";
            this.Size = new System.Drawing.Size(586, 221);
            this.MainPanel.ResumeLayout(false);
            this.ConfigurationGroupBox.ResumeLayout(false);
            this.ConfigurationGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

    }

    #endregion

        private System.Windows.Forms.Panel MainPanel;
        private System.Windows.Forms.GroupBox ConfigurationGroupBox;
        private PowerView2.Controls.PQS.PQSDemandSelector MainPQSDemandSelector;
        private System.Windows.Forms.CheckBox GraphCheckBox;
        private System.Windows.Forms.CheckBox TableCheckBox;
        private System.Windows.Forms.CheckBox AutoZoomedCheckBox;
        private System.Windows.Forms.ComboBox I4ComboBox;
        private System.Windows.Forms.Label I4Label;
    }
}
