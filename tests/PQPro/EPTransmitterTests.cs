/*
 * Drives EPTransmitter through an EPPoint over CannedLink, which plays back canned device replies
 * and records every byte the transmitter writes. The tests check the exact bytes of a storage-rate
 * command. They also check that a reply failing its checksum makes the request go out again, and
 * that a device error packet surfaces as an EPException. WithChecksum and Text build the packets
 * in the device's framing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using PQProFramework.Elements.EP.Transmitter;
using PQProFramework.Elements.EP.Transmitter.Helper;
using PQProFramework.Elements.EP.Transmitter.Link;
using PQProFramework.Elements.EP.Transmitter.Point;
using Xunit;

namespace Tests.PQPro
{
    public class EPTransmitterTests
    {
        /// <summary>
        /// A device that answers with the bytes it was given and keeps what the host writes.
        /// </summary>
        private class CannedLink : EPLink
        {
            private readonly MemoryStream Reply;
            public readonly List<byte> Written = new List<byte>();

            /// <summary>
            /// All replies are joined into one stream, so the transmitter reads them back to back
            /// with no boundary between them.
            /// </summary>
            public CannedLink(params byte[][] Replies)
            {
                var All = new List<byte>();
                foreach (var Part in Replies)
                    All.AddRange(Part);
                Reply = new MemoryStream(All.ToArray());
            }

            public override int Read(byte[] TheData, int TheOffset, int TheCount)
            {
                int Count = Reply.Read(TheData, TheOffset, TheCount);
                // An exhausted stream throws the link's timeout exception instead of returning 0.
                // Reading past the canned bytes therefore fails the call rather than waiting.
                if (Count == 0)
                    throw new EPTimeoutException("No more reply.");
                return Count;
            }

            public override int Write(byte[] TheData, int TheOffset, int TheCount)
            {
                for (int I = 0; I < TheCount; I++)
                    Written.Add(TheData[TheOffset + I]);
                return TheCount;
            }
        }

        /// <summary>
        /// Sum of each byte plus its index, little-endian, appended after the bytes.
        /// </summary>
        private static byte[] WithChecksum(byte[] Bytes)
        {
            // For example, { 1, 2 } sums to (1 + 0) + (2 + 1) = 4 and gets 4, 0 appended. Only the
            // low 16 bits of the sum are kept.
            int Sum = 0;
            for (int I = 0; I < Bytes.Length; I++)
                Sum += Bytes[I] + I;
            var Whole = new byte[Bytes.Length + 2];
            Bytes.CopyTo(Whole, 0);
            Whole[Bytes.Length] = (byte)Sum;
            Whole[Bytes.Length + 1] = (byte)(Sum >> 8);
            return Whole;
        }

        private static byte[] Text(int Length, string Start, int Offset = 0)
        {
            var Bytes = new byte[Length];
            Encoding.ASCII.GetBytes(Start).CopyTo(Bytes, Offset);
            return Bytes;
        }

        [Fact]
        public void SetStorageRateSendsThe34ByteCommandAndReadsTheAcknowledge()
        {
            // The acknowledge reply is 16 bytes plus its 2-byte checksum.
            var Link = new CannedLink(WithChecksum(Text(16, "CMSRACK")));

            using (var Transmitter = new EPTransmitter(new EPPoint(Link)))
                Transmitter.SetStorageRate(300);

            // The command is 32 bytes with the rate right after the four-letter code, then a
            // 2-byte checksum: 34 bytes in all.
            var Expected = Text(32, "CMSR");
            Expected[4] = 0x2C; // 300, low byte first
            Expected[5] = 0x01;
            Assert.Equal(WithChecksum(Expected), Link.Written.ToArray());
        }

        [Fact]
        public void GetStorageRatesResendsAfterABadChecksumAndReadsTheRates()
        {
            var Payload = new byte[128];
            // Rates are little-endian 16-bit values: 60 in bytes 0 and 1, and 300 (0x012C) in
            // bytes 2 and 3. The remaining zero bytes add no rates.
            Payload[0] = 60;
            Payload[2] = 0x2C; Payload[3] = 0x01;
            var Good = WithChecksum(Payload);
            var Bad = (byte[])Good.Clone();
            // Changing the checksum's low byte makes the first reply fail. The intact second copy
            // is the one the transmitter must end up reading.
            Bad[128]++;
            var Link = new CannedLink(Bad, Good);

            int[] Rates;
            using (var Transmitter = new EPTransmitter(new EPPoint(Link)))
                Rates = Transmitter.GetStorageRates();

            Assert.Equal(new[] { 60, 300 }, Rates);
            // Two 34-byte requests were written: the first one and the one sent again after the
            // bad checksum.
            Assert.Equal(2 * 34, Link.Written.Count);
        }

        [Fact]
        public void DeviceErrorPacketStopsTheRequestWithItsNumber()
        {
            // An error packet starts with "Er:", carries the error number in byte 3 and more text
            // from byte 4.
            var Error = Text(16, "Er:");
            Error[3] = (byte)EPERRNumber.InsertSDCard;
            Encoding.ASCII.GetBytes("EPSDGSRO").CopyTo(Error, 4);
            var Link = new CannedLink(WithChecksum(Error));

            using (var Transmitter = new EPTransmitter(new EPPoint(Link)))
            {
                var Thrown = Assert.Throws<EPException>(() => Transmitter.GetStorageRates());
                Assert.Equal(EPERRNumber.InsertSDCard, Thrown.ERRNumber);
            }
        }
    }
}
