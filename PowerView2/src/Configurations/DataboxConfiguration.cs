/*
 * Serializable, read-only set of fill, line and font colours plus a font for data boxes. Private
 * setters mean only the constructor sets them.
 */
using System;
using System.Drawing;

namespace PowerView2.Configurations
{
    [Serializable]
    public class DataboxConfiguration
    {
        public Color Colour { get; private set; }
        public Color LineColour { get; private set; }
        public Color FontColour { get; private set; }
        public Font Font { get; private set; }

        public DataboxConfiguration(Color TheColour,
                                    Color TheLineColour,
                                    Color TheFontColour,
                                    Font TheFont)
        {
            Colour = TheColour;
            LineColour = TheLineColour;
            FontColour = TheFontColour;
            Font = TheFont;
        }
    }
}
