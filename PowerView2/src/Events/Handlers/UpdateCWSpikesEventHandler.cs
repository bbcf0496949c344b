/*
 * Handler signature for CW spike updates and their arguments.
 */
using PowerView2.Events.Arguments;
using PowerView2.Records.EventRecords;

namespace PowerView2.Events.Handlers
{
    public delegate void UpdateCWSpikesEventHandler(object sender, UpdateCWSpikesEventArgs e);
}
