namespace PowerView2.Forms.Bluetooth
{
    partial class BTVectorYAxesForm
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
            this.LAxisGroupBox = new System.Windows.Forms.GroupBox();
            this.LAxisMaximumLabel = new System.Windows.Forms.Label();
            this.LAxisMaximumNumberTextBox = new PowerView2.NumberTextBox();
            this.LAxisManualRadioButton = new System.Windows.Forms.RadioButton();
            this.LAxisAutomaticRadioButton = new System.Windows.Forms.RadioButton();
            this.QuitButton = new System.Windows.Forms.Button();
            this.OKButton = new System.Windows.Forms.Button();
            this.RAxisGroupBox = new System.Windows.Forms.GroupBox();
            this.RAxisMaximumLabel = new System.Windows.Forms.Label();
            this.RAxisMaximumNumberTextBox = new PowerView2.NumberTextBox();
            this.RAxisManualRadioButton = new System.Windows.Forms.RadioButton();
            this.RAxisAutomaticRadioButton = new System.Windows.Forms.RadioButton();
            this.LAxisGroupBox.SuspendLayout();
            this.RAxisGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // LAxisGroupBox
            // 
            this.LAxisGroupBox.Controls.Add(this.LAxisMaximumLabel);
            this.LAxisGroupBox.Controls.Add(this.LAxisMaximumNumberTextBox);
            this.LAxisGroupBox.Controls.Add(this.LAxisManualRadioButton);
            this.LAxisGroupBox.Controls.Add(this.LAxisAutomaticRadioButton);
            this.LAxisGroupBox.Location = new System.Drawing.Point(12, 12);
            this.LAxisGroupBox.Name = "LAxisGroupBox";
            this.LAxisGroupBox.Size = new System.Drawing.Size(200, 125);
            this.LAxisGroupBox.TabIndex = 0;
            this.LAxisGroupBox.TabStop = false;
            this.LAxisGroupBox.Text = "L-Axis";
            // 
            // LAxisMaximumLabel
            // 
            this.LAxisMaximumLabel.AutoSize = true;
            this.LAxisMaximumLabel.Location = new System.Drawing.Point(20, 90);
            this.LAxisMaximumLabel.Name = "LAxisMaximumLabel";
            this.LAxisMaximumLabel.Size = new System.Drawing.Size(54, 13);
            this.LAxisMaximumLabel.TabIndex = 2;
            this.LAxisMaximumLabel.Text = "Maximum:";
            // 
            // LAxisMaximumNumberTextBox
            // 
            this.LAxisMaximumNumberTextBox.Location = new System.Drawing.Point(80, 87);
            this.LAxisMaximumNumberTextBox.Name = "LAxisMaximumNumberTextBox";
            this.LAxisMaximumNumberTextBox.Size = new System.Drawing.Size(100, 20);
            this.LAxisMaximumNumberTextBox.TabIndex = 3;
            this.LAxisMaximumNumberTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.LAxisMaximumNumberTextBox_Validating);
            // 
            // LAxisManualRadioButton
            // 
            this.LAxisManualRadioButton.AutoSize = true;
            this.LAxisManualRadioButton.Location = new System.Drawing.Point(23, 51);
            this.LAxisManualRadioButton.Name = "LAxisManualRadioButton";
            this.LAxisManualRadioButton.Size = new System.Drawing.Size(60, 17);
            this.LAxisManualRadioButton.TabIndex = 1;
            this.LAxisManualRadioButton.TabStop = true;
            this.LAxisManualRadioButton.Text = "Manual";
            this.LAxisManualRadioButton.UseVisualStyleBackColor = true;
            this.LAxisManualRadioButton.CheckedChanged += new System.EventHandler(this.LAxisManualRadioButton_CheckedChanged);
            // 
            // LAxisAutomaticRadioButton
            // 
            this.LAxisAutomaticRadioButton.AutoSize = true;
            this.LAxisAutomaticRadioButton.Location = new System.Drawing.Point(23, 28);
            this.LAxisAutomaticRadioButton.Name = "LAxisAutomaticRadioButton";
            this.LAxisAutomaticRadioButton.Size = new System.Drawing.Size(72, 17);
            this.LAxisAutomaticRadioButton.TabIndex = 0;
            this.LAxisAutomaticRadioButton.TabStop = true;
            this.LAxisAutomaticRadioButton.Text = "Automatic";
            this.LAxisAutomaticRadioButton.UseVisualStyleBackColor = true;
            // 
            // QuitButton
            // 
            this.QuitButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.QuitButton.Location = new System.Drawing.Point(343, 150);
            this.QuitButton.Name = "QuitButton";
            this.QuitButton.Size = new System.Drawing.Size(75, 23);
            this.QuitButton.TabIndex = 3;
            this.QuitButton.Text = "Cancel";
            this.QuitButton.UseVisualStyleBackColor = true;
            // 
            // OKButton
            // 
            this.OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKButton.Location = new System.Drawing.Point(262, 150);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(75, 23);
            this.OKButton.TabIndex = 2;
            this.OKButton.Text = "OK";
            this.OKButton.UseVisualStyleBackColor = true;
            // 
            // RAxisGroupBox
            // 
            this.RAxisGroupBox.Controls.Add(this.RAxisMaximumLabel);
            this.RAxisGroupBox.Controls.Add(this.RAxisMaximumNumberTextBox);
            this.RAxisGroupBox.Controls.Add(this.RAxisManualRadioButton);
            this.RAxisGroupBox.Controls.Add(this.RAxisAutomaticRadioButton);
            this.RAxisGroupBox.Location = new System.Drawing.Point(218, 12);
            this.RAxisGroupBox.Name = "RAxisGroupBox";
            this.RAxisGroupBox.Size = new System.Drawing.Size(200, 125);
            this.RAxisGroupBox.TabIndex = 1;
            this.RAxisGroupBox.TabStop = false;
            this.RAxisGroupBox.Text = "R-Axis";
            // 
            // RAxisMaximumLabel
            // 
            this.RAxisMaximumLabel.AutoSize = true;
            this.RAxisMaximumLabel.Location = new System.Drawing.Point(20, 90);
            this.RAxisMaximumLabel.Name = "RAxisMaximumLabel";
            this.RAxisMaximumLabel.Size = new System.Drawing.Size(54, 13);
            this.RAxisMaximumLabel.TabIndex = 2;
            this.RAxisMaximumLabel.Text = "Maximum:";
            // 
            // RAxisMaximumNumberTextBox
            // 
            this.RAxisMaximumNumberTextBox.Location = new System.Drawing.Point(80, 87);
            this.RAxisMaximumNumberTextBox.Name = "RAxisMaximumNumberTextBox";
            this.RAxisMaximumNumberTextBox.Size = new System.Drawing.Size(100, 20);
            this.RAxisMaximumNumberTextBox.TabIndex = 3;
            this.RAxisMaximumNumberTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.RAxisMaximumNumberTextBox_Validating);
            // 
            // RAxisManualRadioButton
            // 
            this.RAxisManualRadioButton.AutoSize = true;
            this.RAxisManualRadioButton.Location = new System.Drawing.Point(23, 51);
            this.RAxisManualRadioButton.Name = "RAxisManualRadioButton";
            this.RAxisManualRadioButton.Size = new System.Drawing.Size(60, 17);
            this.RAxisManualRadioButton.TabIndex = 1;
            this.RAxisManualRadioButton.TabStop = true;
            this.RAxisManualRadioButton.Text = "Manual";
            this.RAxisManualRadioButton.UseVisualStyleBackColor = true;
            this.RAxisManualRadioButton.CheckedChanged += new System.EventHandler(this.RAxisManualRadioButton_CheckedChanged);
            // 
            // RAxisAutomaticRadioButton
            // 
            this.RAxisAutomaticRadioButton.AutoSize = true;
            this.RAxisAutomaticRadioButton.Location = new System.Drawing.Point(23, 28);
            this.RAxisAutomaticRadioButton.Name = "RAxisAutomaticRadioButton";
            this.RAxisAutomaticRadioButton.Size = new System.Drawing.Size(72, 17);
            this.RAxisAutomaticRadioButton.TabIndex = 0;
            this.RAxisAutomaticRadioButton.TabStop = true;
            this.RAxisAutomaticRadioButton.Text = "Automatic";
            this.RAxisAutomaticRadioButton.UseVisualStyleBackColor = true;
            // 
            // BTVectorYAxesForm
            // 
            this.AcceptButton = this.OKButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.QuitButton;
            this.ClientSize = new System.Drawing.Size(430, 185);
            this.Controls.Add(this.RAxisGroupBox);
            this.Controls.Add(this.LAxisGroupBox);
            this.Controls.Add(this.QuitButton);
            this.Controls.Add(this.OKButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BTVectorYAxesForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Y-Axes";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.BTVectorYAxesForm_FormClosing);
            this.Load += new System.EventHandler(this.BTVectorYAxesForm_Load);
            this.LAxisGroupBox.ResumeLayout(false);
            this.LAxisGroupBox.PerformLayout();
            this.RAxisGroupBox.ResumeLayout(false);
            this.RAxisGroupBox.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox LAxisGroupBox;
        private System.Windows.Forms.Label LAxisMaximumLabel;
        private NumberTextBox LAxisMaximumNumberTextBox;
        private System.Windows.Forms.RadioButton LAxisManualRadioButton;
        private System.Windows.Forms.RadioButton LAxisAutomaticRadioButton;
        private System.Windows.Forms.Button QuitButton;
        private System.Windows.Forms.Button OKButton;
        private System.Windows.Forms.GroupBox RAxisGroupBox;
        private System.Windows.Forms.Label RAxisMaximumLabel;
        private NumberTextBox RAxisMaximumNumberTextBox;
        private System.Windows.Forms.RadioButton RAxisManualRadioButton;
        private System.Windows.Forms.RadioButton RAxisAutomaticRadioButton;

    }
}
