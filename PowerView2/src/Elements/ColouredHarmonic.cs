/*
 * Pairs a harmonic order, which may be fractional, with a display colour; the number is fixed at
 * construction, while the colour can be changed afterwards.
 */
using System;
using System.Drawing;

namespace PowerView2.Elements
{
    [Serializable]
    public class ColouredHarmonic
    {
        private double _Number;

        public double Number
        {
            get { return _Number; }
        }

        private Color _Colour;

        public Color Colour
        {
            get { return _Colour; }
            set { _Colour = value; }
        }

        public ColouredHarmonic(double TheNumber, Color TheColour)
        {
            _Number = TheNumber;
            _Colour = TheColour;
        }
    }
}
