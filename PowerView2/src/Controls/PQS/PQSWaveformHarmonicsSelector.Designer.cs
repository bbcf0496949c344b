namespace PowerView2.Controls.PQS
{
    partial class PQSWaveformHarmonicsSelector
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
            this.TypeComboBox = new System.Windows.Forms.ComboBox();
            this.TypeLabel = new System.Windows.Forms.Label();
            this.TotalToLabel = new System.Windows.Forms.Label();
            this.TotalFinishButton = new System.Windows.Forms.Button();
            this.TotalStartButton = new System.Windows.Forms.Button();
            this.SelectedFinishNumberTextBox = new NumberTextBox();
            this.SelectedToLabel = new System.Windows.Forms.Label();
            this.SelectedStartNumberTextBox = new NumberTextBox();
            this.TotalLabel = new System.Windows.Forms.Label();
            this.SelectedLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // TypeComboBox
            // 
            this.TypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.TypeComboBox.FormattingEnabled = true;
            this.TypeComboBox.Location = new System.Drawing.Point(96, 3);
            this.TypeComboBox.Name = "TypeComboBox";
            this.TypeComboBox.Size = new System.Drawing.Size(121, 21);
            this.TypeComboBox.TabIndex = 1;
            // 
            // TypeLabel
            // 
            this.TypeLabel.AutoSize = true;
            this.TypeLabel.Location = new System.Drawing.Point(8, 6);
            this.TypeLabel.Name = "TypeLabel";
            this.TypeLabel.Size = new System.Drawing.Size(82, 13);
            this.TypeLabel.TabIndex = 0;
            this.TypeLabel.Text = "Harmonic Type:";
            // 
            // TotalToLabel
            // 
            this.TotalToLabel.AutoSize = true;
            this.TotalToLabel.Location = new System.Drawing.Point(152, 66);
            this.TotalToLabel.Name = "TotalToLabel";
            this.TotalToLabel.Size = new System.Drawing.Size(16, 13);
            this.TotalToLabel.TabIndex = 8;
            this.TotalToLabel.Text = "to";
            // 
            // TotalFinishButton
            // 
            this.TotalFinishButton.Location = new System.Drawing.Point(174, 61);
            this.TotalFinishButton.Name = "TotalFinishButton";
            this.TotalFinishButton.Size = new System.Drawing.Size(50, 23);
            this.TotalFinishButton.TabIndex = 9;
            this.TotalFinishButton.UseVisualStyleBackColor = true;
            this.TotalFinishButton.Click += new System.EventHandler(this.TotalFinishButton_Click);
            // 
            // TotalStartButton
            // 
            this.TotalStartButton.Location = new System.Drawing.Point(96, 61);
            this.TotalStartButton.Name = "TotalStartButton";
            this.TotalStartButton.Size = new System.Drawing.Size(50, 23);
            this.TotalStartButton.TabIndex = 7;
            this.TotalStartButton.UseVisualStyleBackColor = true;
            this.TotalStartButton.Click += new System.EventHandler(this.TotalStartButton_Click);
            // 
            // SelectedFinishNumberTextBox
            // 
            this.SelectedFinishNumberTextBox.Location = new System.Drawing.Point(174, 33);
            this.SelectedFinishNumberTextBox.Name = "SelectedFinishNumberTextBox";
            this.SelectedFinishNumberTextBox.Size = new System.Drawing.Size(50, 20);
            this.SelectedFinishNumberTextBox.TabIndex = 5;
            this.SelectedFinishNumberTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.SelectedFinishNumberTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.SelectedFinishNumberTextBox_Validating);
            // 
            // SelectedToLabel
            // 
            this.SelectedToLabel.AutoSize = true;
            this.SelectedToLabel.Location = new System.Drawing.Point(152, 36);
            this.SelectedToLabel.Name = "SelectedToLabel";
            this.SelectedToLabel.Size = new System.Drawing.Size(16, 13);
            this.SelectedToLabel.TabIndex = 4;
            this.SelectedToLabel.Text = "to";
            // 
            // SelectedStartNumberTextBox
            // 
            this.SelectedStartNumberTextBox.Location = new System.Drawing.Point(96, 33);
            this.SelectedStartNumberTextBox.Name = "SelectedStartNumberTextBox";
            this.SelectedStartNumberTextBox.Size = new System.Drawing.Size(50, 20);
            this.SelectedStartNumberTextBox.TabIndex = 3;
            this.SelectedStartNumberTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.SelectedStartNumberTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.SelectedStartNumberTextBox_Validating);
            // 
            // TotalLabel
            // 
            this.TotalLabel.AutoSize = true;
            this.TotalLabel.Location = new System.Drawing.Point(21, 66);
            this.TotalLabel.Name = "TotalLabel";
            this.TotalLabel.Size = new System.Drawing.Size(69, 13);
            this.TotalLabel.TabIndex = 6;
            this.TotalLabel.Text = "Total Range:";
            // 
            // SelectedLabel
            // 
            this.SelectedLabel.AutoSize = true;
            this.SelectedLabel.Location = new System.Drawing.Point(3, 36);
            this.SelectedLabel.Name = "SelectedLabel";
            this.SelectedLabel.Size = new System.Drawing.Size(87, 13);
            this.SelectedLabel.TabIndex = 2;
            this.SelectedLabel.Text = "Selected Range:";
            // 
            // PQSWaveformHarmonicsSelector
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.TypeComboBox);
            this.Controls.Add(this.TypeLabel);
            this.Controls.Add(this.TotalToLabel);
            this.Controls.Add(this.TotalFinishButton);
            this.Controls.Add(this.TotalStartButton);
            this.Controls.Add(this.SelectedFinishNumberTextBox);
            this.Controls.Add(this.SelectedToLabel);
            this.Controls.Add(this.SelectedStartNumberTextBox);
            this.Controls.Add(this.TotalLabel);
            this.Controls.Add(this.SelectedLabel);
            this.Name = "PQSWaveformHarmonicsSelector";
            this.Size = new System.Drawing.Size(227, 87);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private System.Windows.Forms.ComboBox TypeComboBox;
        private System.Windows.Forms.Label TypeLabel;
        private System.Windows.Forms.Label TotalToLabel;
        private System.Windows.Forms.Button TotalFinishButton;
        private System.Windows.Forms.Button TotalStartButton;
        private NumberTextBox SelectedFinishNumberTextBox;
        private System.Windows.Forms.Label SelectedToLabel;
        private NumberTextBox SelectedStartNumberTextBox;
        private System.Windows.Forms.Label TotalLabel;
        private System.Windows.Forms.Label SelectedLabel;
    }
}
