/*
 * Lists qualifier values; NONE sits mid-list, so the default value is AC, not NONE.
 */
namespace PowerView2
{
    public enum QUALIFIER
    {
        AC,
        DC,
        POWER,
        UNBAL,
        DEMAND,
        COST,
        HARMONICS,
        THD,
        NONE,
        ENERGY,
        TRANSIENT,
        TRANSIENTSUMMARY,
        TABLE,
    }
}
