namespace PQProFramework.Forms.Wait {
    partial class WaitForm {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
			this.MessageLabel = new System.Windows.Forms.Label();
			this.WaitQualityPictureBox = new PQProFramework.Controls.QualityPictureBox();
			((System.ComponentModel.ISupportInitialize)(this.WaitQualityPictureBox)).BeginInit();
			this.SuspendLayout();
			// 
			// MessageLabel
			// 
			this.MessageLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.MessageLabel.Location = new System.Drawing.Point(12, 178);
			this.MessageLabel.Name = "MessageLabel";
			this.MessageLabel.Size = new System.Drawing.Size(201, 38);
			this.MessageLabel.TabIndex = 0;
			this.MessageLabel.Text = "?";
			this.MessageLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// WaitQualityPictureBox
			// 
			this.WaitQualityPictureBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.WaitQualityPictureBox.Image = global::PQProFramework.Properties.Resources.loader;
			this.WaitQualityPictureBox.Location = new System.Drawing.Point(50, 50);
			this.WaitQualityPictureBox.Name = "WaitQualityPictureBox";
			this.WaitQualityPictureBox.Size = new System.Drawing.Size(125, 125);
			this.WaitQualityPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.WaitQualityPictureBox.TabIndex = 1;
			this.WaitQualityPictureBox.TabStop = false;
			// 
			// WaitForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(225, 225);
			this.ControlBox = false;
			this.Controls.Add(this.MessageLabel);
			this.Controls.Add(this.WaitQualityPictureBox);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "WaitForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "?";
			this.TopMost = true;
			((System.ComponentModel.ISupportInitialize)(this.WaitQualityPictureBox)).EndInit();
			this.ResumeLayout(false);
		}

        #endregion

		private System.Windows.Forms.Label MessageLabel;
		private Controls.QualityPictureBox WaitQualityPictureBox;
    }
}
