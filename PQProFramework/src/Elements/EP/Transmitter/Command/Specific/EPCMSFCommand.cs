/*
 * Builds the CMSF Modify command, which carries only its code and checksum and leaves bytes 4 to
 * 31 of the frame zero. Write serializes the struct to the callback, and Handle parses the reply
 * into an EPCMSFResult.
 */
using PQProFramework.Elements.EP.Transmitter.Calculator;
using PQProFramework.Elements.EP.Transmitter.Helper;
using PQProFramework.Elements.EP.Transmitter.Result;
using PQProFramework.Elements.EP.Transmitter.Result.Specific;
using PQProFramework.Helpers;
using System.Runtime.InteropServices;

namespace PQProFramework.Elements.EP.Transmitter.Command.Specific
{
    public class EPCMSFCommand : EPMCommand
    {
        public const string Text = "CMSF";

        private EPCMSFCommandStructure Structure;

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

        public EPCMSFCommand()
        {
            Structure.Initialize();
        }

        public override EPResult Handle(byte[] TheBytes)
        {
            return new EPCMSFResult(TheBytes);
        }

        public override void Write(System.Action<byte[]> SetBytes)
        {
            // SetBytes must not be null, because Invoke on a null delegate throws a
            // NullReferenceException.
            SetBytes.Invoke(EndianConverter.StructToBytes(Structure));
        }
    }

    /// <summary>
    /// The struct starts zeroed as a class field and Initialize writes only the code and checksum,
    /// so the unused middle bytes are sent as zeros and are part of what the checksum calculator is
    /// given.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Pack = 1, Size = EPCommand.Length)]
    [Endianness(Endianness.LittleEndian)]
    public struct EPCMSFCommandStructure
    {
        [FieldOffset(0)]
        public EP4ByteCode Code;
        [FieldOffset(sizeof(ushort) + EPCommand.LengthExcludingChecksum - sizeof(ushort))]
        public ushort Checksum;

        public void Initialize()
        {
            Code = new EP4ByteCode(EPCMSFCommand.Text);
            Checksum = EPChecksumCalculator.Calculate(this, EPCommand.LengthExcludingChecksum);
        }
    }
}
