namespace Maker.Elements.FAT.Field
{
    /// <summary>
    /// LDIR_Name3: characters 12–13 of the entry's 13 UTF-16 name characters.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
    internal struct FATLongNamePortion3
    {
        public ushort /* W2B */ Character1;
        public ushort /* W2B */ Character2;
    }
}
