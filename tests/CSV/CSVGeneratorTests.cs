using System;
using System.IO;
using System.Linq;
using PowerView2;
using PowerView2.Constants;
using PowerView2.Elements.CSV;
using PowerView2.Elements.CSV.Details;
using PowerView2.FileHelpers;
using Tests.Files;
using Xunit;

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
    }
}
