using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using PdfSharp.Drawing;

namespace PowerView2
{
    /// <summary>
    /// Extends the Image class for the PDF reports: PdfSharp draws only its own XImage, so a graph
    /// bitmap goes over to it as PNG through a stream. It stands in the program's root namespace, so
    /// every report page reaches it.
    /// </summary>
    public static class XImageExtension
    {
        /// <summary>
        /// Converts the given image to an XImage.
        /// </summary>
        /// <param name="This">The given image.</param>
        /// <returns>The same picture as an XImage.</returns>
        public static XImage ToXImage(this Image This)
        {
            MemoryStream Stream = new MemoryStream();
            This.Save(Stream, ImageFormat.Png);
            Stream.Position = 0;
            return XImage.FromStream(Stream);
        }
    }
}
