/*
 * Pairs a cell's text with its grid location. Its nested comparer orders entries row by row, then
 * by column within a row, which CSVTable uses to sort entries before writing.
 */
using System.Collections.Generic;
using System.Drawing;

namespace PowerView2.Elements.CSV.Table
{
    public class CSVTableEntry
    {
        // Properties
        public Point Location { get; private set; }
        public string Text { get; private set; }

        // Constructors
        public CSVTableEntry(Point TheLocation, string TheText)
        {
            Location = TheLocation;
            Text = TheText;
        }

        // Methods
        public override string ToString()
        {
            return Text;
        }

        // Classes
        public class Comparer : System.Collections.Generic.Comparer<CSVTableEntry>
        {
            public override int Compare(CSVTableEntry x, CSVTableEntry y)
            {
                // A negative result puts x first. For example, (2,1) against (0,3) gives 1-3 = -2,
                // so row 1 comes first.
                int Rows = x.Location.Y - y.Location.Y;
                if (Rows == 0)
                    Rows = x.Location.X - y.Location.X;
                return Rows;
            }
        }
    }
}
