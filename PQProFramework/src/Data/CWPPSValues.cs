/*
 * Sequential layout with Pack 1 places twenty-four UInt32 values back to back with no padding, 96
 * bytes in all, in descending order from PPS24 at offset 0.
 */
using System;
using System.Runtime.InteropServices;

namespace PQProFramework.Data
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct CWPPSValues
    {
        //Contain up to 24 PPS values sequentially

        public UInt32 PPS24;
        public UInt32 PPS23;
        public UInt32 PPS22;
        public UInt32 PPS21;
        public UInt32 PPS20;
        public UInt32 PPS19;
        public UInt32 PPS18;
        public UInt32 PPS17;
        public UInt32 PPS16;
        public UInt32 PPS15;
        public UInt32 PPS14;
        public UInt32 PPS13;
        public UInt32 PPS12;
        public UInt32 PPS11;
        public UInt32 PPS10;
        public UInt32 PPS9;
        public UInt32 PPS8;
        public UInt32 PPS7;
        public UInt32 PPS6;
        public UInt32 PPS5;
        public UInt32 PPS4;
        public UInt32 PPS3;
        public UInt32 PPS2;
        /// <summary>
        /// Last 4-byte slot, offsets 92 to 95; reordering the fields would shift every value read
        /// from the raw bytes.
        /// </summary>
        public UInt32 PPS1;
    }
}
