/*
 * Builds the fixed 34-byte GRMS request and turns reply bytes into an EPGRMSResult. The
 * constructor fills the structure once, and Write hands its bytes from EndianConverter to the
 * caller's callback. PacketLengthExcludingChecksum reports EPGRMSResult.Length for a single reply
 * packet.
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
    public class EPGRMSCommand : EPGCommand
	{
        public const string Text = "GRMS";

        /// <summary>
        /// This field is not readonly, so the Initialize call in the constructor changes the stored
        /// value rather than a copy.
        /// </summary>
        private EPGRMSCommandStructure Structure;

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
            get { return EPGRMSResult.Length; }
        }

        public override int PacketAmount
        {
            get { return 1; }
        }
        
        public EPGRMSCommand()
        {
            Structure.Initialize();
        }

	    public override EPResult Handle(byte[] TheBytes)
	    {
	        return new EPGRMSResult(TheBytes);
	    }

	    public override void Write(Action<byte[]> SetBytes)
        {
            SetBytes.Invoke(EndianConverter.StructToBytes(Structure));
        }
	}

    //total 34 bytes, no alignment
    [StructLayout(LayoutKind.Explicit, Pack = 1, Size = 34)]
    [Endianness(Endianness.LittleEndian)]
    public struct EPGRMSCommandStructure
    {
        [FieldOffset(0)]
        public EP4ByteCode Code;
        [FieldOffset(32)]
        public ushort Checksum;

        public void Initialize()
        {
            Code = new EP4ByteCode(EPGRMSCommand.Text);
            // Code is set first because the checksum covers the first 32 bytes, which include it.
            // Bytes between the code and offset 32 stay zero, and the checksum field at offset 32
            // lies outside the summed range.
            Checksum = EPChecksumCalculator.Calculate(this, 32);
        }
    }
    
}
