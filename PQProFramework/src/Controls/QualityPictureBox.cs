/*
 * A PictureBox that switches the paint Graphics to high-quality compositing, bicubic
 * interpolation, pixel offset and smoothing before the base class draws the image, so scaled
 * images such as zoomed ones render smoother.
 */
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace PQProFramework.Controls
{
    public class QualityPictureBox : PictureBox
    {
        public QualityPictureBox()
        {
            InitializeComponent();
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            pe.Graphics.CompositingQuality = CompositingQuality.HighQuality;
            pe.Graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
            pe.Graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;
            pe.Graphics.SmoothingMode = SmoothingMode.HighQuality;

            // The settings have to be in place before base.OnPaint, which does the actual drawing.
            base.OnPaint(pe);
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
            this.components = new System.ComponentModel.Container();
        }
    }
}
