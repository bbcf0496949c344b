/*
 * Builds the 34-byte GRNW request and decodes its reply using the HeadersInfoTSS given to the
 * constructor. The header serves both directions. Its RecordLength is the reply length reported by
 * PacketLengthExcludingChecksum, and Handle passes the header to EPGRNWResult together with the
 * received bytes, so the reply is interpreted against that same header.
 */
using System;
using System.Runtime.InteropServices;
using PQProFramework.Data.Info.TSS;
using PQProFramework.Elements.EP.Transmitter.Calculator;
using PQProFramework.Elements.EP.Transmitter.Helper;
using PQProFramework.Elements.EP.Transmitter.Result;
using PQProFramework.Elements.EP.Transmitter.Result.Specific;
using PQProFramework.Helpers;

namespace PQProFramework.Elements.EP.Transmitter.Command.Specific
{
    public class EPGRNWCommand : EPGCommand
	{
        public const string Text = "GRNW";

        private EPGRNWCommandStructure Structure;
        private HeadersInfoTSS Header; 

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
            // Unlike the GRMS, GSRO and GSTS commands, the reply length here varies with the
            // header instead of coming from a constant on the result class.
            get { return Header.RecordLength; }
        }

        public override int PacketAmount
        {
            get { return 1; }
        }

        public EPGRNWCommand(HeadersInfoTSS TheHeader)
        {
            Structure.Initialize();
            Header = TheHeader;
        }

	    public override EPResult Handle(byte[] TheBytes)
	    {
	        return new EPGRNWResult(Header, TheBytes);
	    }

	    public override void Write(Action<byte[]> SetBytes)
        {
            SetBytes.Invoke(EndianConverter.StructToBytes(Structure));
        }
	}

    //total 34 bytes, no alignment
    [StructLayout(LayoutKind.Explicit, Pack = 1, Size = 34)]
    [Endianness(Endianness.LittleEndian)]
    public struct EPGRNWCommandStructure
    {
        [FieldOffset(0)]
        public EP4ByteCode Code;
        [FieldOffset(32)]
        public ushort Checksum;

        public void Initialize()
        {
            Code = new EP4ByteCode(EPGRNWCommand.Text);
            // The checksum over bytes 0–31 is taken after Code is written; everything else before
            // offset 32 stays zero.
            Checksum = EPChecksumCalculator.Calculate(this, 32);
        }
    }
}
