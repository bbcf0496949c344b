/*
 * Handler signature for calculated-event updates and their arguments.
 */
using PowerView2.Events.Arguments;

namespace PowerView2.Events.Handlers
{
    public delegate void UpdateCalculatedEventsEventHandler(object sender, UpdateCalculatedEventsEventArgs e);
}
