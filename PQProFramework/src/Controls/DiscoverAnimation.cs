/*
 * A user control that shows the discover_pqpro resource image over black, zoomed to fill the
 * control and drawn by a QualityPictureBox with high-quality scaling.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PQProFramework.Properties;

namespace PQProFramework.Controls
{
    public class DiscoverAnimation : UserControl
    {
        public DiscoverAnimation()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private IContainer components;

        private void InitializeComponent()
        {
            this.AnimationQualityPictureBox = new QualityPictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.AnimationQualityPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // AnimationQualityPictureBox
            // 
            this.AnimationQualityPictureBox.BackColor = Color.Black;
            this.AnimationQualityPictureBox.Dock = DockStyle.Fill;
            this.AnimationQualityPictureBox.Image = Resources.discover_pqpro;
            this.AnimationQualityPictureBox.Location = new Point(0, 0);
            this.AnimationQualityPictureBox.Name = "AnimationQualityPictureBox";
            this.AnimationQualityPictureBox.Size = new Size(256, 256);
            this.AnimationQualityPictureBox.SizeMode = PictureBoxSizeMode.Zoom;
            this.AnimationQualityPictureBox.TabIndex = 0;
            this.AnimationQualityPictureBox.TabStop = false;
            // 
            // BluetoothDiscoverAnimation
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Control;
            this.Controls.Add(this.AnimationQualityPictureBox);
            this.Name = "BluetoothDiscoverAnimation";
            this.Size = new Size(256, 256);
            ((System.ComponentModel.ISupportInitialize)(this.AnimationQualityPictureBox)).EndInit();
            this.ResumeLayout(false);
        }

        private QualityPictureBox AnimationQualityPictureBox;
    }
}
