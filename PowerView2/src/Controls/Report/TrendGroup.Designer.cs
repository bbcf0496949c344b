namespace PowerView2.Controls.Report
{
    partial class TrendGroup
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
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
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
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.ShowPreciseCheckBox = new System.Windows.Forms.CheckBox();
            this.INEGATIVE = new System.Windows.Forms.CheckBox();
            this.IPOSITIVE = new System.Windows.Forms.CheckBox();
            this.IZERO = new System.Windows.Forms.CheckBox();
            this.VNEGATIVE = new System.Windows.Forms.CheckBox();
            this.VPOSITIVE = new System.Windows.Forms.CheckBox();
            this.VZERO = new System.Windows.Forms.CheckBox();
            this.I4ComboBox = new System.Windows.Forms.ComboBox();
            this.I4Label = new System.Windows.Forms.Label();
            this.ConfigureHarmonicsButton = new System.Windows.Forms.Button();
            this.IHRMS = new System.Windows.Forms.CheckBox();
            this.VHRMS = new System.Windows.Forms.CheckBox();
            this.IANG = new System.Windows.Forms.CheckBox();
            this.VANG = new System.Windows.Forms.CheckBox();
            this.WATTDC = new System.Windows.Forms.CheckBox();
            this.avgCheck = new System.Windows.Forms.CheckBox();
            this.allOnButton = new System.Windows.Forms.Button();
            this.IUB = new System.Windows.Forms.CheckBox();
            this.VLL = new System.Windows.Forms.CheckBox();
            this.PLT = new System.Windows.Forms.CheckBox();
            this.PST = new System.Windows.Forms.CheckBox();
            this.VAR = new System.Windows.Forms.CheckBox();
            this.TIF = new System.Windows.Forms.CheckBox();
            this.IT = new System.Windows.Forms.CheckBox();
            this.TDD = new System.Windows.Forms.CheckBox();
            this.minmaxCheck = new System.Windows.Forms.CheckBox();
            this.WATT = new System.Windows.Forms.CheckBox();
            this.THDI = new System.Windows.Forms.CheckBox();
            this.VUB = new System.Windows.Forms.CheckBox();
            this.THDV = new System.Windows.Forms.CheckBox();
            this.FRQ = new System.Windows.Forms.CheckBox();
            this.VA = new System.Windows.Forms.CheckBox();
            this.PF = new System.Windows.Forms.CheckBox();
            this.IDC = new System.Windows.Forms.CheckBox();
            this.IAC = new System.Windows.Forms.CheckBox();
            this.VDC = new System.Windows.Forms.CheckBox();
            this.VAC = new System.Windows.Forms.CheckBox();
            this.ConfigureSequencesButton = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.ConfigureSequencesButton);
            this.groupBox1.Controls.Add(this.ShowPreciseCheckBox);
            this.groupBox1.Controls.Add(this.INEGATIVE);
            this.groupBox1.Controls.Add(this.IPOSITIVE);
            this.groupBox1.Controls.Add(this.IZERO);
            this.groupBox1.Controls.Add(this.VNEGATIVE);
            this.groupBox1.Controls.Add(this.VPOSITIVE);
            this.groupBox1.Controls.Add(this.VZERO);
            this.groupBox1.Controls.Add(this.I4ComboBox);
            this.groupBox1.Controls.Add(this.I4Label);
            this.groupBox1.Controls.Add(this.ConfigureHarmonicsButton);
            this.groupBox1.Controls.Add(this.IHRMS);
            this.groupBox1.Controls.Add(this.VHRMS);
            this.groupBox1.Controls.Add(this.IANG);
            this.groupBox1.Controls.Add(this.VANG);
            this.groupBox1.Controls.Add(this.WATTDC);
            this.groupBox1.Controls.Add(this.avgCheck);
            this.groupBox1.Controls.Add(this.allOnButton);
            this.groupBox1.Controls.Add(this.IUB);
            this.groupBox1.Controls.Add(this.VLL);
            this.groupBox1.Controls.Add(this.PLT);
            this.groupBox1.Controls.Add(this.PST);
            this.groupBox1.Controls.Add(this.VAR);
            this.groupBox1.Controls.Add(this.TIF);
            this.groupBox1.Controls.Add(this.IT);
            this.groupBox1.Controls.Add(this.TDD);
            this.groupBox1.Controls.Add(this.minmaxCheck);
            this.groupBox1.Controls.Add(this.WATT);
            this.groupBox1.Controls.Add(this.THDI);
            this.groupBox1.Controls.Add(this.VUB);
            this.groupBox1.Controls.Add(this.THDV);
            this.groupBox1.Controls.Add(this.FRQ);
            this.groupBox1.Controls.Add(this.VA);
            this.groupBox1.Controls.Add(this.PF);
            this.groupBox1.Controls.Add(this.IDC);
            this.groupBox1.Controls.Add(this.IAC);
            this.groupBox1.Controls.Add(this.VDC);
            this.groupBox1.Controls.Add(this.VAC);
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(660, 285);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Trend";
            // 
            // ShowPreciseCheckBox
            // 
            this.ShowPreciseCheckBox.AutoSize = true;
            this.ShowPreciseCheckBox.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ShowPreciseCheckBox.Checked = true;
            this.ShowPreciseCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ShowPreciseCheckBox.Location = new System.Drawing.Point(115, 210);
            this.ShowPreciseCheckBox.Name = "ShowPreciseCheckBox";
            this.ShowPreciseCheckBox.Size = new System.Drawing.Size(70, 31);
            this.ShowPreciseCheckBox.TabIndex = 26;
            this.ShowPreciseCheckBox.Text = "Show ms/µs";
            this.ShowPreciseCheckBox.UseVisualStyleBackColor = true;
            // 
            // INEGATIVE
            // 
            this.INEGATIVE.AutoSize = true;
            this.INEGATIVE.Checked = true;
            this.INEGATIVE.CheckState = System.Windows.Forms.CheckState.Checked;
            this.INEGATIVE.Location = new System.Drawing.Point(531, 19);
            this.INEGATIVE.Name = "INEGATIVE";
            this.INEGATIVE.Size = new System.Drawing.Size(83, 17);
            this.INEGATIVE.TabIndex = 35;
            this.INEGATIVE.Text = "INEGATIVE";
            this.INEGATIVE.UseVisualStyleBackColor = true;
            // 
            // IPOSITIVE
            // 
            this.IPOSITIVE.AutoSize = true;
            this.IPOSITIVE.Checked = true;
            this.IPOSITIVE.CheckState = System.Windows.Forms.CheckState.Checked;
            this.IPOSITIVE.Location = new System.Drawing.Point(362, 180);
            this.IPOSITIVE.Name = "IPOSITIVE";
            this.IPOSITIVE.Size = new System.Drawing.Size(78, 17);
            this.IPOSITIVE.TabIndex = 34;
            this.IPOSITIVE.Text = "IPOSITIVE";
            this.IPOSITIVE.UseVisualStyleBackColor = true;
            // 
            // IZERO
            // 
            this.IZERO.AutoSize = true;
            this.IZERO.Checked = true;
            this.IZERO.CheckState = System.Windows.Forms.CheckState.Checked;
            this.IZERO.Location = new System.Drawing.Point(362, 157);
            this.IZERO.Name = "IZERO";
            this.IZERO.Size = new System.Drawing.Size(59, 17);
            this.IZERO.TabIndex = 33;
            this.IZERO.Text = "IZERO";
            this.IZERO.UseVisualStyleBackColor = true;
            // 
            // VNEGATIVE
            // 
            this.VNEGATIVE.AutoSize = true;
            this.VNEGATIVE.Checked = true;
            this.VNEGATIVE.CheckState = System.Windows.Forms.CheckState.Checked;
            this.VNEGATIVE.Location = new System.Drawing.Point(362, 111);
            this.VNEGATIVE.Name = "VNEGATIVE";
            this.VNEGATIVE.Size = new System.Drawing.Size(87, 17);
            this.VNEGATIVE.TabIndex = 32;
            this.VNEGATIVE.Text = "VNEGATIVE";
            this.VNEGATIVE.UseVisualStyleBackColor = true;
            // 
            // VPOSITIVE
            // 
            this.VPOSITIVE.AutoSize = true;
            this.VPOSITIVE.Checked = true;
            this.VPOSITIVE.CheckState = System.Windows.Forms.CheckState.Checked;
            this.VPOSITIVE.Location = new System.Drawing.Point(362, 88);
            this.VPOSITIVE.Name = "VPOSITIVE";
            this.VPOSITIVE.Size = new System.Drawing.Size(82, 17);
            this.VPOSITIVE.TabIndex = 31;
            this.VPOSITIVE.Text = "VPOSITIVE";
            this.VPOSITIVE.UseVisualStyleBackColor = true;
            // 
            // VZERO
            // 
            this.VZERO.AutoSize = true;
            this.VZERO.Checked = true;
            this.VZERO.CheckState = System.Windows.Forms.CheckState.Checked;
            this.VZERO.Location = new System.Drawing.Point(362, 65);
            this.VZERO.Name = "VZERO";
            this.VZERO.Size = new System.Drawing.Size(63, 17);
            this.VZERO.TabIndex = 30;
            this.VZERO.Text = "VZERO";
            this.VZERO.UseVisualStyleBackColor = true;
            // 
            // I4ComboBox
            // 
            this.I4ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.I4ComboBox.FormattingEnabled = true;
            this.I4ComboBox.Location = new System.Drawing.Point(197, 252);
            this.I4ComboBox.Name = "I4ComboBox";
            this.I4ComboBox.Size = new System.Drawing.Size(121, 21);
            this.I4ComboBox.TabIndex = 30;
            // 
            // I4Label
            // 
            this.I4Label.AutoSize = true;
            this.I4Label.Location = new System.Drawing.Point(172, 255);
            this.I4Label.Name = "I4Label";
            this.I4Label.Size = new System.Drawing.Size(19, 13);
            this.I4Label.TabIndex = 29;
            this.I4Label.Text = "I4:";
            // 
            // ConfigureHarmonicsButton
            // 
            this.ConfigureHarmonicsButton.Location = new System.Drawing.Point(490, 242);
            this.ConfigureHarmonicsButton.Name = "ConfigureHarmonicsButton";
            this.ConfigureHarmonicsButton.Size = new System.Drawing.Size(150, 23);
            this.ConfigureHarmonicsButton.TabIndex = 28;
            this.ConfigureHarmonicsButton.Text = "Conf. Harm. Trend";
            this.ConfigureHarmonicsButton.UseVisualStyleBackColor = true;
            this.ConfigureHarmonicsButton.Click += new System.EventHandler(this.ConfigureHarmonicsButton_Click);
            // 
            // IHRMS
            // 
            this.IHRMS.AutoSize = true;
            this.IHRMS.Checked = true;
            this.IHRMS.CheckState = System.Windows.Forms.CheckState.Checked;
            this.IHRMS.Location = new System.Drawing.Point(531, 134);
            this.IHRMS.Name = "IHRMS";
            this.IHRMS.Size = new System.Drawing.Size(88, 17);
            this.IHRMS.TabIndex = 23;
            this.IHRMS.Text = "I Harm Trend";
            this.IHRMS.UseVisualStyleBackColor = true;
            // 
            // VHRMS
            // 
            this.VHRMS.AutoSize = true;
            this.VHRMS.Checked = true;
            this.VHRMS.CheckState = System.Windows.Forms.CheckState.Checked;
            this.VHRMS.Location = new System.Drawing.Point(531, 111);
            this.VHRMS.Name = "VHRMS";
            this.VHRMS.Size = new System.Drawing.Size(92, 17);
            this.VHRMS.TabIndex = 22;
            this.VHRMS.Text = "V Harm Trend";
            this.VHRMS.UseVisualStyleBackColor = true;
            // 
            // IANG
            // 
            this.IANG.AutoSize = true;
            this.IANG.Checked = true;
            this.IANG.CheckState = System.Windows.Forms.CheckState.Checked;
            this.IANG.Location = new System.Drawing.Point(531, 88);
            this.IANG.Name = "IANG";
            this.IANG.Size = new System.Drawing.Size(103, 17);
            this.IANG.TabIndex = 21;
            this.IANG.Text = "I Synchrophasor";
            this.IANG.UseVisualStyleBackColor = true;
            // 
            // VANG
            // 
            this.VANG.AutoSize = true;
            this.VANG.Checked = true;
            this.VANG.CheckState = System.Windows.Forms.CheckState.Checked;
            this.VANG.Location = new System.Drawing.Point(531, 65);
            this.VANG.Name = "VANG";
            this.VANG.Size = new System.Drawing.Size(107, 17);
            this.VANG.TabIndex = 20;
            this.VANG.Text = "V Synchrophasor";
            this.VANG.UseVisualStyleBackColor = true;
            // 
            // WATTDC
            // 
            this.WATTDC.AutoSize = true;
            this.WATTDC.Checked = true;
            this.WATTDC.CheckState = System.Windows.Forms.CheckState.Checked;
            this.WATTDC.Location = new System.Drawing.Point(193, 19);
            this.WATTDC.Name = "WATTDC";
            this.WATTDC.Size = new System.Drawing.Size(72, 17);
            this.WATTDC.TabIndex = 8;
            this.WATTDC.Text = "Watts DC";
            this.WATTDC.UseVisualStyleBackColor = true;
            // 
            // avgCheck
            // 
            this.avgCheck.AutoSize = true;
            this.avgCheck.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.avgCheck.Checked = true;
            this.avgCheck.CheckState = System.Windows.Forms.CheckState.Checked;
            this.avgCheck.Location = new System.Drawing.Point(79, 210);
            this.avgCheck.Name = "avgCheck";
            this.avgCheck.Size = new System.Drawing.Size(30, 31);
            this.avgCheck.TabIndex = 25;
            this.avgCheck.Text = "Avg";
            this.avgCheck.UseVisualStyleBackColor = true;
            // 
            // allOnButton
            // 
            this.allOnButton.Location = new System.Drawing.Point(250, 213);
            this.allOnButton.Name = "allOnButton";
            this.allOnButton.Size = new System.Drawing.Size(68, 23);
            this.allOnButton.TabIndex = 27;
            this.allOnButton.Text = "All On/Off";
            this.allOnButton.UseVisualStyleBackColor = true;
            this.allOnButton.Click += new System.EventHandler(this.allOnButton_Click);
            // 
            // IUB
            // 
            this.IUB.AutoSize = true;
            this.IUB.Checked = true;
            this.IUB.CheckState = System.Windows.Forms.CheckState.Checked;
            this.IUB.Location = new System.Drawing.Point(362, 134);
            this.IUB.Name = "IUB";
            this.IUB.Size = new System.Drawing.Size(91, 17);
            this.IUB.TabIndex = 18;
            this.IUB.Text = "Current Unbal";
            this.IUB.UseVisualStyleBackColor = true;
            // 
            // VLL
            // 
            this.VLL.AutoSize = true;
            this.VLL.Checked = true;
            this.VLL.CheckState = System.Windows.Forms.CheckState.Checked;
            this.VLL.Location = new System.Drawing.Point(531, 42);
            this.VLL.Name = "VLL";
            this.VLL.Size = new System.Drawing.Size(80, 17);
            this.VLL.TabIndex = 19;
            this.VLL.Text = "L-L Voltage";
            this.VLL.UseVisualStyleBackColor = true;
            // 
            // PLT
            // 
            this.PLT.AutoSize = true;
            this.PLT.Checked = true;
            this.PLT.CheckState = System.Windows.Forms.CheckState.Checked;
            this.PLT.Location = new System.Drawing.Point(193, 134);
            this.PLT.Name = "PLT";
            this.PLT.Size = new System.Drawing.Size(46, 17);
            this.PLT.TabIndex = 13;
            this.PLT.Text = "PLT";
            this.PLT.UseVisualStyleBackColor = true;
            // 
            // PST
            // 
            this.PST.AutoSize = true;
            this.PST.Checked = true;
            this.PST.CheckState = System.Windows.Forms.CheckState.Checked;
            this.PST.Location = new System.Drawing.Point(193, 111);
            this.PST.Name = "PST";
            this.PST.Size = new System.Drawing.Size(47, 17);
            this.PST.TabIndex = 12;
            this.PST.Text = "PST";
            this.PST.UseVisualStyleBackColor = true;
            // 
            // VAR
            // 
            this.VAR.AutoSize = true;
            this.VAR.Checked = true;
            this.VAR.CheckState = System.Windows.Forms.CheckState.Checked;
            this.VAR.Location = new System.Drawing.Point(193, 157);
            this.VAR.Name = "VAR";
            this.VAR.Size = new System.Drawing.Size(42, 17);
            this.VAR.TabIndex = 14;
            this.VAR.Text = "Var";
            this.VAR.UseVisualStyleBackColor = true;
            // 
            // TIF
            // 
            this.TIF.AutoSize = true;
            this.TIF.Checked = true;
            this.TIF.CheckState = System.Windows.Forms.CheckState.Checked;
            this.TIF.Location = new System.Drawing.Point(24, 157);
            this.TIF.Name = "TIF";
            this.TIF.Size = new System.Drawing.Size(42, 17);
            this.TIF.TabIndex = 6;
            this.TIF.Text = "TIF";
            this.TIF.UseVisualStyleBackColor = true;
            // 
            // IT
            // 
            this.IT.AutoSize = true;
            this.IT.Checked = true;
            this.IT.CheckState = System.Windows.Forms.CheckState.Checked;
            this.IT.Location = new System.Drawing.Point(24, 134);
            this.IT.Name = "IT";
            this.IT.Size = new System.Drawing.Size(32, 17);
            this.IT.TabIndex = 5;
            this.IT.Text = "It";
            this.IT.UseVisualStyleBackColor = true;
            // 
            // TDD
            // 
            this.TDD.AutoSize = true;
            this.TDD.Checked = true;
            this.TDD.CheckState = System.Windows.Forms.CheckState.Checked;
            this.TDD.Location = new System.Drawing.Point(24, 111);
            this.TDD.Name = "TDD";
            this.TDD.Size = new System.Drawing.Size(49, 17);
            this.TDD.TabIndex = 4;
            this.TDD.Text = "TDD";
            this.TDD.UseVisualStyleBackColor = true;
            // 
            // minmaxCheck
            // 
            this.minmaxCheck.AutoSize = true;
            this.minmaxCheck.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.minmaxCheck.Checked = true;
            this.minmaxCheck.CheckState = System.Windows.Forms.CheckState.Checked;
            this.minmaxCheck.Location = new System.Drawing.Point(20, 210);
            this.minmaxCheck.Name = "minmaxCheck";
            this.minmaxCheck.Size = new System.Drawing.Size(53, 31);
            this.minmaxCheck.TabIndex = 24;
            this.minmaxCheck.Text = "Min/Max";
            this.minmaxCheck.UseVisualStyleBackColor = true;
            // 
            // WATT
            // 
            this.WATT.AutoSize = true;
            this.WATT.Checked = true;
            this.WATT.CheckState = System.Windows.Forms.CheckState.Checked;
            this.WATT.Location = new System.Drawing.Point(24, 180);
            this.WATT.Name = "WATT";
            this.WATT.Size = new System.Drawing.Size(54, 17);
            this.WATT.TabIndex = 7;
            this.WATT.Text = "Watts";
            this.WATT.UseVisualStyleBackColor = true;
            // 
            // THDI
            // 
            this.THDI.AutoSize = true;
            this.THDI.Checked = true;
            this.THDI.CheckState = System.Windows.Forms.CheckState.Checked;
            this.THDI.Location = new System.Drawing.Point(362, 19);
            this.THDI.Name = "THDI";
            this.THDI.Size = new System.Drawing.Size(52, 17);
            this.THDI.TabIndex = 16;
            this.THDI.Text = "THDI";
            this.THDI.UseVisualStyleBackColor = true;
            // 
            // VUB
            // 
            this.VUB.AutoSize = true;
            this.VUB.Checked = true;
            this.VUB.CheckState = System.Windows.Forms.CheckState.Checked;
            this.VUB.Location = new System.Drawing.Point(362, 42);
            this.VUB.Name = "VUB";
            this.VUB.Size = new System.Drawing.Size(93, 17);
            this.VUB.TabIndex = 17;
            this.VUB.Text = "Voltage Unbal";
            this.VUB.UseVisualStyleBackColor = true;
            // 
            // THDV
            // 
            this.THDV.AutoSize = true;
            this.THDV.Checked = true;
            this.THDV.CheckState = System.Windows.Forms.CheckState.Checked;
            this.THDV.Location = new System.Drawing.Point(193, 180);
            this.THDV.Name = "THDV";
            this.THDV.Size = new System.Drawing.Size(56, 17);
            this.THDV.TabIndex = 15;
            this.THDV.Text = "THDV";
            this.THDV.UseVisualStyleBackColor = true;
            // 
            // FRQ
            // 
            this.FRQ.AutoSize = true;
            this.FRQ.Checked = true;
            this.FRQ.CheckState = System.Windows.Forms.CheckState.Checked;
            this.FRQ.Location = new System.Drawing.Point(193, 88);
            this.FRQ.Name = "FRQ";
            this.FRQ.Size = new System.Drawing.Size(76, 17);
            this.FRQ.TabIndex = 11;
            this.FRQ.Text = "Frequency";
            this.FRQ.UseVisualStyleBackColor = true;
            // 
            // VA
            // 
            this.VA.AutoSize = true;
            this.VA.Checked = true;
            this.VA.CheckState = System.Windows.Forms.CheckState.Checked;
            this.VA.Location = new System.Drawing.Point(193, 42);
            this.VA.Name = "VA";
            this.VA.Size = new System.Drawing.Size(40, 17);
            this.VA.TabIndex = 9;
            this.VA.Text = "VA";
            this.VA.UseVisualStyleBackColor = true;
            // 
            // PF
            // 
            this.PF.AutoSize = true;
            this.PF.Checked = true;
            this.PF.CheckState = System.Windows.Forms.CheckState.Checked;
            this.PF.Location = new System.Drawing.Point(193, 65);
            this.PF.Name = "PF";
            this.PF.Size = new System.Drawing.Size(89, 17);
            this.PF.TabIndex = 10;
            this.PF.Text = "Power Factor";
            this.PF.UseVisualStyleBackColor = true;
            // 
            // IDC
            // 
            this.IDC.AutoSize = true;
            this.IDC.Checked = true;
            this.IDC.CheckState = System.Windows.Forms.CheckState.Checked;
            this.IDC.Location = new System.Drawing.Point(24, 88);
            this.IDC.Name = "IDC";
            this.IDC.Size = new System.Drawing.Size(78, 17);
            this.IDC.TabIndex = 3;
            this.IDC.Text = "Current DC";
            this.IDC.UseVisualStyleBackColor = true;
            // 
            // IAC
            // 
            this.IAC.AutoSize = true;
            this.IAC.Checked = true;
            this.IAC.CheckState = System.Windows.Forms.CheckState.Checked;
            this.IAC.Location = new System.Drawing.Point(24, 42);
            this.IAC.Name = "IAC";
            this.IAC.Size = new System.Drawing.Size(77, 17);
            this.IAC.TabIndex = 1;
            this.IAC.Text = "Current AC";
            this.IAC.UseVisualStyleBackColor = true;
            // 
            // VDC
            // 
            this.VDC.AutoSize = true;
            this.VDC.Checked = true;
            this.VDC.CheckState = System.Windows.Forms.CheckState.Checked;
            this.VDC.Location = new System.Drawing.Point(24, 65);
            this.VDC.Name = "VDC";
            this.VDC.Size = new System.Drawing.Size(80, 17);
            this.VDC.TabIndex = 2;
            this.VDC.Text = "Voltage DC";
            this.VDC.UseVisualStyleBackColor = true;
            // 
            // VAC
            // 
            this.VAC.AutoSize = true;
            this.VAC.Checked = true;
            this.VAC.CheckState = System.Windows.Forms.CheckState.Checked;
            this.VAC.Location = new System.Drawing.Point(24, 19);
            this.VAC.Name = "VAC";
            this.VAC.Size = new System.Drawing.Size(79, 17);
            this.VAC.TabIndex = 0;
            this.VAC.Text = "Voltage AC";
            this.VAC.UseVisualStyleBackColor = true;
            // 
            // ConfigureSequencesButton
            // 
            this.ConfigureSequencesButton.Location = new System.Drawing.Point(490, 213);
            this.ConfigureSequencesButton.Name = "ConfigureSequencesButton";
            this.ConfigureSequencesButton.Size = new System.Drawing.Size(150, 23);
            this.ConfigureSequencesButton.TabIndex = 36;
            this.ConfigureSequencesButton.Text = "Conf. Seq. Trend";
            this.ConfigureSequencesButton.UseVisualStyleBackColor = true;
            this.ConfigureSequencesButton.Click += new System.EventHandler(this.ConfigureSequencesButton_Click);
            // 
            // TrendGroup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.groupBox1);
            this.Name = "TrendGroup";
            this.Size = new System.Drawing.Size(660, 285);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox avgCheck;
        private System.Windows.Forms.Button allOnButton;
        private System.Windows.Forms.CheckBox IUB;
        private System.Windows.Forms.CheckBox VLL;
        private System.Windows.Forms.CheckBox PLT;
        private System.Windows.Forms.CheckBox PST;
        private System.Windows.Forms.CheckBox VAR;
        private System.Windows.Forms.CheckBox TIF;
        private System.Windows.Forms.CheckBox IT;
        private System.Windows.Forms.CheckBox TDD;
        private System.Windows.Forms.CheckBox minmaxCheck;
        private System.Windows.Forms.CheckBox WATT;
        private System.Windows.Forms.CheckBox THDI;
        private System.Windows.Forms.CheckBox VUB;
        private System.Windows.Forms.CheckBox THDV;
        private System.Windows.Forms.CheckBox FRQ;
        private System.Windows.Forms.CheckBox VA;
        private System.Windows.Forms.CheckBox PF;
        private System.Windows.Forms.CheckBox IDC;
        private System.Windows.Forms.CheckBox IAC;
        private System.Windows.Forms.CheckBox VDC;
        private System.Windows.Forms.CheckBox VAC;
        private System.Windows.Forms.CheckBox WATTDC;
        private System.Windows.Forms.CheckBox VANG;
        private System.Windows.Forms.CheckBox IANG;
        private System.Windows.Forms.CheckBox IHRMS;
        private System.Windows.Forms.CheckBox VHRMS;
        private System.Windows.Forms.Button ConfigureHarmonicsButton;
        private System.Windows.Forms.ComboBox I4ComboBox;
        private System.Windows.Forms.Label I4Label;
        private System.Windows.Forms.CheckBox VZERO;
        private System.Windows.Forms.CheckBox INEGATIVE;
        private System.Windows.Forms.CheckBox IPOSITIVE;
        private System.Windows.Forms.CheckBox IZERO;
        private System.Windows.Forms.CheckBox VNEGATIVE;
        private System.Windows.Forms.CheckBox VPOSITIVE;
        private System.Windows.Forms.CheckBox ShowPreciseCheckBox;
        private System.Windows.Forms.Button ConfigureSequencesButton;
    }
}
