using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using PowerView2;
using PowerView2.Constants;
using PowerView2.Elements.CSV;
using PowerView2.Elements.CSV.Details;
using PowerView2.FileHelpers;
using Tests.Files;
using Tests.Forms;
using Tests.PQPro;
using Tests.Save;
using Xunit;
using AppContext = PowerView2.Framework.AppContext;

namespace Tests.CSV
{
    public class CSVGeneratorTests : IDisposable
    {
        private readonly string Folder = Path.Combine(Path.GetTempPath(), "CSVGeneratorTests" + Guid.NewGuid().ToString("N"));

        public CSVGeneratorTests()
        {
            Directory.CreateDirectory(Folder);
        }

        public void Dispose()
        {
            Directory.Delete(Folder, true);
        }

        [Fact]
        public void TrendExportWritesTheFileHeaderAndOneRowARecord()
        {
            FileBase Recording = FileFactory.CreateFile(RawTSQ.Write(Folder, 12000, 12100, 11900));
            // The settings a trend tab's CSV button hands over (MyTab.csv_Click, RMSTab.ModifyCSVDetails).
            var Report = new ReportDetails
            {
                CSVDelimiter = Delimiter.Comma,
                Title = "Feeder 2",
                Channels = new[] { true, false, false, false },
                MAM = new[] { false, true, false },
                LI4Mode = I4Mode.Default,
                RI4Mode = I4Mode.Default,
                StartRecord = 0,
                RecordAmount = 3
            };
            Report.subs.Add(QuantityUUID.FromShortForm(TabType.TREND, CODE_SHORT_FORM.VAC));
            string ThePath = Path.Combine(Folder, "Q0001.CSV");

            new CSVGenerator(Recording).Write(ThePath, new CSVDetails { Configuration = Report }, Percent => { });
            Recording.Close();

            // File name, serial number, a blank row, the title, a blank row, then captions over
            // the column labels and one row a record (V1 averages at the 0.01 V scale).
            string[] Lines = File.ReadAllLines(ThePath);
            Assert.Equal("Q0001.TSQ", Lines[0]);
            Assert.StartsWith("Q0001", Lines[1]);
            Assert.Equal(new[] { "", "Feeder 2", "", ",,,V1ac", "Record,Date,Time,Avg (V)" }, Lines.Skip(2).Take(5));
            Assert.Equal(new[] { "1,2024/03/05,10:00:00,120", "2,2024/03/05,10:00:01,121", "3,2024/03/05,10:00:02,119" }, Lines.Skip(7));
        }

        [Fact]
        public void EventExportOfSomeSamplesWritesThoseSamplesOfEveryChannel()
        {
            FileBase Recording = FileFactory.CreateFile(RawTSQ.Processed(RawTSQ.Write(Folder, RawTSQ.WithEvents, 12000, 12100, 11900)));
            // The settings an inrush tab's CSV button hands over for its first event's voltage waveforms.
            Func<int, int, string[]> Export = (First, Last) =>
            {
                var Report = new ReportDetails
                {
                    CSVDelimiter = Delimiter.Comma,
                    Channels = new[] { true, true, true, false },
                    MAM = new[] { false, true, false },
                    LI4Mode = I4Mode.Default,
                    RI4Mode = I4Mode.Default,
                    EventNumber = 1,
                    EventStartSample = First,
                    EventFinishSample = Last
                };
                Report.subs.Add(new QuantityUUID(TabType.CURRENT_INRUSH, QUANTITY.VOLTAGE, QUALIFIER.NONE, SECOND_QUALIFIER.WAVE));
                string ThePath = Path.Combine(Folder, "Event" + First + ".CSV");
                new CSVGenerator(Recording).Write(ThePath, new CSVDetails { Configuration = Report }, Percent => { });
                return File.ReadAllLines(ThePath);
            };

            string[] Whole = Export(0, -1);
            string[] Part = Export(4, 7);
            Recording.Close();

            // Samples 4 to 7 (their rows after the same header rows) hold the same V1, V2 and V3
            // as those samples of the whole event.
            int Header = Array.FindIndex(Whole, Line => Line.StartsWith("Sample,")) + 1;
            Assert.Equal(Header, Array.FindIndex(Part, Line => Line.StartsWith("Sample,")) + 1);
            Assert.Equal(Whole.Skip(Header + 4).Take(4), Part.Skip(Header));
        }

        [Fact]
        public void MenuExportOfARecordingWithoutWaveformsWritesItsFile()
        {
            AppContext.File = null;
            using (MainWindow Main = new MainWindow())
            {
                _ = Main.Handle;
                // An EPsd recording without waveforms offers no harmonic resolution.
                SaveTests.Open(Main, RawTSE.WriteTSS(Path.Combine(Folder, "EP0001.TSS"), RawTSQ.Start, true, 12000, 12100));
                string ThePath = Path.Combine(Folder, "EP0001.CSV");
                Dialogs.Answer(Dialog =>
                {
                    if (Dialog is ReportForm)
                    {
                        Dialogs.AnswerFile(ThePath);
                        ((Button)Dialog.Controls.Find("okButton", true).Single()).PerformClick();
                    }
                    return Dialog is ReportForm;
                });
                // File > Export Formats > CSV, with the settings the trend tab offers.
                typeof(MainWindow).GetMethod("CSVExport", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Main, new object[] { null, EventArgs.Empty });
                var Operations = (IList)typeof(MainWindow).GetField("m_CurrentOperations", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Main);
                InstrumentLinkTests.PumpUntil(() => Operations.Count <= 1);
                AppContext.File.Close();
                AppContext.File = null;

                // After the header rows, a row a record: V1 min, avg and max at an EPsd's 600 / 60000 x 2 scale.
                Assert.Equal(new[] { "1,2024/03/05,10:00:00,000,240,240,240", "2,2024/03/05,10:00:01,000,242,242,242" }, File.ReadAllLines(ThePath).Skip(5).Select(Line => Line.Substring(0, 37)));
            }
        }

        [Fact]
        public void WaveformTabExportTicksTheVoltageTheTabShows()
        {
            AppContext.File = null;
            using (MainWindow Main = new MainWindow())
            {
                _ = Main.Handle;
                SaveTests.Open(Main, RawTSQ.Processed(RawTSQ.WriteContinuous(Folder, 2, 12, (Record, Sample) => (short)(100 * (Sample % 16 - 8)))), false);
                // The waveform tab that opens with the recording shows voltage on its left side
                // and current on its right.
                TabControl Tabs = Main.Controls.OfType<TabControl>().Single();
                Tabs.SelectedTab = Tabs.TabPages.OfType<WaveTab>().Single();
                MyGraph Graph = Tabs.SelectedTab.Controls.OfType<MyGraph>().Single();
                InstrumentLinkTests.PumpUntil(() => Graph.PeData.Points > 0);
                bool Ticked = false;
                Dialogs.Answer(Dialog =>
                {
                    if (Dialog is ReportForm)
                    {
                        Ticked = ((CheckBox)Dialog.Controls.Find("WaveVoltage", true).Single()).Checked;
                        Dialog.DialogResult = DialogResult.Cancel;
                    }
                    return Dialog is ReportForm;
                });
                // The tab's CSV export opens the report dialog with the tab's quantities ticked.
                typeof(MainWindow).GetMethod("CSVExport", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Main, new object[] { null, EventArgs.Empty });
                AppContext.File.Close();
                AppContext.File = null;

                Assert.True(Ticked);
            }
        }
    }
}
