/*
 * Checks the TSE-to-text conversion. A raw EP600i recording written by RawTSE into a source folder
 * is converted by TSEToTXTExporter, following a format file, into a .TXT of the same name in a
 * destination folder. The output lines are then compared with the cells laid out by row and
 * column.
 */
using System;
using System.IO;
using PowerView2;
using PowerView2.Elements.CEF;
using PowerView2.Files.FileHelpers;
using Xunit;
using AppContext = PowerView2.Framework.AppContext;

namespace Tests.Files
{
    public class TSEToTXTExporterTests : IDisposable
    {
        private readonly string Folder = Path.Combine(Path.GetTempPath(), "TSEToTXTExporterTests" + Guid.NewGuid().ToString("N"));

        public TSEToTXTExporterTests()
        {
            Directory.CreateDirectory(Folder);
        }

        public void Dispose()
        {
            Directory.Delete(Folder, true);
        }

        [Fact]
        public void ConvertsEachTSEOfTheFolderByTheFormatFile()
        {
            string Source = Directory.CreateDirectory(Path.Combine(Folder, "Source")).FullName;
            string Destination = Directory.CreateDirectory(Path.Combine(Folder, "Destination")).FullName;
            // At the V scale of 0.01, the raw V1 averages 12000, 12100 and 11900 give the 120.0,
            // 121.0 and 119.0 expected in the third column, one record a second from 10:00:00.
            RawTSE.Write(Path.Combine(Source, "E0001.TSE"), 12000, 12100, 11900);
            // Global cells, then a 3P4W clamp section that adds a cell and overrides another.
            string Format = Path.Combine(Folder, "Format.txt");
            File.WriteAllLines(Format, new[]
            {
                "TXT_COMMA",
                "R1:C1 \"Serial\"", "R1:C2 SN", "R1:C3 \"Other\"",
                "R2:C1 RN", "R2:C2 RT", "R2:C3 VAC_1_AVG",
                "CONFIG_3P4W_Clamp",
                "R1:C3 \"Clamp 3P4W\"", "R1:C4 FSD"
            });

            // As the Tools menu's TSE Conversion does after its dialog: the open file is closed first.
            AppContext.File = null;
            using (DemandForm Demand = new DemandForm())
            {
                new TSEToTXTExporter().Export(new CEFContent(Format), Source, Destination, Demand, Percent => { });
            }

            Assert.Null(AppContext.File);
            // The clamp section's R1:C3 replaces the global "Other" cell and R1:C4 adds a fourth
            // one. SN keeps the trailing spaces of the serial field as the header holds it.
            Assert.Equal(new[]
            {
                "Serial,E0001     ,Clamp 3P4W,2024/03/05",
                "1,10:00:00,120.0",
                "2,10:00:01,121.0",
                "3,10:00:02,119.0"
            }, File.ReadAllLines(Path.Combine(Destination, "E0001.TXT")));
        }
    }
}
