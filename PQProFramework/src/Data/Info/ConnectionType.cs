/*
 * Zero-based connection numbering, 0 to 7, separate from the TSQ and TSE byte codes.
 */
namespace PQProFramework.Data.Info
{
    public enum ConnectionType
    {
        _1P2W = 0,
        _1P3W = 1,
        _3P3W = 2,
        _3P4W = 3,
        _25E = 4,
        MBA2S = 5,
        MBA12S = 6,
        MBA16S = 7
    }
}
