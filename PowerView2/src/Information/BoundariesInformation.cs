/*
 * Holds two MinMaxPair<double> values, X and Y, which only the constructor sets and callers can
 * only read.
 */
using PowerView2.Elements.Pair;

namespace PowerView2.Information
{
    public class BoundariesInformation
    {
        public MinMaxPair<double> X { get; private set; }
        public MinMaxPair<double> Y { get; private set; }

        public BoundariesInformation(MinMaxPair<double> TheX, MinMaxPair<double> TheY)
        {
            X = TheX;
            Y = TheY;
        }
    }
}
