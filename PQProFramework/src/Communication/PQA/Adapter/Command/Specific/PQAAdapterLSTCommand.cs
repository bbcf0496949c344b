/*
 * Builds the 132-byte LST request frame, which carries only the command code. Write converts the
 * structure prepared in the constructor and hands the bytes to the caller's writer. Handle turns
 * the reply payload into an LST result that parses the serial-number list.
 */
using System;
using System.Runtime.InteropServices;
using PQProFramework.Communication.PQA.Adapter.XMODEM;

namespace PQProFramework.Communication.PQA.Adapter.Command.Specific
{
    /// <summary>
    /// Same layout as the CON frame without the serial field; the bytes after the code up to offset
    /// 130 keep their default zero.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Pack = 1, Size = 132)]
    internal struct PQAAdapterLSTCommandStructure
    {
        public static readonly int Length = Marshal.SizeOf(typeof(PQAAdapterLSTCommandStructure));

        [FieldOffset(0)]
        public byte SOH;
        [FieldOffset(1)]
        public byte PacketNumber;
        [FieldOffset(2)]
        public PQAXMODEMCode Code;
        [FieldOffset(130)]
        public ushort Checksum;

        public void Initialize()
        {
            this.SOH = 1;
            this.PacketNumber = 1;
            this.Code = new PQAXMODEMCode(PQAAdapterLSTCommand.Text);
            // Assigned last so the by-value copy passed in already holds SOH, packet number and
            // code.
            this.Checksum = PQAXMODEMChecksumCalculator.Calculate<PQAAdapterLSTCommandStructure>(this, 130);
        }
    }

    internal class PQAAdapterLSTCommand
        : PQAAdapterCommand
    {
        public const string Text = "LST";

        public override string Code { get { return Text; } }

        private PQAAdapterLSTCommandStructure Structure;

        public override ushort Checksum { get { return Structure.Checksum; } }

        public PQAAdapterLSTCommand()
        {
            Structure.Initialize();
        }

        public override string ToString()
        {
            return Code + "()";
        }

        public override PQAXMODEMResult Handle(byte[] TheBytes)
        {
            return new PQAAdapterLSTCommandResult(TheBytes);
        }

        public override void Write(Action<byte[]> SetBytes)
        {
            SetBytes(PQAXMODEMEndianConverter.FromStructure(Structure));
        }
    }
}
