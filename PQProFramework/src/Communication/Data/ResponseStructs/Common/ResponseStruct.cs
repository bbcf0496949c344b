/*
 * Fixed 132-byte response packet: a start byte and packet number, then command name, response
 * code, packet count and next packet size. A 110-byte error text sits at offset 20 and the
 * checksum fills the last two bytes.
 */
using PQProFramework.Data;
using PQProFramework.Communication.Data.Text;
using System.Runtime.InteropServices;

namespace PQProFramework.Communication.Data.ResponseStructs.Common
{
    [StructLayout(LayoutKind.Explicit, Pack = 1, Size = 132)]
    public struct ResponseStruct
    {
        [FieldOffset(0)] public byte SOH;
        [FieldOffset(1)] public byte PacketNumber;

        [FieldOffset(2)] public CommandNameStruct CommandName;
        [FieldOffset(5)] public ResponseCodeStruct ResponseCode;
        [FieldOffset(8)] public int NumberOfPackets;

        [FieldOffset(12)] public short SubsequentPacketSize;
        [FieldOffset(20)] public _110ByteText ErrorMessage;
        [FieldOffset(130)] public ushort Checksum;
    }
}
