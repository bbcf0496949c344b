namespace PowerView2.Forms
{
    partial class OptionsForm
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
            this.OptionsGroupBox = new System.Windows.Forms.GroupBox();
            this.SpareHCheckBox = new System.Windows.Forms.CheckBox();
            this.FixCheckBox = new System.Windows.Forms.CheckBox();
            this.WiFiCheckBox = new System.Windows.Forms.CheckBox();
            this.CWCheckBox = new System.Windows.Forms.CheckBox();
            this.MIVCheckBox = new System.Windows.Forms.CheckBox();
            this.GPSCheckBox = new System.Windows.Forms.CheckBox();
            this.BluetoothCheckBox = new System.Windows.Forms.CheckBox();
            this.UpdateButton = new System.Windows.Forms.Button();
            this.QuitButton = new System.Windows.Forms.Button();
            this.OptionsKeyGroupBox = new System.Windows.Forms.GroupBox();
            this.KeyTextBox = new System.Windows.Forms.TextBox();
            this.KeyLabel = new System.Windows.Forms.Label();
            this.OptionsGroupBox.SuspendLayout();
            this.OptionsKeyGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // OptionsGroupBox
            // 
            this.OptionsGroupBox.Controls.Add(this.SpareHCheckBox);
            this.OptionsGroupBox.Controls.Add(this.FixCheckBox);
            this.OptionsGroupBox.Controls.Add(this.WiFiCheckBox);
            this.OptionsGroupBox.Controls.Add(this.CWCheckBox);
            this.OptionsGroupBox.Controls.Add(this.MIVCheckBox);
            this.OptionsGroupBox.Controls.Add(this.GPSCheckBox);
            this.OptionsGroupBox.Controls.Add(this.BluetoothCheckBox);
            this.OptionsGroupBox.Location = new System.Drawing.Point(288, 12);
            this.OptionsGroupBox.Name = "OptionsGroupBox";
            this.OptionsGroupBox.Size = new System.Drawing.Size(105, 200);
            this.OptionsGroupBox.TabIndex = 1;
            this.OptionsGroupBox.TabStop = false;
            this.OptionsGroupBox.Text = "Options";
            // 
            // SpareHCheckBox
            // 
            this.SpareHCheckBox.AutoSize = true;
            this.SpareHCheckBox.Enabled = false;
            this.SpareHCheckBox.Location = new System.Drawing.Point(20, 168);
            this.SpareHCheckBox.Name = "SpareHCheckBox";
            this.SpareHCheckBox.Size = new System.Drawing.Size(63, 17);
            this.SpareHCheckBox.TabIndex = 6;
            this.SpareHCheckBox.Text = "Spare 2";
            this.SpareHCheckBox.UseVisualStyleBackColor = true;
            // 
            // FixCheckBox
            // 
            this.FixCheckBox.AutoSize = true;
            this.FixCheckBox.Enabled = false;
            this.FixCheckBox.Location = new System.Drawing.Point(20, 145);
            this.FixCheckBox.Name = "FixCheckBox";
            this.FixCheckBox.Size = new System.Drawing.Size(39, 17);
            this.FixCheckBox.TabIndex = 5;
            this.FixCheckBox.Text = "Fix";
            this.FixCheckBox.UseVisualStyleBackColor = true;
            // 
            // WiFiCheckBox
            // 
            this.WiFiCheckBox.AutoSize = true;
            this.WiFiCheckBox.Enabled = false;
            this.WiFiCheckBox.Location = new System.Drawing.Point(20, 122);
            this.WiFiCheckBox.Name = "WiFiCheckBox";
            this.WiFiCheckBox.Size = new System.Drawing.Size(47, 17);
            this.WiFiCheckBox.TabIndex = 4;
            this.WiFiCheckBox.Text = "WiFi";
            this.WiFiCheckBox.UseVisualStyleBackColor = true;
            // 
            // CWCheckBox
            // 
            this.CWCheckBox.AutoSize = true;
            this.CWCheckBox.Enabled = false;
            this.CWCheckBox.Location = new System.Drawing.Point(20, 99);
            this.CWCheckBox.Name = "CWCheckBox";
            this.CWCheckBox.Size = new System.Drawing.Size(51, 17);
            this.CWCheckBox.TabIndex = 3;
            this.CWCheckBox.Text = "XCW";
            this.CWCheckBox.UseVisualStyleBackColor = true;
            // 
            // MIVCheckBox
            // 
            this.MIVCheckBox.AutoSize = true;
            this.MIVCheckBox.Enabled = false;
            this.MIVCheckBox.Location = new System.Drawing.Point(20, 76);
            this.MIVCheckBox.Name = "MIVCheckBox";
            this.MIVCheckBox.Size = new System.Drawing.Size(45, 17);
            this.MIVCheckBox.TabIndex = 2;
            this.MIVCheckBox.Text = "MIV";
            this.MIVCheckBox.UseVisualStyleBackColor = true;
            // 
            // GPSCheckBox
            // 
            this.GPSCheckBox.AutoSize = true;
            this.GPSCheckBox.Enabled = false;
            this.GPSCheckBox.Location = new System.Drawing.Point(20, 53);
            this.GPSCheckBox.Name = "GPSCheckBox";
            this.GPSCheckBox.Size = new System.Drawing.Size(48, 17);
            this.GPSCheckBox.TabIndex = 1;
            this.GPSCheckBox.Text = "GPS";
            this.GPSCheckBox.UseVisualStyleBackColor = true;
            // 
            // BluetoothCheckBox
            // 
            this.BluetoothCheckBox.AutoSize = true;
            this.BluetoothCheckBox.Enabled = false;
            this.BluetoothCheckBox.Location = new System.Drawing.Point(20, 30);
            this.BluetoothCheckBox.Name = "BluetoothCheckBox";
            this.BluetoothCheckBox.Size = new System.Drawing.Size(71, 17);
            this.BluetoothCheckBox.TabIndex = 0;
            this.BluetoothCheckBox.Text = "Bluetooth";
            this.BluetoothCheckBox.UseVisualStyleBackColor = true;
            // 
            // UpdateButton
            // 
            this.UpdateButton.Location = new System.Drawing.Point(237, 230);
            this.UpdateButton.Name = "UpdateButton";
            this.UpdateButton.Size = new System.Drawing.Size(75, 23);
            this.UpdateButton.TabIndex = 2;
            this.UpdateButton.Text = "Update";
            this.UpdateButton.UseVisualStyleBackColor = true;
            this.UpdateButton.Click += new System.EventHandler(this.UpdateButton_Click);
            // 
            // QuitButton
            // 
            this.QuitButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.QuitButton.Location = new System.Drawing.Point(318, 230);
            this.QuitButton.Name = "QuitButton";
            this.QuitButton.Size = new System.Drawing.Size(75, 23);
            this.QuitButton.TabIndex = 3;
            this.QuitButton.Text = "Cancel";
            this.QuitButton.UseVisualStyleBackColor = true;
            // 
            // OptionsKeyGroupBox
            // 
            this.OptionsKeyGroupBox.Controls.Add(this.KeyTextBox);
            this.OptionsKeyGroupBox.Controls.Add(this.KeyLabel);
            this.OptionsKeyGroupBox.Location = new System.Drawing.Point(12, 80);
            this.OptionsKeyGroupBox.Name = "OptionsKeyGroupBox";
            this.OptionsKeyGroupBox.Size = new System.Drawing.Size(270, 65);
            this.OptionsKeyGroupBox.TabIndex = 0;
            this.OptionsKeyGroupBox.TabStop = false;
            this.OptionsKeyGroupBox.Text = "Options Key";
            // 
            // KeyTextBox
            // 
            this.KeyTextBox.Location = new System.Drawing.Point(54, 27);
            this.KeyTextBox.Name = "KeyTextBox";
            this.KeyTextBox.Size = new System.Drawing.Size(200, 20);
            this.KeyTextBox.TabIndex = 1;
            // 
            // KeyLabel
            // 
            this.KeyLabel.AutoSize = true;
            this.KeyLabel.Location = new System.Drawing.Point(20, 30);
            this.KeyLabel.Name = "KeyLabel";
            this.KeyLabel.Size = new System.Drawing.Size(28, 13);
            this.KeyLabel.TabIndex = 0;
            this.KeyLabel.Text = "Key:";
            // 
            // OptionsForm
            // 
            this.AcceptButton = this.UpdateButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.QuitButton;
            this.ClientSize = new System.Drawing.Size(405, 265);
            this.Controls.Add(this.OptionsKeyGroupBox);
            this.Controls.Add(this.QuitButton);
            this.Controls.Add(this.UpdateButton);
            this.Controls.Add(this.OptionsGroupBox);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OptionsForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Options";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OptionsForm_FormClosing);
            this.Load += new System.EventHandler(this.OptionsForm_Load);
            this.OptionsGroupBox.ResumeLayout(false);
            this.OptionsGroupBox.PerformLayout();
            this.OptionsKeyGroupBox.ResumeLayout(false);
            this.OptionsKeyGroupBox.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox OptionsGroupBox;
        private System.Windows.Forms.CheckBox CWCheckBox;
        private System.Windows.Forms.CheckBox MIVCheckBox;
        private System.Windows.Forms.CheckBox GPSCheckBox;
        private System.Windows.Forms.CheckBox BluetoothCheckBox;
        private System.Windows.Forms.CheckBox SpareHCheckBox;
        private System.Windows.Forms.CheckBox FixCheckBox;
        private System.Windows.Forms.CheckBox WiFiCheckBox;
        private System.Windows.Forms.Button UpdateButton;
        private System.Windows.Forms.Button QuitButton;
        private System.Windows.Forms.GroupBox OptionsKeyGroupBox;
        private System.Windows.Forms.TextBox KeyTextBox;
        private System.Windows.Forms.Label KeyLabel;
    }
}
