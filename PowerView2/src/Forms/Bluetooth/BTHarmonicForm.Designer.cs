namespace PowerView2.Forms.Bluetooth
{
    partial class BTHarmonicForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label TotalHarmonicRangeToLabel;
        private System.Windows.Forms.Button TotalFinishHarmonicButton;
        private System.Windows.Forms.Button TotalStartHarmonicButton;
        private System.Windows.Forms.Label TotalHarmonicRangeLabel;
        private System.Windows.Forms.Label SelectedHarmonicRangeToLabel;
        private NumberTextBox FinishHarmonicNumberTextBox;
        private System.Windows.Forms.Label SelectedHarmonicRangeLabel;
        private NumberTextBox StartHarmonicNumberTextBox;
        private System.Windows.Forms.Button QuitButton;
        private System.Windows.Forms.Button OKButton;
        private System.Windows.Forms.GroupBox HarmonicsGroupBox;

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
            this.TotalHarmonicRangeToLabel = new System.Windows.Forms.Label();
            this.TotalFinishHarmonicButton = new System.Windows.Forms.Button();
            this.TotalStartHarmonicButton = new System.Windows.Forms.Button();
            this.TotalHarmonicRangeLabel = new System.Windows.Forms.Label();
            this.SelectedHarmonicRangeToLabel = new System.Windows.Forms.Label();
            this.FinishHarmonicNumberTextBox = new PowerView2.NumberTextBox();
            this.SelectedHarmonicRangeLabel = new System.Windows.Forms.Label();
            this.StartHarmonicNumberTextBox = new PowerView2.NumberTextBox();
            this.QuitButton = new System.Windows.Forms.Button();
            this.OKButton = new System.Windows.Forms.Button();
            this.HarmonicsGroupBox = new System.Windows.Forms.GroupBox();
            this.HarmonicsGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // TotalHarmonicRangeToLabel
            // 
            this.TotalHarmonicRangeToLabel.AutoSize = true;
            this.TotalHarmonicRangeToLabel.Location = new System.Drawing.Point(217, 60);
            this.TotalHarmonicRangeToLabel.Name = "TotalHarmonicRangeToLabel";
            this.TotalHarmonicRangeToLabel.Size = new System.Drawing.Size(16, 13);
            this.TotalHarmonicRangeToLabel.TabIndex = 6;
            this.TotalHarmonicRangeToLabel.Text = "to";
            // 
            // TotalFinishHarmonicButton
            // 
            this.TotalFinishHarmonicButton.Location = new System.Drawing.Point(239, 55);
            this.TotalFinishHarmonicButton.Name = "TotalFinishHarmonicButton";
            this.TotalFinishHarmonicButton.Size = new System.Drawing.Size(50, 23);
            this.TotalFinishHarmonicButton.TabIndex = 7;
            this.TotalFinishHarmonicButton.Text = "0";
            this.TotalFinishHarmonicButton.UseVisualStyleBackColor = true;
            this.TotalFinishHarmonicButton.Click += new System.EventHandler(this.TotalFinishHarmonicButton_Click);
            // 
            // TotalStartHarmonicButton
            // 
            this.TotalStartHarmonicButton.Location = new System.Drawing.Point(161, 55);
            this.TotalStartHarmonicButton.Name = "TotalStartHarmonicButton";
            this.TotalStartHarmonicButton.Size = new System.Drawing.Size(50, 23);
            this.TotalStartHarmonicButton.TabIndex = 5;
            this.TotalStartHarmonicButton.Text = "0";
            this.TotalStartHarmonicButton.UseVisualStyleBackColor = true;
            this.TotalStartHarmonicButton.Click += new System.EventHandler(this.TotalStartHarmonicButton_Click);
            // 
            // TotalHarmonicRangeLabel
            // 
            this.TotalHarmonicRangeLabel.AutoSize = true;
            this.TotalHarmonicRangeLabel.Location = new System.Drawing.Point(38, 60);
            this.TotalHarmonicRangeLabel.Name = "TotalHarmonicRangeLabel";
            this.TotalHarmonicRangeLabel.Size = new System.Drawing.Size(117, 13);
            this.TotalHarmonicRangeLabel.TabIndex = 4;
            this.TotalHarmonicRangeLabel.Text = "Total Harmonic Range:";
            // 
            // SelectedHarmonicRangeToLabel
            // 
            this.SelectedHarmonicRangeToLabel.AutoSize = true;
            this.SelectedHarmonicRangeToLabel.Location = new System.Drawing.Point(217, 30);
            this.SelectedHarmonicRangeToLabel.Name = "SelectedHarmonicRangeToLabel";
            this.SelectedHarmonicRangeToLabel.Size = new System.Drawing.Size(16, 13);
            this.SelectedHarmonicRangeToLabel.TabIndex = 2;
            this.SelectedHarmonicRangeToLabel.Text = "to";
            // 
            // FinishHarmonicNumberTextBox
            // 
            this.FinishHarmonicNumberTextBox.Location = new System.Drawing.Point(239, 27);
            this.FinishHarmonicNumberTextBox.Name = "FinishHarmonicNumberTextBox";
            this.FinishHarmonicNumberTextBox.Size = new System.Drawing.Size(50, 20);
            this.FinishHarmonicNumberTextBox.TabIndex = 3;
            this.FinishHarmonicNumberTextBox.Text = "0";
            this.FinishHarmonicNumberTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.FinishHarmonicNumberTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.FinishHarmonicNumberTextBox_Validating);
            // 
            // SelectedHarmonicRangeLabel
            // 
            this.SelectedHarmonicRangeLabel.AutoSize = true;
            this.SelectedHarmonicRangeLabel.Location = new System.Drawing.Point(20, 30);
            this.SelectedHarmonicRangeLabel.Name = "SelectedHarmonicRangeLabel";
            this.SelectedHarmonicRangeLabel.Size = new System.Drawing.Size(135, 13);
            this.SelectedHarmonicRangeLabel.TabIndex = 0;
            this.SelectedHarmonicRangeLabel.Text = "Selected Harmonic Range:";
            // 
            // StartHarmonicNumberTextBox
            // 
            this.StartHarmonicNumberTextBox.Location = new System.Drawing.Point(161, 27);
            this.StartHarmonicNumberTextBox.Name = "StartHarmonicNumberTextBox";
            this.StartHarmonicNumberTextBox.Size = new System.Drawing.Size(50, 20);
            this.StartHarmonicNumberTextBox.TabIndex = 1;
            this.StartHarmonicNumberTextBox.Text = "0";
            this.StartHarmonicNumberTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.StartHarmonicNumberTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.StartHarmonicNumberTextBox_Validating);
            // 
            // QuitButton
            // 
            this.QuitButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.QuitButton.Location = new System.Drawing.Point(247, 120);
            this.QuitButton.Name = "QuitButton";
            this.QuitButton.Size = new System.Drawing.Size(75, 23);
            this.QuitButton.TabIndex = 2;
            this.QuitButton.Text = "Cancel";
            this.QuitButton.UseVisualStyleBackColor = true;
            // 
            // OKButton
            // 
            this.OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKButton.Location = new System.Drawing.Point(166, 120);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(75, 23);
            this.OKButton.TabIndex = 1;
            this.OKButton.Text = "OK";
            this.OKButton.UseVisualStyleBackColor = true;
            // 
            // HarmonicsGroupBox
            // 
            this.HarmonicsGroupBox.Controls.Add(this.TotalHarmonicRangeToLabel);
            this.HarmonicsGroupBox.Controls.Add(this.TotalFinishHarmonicButton);
            this.HarmonicsGroupBox.Controls.Add(this.TotalStartHarmonicButton);
            this.HarmonicsGroupBox.Controls.Add(this.TotalHarmonicRangeLabel);
            this.HarmonicsGroupBox.Controls.Add(this.SelectedHarmonicRangeToLabel);
            this.HarmonicsGroupBox.Controls.Add(this.FinishHarmonicNumberTextBox);
            this.HarmonicsGroupBox.Controls.Add(this.SelectedHarmonicRangeLabel);
            this.HarmonicsGroupBox.Controls.Add(this.StartHarmonicNumberTextBox);
            this.HarmonicsGroupBox.Location = new System.Drawing.Point(12, 12);
            this.HarmonicsGroupBox.Name = "HarmonicsGroupBox";
            this.HarmonicsGroupBox.Size = new System.Drawing.Size(310, 95);
            this.HarmonicsGroupBox.TabIndex = 0;
            this.HarmonicsGroupBox.TabStop = false;
            this.HarmonicsGroupBox.Text = "Harmonics";
            // 
            // BTHarmonicForm
            // 
            this.AcceptButton = this.OKButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.QuitButton;
            this.ClientSize = new System.Drawing.Size(335, 155);
            this.Controls.Add(this.QuitButton);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.HarmonicsGroupBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BTHarmonicForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Harmonic";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.HarmonicForm_FormClosing);
            this.Load += new System.EventHandler(this.HarmonicForm_Load);
            this.HarmonicsGroupBox.ResumeLayout(false);
            this.HarmonicsGroupBox.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
