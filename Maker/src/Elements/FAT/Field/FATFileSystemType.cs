namespace Maker.Elements.FAT.Field
{
    /// <summary>
    /// BS_FilSysType: "FAT32   " on FAT32. It is informative only; the type follows from the
    /// cluster count.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
    internal struct FATFileSystemType
    {
        public byte Byte1;
        public byte Byte2;
        public byte Byte3;
        public byte Byte4;
        public byte Byte5;
        public byte Byte6;
        public byte Byte7;
        public byte Byte8;
    }
}
