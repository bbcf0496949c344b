/*
 * Byte flag: 0x00 false, 0x01 true, 0x55 Unused.
 */
namespace PQProFramework.Data.HeaderStructs.TSQ
{
    public enum UDFFlag : byte
    {
        Unused      = 0x55,
        False       = 0x00,
        True        = 0x01
    }
}
