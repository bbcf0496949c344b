/*
 * Checks that EndianConverter turns big-endian instrument bytes into TSQ structs and back, that a
 * struct's own byte order overrides the application's, and that live current counts above half of
 * the 16-bit range give the same reading on each phase.
 */
using PQProFramework.Communication.Data.Info.TSQ;
using PQProFramework.Communication.Data.ResponseStructs.TSQ;
using PQProFramework.Data.HeaderStructs.TSQ;
using PQProFramework.Elements.EP.Transmitter.Packet;
using PQProFramework.Helpers;
using Xunit;

namespace Tests.PQPro
{
    public class EndianConverterTests
    {
        [Fact]
        public void ReadsHeaderFromBigEndianBytesAndWritesThemBack()
        {
            var Bytes = new byte[Header1StructTSQ.Length];
            // Big-endian 00 01 23 45 must read as 0x12345.
            Bytes[59] = 0x00; Bytes[60] = 0x01; Bytes[61] = 0x23; Bytes[62] = 0x45; // NumRecords
            Bytes[74] = 0x01; Bytes[75] = 0x02;                                       // VDecScale
            Bytes[11] = (byte)'P';

            var Header = Bytes.BytesToStruct<Header1StructTSQ>(RealTimeDataApplication.Main);

            Assert.Equal(0x12345u, Header.NumRecords);
            Assert.Equal(0x0102, Header.VDecScale);
            Assert.StartsWith("P", Header.DeviceName());
            // Every other byte is zero, so writing the struct back must give exactly the bytes it
            // was read from.
            Assert.Equal(Bytes, EndianConverter.StructToBytes(Header));

            // A struct's own Endianness attribute wins over the application's order.
            Assert.Equal(0x1234, new byte[] { 0x34, 0x12 }.BytesToStruct<EPDATCHKStructure>(RealTimeDataApplication.Main).Checksum);
        }

        [Fact]
        public void LiveCurrentsAboveHalfScaleReadAlikeOnEveryPhase()
        {
            // 40000 counts of AC current on phases 1 and 3, big-endian as the instrument sends them.
            var Bytes = new byte[512];
            // 0x9C40 is 40000, above 32767; read as a signed 16-bit value it would be -25536.
            Bytes[79] = 0x9C; Bytes[80] = 0x40;
            Bytes[159] = 0x9C; Bytes[160] = 0x40;

            var Data = new RealTimeDataInfoMainTSQ(Bytes.BytesToStruct<RealTimeDataResponseStructTSQ>(RealTimeDataApplication.Main),
                1, 1, 1, 0.01f, 0.01f, 1, 1, true, true, true, true, true, true);

            // 40000 counts times the 0.01 factor gives 400.
            Assert.Equal(400f, Data.I1, 3);
            Assert.Equal(400f, Data.I3, 3);
        }
    }
}
