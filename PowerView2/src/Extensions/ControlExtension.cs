using System.Drawing;
using System.Windows.Forms;

namespace PowerView2.Extensions
{
    /// <summary>
    /// Extends the Control class.
    /// </summary>
    public static class ControlExtension
    {
        /// <summary>
        /// Provides a bitmap of the given control.
        /// </summary>
        /// <param name="source">The given control.</param>
        /// <returns>The provided bitmap of the given control.</returns>
        public static Bitmap GetBitmap(this Control source)
        {
            // Captures the whole control into a bitmap sized to the whole control.
            Bitmap Capture = new Bitmap(source.Width, source.Height);
            source.DrawToBitmap(Capture, new Rectangle(0, 0, source.Width, source.Height));
            return Capture;
        }
    }
}
