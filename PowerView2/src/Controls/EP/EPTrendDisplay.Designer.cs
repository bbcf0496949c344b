namespace PowerView2.Controls.EP
{
    partial class EPTrendDisplay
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
            this.MainTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.NCurrentValueLabel = new System.Windows.Forms.Label();
            this.NeutLabel = new System.Windows.Forms.Label();
            this.FrequencyLabel = new System.Windows.Forms.Label();
            this._3PFValueLabel = new System.Windows.Forms.Label();
            this._2PFValueLabel = new System.Windows.Forms.Label();
            this._1PFValueLabel = new System.Windows.Forms.Label();
            this._3kVARValueLabel = new System.Windows.Forms.Label();
            this._2kVARValueLabel = new System.Windows.Forms.Label();
            this._1kVARValueLabel = new System.Windows.Forms.Label();
            this._3kVAValueLabel = new System.Windows.Forms.Label();
            this._2kVAValueLabel = new System.Windows.Forms.Label();
            this._1kVAValueLabel = new System.Windows.Forms.Label();
            this._3kWValueLabel = new System.Windows.Forms.Label();
            this._2kWValueLabel = new System.Windows.Forms.Label();
            this._1kWValueLabel = new System.Windows.Forms.Label();
            this._3THDIValueLabel = new System.Windows.Forms.Label();
            this._2THDIValueLabel = new System.Windows.Forms.Label();
            this._1THDIValueLabel = new System.Windows.Forms.Label();
            this._3THDVValueLabel = new System.Windows.Forms.Label();
            this._2THDVValueLabel = new System.Windows.Forms.Label();
            this._1THDVValueLabel = new System.Windows.Forms.Label();
            this.UCurrentValueLabel = new System.Windows.Forms.Label();
            this._3CurrentValueLabel = new System.Windows.Forms.Label();
            this._2CurrentValueLabel = new System.Windows.Forms.Label();
            this._1CurrentValueLabel = new System.Windows.Forms.Label();
            this.UVoltageValueLabel = new System.Windows.Forms.Label();
            this._3VoltageValueLabel = new System.Windows.Forms.Label();
            this._2VoltageValueLabel = new System.Windows.Forms.Label();
            this.VoltageLabel = new System.Windows.Forms.Label();
            this.CurrentLabel = new System.Windows.Forms.Label();
            this.THDVLabel = new System.Windows.Forms.Label();
            this.THDILabel = new System.Windows.Forms.Label();
            this.kWLabel = new System.Windows.Forms.Label();
            this.kVALabel = new System.Windows.Forms.Label();
            this.kVARLabel = new System.Windows.Forms.Label();
            this.PFLabel = new System.Windows.Forms.Label();
            this.Ch1Label = new System.Windows.Forms.Label();
            this.Ch2Label = new System.Windows.Forms.Label();
            this.Ch3Label = new System.Windows.Forms.Label();
            this.UnbalanceLabel = new System.Windows.Forms.Label();
            this._1VoltageValueLabel = new System.Windows.Forms.Label();
            this.FrequencyValueLabel = new System.Windows.Forms.Label();
            this.TotalLabel = new System.Windows.Forms.Label();
            this.TkWValueLabel = new System.Windows.Forms.Label();
            this.TkVAValueLabel = new System.Windows.Forms.Label();
            this.TkVARValueLabel = new System.Windows.Forms.Label();
            this.TPFValueLabel = new System.Windows.Forms.Label();
            this.MainPanel = new System.Windows.Forms.Panel();
            this.MainTableLayoutPanel.SuspendLayout();
            this.MainPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // MainTableLayoutPanel
            // 
            this.MainTableLayoutPanel.BackColor = System.Drawing.Color.Black;
            this.MainTableLayoutPanel.ColumnCount = 6;
            this.MainTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.MainTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.MainTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.MainTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.MainTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.MainTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.MainTableLayoutPanel.Controls.Add(this.NCurrentValueLabel, 4, 2);
            this.MainTableLayoutPanel.Controls.Add(this.NeutLabel, 4, 0);
            this.MainTableLayoutPanel.Controls.Add(this.FrequencyLabel, 0, 9);
            this.MainTableLayoutPanel.Controls.Add(this._3PFValueLabel, 3, 8);
            this.MainTableLayoutPanel.Controls.Add(this._2PFValueLabel, 2, 8);
            this.MainTableLayoutPanel.Controls.Add(this._1PFValueLabel, 1, 8);
            this.MainTableLayoutPanel.Controls.Add(this._3kVARValueLabel, 3, 7);
            this.MainTableLayoutPanel.Controls.Add(this._2kVARValueLabel, 2, 7);
            this.MainTableLayoutPanel.Controls.Add(this._1kVARValueLabel, 1, 7);
            this.MainTableLayoutPanel.Controls.Add(this._3kVAValueLabel, 3, 6);
            this.MainTableLayoutPanel.Controls.Add(this._2kVAValueLabel, 2, 6);
            this.MainTableLayoutPanel.Controls.Add(this._1kVAValueLabel, 1, 6);
            this.MainTableLayoutPanel.Controls.Add(this._3kWValueLabel, 3, 5);
            this.MainTableLayoutPanel.Controls.Add(this._2kWValueLabel, 2, 5);
            this.MainTableLayoutPanel.Controls.Add(this._1kWValueLabel, 1, 5);
            this.MainTableLayoutPanel.Controls.Add(this._3THDIValueLabel, 3, 4);
            this.MainTableLayoutPanel.Controls.Add(this._2THDIValueLabel, 2, 4);
            this.MainTableLayoutPanel.Controls.Add(this._1THDIValueLabel, 1, 4);
            this.MainTableLayoutPanel.Controls.Add(this._3THDVValueLabel, 3, 3);
            this.MainTableLayoutPanel.Controls.Add(this._2THDVValueLabel, 2, 3);
            this.MainTableLayoutPanel.Controls.Add(this._1THDVValueLabel, 1, 3);
            this.MainTableLayoutPanel.Controls.Add(this.UCurrentValueLabel, 5, 2);
            this.MainTableLayoutPanel.Controls.Add(this._3CurrentValueLabel, 3, 2);
            this.MainTableLayoutPanel.Controls.Add(this._2CurrentValueLabel, 2, 2);
            this.MainTableLayoutPanel.Controls.Add(this._1CurrentValueLabel, 1, 2);
            this.MainTableLayoutPanel.Controls.Add(this.UVoltageValueLabel, 5, 1);
            this.MainTableLayoutPanel.Controls.Add(this._3VoltageValueLabel, 3, 1);
            this.MainTableLayoutPanel.Controls.Add(this._2VoltageValueLabel, 2, 1);
            this.MainTableLayoutPanel.Controls.Add(this.VoltageLabel, 0, 1);
            this.MainTableLayoutPanel.Controls.Add(this.CurrentLabel, 0, 2);
            this.MainTableLayoutPanel.Controls.Add(this.THDVLabel, 0, 3);
            this.MainTableLayoutPanel.Controls.Add(this.THDILabel, 0, 4);
            this.MainTableLayoutPanel.Controls.Add(this.kWLabel, 0, 5);
            this.MainTableLayoutPanel.Controls.Add(this.kVALabel, 0, 6);
            this.MainTableLayoutPanel.Controls.Add(this.kVARLabel, 0, 7);
            this.MainTableLayoutPanel.Controls.Add(this.PFLabel, 0, 8);
            this.MainTableLayoutPanel.Controls.Add(this.Ch1Label, 1, 0);
            this.MainTableLayoutPanel.Controls.Add(this.Ch2Label, 2, 0);
            this.MainTableLayoutPanel.Controls.Add(this.Ch3Label, 3, 0);
            this.MainTableLayoutPanel.Controls.Add(this.UnbalanceLabel, 5, 0);
            this.MainTableLayoutPanel.Controls.Add(this._1VoltageValueLabel, 1, 1);
            this.MainTableLayoutPanel.Controls.Add(this.FrequencyValueLabel, 1, 9);
            this.MainTableLayoutPanel.Controls.Add(this.TotalLabel, 4, 4);
            this.MainTableLayoutPanel.Controls.Add(this.TkWValueLabel, 4, 5);
            this.MainTableLayoutPanel.Controls.Add(this.TkVAValueLabel, 4, 6);
            this.MainTableLayoutPanel.Controls.Add(this.TkVARValueLabel, 4, 7);
            this.MainTableLayoutPanel.Controls.Add(this.TPFValueLabel, 4, 8);
            this.MainTableLayoutPanel.Location = new System.Drawing.Point(20, 20);
            this.MainTableLayoutPanel.Name = "MainTableLayoutPanel";
            this.MainTableLayoutPanel.RowCount = 10;
            this.MainTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.MainTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.MainTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.MainTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.MainTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.MainTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.MainTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.MainTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.MainTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.MainTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.MainTableLayoutPanel.Size = new System.Drawing.Size(350, 200);
            this.MainTableLayoutPanel.TabIndex = 0;
            this.MainTableLayoutPanel.SizeChanged += new System.EventHandler(this.MainTableLayoutPanel_SizeChanged);
            // 
            // NCurrentValueLabel
            // 
            this.NCurrentValueLabel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.NCurrentValueLabel.AutoSize = true;
            this.NCurrentValueLabel.ForeColor = System.Drawing.Color.ForestGreen;
            this.NCurrentValueLabel.Location = new System.Drawing.Point(274, 43);
            this.NCurrentValueLabel.Name = "NCurrentValueLabel";
            this.NCurrentValueLabel.Size = new System.Drawing.Size(13, 13);
            this.NCurrentValueLabel.TabIndex = 14;
            this.NCurrentValueLabel.Text = "_";
            // 
            // NeutLabel
            // 
            this.NeutLabel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.NeutLabel.AutoSize = true;
            this.NeutLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.NeutLabel.ForeColor = System.Drawing.Color.White;
            this.NeutLabel.Location = new System.Drawing.Point(244, 3);
            this.NeutLabel.Name = "NeutLabel";
            this.NeutLabel.Size = new System.Drawing.Size(34, 13);
            this.NeutLabel.TabIndex = 3;
            this.NeutLabel.Text = "Neut";
            // 
            // FrequencyLabel
            // 
            this.FrequencyLabel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.FrequencyLabel.AutoSize = true;
            this.FrequencyLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FrequencyLabel.ForeColor = System.Drawing.Color.White;
            this.FrequencyLabel.Location = new System.Drawing.Point(23, 183);
            this.FrequencyLabel.Name = "FrequencyLabel";
            this.FrequencyLabel.Size = new System.Drawing.Size(32, 13);
            this.FrequencyLabel.TabIndex = 45;
            this.FrequencyLabel.Text = "Freq";
            // 
            // _3PFValueLabel
            // 
            this._3PFValueLabel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this._3PFValueLabel.AutoSize = true;
            this._3PFValueLabel.ForeColor = System.Drawing.Color.DodgerBlue;
            this._3PFValueLabel.Location = new System.Drawing.Point(216, 163);
            this._3PFValueLabel.Name = "_3PFValueLabel";
            this._3PFValueLabel.Size = new System.Drawing.Size(13, 13);
            this._3PFValueLabel.TabIndex = 43;
            this._3PFValueLabel.Text = "_";
            // 
            // _2PFValueLabel
            // 
            this._2PFValueLabel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this._2PFValueLabel.AutoSize = true;
            this._2PFValueLabel.ForeColor = System.Drawing.Color.Goldenrod;
            this._2PFValueLabel.Location = new System.Drawing.Point(158, 163);
            this._2PFValueLabel.Name = "_2PFValueLabel";
            this._2PFValueLabel.Size = new System.Drawing.Size(13, 13);
            this._2PFValueLabel.TabIndex = 42;
            this._2PFValueLabel.Text = "_";
            // 
            // _1PFValueLabel
            // 
            this._1PFValueLabel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this._1PFValueLabel.AutoSize = true;
            this._1PFValueLabel.ForeColor = System.Drawing.Color.Red;
            this._1PFValueLabel.Location = new System.Drawing.Point(100, 163);
            this._1PFValueLabel.Name = "_1PFValueLabel";
            this._1PFValueLabel.Size = new System.Drawing.Size(13, 13);
            this._1PFValueLabel.TabIndex = 41;
            this._1PFValueLabel.Text = "_";
            // 
            // _3kVARValueLabel
            // 
            this._3kVARValueLabel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this._3kVARValueLabel.AutoSize = true;
            this._3kVARValueLabel.ForeColor = System.Drawing.Color.DodgerBlue;
            this._3kVARValueLabel.Location = new System.Drawing.Point(216, 143);
            this._3kVARValueLabel.Name = "_3kVARValueLabel";
            this._3kVARValueLabel.Size = new System.Drawing.Size(13, 13);
            this._3kVARValueLabel.TabIndex = 38;
            this._3kVARValueLabel.Text = "_";
            // 
            // _2kVARValueLabel
            // 
            this._2kVARValueLabel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this._2kVARValueLabel.AutoSize = true;
            this._2kVARValueLabel.ForeColor = System.Drawing.Color.Goldenrod;
            this._2kVARValueLabel.Location = new System.Drawing.Point(158, 143);
            this._2kVARValueLabel.Name = "_2kVARValueLabel";
            this._2kVARValueLabel.Size = new System.Drawing.Size(13, 13);
            this._2kVARValueLabel.TabIndex = 37;
            this._2kVARValueLabel.Text = "_";
            // 
            // _1kVARValueLabel
            // 
            this._1kVARValueLabel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this._1kVARValueLabel.AutoSize = true;
            this._1kVARValueLabel.ForeColor = System.Drawing.Color.Red;
            this._1kVARValueLabel.Location = new System.Drawing.Point(100, 143);
            this._1kVARValueLabel.Name = "_1kVARValueLabel";
            this._1kVARValueLabel.Size = new System.Drawing.Size(13, 13);
            this._1kVARValueLabel.TabIndex = 36;
            this._1kVARValueLabel.Text = "_";
            // 
            // _3kVAValueLabel
            // 
            this._3kVAValueLabel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this._3kVAValueLabel.AutoSize = true;
            this._3kVAValueLabel.ForeColor = System.Drawing.Color.DodgerBlue;
            this._3kVAValueLabel.Location = new System.Drawing.Point(216, 123);
            this._3kVAValueLabel.Name = "_3kVAValueLabel";
            this._3kVAValueLabel.Size = new System.Drawing.Size(13, 13);
            this._3kVAValueLabel.TabIndex = 33;
            this._3kVAValueLabel.Text = "_";
            // 
            // _2kVAValueLabel
            // 
            this._2kVAValueLabel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this._2kVAValueLabel.AutoSize = true;
            this._2kVAValueLabel.ForeColor = System.Drawing.Color.Goldenrod;
            this._2kVAValueLabel.Location = new System.Drawing.Point(158, 123);
            this._2kVAValueLabel.Name = "_2kVAValueLabel";
            this._2kVAValueLabel.Size = new System.Drawing.Size(13, 13);
            this._2kVAValueLabel.TabIndex = 32;
            this._2kVAValueLabel.Text = "_";
            // 
            // _1kVAValueLabel
            // 
            this._1kVAValueLabel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this._1kVAValueLabel.AutoSize = true;
            this._1kVAValueLabel.ForeColor = System.Drawing.Color.Red;
            this._1kVAValueLabel.Location = new System.Drawing.Point(100, 123);
            this._1kVAValueLabel.Name = "_1kVAValueLabel";
            this._1kVAValueLabel.Size = new System.Drawing.Size(13, 13);
            this._1kVAValueLabel.TabIndex = 31;
            this._1kVAValueLabel.Text = "_";
            // 
            // _3kWValueLabel
            // 
            this._3kWValueLabel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this._3kWValueLabel.AutoSize = true;
            this._3kWValueLabel.ForeColor = System.Drawing.Color.DodgerBlue;
            this._3kWValueLabel.Location = new System.Drawing.Point(216, 103);
            this._3kWValueLabel.Name = "_3kWValueLabel";
            this._3kWValueLabel.Size = new System.Drawing.Size(13, 13);
            this._3kWValueLabel.TabIndex = 28;
            this._3kWValueLabel.Text = "_";
            // 
            // _2kWValueLabel
            // 
            this._2kWValueLabel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this._2kWValueLabel.AutoSize = true;
            this._2kWValueLabel.ForeColor = System.Drawing.Color.Goldenrod;
            this._2kWValueLabel.Location = new System.Drawing.Point(158, 103);
            this._2kWValueLabel.Name = "_2kWValueLabel";
            this._2kWValueLabel.Size = new System.Drawing.Size(13, 13);
            this._2kWValueLabel.TabIndex = 27;
            this._2kWValueLabel.Text = "_";
            // 
            // _1kWValueLabel
            // 
            this._1kWValueLabel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this._1kWValueLabel.AutoSize = true;
            this._1kWValueLabel.ForeColor = System.Drawing.Color.Red;
            this._1kWValueLabel.Location = new System.Drawing.Point(100, 103);
            this._1kWValueLabel.Name = "_1kWValueLabel";
            this._1kWValueLabel.Size = new System.Drawing.Size(13, 13);
            this._1kWValueLabel.TabIndex = 26;
            this._1kWValueLabel.Text = "_";
            // 
            // _3THDIValueLabel
            // 
            this._3THDIValueLabel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this._3THDIValueLabel.AutoSize = true;
            this._3THDIValueLabel.ForeColor = System.Drawing.Color.DodgerBlue;
            this._3THDIValueLabel.Location = new System.Drawing.Point(216, 83);
            this._3THDIValueLabel.Name = "_3THDIValueLabel";
            this._3THDIValueLabel.Size = new System.Drawing.Size(13, 13);
            this._3THDIValueLabel.TabIndex = 23;
            this._3THDIValueLabel.Text = "_";
            // 
            // _2THDIValueLabel
            // 
            this._2THDIValueLabel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this._2THDIValueLabel.AutoSize = true;
            this._2THDIValueLabel.ForeColor = System.Drawing.Color.Goldenrod;
            this._2THDIValueLabel.Location = new System.Drawing.Point(158, 83);
            this._2THDIValueLabel.Name = "_2THDIValueLabel";
            this._2THDIValueLabel.Size = new System.Drawing.Size(13, 13);
            this._2THDIValueLabel.TabIndex = 22;
            this._2THDIValueLabel.Text = "_";
            // 
            // _1THDIValueLabel
            // 
            this._1THDIValueLabel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this._1THDIValueLabel.AutoSize = true;
            this._1THDIValueLabel.ForeColor = System.Drawing.Color.Red;
            this._1THDIValueLabel.Location = new System.Drawing.Point(100, 83);
            this._1THDIValueLabel.Name = "_1THDIValueLabel";
            this._1THDIValueLabel.Size = new System.Drawing.Size(13, 13);
            this._1THDIValueLabel.TabIndex = 21;
            this._1THDIValueLabel.Text = "_";
            // 
            // _3THDVValueLabel
            // 
            this._3THDVValueLabel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this._3THDVValueLabel.AutoSize = true;
            this._3THDVValueLabel.ForeColor = System.Drawing.Color.DodgerBlue;
            this._3THDVValueLabel.Location = new System.Drawing.Point(216, 63);
            this._3THDVValueLabel.Name = "_3THDVValueLabel";
            this._3THDVValueLabel.Size = new System.Drawing.Size(13, 13);
            this._3THDVValueLabel.TabIndex = 19;
            this._3THDVValueLabel.Text = "_";
            // 
            // _2THDVValueLabel
            // 
            this._2THDVValueLabel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this._2THDVValueLabel.AutoSize = true;
            this._2THDVValueLabel.ForeColor = System.Drawing.Color.Goldenrod;
            this._2THDVValueLabel.Location = new System.Drawing.Point(158, 63);
            this._2THDVValueLabel.Name = "_2THDVValueLabel";
            this._2THDVValueLabel.Size = new System.Drawing.Size(13, 13);
            this._2THDVValueLabel.TabIndex = 18;
            this._2THDVValueLabel.Text = "_";
            // 
            // _1THDVValueLabel
            // 
            this._1THDVValueLabel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this._1THDVValueLabel.AutoSize = true;
            this._1THDVValueLabel.ForeColor = System.Drawing.Color.Red;
            this._1THDVValueLabel.Location = new System.Drawing.Point(100, 63);
            this._1THDVValueLabel.Name = "_1THDVValueLabel";
            this._1THDVValueLabel.Size = new System.Drawing.Size(13, 13);
            this._1THDVValueLabel.TabIndex = 17;
            this._1THDVValueLabel.Text = "_";
            // 
            // UCurrentValueLabel
            // 
            this.UCurrentValueLabel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.UCurrentValueLabel.AutoSize = true;
            this.UCurrentValueLabel.ForeColor = System.Drawing.Color.Gray;
            this.UCurrentValueLabel.Location = new System.Drawing.Point(334, 43);
            this.UCurrentValueLabel.Name = "UCurrentValueLabel";
            this.UCurrentValueLabel.Size = new System.Drawing.Size(13, 13);
            this.UCurrentValueLabel.TabIndex = 15;
            this.UCurrentValueLabel.Text = "_";
            // 
            // _3CurrentValueLabel
            // 
            this._3CurrentValueLabel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this._3CurrentValueLabel.AutoSize = true;
            this._3CurrentValueLabel.ForeColor = System.Drawing.Color.DodgerBlue;
            this._3CurrentValueLabel.Location = new System.Drawing.Point(216, 43);
            this._3CurrentValueLabel.Name = "_3CurrentValueLabel";
            this._3CurrentValueLabel.Size = new System.Drawing.Size(13, 13);
            this._3CurrentValueLabel.TabIndex = 13;
            this._3CurrentValueLabel.Text = "_";
            // 
            // _2CurrentValueLabel
            // 
            this._2CurrentValueLabel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this._2CurrentValueLabel.AutoSize = true;
            this._2CurrentValueLabel.ForeColor = System.Drawing.Color.Goldenrod;
            this._2CurrentValueLabel.Location = new System.Drawing.Point(158, 43);
            this._2CurrentValueLabel.Name = "_2CurrentValueLabel";
            this._2CurrentValueLabel.Size = new System.Drawing.Size(13, 13);
            this._2CurrentValueLabel.TabIndex = 12;
            this._2CurrentValueLabel.Text = "_";
            // 
            // _1CurrentValueLabel
            // 
            this._1CurrentValueLabel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this._1CurrentValueLabel.AutoSize = true;
            this._1CurrentValueLabel.ForeColor = System.Drawing.Color.Red;
            this._1CurrentValueLabel.Location = new System.Drawing.Point(100, 43);
            this._1CurrentValueLabel.Name = "_1CurrentValueLabel";
            this._1CurrentValueLabel.Size = new System.Drawing.Size(13, 13);
            this._1CurrentValueLabel.TabIndex = 11;
            this._1CurrentValueLabel.Text = "_";
            // 
            // UVoltageValueLabel
            // 
            this.UVoltageValueLabel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.UVoltageValueLabel.AutoSize = true;
            this.UVoltageValueLabel.ForeColor = System.Drawing.Color.Gray;
            this.UVoltageValueLabel.Location = new System.Drawing.Point(334, 23);
            this.UVoltageValueLabel.Name = "UVoltageValueLabel";
            this.UVoltageValueLabel.Size = new System.Drawing.Size(13, 13);
            this.UVoltageValueLabel.TabIndex = 9;
            this.UVoltageValueLabel.Text = "_";
            // 
            // _3VoltageValueLabel
            // 
            this._3VoltageValueLabel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this._3VoltageValueLabel.AutoSize = true;
            this._3VoltageValueLabel.ForeColor = System.Drawing.Color.DodgerBlue;
            this._3VoltageValueLabel.Location = new System.Drawing.Point(216, 23);
            this._3VoltageValueLabel.Name = "_3VoltageValueLabel";
            this._3VoltageValueLabel.Size = new System.Drawing.Size(13, 13);
            this._3VoltageValueLabel.TabIndex = 8;
            this._3VoltageValueLabel.Text = "_";
            // 
            // _2VoltageValueLabel
            // 
            this._2VoltageValueLabel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this._2VoltageValueLabel.AutoSize = true;
            this._2VoltageValueLabel.ForeColor = System.Drawing.Color.Goldenrod;
            this._2VoltageValueLabel.Location = new System.Drawing.Point(158, 23);
            this._2VoltageValueLabel.Name = "_2VoltageValueLabel";
            this._2VoltageValueLabel.Size = new System.Drawing.Size(13, 13);
            this._2VoltageValueLabel.TabIndex = 7;
            this._2VoltageValueLabel.Text = "_";
            // 
            // VoltageLabel
            // 
            this.VoltageLabel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.VoltageLabel.AutoSize = true;
            this.VoltageLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.VoltageLabel.ForeColor = System.Drawing.Color.White;
            this.VoltageLabel.Location = new System.Drawing.Point(5, 23);
            this.VoltageLabel.Name = "VoltageLabel";
            this.VoltageLabel.Size = new System.Drawing.Size(50, 13);
            this.VoltageLabel.TabIndex = 5;
            this.VoltageLabel.Text = "Voltage";
            // 
            // CurrentLabel
            // 
            this.CurrentLabel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.CurrentLabel.AutoSize = true;
            this.CurrentLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CurrentLabel.ForeColor = System.Drawing.Color.White;
            this.CurrentLabel.Location = new System.Drawing.Point(7, 43);
            this.CurrentLabel.Name = "CurrentLabel";
            this.CurrentLabel.Size = new System.Drawing.Size(48, 13);
            this.CurrentLabel.TabIndex = 10;
            this.CurrentLabel.Text = "Current";
            // 
            // THDVLabel
            // 
            this.THDVLabel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.THDVLabel.AutoSize = true;
            this.THDVLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.THDVLabel.ForeColor = System.Drawing.Color.White;
            this.THDVLabel.Location = new System.Drawing.Point(14, 63);
            this.THDVLabel.Name = "THDVLabel";
            this.THDVLabel.Size = new System.Drawing.Size(41, 13);
            this.THDVLabel.TabIndex = 16;
            this.THDVLabel.Text = "THDV";
            // 
            // THDILabel
            // 
            this.THDILabel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.THDILabel.AutoSize = true;
            this.THDILabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.THDILabel.ForeColor = System.Drawing.Color.White;
            this.THDILabel.Location = new System.Drawing.Point(18, 83);
            this.THDILabel.Name = "THDILabel";
            this.THDILabel.Size = new System.Drawing.Size(37, 13);
            this.THDILabel.TabIndex = 20;
            this.THDILabel.Text = "THDI";
            // 
            // kWLabel
            // 
            this.kWLabel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.kWLabel.AutoSize = true;
            this.kWLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.kWLabel.ForeColor = System.Drawing.Color.White;
            this.kWLabel.Location = new System.Drawing.Point(29, 103);
            this.kWLabel.Name = "kWLabel";
            this.kWLabel.Size = new System.Drawing.Size(26, 13);
            this.kWLabel.TabIndex = 25;
            this.kWLabel.Text = "kW";
            // 
            // kVALabel
            // 
            this.kVALabel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.kVALabel.AutoSize = true;
            this.kVALabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.kVALabel.ForeColor = System.Drawing.Color.White;
            this.kVALabel.Location = new System.Drawing.Point(25, 123);
            this.kVALabel.Name = "kVALabel";
            this.kVALabel.Size = new System.Drawing.Size(30, 13);
            this.kVALabel.TabIndex = 30;
            this.kVALabel.Text = "kVA";
            // 
            // kVARLabel
            // 
            this.kVARLabel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.kVARLabel.AutoSize = true;
            this.kVARLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.kVARLabel.ForeColor = System.Drawing.Color.White;
            this.kVARLabel.Location = new System.Drawing.Point(16, 143);
            this.kVARLabel.Name = "kVARLabel";
            this.kVARLabel.Size = new System.Drawing.Size(39, 13);
            this.kVARLabel.TabIndex = 35;
            this.kVARLabel.Text = "kVAR";
            // 
            // PFLabel
            // 
            this.PFLabel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.PFLabel.AutoSize = true;
            this.PFLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.PFLabel.ForeColor = System.Drawing.Color.White;
            this.PFLabel.Location = new System.Drawing.Point(33, 163);
            this.PFLabel.Name = "PFLabel";
            this.PFLabel.Size = new System.Drawing.Size(22, 13);
            this.PFLabel.TabIndex = 40;
            this.PFLabel.Text = "PF";
            // 
            // Ch1Label
            // 
            this.Ch1Label.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.Ch1Label.AutoSize = true;
            this.Ch1Label.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Ch1Label.ForeColor = System.Drawing.Color.White;
            this.Ch1Label.Location = new System.Drawing.Point(70, 3);
            this.Ch1Label.Name = "Ch1Label";
            this.Ch1Label.Size = new System.Drawing.Size(33, 13);
            this.Ch1Label.TabIndex = 0;
            this.Ch1Label.Text = "Ch 1";
            // 
            // Ch2Label
            // 
            this.Ch2Label.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.Ch2Label.AutoSize = true;
            this.Ch2Label.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Ch2Label.ForeColor = System.Drawing.Color.White;
            this.Ch2Label.Location = new System.Drawing.Point(128, 3);
            this.Ch2Label.Name = "Ch2Label";
            this.Ch2Label.Size = new System.Drawing.Size(33, 13);
            this.Ch2Label.TabIndex = 1;
            this.Ch2Label.Text = "Ch 2";
            // 
            // Ch3Label
            // 
            this.Ch3Label.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.Ch3Label.AutoSize = true;
            this.Ch3Label.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Ch3Label.ForeColor = System.Drawing.Color.White;
            this.Ch3Label.Location = new System.Drawing.Point(186, 3);
            this.Ch3Label.Name = "Ch3Label";
            this.Ch3Label.Size = new System.Drawing.Size(33, 13);
            this.Ch3Label.TabIndex = 2;
            this.Ch3Label.Text = "Ch 3";
            // 
            // UnbalanceLabel
            // 
            this.UnbalanceLabel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.UnbalanceLabel.AutoSize = true;
            this.UnbalanceLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.UnbalanceLabel.ForeColor = System.Drawing.Color.White;
            this.UnbalanceLabel.Location = new System.Drawing.Point(300, 3);
            this.UnbalanceLabel.Name = "UnbalanceLabel";
            this.UnbalanceLabel.Size = new System.Drawing.Size(40, 13);
            this.UnbalanceLabel.TabIndex = 4;
            this.UnbalanceLabel.Text = "Unbal";
            // 
            // _1VoltageValueLabel
            // 
            this._1VoltageValueLabel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this._1VoltageValueLabel.AutoSize = true;
            this._1VoltageValueLabel.ForeColor = System.Drawing.Color.Red;
            this._1VoltageValueLabel.Location = new System.Drawing.Point(100, 23);
            this._1VoltageValueLabel.Name = "_1VoltageValueLabel";
            this._1VoltageValueLabel.Size = new System.Drawing.Size(13, 13);
            this._1VoltageValueLabel.TabIndex = 6;
            this._1VoltageValueLabel.Text = "_";
            // 
            // FrequencyValueLabel
            // 
            this.FrequencyValueLabel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.FrequencyValueLabel.AutoSize = true;
            this.FrequencyValueLabel.ForeColor = System.Drawing.Color.Red;
            this.FrequencyValueLabel.Location = new System.Drawing.Point(100, 183);
            this.FrequencyValueLabel.Name = "FrequencyValueLabel";
            this.FrequencyValueLabel.Size = new System.Drawing.Size(13, 13);
            this.FrequencyValueLabel.TabIndex = 46;
            this.FrequencyValueLabel.Text = "_";
            // 
            // TotalLabel
            // 
            this.TotalLabel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.TotalLabel.AutoSize = true;
            this.TotalLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TotalLabel.ForeColor = System.Drawing.Color.White;
            this.TotalLabel.Location = new System.Drawing.Point(243, 83);
            this.TotalLabel.Name = "TotalLabel";
            this.TotalLabel.Size = new System.Drawing.Size(36, 13);
            this.TotalLabel.TabIndex = 24;
            this.TotalLabel.Text = "Total";
            // 
            // TkWValueLabel
            // 
            this.TkWValueLabel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.TkWValueLabel.AutoSize = true;
            this.TkWValueLabel.ForeColor = System.Drawing.Color.ForestGreen;
            this.TkWValueLabel.Location = new System.Drawing.Point(274, 103);
            this.TkWValueLabel.Name = "TkWValueLabel";
            this.TkWValueLabel.Size = new System.Drawing.Size(13, 13);
            this.TkWValueLabel.TabIndex = 29;
            this.TkWValueLabel.Text = "_";
            // 
            // TkVAValueLabel
            // 
            this.TkVAValueLabel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.TkVAValueLabel.AutoSize = true;
            this.TkVAValueLabel.ForeColor = System.Drawing.Color.ForestGreen;
            this.TkVAValueLabel.Location = new System.Drawing.Point(274, 123);
            this.TkVAValueLabel.Name = "TkVAValueLabel";
            this.TkVAValueLabel.Size = new System.Drawing.Size(13, 13);
            this.TkVAValueLabel.TabIndex = 34;
            this.TkVAValueLabel.Text = "_";
            // 
            // TkVARValueLabel
            // 
            this.TkVARValueLabel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.TkVARValueLabel.AutoSize = true;
            this.TkVARValueLabel.ForeColor = System.Drawing.Color.ForestGreen;
            this.TkVARValueLabel.Location = new System.Drawing.Point(274, 143);
            this.TkVARValueLabel.Name = "TkVARValueLabel";
            this.TkVARValueLabel.Size = new System.Drawing.Size(13, 13);
            this.TkVARValueLabel.TabIndex = 39;
            this.TkVARValueLabel.Text = "_";
            // 
            // TPFValueLabel
            // 
            this.TPFValueLabel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.TPFValueLabel.AutoSize = true;
            this.TPFValueLabel.ForeColor = System.Drawing.Color.ForestGreen;
            this.TPFValueLabel.Location = new System.Drawing.Point(274, 163);
            this.TPFValueLabel.Name = "TPFValueLabel";
            this.TPFValueLabel.Size = new System.Drawing.Size(13, 13);
            this.TPFValueLabel.TabIndex = 44;
            this.TPFValueLabel.Text = "_";
            // 
            // MainPanel
            // 
            this.MainPanel.Controls.Add(this.MainTableLayoutPanel);
            this.MainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MainPanel.ForeColor = System.Drawing.Color.White;
            this.MainPanel.Location = new System.Drawing.Point(0, 0);
            this.MainPanel.Margin = new System.Windows.Forms.Padding(0);
            this.MainPanel.Name = "MainPanel";
            this.MainPanel.Size = new System.Drawing.Size(390, 240);
            this.MainPanel.TabIndex = 0;
            // 
            // EPTrendDisplay
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.MainPanel);
            this.Name = "EPTrendDisplay";
            this.Size = new System.Drawing.Size(390, 240);
            this.MainTableLayoutPanel.ResumeLayout(false);
            this.MainTableLayoutPanel.PerformLayout();
            this.MainPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel MainTableLayoutPanel;

        private System.Windows.Forms.Label VoltageLabel;
        private System.Windows.Forms.Label CurrentLabel;
        private System.Windows.Forms.Label THDVLabel;
        private System.Windows.Forms.Label THDILabel;
        private System.Windows.Forms.Label kWLabel;
        private System.Windows.Forms.Label kVALabel;
        private System.Windows.Forms.Label kVARLabel;
        private System.Windows.Forms.Label PFLabel;
        private System.Windows.Forms.Label Ch1Label;
        private System.Windows.Forms.Label Ch2Label;
        private System.Windows.Forms.Label Ch3Label;
        private System.Windows.Forms.Label UnbalanceLabel;
        private System.Windows.Forms.Label TotalLabel;
        private System.Windows.Forms.Panel MainPanel;

        private System.Windows.Forms.Label FrequencyValueLabel;
        private System.Windows.Forms.Label FrequencyLabel;
        private System.Windows.Forms.Label TPFValueLabel;
        private System.Windows.Forms.Label _3PFValueLabel;
        private System.Windows.Forms.Label _2PFValueLabel;
        private System.Windows.Forms.Label _1PFValueLabel;
        private System.Windows.Forms.Label TkVARValueLabel;
        private System.Windows.Forms.Label _3kVARValueLabel;
        private System.Windows.Forms.Label _2kVARValueLabel;
        private System.Windows.Forms.Label _1kVARValueLabel;
        private System.Windows.Forms.Label TkVAValueLabel;
        private System.Windows.Forms.Label _3kVAValueLabel;
        private System.Windows.Forms.Label _2kVAValueLabel;
        private System.Windows.Forms.Label _1kVAValueLabel;
        private System.Windows.Forms.Label TkWValueLabel;
        private System.Windows.Forms.Label _3kWValueLabel;
        private System.Windows.Forms.Label _2kWValueLabel;
        private System.Windows.Forms.Label _1kWValueLabel;
        private System.Windows.Forms.Label _3THDIValueLabel;
        private System.Windows.Forms.Label _2THDIValueLabel;
        private System.Windows.Forms.Label _1THDIValueLabel;
        private System.Windows.Forms.Label _3THDVValueLabel;
        private System.Windows.Forms.Label _2THDVValueLabel;
        private System.Windows.Forms.Label _1THDVValueLabel;
        private System.Windows.Forms.Label UCurrentValueLabel;
        private System.Windows.Forms.Label _3CurrentValueLabel;
        private System.Windows.Forms.Label _2CurrentValueLabel;
        private System.Windows.Forms.Label _1CurrentValueLabel;
        private System.Windows.Forms.Label UVoltageValueLabel;
        private System.Windows.Forms.Label _3VoltageValueLabel;
        private System.Windows.Forms.Label _2VoltageValueLabel;
        private System.Windows.Forms.Label _1VoltageValueLabel;
        private System.Windows.Forms.Label NCurrentValueLabel;
        private System.Windows.Forms.Label NeutLabel;
    }
}
