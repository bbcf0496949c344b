namespace Maker.Elements.FAT.Field
{
    /// <summary>
    /// BS_VolLab: the volume label in 11 space-padded bytes, "NO NAME    " when none is set.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
    internal struct FATVolumeLabel
    {
        public byte Byte1;
        public byte Byte2;
        public byte Byte3;
        public byte Byte4;
        public byte Byte5;
        public byte Byte6;
        public byte Byte7;
        public byte Byte8;
        public byte Byte9;
        public byte Byte10;
        public byte Byte11;
    }
}
