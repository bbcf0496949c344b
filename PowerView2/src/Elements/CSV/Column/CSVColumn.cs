/*
 * Defines the base type for columns that turn themselves into CSV cells placed at table positions.
 */
using System.Drawing;
using PowerView2.Elements.CSV.Table;

namespace PowerView2.Elements.CSV.Column
{
    public abstract class CSVColumn
    {
        public abstract CSVTableEntry[] GetEntries(Point TheLocation);
    }
}
