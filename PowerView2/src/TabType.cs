/*
 * Lists tab kinds for trend, waveform, inrush, spike and UO, vector, instruments and gauges, 3D
 * harmonics, calculated events, IEC and network instruments; NONE is last, so the default is
 * TREND.
 */
namespace PowerView2
{
    public enum TabType
    {
        TREND,
        WAVEFORM,
        CURRENT_INRUSH,
        VOLTAGE_SPIKE,
        VOLTAGE_UO,
        VECTOR,
        BT_INSTRUMENT,
        BT_INSTRUMENT_EPSD,
        BT_GAUGE,
        REMOTE_BT_INSTRUMENT,
        HARM_3D,
        CW_CURRENT_INRUSH,
        CW_VOLTAGE_SPIKE,
        CW_VOLTAGE_UO,
        CALCULATED_EVENTS,
        IEC_61000,
        INET_LOCAL_INSTRUMENT,
        INET_ROUTER_INSTRUMENT,
        INET_HOTSPOT_INSTRUMENT,
        NONE
    }
}
