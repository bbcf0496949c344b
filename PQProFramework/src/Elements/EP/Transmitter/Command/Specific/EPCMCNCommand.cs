/*
 * Builds the CMCN Modify command, which carries a connection type. The constructor fills a fixed
 * 34-byte struct once and the properties read values back from it. Write serializes the struct
 * through EndianConverter and passes the bytes to the caller's callback, and Handle wraps the
 * reply bytes in an EPCMCNResult.
 */
using PQProFramework.Data.HeaderStructs.TSS;
using PQProFramework.Elements.EP.Transmitter.Calculator;
using PQProFramework.Elements.EP.Transmitter.Helper;
using PQProFramework.Elements.EP.Transmitter.Result;
using PQProFramework.Elements.EP.Transmitter.Result.Specific;
using PQProFramework.Helpers;
using System.Runtime.InteropServices;

namespace PQProFramework.Elements.EP.Transmitter.Command.Specific
{
    public class EPCMCNCommand : EPMCommand
    {
        public const string Text = "CMCN";

        /// <summary>
        /// This is a mutable struct held as a field, so Initialize changes it in place; making it a
        /// property or a readonly field would make Initialize run on a copy and leave this frame
        /// unfilled.
        /// </summary>
        private EPCMCNCommandStructure Structure;

        public override string Code
        {
            get
            {
                return Text;
            }
        }
        public ConnectionTypeTSS ConnectionType
        {
            get
            {
                return Structure.ConnectionType;
            }
        }
        public override ushort Checksum
        {
            get
            {
                return Structure.Checksum;
            }
        }

        public EPCMCNCommand(ConnectionTypeTSS TheConnectionType)
        {
            Structure.Initialize(TheConnectionType);
        }

        public override EPResult Handle(byte[] TheBytes)
        {
            return new EPCMCNResult(TheBytes);
        }

        public override void Write(System.Action<byte[]> SetBytes)
        {
            SetBytes.Invoke(EndianConverter.StructToBytes(Structure));
        }
    }

    /// <summary>
    /// The explicit layout is pinned to 34 bytes, with the code at 0, the connection type at 4 and
    /// the checksum at 32; bytes that are never written stay zero from the default struct.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Pack = 1, Size = EPCommand.Length)]
    [Endianness(Endianness.LittleEndian)]
    public struct EPCMCNCommandStructure
    {
        [FieldOffset(0)]
        public EP4ByteCode Code;
        [FieldOffset(4)]
        public ConnectionTypeTSS ConnectionType;
        [FieldOffset(sizeof(ushort) + EPCommand.LengthExcludingChecksum - sizeof(ushort))]
        public ushort Checksum;

        public void Initialize(ConnectionTypeTSS TheConnectionType)
        {
            Code = new EP4ByteCode(EPCMCNCommand.Text);
            ConnectionType = TheConnectionType;
            Checksum = EPChecksumCalculator.Calculate(this, EPCommand.LengthExcludingChecksum);
        }
    }

}
