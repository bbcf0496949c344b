/*
 * Builds the 132-byte CON request frame carrying a serial number. The constructor fills a private
 * structure once. Write converts that structure to bytes through the endian converter and passes
 * them to the caller's writer, and Handle wraps the reply payload in a CON result.
 */
using System;
using System.Runtime.InteropServices;

using PQProFramework.Communication.PQA.Adapter.XMODEM;

namespace PQProFramework.Communication.PQA.Adapter.Command.Specific
{
    /// <summary>
    /// Size 132 fixes the frame length, so Length evaluates to 132; the serial number starts at
    /// byte 5 and the checksum fills bytes 130-131.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Pack = 1, Size = 132)]
    internal struct PQAAdapterCONCommandStructure
    {
        public static readonly int Length = Marshal.SizeOf(typeof(PQAAdapterCONCommandStructure));

        [FieldOffset(0)]
        public byte SOH;
        [FieldOffset(1)]
        public byte PacketNumber;
        [FieldOffset(2)]
        public PQAXMODEMCode Code;
        [FieldOffset(5)]
        public PQAXMODEM16ByteString SerialNumber;
        [FieldOffset(130)]
        public ushort Checksum;

        public void Initialize(string TheSerialNumber)
        {
            this.SOH = 1;
            this.PacketNumber = 1;
            this.Code = new PQAXMODEMCode(PQAAdapterCONCommand.Text);
            this.SerialNumber = new PQAXMODEM16ByteString(TheSerialNumber);
            // Assigned last because the struct is passed by value: the copy given to the
            // calculator holds the fields set above, and 130 is the Checksum field's offset.
            this.Checksum = PQAXMODEMChecksumCalculator.Calculate<PQAAdapterCONCommandStructure>(this, 130);
        }
    }

    internal class PQAAdapterCONCommand
        : PQAAdapterCommand
    {
        public const string Text = "CON";

        public override string Code { get { return Text; } }

        private PQAAdapterCONCommandStructure Structure;
        
        public override ushort Checksum { get { return Structure.Checksum; } }

        public string SerialNumber { get { return Structure.SerialNumber.ToString(); } }

        public PQAAdapterCONCommand(string TheSerialNumber)
        {
            Structure.Initialize(TheSerialNumber);
        }

        public override string ToString()
        {
            return Code + "( " + SerialNumber + " )";
        }

        public override PQAXMODEMResult Handle(byte[] TheBytes)
        {
            return new PQAAdapterCONCommandResult(TheBytes);
        }

        public override void Write(Action<byte[]> SetBytes)
        {
            var Bytes = PQAXMODEMEndianConverter.FromStructure(Structure);

            SetBytes(Bytes);
        }
    }
}
