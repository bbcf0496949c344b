/*
 * Builds a two-channel recording with CFFCreator in a temporary folder, writes its configuration
 * and three ASCII samples, then reads REC01.CFG and REC01.DAT back as lines and checks them; a
 * second test checks which names ShortNameChecker accepts.
 */
using System;
using System.IO;
using CFF_Library.Checkers;
using CFF_Library.Elements.CFF;
using CFF_Library.Elements.CFF.CFG;
using Xunit;

namespace Tests.CFF
{
    public class CFFCreatorTests
    {
        [Fact]
        public void WritesConfigurationAndAsciiDataForTwoChannels()
        {
            string Folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(Folder);

            // TimestampFactor 1 means the timestamps handed to WriteSample (0, 130 and 260) are
            // expected unchanged in the data file.
            var Details = new CFFCFGCreator.Details
            {
                StationName = "STATION",
                RecordingDeviceIdentification = "PQPRO",
                NominalFrequency = 60,
                FirstTimestamp = new DateTime(2020, 1, 2, 3, 4, 5),
                TriggerTimestamp = new DateTime(2020, 1, 2, 3, 4, 5),
                DataFileType = CFFCreator.ASCII,
                TimestampFactor = 1,
            };
            Details.AnalogChannels.Add(new CFFCFGCreator.AnalogDetails { Number = 1, Identifier = "VA", Phase = "A", CircuitComponent = "", Unit = "V", Multiplier = 0.1, Minimum = -32767, Maximum = 32767, Primary = 1, Secondary = 1, PS = CFFCreator.P });
            Details.AnalogChannels.Add(new CFFCFGCreator.AnalogDetails { Number = 2, Identifier = "IA", Phase = "A", CircuitComponent = "", Unit = "A", Multiplier = 0.01, Minimum = -32767, Maximum = 32767, Primary = 1, Secondary = 1, PS = CFFCreator.P });
            // LastSampleNumber 3 matches the three WriteSample calls below.
            Details.SamplingRates.Add(new CFFCFGCreator.SamplingDetails { SamplingRate = 7680, LastSampleNumber = 3 });

            // Both files are read only after this using block ends, so the creator has been
            // disposed before they are opened.
            using (CFFCreator Creator = new CFFCreator(Folder, "REC01"))
            {
                Creator.CFG.Write(Details);
                Creator.DAT.WriteSample(CFFCreator.ASCII, 1, 0, new int?[] { 100, -5 }, new int[0]);
                // The null second value is expected back as 99999 in the data file, in place of a
                // number.
                Creator.DAT.WriteSample(CFFCreator.ASCII, 2, 130, new int?[] { 200, null }, new int[0]);
                Creator.DAT.WriteSample(CFFCreator.ASCII, 3, 260, new int?[] { -300, 7 }, new int[0]);
            }

            string[] CFG = File.ReadAllLines(Path.Combine(Folder, "REC01.CFG"));
            Assert.Equal("STATION,PQPRO,1999", CFG[0]);
            // The channel counts: two in total, two analog and zero digital.
            Assert.Equal("2,2A,0D", CFG[1]);
            Assert.StartsWith("1,VA,A,,V,", CFG[2]);
            Assert.StartsWith("2,IA,A,,A,", CFG[3]);
            // The data file type sits on the second-to-last configuration line.
            Assert.Equal("ASCII", CFG[CFG.Length - 2]);

            string[] DAT = File.ReadAllLines(Path.Combine(Folder, "REC01.DAT"));
            Assert.Equal(new[] { "1,0,100,-5", "2,130,200,99999", "3,260,-300,7" }, DAT);

            Directory.Delete(Folder, true);
        }

        [Fact]
        public void ShortNameCheckerAcceptsOnlyEightDotThreeNames()
        {
            // Only the uppercase name with at most eight characters before a single dot passes; a
            // long base name, lowercase letters or a second dot each fail.
            Assert.True(ShortNameChecker.Check("REC01.CFG"));
            Assert.False(ShortNameChecker.Check("RECORDING1.CFG"));
            Assert.False(ShortNameChecker.Check("rec01.cfg"));
            Assert.False(ShortNameChecker.Check("A.B.CFG"));
        }
    }
}
