/*
 * Checks the FAT32 structures' conversion to and from disk bytes, and the directory entries
 * CardCreator builds for a long file name. The first test fills a boot sector, converts it with
 * FATEndianConverter, and checks field offsets and byte order in the 512 bytes before converting
 * back to an equal structure. The second test splits the returned entries into 32-byte slots and
 * checks the long-name slots against the short entry.
 */
using System;
using System.Text;
using Maker.Components;
using Maker.Elements.FAT;
using Maker.Elements.FAT._32;
using Maker.Elements.FAT.Field;
using Xunit;

namespace Tests.Maker
{
    public class FATTests
    {
        private static T FromText<T>(string Text) where T : struct
        {
            return FATEndianConverter.ConvertBytesToStructure<T>(Encoding.ASCII.GetBytes(Text));
        }

        [Fact]
        public void BootSectorGoesToDiskBytesAndBack()
        {
            var Sector = new FAT32BPB();
            Sector.Common.BS_jmpBoot = FATEndianConverter.ConvertBytesToStructure<FATJumpInstruction>(new byte[] { 0xEB, 0x58, 0x90 });
            Sector.Common.BS_OEMName = FromText<FATOEMName>("MSWIN4.1");
            Sector.Common.BPB_BytsPerSec = 512;
            Sector.Common.BPB_SecPerClus = 8;
            Sector.Common.BPB_RsvdSecCnt = 32;
            Sector.Common.BPB_NumFATs = 2;
            Sector.Common.BPB_TotSec32 = 0x00200000;
            Sector.BPB_FATSz32 = 0x3F8;
            Sector.BPB_RootClus = 2;
            Sector.BS_VolID = 0x12345678;
            Sector.BS_VolLab = FromText<FATVolumeLabel>("CARD       ");
            Sector.BS_FilSysType = FromText<FATFileSystemType>("FAT32   ");
            Sector.Signature_word = 0xAA55;

            var Bytes = FATEndianConverter.ConvertStructureToBytes(Sector);

            Assert.Equal(new[] { 36, 512, 32, 32 }, new[] { FATBPBCommon.Length, Bytes.Length, FATDirectoryEntry.Length, FATLongNameDirectoryEntry.Length });
            Assert.Equal(new byte[] { 0xEB, 0x58, 0x90 }, new ArraySegment<byte>(Bytes, 0, 3));
            Assert.Equal("MSWIN4.1", Encoding.ASCII.GetString(Bytes, 3, 8));
            // Offset 11 holds 512 bytes a sector as 0x00 0x02, lowest byte first, then 8 sectors a
            // cluster and the reserved count 32 as 32, 0.
            Assert.Equal(new byte[] { 0x00, 0x02, 8, 32, 0 }, new ArraySegment<byte>(Bytes, 11, 5));
            Assert.Equal(new byte[] { 0x00, 0x00, 0x20, 0x00 }, new ArraySegment<byte>(Bytes, 32, 4));
            Assert.Equal(new byte[] { 0x78, 0x56, 0x34, 0x12 }, new ArraySegment<byte>(Bytes, 67, 4));
            Assert.Equal("CARD       FAT32   ", Encoding.ASCII.GetString(Bytes, 71, 19));
            Assert.Equal(new byte[] { 0x55, 0xAA }, new ArraySegment<byte>(Bytes, 510, 2));
            Assert.Equal(Sector, FATEndianConverter.ConvertBytesToStructure<FAT32BPB>(Bytes));
        }

        [Fact]
        public void FileNameGivesLongNameEntriesAndShortEntry()
        {
            var Bytes = CardCreator.CreateDirectoryEntries("Options 2024.pql", 0x00010003, 1234, new DateTime(2024, 5, 17, 12, 31, 0));

            // "Options 2024.pql" has 16 characters. At 13 a long-name slot, it takes two slots
            // plus the short entry, so 96 bytes.
            Assert.Equal(3 * 32, Bytes.Length);

            var ShortBytes = new byte[32];
            Array.Copy(Bytes, 64, ShortBytes, 0, 32);
            var Short = FATEndianConverter.ConvertBytesToStructure<FATDirectoryEntry>(ShortBytes);
            Assert.Equal("OPTION~1PQL", Encoding.ASCII.GetString(Bytes, 64, 11));
            Assert.Equal(FATFileAttribute.ARCHIVE, Short.DIR_Attr);
            // The first cluster 0x00010003 splits into the high word 1 and the low word 3.
            Assert.Equal(new ushort[] { 1, 3 }, new[] { Short.DIR_FstClusHI, Short.DIR_FstClusLO });
            Assert.Equal(1234u, Short.DIR_FileSize);
            Assert.Equal(new DateTime(2024, 5, 17, 12, 31, 0), Short.WriteTimestamp);
            Assert.False(Short.IsFree);

            // The first slot holds the name's second part and is flagged as the last one.
            var FirstBytes = new byte[32];
            Array.Copy(Bytes, 0, FirstBytes, 0, 32);
            var Last = (FATLongNameDirectoryEntry)FATEndianConverter.ConvertBytesToStructure<FATDirectoryEntry>(FirstBytes);
            // 0x42 is the last-slot bit 0x40 with ordinal 2.
            Assert.Equal(0x42, Last.LDIR_Ord);
            Assert.Equal(FATFileAttribute.LONG_NAME, Last.LDIR_Attr);
            // The second part's "pql" is followed by a 0 terminator at character 4 and 0xFFFF
            // padding after it.
            Assert.Equal(new[] { 'p', '\0', '\uFFFF', '\uFFFF' }, new[] { (char)Last.LDIR_Name1.Character1, (char)Last.LDIR_Name1.Character4, (char)Last.LDIR_Name1.Character5, (char)Last.LDIR_Name3.Character2 });
            // The slot at offset 32 has ordinal 1 and holds the first 13 characters, in three
            // UTF-16 pieces at its offsets 1, 14 and 28.
            Assert.Equal(0x01, Bytes[32]);
            Assert.Equal("Options 2024.", Encoding.Unicode.GetString(Bytes, 33, 10) + Encoding.Unicode.GetString(Bytes, 46, 12) + Encoding.Unicode.GetString(Bytes, 60, 4));

            // The checksum rotates the running sum right by one bit before adding each of the
            // short name's 11 bytes. Each long-name slot carries it at its offset 13.
            byte Checksum = 0;
            for (var Index = 64; Index < 75; Index++)
                Checksum = (byte)(((Checksum & 1) << 7) + (Checksum >> 1) + Bytes[Index]);
            Assert.Equal(new[] { Checksum, Checksum }, new[] { Last.LDIR_Chksum, Bytes[45] });
        }
    }
}
