namespace PowerView2.Controls.Report
{
    partial class WaveformsGroup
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
            this.waveGroup = new System.Windows.Forms.GroupBox();
            this.I4ComboBox = new System.Windows.Forms.ComboBox();
            this.I4Label = new System.Windows.Forms.Label();
            this.WaveLLXVoltage = new System.Windows.Forms.CheckBox();
            this.WaveCurrent = new System.Windows.Forms.CheckBox();
            this.WaveVoltage = new System.Windows.Forms.CheckBox();
            this.waveGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // waveGroup
            // 
            this.waveGroup.Controls.Add(this.I4ComboBox);
            this.waveGroup.Controls.Add(this.I4Label);
            this.waveGroup.Controls.Add(this.WaveLLXVoltage);
            this.waveGroup.Controls.Add(this.WaveCurrent);
            this.waveGroup.Controls.Add(this.WaveVoltage);
            this.waveGroup.Location = new System.Drawing.Point(0, 0);
            this.waveGroup.Margin = new System.Windows.Forms.Padding(0);
            this.waveGroup.Name = "waveGroup";
            this.waveGroup.Size = new System.Drawing.Size(510, 100);
            this.waveGroup.TabIndex = 0;
            this.waveGroup.TabStop = false;
            this.waveGroup.Text = "Waveforms";
            // 
            // I4ComboBox
            // 
            this.I4ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.I4ComboBox.FormattingEnabled = true;
            this.I4ComboBox.Location = new System.Drawing.Point(207, 57);
            this.I4ComboBox.Name = "I4ComboBox";
            this.I4ComboBox.Size = new System.Drawing.Size(121, 21);
            this.I4ComboBox.TabIndex = 4;
            // 
            // I4Label
            // 
            this.I4Label.AutoSize = true;
            this.I4Label.Location = new System.Drawing.Point(182, 60);
            this.I4Label.Name = "I4Label";
            this.I4Label.Size = new System.Drawing.Size(19, 13);
            this.I4Label.TabIndex = 3;
            this.I4Label.Text = "I4:";
            // 
            // WaveLLXVoltage
            // 
            this.WaveLLXVoltage.AutoSize = true;
            this.WaveLLXVoltage.Checked = true;
            this.WaveLLXVoltage.CheckState = System.Windows.Forms.CheckState.Checked;
            this.WaveLLXVoltage.Location = new System.Drawing.Point(302, 19);
            this.WaveLLXVoltage.Name = "WaveLLXVoltage";
            this.WaveLLXVoltage.Size = new System.Drawing.Size(80, 17);
            this.WaveLLXVoltage.TabIndex = 2;
            this.WaveLLXVoltage.Text = "L-L Voltage";
            this.WaveLLXVoltage.UseVisualStyleBackColor = true;
            // 
            // WaveCurrent
            // 
            this.WaveCurrent.AutoSize = true;
            this.WaveCurrent.Checked = true;
            this.WaveCurrent.CheckState = System.Windows.Forms.CheckState.Checked;
            this.WaveCurrent.Location = new System.Drawing.Point(215, 19);
            this.WaveCurrent.Name = "WaveCurrent";
            this.WaveCurrent.Size = new System.Drawing.Size(60, 17);
            this.WaveCurrent.TabIndex = 1;
            this.WaveCurrent.Text = "Current";
            this.WaveCurrent.UseVisualStyleBackColor = true;
            // 
            // WaveVoltage
            // 
            this.WaveVoltage.AutoSize = true;
            this.WaveVoltage.Checked = true;
            this.WaveVoltage.CheckState = System.Windows.Forms.CheckState.Checked;
            this.WaveVoltage.Location = new System.Drawing.Point(126, 19);
            this.WaveVoltage.Name = "WaveVoltage";
            this.WaveVoltage.Size = new System.Drawing.Size(62, 17);
            this.WaveVoltage.TabIndex = 0;
            this.WaveVoltage.Text = "Voltage";
            this.WaveVoltage.UseVisualStyleBackColor = true;
            // 
            // WaveformsGroup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.waveGroup);
            this.Name = "WaveformsGroup";
            this.Size = new System.Drawing.Size(510, 100);
            this.waveGroup.ResumeLayout(false);
            this.waveGroup.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox waveGroup;
        private System.Windows.Forms.CheckBox WaveLLXVoltage;
        private System.Windows.Forms.CheckBox WaveCurrent;
        private System.Windows.Forms.CheckBox WaveVoltage;
        private System.Windows.Forms.ComboBox I4ComboBox;
        private System.Windows.Forms.Label I4Label;
    }
}
