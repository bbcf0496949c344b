/*
 * Byte codes that select minutes or seconds as an interval's unit.
 */
namespace PQProFramework.Data.HeaderStructs.TSE
{
    public enum IntervalQuantityTSE : byte
    {
        Minutes = 2,
        Seconds = 34
    }
}
