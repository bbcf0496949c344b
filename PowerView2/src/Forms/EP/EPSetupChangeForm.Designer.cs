namespace PowerView2.Forms.EP
{
    partial class EPSetupChangeForm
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
            this.SetupGroupBox = new System.Windows.Forms.GroupBox();
            this.CTComboBox = new System.Windows.Forms.ComboBox();
            this.CTLabel = new System.Windows.Forms.Label();
            this.ConnectionComboBox = new System.Windows.Forms.ComboBox();
            this.ConnectionLabel = new System.Windows.Forms.Label();
            this.StorageRateComboBox = new System.Windows.Forms.ComboBox();
            this.StorageRateLabel = new System.Windows.Forms.Label();
            this.OKButton = new System.Windows.Forms.Button();
            this.QuitButton = new System.Windows.Forms.Button();
            this.SetupGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // SetupGroupBox
            // 
            this.SetupGroupBox.Controls.Add(this.CTComboBox);
            this.SetupGroupBox.Controls.Add(this.CTLabel);
            this.SetupGroupBox.Controls.Add(this.ConnectionComboBox);
            this.SetupGroupBox.Controls.Add(this.ConnectionLabel);
            this.SetupGroupBox.Controls.Add(this.StorageRateComboBox);
            this.SetupGroupBox.Controls.Add(this.StorageRateLabel);
            this.SetupGroupBox.Location = new System.Drawing.Point(12, 12);
            this.SetupGroupBox.Name = "SetupGroupBox";
            this.SetupGroupBox.Size = new System.Drawing.Size(240, 125);
            this.SetupGroupBox.TabIndex = 0;
            this.SetupGroupBox.TabStop = false;
            this.SetupGroupBox.Text = "Setup";
            // 
            // CTComboBox
            // 
            this.CTComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CTComboBox.FormattingEnabled = true;
            this.CTComboBox.Location = new System.Drawing.Point(99, 57);
            this.CTComboBox.Name = "CTComboBox";
            this.CTComboBox.Size = new System.Drawing.Size(121, 21);
            this.CTComboBox.TabIndex = 3;
            // 
            // CTLabel
            // 
            this.CTLabel.AutoSize = true;
            this.CTLabel.Location = new System.Drawing.Point(69, 60);
            this.CTLabel.Name = "CTLabel";
            this.CTLabel.Size = new System.Drawing.Size(24, 13);
            this.CTLabel.TabIndex = 2;
            this.CTLabel.Text = "CT:";
            // 
            // ConnectionComboBox
            // 
            this.ConnectionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ConnectionComboBox.FormattingEnabled = true;
            this.ConnectionComboBox.Location = new System.Drawing.Point(99, 87);
            this.ConnectionComboBox.Name = "ConnectionComboBox";
            this.ConnectionComboBox.Size = new System.Drawing.Size(75, 21);
            this.ConnectionComboBox.TabIndex = 5;
            this.ConnectionComboBox.SelectedIndexChanged += new System.EventHandler(this.ConnectionComboBox_SelectedIndexChanged);
            // 
            // ConnectionLabel
            // 
            this.ConnectionLabel.AutoSize = true;
            this.ConnectionLabel.Location = new System.Drawing.Point(29, 90);
            this.ConnectionLabel.Name = "ConnectionLabel";
            this.ConnectionLabel.Size = new System.Drawing.Size(64, 13);
            this.ConnectionLabel.TabIndex = 4;
            this.ConnectionLabel.Text = "Connection:";
            // 
            // StorageRateComboBox
            // 
            this.StorageRateComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.StorageRateComboBox.FormattingEnabled = true;
            this.StorageRateComboBox.Location = new System.Drawing.Point(99, 27);
            this.StorageRateComboBox.Name = "StorageRateComboBox";
            this.StorageRateComboBox.Size = new System.Drawing.Size(50, 21);
            this.StorageRateComboBox.TabIndex = 1;
            // 
            // StorageRateLabel
            // 
            this.StorageRateLabel.AutoSize = true;
            this.StorageRateLabel.Location = new System.Drawing.Point(20, 30);
            this.StorageRateLabel.Name = "StorageRateLabel";
            this.StorageRateLabel.Size = new System.Drawing.Size(73, 13);
            this.StorageRateLabel.TabIndex = 0;
            this.StorageRateLabel.Text = "Storage Rate:";
            // 
            // OKButton
            // 
            this.OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKButton.Location = new System.Drawing.Point(96, 150);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(75, 23);
            this.OKButton.TabIndex = 1;
            this.OKButton.Text = "OK";
            this.OKButton.UseVisualStyleBackColor = true;
            // 
            // QuitButton
            // 
            this.QuitButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.QuitButton.Location = new System.Drawing.Point(177, 150);
            this.QuitButton.Name = "QuitButton";
            this.QuitButton.Size = new System.Drawing.Size(75, 23);
            this.QuitButton.TabIndex = 2;
            this.QuitButton.Text = "Cancel";
            this.QuitButton.UseVisualStyleBackColor = true;
            // 
            // EPSetupChangeForm
            // 
            this.AcceptButton = this.OKButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.QuitButton;
            this.ClientSize = new System.Drawing.Size(265, 185);
            this.Controls.Add(this.QuitButton);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.SetupGroupBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EPSetupChangeForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Change Setup";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.EPSetupChangeForm_FormClosing);
            this.Load += new System.EventHandler(this.EPSetupChangeForm_Load);
            this.SetupGroupBox.ResumeLayout(false);
            this.SetupGroupBox.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox SetupGroupBox;
        private System.Windows.Forms.ComboBox StorageRateComboBox;
        private System.Windows.Forms.Label StorageRateLabel;
        private System.Windows.Forms.ComboBox ConnectionComboBox;
        private System.Windows.Forms.Label ConnectionLabel;
        private System.Windows.Forms.Button OKButton;
        private System.Windows.Forms.Button QuitButton;
        private System.Windows.Forms.ComboBox CTComboBox;
        private System.Windows.Forms.Label CTLabel;
    }
}
