/*
 * Builds the DHDR Get command, which names a sector address stored as a uint at offset 4 and
 * expects exactly one reply packet of EPDHDRResult.Length bytes plus a checksum. The constructor
 * fills the frame, Write serializes it to the callback, and Handle parses the reply into an
 * EPDHDRResult.
 */
using PQProFramework.Elements.EP.Transmitter.Calculator;
using PQProFramework.Elements.EP.Transmitter.Helper;
using PQProFramework.Elements.EP.Transmitter.Result;
using PQProFramework.Elements.EP.Transmitter.Result.Specific;
using PQProFramework.Helpers;
using System.Runtime.InteropServices;

namespace PQProFramework.Elements.EP.Transmitter.Command.Specific
{
    public class EPDHDRCommand : EPGCommand
    {
        public const string Text = "DHDR";

        private EPDHDRCommandStructure Structure;

        public override string Code
        {
            get
            {
                return Text;
            }
        }
        /// <summary>
        /// Exposed as a long but read from the uint field, so it is always between 0 and 4294967295
        /// and shows the address that was actually sent.
        /// </summary>
        public long SectorAddress
        {
            get
            {
                return Structure.SectorAddress;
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
                return EPDHDRResult.Length;
            }
        }
        public override int PacketAmount
        {
            // Fixed at one packet whatever the address.
            get
            {
                return 1;
            }
        }

        public EPDHDRCommand(long TheSectorAddress)
        {
            Structure.Initialize(TheSectorAddress);
        }

        public override EPResult Handle(byte[] TheBytes)
        {
            return new EPDHDRResult(TheBytes);
        }

        public override void Write(System.Action<byte[]> SetBytes)
        {
            SetBytes.Invoke(EndianConverter.StructToBytes(Structure));
        }
    }

    [StructLayout(LayoutKind.Explicit, Pack = 1, Size = EPCommand.Length)]
    [Endianness(Endianness.LittleEndian)]
    public struct EPDHDRCommandStructure
    {
        [FieldOffset(0)]
        public EP4ByteCode Code;
        /// <summary>
        /// Occupies bytes 4 to 7.
        /// </summary>
        [FieldOffset(4)]
        public uint SectorAddress;
        [FieldOffset(sizeof(ushort) + EPCommand.LengthExcludingChecksum - sizeof(ushort))]
        public ushort Checksum;

        public void Initialize(long TheSectorAddress)
        {
            Code = new EP4ByteCode(EPDHDRCommand.Text);
            // In an unchecked context the cast keeps the low 32 bits, so 0x100000005 becomes 5 and
            // -1 becomes 4294967295.
            SectorAddress = (uint)TheSectorAddress;
            Checksum = EPChecksumCalculator.Calculate(this, EPCommand.LengthExcludingChecksum);
        }
    }

}
