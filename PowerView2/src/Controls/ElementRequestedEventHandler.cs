/*
 * Handler signature that receives the sender and an ElementRequestedEventArgs instance.
 */
namespace PowerView2.Controls
{
    public delegate void ElementRequestedEventHandler(object Sender, ElementRequestedEventArgs EventArguments);
}
