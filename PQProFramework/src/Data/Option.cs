/*
 * Sixteen option bits run from 0x8000 down to 0x01; the top seven are named and the rest are
 * spare. None (0) means no bit is set, and 0x8400 means OptionEnable plus WiFi.
 */
using System;

namespace PQProFramework.Data
{
    [Flags]
    public enum Option : ushort
    {
        OptionEnable = 0x8000,
        Bluetooth = 0x4000,
        GPS = 0x2000,
        MIV = 0x1000,
        CW = 0x800,
        WiFi = 0x400,

        Fix = 0x200,

        SpareH = 0x100,
        SpareI = 0x80,
        SpareJ = 0x40,
        SpareK = 0x20,
        SpareL = 0x10,
        SpareM = 0x08,
        SpareN = 0x04,
        SpareO = 0x02,
        SpareP = 0x01,
        None = 0x00
    }

}
