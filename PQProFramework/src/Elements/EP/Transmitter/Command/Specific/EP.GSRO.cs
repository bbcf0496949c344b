/*
 * Represents the GSRO request: a 34-byte structure with the code at offset 0, zeros up to offset
 * 32 and a two-byte checksum there. The constructor prepares it once, and Write passes its bytes
 * to the supplied callback. Handle wraps reply bytes in an EPGSROResult, whose Length is the
 * reported size of the single reply packet.
 */
using System;
using System.Runtime.InteropServices;
using PQProFramework.Elements.EP.Transmitter.Calculator;
using PQProFramework.Elements.EP.Transmitter.Helper;
using PQProFramework.Elements.EP.Transmitter.Result;
using PQProFramework.Elements.EP.Transmitter.Result.Specific;
using PQProFramework.Helpers;

namespace PQProFramework.Elements.EP.Transmitter.Command.Specific
{
    public class EPGSROCommand : EPGCommand
	{
        public const string Text = "GSRO";

        private EPGSROCommandStructure Structure;

        public override string Code
        {
            get { return Text; }
        }

        public override ushort Checksum
        {
            get { return Structure.Checksum; }
        }

        public override int PacketLengthExcludingChecksum
        {
            get { return EPGSROResult.Length; }
        }

        public override int PacketAmount
        {
            get { return 1; }
        }
        
        public EPGSROCommand()
        {
            Structure.Initialize();
        }

	    public override EPResult Handle(byte[] TheBytes)
	    {
	        return new EPGSROResult(TheBytes);
	    }

	    public override void Write(Action<byte[]> SetBytes)
        {
            SetBytes.Invoke(EndianConverter.StructToBytes(Structure));
        }
	}

    //total 34 bytes, no alignment
    [StructLayout(LayoutKind.Explicit, Pack = 1, Size = 34)]
    [Endianness(Endianness.LittleEndian)]
    public struct EPGSROCommandStructure
    {
        [FieldOffset(0)]
        public EP4ByteCode Code;
        [FieldOffset(32)]
        public ushort Checksum;

        public void Initialize()
        {
            Code = new EP4ByteCode(EPGSROCommand.Text);
            // Must run after Code is assigned, since the sum covers offsets 0–31. For this request
            // those hold only the code bytes and zeros, so the checksum is fixed for the life of
            // the command.
            Checksum = EPChecksumCalculator.Calculate(this, 32);
        }
    }
}
