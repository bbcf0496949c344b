/*
 * Maps the first 36 bytes of a FAT boot sector, which every FAT variant shares, onto a struct
 * whose explicit offsets match the on-disk byte positions. FAT32BPB embeds it at offset 0.
 */
using Maker.Elements.FAT.Field;

namespace Maker.Elements.FAT
{
    /// <summary>
    /// The explicit layout with Size = 36 fixes both the field positions and the total size. That
    /// lets FATEndianConverter copy the struct to and from raw sector bytes with no padding in
    /// between.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Explicit, Pack = 1, Size = 36)]
    internal struct FATBPBCommon
    {
        /// <summary>
        /// Evaluates to 36, the marshaled size set by the StructLayout attribute.
        /// </summary>
        public static readonly int Length = System.Runtime.InteropServices.Marshal.SizeOf(typeof(FATBPBCommon));

        [System.Runtime.InteropServices.FieldOffset(0)]
        public FATJumpInstruction BS_jmpBoot;

        [System.Runtime.InteropServices.FieldOffset(3)]
        public FATOEMName BS_OEMName;

        [System.Runtime.InteropServices.FieldOffset(11)]
        public ushort /* W2B */ BPB_BytsPerSec;

        [System.Runtime.InteropServices.FieldOffset(13)]
        public byte /* B */ BPB_SecPerClus;

        [System.Runtime.InteropServices.FieldOffset(14)]
        public ushort /* W2B */ BPB_RsvdSecCnt;

        [System.Runtime.InteropServices.FieldOffset(16)]        
        public byte /* B */ BPB_NumFATs;

        [System.Runtime.InteropServices.FieldOffset(17)]
        public ushort /* W2B */ BPB_RootEntCnt;

        [System.Runtime.InteropServices.FieldOffset(19)]
        public ushort /* W2B */ BPB_TotSec16;

        [System.Runtime.InteropServices.FieldOffset(21)]
        public byte /* B */ BPB_Media;

        [System.Runtime.InteropServices.FieldOffset(22)]
        public ushort /* W2B */ BPB_FATSz16;

        [System.Runtime.InteropServices.FieldOffset(24)]
        public ushort /* W2B */ BPB_SecPerTrk;

        [System.Runtime.InteropServices.FieldOffset(26)]
        public ushort /* W2B */ BPB_NumHeads;

        /// <summary>
        /// Takes bytes 28 to 31, so BPB_TotSec32 starts right after at 32 and ends exactly at the
        /// 36-byte limit.
        /// </summary>
        [System.Runtime.InteropServices.FieldOffset(28)]
        public uint /* W2B */ BPB_HiddSec;

        [System.Runtime.InteropServices.FieldOffset(32)]
        public uint /* W2B */ BPB_TotSec32;        
    }
}
