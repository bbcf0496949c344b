/*
 * Lists how a TDD rated current is set: none, automatic or manual.
 */
namespace PowerView2.Constants
{
    public enum TDDRatedCurrentMode
    {
        None,
        Automatic,
        Manual
    }
}
