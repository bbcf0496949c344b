using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Maker.Elements.FAT;
using Maker.Elements.FAT._32;
using Maker.Elements.FAT.Field;
using Maker.Elements.LogicalDrive;
using Maker.Formatters;
using Maker.Imports;
using Maker.Streams;

namespace Maker.Components
{
    /// <summary>
    /// Makes a card: formats the drive FAT32 and writes one file into its root directory through
    /// the raw volume, its data in free clusters chained in every FAT copy.
    /// </summary>
    internal class CardCreator : Component
    {
        private const string FileSystem = "FAT32";
        private const string VolumeLabel = "CARD";
        private const int BlockSize = 4096;
        /// <summary>
        /// FAT32 entries use only their low 28 bits. Masking with this value ignores the top four
        /// bits when testing for a free cluster, and the same value is written as the end-of-chain
        /// mark.
        /// </summary>
        private const uint EndOfChain = 0x0FFFFFFF;
        private const string ShortNameCharacters = "ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789$%'-_@~`!(){}^#&";
        private static readonly TimeSpan ReadyTimeout = TimeSpan.FromSeconds(30);

        public CardCreator(IContainer TheContainer)
        {
            TheContainer.Add(this);
        }

        /// <summary>
        /// Everything on the drive is lost. The file is read before the format, so a file that
        /// can't be read leaves the card untouched.
        /// </summary>
        public void Create(LogicalDriveInformation TheLogicalDrive, string ThePath, string TheMessage)
        {
            var TheData = File.ReadAllBytes(ThePath);
            var TheDriveName = TheLogicalDrive.Information.Name;

            if (TheLogicalDrive.GetFlags().HasFlag(WindowsImport.FileSystemFlags.FILE_READ_ONLY_VOLUME))
                throw new IOException("The card is write-protected.");

            LogicalDriveFormatter.Format(TheDriveName, FileSystem, VolumeLabel, true);
            // The raw volume is opened only once the freshly formatted drive reports ready, or the
            // open can fail while the format is still settling.
            LogicalDriveMonitor.WaitForReady(TheDriveName, FileAccess.ReadWrite, ReadyTimeout);

            using (var TheStream = new BufferedDeviceStream(DrivePathFormatter.FormatLogicalDrivePath(TheDriveName), FileAccess.ReadWrite, BlockSize))
                WriteFile(TheStream, Path.GetFileName(ThePath), TheData, DateTime.Now);

            MessageBox.Show(TheMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Writes the file into a FAT32 volume whose boot sector is at the stream's start. The
        /// entries go into the first run of free slots in the root directory's first cluster, and
        /// the FSInfo sector's free count and next free hint follow the clusters taken.
        /// </summary>
        internal static void WriteFile(Stream TheStream, string TheFileName, byte[] TheData, DateTime TheTime)
        {
            var TheBPB = FATEndianConverter.ConvertBytesToStructure<FAT32BPB>(ReadBytes(TheStream, 0, FAT32BPB.Length));
            long TheSectorSize = TheBPB.Common.BPB_BytsPerSec;
            // With 512-byte sectors and 8 sectors per cluster this is 4096 bytes.
            long TheClusterSize = TheSectorSize * TheBPB.Common.BPB_SecPerClus;
            long TheFATPosition = TheBPB.Common.BPB_RsvdSecCnt * TheSectorSize;
            long TheFATSize = TheBPB.BPB_FATSz32 * TheSectorSize;
            // The data region follows the reserved sectors and all FAT copies, and cluster 2
            // starts at this position.
            long TheDataPosition = TheFATPosition + TheBPB.Common.BPB_NumFATs * TheFATSize;
            // Clusters are numbered from 2. A volume holding N data clusters therefore has
            // clusters 2 to N + 1, hence the + 1.
            long TheLastCluster = (TheBPB.Common.BPB_TotSec32 * TheSectorSize - TheDataPosition) / TheClusterSize + 1;

            var TheClusters = new List<uint>();

            // Clusters 0 and 1 are reserved, so the search starts at 2. It stops once the
            // collected clusters cover the data. Empty data takes no cluster, and the entry then
            // gets cluster 0.
            for (uint TheCluster = 2; TheClusters.Count * TheClusterSize < TheData.Length; TheCluster++)
            {
                if (TheCluster > TheLastCluster)
                    throw new IOException("The card is too small for the file.");

                // Only the first FAT is read to find free clusters. The loop below writes every
                // copy, so the copies stay identical.
                if ((ReadUInt32(TheStream, TheFATPosition + TheCluster * 4) & EndOfChain) == 0)
                    TheClusters.Add(TheCluster);
            }

            for (var TheIndex = 0; TheIndex < TheClusters.Count; TheIndex++)
            {
                // Each cluster points to the next one taken, and the last points to EndOfChain.
                // The chain can skip over used clusters.
                var TheNext = TheIndex + 1 < TheClusters.Count ? TheClusters[TheIndex + 1] : EndOfChain;

                for (var TheFAT = 0; TheFAT < TheBPB.Common.BPB_NumFATs; TheFAT++)
                    WriteBytes(TheStream, TheFATPosition + TheFAT * TheFATSize + TheClusters[TheIndex] * 4, GetBytes(TheNext));

                var TheOffset = TheIndex * TheClusterSize;
                // Cluster 2 is the first cluster of the data region, hence the - 2.
                TheStream.Position = TheDataPosition + (TheClusters[TheIndex] - 2) * TheClusterSize;
                // The last cluster gets only the remaining bytes. Example: 5000 bytes in 4096-byte
                // clusters writes 4096, then 904, and the rest of that cluster keeps its old
                // content.
                TheStream.Write(TheData, (int)TheOffset, (int)Math.Min(TheClusterSize, TheData.Length - TheOffset));
            }

            var TheEntries = CreateDirectoryEntries(TheFileName, TheClusters.FirstOrDefault(), (uint)TheData.Length, TheTime);
            // This is the long-name entries plus the one short entry.
            var TheSlots = TheEntries.Length / FATDirectoryEntry.Length;
            var TheRootPosition = TheDataPosition + (TheBPB.BPB_RootClus - 2) * TheClusterSize;
            var TheRun = 0;
            var TheSlot = 0;

            // Only the root's first cluster is searched, and the slots must be consecutive. The
            // loop ends one past the run, so 3 slots free at 5, 6 and 7 leave TheSlot at 8, and
            // the write goes to 5.
            for (; TheSlot < TheClusterSize / FATDirectoryEntry.Length && TheRun < TheSlots; TheSlot++)
            {
                var TheEntry = FATEndianConverter.ConvertBytesToStructure<FATDirectoryEntry>(ReadBytes(TheStream, TheRootPosition + TheSlot * FATDirectoryEntry.Length, FATDirectoryEntry.Length));
                // Any used slot restarts the count.
                TheRun = TheEntry.IsFree ? TheRun + 1 : 0;
            }

            if (TheRun < TheSlots)
                throw new IOException("The card's root directory has no room for the file.");

            WriteBytes(TheStream, TheRootPosition + (TheSlot - TheSlots) * FATDirectoryEntry.Length, TheEntries);

            var TheInformationPosition = TheBPB.BPB_FSInfo * TheSectorSize;
            // FSInfo keeps the free cluster count at byte 488 and the next-free hint at byte 492
            // of its sector.
            var TheFreeCount = ReadUInt32(TheStream, TheInformationPosition + 488);

            // 0xFFFFFFFF means the count is unknown, so it is left as it is.
            if (TheFreeCount != 0xFFFFFFFF)
                WriteBytes(TheStream, TheInformationPosition + 488, GetBytes(TheFreeCount - (uint)TheClusters.Count));

            if (TheClusters.Count > 0)
                WriteBytes(TheStream, TheInformationPosition + 492, GetBytes(TheClusters.Last() + 1));

            // Buffered blocks must reach the volume before the stream is closed.
            TheStream.Flush();
        }

        /// <summary>
        /// Gives the long-name entries, last part first, followed by the short entry they belong
        /// to. The long name is held in 13-character parts, ended by 0x0000 and padded with 0xFFFF.
        /// </summary>
        internal static byte[] CreateDirectoryEntries(string TheFileName, uint TheCluster, uint TheSize, DateTime TheTime)
        {
            var TheShortName = GetShortName(TheFileName);
            byte TheChecksum = 0;

            foreach (var TheByte in TheShortName)
                TheChecksum = (byte)(((TheChecksum & 1) << 7) + (TheChecksum >> 1) + TheByte);

            // This is a ceiling division: a 20-character name needs 2 entries, and a 13-character
            // name needs 1.
            var TheCount = (TheFileName.Length + 12) / 13;
            var TheCharacters = Enumerable.Repeat((byte)0xFF, TheCount * 26).ToArray();
            // The 0x0000 terminator is added only when the name doesn't fill its last part
            // exactly. A name of 13, 26, … characters has neither terminator nor padding.
            var TheNameBytes = Encoding.Unicode.GetBytes(TheFileName.Length % 13 == 0 ? TheFileName : TheFileName + "\0");
            var TheEntries = new byte[(TheCount + 1) * FATDirectoryEntry.Length];

            Array.Copy(TheNameBytes, TheCharacters, TheNameBytes.Length);

            for (var TheIndex = 0; TheIndex < TheCount; TheIndex++)
            {
                // Entries are laid out from the highest order down. The first one written carries
                // 0x40, which marks it as the last part of the name.
                var TheOrder = TheCount - TheIndex;
                // Each part is 26 bytes, split 10/12/4 into 5, 6 and 2 characters.
                var TheOffset = (TheOrder - 1) * 26;
                var TheEntry = new FATLongNameDirectoryEntry
                {
                    LDIR_Ord = (byte)(TheIndex == 0 ? TheOrder | 0x40 : TheOrder),
                    LDIR_Name1 = FATEndianConverter.ConvertBytesToStructure<FATLongNamePortion1>(GetRange(TheCharacters, TheOffset, 10)),
                    LDIR_Attr = FATFileAttribute.LONG_NAME,
                    LDIR_Chksum = TheChecksum,
                    LDIR_Name2 = FATEndianConverter.ConvertBytesToStructure<FATLongNamePortion2>(GetRange(TheCharacters, TheOffset + 10, 12)),
                    LDIR_Name3 = FATEndianConverter.ConvertBytesToStructure<FATLongNamePortion3>(GetRange(TheCharacters, TheOffset + 22, 4))
                };

                FATEndianConverter.ConvertStructureToBytes(TheEntry).CopyTo(TheEntries, TheIndex * FATDirectoryEntry.Length);
            }

            // Year − 1980 goes in bits 9–15, the month in bits 5–8 and the day in bits 0–4.
            var TheDate = (ushort)(((TheTime.Year - 1980) << 9) | (TheTime.Month << 5) | TheTime.Day);
            // Seconds are stored in 2-second units, so an odd second is rounded down.
            var TheClock = (ushort)((TheTime.Hour << 11) | (TheTime.Minute << 5) | (TheTime.Second / 2));
            var TheShortEntry = new FATDirectoryEntry
            {
                DIR_Name = FATEndianConverter.ConvertBytesToStructure<FATShortName>(TheShortName),
                DIR_Attr = FATFileAttribute.ARCHIVE,
                DIR_CrtTime = TheClock,
                DIR_CrtDate = TheDate,
                DIR_LstAccDate = TheDate,
                DIR_FstClusHI = (ushort)(TheCluster >> 16),
                DIR_WrtTime = TheClock,
                DIR_WrtDate = TheDate,
                DIR_FstClusLO = (ushort)TheCluster,
                DIR_FileSize = TheSize
            };

            FATEndianConverter.ConvertStructureToBytes(TheShortEntry).CopyTo(TheEntries, TheCount * FATDirectoryEntry.Length);

            return TheEntries;
        }

        /// <summary>
        /// Upper-cases the name and drops the characters a short name can't hold. A name that
        /// loses anything more becomes the first six characters of its base and "~1", so
        /// "Options 2024.pql" gives "OPTION~1PQL".
        /// </summary>
        private static byte[] GetShortName(string TheFileName)
        {
            var TheBase = Path.GetFileNameWithoutExtension(TheFileName).ToUpperInvariant();
            var TheExtension = Path.GetExtension(TheFileName).TrimStart('.').ToUpperInvariant();
            // Spaces and dots are not in the allowed set, so they are dropped here.
            var TheShortBase = new string(TheBase.Where(TheCharacter => ShortNameCharacters.IndexOf(TheCharacter) >= 0).ToArray());
            var TheShortExtension = new string(TheExtension.Where(TheCharacter => ShortNameCharacters.IndexOf(TheCharacter) >= 0).ToArray());

            if (TheShortBase != TheBase || TheShortBase.Length > 8 || TheShortExtension != TheExtension || TheShortExtension.Length > 3)
                TheShortBase = TheShortBase.Substring(0, Math.Min(6, TheShortBase.Length)) + "~1";

            // This gives 11 bytes: the base padded with spaces to 8, then the extension cut to 3
            // and padded.
            return Encoding.ASCII.GetBytes(TheShortBase.PadRight(8) + TheShortExtension.Substring(0, Math.Min(3, TheShortExtension.Length)).PadRight(3));
        }

        private static byte[] GetRange(byte[] TheBytes, int TheOffset, int TheCount)
        {
            var TheRange = new byte[TheCount];
            Array.Copy(TheBytes, TheOffset, TheRange, 0, TheCount);
            return TheRange;
        }

        /// <summary>
        /// Gives the 4 bytes of a FAT entry or FSInfo count in disk order (little-endian).
        /// </summary>
        private static byte[] GetBytes(uint TheValue)
        {
            return new[] { (byte)TheValue, (byte)(TheValue >> 8), (byte)(TheValue >> 16), (byte)(TheValue >> 24) };
        }

        private static uint ReadUInt32(Stream TheStream, long ThePosition)
        {
            var TheBytes = ReadBytes(TheStream, ThePosition, 4);
            // The bytes are read little-endian, as FAT and FSInfo store them.
            return (uint)(TheBytes[0] | TheBytes[1] << 8 | TheBytes[2] << 16 | TheBytes[3] << 24);
        }

        private static byte[] ReadBytes(Stream TheStream, long ThePosition, int TheCount)
        {
            var TheBytes = new byte[TheCount];
            var TheTotal = 0;
            var TheRead = 0;

            TheStream.Position = ThePosition;

            // Read may return fewer bytes than asked for, so it is repeated until the count is met
            // or the stream ends.
            while (TheTotal < TheCount && (TheRead = TheStream.Read(TheBytes, TheTotal, TheCount - TheTotal)) > 0)
                TheTotal += TheRead;

            if (TheTotal < TheCount)
                throw new EndOfStreamException();

            return TheBytes;
        }

        private static void WriteBytes(Stream TheStream, long ThePosition, byte[] TheBytes)
        {
            TheStream.Position = ThePosition;
            TheStream.Write(TheBytes, 0, TheBytes.Length);
        }
    }
}
