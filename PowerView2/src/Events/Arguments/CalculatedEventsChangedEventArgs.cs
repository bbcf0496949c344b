/*
 * Pairs a QUANTITY value with a count as an immutable payload; it does not derive from EventArgs.
 */
namespace PowerView2.Events.Arguments
{
    public class CalculatedEventsChangedEventArgs
    {
        public QUANTITY Quantity { get; private set; }
        public int      Count    { get; private set; }

        public CalculatedEventsChangedEventArgs(QUANTITY TheQuantity, int TheCount)
        {
            Quantity = TheQuantity;
            Count    = TheCount;
        }
    }
}
