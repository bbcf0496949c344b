namespace PQProFramework.Elements.EP.Transmitter.Window.Helper
{
    partial class EPDiscoverPicture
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
            this.AnimationQualityPictureBox = new PQProFramework.Controls.QualityPictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.AnimationQualityPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // AnimationQualityPictureBox
            // 
            this.AnimationQualityPictureBox.BackColor = System.Drawing.Color.Black;
            this.AnimationQualityPictureBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.AnimationQualityPictureBox.Image = global::PQProFramework.Properties.Resources.discover_epsd;
            this.AnimationQualityPictureBox.Location = new System.Drawing.Point(0, 0);
            this.AnimationQualityPictureBox.Name = "AnimationQualityPictureBox";
            this.AnimationQualityPictureBox.Size = new System.Drawing.Size(256, 256);
            this.AnimationQualityPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.AnimationQualityPictureBox.TabIndex = 1;
            this.AnimationQualityPictureBox.TabStop = false;
            // 
            // EPDiscoverPicture
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.AnimationQualityPictureBox);
            this.Name = "EPDiscoverPicture";
            this.Size = new System.Drawing.Size(256, 256);
            ((System.ComponentModel.ISupportInitialize)(this.AnimationQualityPictureBox)).EndInit();
            this.ResumeLayout(false);
        }

        private PQProFramework.Controls.QualityPictureBox AnimationQualityPictureBox;
    }
}
