/*
 * Builds the CMRF Modify command, which carries a recording flag as one byte at offset 4. Like the
 * other commands, it builds the frame once at construction, serializes it on Write and parses the
 * reply on Handle.
 */
using PQProFramework.Elements.EP.Transmitter.Calculator;
using PQProFramework.Elements.EP.Transmitter.Helper;
using PQProFramework.Elements.EP.Transmitter.Result;
using PQProFramework.Elements.EP.Transmitter.Result.Specific;
using PQProFramework.Helpers;
using System;
using System.Runtime.InteropServices;

namespace PQProFramework.Elements.EP.Transmitter.Command.Specific
{
    public class EPCMRFCommand : EPMCommand
    {
        public const string Text = "CMRF";

        private EPCMRFCommandStructure Structure;

        public override string Code
        {
            get
            {
                return Text;
            }
        }
        public bool Recording
        {
            get
            {
                // Any nonzero byte reads as true, but Initialize only ever stores 0 or 1.
                return Convert.ToBoolean(Structure.Recording);
            }
        }
        public override ushort Checksum
        {
            get
            {
                return Structure.Checksum;
            }
        }

        /// <summary>
        /// The frame is built only here and there is no setter, so sending a different flag needs a
        /// new command.
        /// </summary>
        public EPCMRFCommand(bool IsRecording)
        {
            Structure.Initialize(IsRecording);
        }

        public override EPResult Handle(byte[] TheBytes)
        {
            return new EPCMRFResult(TheBytes);
        }

        public override void Write(System.Action<byte[]> SetBytes)
        {
            SetBytes.Invoke(EndianConverter.StructToBytes(Structure));
        }
    }

    [StructLayout(LayoutKind.Explicit, Pack = 1, Size = EPCommand.Length)]
    [Endianness(Endianness.LittleEndian)]
    public struct EPCMRFCommandStructure
    {
        [FieldOffset(0)]
        public EP4ByteCode Code;
        [FieldOffset(4)]
        public byte Recording;
        [FieldOffset(sizeof(ushort) + EPCommand.LengthExcludingChecksum - sizeof(ushort))]
        public ushort Checksum;

        public void Initialize(bool IsRecording)
        {
            Code = new EP4ByteCode(EPCMRFCommand.Text);
            // Convert.ToByte maps true to 1 and false to 0.
            Recording = Convert.ToByte(IsRecording);
            // The checksum is assigned last so that the code and the flag already hold their final
            // values when the calculator is given the struct and the 32-byte length; computing it
            // earlier would produce a stale checksum.
            Checksum = EPChecksumCalculator.Calculate(this, EPCommand.LengthExcludingChecksum);
        }
    }
}
