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
    }
}
