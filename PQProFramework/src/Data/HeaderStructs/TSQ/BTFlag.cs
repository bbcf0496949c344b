/*
 * Combinable bits in a 16-bit word; 0x0003 means BTEnabled and BTConnected.
 */
using System;

namespace PQProFramework.Data.HeaderStructs.TSQ
{

    [Flags]
    public enum BTFlag : ushort
    {
        BTEnabled = 0x0001,
        BTConnected = 0x0002,
        BTTransfer = 0x0004,
        BTCalibrate = 0x0008,
    }

}
