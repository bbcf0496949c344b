namespace Maker.Elements.FAT.Field
{
    /// <summary>
    /// DIR_Name: an 8.3 name in 11 space-padded bytes, the base in bytes 1–8 and the
    /// extension in 9–11. Byte1 also marks the slot: 0xE5 is free, 0x00 is the last.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
    internal struct FATShortName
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
