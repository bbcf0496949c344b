/*
 * Handler signature for count notifications with CountEventArgs.
 */
using PowerView2.Events.Arguments;

namespace PowerView2.Events.Handlers
{
    public delegate void CountEventHandler(object sender, CountEventArgs e);
}
