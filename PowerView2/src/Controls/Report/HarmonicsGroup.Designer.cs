namespace PowerView2.Controls.Report
{
    partial class HarmonicsGroup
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.harmGroup = new System.Windows.Forms.GroupBox();
            this.I4ComboBox = new System.Windows.Forms.ComboBox();
            this.I4Label = new System.Windows.Forms.Label();
            this.hzCheck = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.hz2 = new System.Windows.Forms.Label();
            this.hz = new System.Windows.Forms.Label();
            this.CyclesLabel = new System.Windows.Forms.TextBox();
            this.harmLowLabel = new System.Windows.Forms.TextBox();
            this.harmHighLabel = new System.Windows.Forms.TextBox();
            this.changeHarmButton = new System.Windows.Forms.Button();
            this.label21 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.relAngles = new System.Windows.Forms.RadioButton();
            this.powAngles = new System.Windows.Forms.RadioButton();
            this.iHarm = new System.Windows.Forms.CheckBox();
            this.vHarm = new System.Windows.Forms.CheckBox();
            this.interHarmCheck = new System.Windows.Forms.CheckBox();
            this.evenCheck = new System.Windows.Forms.CheckBox();
            this.angleBox = new System.Windows.Forms.CheckBox();
            this.oddCheck = new System.Windows.Forms.CheckBox();
            this.harmGroup.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // harmGroup
            // 
            this.harmGroup.Controls.Add(this.I4ComboBox);
            this.harmGroup.Controls.Add(this.I4Label);
            this.harmGroup.Controls.Add(this.hzCheck);
            this.harmGroup.Controls.Add(this.groupBox2);
            this.harmGroup.Controls.Add(this.relAngles);
            this.harmGroup.Controls.Add(this.powAngles);
            this.harmGroup.Controls.Add(this.iHarm);
            this.harmGroup.Controls.Add(this.vHarm);
            this.harmGroup.Controls.Add(this.interHarmCheck);
            this.harmGroup.Controls.Add(this.evenCheck);
            this.harmGroup.Controls.Add(this.angleBox);
            this.harmGroup.Controls.Add(this.oddCheck);
            this.harmGroup.Location = new System.Drawing.Point(0, 0);
            this.harmGroup.Margin = new System.Windows.Forms.Padding(0);
            this.harmGroup.Name = "harmGroup";
            this.harmGroup.Size = new System.Drawing.Size(475, 230);
            this.harmGroup.TabIndex = 0;
            this.harmGroup.TabStop = false;
            this.harmGroup.Text = "Harmonics";
            // 
            // I4ComboBox
            // 
            this.I4ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.I4ComboBox.FormattingEnabled = true;
            this.I4ComboBox.Location = new System.Drawing.Point(189, 192);
            this.I4ComboBox.Name = "I4ComboBox";
            this.I4ComboBox.Size = new System.Drawing.Size(121, 21);
            this.I4ComboBox.TabIndex = 12;
            // 
            // I4Label
            // 
            this.I4Label.AutoSize = true;
            this.I4Label.Location = new System.Drawing.Point(164, 195);
            this.I4Label.Name = "I4Label";
            this.I4Label.Size = new System.Drawing.Size(19, 13);
            this.I4Label.TabIndex = 11;
            this.I4Label.Text = "I4:";
            // 
            // hzCheck
            // 
            this.hzCheck.AutoSize = true;
            this.hzCheck.Location = new System.Drawing.Point(145, 62);
            this.hzCheck.Name = "hzCheck";
            this.hzCheck.Size = new System.Drawing.Size(39, 17);
            this.hzCheck.TabIndex = 7;
            this.hzCheck.Text = "Hz";
            this.hzCheck.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.hz2);
            this.groupBox2.Controls.Add(this.hz);
            this.groupBox2.Controls.Add(this.CyclesLabel);
            this.groupBox2.Controls.Add(this.harmLowLabel);
            this.groupBox2.Controls.Add(this.harmHighLabel);
            this.groupBox2.Controls.Add(this.changeHarmButton);
            this.groupBox2.Controls.Add(this.label21);
            this.groupBox2.Controls.Add(this.label17);
            this.groupBox2.Controls.Add(this.label23);
            this.groupBox2.Location = new System.Drawing.Point(41, 85);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(388, 94);
            this.groupBox2.TabIndex = 10;
            this.groupBox2.TabStop = false;
            // 
            // hz2
            // 
            this.hz2.AutoSize = true;
            this.hz2.Location = new System.Drawing.Point(310, 40);
            this.hz2.Name = "hz2";
            this.hz2.Size = new System.Drawing.Size(20, 13);
            this.hz2.TabIndex = 7;
            this.hz2.Text = "Hz";
            this.hz2.Visible = false;
            // 
            // hz
            // 
            this.hz.AutoSize = true;
            this.hz.Location = new System.Drawing.Point(310, 16);
            this.hz.Name = "hz";
            this.hz.Size = new System.Drawing.Size(20, 13);
            this.hz.TabIndex = 4;
            this.hz.Text = "Hz";
            this.hz.Visible = false;
            // 
            // CyclesLabel
            // 
            this.CyclesLabel.BackColor = System.Drawing.SystemColors.Control;
            this.CyclesLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.CyclesLabel.Location = new System.Drawing.Point(98, 40);
            this.CyclesLabel.Name = "CyclesLabel";
            this.CyclesLabel.ReadOnly = true;
            this.CyclesLabel.Size = new System.Drawing.Size(61, 13);
            this.CyclesLabel.TabIndex = 1;
            this.CyclesLabel.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // harmLowLabel
            // 
            this.harmLowLabel.BackColor = System.Drawing.SystemColors.Control;
            this.harmLowLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.harmLowLabel.Location = new System.Drawing.Point(243, 40);
            this.harmLowLabel.Name = "harmLowLabel";
            this.harmLowLabel.ReadOnly = true;
            this.harmLowLabel.Size = new System.Drawing.Size(61, 13);
            this.harmLowLabel.TabIndex = 6;
            this.harmLowLabel.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // harmHighLabel
            // 
            this.harmHighLabel.BackColor = System.Drawing.SystemColors.Control;
            this.harmHighLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.harmHighLabel.Location = new System.Drawing.Point(243, 16);
            this.harmHighLabel.Name = "harmHighLabel";
            this.harmHighLabel.ReadOnly = true;
            this.harmHighLabel.Size = new System.Drawing.Size(61, 13);
            this.harmHighLabel.TabIndex = 3;
            this.harmHighLabel.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // changeHarmButton
            // 
            this.changeHarmButton.Location = new System.Drawing.Point(320, 60);
            this.changeHarmButton.Name = "changeHarmButton";
            this.changeHarmButton.Size = new System.Drawing.Size(62, 23);
            this.changeHarmButton.TabIndex = 8;
            this.changeHarmButton.Text = "Change";
            this.changeHarmButton.UseVisualStyleBackColor = true;
            this.changeHarmButton.Click += new System.EventHandler(this.changeHarmButton_Click);
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(182, 40);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(55, 13);
            this.label21.TabIndex = 5;
            this.label21.Text = "Min Harm:";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(51, 40);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(41, 13);
            this.label17.TabIndex = 0;
            this.label17.Text = "Cycles:";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(179, 16);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(58, 13);
            this.label23.TabIndex = 2;
            this.label23.Text = "Max Harm:";
            // 
            // relAngles
            // 
            this.relAngles.AutoSize = true;
            this.relAngles.Checked = true;
            this.relAngles.Location = new System.Drawing.Point(289, 62);
            this.relAngles.Name = "relAngles";
            this.relAngles.Size = new System.Drawing.Size(79, 17);
            this.relAngles.TabIndex = 8;
            this.relAngles.TabStop = true;
            this.relAngles.Text = "Rel. Angles";
            this.relAngles.UseVisualStyleBackColor = true;
            // 
            // powAngles
            // 
            this.powAngles.AutoSize = true;
            this.powAngles.Location = new System.Drawing.Point(373, 62);
            this.powAngles.Name = "powAngles";
            this.powAngles.Size = new System.Drawing.Size(90, 17);
            this.powAngles.TabIndex = 9;
            this.powAngles.Text = "Power Angles";
            this.powAngles.UseVisualStyleBackColor = true;
            // 
            // iHarm
            // 
            this.iHarm.AutoSize = true;
            this.iHarm.Checked = true;
            this.iHarm.CheckState = System.Windows.Forms.CheckState.Checked;
            this.iHarm.Location = new System.Drawing.Point(145, 39);
            this.iHarm.Name = "iHarm";
            this.iHarm.Size = new System.Drawing.Size(113, 17);
            this.iHarm.TabIndex = 2;
            this.iHarm.Text = "Current Harmonics";
            this.iHarm.UseVisualStyleBackColor = true;
            // 
            // vHarm
            // 
            this.vHarm.AutoSize = true;
            this.vHarm.Checked = true;
            this.vHarm.CheckState = System.Windows.Forms.CheckState.Checked;
            this.vHarm.Location = new System.Drawing.Point(145, 16);
            this.vHarm.Name = "vHarm";
            this.vHarm.Size = new System.Drawing.Size(115, 17);
            this.vHarm.TabIndex = 1;
            this.vHarm.Text = "Voltage Harmonics";
            this.vHarm.UseVisualStyleBackColor = true;
            // 
            // interHarmCheck
            // 
            this.interHarmCheck.AutoSize = true;
            this.interHarmCheck.Location = new System.Drawing.Point(373, 39);
            this.interHarmCheck.Name = "interHarmCheck";
            this.interHarmCheck.Size = new System.Drawing.Size(95, 17);
            this.interHarmCheck.TabIndex = 6;
            this.interHarmCheck.Text = "Interharmonics";
            this.interHarmCheck.UseVisualStyleBackColor = true;
            // 
            // evenCheck
            // 
            this.evenCheck.AutoSize = true;
            this.evenCheck.Location = new System.Drawing.Point(373, 16);
            this.evenCheck.Name = "evenCheck";
            this.evenCheck.Size = new System.Drawing.Size(51, 17);
            this.evenCheck.TabIndex = 4;
            this.evenCheck.Text = "Even";
            this.evenCheck.UseVisualStyleBackColor = true;
            this.evenCheck.CheckedChanged += new System.EventHandler(this.OddEven_CheckedChanged);
            // 
            // angleBox
            // 
            this.angleBox.AutoSize = true;
            this.angleBox.Checked = true;
            this.angleBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.angleBox.Location = new System.Drawing.Point(289, 39);
            this.angleBox.Name = "angleBox";
            this.angleBox.Size = new System.Drawing.Size(58, 17);
            this.angleBox.TabIndex = 5;
            this.angleBox.Text = "Angles";
            this.angleBox.UseVisualStyleBackColor = true;
            // 
            // oddCheck
            // 
            this.oddCheck.AutoSize = true;
            this.oddCheck.Checked = true;
            this.oddCheck.CheckState = System.Windows.Forms.CheckState.Checked;
            this.oddCheck.Location = new System.Drawing.Point(289, 16);
            this.oddCheck.Name = "oddCheck";
            this.oddCheck.Size = new System.Drawing.Size(46, 17);
            this.oddCheck.TabIndex = 3;
            this.oddCheck.Text = "Odd";
            this.oddCheck.UseVisualStyleBackColor = true;
            this.oddCheck.CheckedChanged += new System.EventHandler(this.OddEven_CheckedChanged);
            // 
            // HarmonicsGroup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.harmGroup);
            this.Name = "HarmonicsGroup";
            this.Size = new System.Drawing.Size(475, 230);
            this.harmGroup.ResumeLayout(false);
            this.harmGroup.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox harmGroup;
        private System.Windows.Forms.CheckBox hzCheck;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label hz2;
        private System.Windows.Forms.Label hz;
        private System.Windows.Forms.TextBox CyclesLabel;
        private System.Windows.Forms.TextBox harmLowLabel;
        private System.Windows.Forms.TextBox harmHighLabel;
        private System.Windows.Forms.Button changeHarmButton;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.RadioButton relAngles;
        private System.Windows.Forms.RadioButton powAngles;
        private System.Windows.Forms.CheckBox iHarm;
        private System.Windows.Forms.CheckBox vHarm;
        private System.Windows.Forms.CheckBox interHarmCheck;
        private System.Windows.Forms.CheckBox evenCheck;
        private System.Windows.Forms.CheckBox angleBox;
        private System.Windows.Forms.CheckBox oddCheck;
        private System.Windows.Forms.Label I4Label;
        private System.Windows.Forms.ComboBox I4ComboBox;

    }
}
