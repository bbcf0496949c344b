/*
 * Per-channel leading bits; Channel4Leading is 0x10, above TotalLeading at 0x08, so 0x11 means
 * channels 1 and 4.
 */
using System;

namespace PQProFramework.Data.RMSRecordStructs.TSQ
{
    [Flags]
    public enum PowerFlag : byte
    {
        Channel1Leading = 0x01,
        Channel2Leading = 0x02,
        Channel3Leading = 0x04,
        TotalLeading    = 0x08,
        Channel4Leading = 0x10,
    }
}
