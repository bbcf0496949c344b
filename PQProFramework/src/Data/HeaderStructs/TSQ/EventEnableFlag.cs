/*
 * Bits 5 to 7 of a 16-bit word enable events; 0x00C0 enables undervoltage/overvoltage and inrush.
 */
using System;

namespace PQProFramework.Data.HeaderStructs.TSQ
{

    [Flags]
    public enum EventEnableFlag : ushort
    {
        SpikeDetect             = 0x0020, 
        UnderOverVolt           = 0x0040,
        CurrentInrush           = 0x0080
    }
}
