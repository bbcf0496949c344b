namespace PowerView2
{
    partial class GraphSettings
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.label1 = new System.Windows.Forms.Label();
            this.gridCombo = new System.Windows.Forms.ComboBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.dataBoxColourBox = new System.Windows.Forms.PictureBox();
            this.gridColorBox = new System.Windows.Forms.PictureBox();
            this.backColorBox = new System.Windows.Forms.PictureBox();
            this.annotationColorBox = new System.Windows.Forms.PictureBox();
            this.label18 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.graphFontButton = new System.Windows.Forms.Button();
            this.databoxFontButton = new System.Windows.Forms.Button();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.leftLineColor = new System.Windows.Forms.PictureBox();
            this.rightLineColor = new System.Windows.Forms.PictureBox();
            this.leftRegionColor = new System.Windows.Forms.PictureBox();
            this.rightRegionColor = new System.Windows.Forms.PictureBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.leftAnnotation = new System.Windows.Forms.ComboBox();
            this.rightAnnotation = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.leftAnnotMax = new PowerView2.NumberTextBox();
            this.rightAnnotMax = new PowerView2.NumberTextBox();
            this.leftAnnotMin = new PowerView2.NumberTextBox();
            this.rightAnnotMin = new PowerView2.NumberTextBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.leftGroupBox = new System.Windows.Forms.GroupBox();
            this.I4ComboBox = new System.Windows.Forms.ComboBox();
            this.I4Label = new System.Windows.Forms.Label();
            this.harm4L = new System.Windows.Forms.ComboBox();
            this.harm3L = new System.Windows.Forms.ComboBox();
            this.harmLGroup = new System.Windows.Forms.GroupBox();
            this.MinMaxCheckBox = new System.Windows.Forms.CheckBox();
            this.PeriodComboBox = new System.Windows.Forms.ComboBox();
            this.PeriodLabel = new System.Windows.Forms.Label();
            this.InterharmonicsCheckBox = new System.Windows.Forms.CheckBox();
            this.ResolutionComboBox = new System.Windows.Forms.ComboBox();
            this.ResolutionLabel = new System.Windows.Forms.Label();
            this.NumberPanel = new System.Windows.Forms.Panel();
            this.ch3Harm = new System.Windows.Forms.RadioButton();
            this.ch1Harm = new System.Windows.Forms.RadioButton();
            this.ch2Harm = new System.Windows.Forms.RadioButton();
            this.ch4Harm = new System.Windows.Forms.RadioButton();
            this.oneChRadio = new System.Windows.Forms.RadioButton();
            this.allChRadio = new System.Windows.Forms.RadioButton();
            this.harm2L = new System.Windows.Forms.ComboBox();
            this.harm1L = new System.Windows.Forms.ComboBox();
            this.avgComboL = new System.Windows.Forms.ComboBox();
            this.maxComboL = new System.Windows.Forms.ComboBox();
            this.ch4LineL = new System.Windows.Forms.ComboBox();
            this.ch3LineL = new System.Windows.Forms.ComboBox();
            this.ch2LineL = new System.Windows.Forms.ComboBox();
            this.ch1LineL = new System.Windows.Forms.ComboBox();
            this.minComboL = new System.Windows.Forms.ComboBox();
            this.ch4LCol = new System.Windows.Forms.PictureBox();
            this.ch3LCol = new System.Windows.Forms.PictureBox();
            this.ch2LCol = new System.Windows.Forms.PictureBox();
            this.ch1LCol = new System.Windows.Forms.PictureBox();
            this.ch4L = new System.Windows.Forms.CheckBox();
            this.avgL = new System.Windows.Forms.CheckBox();
            this.ch3L = new System.Windows.Forms.CheckBox();
            this.maxL = new System.Windows.Forms.CheckBox();
            this.ch2L = new System.Windows.Forms.CheckBox();
            this.minL = new System.Windows.Forms.CheckBox();
            this.ch1L = new System.Windows.Forms.CheckBox();
            this.rightGroupBox = new System.Windows.Forms.GroupBox();
            this.I4RComboBox = new System.Windows.Forms.ComboBox();
            this.I4RLabel = new System.Windows.Forms.Label();
            this.harmRGroup = new System.Windows.Forms.GroupBox();
            this.MinMaxRCheckBox = new System.Windows.Forms.CheckBox();
            this.PeriodRComboBox = new System.Windows.Forms.ComboBox();
            this.PeriodRLabel = new System.Windows.Forms.Label();
            this.InterharmonicsRCheckBox = new System.Windows.Forms.CheckBox();
            this.ResolutionRComboBox = new System.Windows.Forms.ComboBox();
            this.NumberRPanel = new System.Windows.Forms.Panel();
            this.ch3HarmR = new System.Windows.Forms.RadioButton();
            this.ch1HarmR = new System.Windows.Forms.RadioButton();
            this.ch2HarmR = new System.Windows.Forms.RadioButton();
            this.ch4HarmR = new System.Windows.Forms.RadioButton();
            this.ResolutionRLabel = new System.Windows.Forms.Label();
            this.oneChRadioR = new System.Windows.Forms.RadioButton();
            this.allChRadioR = new System.Windows.Forms.RadioButton();
            this.avgComboR = new System.Windows.Forms.ComboBox();
            this.ch4RCol = new System.Windows.Forms.PictureBox();
            this.harm4R = new System.Windows.Forms.ComboBox();
            this.harm3R = new System.Windows.Forms.ComboBox();
            this.harm2R = new System.Windows.Forms.ComboBox();
            this.harm1R = new System.Windows.Forms.ComboBox();
            this.ch4LineR = new System.Windows.Forms.ComboBox();
            this.maxComboR = new System.Windows.Forms.ComboBox();
            this.ch3LineR = new System.Windows.Forms.ComboBox();
            this.minComboR = new System.Windows.Forms.ComboBox();
            this.ch2LineR = new System.Windows.Forms.ComboBox();
            this.ch1LineR = new System.Windows.Forms.ComboBox();
            this.ch3RCol = new System.Windows.Forms.PictureBox();
            this.ch2RCol = new System.Windows.Forms.PictureBox();
            this.ch1RCol = new System.Windows.Forms.PictureBox();
            this.minR = new System.Windows.Forms.CheckBox();
            this.avgR = new System.Windows.Forms.CheckBox();
            this.ch4R = new System.Windows.Forms.CheckBox();
            this.ch1R = new System.Windows.Forms.CheckBox();
            this.ch3R = new System.Windows.Forms.CheckBox();
            this.ch2R = new System.Windows.Forms.CheckBox();
            this.maxR = new System.Windows.Forms.CheckBox();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataBoxColourBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridColorBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.backColorBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.annotationColorBox)).BeginInit();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.leftLineColor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rightLineColor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.leftRegionColor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rightRegionColor)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.leftGroupBox.SuspendLayout();
            this.harmLGroup.SuspendLayout();
            this.NumberPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ch4LCol)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ch3LCol)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ch2LCol)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ch1LCol)).BeginInit();
            this.rightGroupBox.SuspendLayout();
            this.harmRGroup.SuspendLayout();
            this.NumberRPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ch4RCol)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ch3RCol)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ch2RCol)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ch1RCol)).BeginInit();
            this.tabPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(292, 400);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(71, 23);
            this.okButton.TabIndex = 0;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(369, 400);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(71, 23);
            this.cancelButton.TabIndex = 1;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 35);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(55, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Grid Style:";
            // 
            // gridCombo
            // 
            this.gridCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.gridCombo.FormattingEnabled = true;
            this.gridCombo.Location = new System.Drawing.Point(107, 32);
            this.gridCombo.Name = "gridCombo";
            this.gridCombo.Size = new System.Drawing.Size(82, 21);
            this.gridCombo.TabIndex = 1;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.databoxFontButton);
            this.groupBox3.Controls.Add(this.graphFontButton);
            this.groupBox3.Controls.Add(this.gridCombo);
            this.groupBox3.Controls.Add(this.label21);
            this.groupBox3.Controls.Add(this.label15);
            this.groupBox3.Controls.Add(this.label18);
            this.groupBox3.Controls.Add(this.label12);
            this.groupBox3.Controls.Add(this.label3);
            this.groupBox3.Controls.Add(this.label2);
            this.groupBox3.Controls.Add(this.dataBoxColourBox);
            this.groupBox3.Controls.Add(this.label1);
            this.groupBox3.Controls.Add(this.annotationColorBox);
            this.groupBox3.Controls.Add(this.gridColorBox);
            this.groupBox3.Controls.Add(this.backColorBox);
            this.groupBox3.Location = new System.Drawing.Point(7, 74);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(200, 212);
            this.groupBox3.TabIndex = 0;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Grid";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(15, 59);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(101, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Background Colour:";
            // 
            // dataBoxColourBox
            // 
            this.dataBoxColourBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.dataBoxColourBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dataBoxColourBox.Location = new System.Drawing.Point(139, 105);
            this.dataBoxColourBox.Name = "dataBoxColourBox";
            this.dataBoxColourBox.Size = new System.Drawing.Size(50, 17);
            this.dataBoxColourBox.TabIndex = 2;
            this.dataBoxColourBox.TabStop = false;
            this.dataBoxColourBox.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // gridColorBox
            // 
            this.gridColorBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.gridColorBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.gridColorBox.Location = new System.Drawing.Point(139, 82);
            this.gridColorBox.Name = "gridColorBox";
            this.gridColorBox.Size = new System.Drawing.Size(50, 17);
            this.gridColorBox.TabIndex = 2;
            this.gridColorBox.TabStop = false;
            this.gridColorBox.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // backColorBox
            // 
            this.backColorBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.backColorBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.backColorBox.Location = new System.Drawing.Point(139, 59);
            this.backColorBox.Name = "backColorBox";
            this.backColorBox.Size = new System.Drawing.Size(50, 17);
            this.backColorBox.TabIndex = 2;
            this.backColorBox.TabStop = false;
            this.backColorBox.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // annotationColorBox
            // 
            this.annotationColorBox.BackColor = System.Drawing.Color.Black;
            this.annotationColorBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.annotationColorBox.Location = new System.Drawing.Point(139, 128);
            this.annotationColorBox.Name = "annotationColorBox";
            this.annotationColorBox.Size = new System.Drawing.Size(50, 17);
            this.annotationColorBox.TabIndex = 2;
            this.annotationColorBox.TabStop = false;
            this.annotationColorBox.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(15, 159);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(63, 13);
            this.label18.TabIndex = 6;
            this.label18.Text = "Graph Font:";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(15, 128);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(110, 13);
            this.label12.TabIndex = 5;
            this.label12.Text = "Data Box Line Colour:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(15, 82);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(62, 13);
            this.label3.TabIndex = 3;
            this.label3.Text = "Grid Colour:";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(15, 105);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(87, 13);
            this.label15.TabIndex = 4;
            this.label15.Text = "Data Box Colour:";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(15, 188);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(78, 13);
            this.label21.TabIndex = 8;
            this.label21.Text = "Data Box Font:";
            // 
            // graphFontButton
            // 
            this.graphFontButton.Location = new System.Drawing.Point(114, 154);
            this.graphFontButton.Name = "graphFontButton";
            this.graphFontButton.Size = new System.Drawing.Size(75, 23);
            this.graphFontButton.TabIndex = 7;
            this.graphFontButton.Text = "Arial, 12pt";
            this.graphFontButton.UseVisualStyleBackColor = true;
            this.graphFontButton.Click += new System.EventHandler(this.graphFontButton_Click);
            // 
            // databoxFontButton
            // 
            this.databoxFontButton.Location = new System.Drawing.Point(114, 183);
            this.databoxFontButton.Name = "databoxFontButton";
            this.databoxFontButton.Size = new System.Drawing.Size(75, 23);
            this.databoxFontButton.TabIndex = 9;
            this.databoxFontButton.Text = "Arial, 12pt";
            this.databoxFontButton.UseVisualStyleBackColor = true;
            this.databoxFontButton.Click += new System.EventHandler(this.databoxFontButton_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.label7);
            this.groupBox4.Controls.Add(this.label11);
            this.groupBox4.Controls.Add(this.label9);
            this.groupBox4.Controls.Add(this.label10);
            this.groupBox4.Controls.Add(this.label8);
            this.groupBox4.Controls.Add(this.label5);
            this.groupBox4.Controls.Add(this.label14);
            this.groupBox4.Controls.Add(this.label13);
            this.groupBox4.Controls.Add(this.label6);
            this.groupBox4.Controls.Add(this.label4);
            this.groupBox4.Controls.Add(this.rightRegionColor);
            this.groupBox4.Controls.Add(this.leftRegionColor);
            this.groupBox4.Controls.Add(this.rightLineColor);
            this.groupBox4.Controls.Add(this.leftLineColor);
            this.groupBox4.Controls.Add(this.rightAnnotMin);
            this.groupBox4.Controls.Add(this.rightAnnotMax);
            this.groupBox4.Controls.Add(this.leftAnnotMin);
            this.groupBox4.Controls.Add(this.leftAnnotMax);
            this.groupBox4.Controls.Add(this.rightAnnotation);
            this.groupBox4.Controls.Add(this.leftAnnotation);
            this.groupBox4.Location = new System.Drawing.Point(213, 74);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(200, 183);
            this.groupBox4.TabIndex = 1;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Reference Lines";
            // 
            // leftLineColor
            // 
            this.leftLineColor.BackColor = System.Drawing.Color.Black;
            this.leftLineColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.leftLineColor.Location = new System.Drawing.Point(57, 130);
            this.leftLineColor.Name = "leftLineColor";
            this.leftLineColor.Size = new System.Drawing.Size(34, 17);
            this.leftLineColor.TabIndex = 2;
            this.leftLineColor.TabStop = false;
            this.leftLineColor.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // rightLineColor
            // 
            this.rightLineColor.BackColor = System.Drawing.Color.Black;
            this.rightLineColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.rightLineColor.Location = new System.Drawing.Point(154, 131);
            this.rightLineColor.Name = "rightLineColor";
            this.rightLineColor.Size = new System.Drawing.Size(34, 17);
            this.rightLineColor.TabIndex = 2;
            this.rightLineColor.TabStop = false;
            this.rightLineColor.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // leftRegionColor
            // 
            this.leftRegionColor.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.leftRegionColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.leftRegionColor.Location = new System.Drawing.Point(57, 153);
            this.leftRegionColor.Name = "leftRegionColor";
            this.leftRegionColor.Size = new System.Drawing.Size(34, 17);
            this.leftRegionColor.TabIndex = 2;
            this.leftRegionColor.TabStop = false;
            this.leftRegionColor.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // rightRegionColor
            // 
            this.rightRegionColor.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.rightRegionColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.rightRegionColor.Location = new System.Drawing.Point(154, 154);
            this.rightRegionColor.Name = "rightRegionColor";
            this.rightRegionColor.Size = new System.Drawing.Size(34, 17);
            this.rightRegionColor.TabIndex = 2;
            this.rightRegionColor.TabStop = false;
            this.rightRegionColor.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 82);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(30, 13);
            this.label4.TabIndex = 4;
            this.label4.Text = "Max:";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(109, 83);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(30, 13);
            this.label6.TabIndex = 6;
            this.label6.Text = "Max:";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(27, 25);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(49, 13);
            this.label13.TabIndex = 0;
            this.label13.Text = "Left Side";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(118, 26);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(56, 13);
            this.label14.TabIndex = 1;
            this.label14.Text = "Right Side";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 107);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(27, 13);
            this.label5.TabIndex = 8;
            this.label5.Text = "Min:";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(12, 130);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(30, 13);
            this.label8.TabIndex = 12;
            this.label8.Text = "Line:";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(109, 131);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(30, 13);
            this.label10.TabIndex = 13;
            this.label10.Text = "Line:";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(12, 153);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(44, 13);
            this.label9.TabIndex = 14;
            this.label9.Text = "Region:";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(109, 154);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(44, 13);
            this.label11.TabIndex = 15;
            this.label11.Text = "Region:";
            // 
            // leftAnnotation
            // 
            this.leftAnnotation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.leftAnnotation.FormattingEnabled = true;
            this.leftAnnotation.Items.AddRange(new object[] {
            "None",
            "Lines",
            "Region",
            "Lines + Region"});
            this.leftAnnotation.Location = new System.Drawing.Point(15, 51);
            this.leftAnnotation.Name = "leftAnnotation";
            this.leftAnnotation.Size = new System.Drawing.Size(76, 21);
            this.leftAnnotation.TabIndex = 2;
            // 
            // rightAnnotation
            // 
            this.rightAnnotation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.rightAnnotation.FormattingEnabled = true;
            this.rightAnnotation.Items.AddRange(new object[] {
            "None",
            "Lines",
            "Region",
            "Lines + Region"});
            this.rightAnnotation.Location = new System.Drawing.Point(112, 52);
            this.rightAnnotation.Name = "rightAnnotation";
            this.rightAnnotation.Size = new System.Drawing.Size(76, 21);
            this.rightAnnotation.TabIndex = 3;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(109, 108);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(27, 13);
            this.label7.TabIndex = 10;
            this.label7.Text = "Min:";
            // 
            // leftAnnotMax
            // 
            this.leftAnnotMax.Location = new System.Drawing.Point(45, 78);
            this.leftAnnotMax.Name = "leftAnnotMax";
            this.leftAnnotMax.Size = new System.Drawing.Size(46, 20);
            this.leftAnnotMax.TabIndex = 5;
            // 
            // rightAnnotMax
            // 
            this.rightAnnotMax.Location = new System.Drawing.Point(142, 79);
            this.rightAnnotMax.Name = "rightAnnotMax";
            this.rightAnnotMax.Size = new System.Drawing.Size(46, 20);
            this.rightAnnotMax.TabIndex = 7;
            // 
            // leftAnnotMin
            // 
            this.leftAnnotMin.Location = new System.Drawing.Point(45, 104);
            this.leftAnnotMin.Name = "leftAnnotMin";
            this.leftAnnotMin.Size = new System.Drawing.Size(46, 20);
            this.leftAnnotMin.TabIndex = 9;
            // 
            // rightAnnotMin
            // 
            this.rightAnnotMin.Location = new System.Drawing.Point(142, 105);
            this.rightAnnotMin.Name = "rightAnnotMin";
            this.rightAnnotMin.Size = new System.Drawing.Size(46, 20);
            this.rightAnnotMin.TabIndex = 11;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Location = new System.Drawing.Point(12, 12);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(428, 375);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.rightGroupBox);
            this.tabPage1.Controls.Add(this.leftGroupBox);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(420, 349);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Channels";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // leftGroupBox
            // 
            this.leftGroupBox.Controls.Add(this.I4ComboBox);
            this.leftGroupBox.Controls.Add(this.I4Label);
            this.leftGroupBox.Controls.Add(this.harm4L);
            this.leftGroupBox.Controls.Add(this.harm3L);
            this.leftGroupBox.Controls.Add(this.harmLGroup);
            this.leftGroupBox.Controls.Add(this.harm2L);
            this.leftGroupBox.Controls.Add(this.harm1L);
            this.leftGroupBox.Controls.Add(this.avgComboL);
            this.leftGroupBox.Controls.Add(this.maxComboL);
            this.leftGroupBox.Controls.Add(this.ch4LineL);
            this.leftGroupBox.Controls.Add(this.ch3LineL);
            this.leftGroupBox.Controls.Add(this.ch2LineL);
            this.leftGroupBox.Controls.Add(this.ch1LineL);
            this.leftGroupBox.Controls.Add(this.minComboL);
            this.leftGroupBox.Controls.Add(this.ch4LCol);
            this.leftGroupBox.Controls.Add(this.ch3LCol);
            this.leftGroupBox.Controls.Add(this.ch2LCol);
            this.leftGroupBox.Controls.Add(this.ch1LCol);
            this.leftGroupBox.Controls.Add(this.ch4L);
            this.leftGroupBox.Controls.Add(this.avgL);
            this.leftGroupBox.Controls.Add(this.ch3L);
            this.leftGroupBox.Controls.Add(this.maxL);
            this.leftGroupBox.Controls.Add(this.ch2L);
            this.leftGroupBox.Controls.Add(this.minL);
            this.leftGroupBox.Controls.Add(this.ch1L);
            this.leftGroupBox.Location = new System.Drawing.Point(7, 18);
            this.leftGroupBox.Name = "leftGroupBox";
            this.leftGroupBox.Size = new System.Drawing.Size(200, 325);
            this.leftGroupBox.TabIndex = 0;
            this.leftGroupBox.TabStop = false;
            this.leftGroupBox.Text = "Left Axis";
            // 
            // I4ComboBox
            // 
            this.I4ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.I4ComboBox.FormattingEnabled = true;
            this.I4ComboBox.Location = new System.Drawing.Point(52, 132);
            this.I4ComboBox.Name = "I4ComboBox";
            this.I4ComboBox.Size = new System.Drawing.Size(121, 21);
            this.I4ComboBox.TabIndex = 31;
            // 
            // I4Label
            // 
            this.I4Label.AutoSize = true;
            this.I4Label.Location = new System.Drawing.Point(27, 135);
            this.I4Label.Name = "I4Label";
            this.I4Label.Size = new System.Drawing.Size(19, 13);
            this.I4Label.TabIndex = 30;
            this.I4Label.Text = "I4:";
            // 
            // harm4L
            // 
            this.harm4L.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.harm4L.FormattingEnabled = true;
            this.harm4L.Location = new System.Drawing.Point(23, 102);
            this.harm4L.Name = "harm4L";
            this.harm4L.Size = new System.Drawing.Size(57, 21);
            this.harm4L.TabIndex = 10;
            this.harm4L.Visible = false;
            // 
            // harm3L
            // 
            this.harm3L.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.harm3L.FormattingEnabled = true;
            this.harm3L.Location = new System.Drawing.Point(23, 79);
            this.harm3L.Name = "harm3L";
            this.harm3L.Size = new System.Drawing.Size(57, 21);
            this.harm3L.TabIndex = 7;
            this.harm3L.Visible = false;
            // 
            // harmLGroup
            // 
            this.harmLGroup.Controls.Add(this.MinMaxCheckBox);
            this.harmLGroup.Controls.Add(this.PeriodComboBox);
            this.harmLGroup.Controls.Add(this.PeriodLabel);
            this.harmLGroup.Controls.Add(this.InterharmonicsCheckBox);
            this.harmLGroup.Controls.Add(this.ResolutionComboBox);
            this.harmLGroup.Controls.Add(this.ResolutionLabel);
            this.harmLGroup.Controls.Add(this.NumberPanel);
            this.harmLGroup.Controls.Add(this.oneChRadio);
            this.harmLGroup.Controls.Add(this.allChRadio);
            this.harmLGroup.Location = new System.Drawing.Point(5, 159);
            this.harmLGroup.Name = "harmLGroup";
            this.harmLGroup.Size = new System.Drawing.Size(190, 160);
            this.harmLGroup.TabIndex = 12;
            this.harmLGroup.TabStop = false;
            this.harmLGroup.Text = "Harmonics Selection";
            this.harmLGroup.Visible = false;
            // 
            // MinMaxCheckBox
            // 
            this.MinMaxCheckBox.AutoSize = true;
            this.MinMaxCheckBox.Location = new System.Drawing.Point(107, 80);
            this.MinMaxCheckBox.Name = "MinMaxCheckBox";
            this.MinMaxCheckBox.Size = new System.Drawing.Size(68, 17);
            this.MinMaxCheckBox.TabIndex = 11;
            this.MinMaxCheckBox.Text = "Min/Max";
            this.MinMaxCheckBox.UseVisualStyleBackColor = true;
            // 
            // PeriodComboBox
            // 
            this.PeriodComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.PeriodComboBox.FormattingEnabled = true;
            this.PeriodComboBox.Location = new System.Drawing.Point(35, 126);
            this.PeriodComboBox.Name = "PeriodComboBox";
            this.PeriodComboBox.Size = new System.Drawing.Size(121, 21);
            this.PeriodComboBox.TabIndex = 2;
            // 
            // PeriodLabel
            // 
            this.PeriodLabel.AutoSize = true;
            this.PeriodLabel.Location = new System.Drawing.Point(47, 110);
            this.PeriodLabel.Name = "PeriodLabel";
            this.PeriodLabel.Size = new System.Drawing.Size(97, 13);
            this.PeriodLabel.TabIndex = 2;
            this.PeriodLabel.Text = "Aggregation Period";
            // 
            // InterharmonicsCheckBox
            // 
            this.InterharmonicsCheckBox.AutoSize = true;
            this.InterharmonicsCheckBox.Location = new System.Drawing.Point(6, 80);
            this.InterharmonicsCheckBox.Name = "InterharmonicsCheckBox";
            this.InterharmonicsCheckBox.Size = new System.Drawing.Size(95, 17);
            this.InterharmonicsCheckBox.TabIndex = 2;
            this.InterharmonicsCheckBox.Text = "Interharmonics";
            this.InterharmonicsCheckBox.UseVisualStyleBackColor = true;
            this.InterharmonicsCheckBox.CheckedChanged += new System.EventHandler(this.InterharmonicsCheckBox_CheckedChanged);
            // 
            // ResolutionComboBox
            // 
            this.ResolutionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ResolutionComboBox.FormattingEnabled = true;
            this.ResolutionComboBox.Location = new System.Drawing.Point(35, 126);
            this.ResolutionComboBox.Name = "ResolutionComboBox";
            this.ResolutionComboBox.Size = new System.Drawing.Size(121, 21);
            this.ResolutionComboBox.TabIndex = 10;
            this.ResolutionComboBox.SelectedIndexChanged += new System.EventHandler(this.ResolutionComboBox_SelectedIndexChanged);
            // 
            // ResolutionLabel
            // 
            this.ResolutionLabel.AutoSize = true;
            this.ResolutionLabel.Location = new System.Drawing.Point(43, 110);
            this.ResolutionLabel.Name = "ResolutionLabel";
            this.ResolutionLabel.Size = new System.Drawing.Size(105, 13);
            this.ResolutionLabel.TabIndex = 4;
            this.ResolutionLabel.Text = "Harmonic Resolution";
            // 
            // NumberPanel
            // 
            this.NumberPanel.Controls.Add(this.ch3Harm);
            this.NumberPanel.Controls.Add(this.ch1Harm);
            this.NumberPanel.Controls.Add(this.ch2Harm);
            this.NumberPanel.Controls.Add(this.ch4Harm);
            this.NumberPanel.Location = new System.Drawing.Point(100, 6);
            this.NumberPanel.Name = "NumberPanel";
            this.NumberPanel.Size = new System.Drawing.Size(85, 36);
            this.NumberPanel.TabIndex = 9;
            // 
            // ch3Harm
            // 
            this.ch3Harm.AutoSize = true;
            this.ch3Harm.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ch3Harm.Location = new System.Drawing.Point(44, 3);
            this.ch3Harm.Name = "ch3Harm";
            this.ch3Harm.Size = new System.Drawing.Size(17, 30);
            this.ch3Harm.TabIndex = 2;
            this.ch3Harm.Text = "3";
            this.ch3Harm.UseVisualStyleBackColor = true;
            // 
            // ch1Harm
            // 
            this.ch1Harm.AutoSize = true;
            this.ch1Harm.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ch1Harm.Checked = true;
            this.ch1Harm.Location = new System.Drawing.Point(4, 3);
            this.ch1Harm.Name = "ch1Harm";
            this.ch1Harm.Size = new System.Drawing.Size(17, 30);
            this.ch1Harm.TabIndex = 0;
            this.ch1Harm.TabStop = true;
            this.ch1Harm.Text = "1";
            this.ch1Harm.UseVisualStyleBackColor = true;
            // 
            // ch2Harm
            // 
            this.ch2Harm.AutoSize = true;
            this.ch2Harm.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ch2Harm.Location = new System.Drawing.Point(24, 3);
            this.ch2Harm.Name = "ch2Harm";
            this.ch2Harm.Size = new System.Drawing.Size(17, 30);
            this.ch2Harm.TabIndex = 1;
            this.ch2Harm.Text = "2";
            this.ch2Harm.UseVisualStyleBackColor = true;
            // 
            // ch4Harm
            // 
            this.ch4Harm.AutoSize = true;
            this.ch4Harm.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ch4Harm.Location = new System.Drawing.Point(64, 3);
            this.ch4Harm.Name = "ch4Harm";
            this.ch4Harm.Size = new System.Drawing.Size(17, 30);
            this.ch4Harm.TabIndex = 3;
            this.ch4Harm.Text = "4";
            this.ch4Harm.UseVisualStyleBackColor = true;
            // 
            // oneChRadio
            // 
            this.oneChRadio.AutoSize = true;
            this.oneChRadio.Checked = true;
            this.oneChRadio.Location = new System.Drawing.Point(6, 25);
            this.oneChRadio.Name = "oneChRadio";
            this.oneChRadio.Size = new System.Drawing.Size(87, 17);
            this.oneChRadio.TabIndex = 0;
            this.oneChRadio.TabStop = true;
            this.oneChRadio.Text = "One Channel";
            this.oneChRadio.UseVisualStyleBackColor = true;
            this.oneChRadio.CheckedChanged += new System.EventHandler(this.oneChRadio_CheckedChanged);
            // 
            // allChRadio
            // 
            this.allChRadio.AutoSize = true;
            this.allChRadio.Location = new System.Drawing.Point(6, 48);
            this.allChRadio.Name = "allChRadio";
            this.allChRadio.Size = new System.Drawing.Size(83, 17);
            this.allChRadio.TabIndex = 1;
            this.allChRadio.Text = "All Channels";
            this.allChRadio.UseVisualStyleBackColor = true;
            // 
            // harm2L
            // 
            this.harm2L.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.harm2L.FormattingEnabled = true;
            this.harm2L.Location = new System.Drawing.Point(23, 56);
            this.harm2L.Name = "harm2L";
            this.harm2L.Size = new System.Drawing.Size(57, 21);
            this.harm2L.TabIndex = 4;
            this.harm2L.Visible = false;
            // 
            // harm1L
            // 
            this.harm1L.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.harm1L.FormattingEnabled = true;
            this.harm1L.Location = new System.Drawing.Point(23, 33);
            this.harm1L.Name = "harm1L";
            this.harm1L.Size = new System.Drawing.Size(57, 21);
            this.harm1L.TabIndex = 1;
            this.harm1L.Visible = false;
            // 
            // avgComboL
            // 
            this.avgComboL.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.avgComboL.FormattingEnabled = true;
            this.avgComboL.Location = new System.Drawing.Point(113, 207);
            this.avgComboL.Name = "avgComboL";
            this.avgComboL.Size = new System.Drawing.Size(81, 21);
            this.avgComboL.TabIndex = 3;
            // 
            // maxComboL
            // 
            this.maxComboL.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.maxComboL.FormattingEnabled = true;
            this.maxComboL.Location = new System.Drawing.Point(113, 184);
            this.maxComboL.Name = "maxComboL";
            this.maxComboL.Size = new System.Drawing.Size(81, 21);
            this.maxComboL.TabIndex = 3;
            // 
            // ch4LineL
            // 
            this.ch4LineL.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ch4LineL.FormattingEnabled = true;
            this.ch4LineL.Location = new System.Drawing.Point(117, 102);
            this.ch4LineL.Name = "ch4LineL";
            this.ch4LineL.Size = new System.Drawing.Size(77, 21);
            this.ch4LineL.TabIndex = 11;
            // 
            // ch3LineL
            // 
            this.ch3LineL.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ch3LineL.FormattingEnabled = true;
            this.ch3LineL.Location = new System.Drawing.Point(117, 79);
            this.ch3LineL.Name = "ch3LineL";
            this.ch3LineL.Size = new System.Drawing.Size(77, 21);
            this.ch3LineL.TabIndex = 8;
            // 
            // ch2LineL
            // 
            this.ch2LineL.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ch2LineL.FormattingEnabled = true;
            this.ch2LineL.Location = new System.Drawing.Point(117, 56);
            this.ch2LineL.Name = "ch2LineL";
            this.ch2LineL.Size = new System.Drawing.Size(77, 21);
            this.ch2LineL.TabIndex = 5;
            // 
            // ch1LineL
            // 
            this.ch1LineL.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ch1LineL.FormattingEnabled = true;
            this.ch1LineL.Location = new System.Drawing.Point(117, 33);
            this.ch1LineL.Name = "ch1LineL";
            this.ch1LineL.Size = new System.Drawing.Size(77, 21);
            this.ch1LineL.TabIndex = 2;
            // 
            // minComboL
            // 
            this.minComboL.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.minComboL.FormattingEnabled = true;
            this.minComboL.Location = new System.Drawing.Point(113, 161);
            this.minComboL.Name = "minComboL";
            this.minComboL.Size = new System.Drawing.Size(81, 21);
            this.minComboL.TabIndex = 3;
            // 
            // ch4LCol
            // 
            this.ch4LCol.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.ch4LCol.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ch4LCol.Location = new System.Drawing.Point(92, 104);
            this.ch4LCol.Name = "ch4LCol";
            this.ch4LCol.Size = new System.Drawing.Size(19, 19);
            this.ch4LCol.TabIndex = 2;
            this.ch4LCol.TabStop = false;
            this.ch4LCol.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // ch3LCol
            // 
            this.ch3LCol.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.ch3LCol.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ch3LCol.Location = new System.Drawing.Point(92, 81);
            this.ch3LCol.Name = "ch3LCol";
            this.ch3LCol.Size = new System.Drawing.Size(19, 19);
            this.ch3LCol.TabIndex = 2;
            this.ch3LCol.TabStop = false;
            this.ch3LCol.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // ch2LCol
            // 
            this.ch2LCol.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.ch2LCol.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ch2LCol.Location = new System.Drawing.Point(92, 58);
            this.ch2LCol.Name = "ch2LCol";
            this.ch2LCol.Size = new System.Drawing.Size(19, 19);
            this.ch2LCol.TabIndex = 2;
            this.ch2LCol.TabStop = false;
            this.ch2LCol.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // ch1LCol
            // 
            this.ch1LCol.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.ch1LCol.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ch1LCol.Location = new System.Drawing.Point(92, 33);
            this.ch1LCol.Name = "ch1LCol";
            this.ch1LCol.Size = new System.Drawing.Size(19, 19);
            this.ch1LCol.TabIndex = 2;
            this.ch1LCol.TabStop = false;
            this.ch1LCol.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // ch4L
            // 
            this.ch4L.AutoSize = true;
            this.ch4L.Checked = true;
            this.ch4L.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ch4L.Location = new System.Drawing.Point(6, 104);
            this.ch4L.Name = "ch4L";
            this.ch4L.Size = new System.Drawing.Size(74, 17);
            this.ch4L.TabIndex = 9;
            this.ch4L.Text = "Channel 4";
            this.ch4L.UseVisualStyleBackColor = true;
            // 
            // avgL
            // 
            this.avgL.AutoSize = true;
            this.avgL.Checked = true;
            this.avgL.CheckState = System.Windows.Forms.CheckState.Checked;
            this.avgL.Location = new System.Drawing.Point(6, 211);
            this.avgL.Name = "avgL";
            this.avgL.Size = new System.Drawing.Size(45, 17);
            this.avgL.TabIndex = 1;
            this.avgL.Text = "Avg";
            this.avgL.UseVisualStyleBackColor = true;
            // 
            // ch3L
            // 
            this.ch3L.AutoSize = true;
            this.ch3L.Checked = true;
            this.ch3L.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ch3L.Location = new System.Drawing.Point(6, 81);
            this.ch3L.Name = "ch3L";
            this.ch3L.Size = new System.Drawing.Size(74, 17);
            this.ch3L.TabIndex = 6;
            this.ch3L.Text = "Channel 3";
            this.ch3L.UseVisualStyleBackColor = true;
            // 
            // maxL
            // 
            this.maxL.AutoSize = true;
            this.maxL.Checked = true;
            this.maxL.CheckState = System.Windows.Forms.CheckState.Checked;
            this.maxL.Location = new System.Drawing.Point(6, 188);
            this.maxL.Name = "maxL";
            this.maxL.Size = new System.Drawing.Size(46, 17);
            this.maxL.TabIndex = 1;
            this.maxL.Text = "Max";
            this.maxL.UseVisualStyleBackColor = true;
            // 
            // ch2L
            // 
            this.ch2L.AutoSize = true;
            this.ch2L.Checked = true;
            this.ch2L.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ch2L.Location = new System.Drawing.Point(6, 58);
            this.ch2L.Name = "ch2L";
            this.ch2L.Size = new System.Drawing.Size(74, 17);
            this.ch2L.TabIndex = 3;
            this.ch2L.Text = "Channel 2";
            this.ch2L.UseVisualStyleBackColor = true;
            // 
            // minL
            // 
            this.minL.AutoSize = true;
            this.minL.Checked = true;
            this.minL.CheckState = System.Windows.Forms.CheckState.Checked;
            this.minL.Location = new System.Drawing.Point(6, 165);
            this.minL.Name = "minL";
            this.minL.Size = new System.Drawing.Size(43, 17);
            this.minL.TabIndex = 1;
            this.minL.Text = "Min";
            this.minL.UseVisualStyleBackColor = true;
            // 
            // ch1L
            // 
            this.ch1L.AutoSize = true;
            this.ch1L.Checked = true;
            this.ch1L.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ch1L.Location = new System.Drawing.Point(6, 35);
            this.ch1L.Name = "ch1L";
            this.ch1L.Size = new System.Drawing.Size(74, 17);
            this.ch1L.TabIndex = 0;
            this.ch1L.Text = "Channel 1";
            this.ch1L.UseVisualStyleBackColor = true;
            // 
            // rightGroupBox
            // 
            this.rightGroupBox.Controls.Add(this.I4RComboBox);
            this.rightGroupBox.Controls.Add(this.I4RLabel);
            this.rightGroupBox.Controls.Add(this.harmRGroup);
            this.rightGroupBox.Controls.Add(this.avgComboR);
            this.rightGroupBox.Controls.Add(this.ch4RCol);
            this.rightGroupBox.Controls.Add(this.harm4R);
            this.rightGroupBox.Controls.Add(this.harm3R);
            this.rightGroupBox.Controls.Add(this.harm2R);
            this.rightGroupBox.Controls.Add(this.harm1R);
            this.rightGroupBox.Controls.Add(this.ch4LineR);
            this.rightGroupBox.Controls.Add(this.maxComboR);
            this.rightGroupBox.Controls.Add(this.ch3LineR);
            this.rightGroupBox.Controls.Add(this.minComboR);
            this.rightGroupBox.Controls.Add(this.ch2LineR);
            this.rightGroupBox.Controls.Add(this.ch1LineR);
            this.rightGroupBox.Controls.Add(this.ch3RCol);
            this.rightGroupBox.Controls.Add(this.ch2RCol);
            this.rightGroupBox.Controls.Add(this.ch1RCol);
            this.rightGroupBox.Controls.Add(this.minR);
            this.rightGroupBox.Controls.Add(this.avgR);
            this.rightGroupBox.Controls.Add(this.ch4R);
            this.rightGroupBox.Controls.Add(this.ch1R);
            this.rightGroupBox.Controls.Add(this.ch3R);
            this.rightGroupBox.Controls.Add(this.ch2R);
            this.rightGroupBox.Controls.Add(this.maxR);
            this.rightGroupBox.Location = new System.Drawing.Point(213, 18);
            this.rightGroupBox.Name = "rightGroupBox";
            this.rightGroupBox.Size = new System.Drawing.Size(200, 325);
            this.rightGroupBox.TabIndex = 1;
            this.rightGroupBox.TabStop = false;
            this.rightGroupBox.Text = "Right Axis";
            // 
            // I4RComboBox
            // 
            this.I4RComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.I4RComboBox.FormattingEnabled = true;
            this.I4RComboBox.Location = new System.Drawing.Point(52, 132);
            this.I4RComboBox.Name = "I4RComboBox";
            this.I4RComboBox.Size = new System.Drawing.Size(121, 21);
            this.I4RComboBox.TabIndex = 31;
            // 
            // I4RLabel
            // 
            this.I4RLabel.AutoSize = true;
            this.I4RLabel.Location = new System.Drawing.Point(27, 135);
            this.I4RLabel.Name = "I4RLabel";
            this.I4RLabel.Size = new System.Drawing.Size(19, 13);
            this.I4RLabel.TabIndex = 30;
            this.I4RLabel.Text = "I4:";
            // 
            // harmRGroup
            // 
            this.harmRGroup.Controls.Add(this.MinMaxRCheckBox);
            this.harmRGroup.Controls.Add(this.PeriodRComboBox);
            this.harmRGroup.Controls.Add(this.PeriodRLabel);
            this.harmRGroup.Controls.Add(this.InterharmonicsRCheckBox);
            this.harmRGroup.Controls.Add(this.ResolutionRComboBox);
            this.harmRGroup.Controls.Add(this.NumberRPanel);
            this.harmRGroup.Controls.Add(this.ResolutionRLabel);
            this.harmRGroup.Controls.Add(this.oneChRadioR);
            this.harmRGroup.Controls.Add(this.allChRadioR);
            this.harmRGroup.Location = new System.Drawing.Point(5, 159);
            this.harmRGroup.Name = "harmRGroup";
            this.harmRGroup.Size = new System.Drawing.Size(190, 160);
            this.harmRGroup.TabIndex = 12;
            this.harmRGroup.TabStop = false;
            this.harmRGroup.Text = "Harmonics Selection";
            this.harmRGroup.Visible = false;
            // 
            // MinMaxRCheckBox
            // 
            this.MinMaxRCheckBox.AutoSize = true;
            this.MinMaxRCheckBox.Location = new System.Drawing.Point(107, 80);
            this.MinMaxRCheckBox.Name = "MinMaxRCheckBox";
            this.MinMaxRCheckBox.Size = new System.Drawing.Size(68, 17);
            this.MinMaxRCheckBox.TabIndex = 12;
            this.MinMaxRCheckBox.Text = "Min/Max";
            this.MinMaxRCheckBox.UseVisualStyleBackColor = true;
            // 
            // PeriodRComboBox
            // 
            this.PeriodRComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.PeriodRComboBox.FormattingEnabled = true;
            this.PeriodRComboBox.Location = new System.Drawing.Point(35, 126);
            this.PeriodRComboBox.Name = "PeriodRComboBox";
            this.PeriodRComboBox.Size = new System.Drawing.Size(121, 21);
            this.PeriodRComboBox.TabIndex = 11;
            // 
            // PeriodRLabel
            // 
            this.PeriodRLabel.AutoSize = true;
            this.PeriodRLabel.Location = new System.Drawing.Point(47, 110);
            this.PeriodRLabel.Name = "PeriodRLabel";
            this.PeriodRLabel.Size = new System.Drawing.Size(97, 13);
            this.PeriodRLabel.TabIndex = 13;
            this.PeriodRLabel.Text = "Aggregation Period";
            // 
            // InterharmonicsRCheckBox
            // 
            this.InterharmonicsRCheckBox.AutoSize = true;
            this.InterharmonicsRCheckBox.Location = new System.Drawing.Point(6, 80);
            this.InterharmonicsRCheckBox.Name = "InterharmonicsRCheckBox";
            this.InterharmonicsRCheckBox.Size = new System.Drawing.Size(95, 17);
            this.InterharmonicsRCheckBox.TabIndex = 11;
            this.InterharmonicsRCheckBox.Text = "Interharmonics";
            this.InterharmonicsRCheckBox.UseVisualStyleBackColor = true;
            this.InterharmonicsRCheckBox.CheckedChanged += new System.EventHandler(this.InterharmonicsRCheckBox_CheckedChanged);
            // 
            // ResolutionRComboBox
            // 
            this.ResolutionRComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ResolutionRComboBox.FormattingEnabled = true;
            this.ResolutionRComboBox.Location = new System.Drawing.Point(35, 126);
            this.ResolutionRComboBox.Name = "ResolutionRComboBox";
            this.ResolutionRComboBox.Size = new System.Drawing.Size(121, 21);
            this.ResolutionRComboBox.TabIndex = 12;
            this.ResolutionRComboBox.SelectedIndexChanged += new System.EventHandler(this.ResolutionRComboBox_SelectedIndexChanged);
            // 
            // NumberRPanel
            // 
            this.NumberRPanel.Controls.Add(this.ch3HarmR);
            this.NumberRPanel.Controls.Add(this.ch1HarmR);
            this.NumberRPanel.Controls.Add(this.ch2HarmR);
            this.NumberRPanel.Controls.Add(this.ch4HarmR);
            this.NumberRPanel.Location = new System.Drawing.Point(100, 6);
            this.NumberRPanel.Name = "NumberRPanel";
            this.NumberRPanel.Size = new System.Drawing.Size(85, 36);
            this.NumberRPanel.TabIndex = 9;
            // 
            // ch3HarmR
            // 
            this.ch3HarmR.AutoSize = true;
            this.ch3HarmR.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ch3HarmR.Location = new System.Drawing.Point(44, 3);
            this.ch3HarmR.Name = "ch3HarmR";
            this.ch3HarmR.Size = new System.Drawing.Size(17, 30);
            this.ch3HarmR.TabIndex = 2;
            this.ch3HarmR.Text = "3";
            this.ch3HarmR.UseVisualStyleBackColor = true;
            // 
            // ch1HarmR
            // 
            this.ch1HarmR.AutoSize = true;
            this.ch1HarmR.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ch1HarmR.Checked = true;
            this.ch1HarmR.Location = new System.Drawing.Point(4, 3);
            this.ch1HarmR.Name = "ch1HarmR";
            this.ch1HarmR.Size = new System.Drawing.Size(17, 30);
            this.ch1HarmR.TabIndex = 0;
            this.ch1HarmR.TabStop = true;
            this.ch1HarmR.Text = "1";
            this.ch1HarmR.UseVisualStyleBackColor = true;
            // 
            // ch2HarmR
            // 
            this.ch2HarmR.AutoSize = true;
            this.ch2HarmR.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ch2HarmR.Location = new System.Drawing.Point(24, 3);
            this.ch2HarmR.Name = "ch2HarmR";
            this.ch2HarmR.Size = new System.Drawing.Size(17, 30);
            this.ch2HarmR.TabIndex = 1;
            this.ch2HarmR.Text = "2";
            this.ch2HarmR.UseVisualStyleBackColor = true;
            // 
            // ch4HarmR
            // 
            this.ch4HarmR.AutoSize = true;
            this.ch4HarmR.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ch4HarmR.Location = new System.Drawing.Point(64, 3);
            this.ch4HarmR.Name = "ch4HarmR";
            this.ch4HarmR.Size = new System.Drawing.Size(17, 30);
            this.ch4HarmR.TabIndex = 3;
            this.ch4HarmR.Text = "4";
            this.ch4HarmR.UseVisualStyleBackColor = true;
            // 
            // ResolutionRLabel
            // 
            this.ResolutionRLabel.AutoSize = true;
            this.ResolutionRLabel.Location = new System.Drawing.Point(43, 110);
            this.ResolutionRLabel.Name = "ResolutionRLabel";
            this.ResolutionRLabel.Size = new System.Drawing.Size(105, 13);
            this.ResolutionRLabel.TabIndex = 11;
            this.ResolutionRLabel.Text = "Harmonic Resolution";
            // 
            // oneChRadioR
            // 
            this.oneChRadioR.AutoSize = true;
            this.oneChRadioR.Checked = true;
            this.oneChRadioR.Location = new System.Drawing.Point(6, 25);
            this.oneChRadioR.Name = "oneChRadioR";
            this.oneChRadioR.Size = new System.Drawing.Size(87, 17);
            this.oneChRadioR.TabIndex = 0;
            this.oneChRadioR.TabStop = true;
            this.oneChRadioR.Text = "One Channel";
            this.oneChRadioR.UseVisualStyleBackColor = true;
            this.oneChRadioR.CheckedChanged += new System.EventHandler(this.oneChRadioR_CheckedChanged);
            // 
            // allChRadioR
            // 
            this.allChRadioR.AutoSize = true;
            this.allChRadioR.Location = new System.Drawing.Point(6, 48);
            this.allChRadioR.Name = "allChRadioR";
            this.allChRadioR.Size = new System.Drawing.Size(83, 17);
            this.allChRadioR.TabIndex = 1;
            this.allChRadioR.Text = "All Channels";
            this.allChRadioR.UseVisualStyleBackColor = true;
            // 
            // avgComboR
            // 
            this.avgComboR.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.avgComboR.FormattingEnabled = true;
            this.avgComboR.Location = new System.Drawing.Point(113, 207);
            this.avgComboR.Name = "avgComboR";
            this.avgComboR.Size = new System.Drawing.Size(81, 21);
            this.avgComboR.TabIndex = 3;
            // 
            // ch4RCol
            // 
            this.ch4RCol.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.ch4RCol.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ch4RCol.Location = new System.Drawing.Point(92, 102);
            this.ch4RCol.Name = "ch4RCol";
            this.ch4RCol.Size = new System.Drawing.Size(19, 19);
            this.ch4RCol.TabIndex = 2;
            this.ch4RCol.TabStop = false;
            this.ch4RCol.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // harm4R
            // 
            this.harm4R.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.harm4R.FormattingEnabled = true;
            this.harm4R.Location = new System.Drawing.Point(23, 102);
            this.harm4R.Name = "harm4R";
            this.harm4R.Size = new System.Drawing.Size(57, 21);
            this.harm4R.TabIndex = 10;
            this.harm4R.Visible = false;
            // 
            // harm3R
            // 
            this.harm3R.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.harm3R.FormattingEnabled = true;
            this.harm3R.Location = new System.Drawing.Point(23, 79);
            this.harm3R.Name = "harm3R";
            this.harm3R.Size = new System.Drawing.Size(57, 21);
            this.harm3R.TabIndex = 7;
            this.harm3R.Visible = false;
            // 
            // harm2R
            // 
            this.harm2R.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.harm2R.FormattingEnabled = true;
            this.harm2R.Location = new System.Drawing.Point(23, 56);
            this.harm2R.Name = "harm2R";
            this.harm2R.Size = new System.Drawing.Size(57, 21);
            this.harm2R.TabIndex = 4;
            this.harm2R.Visible = false;
            // 
            // harm1R
            // 
            this.harm1R.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.harm1R.FormattingEnabled = true;
            this.harm1R.Location = new System.Drawing.Point(23, 33);
            this.harm1R.Name = "harm1R";
            this.harm1R.Size = new System.Drawing.Size(57, 21);
            this.harm1R.TabIndex = 1;
            this.harm1R.Visible = false;
            // 
            // ch4LineR
            // 
            this.ch4LineR.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ch4LineR.FormattingEnabled = true;
            this.ch4LineR.Location = new System.Drawing.Point(117, 102);
            this.ch4LineR.Name = "ch4LineR";
            this.ch4LineR.Size = new System.Drawing.Size(77, 21);
            this.ch4LineR.TabIndex = 11;
            // 
            // maxComboR
            // 
            this.maxComboR.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.maxComboR.FormattingEnabled = true;
            this.maxComboR.Location = new System.Drawing.Point(113, 184);
            this.maxComboR.Name = "maxComboR";
            this.maxComboR.Size = new System.Drawing.Size(81, 21);
            this.maxComboR.TabIndex = 3;
            // 
            // ch3LineR
            // 
            this.ch3LineR.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ch3LineR.FormattingEnabled = true;
            this.ch3LineR.Location = new System.Drawing.Point(117, 79);
            this.ch3LineR.Name = "ch3LineR";
            this.ch3LineR.Size = new System.Drawing.Size(77, 21);
            this.ch3LineR.TabIndex = 8;
            // 
            // minComboR
            // 
            this.minComboR.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.minComboR.FormattingEnabled = true;
            this.minComboR.Location = new System.Drawing.Point(113, 161);
            this.minComboR.Name = "minComboR";
            this.minComboR.Size = new System.Drawing.Size(81, 21);
            this.minComboR.TabIndex = 3;
            // 
            // ch2LineR
            // 
            this.ch2LineR.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ch2LineR.FormattingEnabled = true;
            this.ch2LineR.Location = new System.Drawing.Point(117, 56);
            this.ch2LineR.Name = "ch2LineR";
            this.ch2LineR.Size = new System.Drawing.Size(77, 21);
            this.ch2LineR.TabIndex = 5;
            // 
            // ch1LineR
            // 
            this.ch1LineR.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ch1LineR.FormattingEnabled = true;
            this.ch1LineR.Location = new System.Drawing.Point(117, 33);
            this.ch1LineR.Name = "ch1LineR";
            this.ch1LineR.Size = new System.Drawing.Size(77, 21);
            this.ch1LineR.TabIndex = 2;
            // 
            // ch3RCol
            // 
            this.ch3RCol.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.ch3RCol.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ch3RCol.Location = new System.Drawing.Point(92, 79);
            this.ch3RCol.Name = "ch3RCol";
            this.ch3RCol.Size = new System.Drawing.Size(19, 19);
            this.ch3RCol.TabIndex = 2;
            this.ch3RCol.TabStop = false;
            this.ch3RCol.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // ch2RCol
            // 
            this.ch2RCol.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.ch2RCol.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ch2RCol.Location = new System.Drawing.Point(92, 56);
            this.ch2RCol.Name = "ch2RCol";
            this.ch2RCol.Size = new System.Drawing.Size(19, 19);
            this.ch2RCol.TabIndex = 2;
            this.ch2RCol.TabStop = false;
            this.ch2RCol.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // ch1RCol
            // 
            this.ch1RCol.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.ch1RCol.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ch1RCol.Location = new System.Drawing.Point(92, 33);
            this.ch1RCol.Name = "ch1RCol";
            this.ch1RCol.Size = new System.Drawing.Size(19, 19);
            this.ch1RCol.TabIndex = 2;
            this.ch1RCol.TabStop = false;
            this.ch1RCol.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // minR
            // 
            this.minR.AutoSize = true;
            this.minR.Checked = true;
            this.minR.CheckState = System.Windows.Forms.CheckState.Checked;
            this.minR.Location = new System.Drawing.Point(6, 165);
            this.minR.Name = "minR";
            this.minR.Size = new System.Drawing.Size(43, 17);
            this.minR.TabIndex = 1;
            this.minR.Text = "Min";
            this.minR.UseVisualStyleBackColor = true;
            // 
            // avgR
            // 
            this.avgR.AutoSize = true;
            this.avgR.Checked = true;
            this.avgR.CheckState = System.Windows.Forms.CheckState.Checked;
            this.avgR.Location = new System.Drawing.Point(6, 211);
            this.avgR.Name = "avgR";
            this.avgR.Size = new System.Drawing.Size(45, 17);
            this.avgR.TabIndex = 1;
            this.avgR.Text = "Avg";
            this.avgR.UseVisualStyleBackColor = true;
            // 
            // ch4R
            // 
            this.ch4R.AutoSize = true;
            this.ch4R.Checked = true;
            this.ch4R.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ch4R.Location = new System.Drawing.Point(8, 104);
            this.ch4R.Name = "ch4R";
            this.ch4R.Size = new System.Drawing.Size(74, 17);
            this.ch4R.TabIndex = 9;
            this.ch4R.Text = "Channel 4";
            this.ch4R.UseVisualStyleBackColor = true;
            // 
            // ch1R
            // 
            this.ch1R.AutoSize = true;
            this.ch1R.Checked = true;
            this.ch1R.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ch1R.Location = new System.Drawing.Point(8, 35);
            this.ch1R.Name = "ch1R";
            this.ch1R.Size = new System.Drawing.Size(74, 17);
            this.ch1R.TabIndex = 0;
            this.ch1R.Text = "Channel 1";
            this.ch1R.UseVisualStyleBackColor = true;
            // 
            // ch3R
            // 
            this.ch3R.AutoSize = true;
            this.ch3R.Checked = true;
            this.ch3R.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ch3R.Location = new System.Drawing.Point(8, 81);
            this.ch3R.Name = "ch3R";
            this.ch3R.Size = new System.Drawing.Size(74, 17);
            this.ch3R.TabIndex = 6;
            this.ch3R.Text = "Channel 3";
            this.ch3R.UseVisualStyleBackColor = true;
            // 
            // ch2R
            // 
            this.ch2R.AutoSize = true;
            this.ch2R.Checked = true;
            this.ch2R.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ch2R.Location = new System.Drawing.Point(8, 58);
            this.ch2R.Name = "ch2R";
            this.ch2R.Size = new System.Drawing.Size(74, 17);
            this.ch2R.TabIndex = 3;
            this.ch2R.Text = "Channel 2";
            this.ch2R.UseVisualStyleBackColor = true;
            // 
            // maxR
            // 
            this.maxR.AutoSize = true;
            this.maxR.Checked = true;
            this.maxR.CheckState = System.Windows.Forms.CheckState.Checked;
            this.maxR.Location = new System.Drawing.Point(6, 188);
            this.maxR.Name = "maxR";
            this.maxR.Size = new System.Drawing.Size(46, 17);
            this.maxR.TabIndex = 1;
            this.maxR.Text = "Max";
            this.maxR.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.groupBox4);
            this.tabPage2.Controls.Add(this.groupBox3);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(420, 349);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Grid";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // GraphSettings
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(450, 435);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GraphSettings";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Graph Settings";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.GraphSettings_FormClosing);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataBoxColourBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridColorBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.backColorBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.annotationColorBox)).EndInit();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.leftLineColor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rightLineColor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.leftRegionColor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rightRegionColor)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.leftGroupBox.ResumeLayout(false);
            this.leftGroupBox.PerformLayout();
            this.harmLGroup.ResumeLayout(false);
            this.harmLGroup.PerformLayout();
            this.NumberPanel.ResumeLayout(false);
            this.NumberPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ch4LCol)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ch3LCol)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ch2LCol)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ch1LCol)).EndInit();
            this.rightGroupBox.ResumeLayout(false);
            this.rightGroupBox.PerformLayout();
            this.harmRGroup.ResumeLayout(false);
            this.harmRGroup.PerformLayout();
            this.NumberRPanel.ResumeLayout(false);
            this.NumberRPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ch4RCol)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ch3RCol)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ch2RCol)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ch1RCol)).EndInit();
            this.tabPage2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.ColorDialog colorDialog1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox gridCombo;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button databoxFontButton;
        private System.Windows.Forms.Button graphFontButton;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.PictureBox dataBoxColourBox;
        private System.Windows.Forms.PictureBox annotationColorBox;
        private System.Windows.Forms.PictureBox gridColorBox;
        private System.Windows.Forms.PictureBox backColorBox;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.PictureBox rightRegionColor;
        private System.Windows.Forms.PictureBox leftRegionColor;
        private System.Windows.Forms.PictureBox rightLineColor;
        private System.Windows.Forms.PictureBox leftLineColor;
        private NumberTextBox rightAnnotMin;
        private NumberTextBox rightAnnotMax;
        private NumberTextBox leftAnnotMin;
        private NumberTextBox leftAnnotMax;
        private System.Windows.Forms.ComboBox rightAnnotation;
        private System.Windows.Forms.ComboBox leftAnnotation;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.GroupBox rightGroupBox;
        private System.Windows.Forms.ComboBox I4RComboBox;
        private System.Windows.Forms.Label I4RLabel;
        private System.Windows.Forms.GroupBox harmRGroup;
        private System.Windows.Forms.CheckBox MinMaxRCheckBox;
        private System.Windows.Forms.ComboBox PeriodRComboBox;
        private System.Windows.Forms.Label PeriodRLabel;
        private System.Windows.Forms.CheckBox InterharmonicsRCheckBox;
        private System.Windows.Forms.ComboBox ResolutionRComboBox;
        private System.Windows.Forms.Panel NumberRPanel;
        private System.Windows.Forms.RadioButton ch3HarmR;
        private System.Windows.Forms.RadioButton ch1HarmR;
        private System.Windows.Forms.RadioButton ch2HarmR;
        private System.Windows.Forms.RadioButton ch4HarmR;
        private System.Windows.Forms.Label ResolutionRLabel;
        private System.Windows.Forms.RadioButton oneChRadioR;
        private System.Windows.Forms.RadioButton allChRadioR;
        private System.Windows.Forms.ComboBox avgComboR;
        private System.Windows.Forms.PictureBox ch4RCol;
        private System.Windows.Forms.ComboBox harm4R;
        private System.Windows.Forms.ComboBox harm3R;
        private System.Windows.Forms.ComboBox harm2R;
        private System.Windows.Forms.ComboBox harm1R;
        private System.Windows.Forms.ComboBox ch4LineR;
        private System.Windows.Forms.ComboBox maxComboR;
        private System.Windows.Forms.ComboBox ch3LineR;
        private System.Windows.Forms.ComboBox minComboR;
        private System.Windows.Forms.ComboBox ch2LineR;
        private System.Windows.Forms.ComboBox ch1LineR;
        private System.Windows.Forms.PictureBox ch3RCol;
        private System.Windows.Forms.PictureBox ch2RCol;
        private System.Windows.Forms.PictureBox ch1RCol;
        private System.Windows.Forms.CheckBox minR;
        private System.Windows.Forms.CheckBox avgR;
        private System.Windows.Forms.CheckBox ch4R;
        private System.Windows.Forms.CheckBox ch1R;
        private System.Windows.Forms.CheckBox ch3R;
        private System.Windows.Forms.CheckBox ch2R;
        private System.Windows.Forms.CheckBox maxR;
        private System.Windows.Forms.GroupBox leftGroupBox;
        private System.Windows.Forms.ComboBox I4ComboBox;
        private System.Windows.Forms.Label I4Label;
        private System.Windows.Forms.ComboBox harm4L;
        private System.Windows.Forms.ComboBox harm3L;
        private System.Windows.Forms.GroupBox harmLGroup;
        private System.Windows.Forms.CheckBox MinMaxCheckBox;
        private System.Windows.Forms.ComboBox PeriodComboBox;
        private System.Windows.Forms.Label PeriodLabel;
        private System.Windows.Forms.CheckBox InterharmonicsCheckBox;
        private System.Windows.Forms.ComboBox ResolutionComboBox;
        private System.Windows.Forms.Label ResolutionLabel;
        private System.Windows.Forms.Panel NumberPanel;
        private System.Windows.Forms.RadioButton ch3Harm;
        private System.Windows.Forms.RadioButton ch1Harm;
        private System.Windows.Forms.RadioButton ch2Harm;
        private System.Windows.Forms.RadioButton ch4Harm;
        private System.Windows.Forms.RadioButton oneChRadio;
        private System.Windows.Forms.RadioButton allChRadio;
        private System.Windows.Forms.ComboBox harm2L;
        private System.Windows.Forms.ComboBox harm1L;
        private System.Windows.Forms.ComboBox avgComboL;
        private System.Windows.Forms.ComboBox maxComboL;
        private System.Windows.Forms.ComboBox ch4LineL;
        private System.Windows.Forms.ComboBox ch3LineL;
        private System.Windows.Forms.ComboBox ch2LineL;
        private System.Windows.Forms.ComboBox ch1LineL;
        private System.Windows.Forms.ComboBox minComboL;
        private System.Windows.Forms.PictureBox ch4LCol;
        private System.Windows.Forms.PictureBox ch3LCol;
        private System.Windows.Forms.PictureBox ch2LCol;
        private System.Windows.Forms.PictureBox ch1LCol;
        private System.Windows.Forms.CheckBox ch4L;
        private System.Windows.Forms.CheckBox avgL;
        private System.Windows.Forms.CheckBox ch3L;
        private System.Windows.Forms.CheckBox maxL;
        private System.Windows.Forms.CheckBox ch2L;
        private System.Windows.Forms.CheckBox minL;
        private System.Windows.Forms.CheckBox ch1L;
        private System.Windows.Forms.TabPage tabPage2;
    }
}
