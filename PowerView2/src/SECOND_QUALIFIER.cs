/*
 * Lists second qualifier values; NONE sits mid-list, so the zero default is PERCENT_FUN instead.
 */
namespace PowerView2
{
    public enum SECOND_QUALIFIER
    {
        PERCENT_FUN,
        PERCENT_RMS,
        MAGNITUDE,
        WAVE,
        RMS,
        DEMAND_ONE_PER_INTEGRATION,
        DEMAND_NORMAL,
        DEMAND_XAXIS,
        NONE,
        CH4,
        WEEKLY,
        DAILY,
        INTERVAL,
    }
}
