/*
 * Serializable, read-only trend display settings. Four channels each have a selection flag, a
 * colour and a ProEssentials line type; MIN, MAX and AVG have a flag and a line type but no
 * colour. Only the constructor sets the values, so changing one means constructing a new instance.
 */
using System;
using System.Drawing;
using Gigasoft.ProEssentials.Enums;

namespace PowerView2.Configurations
{
    [Serializable]
    public class TrendConfiguration
    {
        /// <summary>
        /// Channel settings come in triples of selected flag, colour and line style, in the same
        /// order as the constructor parameters.
        /// </summary>
        public Boolean CH1Selected { get; private set; }
        public Color CH1Colour { get; private set; }
        public LineType CH1LineStyle { get; private set; }
        public Boolean CH2Selected { get; private set; }
        public Color CH2Colour { get; private set; }
        public LineType CH2LineStyle { get; private set; }
        public Boolean CH3Selected { get; private set; }
        public Color CH3Colour { get; private set; }
        public LineType CH3LineStyle { get; private set; }
        public Boolean CH4Selected { get; private set; }
        public Color CH4Colour { get; private set; }
        public LineType CH4LineStyle { get; private set; }
        /// <summary>
        /// MIN, MAX and AVG store only a selection flag and a line style.
        /// </summary>
        public Boolean MINSelected { get; private set; }
        public LineType MINLineStyle { get; private set; }
        public Boolean MAXSelected { get; private set; }
        public LineType MAXLineStyle { get; private set; }
        public Boolean AVGSelected { get; private set; }
        public LineType AVGLineStyle { get; private set; }

        /// <summary>
        /// Takes eighteen positional parameters with many repeated types. Swapping two Boolean,
        /// Color or LineType arguments still compiles but silently assigns a setting to the wrong
        /// channel, so callers must follow the declared order exactly.
        /// </summary>
        public TrendConfiguration(Boolean TheCH1Selected,
                                  Color TheCH1Colour,
                                  LineType TheCH1LineStyle,
                                  Boolean TheCH2Selected,
                                  Color TheCH2Colour,
                                  LineType TheCH2LineStyle,
                                  Boolean TheCH3Selected,
                                  Color TheCH3Colour,
                                  LineType TheCH3LineStyle,
                                  Boolean TheCH4Selected,
                                  Color TheCH4Colour,
                                  LineType TheCH4LineStyle,
                                  Boolean TheMINSelected,
                                  LineType TheMINLineStyle,
                                  Boolean TheMAXSelected,
                                  LineType TheMAXLineStyle,
                                  Boolean TheAVGSelected,
                                  LineType TheAVGLineStyle)
        {
            CH1Selected = TheCH1Selected;
            CH1Colour = TheCH1Colour;
            CH1LineStyle = TheCH1LineStyle;
            CH2Selected = TheCH2Selected;
            CH2Colour = TheCH2Colour;
            CH2LineStyle = TheCH2LineStyle;
            CH3Selected = TheCH3Selected;
            CH3Colour = TheCH3Colour;
            CH3LineStyle = TheCH3LineStyle;
            CH4Selected = TheCH4Selected;
            CH4Colour = TheCH4Colour;
            CH4LineStyle = TheCH4LineStyle;
            // The statistic entries follow the four channels, each as a flag and then a line
            // style.
            MINSelected = TheMINSelected;
            MINLineStyle = TheMINLineStyle;
            MAXSelected = TheMAXSelected;
            MAXLineStyle = TheMAXLineStyle;
            AVGSelected = TheAVGSelected;
            AVGLineStyle = TheAVGLineStyle;
        }
    }
}
