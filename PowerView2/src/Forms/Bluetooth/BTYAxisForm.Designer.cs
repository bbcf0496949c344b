namespace PowerView2.Forms.Bluetooth
{
    partial class BTYAxisForm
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
            this.AxisGroupBox = new System.Windows.Forms.GroupBox();
            this.MinimumLabel = new System.Windows.Forms.Label();
            this.MaximumLabel = new System.Windows.Forms.Label();
            this.ManualRadioButton = new System.Windows.Forms.RadioButton();
            this.AutomaticRadioButton = new System.Windows.Forms.RadioButton();
            this.OKButton = new System.Windows.Forms.Button();
            this.QuitButton = new System.Windows.Forms.Button();
            this.MinimumNumberTextBox = new PowerView2.NumberTextBox();
            this.MaximumNumberTextBox = new PowerView2.NumberTextBox();
            this.AxisGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // AxisGroupBox
            // 
            this.AxisGroupBox.Controls.Add(this.MinimumLabel);
            this.AxisGroupBox.Controls.Add(this.MaximumLabel);
            this.AxisGroupBox.Controls.Add(this.MinimumNumberTextBox);
            this.AxisGroupBox.Controls.Add(this.MaximumNumberTextBox);
            this.AxisGroupBox.Controls.Add(this.ManualRadioButton);
            this.AxisGroupBox.Controls.Add(this.AutomaticRadioButton);
            this.AxisGroupBox.Location = new System.Drawing.Point(12, 12);
            this.AxisGroupBox.Name = "AxisGroupBox";
            this.AxisGroupBox.Size = new System.Drawing.Size(200, 155);
            this.AxisGroupBox.TabIndex = 0;
            this.AxisGroupBox.TabStop = false;
            this.AxisGroupBox.Text = "Axis";
            // 
            // MinimumLabel
            // 
            this.MinimumLabel.AutoSize = true;
            this.MinimumLabel.Location = new System.Drawing.Point(23, 120);
            this.MinimumLabel.Name = "MinimumLabel";
            this.MinimumLabel.Size = new System.Drawing.Size(51, 13);
            this.MinimumLabel.TabIndex = 4;
            this.MinimumLabel.Text = "Minimum:";
            // 
            // MaximumLabel
            // 
            this.MaximumLabel.AutoSize = true;
            this.MaximumLabel.Location = new System.Drawing.Point(20, 90);
            this.MaximumLabel.Name = "MaximumLabel";
            this.MaximumLabel.Size = new System.Drawing.Size(54, 13);
            this.MaximumLabel.TabIndex = 2;
            this.MaximumLabel.Text = "Maximum:";
            // 
            // ManualRadioButton
            // 
            this.ManualRadioButton.AutoSize = true;
            this.ManualRadioButton.Location = new System.Drawing.Point(23, 51);
            this.ManualRadioButton.Name = "ManualRadioButton";
            this.ManualRadioButton.Size = new System.Drawing.Size(60, 17);
            this.ManualRadioButton.TabIndex = 1;
            this.ManualRadioButton.TabStop = true;
            this.ManualRadioButton.Text = "Manual";
            this.ManualRadioButton.UseVisualStyleBackColor = true;
            this.ManualRadioButton.CheckedChanged += new System.EventHandler(this.ManualRadioButton_CheckedChanged);
            // 
            // AutomaticRadioButton
            // 
            this.AutomaticRadioButton.AutoSize = true;
            this.AutomaticRadioButton.Location = new System.Drawing.Point(23, 28);
            this.AutomaticRadioButton.Name = "AutomaticRadioButton";
            this.AutomaticRadioButton.Size = new System.Drawing.Size(72, 17);
            this.AutomaticRadioButton.TabIndex = 0;
            this.AutomaticRadioButton.TabStop = true;
            this.AutomaticRadioButton.Text = "Automatic";
            this.AutomaticRadioButton.UseVisualStyleBackColor = true;
            // 
            // OKButton
            // 
            this.OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKButton.Location = new System.Drawing.Point(56, 180);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(75, 23);
            this.OKButton.TabIndex = 1;
            this.OKButton.Text = "OK";
            this.OKButton.UseVisualStyleBackColor = true;
            // 
            // QuitButton
            // 
            this.QuitButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.QuitButton.Location = new System.Drawing.Point(137, 180);
            this.QuitButton.Name = "QuitButton";
            this.QuitButton.Size = new System.Drawing.Size(75, 23);
            this.QuitButton.TabIndex = 2;
            this.QuitButton.Text = "Cancel";
            this.QuitButton.UseVisualStyleBackColor = true;
            // 
            // MinimumNumberTextBox
            // 
            this.MinimumNumberTextBox.Location = new System.Drawing.Point(80, 117);
            this.MinimumNumberTextBox.Name = "MinimumNumberTextBox";
            this.MinimumNumberTextBox.Size = new System.Drawing.Size(100, 20);
            this.MinimumNumberTextBox.TabIndex = 5;
            this.MinimumNumberTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.MinimumNumberTextBox_Validating);
            // 
            // MaximumNumberTextBox
            // 
            this.MaximumNumberTextBox.Location = new System.Drawing.Point(80, 87);
            this.MaximumNumberTextBox.Name = "MaximumNumberTextBox";
            this.MaximumNumberTextBox.Size = new System.Drawing.Size(100, 20);
            this.MaximumNumberTextBox.TabIndex = 3;
            this.MaximumNumberTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.MaximumNumberTextBox_Validating);
            // 
            // BTYAxisForm
            // 
            this.AcceptButton = this.OKButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.QuitButton;
            this.ClientSize = new System.Drawing.Size(225, 215);
            this.Controls.Add(this.QuitButton);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.AxisGroupBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BTYAxisForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Y-Axis";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.BTYAxisForm_FormClosing);
            this.Load += new System.EventHandler(this.BTYAxisForm_Load);
            this.AxisGroupBox.ResumeLayout(false);
            this.AxisGroupBox.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox AxisGroupBox;
        private System.Windows.Forms.Label MinimumLabel;
        private System.Windows.Forms.Label MaximumLabel;
        private NumberTextBox MinimumNumberTextBox;
        private NumberTextBox MaximumNumberTextBox;
        private System.Windows.Forms.RadioButton ManualRadioButton;
        private System.Windows.Forms.RadioButton AutomaticRadioButton;
        private System.Windows.Forms.Button OKButton;
        private System.Windows.Forms.Button QuitButton;

    }
}
