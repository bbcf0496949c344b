/*
 * Lists harmonic mode choices; None is first, so it is the default.
 */
namespace PowerView2.Constants
{
    public enum HarmonicMode
    {
        None,
        Normal,
        Aggregation
    }
}
