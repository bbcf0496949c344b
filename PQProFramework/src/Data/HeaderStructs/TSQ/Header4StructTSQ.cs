/*
 * Reserves a 1024-byte header block whose content is read through an OLDHeader4StructTSQ placed at
 * offset 0.
 */
using System.Runtime.InteropServices;

namespace PQProFramework.Data.HeaderStructs.TSQ
{
    [StructLayout(LayoutKind.Explicit, Pack = 1, Size = 1024)]
    public struct Header4StructTSQ
    {
        public static readonly int Length = Marshal.SizeOf(typeof(Header4StructTSQ));

        [FieldOffset(0)] public OLDHeader4StructTSQ OLDH4;
    }
}
