using System;
using System.Globalization;
using System.IO;
using PowerView2;
using PowerView2.Elements.CFF;
using PowerView2.FileHelpers;
using PowerView2.Forms.CFF;
using Tests.Files;
using Xunit;
using AppContext = PowerView2.Framework.AppContext;

namespace Tests.CFF
{
    public class CFFGeneratorTests : IDisposable
    {
        private readonly string Folder = Path.Combine(Path.GetTempPath(), "CFFGeneratorTests" + Guid.NewGuid().ToString("N"));

        public CFFGeneratorTests()
        {
            Directory.CreateDirectory(Folder);
        }

        public void Dispose()
        {
            AppContext.File = null;
            Directory.Delete(Folder, true);
        }

        [Fact]
        public void ExportWritesTheConfigurationAndTheWaveformSamples()
        {
            // Two records of 12 cycles; V1's raw sample n of the recording is 100 * (n % 16 - 8).
            FileBase Recording = FileFactory.CreateFile(RawTSQ.WriteContinuous(Folder, 2, 12, (Record, Sample) => (short)(100 * (Sample % 16 - 8))));
            Assert.True(CFFGenerator.MeetsRequirements(Recording));
            // The export form as MainWindow.COMTRADEToolStripMenuItem_Click sets it up (binary
            // data, the whole file) and the 8.3 name the short-name form gives.
            using (var Form = new CFFExportForm())
            {
                Form.SetFile(Recording);
                new CFFGenerator(Recording).Write(Path.Combine(Folder, "Q0001.CFF"), Form.Details, Percent => { });
            }
            Recording.Close();

            // Eight analog channels, V1 scaled to fill the 16 bit range, 960 samples a second.
            string[] CFG = File.ReadAllLines(Path.Combine(Folder, "Q0001.CFG"));
            Assert.Equal("8,8A,0D", CFG[1]);
            Assert.StartsWith("1,V1,,,V,", CFG[2]);
            Assert.Equal("9.600000000000000E+002,384", CFG[12]);
            Assert.Equal("05/03/2024,10:00:00.000000", CFG[13]);
            Assert.Equal("BINARY", CFG[15]);
            double Multiplier = double.Parse(CFG[2].Split(',')[5], CultureInfo.InvariantCulture);

            // A sample is its number, its time in microseconds and eight 16 bit values; V1 comes
            // back as the raw value at the 0.01 V scale times the square root of 2 (peak values).
            byte[] DAT = File.ReadAllBytes(Path.Combine(Folder, "Q0001.DAT"));
            Assert.Equal(384 * 24, DAT.Length);
            for (int Sample = 0; Sample < 384; Sample++)
            {
                Assert.Equal(Sample + 1, BitConverter.ToInt32(DAT, 24 * Sample));
                Assert.Equal(Math.Round(Sample * 1e6 / 960), BitConverter.ToInt32(DAT, 24 * Sample + 4));
                Assert.Equal((Sample % 16 - 8) * Math.Sqrt(2), BitConverter.ToInt16(DAT, 24 * Sample + 8) * Multiplier, Multiplier);
            }
        }
    }
}
