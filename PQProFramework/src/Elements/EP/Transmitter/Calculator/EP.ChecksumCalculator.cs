/*
 * Computes a 16-bit additive checksum in which each byte is added together with its position in
 * the range, and only the low 16 bits are kept. The whole-array and struct overloads both feed the
 * same loop.
 */
using System;
using PQProFramework.Elements.EP.Transmitter.Helper;
using PQProFramework.Helpers;

namespace PQProFramework.Elements.EP.Transmitter.Calculator
{
    public static class EPChecksumCalculator
    {
        public const int Length = 2;

	    public static UInt16 Calculate(Byte[] TheBytes, int TheOffset, int TheAmount)
	    {
            unchecked
            {
                long CalculatedChecksum = 0;
                for (int i = 0; i < TheAmount; i++)
                {
                    Byte value = TheBytes[TheOffset + i];
                    CalculatedChecksum += value;
                    // Adding the index as well means bytes 1, 2, 3 give (1+0)+(2+1)+(3+2) = 9.
                    CalculatedChecksum += i;
                }
                return (ushort)CalculatedChecksum;
            }

        }

        public static UInt16 Calculate(Byte[] TheBytes)
        {
            return Calculate(TheBytes, 0, TheBytes.Length);
        }

        public static UInt16 Calculate<T>(T TheStructure, int TheAmount) where T : struct
        {
            return Calculate(EndianConverter.StructToBytes(TheStructure), 0, TheAmount);
        }

        
    }
}
