/*
 * Handler signature for CW inrush updates and their arguments.
 */
using PowerView2.Events.Arguments;

namespace PowerView2.Events.Handlers
{
    public delegate void UpdateCWInrushesEventHandler(object sender, UpdateCWInrushesEventArgs e);
}
