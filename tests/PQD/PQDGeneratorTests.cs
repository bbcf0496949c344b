using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using PowerView2;
using PowerView2.Elements.PQD;
using PowerView2.Elements.PQD.Details;
using PowerView2.Elements.PQD.Details.Detailed;
using PowerView2.Forms.PQD;
using PowerView2.FileHelpers;
using Tests.Files;
using Xunit;
using AppContext = PowerView2.Framework.AppContext;

namespace Tests.PQD
{
    public class PQDGeneratorTests : IDisposable
    {
        private readonly string Folder = Path.Combine(Path.GetTempPath(), "PQDGeneratorTests" + Guid.NewGuid().ToString("N"));

        public PQDGeneratorTests()
        {
            Directory.CreateDirectory(Folder);
            // The program starts from its output folder, where PQDIFNet.dll lies.
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
        }

        public void Dispose()
        {
            AppContext.File = null;
            Directory.Delete(Folder, true);
        }

        /// <summary>
        /// Exports the recording at ThePath as MainWindow.PQDIFToolStripMenuItem_Click does for a
        /// file with no trend tab: the export form is set up (trend ticked), the user's choice
        /// is made, and the details are built from the form. Returns the record types, channel
        /// names and series values read back from the .pqd.
        /// </summary>
        private List<Guid> Export(string ThePath, Action<PQDExportForm> Choose, List<string> Names, List<double[]> Values)
        {
            FileBase Recording = FileFactory.CreateFile(ThePath);
            string PQDPath = Path.ChangeExtension(ThePath, "pqd");
            using (var Form = new PQDExportForm())
            {
                Form.setTimes(Recording.GetStartTime().Time, Recording.GetEndTime().Time, Recording.GetInterval(), Recording.RecordTimes);
                Form.SetTrendChecked(true);
                Form.SetFile(Recording);
                Choose(Form);
                var Details = new PQDDetails
                {
                    StartRecord = Form.getStartRecord(),
                    RecordAmount = Form.getNumRecord(),
                    Trend = new PQDTrendDetails { Enabled = Form.GetTrendChecked(), I4Mode = Form.GetTrendI4Mode() },
                    TrendHarmonic = new PQDTrendHarmonicDetails { Enabled = Form.GetHarmonicsChecked(), Harmonics = Form.GetHarmonics(), Resolution = Form.GetHarmonicResolution(), Mode = Form.GetHarmonicMode(), Period = Form.GetHarmonicAggregationPeriod(), I4Mode = Form.GetHarmonicI4Mode() },
                    Waveform = new PQDWaveformDetails { Enabled = Form.GetWaveformChecked(), I4Mode = Form.GetWaveformI4Mode() },
                    Event = new PQDEventDetails { Enabled = Form.GetEventsChecked(), ExportSpikes = true, ExportInrushes = true, ExportSagSwells = true },
                    CWEvent = new PQDCWEventDetails { Enabled = Form.GetEventsChecked() },
                    CalculatedEvent = new PQDCalculatedEventDetails { Enabled = Form.GetCalculatedEventsChecked() },
                    IEC = new PQDIECDetails { Enabled = Form.GetIECChecked(), ExportMode = Form.GetIECExportMode() }
                };
                new PQDGenerator(Recording).Write(PQDPath, Details, Percent => { });
            }
            Recording.Close();
            return PQDCreatorTests.Read(PQDPath, Names, Values);
        }

        [Fact]
        public void TrendExportWritesTheRecordsAndTheV1Averages()
        {
            var Names = new List<string>();
            var Values = new List<double[]>();
            List<Guid> Records = Export(RawTSQ.Write(Folder, 12000, 12100, 11900), Form => { }, Names, Values);

            // Container, data source, monitor settings, then one observation of RMS data.
            Assert.Equal(new[] { "89738606-f1c3-11cf-9d89-0080c72e70a3", "89738619-f1c3-11cf-9d89-0080c72e70a3", "b48d858c-f5f5-11cf-9d89-0080c72e70a3", "8973861a-f1c3-11cf-9d89-0080c72e70a3" }, Records.Select(R => R.ToString()));
            // The first channel is V1: its time series (seconds from the first record), then its
            // minimum, average and maximum at the 0.01 V scale.
            Assert.Equal("CH1 Voltage AC", Names[0]);
            Assert.Equal(new[] { 0d, 1, 2 }, Values[0]);
            Assert.Equal(new[] { 120d, 121, 119 }, Values[2]);
        }

        [Fact]
        public void HarmonicsExportWritesTheMagnitudeOfEachOddHarmonic()
        {
            // V1 is a 100 V (RMS) sine of one cycle in 16 samples.
            string ThePath = RawTSQ.WriteContinuous(Folder, 2, 12, (Record, Sample) => (short)Math.Round(10000 * Math.Sin(2 * Math.PI * Sample / 16)));
            var Names = new List<string>();
            var Values = new List<double[]>();
            List<Guid> Records = Export(ThePath, Form => Form.SetHarmonicsChecked(true), Names, Values);

            // One observation of harmonic data (not the trend): for each harmonic (1, 3, 5, 7 by
            // default) the V1 to V4 and I1 to I4 channels, each a time series and the magnitudes.
            Assert.Equal(4, Records.Count);
            Assert.Equal("CH1 Voltage Harmonics", Names[0]);
            Assert.Equal(4 * 8 * 2, Values.Count);
            Assert.All(Values[1], Value => Assert.Equal(100, Value, 0.1));
            Assert.All(Values[17], Value => Assert.Equal(0, Value, 0.1));
        }
    }
}
