/*
 * Handler signature for requested channel changes and their arguments.
 */
namespace PowerView2.Controls
{
    public delegate void RequestedChannelsChangeEventHandler(object Sender, RequestedChannelsChangeEventArgs EventArguments);
}
