using PowerView2.Imports;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PowerView2.Copiers
{
    /// <summary>
    /// Copies a control's on-screen pixels at physical resolution and scales them back to the
    /// control's logical size.
    /// </summary>
    public static class ScreenCopier
    {
        /// <exception cref = "System.Runtime.InteropServices.ExternalException">GDI+ is in an invalid state extracting dimensions from the image.</exception>
        /// <exception cref = "System.OutOfMemoryException">The file does not have a valid image format. -or- GDI+ does not support the pixel format of the file.</exception>
        public static Bitmap Copy(Control TheControl)
        {
            // These are logical coordinates, which differ from physical pixels when display
            // scaling is active for a process that is not DPI-aware.
            Point position = TheControl.PointToScreen(Point.Empty);
            Size size = TheControl.Size;

            Screen screen = Screen.FromControl(TheControl);

            Int32 currentDisplayWidth = screen.Bounds.Width;
            Int32 currentDisplayHeight = screen.Bounds.Height;

            IntPtr dc = IntPtr.Zero;
            // gdi32 is absent on Unix, where the display has no scaling: the copy is taken at scale 1.
            Boolean unix = Environment.OSVersion.Platform == PlatformID.Unix;
            try
            {
                // NOTE: When using DPI we need to use handles here
                if (!unix) dc = WindowsImport.CreateDC("DISPLAY", screen.DeviceName, IntPtr.Zero, IntPtr.Zero);

                // DESKTOPHORZRES/VERTRES give the physical pixel size, while Screen.Bounds gives
                // the scaled size. For example, 2560 / 1707 ≈ 1.5 at 150% scaling.
                Int32 width = unix ? currentDisplayWidth : WindowsImport.GetDeviceCaps(dc, WindowsImport.DeviceCapsItem.DESKTOPHORZRES);
                Int32 height = unix ? currentDisplayHeight : WindowsImport.GetDeviceCaps(dc, WindowsImport.DeviceCapsItem.DESKTOPVERTRES);

                Double percentageX = (Double)width / (Double)currentDisplayWidth;
                Double percentageY = (Double)height / (Double)currentDisplayHeight;

                // Flooring the origin and taking the ceiling of the size makes sure partial pixels
                // at the edges are still covered.
                Int32 sourceX = (Int32)Math.Floor(position.X * percentageX);
                Int32 sourceY = (Int32)Math.Floor(position.Y * percentageY);

                Int32 bitmapWidth = (Int32)Math.Ceiling(size.Width * percentageX);
                Int32 bitmapHeight = (Int32)Math.Ceiling(size.Height * percentageY);

                using (Bitmap sourceBitmap = new Bitmap(bitmapWidth, bitmapHeight))
                {
                    using (Graphics graphics = Graphics.FromImage(sourceBitmap))
                    {
                        graphics.CopyFromScreen(new Point(sourceX, sourceY), Point.Empty, new Size(bitmapWidth, bitmapHeight));

                        // Resampling to the logical size gives callers an image that matches the
                        // control's Size.
                        Bitmap result = new Bitmap(sourceBitmap, new Size(size.Width, size.Height));
                        return result;
                    }
                }
            }
            finally
            {
                // Runs even when CreateDC returned zero or an exception was thrown, so off Unix the
                // device context is always released; on Unix none was created.
                if (!unix) WindowsImport.DeleteDC(dc);
            }
        }
    }
}
