/*
 * Byte-order values for the Endianness attribute: big-endian is 0, little-endian 1.
 */
namespace PQProFramework
{
	namespace Helpers
	{
		public enum Endianness
		{
			BigEndian = 0,
			LittleEndian = 1
		}
	}
}
