/*
 * Restricts commands to the Get kind and adds reply sizing: how long each reply packet is and how
 * many packets are expected.
 */
using PQProFramework.Elements.EP.Transmitter.Result;

namespace PQProFramework.Elements.EP.Transmitter.Command
{
    public abstract class EPGCommand : EPCommand
    {
        public sealed override Kind Type
        {
            get
            {
                return Kind.Get;
            }
        }
        public int PacketLength
        {
            get
            {
                // Adds the two-byte checksum to the payload length, so a 100-byte payload gives
                // 102.
                return PacketLengthExcludingChecksum + sizeof(ushort);
            }
        }

        public abstract int PacketLengthExcludingChecksum { get; }
        public abstract int PacketAmount { get; }
    }
}
