/*
 * Declares ten named tab types, valued 0 to 9 in declaration order.
 */
namespace PowerView2
{
    public enum TABTYPE
    {
        TREND,
        WAVEFORM,
        VOLTAGE_SPIKE,
        VOLTAGE_UO,
        CURRENT_INRUSH,
        VECTOR,
        ERROR,
        NONE,
        BT_GAUGE,
        BT_INSTRUMENT,
    }

}
