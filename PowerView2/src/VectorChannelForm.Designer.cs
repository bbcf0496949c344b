namespace PowerView2
{
    partial class VectorChannelForm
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.ChannelsGroupBox = new System.Windows.Forms.GroupBox();
            this.V1CheckBox = new System.Windows.Forms.CheckBox();
            this.V1ColourBox = new System.Windows.Forms.PictureBox();
            this.V2CheckBox = new System.Windows.Forms.CheckBox();
            this.V2ColourBox = new System.Windows.Forms.PictureBox();
            this.V3CheckBox = new System.Windows.Forms.CheckBox();
            this.V3ColourBox = new System.Windows.Forms.PictureBox();
            this.I1CheckBox = new System.Windows.Forms.CheckBox();
            this.I1ColourBox = new System.Windows.Forms.PictureBox();
            this.I2CheckBox = new System.Windows.Forms.CheckBox();
            this.I2ColourBox = new System.Windows.Forms.PictureBox();
            this.I3CheckBox = new System.Windows.Forms.CheckBox();
            this.I3ColourBox = new System.Windows.Forms.PictureBox();
            this.V12CheckBox = new System.Windows.Forms.CheckBox();
            this.V12ColourBox = new System.Windows.Forms.PictureBox();
            this.V23CheckBox = new System.Windows.Forms.CheckBox();
            this.V23ColourBox = new System.Windows.Forms.PictureBox();
            this.V31CheckBox = new System.Windows.Forms.CheckBox();
            this.V31ColourBox = new System.Windows.Forms.PictureBox();
            this.GridGroupBox = new System.Windows.Forms.GroupBox();
            this.GridStyleLabel = new System.Windows.Forms.Label();
            this.GridStyleComboBox = new System.Windows.Forms.ComboBox();
            this.BackColourLabel = new System.Windows.Forms.Label();
            this.BackColourBox = new System.Windows.Forms.PictureBox();
            this.GridColourLabel = new System.Windows.Forms.Label();
            this.GridColourBox = new System.Windows.Forms.PictureBox();
            this.OKButton = new System.Windows.Forms.Button();
            this.QuitButton = new System.Windows.Forms.Button();
            this.ChannelsGroupBox.SuspendLayout();
            this.GridGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // ChannelsGroupBox
            // 
            this.ChannelsGroupBox.Controls.Add(this.V1CheckBox);
            this.ChannelsGroupBox.Controls.Add(this.V1ColourBox);
            this.ChannelsGroupBox.Controls.Add(this.V2CheckBox);
            this.ChannelsGroupBox.Controls.Add(this.V2ColourBox);
            this.ChannelsGroupBox.Controls.Add(this.V3CheckBox);
            this.ChannelsGroupBox.Controls.Add(this.V3ColourBox);
            this.ChannelsGroupBox.Controls.Add(this.I1CheckBox);
            this.ChannelsGroupBox.Controls.Add(this.I1ColourBox);
            this.ChannelsGroupBox.Controls.Add(this.I2CheckBox);
            this.ChannelsGroupBox.Controls.Add(this.I2ColourBox);
            this.ChannelsGroupBox.Controls.Add(this.I3CheckBox);
            this.ChannelsGroupBox.Controls.Add(this.I3ColourBox);
            this.ChannelsGroupBox.Controls.Add(this.V12CheckBox);
            this.ChannelsGroupBox.Controls.Add(this.V12ColourBox);
            this.ChannelsGroupBox.Controls.Add(this.V23CheckBox);
            this.ChannelsGroupBox.Controls.Add(this.V23ColourBox);
            this.ChannelsGroupBox.Controls.Add(this.V31CheckBox);
            this.ChannelsGroupBox.Controls.Add(this.V31ColourBox);
            this.ChannelsGroupBox.Location = new System.Drawing.Point(12, 12);
            this.ChannelsGroupBox.Name = "ChannelsGroupBox";
            this.ChannelsGroupBox.Size = new System.Drawing.Size(300, 105);
            this.ChannelsGroupBox.TabIndex = 0;
            this.ChannelsGroupBox.TabStop = false;
            this.ChannelsGroupBox.Text = "Channels";
            // 
            // V1CheckBox
            // 
            this.V1CheckBox.AutoSize = true;
            this.V1CheckBox.Checked = true;
            this.V1CheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.V1CheckBox.Location = new System.Drawing.Point(10, 20);
            this.V1CheckBox.Name = "V1CheckBox";
            this.V1CheckBox.Size = new System.Drawing.Size(50, 17);
            this.V1CheckBox.TabIndex = 0;
            this.V1CheckBox.Text = "V1";
            // 
            // V1ColourBox
            // 
            this.V1ColourBox.BackColor = System.Drawing.Color.Red;
            this.V1ColourBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.V1ColourBox.Location = new System.Drawing.Point(65, 19);
            this.V1ColourBox.Name = "V1ColourBox";
            this.V1ColourBox.Size = new System.Drawing.Size(25, 18);
            // 
            // V2CheckBox
            // 
            this.V2CheckBox.AutoSize = true;
            this.V2CheckBox.Checked = true;
            this.V2CheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.V2CheckBox.Location = new System.Drawing.Point(10, 47);
            this.V2CheckBox.Name = "V2CheckBox";
            this.V2CheckBox.Size = new System.Drawing.Size(50, 17);
            this.V2CheckBox.TabIndex = 1;
            this.V2CheckBox.Text = "V2";
            // 
            // V2ColourBox
            // 
            this.V2ColourBox.BackColor = System.Drawing.Color.Yellow;
            this.V2ColourBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.V2ColourBox.Location = new System.Drawing.Point(65, 46);
            this.V2ColourBox.Name = "V2ColourBox";
            this.V2ColourBox.Size = new System.Drawing.Size(25, 18);
            // 
            // V3CheckBox
            // 
            this.V3CheckBox.AutoSize = true;
            this.V3CheckBox.Checked = true;
            this.V3CheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.V3CheckBox.Location = new System.Drawing.Point(10, 74);
            this.V3CheckBox.Name = "V3CheckBox";
            this.V3CheckBox.Size = new System.Drawing.Size(50, 17);
            this.V3CheckBox.TabIndex = 2;
            this.V3CheckBox.Text = "V3";
            // 
            // V3ColourBox
            // 
            this.V3ColourBox.BackColor = System.Drawing.Color.Blue;
            this.V3ColourBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.V3ColourBox.Location = new System.Drawing.Point(65, 73);
            this.V3ColourBox.Name = "V3ColourBox";
            this.V3ColourBox.Size = new System.Drawing.Size(25, 18);
            // 
            // I1CheckBox
            // 
            this.I1CheckBox.AutoSize = true;
            this.I1CheckBox.Checked = true;
            this.I1CheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.I1CheckBox.Location = new System.Drawing.Point(105, 20);
            this.I1CheckBox.Name = "I1CheckBox";
            this.I1CheckBox.Size = new System.Drawing.Size(50, 17);
            this.I1CheckBox.TabIndex = 3;
            this.I1CheckBox.Text = "I1";
            // 
            // I1ColourBox
            // 
            this.I1ColourBox.BackColor = System.Drawing.Color.Red;
            this.I1ColourBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.I1ColourBox.Location = new System.Drawing.Point(160, 19);
            this.I1ColourBox.Name = "I1ColourBox";
            this.I1ColourBox.Size = new System.Drawing.Size(25, 18);
            // 
            // I2CheckBox
            // 
            this.I2CheckBox.AutoSize = true;
            this.I2CheckBox.Checked = true;
            this.I2CheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.I2CheckBox.Location = new System.Drawing.Point(105, 47);
            this.I2CheckBox.Name = "I2CheckBox";
            this.I2CheckBox.Size = new System.Drawing.Size(50, 17);
            this.I2CheckBox.TabIndex = 4;
            this.I2CheckBox.Text = "I2";
            // 
            // I2ColourBox
            // 
            this.I2ColourBox.BackColor = System.Drawing.Color.Yellow;
            this.I2ColourBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.I2ColourBox.Location = new System.Drawing.Point(160, 46);
            this.I2ColourBox.Name = "I2ColourBox";
            this.I2ColourBox.Size = new System.Drawing.Size(25, 18);
            // 
            // I3CheckBox
            // 
            this.I3CheckBox.AutoSize = true;
            this.I3CheckBox.Checked = true;
            this.I3CheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.I3CheckBox.Location = new System.Drawing.Point(105, 74);
            this.I3CheckBox.Name = "I3CheckBox";
            this.I3CheckBox.Size = new System.Drawing.Size(50, 17);
            this.I3CheckBox.TabIndex = 5;
            this.I3CheckBox.Text = "I3";
            // 
            // I3ColourBox
            // 
            this.I3ColourBox.BackColor = System.Drawing.Color.Blue;
            this.I3ColourBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.I3ColourBox.Location = new System.Drawing.Point(160, 73);
            this.I3ColourBox.Name = "I3ColourBox";
            this.I3ColourBox.Size = new System.Drawing.Size(25, 18);
            // 
            // V12CheckBox
            // 
            this.V12CheckBox.AutoSize = true;
            this.V12CheckBox.Location = new System.Drawing.Point(200, 20);
            this.V12CheckBox.Name = "V12CheckBox";
            this.V12CheckBox.Size = new System.Drawing.Size(50, 17);
            this.V12CheckBox.TabIndex = 6;
            this.V12CheckBox.Text = "V12";
            // 
            // V12ColourBox
            // 
            this.V12ColourBox.BackColor = System.Drawing.Color.Magenta;
            this.V12ColourBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.V12ColourBox.Location = new System.Drawing.Point(255, 19);
            this.V12ColourBox.Name = "V12ColourBox";
            this.V12ColourBox.Size = new System.Drawing.Size(25, 18);
            // 
            // V23CheckBox
            // 
            this.V23CheckBox.AutoSize = true;
            this.V23CheckBox.Location = new System.Drawing.Point(200, 47);
            this.V23CheckBox.Name = "V23CheckBox";
            this.V23CheckBox.Size = new System.Drawing.Size(50, 17);
            this.V23CheckBox.TabIndex = 7;
            this.V23CheckBox.Text = "V23";
            // 
            // V23ColourBox
            // 
            this.V23ColourBox.BackColor = System.Drawing.Color.Cyan;
            this.V23ColourBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.V23ColourBox.Location = new System.Drawing.Point(255, 46);
            this.V23ColourBox.Name = "V23ColourBox";
            this.V23ColourBox.Size = new System.Drawing.Size(25, 18);
            // 
            // V31CheckBox
            // 
            this.V31CheckBox.AutoSize = true;
            this.V31CheckBox.Location = new System.Drawing.Point(200, 74);
            this.V31CheckBox.Name = "V31CheckBox";
            this.V31CheckBox.Size = new System.Drawing.Size(50, 17);
            this.V31CheckBox.TabIndex = 8;
            this.V31CheckBox.Text = "V31";
            // 
            // V31ColourBox
            // 
            this.V31ColourBox.BackColor = System.Drawing.Color.Green;
            this.V31ColourBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.V31ColourBox.Location = new System.Drawing.Point(255, 73);
            this.V31ColourBox.Name = "V31ColourBox";
            this.V31ColourBox.Size = new System.Drawing.Size(25, 18);
            // 
            // GridGroupBox
            // 
            this.GridGroupBox.Controls.Add(this.GridStyleLabel);
            this.GridGroupBox.Controls.Add(this.GridStyleComboBox);
            this.GridGroupBox.Controls.Add(this.BackColourLabel);
            this.GridGroupBox.Controls.Add(this.BackColourBox);
            this.GridGroupBox.Controls.Add(this.GridColourLabel);
            this.GridGroupBox.Controls.Add(this.GridColourBox);
            this.GridGroupBox.Location = new System.Drawing.Point(12, 123);
            this.GridGroupBox.Name = "GridGroupBox";
            this.GridGroupBox.Size = new System.Drawing.Size(300, 105);
            this.GridGroupBox.TabIndex = 1;
            this.GridGroupBox.TabStop = false;
            this.GridGroupBox.Text = "Graph";
            // 
            // GridStyleLabel
            // 
            this.GridStyleLabel.AutoSize = true;
            this.GridStyleLabel.Location = new System.Drawing.Point(10, 23);
            this.GridStyleLabel.Name = "GridStyleLabel";
            this.GridStyleLabel.Text = "Grid style:";
            // 
            // GridStyleComboBox
            // 
            this.GridStyleComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.GridStyleComboBox.Location = new System.Drawing.Point(110, 20);
            this.GridStyleComboBox.Name = "GridStyleComboBox";
            this.GridStyleComboBox.Size = new System.Drawing.Size(100, 21);
            this.GridStyleComboBox.TabIndex = 0;
            // 
            // BackColourLabel
            // 
            this.BackColourLabel.AutoSize = true;
            this.BackColourLabel.Location = new System.Drawing.Point(10, 50);
            this.BackColourLabel.Name = "BackColourLabel";
            this.BackColourLabel.Text = "Background colour:";
            // 
            // BackColourBox
            // 
            this.BackColourBox.BackColor = System.Drawing.Color.LightGray;
            this.BackColourBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.BackColourBox.Location = new System.Drawing.Point(110, 48);
            this.BackColourBox.Name = "BackColourBox";
            this.BackColourBox.Size = new System.Drawing.Size(25, 18);
            // 
            // GridColourLabel
            // 
            this.GridColourLabel.AutoSize = true;
            this.GridColourLabel.Location = new System.Drawing.Point(10, 77);
            this.GridColourLabel.Name = "GridColourLabel";
            this.GridColourLabel.Text = "Grid colour:";
            // 
            // GridColourBox
            // 
            this.GridColourBox.BackColor = System.Drawing.Color.Black;
            this.GridColourBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.GridColourBox.Location = new System.Drawing.Point(110, 75);
            this.GridColourBox.Name = "GridColourBox";
            this.GridColourBox.Size = new System.Drawing.Size(25, 18);
            // 
            // OKButton
            // 
            this.OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKButton.Location = new System.Drawing.Point(156, 236);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(75, 23);
            this.OKButton.TabIndex = 2;
            this.OKButton.Text = "OK";
            // 
            // QuitButton
            // 
            this.QuitButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.QuitButton.Location = new System.Drawing.Point(237, 236);
            this.QuitButton.Name = "QuitButton";
            this.QuitButton.Size = new System.Drawing.Size(75, 23);
            this.QuitButton.TabIndex = 3;
            this.QuitButton.Text = "Cancel";
            // 
            // VectorChannelForm
            // 
            this.AcceptButton = this.OKButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.QuitButton;
            this.ClientSize = new System.Drawing.Size(324, 271);
            this.Controls.Add(this.ChannelsGroupBox);
            this.Controls.Add(this.GridGroupBox);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.QuitButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "VectorChannelForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Vector Settings";
            this.ChannelsGroupBox.ResumeLayout(false);
            this.ChannelsGroupBox.PerformLayout();
            this.GridGroupBox.ResumeLayout(false);
            this.GridGroupBox.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox ChannelsGroupBox;
        private System.Windows.Forms.CheckBox V1CheckBox;
        private System.Windows.Forms.PictureBox V1ColourBox;
        private System.Windows.Forms.CheckBox V2CheckBox;
        private System.Windows.Forms.PictureBox V2ColourBox;
        private System.Windows.Forms.CheckBox V3CheckBox;
        private System.Windows.Forms.PictureBox V3ColourBox;
        private System.Windows.Forms.CheckBox I1CheckBox;
        private System.Windows.Forms.PictureBox I1ColourBox;
        private System.Windows.Forms.CheckBox I2CheckBox;
        private System.Windows.Forms.PictureBox I2ColourBox;
        private System.Windows.Forms.CheckBox I3CheckBox;
        private System.Windows.Forms.PictureBox I3ColourBox;
        private System.Windows.Forms.CheckBox V12CheckBox;
        private System.Windows.Forms.PictureBox V12ColourBox;
        private System.Windows.Forms.CheckBox V23CheckBox;
        private System.Windows.Forms.PictureBox V23ColourBox;
        private System.Windows.Forms.CheckBox V31CheckBox;
        private System.Windows.Forms.PictureBox V31ColourBox;
        private System.Windows.Forms.GroupBox GridGroupBox;
        private System.Windows.Forms.Label GridStyleLabel;
        private System.Windows.Forms.ComboBox GridStyleComboBox;
        private System.Windows.Forms.Label BackColourLabel;
        private System.Windows.Forms.PictureBox BackColourBox;
        private System.Windows.Forms.Label GridColourLabel;
        private System.Windows.Forms.PictureBox GridColourBox;
        private System.Windows.Forms.Button OKButton;
        private System.Windows.Forms.Button QuitButton;
    }
}
