namespace PowerView2.Controls
{
    partial class ColouredHarmonicControl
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
            this.NumberLabel = new System.Windows.Forms.Label();
            this.ColourPictureBox = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.ColourPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // NumberLabel
            // 
            this.NumberLabel.AutoSize = true;
            this.NumberLabel.Location = new System.Drawing.Point(15, 6);
            this.NumberLabel.Name = "NumberLabel";
            this.NumberLabel.Size = new System.Drawing.Size(64, 13);
            this.NumberLabel.TabIndex = 0;
            this.NumberLabel.Text = "000000.000";
            // 
            // ColourPictureBox
            // 
            this.ColourPictureBox.BackColor = System.Drawing.Color.White;
            this.ColourPictureBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ColourPictureBox.Location = new System.Drawing.Point(85, 3);
            this.ColourPictureBox.Name = "ColourPictureBox";
            this.ColourPictureBox.Size = new System.Drawing.Size(24, 19);
            this.ColourPictureBox.TabIndex = 3;
            this.ColourPictureBox.TabStop = false;
            this.ColourPictureBox.Click += new System.EventHandler(this.ColourPictureBox_Click);
            // 
            // ColouredHarmonicControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ColourPictureBox);
            this.Controls.Add(this.NumberLabel);
            this.Name = "ColouredHarmonicControl";
            this.Size = new System.Drawing.Size(125, 25);
            ((System.ComponentModel.ISupportInitialize)(this.ColourPictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label NumberLabel;
        private System.Windows.Forms.PictureBox ColourPictureBox;
    }
}
