/*
 * Holds an enabled flag, the calculated events tab, and whether only the shown quantity is
 * exported.
 */
using PowerView2.Tabs;

namespace PowerView2.Elements.PQD.Details.Detailed
{
    public class PQDCalculatedEventDetails
    {
        public bool Enabled { get; set; }

        public CalculatedEventsTab Calculated { get; set; }

        public bool ShownQuantityOnly { get; set; }
    }
}
