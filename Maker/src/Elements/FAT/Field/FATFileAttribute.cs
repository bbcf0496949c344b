namespace Maker.Elements.FAT.Field
{
    /// <summary>
    /// DIR_Attr and LDIR_Attr. LONG_NAME, the four low bits together, marks a long-name entry.
    /// </summary>
    [System.Flags]
    internal enum FATFileAttribute : byte
    {
        READ_ONLY = 0x01,
        HIDDEN = 0x02,
        SYSTEM = 0x04,
        VOLUME_ID = 0x08,
        DIRECTORY = 0x10,
        ARCHIVE = 0x20,
        LONG_NAME = READ_ONLY | HIDDEN | SYSTEM | VOLUME_ID
    }
}
