/*
 * Sixteen-bit index, 0 to 2, selecting one of three frequency settings.
 */
namespace PQProFramework.Data.HeaderStructs.TSQ
{
    public enum SystemFreq : ushort
    {
        Freq1 = 0,
        Freq2 = 1,
        Freq3 = 2
    }
}
