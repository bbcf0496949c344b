namespace PowerView2.Controls.UDF
{
    partial class UDFCTBox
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
            this.TLabel = new System.Windows.Forms.Label();
            this.CPanel = new System.Windows.Forms.Panel();
            this.InvertedLabel = new System.Windows.Forms.Label();
            this.MainTableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // MainTableLayoutPanel
            // 
            this.MainTableLayoutPanel.AutoSize = true;
            this.MainTableLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.MainTableLayoutPanel.ColumnCount = 3;
            this.MainTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.MainTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.MainTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 75F));
            this.MainTableLayoutPanel.Controls.Add(this.TLabel, 1, 0);
            this.MainTableLayoutPanel.Controls.Add(this.CPanel, 0, 0);
            this.MainTableLayoutPanel.Controls.Add(this.InvertedLabel, 2, 0);
            this.MainTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.MainTableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.MainTableLayoutPanel.Name = "MainTableLayoutPanel";
            this.MainTableLayoutPanel.RowCount = 1;
            this.MainTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.MainTableLayoutPanel.Size = new System.Drawing.Size(140, 25);
            this.MainTableLayoutPanel.TabIndex = 0;
            this.MainTableLayoutPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.MainTableLayoutPanel_Paint);
            this.MainTableLayoutPanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Control_MouseDown);
            // 
            // TLabel
            // 
            this.TLabel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.TLabel.AutoSize = true;
            this.TLabel.Location = new System.Drawing.Point(38, 6);
            this.TLabel.Name = "TLabel";
            this.TLabel.Size = new System.Drawing.Size(14, 13);
            this.TLabel.TabIndex = 1;
            this.TLabel.Text = "T";
            this.TLabel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Control_MouseDown);
            // 
            // CPanel
            // 
            this.CPanel.BackColor = System.Drawing.Color.White;
            this.CPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CPanel.Location = new System.Drawing.Point(3, 3);
            this.CPanel.Name = "CPanel";
            this.CPanel.Size = new System.Drawing.Size(19, 19);
            this.CPanel.TabIndex = 0;
            this.CPanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Control_MouseDown);
            // 
            // InvertedLabel
            // 
            this.InvertedLabel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.InvertedLabel.AutoSize = true;
            this.InvertedLabel.Location = new System.Drawing.Point(79, 6);
            this.InvertedLabel.Name = "InvertedLabel";
            this.InvertedLabel.Size = new System.Drawing.Size(46, 13);
            this.InvertedLabel.TabIndex = 2;
            this.InvertedLabel.Text = "Inverted";
            // 
            // UDFCTBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.MainTableLayoutPanel);
            this.Name = "UDFCTBox";
            this.Size = new System.Drawing.Size(140, 25);
            this.MainTableLayoutPanel.ResumeLayout(false);
            this.MainTableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel MainTableLayoutPanel;
        private System.Windows.Forms.Label TLabel;
        private System.Windows.Forms.Panel CPanel;
        private System.Windows.Forms.Label InvertedLabel;
    }
}
