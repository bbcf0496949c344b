/*
 * Builds the GHDR Get command, a parameterless request of code and checksum that expects a single
 * reply of EPGHDRResult.Length bytes plus a checksum. The constructor fills the frame, Write
 * serializes it, and Handle wraps the reply in an EPGHDRResult.
 */
using PQProFramework.Elements.EP.Transmitter.Calculator;
using PQProFramework.Elements.EP.Transmitter.Helper;
using PQProFramework.Elements.EP.Transmitter.Result;
using PQProFramework.Elements.EP.Transmitter.Result.Specific;
using PQProFramework.Helpers;
using System.Runtime.InteropServices;

namespace PQProFramework.Elements.EP.Transmitter.Command.Specific
{
    public class EPGHDRCommand : EPGCommand
    {
        public const string Text = "GHDR";

        private EPGHDRCommandStructure Structure;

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
                // Ties the expected size to the result type, so changing EPGHDRResult.Length
                // changes how many bytes PacketLength reports.
                return EPGHDRResult.Length;
            }
        }
        public override int PacketAmount
        {
            get
            {
                return 1;
            }
        }

        public EPGHDRCommand()
        {
            Structure.Initialize();
        }

        public override EPResult Handle(byte[] TheBytes)
        {
            // Does not check the byte count and passes TheBytes straight to the result
            // constructor.
            return new EPGHDRResult(TheBytes);
        }

        public override void Write(System.Action<byte[]> SetBytes)
        {
            SetBytes.Invoke(EndianConverter.StructToBytes(Structure));
        }
    }

    [StructLayout(LayoutKind.Explicit, Pack = 1, Size = EPCommand.Length)]
    [Endianness(Endianness.LittleEndian)]
    public struct EPGHDRCommandStructure
    {
        [FieldOffset(0)]
        public EP4ByteCode Code;
        [FieldOffset(sizeof(ushort) + EPCommand.LengthExcludingChecksum - sizeof(ushort))]
        public ushort Checksum;

        public void Initialize()
        {
            // The code is built from Text, so the frame bytes and the Code property hold the same
            // string.
            Code = new EP4ByteCode(EPGHDRCommand.Text);
            Checksum = EPChecksumCalculator.Calculate(this, EPCommand.LengthExcludingChecksum);
        }
    }

}
