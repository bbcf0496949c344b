/*
 * Enum with six values; None comes first, so it is the zero default.
 */
using System.Windows.Forms;

namespace PowerView2.Forms
{
    public enum _3DHarmonicsSelected { None, Channels, Colours, Times, Harmonics, Magnitudes };
}
