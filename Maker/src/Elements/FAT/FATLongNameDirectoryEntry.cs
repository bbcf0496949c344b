/*
 * Lays a 32-byte long-name directory entry over the same size as FATDirectoryEntry, whose explicit
 * cast builds this struct by round-tripping the entry's bytes through FATEndianConverter.
 * LDIR_Attr shares offset 11 with DIR_Attr, so both views read the same attribute byte.
 */
using Maker.Elements.FAT.Field;

namespace Maker.Elements.FAT
{
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Explicit, Pack = 1, Size = 32)]
    internal struct FATLongNameDirectoryEntry
    {
        public static readonly int Length = System.Runtime.InteropServices.Marshal.SizeOf(typeof(FATLongNameDirectoryEntry));

        [System.Runtime.InteropServices.FieldOffset(0)]
        public byte /* B */ LDIR_Ord;
        
        [System.Runtime.InteropServices.FieldOffset(1)]        
        public FATLongNamePortion1 LDIR_Name1;

        [System.Runtime.InteropServices.FieldOffset(11)]
        public FATFileAttribute LDIR_Attr;

        [System.Runtime.InteropServices.FieldOffset(13)]
        public byte /* B */ LDIR_Chksum;
        
        [System.Runtime.InteropServices.FieldOffset(14)]
        public FATLongNamePortion2 LDIR_Name2;

        [System.Runtime.InteropServices.FieldOffset(28)]
        public FATLongNamePortion3 LDIR_Name3;   
    }
}
