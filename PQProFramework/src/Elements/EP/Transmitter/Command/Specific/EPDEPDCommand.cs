/*
 * Builds the DEPD Get command, which asks for a number of directory entries given as one byte at
 * offset 4. Beyond the wire frame, it describes the expected replies: PacketAmount equals the
 * stored count, and each packet is EPDEPDResult.Length bytes plus a two-byte checksum. Handle
 * parses each reply into an EPDEPDResult.
 */
using PQProFramework.Elements.EP.Transmitter.Calculator;
using PQProFramework.Elements.EP.Transmitter.Helper;
using PQProFramework.Elements.EP.Transmitter.Result;
using PQProFramework.Elements.EP.Transmitter.Result.Specific;
using PQProFramework.Helpers;
using System.Runtime.InteropServices;

namespace PQProFramework.Elements.EP.Transmitter.Command.Specific
{
    public class EPDEPDCommand : EPGCommand
    {
        public const string Text = "DEPD";

        private EPDEPDCommandStructure Structure;

        public override string Code
        {
            get
            {
                return Text;
            }
        }
        public int DirectoryAmount
        {
            get
            {
                return Structure.DirectoryAmount;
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
                // The payload length comes from the result type, so it changes whenever
                // EPDEPDResult.Length changes.
                return EPDEPDResult.Length;
            }
        }
        /// <summary>
        /// Reads the count back from the byte field, so the expected packet count matches what the
        /// device was asked for: a requested 256 becomes 0 packets and 260 becomes 4.
        /// </summary>
        public override int PacketAmount
        {
            get
            {
                return DirectoryAmount;
            }
        }

        public EPDEPDCommand(int TheDirectoryAmount)
        {
            Structure.Initialize(TheDirectoryAmount);
        }

        public override EPResult Handle(byte[] TheBytes)
        {
            return new EPDEPDResult(TheBytes);
        }

        public override void Write(System.Action<byte[]> SetBytes)
        {
            SetBytes.Invoke(EndianConverter.StructToBytes(Structure));
        }
    }

    [StructLayout(LayoutKind.Explicit, Pack = 1, Size = EPCommand.Length)]
    [Endianness(Endianness.LittleEndian)]
    public struct EPDEPDCommandStructure
    {
        [FieldOffset(0)]
        public EP4ByteCode Code;
        [FieldOffset(4)]
        public byte DirectoryAmount;
        [FieldOffset(sizeof(ushort) + EPCommand.LengthExcludingChecksum - sizeof(ushort))]
        public ushort Checksum;

        public void Initialize(int TheDirectoryAmount)
        {
            Code = new EP4ByteCode(EPDEPDCommand.Text);
            // The narrowing cast keeps only the low eight bits, which is why counts above 255 wrap
            // around.
            DirectoryAmount = (byte)TheDirectoryAmount;
            Checksum = EPChecksumCalculator.Calculate(this, EPCommand.LengthExcludingChecksum);
        }
    }

}
