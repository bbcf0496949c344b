/*
 * Builds the DRMS Get command, which asks for a run of records starting at a sector address. The
 * address is a uint at offset 4 and the record count a ushort at offset 8. PacketAmount reports
 * the stored count and PacketLength gives each packet's size as EPDRMSResult.Length plus the
 * checksum. Handle parses each reply into an EPDRMSResult.
 */
using PQProFramework.Elements.EP.Transmitter.Calculator;
using PQProFramework.Elements.EP.Transmitter.Helper;
using PQProFramework.Elements.EP.Transmitter.Result;
using PQProFramework.Elements.EP.Transmitter.Result.Specific;
using PQProFramework.Helpers;
using System.Runtime.InteropServices;

namespace PQProFramework.Elements.EP.Transmitter.Command.Specific
{
    public class EPDRMSCommand : EPGCommand
    {
        public const string Text = "DRMS";

        private EPDRMSCommandStructure Structure;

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
                return EPDRMSResult.Length;
            }
        }
        /// <summary>
        /// Uses the stored ushort, so a request for 70000 records yields 4464 expected packets,
        /// which matches what the device receives.
        /// </summary>
        public override int PacketAmount
        {
            get
            {
                return RecordAmount;
            }
        }

        /// <summary>
        /// A count of zero is sent as is and gives a PacketAmount of 0.
        /// </summary>
        public EPDRMSCommand(long TheSectorAddress, int TheRecordAmount)
        {
            Structure.Initialize(TheSectorAddress, TheRecordAmount);
        }

        public override EPResult Handle(byte[] TheBytes)
        {
            return new EPDRMSResult(TheBytes);
        }

        public override void Write(System.Action<byte[]> SetBytes)
        {
            SetBytes.Invoke(EndianConverter.StructToBytes(Structure));
        }
    }

    [StructLayout(LayoutKind.Explicit, Pack = 1, Size = EPCommand.Length)]
    [Endianness(Endianness.LittleEndian)]
    public struct EPDRMSCommandStructure
    {
        [FieldOffset(0)]
        public EP4ByteCode Code;
        [FieldOffset(4)]
        public uint SectorAddress;
        /// <summary>
        /// Uses bytes 8 and 9, directly after the address in bytes 4 to 7; the remaining bytes up
        /// to 31 stay zero.
        /// </summary>
        [FieldOffset(8)]
        public ushort RecordAmount;
        [FieldOffset(sizeof(ushort) + EPCommand.LengthExcludingChecksum - sizeof(ushort))]
        public ushort Checksum;

        public void Initialize(long TheSectorAddress, int TheRecordAmount)
        {
            Code = new EP4ByteCode(EPDRMSCommand.Text);
            // Both casts narrow in an unchecked context, keeping the low 32 bits and the low 16
            // bits respectively.
            SectorAddress = (uint)TheSectorAddress;
            RecordAmount = (ushort)TheRecordAmount;
            Checksum = EPChecksumCalculator.Calculate(this, EPCommand.LengthExcludingChecksum);
        }
    }

}
