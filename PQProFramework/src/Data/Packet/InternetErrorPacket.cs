using System.Runtime.InteropServices;
using PQProFramework.Communication.Data.Text;
using PQProFramework.Communication.Responses.Common;
using PQProFramework.Data.Constant.Internet;
using PQProFramework.Helpers;

namespace PQProFramework.Data.Packet
{
    /// <summary>
    /// Size forces 128 bytes; Code takes 4 bytes, then text from offset 4.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Pack = 1, Size = InternetPacketSizes.InternetErrorPacketSize)]
    [EndiannessAttribute(Endianness.BigEndian)]
    public struct InternetErrorPacket
    {
        // >>> DO NOT REFACTOR THIS STRUCT UNLESS YOU REALLY KNOW WHAT YOU ARE DOING!!! <<<
        // The 128 byte size is network standard

        [FieldOffset(0)]
        public ErrorCode Code;

        /// <summary>
        /// Description starts right after the four-byte Code and is null-terminated within its
        /// buffer.
        /// </summary>
        [FieldOffset(4)]
        public _110ByteText Description; // Null-terminated

    }
}
