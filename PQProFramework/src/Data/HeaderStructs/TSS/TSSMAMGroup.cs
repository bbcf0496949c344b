/*
 * Holds Min, Max and Avg of one value type back to back with no padding and marks them
 * little-endian; three Int16 values take 6 bytes.
 */
using System.Runtime.InteropServices;
using PQProFramework.Helpers;

namespace PQProFramework.Data.HeaderStructs.TSS
{
    [StructLayout(LayoutKind.Sequential, Pack=1)]
    [EndiannessAttribute(Endianness.LittleEndian)]
    public struct TSSMAMGroup<T> where T : struct
    {

        public T Min;
        public T Max;
        public T Avg;
        
    }

}
