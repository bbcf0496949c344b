/*
 * Packet byte counts: two start and two checksum bytes make four bytes of overhead around a
 * 128-byte body.
 */
namespace PQProFramework.Communication.Commands.Base
{
    public static class CommandSizes
    {
        public const int Start = 2;                    // STX + PacketNumber
        public const int Checksum = 2;
        public const int Overhead = Start + Checksum;
        public const int Body = 128;
    }
}
