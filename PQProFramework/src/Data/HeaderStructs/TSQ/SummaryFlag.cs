/*
 * Summary byte codes where 0x55 means Unused and 0x00 means None.
 */
namespace PQProFramework.Data.HeaderStructs.TSQ
{
    public enum SummaryFlag : byte
    {
        Unused          = 0x55,
        None            = 0x00,
        RMS             = 0x01, 
        RMSAndTransient = 0x02
    }
}
