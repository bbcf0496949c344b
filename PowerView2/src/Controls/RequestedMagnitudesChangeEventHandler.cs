/*
 * Handler signature for requested magnitude changes and their arguments.
 */
namespace PowerView2.Controls
{
    public delegate void RequestedMagnitudesChangeEventHandler(object Sender, RequestedMagnitudesChangeEventArgs EventArguments);
}
