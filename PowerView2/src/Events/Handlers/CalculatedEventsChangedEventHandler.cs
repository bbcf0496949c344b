/*
 * Handler signature for calculated-events-changed notifications and their arguments.
 */
using PowerView2.Events.Arguments;

namespace PowerView2.Events.Handlers
{
    public delegate void CalculatedEventsChangedEventHandler(object sender, CalculatedEventsChangedEventArgs e);
}
