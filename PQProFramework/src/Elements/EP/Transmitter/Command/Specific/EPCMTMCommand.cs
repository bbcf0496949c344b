/*
 * Builds the CMTM Modify command, which carries a timestamp converted to a TSSDate at offset 4.
 * The constructor encodes the DateTime once, Write serializes the struct, and Handle parses the
 * reply into an EPCMTMResult.
 */
using PQProFramework.Data.HeaderStructs.TSS;
using PQProFramework.Elements.EP.Transmitter.Calculator;
using PQProFramework.Elements.EP.Transmitter.Helper;
using PQProFramework.Elements.EP.Transmitter.Result;
using PQProFramework.Elements.EP.Transmitter.Result.Specific;
using PQProFramework.Helpers;
using System;
using System.Runtime.InteropServices;

namespace PQProFramework.Elements.EP.Transmitter.Command.Specific
{
    public class EPCMTMCommand : EPMCommand
    {
        public const string Text = "CMTM";

        private EPCMTMCommandStructure Structure;

        public override string Code
        {
            get
            {
                return Text;
            }
        }
        /// <summary>
        /// Converts the stored TSSDate back with ToDateTime, so it returns the encoded value rather
        /// than the DateTime that was passed in; any detail that TSSDate does not keep is not
        /// recovered.
        /// </summary>
        public DateTime Timestamp
        {
            get
            {
                return Structure.Timestamp.ToDateTime();
            }
        }
        public override ushort Checksum
        {
            get
            {
                return Structure.Checksum;
            }
        }

        public EPCMTMCommand(DateTime TheTimestamp)
        {
            Structure.Initialize(TheTimestamp);
        }

        public override EPResult Handle(byte[] TheBytes)
        {
            return new EPCMTMResult(TheBytes);
        }

        public override void Write(System.Action<byte[]> SetBytes)
        {
            SetBytes.Invoke(EndianConverter.StructToBytes(Structure));
        }
    }

    [StructLayout(LayoutKind.Explicit, Pack = 1, Size = EPCommand.Length)]
    [Endianness(Endianness.LittleEndian)]
    public struct EPCMTMCommandStructure
    {
        [FieldOffset(0)]
        public EP4ByteCode Code;
        /// <summary>
        /// A TSSDate must fit between offset 4 and the checksum at 32, because with explicit layout
        /// anything longer would overlap the checksum bytes.
        /// </summary>
        [FieldOffset(4)]
        public TSSDate Timestamp;
        [FieldOffset(sizeof(ushort) + EPCommand.LengthExcludingChecksum - sizeof(ushort))]
        public ushort Checksum;

        public void Initialize(DateTime TheTimestamp)
        {
            Code = new EP4ByteCode(EPCMTMCommand.Text);
            // The date is encoded before the checksum line, so the checksum is computed over the
            // encoded date.
            Timestamp = new TSSDate(TheTimestamp);
            Checksum = EPChecksumCalculator.Calculate(this, EPCommand.LengthExcludingChecksum);
        }
    }

}
