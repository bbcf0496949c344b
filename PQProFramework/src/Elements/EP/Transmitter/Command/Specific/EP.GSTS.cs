/*
 * Wraps the GSTS request in the same 34-byte form as the other G commands here: code at offset 0,
 * checksum at offset 32, nothing set in between. Construction computes everything, and Write emits
 * the bytes through the callback. Handle builds an EPGSTSResult from reply bytes whose expected
 * length, for one packet, is EPGSTSResult.Length.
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
    public class EPGSTSCommand : EPGCommand
	{
        public const string Text = "GSTS";

        /// <summary>
        /// Kept non-readonly so that Structure.Initialize() in the constructor updates this field
        /// in place instead of a defensive copy.
        /// </summary>
        private EPGSTSCommandStructure Structure;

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
            get { return EPGSTSResult.Length; }
        }

        public override int PacketAmount
        {
            get { return 1; }
        }
        
        public EPGSTSCommand()
        {
            Structure.Initialize();
        }

	    public override EPResult Handle(byte[] TheBytes)
	    {
	        return new EPGSTSResult(TheBytes);
	    }

	    public override void Write(Action<byte[]> SetBytes)
        {
            SetBytes.Invoke(EndianConverter.StructToBytes(Structure));
        }
	}

    //total 34 bytes, no alignment
    [StructLayout(LayoutKind.Explicit, Pack = 1, Size = 34)]
    [Endianness(Endianness.LittleEndian)]
    public struct EPGSTSCommandStructure
    {
        [FieldOffset(0)]
        public EP4ByteCode Code;
        [FieldOffset(32)]
        public ushort Checksum;

        public void Initialize()
        {
            // Assigning Code before computing the checksum matters. The sum spans the first 32
            // bytes, which include the code, so a checksum computed first would cover only zeros.
            Code = new EP4ByteCode(EPGSTSCommand.Text);
            Checksum = EPChecksumCalculator.Calculate(this, 32);
        }
    }
}
