/*
 * Handler signature for WiFi updates with UpdateWiFiEventArgs.
 */
using PowerView2.Events.Arguments;

namespace PowerView2.Events.Handlers
{
    public delegate void UpdateWiFiEventHandler(object sender, UpdateWiFiEventArgs e);
}
