/*
 * Builds the DRNW Get command, which uses the same frame as DRMS (sector address at 4, record
 * count at 8) but sizes and parses replies using a HeadersInfoTSS supplied by the caller. The
 * header never goes on the wire: it only sets PacketLengthExcludingChecksum through its
 * RecordLength and is handed to each EPDRNWResult in Handle.
 */
using PQProFramework.Data.Info.TSS;
using PQProFramework.Elements.EP.Transmitter.Calculator;
using PQProFramework.Elements.EP.Transmitter.Helper;
using PQProFramework.Elements.EP.Transmitter.Result;
using PQProFramework.Elements.EP.Transmitter.Result.Specific;
using PQProFramework.Helpers;
using System.Runtime.InteropServices;

namespace PQProFramework.Elements.EP.Transmitter.Command.Specific
{
    public class EPDRNWCommand : EPGCommand
    {
        public const string Text = "DRNW";

        private EPDRNWCommandStructure Structure;
        /// <summary>
        /// Kept for the life of the command, because both packet sizing and reply parsing read it
        /// after construction.
        /// </summary>
        private HeadersInfoTSS Header;

        public override string Code
        {
            get
            {
                return Text;
            }
        }
        public long SectorAddress
        {
            get
            {
                return Structure.SectorAddress;
            }
        }
        public int RecordAmount
        {
            get
            {
                return Structure.RecordAmount;
            }
        }
        public override ushort Checksum
        {
            get
            {
                return Structure.Checksum;
            }
        }

        public override int PacketLengthExcludingChecksum
        {
            get
            {
                // The packet size depends on the header rather than on a fixed result length, so a
                // RecordLength of 64 gives a PacketLength of 66.
                return Header.RecordLength;
            }
        }
        public override int PacketAmount
        {
            get
            {
                return RecordAmount;
            }
        }

        public EPDRNWCommand(HeadersInfoTSS TheHeader, long TheSectorAddress, int TheRecordAmount)
        {
            Structure.Initialize(TheSectorAddress, TheRecordAmount);
            // Assigned after Initialize; neither the frame nor its checksum depends on the header,
            // so this order does not affect the bytes written.
            Header = TheHeader;
        }

        public override EPResult Handle(byte[] TheBytes)
        {
            return new EPDRNWResult(Header, TheBytes);
        }

        public override void Write(System.Action<byte[]> SetBytes)
        {
            SetBytes.Invoke(EndianConverter.StructToBytes(Structure));
        }
    }

    [StructLayout(LayoutKind.Explicit, Pack = 1, Size = EPCommand.Length)]
    [Endianness(Endianness.LittleEndian)]
    public struct EPDRNWCommandStructure
    {
        [FieldOffset(0)]
        public EP4ByteCode Code;
        [FieldOffset(4)]
        public uint SectorAddress;
        [FieldOffset(8)]
        public ushort RecordAmount;
        [FieldOffset(sizeof(ushort) + EPCommand.LengthExcludingChecksum - sizeof(ushort))]
        public ushort Checksum;

        public void Initialize(long TheSectorAddress, int TheRecordAmount)
        {
            Code = new EP4ByteCode(EPDRNWCommand.Text);
            SectorAddress = (uint)TheSectorAddress;
            // The count is truncated to 16 bits here, and PacketAmount reads this truncated value.
            RecordAmount = (ushort)TheRecordAmount;
            Checksum = EPChecksumCalculator.Calculate(this, EPCommand.LengthExcludingChecksum);
        }
    }

}
