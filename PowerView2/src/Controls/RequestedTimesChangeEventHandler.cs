/*
 * Handler signature for requested time changes and their arguments.
 */
namespace PowerView2.Controls
{
    public delegate void RequestedTimesChangeEventHandler(object Sender, RequestedTimesChangeEventArgs EventArguments);
}
