namespace Maker.Elements.FAT.Field
{
    /// <summary>
    /// BS_OEMName: 8 characters naming the formatter, such as "MSWIN4.1".
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
    internal struct FATOEMName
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
