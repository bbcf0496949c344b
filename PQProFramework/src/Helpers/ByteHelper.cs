using System;

namespace PQProFramework.Helpers
{
    /// <summary>
    /// Reads and splits 16-bit values at a byte offset, independent of the machine's order.
    /// </summary>
    public static class ByteHelper
    {
        public static ushort ReadUInt16BigEndian(int TheOffset, byte[] TheBytes)
        {
            return (ushort)((TheBytes[TheOffset] << 8) | TheBytes[TheOffset + 1]);
        }

        public static ushort ReadUInt16LittleEndian(int TheOffset, byte[] TheBytes)
        {
            return (ushort)(TheBytes[TheOffset] | (TheBytes[TheOffset + 1] << 8));
        }

        public static short ReadInt16LittleEndian(int TheOffset, byte[] TheBytes)
        {
            return unchecked((short)ReadUInt16LittleEndian(TheOffset, TheBytes));
        }

        /// <summary>
        /// The high byte, sent first on the wire.
        /// </summary>
        public static byte GetMSB(UInt16 TheValue)
        {
            return (byte)(TheValue >> 8);
        }

        public static byte GetLSB(UInt16 TheValue)
        {
            return (byte)(TheValue & 0xFF);
        }

        /// <summary>
        /// An EPsd keeps each waveform sample in the upper 15 bits of its 16-bit word; this
        /// shifts the samples down in place, keeping their sign (the TSS scales are doubled to
        /// match).
        /// </summary>
        public static void RemoveTSSInt16Shift(short[] TheSamples)
        {
            for (int Index = 0; Index < TheSamples.Length; Index++)
            {
                TheSamples[Index] = (short)(TheSamples[Index] >> 1);
            }
        }

        /// <summary>
        /// An EPsd waveform sample: a little-endian 16-bit word that holds the sample in its upper
        /// 15 bits.
        /// </summary>
        public static short ReadTSSInt16(int TheOffset, byte[] TheBytes)
        {
            return (short)(ReadInt16LittleEndian(TheOffset, TheBytes) >> 1);
        }

        /// <summary>
        /// An EP600i waveform sample: two signed 12-bit samples share three bytes, the first in the
        /// first byte and the high nibble of the second, the second in the low nibble of the
        /// second byte and the third. TheFirst tells which of the pair TheOffset points at (the
        /// first byte for the first sample, the middle byte for the second).
        /// </summary>
        public static short ReadTSEInt12(int TheOffset, bool TheFirst, byte[] TheBytes)
        {
            int Value = TheFirst
                ? (TheBytes[TheOffset] << 4) | (TheBytes[TheOffset + 1] >> 4)
                : ((TheBytes[TheOffset] & 0x0F) << 8) | TheBytes[TheOffset + 1];
            return (short)((Value & 0x800) != 0 ? Value - 0x1000 : Value);
        }
    }
}
