/*
 * Serializable, read-only graph appearance: the ProEssentials grid style, grid, background and
 * font colours, a font, and two switches named Hints and Markers. Every property has a private
 * setter, so changing one means building a new instance with all seven values in constructor
 * order.
 */
using System;
using System.Drawing;
using Gigasoft.ProEssentials.Enums;

namespace PowerView2.Configurations
{
    [Serializable]
    public class GraphConfiguration
    {
        public GridStyle GridStyle { get; private set; }
        public Color GridColour { get; private set; }
        public Color BackgroundColour { get; private set; }
        public Color FontColour { get; private set; }
        public Font Font { get; private set; }
        public Boolean Hints { get; private set; }
        public Boolean Markers { get; private set; }

        /// <summary>
        /// The last two parameters are both Boolean, so swapping them still compiles.
        /// </summary>
        public GraphConfiguration(GridStyle TheGridStyle,
                                  Color TheGridColour,
                                  Color TheBackgroundColour,
                                  Color TheFontColour,
                                  Font TheFont,
                                  Boolean TheHints,
                                  Boolean TheMarkers)
        {
            GridStyle = TheGridStyle;
            GridColour = TheGridColour;
            BackgroundColour = TheBackgroundColour;
            FontColour = TheFontColour;
            Font = TheFont;
            Hints = TheHints;
            Markers = TheMarkers;
        }
    }
}
