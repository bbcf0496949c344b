/*
 * Labels for data entries: None first, then rate, cost and energy, numbered members, statistics,
 * import, export and net, cycle and minute spans, Above, Below and Within, and magnitude and
 * angle.
 */
namespace PowerView2.Elements.Data.Enumerations
{
    public enum DataEntryType
    {
        None,
        Rate,
        Cost,
        Energy,
        _1,
        _2,
        _3,
        _4,
        NEG,
        ZERO,
        Minimum,
        Average,
        Maximum,
        Import,
        Export,
        Net,
        _10_12Cycle,
        _150_180Cycle,
        _10Minute,
        Above,
        Below,
        Within,
        Magnitude,
        Angle,
    }
}
