/*
 * Writes an IEC block (a GPS flag, first-record bytes, timestamps and 10-minute flag records)
 * followed by one marker byte, then reads it back from the same stream. The read must restore each
 * field and stop just before the marker. A copy with bytes zeroed inside the block must still
 * report the same length.
 */
using System;
using System.IO;
using PowerView2.Elements.IEC;
using PowerView2.Storages;
using PQProFramework.Helpers;
using Xunit;

namespace Tests.Files
{
    public class IECContentTests
    {
        [Fact]
        public void TheIECBlockIsReadBackAndTheSettingsAfterItAreFoundThroughItsLength()
        {
            var Storage = new IECYDataStorage();
            Storage.SetFlagRecords10Min(new[] { 3, 4 });
            var Times = new[] { new RecordTime(true, new DateTime(2020, 1, 2)) };
            var Stream = new MemoryStream();
            new IECContent(true, new byte[] { 7 }, Times, Storage).WriteTo(Stream);
            // One trailing byte, so the test can show that the read stops at the block's end.
            Stream.WriteByte(0x55);

            Stream.Position = 0;
            var Content = new IECContent(Stream);
            Assert.Equal(Stream.Length - 1, Content.Length);
            Assert.Equal(0x55, Stream.ReadByte());
            Assert.True(Content.Body.UseGPSTimeStamps.Value);
            Assert.Equal(new byte[] { 7 }, Content.Body.FirstRecordData);
            Assert.Equal(Times[0].Time, Content.Body.Timestamps[0].Time);
            Assert.Equal(new[] { 3, 4 }, Content.Body.Storage.GetFlagRecords10Min());

            // A damaged body leaves Body empty but keeps the length, so the settings can still be found.
            var Damaged = Stream.ToArray();
            // Zeroes bytes 4 to 11 of the copy and leaves its first four bytes intact.
            Array.Clear(Damaged, 4, 8);
            Content = new IECContent(new MemoryStream(Damaged));
            Assert.Null(Content.Body);
            Assert.Equal(Damaged.Length - 1, Content.Length);
        }
    }
}
