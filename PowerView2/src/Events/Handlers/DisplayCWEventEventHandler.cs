/*
 * Handler signature for requests to display a CW event.
 */
using PowerView2.Events.Arguments;

namespace PowerView2.Events.Handlers
{
    public delegate void DisplayCWEventEventHandler(object sender, DisplayCWEventEventArgs e);
}
