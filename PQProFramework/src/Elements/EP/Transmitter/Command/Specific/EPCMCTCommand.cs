/*
 * Builds the CMCT Modify command, which carries one CT rating index byte. The struct is filled
 * once in the constructor, Write serializes it to the callback, and Handle parses the reply into
 * an EPCMCTResult.
 */
using PQProFramework.Elements.EP.Transmitter.Calculator;
using PQProFramework.Elements.EP.Transmitter.Helper;
using PQProFramework.Elements.EP.Transmitter.Result;
using PQProFramework.Elements.EP.Transmitter.Result.Specific;
using PQProFramework.Helpers;
using System.Runtime.InteropServices;

namespace PQProFramework.Elements.EP.Transmitter.Command.Specific
{
    public class EPCMCTCommand : EPMCommand
    {
        public const string Text = "CMCT";

        private EPCMCTCommandStructure Structure;

        public override string Code
        {
            get
            {
                return Text;
            }
        }
        /// <summary>
        /// Returns the stored byte rather than the int passed in, so the value is always between 0
        /// and 255.
        /// </summary>
        public int CTRatingIndex
        {
            get
            {
                return Structure.CTRatingIndex;
            }
        }
        public override ushort Checksum
        {
            get
            {
                return Structure.Checksum;
            }
        }

        public EPCMCTCommand(int TheCTRatingIndex)
        {
            Structure.Initialize(TheCTRatingIndex);
        }

        public override EPResult Handle(byte[] TheBytes)
        {
            return new EPCMCTResult(TheBytes);
        }

        public override void Write(System.Action<byte[]> SetBytes)
        {
            SetBytes.Invoke(EndianConverter.StructToBytes(Structure));
        }
    }

    [StructLayout(LayoutKind.Explicit, Pack = 1, Size = EPCommand.Length)]
    [Endianness(Endianness.LittleEndian)]
    public struct EPCMCTCommandStructure
    {
        [FieldOffset(0)]
        public EP4ByteCode Code;
        [FieldOffset(4)]
        public byte CTRatingIndex;
        /// <summary>
        /// This evaluates to 2 + 32 - 2 = 32, so the checksum sits right after the 32 covered bytes
        /// and fills bytes 32 and 33 of the 34-byte frame.
        /// </summary>
        [FieldOffset(sizeof(ushort) + EPCommand.LengthExcludingChecksum - sizeof(ushort))]
        public ushort Checksum;

        public void Initialize(int TheCTRatingIndex)
        {
            Code = new EP4ByteCode(EPCMCTCommand.Text);
            // In an unchecked context this narrowing cast keeps only the low byte, so an index of
            // 300 is sent as 44.
            CTRatingIndex = (byte)TheCTRatingIndex;
            Checksum = EPChecksumCalculator.Calculate(this, EPCommand.LengthExcludingChecksum);
        }
    }

}
