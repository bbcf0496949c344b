/*
 * Handler signature for limit notifications with LimitEventArgs.
 */
using PowerView2.Events.Arguments;

namespace PowerView2.Events.Handlers
{
    public delegate void LimitEventHandler(object sender, LimitEventArgs e);
}
