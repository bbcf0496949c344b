/*
 * Builds a raw 1024-byte UDF block by hand and checks that UDFContent reads its time adjustment,
 * writes it back byte for byte, and rejects a block whose leading text differs.
 */
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using PQProFramework.Elements.UDF;
using Xunit;

namespace Tests.PQPro
{
    public class UDFContentTests
    {
        [Fact]
        public void ReadsAndWritesTheUtilityBlockWithATimeAdjustment()
        {
            var Block = new byte[1024];
            Encoding.ASCII.GetBytes("utility").CopyTo(Block, 0);
            // The field offsets come from the struct layout through Marshal.OffsetOf, so the test
            // follows UDFContent's declared layout.
            int TimeAdjust = (int)Marshal.OffsetOf(typeof(UDFContent), "TimeAdjust");
            int Shift = TimeAdjust + (int)Marshal.OffsetOf(typeof(PQProFramework.Elements.UDF.Time_Adjust.UDFTimeAdjustSection), "NormalShiftTicks");
            Block[TimeAdjust + 3] = 1;  // Available, a 4-byte flag, most significant byte first
            // NormalShiftTicks is read most significant byte first, so byte 6 of its eight bytes
            // weighs 256.
            Block[Shift + 6] = 0x01;    // 256 ticks
            var Content = new UDFContent(new MemoryStream(Block));

            Assert.True(Content.IsValid());
            Assert.True(Content.TimeAdjust.Available);
            Assert.Equal(256L, Content.TimeAdjust.NormalShiftTicks);
            Assert.False(Content.PhaseSwap.Available);

            var Written = new MemoryStream();
            Content.WriteTo(Written);
            Assert.Equal(Block, Written.ToArray());

            Block[0] = (byte)'U';
            Assert.False(new UDFContent(new MemoryStream(Block)).IsValid());
        }
    }
}
