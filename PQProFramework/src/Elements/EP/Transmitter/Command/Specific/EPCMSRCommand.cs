/*
 * Builds the CMSR Modify command, which carries a storage rate as a ushort at offset 4. The frame
 * is filled once at construction, serialized by Write, and its reply is parsed through
 * EPCMSRResult.
 */
using PQProFramework.Elements.EP.Transmitter.Calculator;
using PQProFramework.Elements.EP.Transmitter.Helper;
using PQProFramework.Elements.EP.Transmitter.Result;
using PQProFramework.Elements.EP.Transmitter.Result.Specific;
using PQProFramework.Helpers;
using System.Runtime.InteropServices;

namespace PQProFramework.Elements.EP.Transmitter.Command.Specific
{
    public class EPCMSRCommand : EPMCommand
    {
        public const string Text = "CMSR";

        private EPCMSRCommandStructure Structure;

        public override string Code
        {
            get
            {
                return Text;
            }
        }
        /// <summary>
        /// Reads the stored ushort back as an int, so it reports the value actually sent, which is
        /// always between 0 and 65535.
        /// </summary>
        public int StorageRate
        {
            get
            {
                return Structure.StorageRate;
            }
        }
        public override ushort Checksum
        {
            get
            {
                return Structure.Checksum;
            }
        }

        public EPCMSRCommand(int TheStorageRate)
        {
            Structure.Initialize(TheStorageRate);
        }

        public override EPResult Handle(byte[] TheBytes)
        {
            return new EPCMSRResult(TheBytes);
        }

        public override void Write(System.Action<byte[]> SetBytes)
        {
            SetBytes.Invoke(EndianConverter.StructToBytes(Structure));
        }
    }

    [StructLayout(LayoutKind.Explicit, Pack = 1, Size = EPCommand.Length)]
    [Endianness(Endianness.LittleEndian)]
    public struct EPCMSRCommandStructure
    {
        [FieldOffset(0)]
        public EP4ByteCode Code;
        /// <summary>
        /// This field uses bytes 4 and 5. With the little-endian order the struct declares, a rate
        /// of 600 (0x0258) is stored as 0x58 followed by 0x02.
        /// </summary>
        [FieldOffset(4)]
        public ushort StorageRate;
        [FieldOffset(sizeof(ushort) + EPCommand.LengthExcludingChecksum - sizeof(ushort))]
        public ushort Checksum;

        public void Initialize(int TheStorageRate)
        {
            Code = new EP4ByteCode(EPCMSRCommand.Text);
            // In an unchecked context the cast drops the high bits, so 70000 becomes 70000 - 65536
            // = 4464.
            StorageRate = (ushort)TheStorageRate;
            Checksum = EPChecksumCalculator.Calculate(this, EPCommand.LengthExcludingChecksum);
        }
    }
}
