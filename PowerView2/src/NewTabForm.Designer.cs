namespace PowerView2
{
    partial class NewTabForm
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
            this.TrendRadioButton = new System.Windows.Forms.RadioButton();
            this.WaveformRadioButton = new System.Windows.Forms.RadioButton();
            this.TabTypeGroupBox = new System.Windows.Forms.GroupBox();
            this.TabTypeFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.VoltageSpikeRadioButton = new System.Windows.Forms.RadioButton();
            this.CurrentInrushRadioButton = new System.Windows.Forms.RadioButton();
            this.VoltageUnderOverRadioButton = new System.Windows.Forms.RadioButton();
            this.CWVoltageSpikeRadioButton = new System.Windows.Forms.RadioButton();
            this.CWCurrentInrushRadioButton = new System.Windows.Forms.RadioButton();
            this.CWVoltageUnderOverRadioButton = new System.Windows.Forms.RadioButton();
            this.VectorRadioButton = new System.Windows.Forms.RadioButton();
            this.IECRadioButton = new System.Windows.Forms.RadioButton();
            this.BluetoothLocalConnectionRadioButton = new System.Windows.Forms.RadioButton();
            this.WiFiLocalConnectionRadioButton = new System.Windows.Forms.RadioButton();
            this.WiFiRouterConnectionRadioButton = new System.Windows.Forms.RadioButton();
            this.WiFiHotspotConnectionRadioButton = new System.Windows.Forms.RadioButton();
            this.EPSDBluetoothLocalConnectionRadioButton = new System.Windows.Forms.RadioButton();
            this.OKButton = new System.Windows.Forms.Button();
            this.QuitButton = new System.Windows.Forms.Button();
            this.CalculatedEventsRadioButton = new System.Windows.Forms.RadioButton();
            this.TabTypeGroupBox.SuspendLayout();
            this.TabTypeFlowLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // TrendRadioButton
            // 
            this.TrendRadioButton.AutoSize = true;
            this.TrendRadioButton.Location = new System.Drawing.Point(3, 3);
            this.TrendRadioButton.Name = "TrendRadioButton";
            this.TrendRadioButton.Size = new System.Drawing.Size(53, 17);
            this.TrendRadioButton.TabIndex = 0;
            this.TrendRadioButton.Text = "Trend";
            this.TrendRadioButton.UseVisualStyleBackColor = true;
            this.TrendRadioButton.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // WaveformRadioButton
            // 
            this.WaveformRadioButton.AutoSize = true;
            this.WaveformRadioButton.Location = new System.Drawing.Point(3, 26);
            this.WaveformRadioButton.Name = "WaveformRadioButton";
            this.WaveformRadioButton.Size = new System.Drawing.Size(74, 17);
            this.WaveformRadioButton.TabIndex = 1;
            this.WaveformRadioButton.Text = "Waveform";
            this.WaveformRadioButton.UseVisualStyleBackColor = true;
            this.WaveformRadioButton.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // TabTypeGroupBox
            // 
            this.TabTypeGroupBox.Controls.Add(this.TabTypeFlowLayoutPanel);
            this.TabTypeGroupBox.Location = new System.Drawing.Point(12, 12);
            this.TabTypeGroupBox.Name = "TabTypeGroupBox";
            this.TabTypeGroupBox.Size = new System.Drawing.Size(240, 390);
            this.TabTypeGroupBox.TabIndex = 0;
            this.TabTypeGroupBox.TabStop = false;
            this.TabTypeGroupBox.Text = "Page Type";
            // 
            // TabTypeFlowLayoutPanel
            // 
            this.TabTypeFlowLayoutPanel.Controls.Add(this.TrendRadioButton);
            this.TabTypeFlowLayoutPanel.Controls.Add(this.WaveformRadioButton);
            this.TabTypeFlowLayoutPanel.Controls.Add(this.VoltageSpikeRadioButton);
            this.TabTypeFlowLayoutPanel.Controls.Add(this.CurrentInrushRadioButton);
            this.TabTypeFlowLayoutPanel.Controls.Add(this.VoltageUnderOverRadioButton);
            this.TabTypeFlowLayoutPanel.Controls.Add(this.CWVoltageSpikeRadioButton);
            this.TabTypeFlowLayoutPanel.Controls.Add(this.CWCurrentInrushRadioButton);
            this.TabTypeFlowLayoutPanel.Controls.Add(this.CWVoltageUnderOverRadioButton);
            this.TabTypeFlowLayoutPanel.Controls.Add(this.CalculatedEventsRadioButton);
            this.TabTypeFlowLayoutPanel.Controls.Add(this.VectorRadioButton);
            this.TabTypeFlowLayoutPanel.Controls.Add(this.IECRadioButton);
            this.TabTypeFlowLayoutPanel.Controls.Add(this.BluetoothLocalConnectionRadioButton);
            this.TabTypeFlowLayoutPanel.Controls.Add(this.WiFiLocalConnectionRadioButton);
            this.TabTypeFlowLayoutPanel.Controls.Add(this.WiFiRouterConnectionRadioButton);
            this.TabTypeFlowLayoutPanel.Controls.Add(this.WiFiHotspotConnectionRadioButton);
            this.TabTypeFlowLayoutPanel.Controls.Add(this.EPSDBluetoothLocalConnectionRadioButton);
            this.TabTypeFlowLayoutPanel.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.TabTypeFlowLayoutPanel.Location = new System.Drawing.Point(17, 27);
            this.TabTypeFlowLayoutPanel.Name = "TabTypeFlowLayoutPanel";
            this.TabTypeFlowLayoutPanel.Size = new System.Drawing.Size(215, 345);
            this.TabTypeFlowLayoutPanel.TabIndex = 0;
            this.TabTypeFlowLayoutPanel.WrapContents = false;
            // 
            // VoltageSpikeRadioButton
            // 
            this.VoltageSpikeRadioButton.AutoSize = true;
            this.VoltageSpikeRadioButton.Location = new System.Drawing.Point(3, 49);
            this.VoltageSpikeRadioButton.Name = "VoltageSpikeRadioButton";
            this.VoltageSpikeRadioButton.Size = new System.Drawing.Size(91, 17);
            this.VoltageSpikeRadioButton.TabIndex = 2;
            this.VoltageSpikeRadioButton.Text = "Voltage Spike";
            this.VoltageSpikeRadioButton.UseVisualStyleBackColor = true;
            this.VoltageSpikeRadioButton.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // CurrentInrushRadioButton
            // 
            this.CurrentInrushRadioButton.AutoSize = true;
            this.CurrentInrushRadioButton.Location = new System.Drawing.Point(3, 72);
            this.CurrentInrushRadioButton.Name = "CurrentInrushRadioButton";
            this.CurrentInrushRadioButton.Size = new System.Drawing.Size(91, 17);
            this.CurrentInrushRadioButton.TabIndex = 3;
            this.CurrentInrushRadioButton.Text = "Current Inrush";
            this.CurrentInrushRadioButton.UseVisualStyleBackColor = true;
            this.CurrentInrushRadioButton.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // VoltageUnderOverRadioButton
            // 
            this.VoltageUnderOverRadioButton.AutoSize = true;
            this.VoltageUnderOverRadioButton.Location = new System.Drawing.Point(3, 95);
            this.VoltageUnderOverRadioButton.Name = "VoltageUnderOverRadioButton";
            this.VoltageUnderOverRadioButton.Size = new System.Drawing.Size(121, 17);
            this.VoltageUnderOverRadioButton.TabIndex = 4;
            this.VoltageUnderOverRadioButton.Text = "Voltage Under/Over";
            this.VoltageUnderOverRadioButton.UseVisualStyleBackColor = true;
            this.VoltageUnderOverRadioButton.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // CWVoltageSpikeRadioButton
            // 
            this.CWVoltageSpikeRadioButton.AutoSize = true;
            this.CWVoltageSpikeRadioButton.Location = new System.Drawing.Point(3, 118);
            this.CWVoltageSpikeRadioButton.Name = "CWVoltageSpikeRadioButton";
            this.CWVoltageSpikeRadioButton.Size = new System.Drawing.Size(112, 17);
            this.CWVoltageSpikeRadioButton.TabIndex = 5;
            this.CWVoltageSpikeRadioButton.Text = "CW Voltage Spike";
            this.CWVoltageSpikeRadioButton.UseVisualStyleBackColor = true;
            this.CWVoltageSpikeRadioButton.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // CWCurrentInrushRadioButton
            // 
            this.CWCurrentInrushRadioButton.AutoSize = true;
            this.CWCurrentInrushRadioButton.Location = new System.Drawing.Point(3, 141);
            this.CWCurrentInrushRadioButton.Name = "CWCurrentInrushRadioButton";
            this.CWCurrentInrushRadioButton.Size = new System.Drawing.Size(112, 17);
            this.CWCurrentInrushRadioButton.TabIndex = 6;
            this.CWCurrentInrushRadioButton.Text = "CW Current Inrush";
            this.CWCurrentInrushRadioButton.UseVisualStyleBackColor = true;
            this.CWCurrentInrushRadioButton.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // CWVoltageUnderOverRadioButton
            // 
            this.CWVoltageUnderOverRadioButton.AutoSize = true;
            this.CWVoltageUnderOverRadioButton.Location = new System.Drawing.Point(3, 164);
            this.CWVoltageUnderOverRadioButton.Name = "CWVoltageUnderOverRadioButton";
            this.CWVoltageUnderOverRadioButton.Size = new System.Drawing.Size(142, 17);
            this.CWVoltageUnderOverRadioButton.TabIndex = 7;
            this.CWVoltageUnderOverRadioButton.Text = "CW Voltage Under/Over";
            this.CWVoltageUnderOverRadioButton.UseVisualStyleBackColor = true;
            this.CWVoltageUnderOverRadioButton.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // VectorRadioButton
            // 
            this.VectorRadioButton.AutoSize = true;
            this.VectorRadioButton.Location = new System.Drawing.Point(3, 210);
            this.VectorRadioButton.Name = "VectorRadioButton";
            this.VectorRadioButton.Size = new System.Drawing.Size(56, 17);
            this.VectorRadioButton.TabIndex = 8;
            this.VectorRadioButton.Text = "Vector";
            this.VectorRadioButton.UseVisualStyleBackColor = true;
            this.VectorRadioButton.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // IECRadioButton
            // 
            this.IECRadioButton.AutoSize = true;
            this.IECRadioButton.Location = new System.Drawing.Point(3, 233);
            this.IECRadioButton.Name = "IECRadioButton";
            this.IECRadioButton.Size = new System.Drawing.Size(99, 17);
            this.IECRadioButton.TabIndex = 10;
            this.IECRadioButton.Text = "IEC 61000-4-30";
            this.IECRadioButton.UseVisualStyleBackColor = true;
            this.IECRadioButton.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // BluetoothLocalConnectionRadioButton
            // 
            this.BluetoothLocalConnectionRadioButton.AutoSize = true;
            this.BluetoothLocalConnectionRadioButton.Location = new System.Drawing.Point(3, 256);
            this.BluetoothLocalConnectionRadioButton.Name = "BluetoothLocalConnectionRadioButton";
            this.BluetoothLocalConnectionRadioButton.Size = new System.Drawing.Size(156, 17);
            this.BluetoothLocalConnectionRadioButton.TabIndex = 11;
            this.BluetoothLocalConnectionRadioButton.Text = "Bluetooth Local Connection";
            this.BluetoothLocalConnectionRadioButton.UseVisualStyleBackColor = true;
            this.BluetoothLocalConnectionRadioButton.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // WiFiLocalConnectionRadioButton
            // 
            this.WiFiLocalConnectionRadioButton.AutoSize = true;
            this.WiFiLocalConnectionRadioButton.Location = new System.Drawing.Point(3, 279);
            this.WiFiLocalConnectionRadioButton.Name = "WiFiLocalConnectionRadioButton";
            this.WiFiLocalConnectionRadioButton.Size = new System.Drawing.Size(132, 17);
            this.WiFiLocalConnectionRadioButton.TabIndex = 12;
            this.WiFiLocalConnectionRadioButton.Text = "WiFi Local Connection";
            this.WiFiLocalConnectionRadioButton.UseVisualStyleBackColor = true;
            this.WiFiLocalConnectionRadioButton.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // WiFiRouterConnectionRadioButton
            // 
            this.WiFiRouterConnectionRadioButton.AutoSize = true;
            this.WiFiRouterConnectionRadioButton.Location = new System.Drawing.Point(3, 302);
            this.WiFiRouterConnectionRadioButton.Name = "WiFiRouterConnectionRadioButton";
            this.WiFiRouterConnectionRadioButton.Size = new System.Drawing.Size(138, 17);
            this.WiFiRouterConnectionRadioButton.TabIndex = 13;
            this.WiFiRouterConnectionRadioButton.Text = "WiFi Router Connection";
            this.WiFiRouterConnectionRadioButton.UseVisualStyleBackColor = true;
            this.WiFiRouterConnectionRadioButton.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // WiFiHotspotConnectionRadioButton
            // 
            this.WiFiHotspotConnectionRadioButton.AutoSize = true;
            this.WiFiHotspotConnectionRadioButton.Location = new System.Drawing.Point(3, 325);
            this.WiFiHotspotConnectionRadioButton.Name = "WiFiHotspotConnectionRadioButton";
            this.WiFiHotspotConnectionRadioButton.Size = new System.Drawing.Size(143, 17);
            this.WiFiHotspotConnectionRadioButton.TabIndex = 14;
            this.WiFiHotspotConnectionRadioButton.TabStop = true;
            this.WiFiHotspotConnectionRadioButton.Text = "WiFi Hotspot Connection";
            this.WiFiHotspotConnectionRadioButton.UseVisualStyleBackColor = true;
            this.WiFiHotspotConnectionRadioButton.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // EPSDBluetoothLocalConnectionRadioButton
            // 
            this.EPSDBluetoothLocalConnectionRadioButton.AutoSize = true;
            this.EPSDBluetoothLocalConnectionRadioButton.Location = new System.Drawing.Point(3, 348);
            this.EPSDBluetoothLocalConnectionRadioButton.Name = "EPSDBluetoothLocalConnectionRadioButton";
            this.EPSDBluetoothLocalConnectionRadioButton.Size = new System.Drawing.Size(156, 17);
            this.EPSDBluetoothLocalConnectionRadioButton.TabIndex = 15;
            this.EPSDBluetoothLocalConnectionRadioButton.Text = "Bluetooth Local Connection";
            this.EPSDBluetoothLocalConnectionRadioButton.UseVisualStyleBackColor = true;
            this.EPSDBluetoothLocalConnectionRadioButton.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // OKButton
            // 
            this.OKButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.OKButton.Location = new System.Drawing.Point(96, 415);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(75, 23);
            this.OKButton.TabIndex = 1;
            this.OKButton.Text = "OK";
            this.OKButton.UseVisualStyleBackColor = true;
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // QuitButton
            // 
            this.QuitButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.QuitButton.Location = new System.Drawing.Point(177, 415);
            this.QuitButton.Name = "QuitButton";
            this.QuitButton.Size = new System.Drawing.Size(75, 23);
            this.QuitButton.TabIndex = 2;
            this.QuitButton.Text = "Cancel";
            this.QuitButton.UseVisualStyleBackColor = true;
            // 
            // CalculatedEventsRadioButton
            // 
            this.CalculatedEventsRadioButton.AutoSize = true;
            this.CalculatedEventsRadioButton.Location = new System.Drawing.Point(3, 187);
            this.CalculatedEventsRadioButton.Name = "CalculatedEventsRadioButton";
            this.CalculatedEventsRadioButton.Size = new System.Drawing.Size(111, 17);
            this.CalculatedEventsRadioButton.TabIndex = 9;
            this.CalculatedEventsRadioButton.Text = "Calculated Events";
            this.CalculatedEventsRadioButton.UseVisualStyleBackColor = true;
            this.CalculatedEventsRadioButton.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // NewTabForm
            // 
            this.AcceptButton = this.OKButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.QuitButton;
            this.ClientSize = new System.Drawing.Size(265, 450);
            this.Controls.Add(this.QuitButton);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.TabTypeGroupBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NewTabForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "New Page";
            this.Load += new System.EventHandler(this.NewTabForm_Load);
            this.TabTypeGroupBox.ResumeLayout(false);
            this.TabTypeFlowLayoutPanel.ResumeLayout(false);
            this.TabTypeFlowLayoutPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.RadioButton TrendRadioButton;
        private System.Windows.Forms.RadioButton WaveformRadioButton;
        private System.Windows.Forms.GroupBox TabTypeGroupBox;
        private System.Windows.Forms.RadioButton VoltageSpikeRadioButton;
        private System.Windows.Forms.RadioButton VoltageUnderOverRadioButton;
        private System.Windows.Forms.RadioButton CurrentInrushRadioButton;
        private System.Windows.Forms.Button OKButton;
        private System.Windows.Forms.Button QuitButton;
        private System.Windows.Forms.RadioButton VectorRadioButton;
        private System.Windows.Forms.RadioButton BluetoothLocalConnectionRadioButton;
        private System.Windows.Forms.RadioButton CWVoltageSpikeRadioButton;
        private System.Windows.Forms.RadioButton CWVoltageUnderOverRadioButton;
        private System.Windows.Forms.RadioButton CWCurrentInrushRadioButton;
        private System.Windows.Forms.RadioButton IECRadioButton;
        private System.Windows.Forms.RadioButton WiFiLocalConnectionRadioButton;
        private System.Windows.Forms.FlowLayoutPanel TabTypeFlowLayoutPanel;
        private System.Windows.Forms.RadioButton WiFiRouterConnectionRadioButton;
        private System.Windows.Forms.RadioButton WiFiHotspotConnectionRadioButton;
        private System.Windows.Forms.RadioButton EPSDBluetoothLocalConnectionRadioButton;
        private System.Windows.Forms.RadioButton CalculatedEventsRadioButton;
    }
}
