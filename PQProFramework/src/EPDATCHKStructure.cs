/*
 * Two-byte checksum at offset zero, tagged with the little-endian Endianness attribute and packed
 * to exactly two bytes.
 */
using PQProFramework.Helpers;
using System.Runtime.InteropServices;

namespace PQProFramework
{
	namespace Elements
	{
		namespace EP
		{
			namespace Transmitter
			{
				namespace Packet
				{
					[Endianness(Endianness.LittleEndian)]
					[StructLayout(LayoutKind.Explicit, Size = 2, Pack = 1)]
					public struct EPDATCHKStructure
					{
						[FieldOffset(0)] public ushort Checksum;
					}
				}
			}
		}
	}
}
