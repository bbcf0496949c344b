namespace Maker.Elements.FAT.Field
{
    /// <summary>
    /// LDIR_Name2: characters 6–11 of the entry's 13 UTF-16 name characters.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
    internal struct FATLongNamePortion2
    {
        /// <summary>
        /// These are six UTF-16 units, 12 bytes in all. Pack = 1 keeps them without padding.
        /// </summary>
        public ushort /* W2B */ Character1;
        public ushort /* W2B */ Character2;
        public ushort /* W2B */ Character3;
        public ushort /* W2B */ Character4;
        public ushort /* W2B */ Character5;
        public ushort /* W2B */ Character6;
    }
}
