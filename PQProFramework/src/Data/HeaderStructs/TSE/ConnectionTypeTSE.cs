/*
 * TSE connection codes, numbered 4 to 8, differ from ConnectionType's numbering.
 */
namespace PQProFramework.Data.HeaderStructs.TSE
{
    public enum ConnectionTypeTSE : byte
    {
        _1P2W = 4,
        _1P3W = 5,
        _25E = 6,
        _3P4W = 7,
        _3P3W = 8
    }
}
