/*
 * Lists report kinds; Trend is first and is therefore the default value.
 */
namespace PowerView2
{
    public enum ReportType
    {
        Trend,
        Demand,
        Harmonics,
        Events,
        CalculatedEvents,
        Limits,
        Waveforms,
        Instantaneous,
        IEC61000,
    }
}
