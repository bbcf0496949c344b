/*
 * Serializable, read-only vector display settings. Nine quantities (V1 to V3, I1 to I3, and V12,
 * V23, V31) each have a selection flag and a colour, and three line types are stored for named
 * groups. All values come from the constructor and cannot change afterwards.
 */
using System;
using System.Drawing;
using Gigasoft.ProEssentials.Enums;

namespace PowerView2.Configurations
{
    [Serializable]
    public class VectorConfiguration
    {
        /// <summary>
        /// Each quantity is a pair of selected flag and colour, listed in the constructor's order.
        /// </summary>
        public Boolean V1Selected { get; private set; }
        public Color V1Colour { get; private set; }
        public Boolean V2Selected { get; private set; }
        public Color V2Colour { get; private set; }
        public Boolean V3Selected { get; private set; }
        public Color V3Colour { get; private set; }
        public Boolean I1Selected { get; private set; }
        public Color I1Colour { get; private set; }
        public Boolean I2Selected { get; private set; }
        public Color I2Colour { get; private set; }
        public Boolean I3Selected { get; private set; }
        public Color I3Colour { get; private set; }
        public Boolean V12Selected { get; private set; }
        public Color V12Colour { get; private set; }
        public Boolean V23Selected { get; private set; }
        public Color V23Colour { get; private set; }
        public Boolean V31Selected { get; private set; }
        public Color V31Colour { get; private set; }
        /// <summary>
        /// Only three line types are stored, one per named group rather than one per quantity.
        /// </summary>
        public LineType VoltagesLineStyle { get; private set; }
        public LineType CurrentsLineStyle { get; private set; }
        public LineType LLVoltagesLineStyle { get; private set; }

        /// <summary>
        /// Takes twenty-one positional parameters: nine flag and colour pairs, then the three line
        /// types. Because Boolean and Color repeat, a misordered argument compiles silently, so
        /// callers must match this order.
        /// </summary>
        public VectorConfiguration(Boolean TheV1Selected,
                                   Color TheV1Colour,
                                   Boolean TheV2Selected,
                                   Color TheV2Colour,
                                   Boolean TheV3Selected,
                                   Color TheV3Colour,
                                   Boolean TheI1Selected,
                                   Color TheI1Colour,
                                   Boolean TheI2Selected,
                                   Color TheI2Colour,
                                   Boolean TheI3Selected,
                                   Color TheI3Colour,
                                   Boolean TheV12Selected,
                                   Color TheV12Colour,
                                   Boolean TheV23Selected,
                                   Color TheV23Colour,
                                   Boolean TheV31Selected,
                                   Color TheV31Colour,
                                   LineType TheVoltagesLineStyle,
                                   LineType TheCurrentsLineStyle,
                                   LineType TheLLVoltagesLineStyle)
        {
            V1Selected = TheV1Selected;
            V1Colour = TheV1Colour;
            V2Selected = TheV2Selected;
            V2Colour = TheV2Colour;
            V3Selected = TheV3Selected;
            V3Colour = TheV3Colour;
            I1Selected = TheI1Selected;
            I1Colour = TheI1Colour;
            I2Selected = TheI2Selected;
            I2Colour = TheI2Colour;
            I3Selected = TheI3Selected;
            I3Colour = TheI3Colour;
            V12Selected = TheV12Selected;
            V12Colour = TheV12Colour;
            V23Selected = TheV23Selected;
            V23Colour = TheV23Colour;
            V31Selected = TheV31Selected;
            V31Colour = TheV31Colour;
            // Line types are assigned last, matching their place at the end of the parameter list.
            VoltagesLineStyle = TheVoltagesLineStyle;
            CurrentsLineStyle = TheCurrentsLineStyle;
            LLVoltagesLineStyle = TheLLVoltagesLineStyle;
        }
    }
}
