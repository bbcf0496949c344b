namespace PowerView2.Forms.IEC
{
    public partial class IECHarmonicsForm
    {
        #region "Fields"

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox HarmonicsGroupBox;
        private System.Windows.Forms.CheckBox HarmonicsEvenCheckBox;
        private System.Windows.Forms.CheckBox HarmonicsOddCheckBox;
        private System.Windows.Forms.Button HarmonicsRButton;
        private System.Windows.Forms.Label HarmonicsToBLabel;
        private System.Windows.Forms.Button HarmonicsLButton;
        private NumberTextBox HarmonicsRNumberTextBox;
        private System.Windows.Forms.Label HarmonicsToALabel;
        private NumberTextBox HarmonicsLNumberTextBox;
        private System.Windows.Forms.GroupBox InterharmonicsGroupBox;
        private System.Windows.Forms.Button InterharmonicsRButton;
        private System.Windows.Forms.Label InterharmonicsToBLabel;
        private System.Windows.Forms.Button InterharmonicsLButton;
        private NumberTextBox InterharmonicsRNumberTextBox;
        private System.Windows.Forms.Label InterharmonicsToALabel;
        private NumberTextBox InterharmonicsLNumberTextBox;
        private System.Windows.Forms.Button OKButton;
        private System.Windows.Forms.Button QuitButton;

        #endregion

        #region "Methods"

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
            this.HarmonicsGroupBox = new System.Windows.Forms.GroupBox();
            this.HarmonicsRButton = new System.Windows.Forms.Button();
            this.HarmonicsToBLabel = new System.Windows.Forms.Label();
            this.HarmonicsLButton = new System.Windows.Forms.Button();
            this.HarmonicsRNumberTextBox = new NumberTextBox();
            this.HarmonicsToALabel = new System.Windows.Forms.Label();
            this.HarmonicsLNumberTextBox = new NumberTextBox();
            this.HarmonicsEvenCheckBox = new System.Windows.Forms.CheckBox();
            this.HarmonicsOddCheckBox = new System.Windows.Forms.CheckBox();
            this.InterharmonicsGroupBox = new System.Windows.Forms.GroupBox();
            this.InterharmonicsRButton = new System.Windows.Forms.Button();
            this.InterharmonicsToBLabel = new System.Windows.Forms.Label();
            this.InterharmonicsLButton = new System.Windows.Forms.Button();
            this.InterharmonicsRNumberTextBox = new NumberTextBox();
            this.InterharmonicsToALabel = new System.Windows.Forms.Label();
            this.InterharmonicsLNumberTextBox = new NumberTextBox();
            this.OKButton = new System.Windows.Forms.Button();
            this.QuitButton = new System.Windows.Forms.Button();
            this.HarmonicsGroupBox.SuspendLayout();
            this.InterharmonicsGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // HarmonicsGroupBox
            // 
            this.HarmonicsGroupBox.Controls.Add(this.HarmonicsRButton);
            this.HarmonicsGroupBox.Controls.Add(this.HarmonicsToBLabel);
            this.HarmonicsGroupBox.Controls.Add(this.HarmonicsLButton);
            this.HarmonicsGroupBox.Controls.Add(this.HarmonicsRNumberTextBox);
            this.HarmonicsGroupBox.Controls.Add(this.HarmonicsToALabel);
            this.HarmonicsGroupBox.Controls.Add(this.HarmonicsLNumberTextBox);
            this.HarmonicsGroupBox.Controls.Add(this.HarmonicsEvenCheckBox);
            this.HarmonicsGroupBox.Controls.Add(this.HarmonicsOddCheckBox);
            this.HarmonicsGroupBox.Location = new System.Drawing.Point(12, 12);
            this.HarmonicsGroupBox.Name = "HarmonicsGroupBox";
            this.HarmonicsGroupBox.Size = new System.Drawing.Size(175, 160);
            this.HarmonicsGroupBox.TabIndex = 0;
            this.HarmonicsGroupBox.TabStop = false;
            this.HarmonicsGroupBox.Text = "?";
            // 
            // HarmonicsRButton
            // 
            this.HarmonicsRButton.Location = new System.Drawing.Point(101, 116);
            this.HarmonicsRButton.Name = "HarmonicsRButton";
            this.HarmonicsRButton.Size = new System.Drawing.Size(50, 23);
            this.HarmonicsRButton.TabIndex = 7;
            this.HarmonicsRButton.Text = "?";
            this.HarmonicsRButton.UseVisualStyleBackColor = true;
            this.HarmonicsRButton.Click += new System.EventHandler(this.HarmonicsRButton_Click);
            // 
            // HarmonicsToBLabel
            // 
            this.HarmonicsToBLabel.AutoSize = true;
            this.HarmonicsToBLabel.Location = new System.Drawing.Point(79, 121);
            this.HarmonicsToBLabel.Name = "HarmonicsToBLabel";
            this.HarmonicsToBLabel.Size = new System.Drawing.Size(16, 13);
            this.HarmonicsToBLabel.TabIndex = 6;
            this.HarmonicsToBLabel.Text = "to";
            // 
            // HarmonicsLButton
            // 
            this.HarmonicsLButton.Location = new System.Drawing.Point(23, 116);
            this.HarmonicsLButton.Name = "HarmonicsLButton";
            this.HarmonicsLButton.Size = new System.Drawing.Size(50, 23);
            this.HarmonicsLButton.TabIndex = 5;
            this.HarmonicsLButton.Text = "?";
            this.HarmonicsLButton.UseVisualStyleBackColor = true;
            this.HarmonicsLButton.Click += new System.EventHandler(this.HarmonicsLButton_Click);
            // 
            // HarmonicsRNumberTextBox
            // 
            this.HarmonicsRNumberTextBox.Location = new System.Drawing.Point(101, 90);
            this.HarmonicsRNumberTextBox.Name = "HarmonicsRNumberTextBox";
            this.HarmonicsRNumberTextBox.Size = new System.Drawing.Size(50, 20);
            this.HarmonicsRNumberTextBox.TabIndex = 4;
            this.HarmonicsRNumberTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // HarmonicsToALabel
            // 
            this.HarmonicsToALabel.AutoSize = true;
            this.HarmonicsToALabel.Location = new System.Drawing.Point(79, 93);
            this.HarmonicsToALabel.Name = "HarmonicsToALabel";
            this.HarmonicsToALabel.Size = new System.Drawing.Size(16, 13);
            this.HarmonicsToALabel.TabIndex = 3;
            this.HarmonicsToALabel.Text = "to";
            // 
            // HarmonicsLNumberTextBox
            // 
            this.HarmonicsLNumberTextBox.Location = new System.Drawing.Point(23, 90);
            this.HarmonicsLNumberTextBox.Name = "HarmonicsLNumberTextBox";
            this.HarmonicsLNumberTextBox.Size = new System.Drawing.Size(50, 20);
            this.HarmonicsLNumberTextBox.TabIndex = 2;
            this.HarmonicsLNumberTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // HarmonicsEvenCheckBox
            // 
            this.HarmonicsEvenCheckBox.AutoSize = true;
            this.HarmonicsEvenCheckBox.Location = new System.Drawing.Point(23, 52);
            this.HarmonicsEvenCheckBox.Name = "HarmonicsEvenCheckBox";
            this.HarmonicsEvenCheckBox.Size = new System.Drawing.Size(51, 17);
            this.HarmonicsEvenCheckBox.TabIndex = 1;
            this.HarmonicsEvenCheckBox.Text = "Even";
            this.HarmonicsEvenCheckBox.UseVisualStyleBackColor = true;
            // 
            // HarmonicsOddCheckBox
            // 
            this.HarmonicsOddCheckBox.AutoSize = true;
            this.HarmonicsOddCheckBox.Location = new System.Drawing.Point(23, 29);
            this.HarmonicsOddCheckBox.Name = "HarmonicsOddCheckBox";
            this.HarmonicsOddCheckBox.Size = new System.Drawing.Size(46, 17);
            this.HarmonicsOddCheckBox.TabIndex = 0;
            this.HarmonicsOddCheckBox.Text = "Odd";
            this.HarmonicsOddCheckBox.UseVisualStyleBackColor = true;
            // 
            // InterharmonicsGroupBox
            // 
            this.InterharmonicsGroupBox.Controls.Add(this.InterharmonicsRButton);
            this.InterharmonicsGroupBox.Controls.Add(this.InterharmonicsToBLabel);
            this.InterharmonicsGroupBox.Controls.Add(this.InterharmonicsLButton);
            this.InterharmonicsGroupBox.Controls.Add(this.InterharmonicsRNumberTextBox);
            this.InterharmonicsGroupBox.Controls.Add(this.InterharmonicsToALabel);
            this.InterharmonicsGroupBox.Controls.Add(this.InterharmonicsLNumberTextBox);
            this.InterharmonicsGroupBox.Location = new System.Drawing.Point(193, 12);
            this.InterharmonicsGroupBox.Name = "InterharmonicsGroupBox";
            this.InterharmonicsGroupBox.Size = new System.Drawing.Size(175, 160);
            this.InterharmonicsGroupBox.TabIndex = 1;
            this.InterharmonicsGroupBox.TabStop = false;
            this.InterharmonicsGroupBox.Text = "?";
            // 
            // InterharmonicsRButton
            // 
            this.InterharmonicsRButton.Location = new System.Drawing.Point(101, 116);
            this.InterharmonicsRButton.Name = "InterharmonicsRButton";
            this.InterharmonicsRButton.Size = new System.Drawing.Size(50, 23);
            this.InterharmonicsRButton.TabIndex = 5;
            this.InterharmonicsRButton.Text = "?";
            this.InterharmonicsRButton.UseVisualStyleBackColor = true;
            this.InterharmonicsRButton.Click += new System.EventHandler(this.InterharmonicsRButton_Click);
            // 
            // InterharmonicsToBLabel
            // 
            this.InterharmonicsToBLabel.AutoSize = true;
            this.InterharmonicsToBLabel.Location = new System.Drawing.Point(79, 121);
            this.InterharmonicsToBLabel.Name = "InterharmonicsToBLabel";
            this.InterharmonicsToBLabel.Size = new System.Drawing.Size(16, 13);
            this.InterharmonicsToBLabel.TabIndex = 4;
            this.InterharmonicsToBLabel.Text = "to";
            // 
            // InterharmonicsLButton
            // 
            this.InterharmonicsLButton.Location = new System.Drawing.Point(23, 116);
            this.InterharmonicsLButton.Name = "InterharmonicsLButton";
            this.InterharmonicsLButton.Size = new System.Drawing.Size(50, 23);
            this.InterharmonicsLButton.TabIndex = 3;
            this.InterharmonicsLButton.Text = "?";
            this.InterharmonicsLButton.UseVisualStyleBackColor = true;
            this.InterharmonicsLButton.Click += new System.EventHandler(this.InterharmonicsLButton_Click);
            // 
            // InterharmonicsRNumberTextBox
            // 
            this.InterharmonicsRNumberTextBox.Location = new System.Drawing.Point(101, 90);
            this.InterharmonicsRNumberTextBox.Name = "InterharmonicsRNumberTextBox";
            this.InterharmonicsRNumberTextBox.Size = new System.Drawing.Size(50, 20);
            this.InterharmonicsRNumberTextBox.TabIndex = 2;
            this.InterharmonicsRNumberTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // InterharmonicsToALabel
            // 
            this.InterharmonicsToALabel.AutoSize = true;
            this.InterharmonicsToALabel.Location = new System.Drawing.Point(79, 93);
            this.InterharmonicsToALabel.Name = "InterharmonicsToALabel";
            this.InterharmonicsToALabel.Size = new System.Drawing.Size(16, 13);
            this.InterharmonicsToALabel.TabIndex = 1;
            this.InterharmonicsToALabel.Text = "to";
            // 
            // InterharmonicsLNumberTextBox
            // 
            this.InterharmonicsLNumberTextBox.Location = new System.Drawing.Point(23, 90);
            this.InterharmonicsLNumberTextBox.Name = "InterharmonicsLNumberTextBox";
            this.InterharmonicsLNumberTextBox.Size = new System.Drawing.Size(50, 20);
            this.InterharmonicsLNumberTextBox.TabIndex = 0;
            this.InterharmonicsLNumberTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // OKButton
            // 
            this.OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKButton.Location = new System.Drawing.Point(212, 185);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(75, 23);
            this.OKButton.TabIndex = 2;
            this.OKButton.Text = "OK";
            this.OKButton.UseVisualStyleBackColor = true;
            // 
            // QuitButton
            // 
            this.QuitButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.QuitButton.Location = new System.Drawing.Point(293, 185);
            this.QuitButton.Name = "QuitButton";
            this.QuitButton.Size = new System.Drawing.Size(75, 23);
            this.QuitButton.TabIndex = 3;
            this.QuitButton.Text = "Cancel";
            this.QuitButton.UseVisualStyleBackColor = true;
            // 
            // IECHarmonicsForm
            // 
            this.AcceptButton = this.OKButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.QuitButton;
            this.ClientSize = new System.Drawing.Size(380, 220);
            this.Controls.Add(this.QuitButton);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.InterharmonicsGroupBox);
            this.Controls.Add(this.HarmonicsGroupBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "IECHarmonicsForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "IEC Harmonics/Interharmonics Settings";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.IECHarmonicsForm_FormClosing);
            this.Load += new System.EventHandler(this.IECHarmonicsForm_Load);
            this.HarmonicsGroupBox.ResumeLayout(false);
            this.HarmonicsGroupBox.PerformLayout();
            this.InterharmonicsGroupBox.ResumeLayout(false);
            this.InterharmonicsGroupBox.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        #endregion
    }
}
