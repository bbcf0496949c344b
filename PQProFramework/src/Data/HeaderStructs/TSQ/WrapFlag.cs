/*
 * Codes for what happens when full: stop, circular, or restart (0x0020).
 */
namespace PQProFramework.Data.HeaderStructs.TSQ
{
    public enum WrapFlag : ushort
    {
        StopWhenFull = 0x0000,
        Circular = 0x0001,
        RestartWhenFull = 0x0020
    }
}
