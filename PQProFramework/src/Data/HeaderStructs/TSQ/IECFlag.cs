/*
 * Byte codes; 0x55 marks the field Unused, which is separate from None at 0x00.
 */
namespace PQProFramework.Data.HeaderStructs.TSQ
{
    public enum IECFlag : byte
    {
        Unused      = 0x55,
        None        = 0x00,
        IEC         = 0x01, 
        IECOnly     = 0x02
    }
}
