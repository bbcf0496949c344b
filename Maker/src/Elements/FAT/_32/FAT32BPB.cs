/*
 * Describes a whole 512-byte FAT32 boot sector: the shared 36-byte FATBPBCommon at offset 0, the
 * FAT32-only fields after it, and a signature word in the last two bytes. Offsets 52 to 63 and
 * byte 65 carry no field.
 */
using Maker.Elements.FAT.Field;

namespace Maker.Elements.FAT._32
{
    /// <summary>
    /// Size = 512 makes Length and every marshaled buffer a full sector, so offset 510 names the
    /// final two bytes.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Explicit, Pack = 1, Size = 512)]
    internal struct FAT32BPB
    {
        public static readonly int Length = System.Runtime.InteropServices.Marshal.SizeOf(typeof(FAT32BPB));

        [System.Runtime.InteropServices.FieldOffset(0)]
        public FATBPBCommon Common;

        [System.Runtime.InteropServices.FieldOffset(36)]
        public uint /* W2B */ BPB_FATSz32;

        [System.Runtime.InteropServices.FieldOffset(40)]
        public ushort /* W2B */ BPB_ExtFlags;

        [System.Runtime.InteropServices.FieldOffset(42)]
        public ushort /* W2B */ BPB_FSVer;

        [System.Runtime.InteropServices.FieldOffset(44)]
        public uint /* W2B */ BPB_RootClus;

        [System.Runtime.InteropServices.FieldOffset(48)]
        public ushort /* W1B */ BPB_FSInfo;

        [System.Runtime.InteropServices.FieldOffset(50)]
        public ushort /* W1B */ BPB_BkBootSec;

        [System.Runtime.InteropServices.FieldOffset(64)]
        public byte /* B */ BS_DrvNum;

        [System.Runtime.InteropServices.FieldOffset(66)]
        public byte /* B */ BS_BootSig;

        [System.Runtime.InteropServices.FieldOffset(67)]
        public uint /* W2B */ BS_VolID;

        [System.Runtime.InteropServices.FieldOffset(71)]
        public FATVolumeLabel BS_VolLab;

        [System.Runtime.InteropServices.FieldOffset(82)]        
        public FATFileSystemType BS_FilSysType;

        /// <summary>
        /// When read through FATEndianConverter this ushort is swapped like the other fields, so it
        /// holds the little-endian value of bytes 510 and 511.
        /// </summary>
        [System.Runtime.InteropServices.FieldOffset(510)]
        public ushort /* B2H */ Signature_word;
    }
}
