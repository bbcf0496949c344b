namespace PowerView2.Controls.Report
{
    partial class IEC61000Group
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
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.InterharmonicButton = new System.Windows.Forms.Button();
            this.HarmonicButton = new System.Windows.Forms.Button();
            this.IEC_THDI = new System.Windows.Forms.CheckBox();
            this.IEC_FLK_PLT = new System.Windows.Forms.CheckBox();
            this.IEC_FLK_PST = new System.Windows.Forms.CheckBox();
            this.IEC_THDV = new System.Windows.Forms.CheckBox();
            this.IEC_IUNBAL = new System.Windows.Forms.CheckBox();
            this.IEC_CURR_IHARM = new System.Windows.Forms.CheckBox();
            this.IEC_CURR_HARM = new System.Windows.Forms.CheckBox();
            this.IEC_CURR_MAG = new System.Windows.Forms.CheckBox();
            this.IEC_RVC = new System.Windows.Forms.CheckBox();
            this.IEC_MSV = new System.Windows.Forms.CheckBox();
            this.IEC_IHARM = new System.Windows.Forms.CheckBox();
            this.IEC_HARM = new System.Windows.Forms.CheckBox();
            this.IEC_VUNBAL = new System.Windows.Forms.CheckBox();
            this.IEC_FLAGS = new System.Windows.Forms.CheckBox();
            this.IEC_allOnButton = new System.Windows.Forms.Button();
            this.IEC_FLK_PINST = new System.Windows.Forms.CheckBox();
            this.IEC_MAG = new System.Windows.Forms.CheckBox();
            this.PFREQ = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.InterharmonicButton);
            this.groupBox1.Controls.Add(this.HarmonicButton);
            this.groupBox1.Controls.Add(this.IEC_THDI);
            this.groupBox1.Controls.Add(this.IEC_FLK_PLT);
            this.groupBox1.Controls.Add(this.IEC_FLK_PST);
            this.groupBox1.Controls.Add(this.IEC_THDV);
            this.groupBox1.Controls.Add(this.IEC_IUNBAL);
            this.groupBox1.Controls.Add(this.IEC_CURR_IHARM);
            this.groupBox1.Controls.Add(this.IEC_CURR_HARM);
            this.groupBox1.Controls.Add(this.IEC_CURR_MAG);
            this.groupBox1.Controls.Add(this.IEC_RVC);
            this.groupBox1.Controls.Add(this.IEC_MSV);
            this.groupBox1.Controls.Add(this.IEC_IHARM);
            this.groupBox1.Controls.Add(this.IEC_HARM);
            this.groupBox1.Controls.Add(this.IEC_VUNBAL);
            this.groupBox1.Controls.Add(this.IEC_FLAGS);
            this.groupBox1.Controls.Add(this.IEC_allOnButton);
            this.groupBox1.Controls.Add(this.IEC_FLK_PINST);
            this.groupBox1.Controls.Add(this.IEC_MAG);
            this.groupBox1.Controls.Add(this.PFREQ);
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(580, 210);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "IEC 61000-4-30";
            // 
            // InterharmonicButton
            // 
            this.InterharmonicButton.Location = new System.Drawing.Point(16, 144);
            this.InterharmonicButton.Name = "InterharmonicButton";
            this.InterharmonicButton.Size = new System.Drawing.Size(175, 23);
            this.InterharmonicButton.TabIndex = 3;
            this.InterharmonicButton.Text = "Select Interharmonics";
            this.InterharmonicButton.UseVisualStyleBackColor = true;
            this.InterharmonicButton.Click += new System.EventHandler(this.InterharmonicButton_Click);
            // 
            // HarmonicButton
            // 
            this.HarmonicButton.Location = new System.Drawing.Point(16, 115);
            this.HarmonicButton.Name = "HarmonicButton";
            this.HarmonicButton.Size = new System.Drawing.Size(175, 23);
            this.HarmonicButton.TabIndex = 2;
            this.HarmonicButton.Text = "Select Harmonics";
            this.HarmonicButton.UseVisualStyleBackColor = true;
            this.HarmonicButton.Click += new System.EventHandler(this.HarmonicButton_Click);
            // 
            // IEC_THDI
            // 
            this.IEC_THDI.AutoSize = true;
            this.IEC_THDI.Checked = true;
            this.IEC_THDI.CheckState = System.Windows.Forms.CheckState.Checked;
            this.IEC_THDI.Location = new System.Drawing.Point(425, 180);
            this.IEC_THDI.Name = "IEC_THDI";
            this.IEC_THDI.Size = new System.Drawing.Size(52, 17);
            this.IEC_THDI.TabIndex = 19;
            this.IEC_THDI.Text = "THDI";
            this.IEC_THDI.UseVisualStyleBackColor = true;
            // 
            // IEC_FLK_PLT
            // 
            this.IEC_FLK_PLT.AutoSize = true;
            this.IEC_FLK_PLT.Checked = true;
            this.IEC_FLK_PLT.CheckState = System.Windows.Forms.CheckState.Checked;
            this.IEC_FLK_PLT.Location = new System.Drawing.Point(425, 65);
            this.IEC_FLK_PLT.Name = "IEC_FLK_PLT";
            this.IEC_FLK_PLT.Size = new System.Drawing.Size(72, 17);
            this.IEC_FLK_PLT.TabIndex = 14;
            this.IEC_FLK_PLT.Text = "Flicker Plt";
            this.IEC_FLK_PLT.UseVisualStyleBackColor = true;
            // 
            // IEC_FLK_PST
            // 
            this.IEC_FLK_PST.AutoSize = true;
            this.IEC_FLK_PST.Checked = true;
            this.IEC_FLK_PST.CheckState = System.Windows.Forms.CheckState.Checked;
            this.IEC_FLK_PST.Location = new System.Drawing.Point(425, 42);
            this.IEC_FLK_PST.Name = "IEC_FLK_PST";
            this.IEC_FLK_PST.Size = new System.Drawing.Size(75, 17);
            this.IEC_FLK_PST.TabIndex = 13;
            this.IEC_FLK_PST.Text = "Flicker Pst";
            this.IEC_FLK_PST.UseVisualStyleBackColor = true;
            // 
            // IEC_THDV
            // 
            this.IEC_THDV.AutoSize = true;
            this.IEC_THDV.Checked = true;
            this.IEC_THDV.CheckState = System.Windows.Forms.CheckState.Checked;
            this.IEC_THDV.Location = new System.Drawing.Point(268, 88);
            this.IEC_THDV.Name = "IEC_THDV";
            this.IEC_THDV.Size = new System.Drawing.Size(56, 17);
            this.IEC_THDV.TabIndex = 7;
            this.IEC_THDV.Text = "THDV";
            this.IEC_THDV.UseVisualStyleBackColor = true;
            // 
            // IEC_IUNBAL
            // 
            this.IEC_IUNBAL.AutoSize = true;
            this.IEC_IUNBAL.Checked = true;
            this.IEC_IUNBAL.CheckState = System.Windows.Forms.CheckState.Checked;
            this.IEC_IUNBAL.Location = new System.Drawing.Point(425, 157);
            this.IEC_IUNBAL.Name = "IEC_IUNBAL";
            this.IEC_IUNBAL.Size = new System.Drawing.Size(115, 17);
            this.IEC_IUNBAL.TabIndex = 18;
            this.IEC_IUNBAL.Text = "Current Unbalance";
            this.IEC_IUNBAL.UseVisualStyleBackColor = true;
            // 
            // IEC_CURR_IHARM
            // 
            this.IEC_CURR_IHARM.AutoSize = true;
            this.IEC_CURR_IHARM.Checked = true;
            this.IEC_CURR_IHARM.CheckState = System.Windows.Forms.CheckState.Checked;
            this.IEC_CURR_IHARM.Location = new System.Drawing.Point(425, 134);
            this.IEC_CURR_IHARM.Name = "IEC_CURR_IHARM";
            this.IEC_CURR_IHARM.Size = new System.Drawing.Size(132, 17);
            this.IEC_CURR_IHARM.TabIndex = 17;
            this.IEC_CURR_IHARM.Text = "Current Interharmonics";
            this.IEC_CURR_IHARM.UseVisualStyleBackColor = true;
            // 
            // IEC_CURR_HARM
            // 
            this.IEC_CURR_HARM.AutoSize = true;
            this.IEC_CURR_HARM.Checked = true;
            this.IEC_CURR_HARM.CheckState = System.Windows.Forms.CheckState.Checked;
            this.IEC_CURR_HARM.Location = new System.Drawing.Point(425, 111);
            this.IEC_CURR_HARM.Name = "IEC_CURR_HARM";
            this.IEC_CURR_HARM.Size = new System.Drawing.Size(113, 17);
            this.IEC_CURR_HARM.TabIndex = 16;
            this.IEC_CURR_HARM.Text = "Current Harmonics";
            this.IEC_CURR_HARM.UseVisualStyleBackColor = true;
            // 
            // IEC_CURR_MAG
            // 
            this.IEC_CURR_MAG.AutoSize = true;
            this.IEC_CURR_MAG.Checked = true;
            this.IEC_CURR_MAG.CheckState = System.Windows.Forms.CheckState.Checked;
            this.IEC_CURR_MAG.Location = new System.Drawing.Point(425, 88);
            this.IEC_CURR_MAG.Name = "IEC_CURR_MAG";
            this.IEC_CURR_MAG.Size = new System.Drawing.Size(113, 17);
            this.IEC_CURR_MAG.TabIndex = 15;
            this.IEC_CURR_MAG.Text = "Current Magnitude";
            this.IEC_CURR_MAG.UseVisualStyleBackColor = true;
            // 
            // IEC_RVC
            // 
            this.IEC_RVC.AutoSize = true;
            this.IEC_RVC.Checked = true;
            this.IEC_RVC.CheckState = System.Windows.Forms.CheckState.Checked;
            this.IEC_RVC.Location = new System.Drawing.Point(269, 180);
            this.IEC_RVC.Name = "IEC_RVC";
            this.IEC_RVC.Size = new System.Drawing.Size(133, 17);
            this.IEC_RVC.TabIndex = 11;
            this.IEC_RVC.Text = "Rapid Voltage Change";
            this.IEC_RVC.UseVisualStyleBackColor = true;
            // 
            // IEC_MSV
            // 
            this.IEC_MSV.AutoSize = true;
            this.IEC_MSV.Checked = true;
            this.IEC_MSV.CheckState = System.Windows.Forms.CheckState.Checked;
            this.IEC_MSV.Location = new System.Drawing.Point(268, 157);
            this.IEC_MSV.Name = "IEC_MSV";
            this.IEC_MSV.Size = new System.Drawing.Size(141, 17);
            this.IEC_MSV.TabIndex = 10;
            this.IEC_MSV.Text = "Mains Signalling Voltage";
            this.IEC_MSV.UseVisualStyleBackColor = true;
            // 
            // IEC_IHARM
            // 
            this.IEC_IHARM.AutoSize = true;
            this.IEC_IHARM.Checked = true;
            this.IEC_IHARM.CheckState = System.Windows.Forms.CheckState.Checked;
            this.IEC_IHARM.Location = new System.Drawing.Point(268, 134);
            this.IEC_IHARM.Name = "IEC_IHARM";
            this.IEC_IHARM.Size = new System.Drawing.Size(134, 17);
            this.IEC_IHARM.TabIndex = 9;
            this.IEC_IHARM.Text = "Voltage Interharmonics";
            this.IEC_IHARM.UseVisualStyleBackColor = true;
            // 
            // IEC_HARM
            // 
            this.IEC_HARM.AutoSize = true;
            this.IEC_HARM.Checked = true;
            this.IEC_HARM.CheckState = System.Windows.Forms.CheckState.Checked;
            this.IEC_HARM.Location = new System.Drawing.Point(268, 111);
            this.IEC_HARM.Name = "IEC_HARM";
            this.IEC_HARM.Size = new System.Drawing.Size(115, 17);
            this.IEC_HARM.TabIndex = 8;
            this.IEC_HARM.Text = "Voltage Harmonics";
            this.IEC_HARM.UseVisualStyleBackColor = true;
            // 
            // IEC_VUNBAL
            // 
            this.IEC_VUNBAL.AutoSize = true;
            this.IEC_VUNBAL.Checked = true;
            this.IEC_VUNBAL.CheckState = System.Windows.Forms.CheckState.Checked;
            this.IEC_VUNBAL.Location = new System.Drawing.Point(268, 65);
            this.IEC_VUNBAL.Name = "IEC_VUNBAL";
            this.IEC_VUNBAL.Size = new System.Drawing.Size(117, 17);
            this.IEC_VUNBAL.TabIndex = 6;
            this.IEC_VUNBAL.Text = "Voltage Unbalance";
            this.IEC_VUNBAL.UseVisualStyleBackColor = true;
            // 
            // IEC_FLAGS
            // 
            this.IEC_FLAGS.AutoSize = true;
            this.IEC_FLAGS.Checked = true;
            this.IEC_FLAGS.CheckState = System.Windows.Forms.CheckState.Checked;
            this.IEC_FLAGS.Location = new System.Drawing.Point(16, 19);
            this.IEC_FLAGS.Name = "IEC_FLAGS";
            this.IEC_FLAGS.Size = new System.Drawing.Size(90, 17);
            this.IEC_FLAGS.TabIndex = 0;
            this.IEC_FLAGS.Text = "Flagged Data";
            this.IEC_FLAGS.UseVisualStyleBackColor = true;
            // 
            // IEC_allOnButton
            // 
            this.IEC_allOnButton.Location = new System.Drawing.Point(16, 60);
            this.IEC_allOnButton.Name = "IEC_allOnButton";
            this.IEC_allOnButton.Size = new System.Drawing.Size(68, 23);
            this.IEC_allOnButton.TabIndex = 1;
            this.IEC_allOnButton.Text = "All On/Off";
            this.IEC_allOnButton.UseVisualStyleBackColor = true;
            this.IEC_allOnButton.Click += new System.EventHandler(this.allOnButton_Click);
            // 
            // IEC_FLK_PINST
            // 
            this.IEC_FLK_PINST.AutoSize = true;
            this.IEC_FLK_PINST.Checked = true;
            this.IEC_FLK_PINST.CheckState = System.Windows.Forms.CheckState.Checked;
            this.IEC_FLK_PINST.Location = new System.Drawing.Point(425, 19);
            this.IEC_FLK_PINST.Name = "IEC_FLK_PINST";
            this.IEC_FLK_PINST.Size = new System.Drawing.Size(83, 17);
            this.IEC_FLK_PINST.TabIndex = 12;
            this.IEC_FLK_PINST.Text = "Flicker Pinst";
            this.IEC_FLK_PINST.UseVisualStyleBackColor = true;
            // 
            // IEC_MAG
            // 
            this.IEC_MAG.AutoSize = true;
            this.IEC_MAG.Checked = true;
            this.IEC_MAG.CheckState = System.Windows.Forms.CheckState.Checked;
            this.IEC_MAG.Location = new System.Drawing.Point(268, 42);
            this.IEC_MAG.Name = "IEC_MAG";
            this.IEC_MAG.Size = new System.Drawing.Size(115, 17);
            this.IEC_MAG.TabIndex = 5;
            this.IEC_MAG.Text = "Voltage Magnitude";
            this.IEC_MAG.UseVisualStyleBackColor = true;
            // 
            // PFREQ
            // 
            this.PFREQ.AutoSize = true;
            this.PFREQ.Checked = true;
            this.PFREQ.CheckState = System.Windows.Forms.CheckState.Checked;
            this.PFREQ.Location = new System.Drawing.Point(268, 19);
            this.PFREQ.Name = "PFREQ";
            this.PFREQ.Size = new System.Drawing.Size(76, 17);
            this.PFREQ.TabIndex = 4;
            this.PFREQ.Text = "Frequency";
            this.PFREQ.UseVisualStyleBackColor = true;
            // 
            // IEC61000Group
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.groupBox1);
            this.Name = "IEC61000Group";
            this.Size = new System.Drawing.Size(580, 210);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button IEC_allOnButton;
        private System.Windows.Forms.CheckBox IEC_FLK_PINST;
        private System.Windows.Forms.CheckBox IEC_MAG;
        private System.Windows.Forms.CheckBox PFREQ;
        private System.Windows.Forms.CheckBox IEC_FLAGS;
        private System.Windows.Forms.CheckBox IEC_IHARM;
        private System.Windows.Forms.CheckBox IEC_HARM;
        private System.Windows.Forms.CheckBox IEC_VUNBAL;
        private System.Windows.Forms.CheckBox IEC_IUNBAL;
        private System.Windows.Forms.CheckBox IEC_CURR_IHARM;
        private System.Windows.Forms.CheckBox IEC_CURR_HARM;
        private System.Windows.Forms.CheckBox IEC_CURR_MAG;
        private System.Windows.Forms.CheckBox IEC_RVC;
        private System.Windows.Forms.CheckBox IEC_MSV;
        private System.Windows.Forms.CheckBox IEC_THDV;
        private System.Windows.Forms.CheckBox IEC_FLK_PLT;
        private System.Windows.Forms.CheckBox IEC_FLK_PST;
        private System.Windows.Forms.CheckBox IEC_THDI;
        private System.Windows.Forms.Button InterharmonicButton;
        private System.Windows.Forms.Button HarmonicButton;
    }
}
