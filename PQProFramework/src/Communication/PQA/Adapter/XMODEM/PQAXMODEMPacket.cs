/*
 * Reads one fixed-length data packet through a fill callback, then keeps its payload and trailing
 * two-byte checksum so the two can be checked against each other. The first two bytes are skipped,
 * and the payload takes everything up to the last two. A 518-byte packet therefore gives 514
 * payload bytes.
 */
using System;
using System.IO;

namespace PQProFramework.Communication.PQA.Adapter.XMODEM
{
    internal class PQAXMODEMPacket
    {
        private byte[] _Payload;
        /// <summary>
        /// Returns a copy so callers cannot change the bytes that IsGood checks.
        /// </summary>
        public byte[] Payload { get { return (byte[])_Payload.Clone(); } }

        private ushort Checksum;

        public PQAXMODEMPacket(
            Action<byte[]> GetBytes
            , int ThePacketLength
            )
        {
            var SerialNumberSize = 2;
            var ChecksumSize = 2;
            var PayloadSize = ThePacketLength - SerialNumberSize - ChecksumSize;
            var Bytes = new byte[ThePacketLength];

            GetBytes(Bytes);

            using (var MemoryStream = new MemoryStream(Bytes))
            {
                _Payload = new byte[PayloadSize];

                // Skips the two leading bytes; the read that follows leaves the stream right at
                // the checksum.
                MemoryStream.Position = SerialNumberSize;

                MemoryStream.Read(_Payload, 0, _Payload.Length);

                var ChecksumBytes = new byte[ChecksumSize];

                MemoryStream.Read(ChecksumBytes, 0, ChecksumBytes.Length);

                var Structure = PQAXMODEMEndianConverter.ToStructure<PQAXMODEMChecksumStructure>(ChecksumBytes);

                Checksum = Structure.Checksum;
            }
        }

        /// <summary>
        /// The checksum covers the payload only, not the two skipped leading bytes.
        /// </summary>
        public bool IsGood() { return PQAXMODEMChecksumCalculator.Calculate(_Payload) == Checksum; }
    }
}
