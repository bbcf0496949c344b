/*
 * Connection codes are single bits, 1 to 16, plus ExtTigger at 0x40.
 */
namespace PQProFramework.Data.HeaderStructs.TSQ
{
    public enum ConnectionTypeTSQ : byte
    {
        _1P2W = 1,
        _1P3W = 2,
        _3P3W = 4,
        _3P4W = 8,
        _25E = 16,
        ExtTigger = 0x40
    }
}
