/*
 * Only bit 0x0080 of the 16-bit word is named, marking availability.
 */
using System;

namespace PQProFramework.Data.RMSRecordStructs.TSQ
{
    [Flags]
    public enum PLLFlag : ushort
    {
        Available = 0x0080
    }
}
