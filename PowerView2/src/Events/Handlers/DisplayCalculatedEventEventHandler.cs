/*
 * Handler signature for requests to display a calculated event.
 */
using PowerView2.Events.Arguments;

namespace PowerView2.Events.Handlers
{
    public delegate void DisplayCalculatedEventEventHandler(object sender, DisplayCalculatedEventEventArgs e);
}
