namespace Maker.Elements.FAT.Field
{
    /// <summary>
    /// BS_jmpBoot: the 3-byte jump to the boot code, such as EB 58 90.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
    internal struct FATJumpInstruction
    {
        public byte Byte1;
        public byte Byte2;
        public byte Byte3;
    }
}
