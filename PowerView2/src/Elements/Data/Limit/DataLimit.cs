/*
 * Holds a minimum and a maximum as doubles, fixed when constructed and read-only afterwards;
 * nothing here orders or checks them.
 */
namespace PowerView2.Elements.Data.Limit
{
    public class DataLimit
    {
        // Variables
        private readonly double _Minimum;
        private readonly double _Maximum;

        // Properties
        public double Minimum => _Minimum;
        public double Maximum => _Maximum;

        // Constructors
        public DataLimit(double TheMinimum, double TheMaximum)
        {
            _Minimum = TheMinimum;
            _Maximum = TheMaximum;
        }
    }
}
