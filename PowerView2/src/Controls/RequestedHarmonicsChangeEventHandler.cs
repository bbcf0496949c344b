/*
 * Handler signature for requested harmonic changes and their arguments.
 */
namespace PowerView2.Controls
{
    public delegate void RequestedHarmonicsChangeEventHandler(object Sender, RequestedHarmonicsChangeEventArgs EventArguments);
}
