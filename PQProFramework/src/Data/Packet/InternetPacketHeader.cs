using System.Runtime.InteropServices;
using PQProFramework.Data.Constant.Internet;
using PQProFramework.Helpers;

namespace PQProFramework.Data.Packet
{
    /// <summary>
    /// Eight bytes in big-endian order: type at 0 and size at 4.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Pack = 1, Size = InternetPacketSizes.InternetPacketHeaderSize)]
    [EndiannessAttribute(Endianness.BigEndian)]
    public struct InternetPacketHeader
    {
        //>>>>> DO NOT REFACTOR THIS STRUCT UNLESS YOU REALLY KNOW WHAT YOU ARE DOING <<<<<

        [FieldOffset(0)]
        public InternetPacketType PacketType; // Packet type
        
        /// <summary>
        /// Size is a signed 32-bit field at offset 4.
        /// </summary>
        [FieldOffset(4)]
        public int PacketSize; // Packet size
        
    }

}
