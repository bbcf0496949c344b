/*
 * Places three header structs end to end at offsets 0, 128 and 256, so each header gets a 128-byte
 * slot; a header over 128 bytes would overlap the next one.
 */
using System.Runtime.InteropServices;

namespace PQProFramework.Data.HeaderStructs.TSQ
{
    [StructLayout(LayoutKind.Explicit, Pack=1)]
    public struct FirstThreeHeadersStructTSQ
    {
        [FieldOffset(0)]     
        public Header1StructTSQ H1;

        [FieldOffset(128)]
        public Header2StructTSQ H2;

        [FieldOffset(256)]  
        public Header3StructTSQ H3;
    }
}
