/*
 * Wraps a single count as an immutable payload that does not derive from EventArgs.
 */
namespace PowerView2.Events.Arguments
{
    public class CountEventArgs
    {
        public int Count { get; private set; }

        public CountEventArgs(int TheCount)
        {
            Count = TheCount;
        }
    }
}
