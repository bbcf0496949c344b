/*
 * Handler signature for CW sag and swell updates and their arguments.
 */
using PowerView2.Events.Arguments;
using PowerView2.Records.EventRecords;

namespace PowerView2.Events.Handlers
{
    public delegate void UpdateCWSagSwellsEventHandler(object sender, UpdateCWSagSwellsEventArgs e);
}
