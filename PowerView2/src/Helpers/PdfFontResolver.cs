using System;
using System.IO;
using PdfSharp.Fonts;

namespace PowerView2.Helpers
{
    /// <summary>
    /// Hands PdfSharp the fonts the PDF reports name from the DejaVu fonts installed on Linux:
    /// Courier New, whose tables count on one width for every character, becomes DejaVu Sans Mono,
    /// and any other family (Arial, the fonts of the report tables) becomes DejaVu Sans.
    /// </summary>
    public class PdfFontResolver : IFontResolver
    {
        static readonly string FontFolder = "/usr/share/fonts/truetype/dejavu";

        public FontResolverInfo ResolveTypeface(string familyName, bool isBold, bool isItalic)
        {
            string face = familyName.StartsWith("Courier", StringComparison.OrdinalIgnoreCase) ? "DejaVuSansMono" : "DejaVuSans";
            return new FontResolverInfo(isBold ? face + "-Bold" : face, false, isItalic);
        }

        public byte[] GetFont(string faceName)
        {
            return System.IO.File.ReadAllBytes(Path.Combine(FontFolder, faceName + ".ttf"));
        }
    }
}
