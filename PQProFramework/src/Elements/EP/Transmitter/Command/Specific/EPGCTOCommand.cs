/*
 * Builds the GCTO Get command, a frame holding only its code and checksum, which expects one reply
 * packet of EPGCTOResult.Length bytes plus a checksum. Write serializes the frame, and Handle
 * parses the reply into an EPGCTOResult.
 */
using PQProFramework.Elements.EP.Transmitter.Calculator;
using PQProFramework.Elements.EP.Transmitter.Helper;
using PQProFramework.Elements.EP.Transmitter.Result;
using PQProFramework.Elements.EP.Transmitter.Result.Specific;
using PQProFramework.Helpers;
using System.Runtime.InteropServices;

namespace PQProFramework.Elements.EP.Transmitter.Command.Specific
{
    public class EPGCTOCommand : EPGCommand
    {
        public const string Text = "GCTO";

        private EPGCTOCommandStructure Structure;

        public override string Code
        {
            get
            {
                return Text;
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
                return EPGCTOResult.Length;
            }
        }
        public override int PacketAmount
        {
            get
            {
                // This frame has no count field, so the expected packet count is fixed at one.
                return 1;
            }
        }

        public EPGCTOCommand()
        {
            Structure.Initialize();
        }

        public override EPResult Handle(byte[] TheBytes)
        {
            return new EPGCTOResult(TheBytes);
        }

        public override void Write(System.Action<byte[]> SetBytes)
        {
            SetBytes.Invoke(EndianConverter.StructToBytes(Structure));
        }
    }

    [StructLayout(LayoutKind.Explicit, Pack = 1, Size = EPCommand.Length)]
    [Endianness(Endianness.LittleEndian)]
    public struct EPGCTOCommandStructure
    {
        [FieldOffset(0)]
        public EP4ByteCode Code;
        /// <summary>
        /// Uses the same offset expression as the other frames, 2 + 32 - 2 = 32, placing the
        /// checksum after the zero bytes 4 to 31.
        /// </summary>
        [FieldOffset(sizeof(ushort) + EPCommand.LengthExcludingChecksum - sizeof(ushort))]
        public ushort Checksum;

        public void Initialize()
        {
            Code = new EP4ByteCode(EPGCTOCommand.Text);
            // Computed once at construction; since the struct is never changed afterwards,
            // Checksum keeps matching the bytes written.
            Checksum = EPChecksumCalculator.Calculate(this, EPCommand.LengthExcludingChecksum);
        }
    }

}
