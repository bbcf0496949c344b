using System;
using System.IO;
using System.Reflection;
using PowerView2;
using PQProFramework.Data;
using Tests.Files;
using Tests.Forms;
using Xunit;
using AppContext = PowerView2.Framework.AppContext;

namespace Tests.CAL
{
    public class CALCreatorTests : IDisposable
    {
        private readonly string Folder = Path.Combine(Path.GetTempPath(), "CALCreatorTests" + Guid.NewGuid().ToString("N"));

        public CALCreatorTests()
        {
            Directory.CreateDirectory(Folder);
        }

        public void Dispose()
        {
            Directory.Delete(Folder, true);
        }

        [Fact]
        public void CalFactorsExportWritesTheHeadersCalTables()
        {
            // The window starts with no file open; then the user opens one.
            AppContext.File = null;
            MainWindow Main = new MainWindow();
            AppContext.File = RawTSQ.OpenProcessed(RawTSQ.Write(Folder, Header =>
            {
                Header.H2.Options = Option.Bluetooth | Option.GPS;
                Header.H2.GPSTime.SetDate(new DateTime(2024, 3, 1, 8, 30, 15, 250), true);
                Header.H4.OLDH4.RTCCalIndex = 40;
                Header.H3.FQ1Cal = 3;
                Header.H3.V2Gain_FQ2 = -7;
                Header.H3.ClampCT2 = 500;
                Header.H3.ClampCT2_4 = 100;
                Header.H4.OLDH4.Ch3ClampCT2Gain_FQ1 = 1234;
                Header.H4.OLDH4.FlexCT3CoarsePhaseShift_FQ3 = 9;
                Header.H3.CT1Watts.Value2 = -3;
                return Header;
            }, 12000));
            string ThePath = Path.Combine(Folder, "Q0001.CSV");
            Dialogs.AnswerFile(ThePath);
            // The menu item is enabled by the open path's tab set-up, which is skipped here.
            typeof(MainWindow).GetMethod("calFactorsToolStripMenuItem_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Main, new object[] { null, EventArgs.Empty });
            Main.Dispose();
            AppContext.File.Close();
            AppContext.File = null;

            // Device, options and start, the RTC cal, the time sets, then a block a system
            // frequency: its clamp CTs 1-4 and flex CTs 5-7; last the MIV precision cals.
            string[] Lines = File.ReadAllLines(ThePath);
            // The device name is the header's fixed-width field.
            Assert.Equal("Q0001,,Options:,BT,GPS,,,,", Lines[0].Replace("\0", ""));
            Assert.Equal("2024/03/05,,,,", Lines[2]);
            Assert.Equal("10:00:00,,RTC Cal:,33", Lines[3]);
            Assert.Equal("GPS Time Set:,2024/03/01,08:30:15 250", Lines[5]);
            Assert.Equal("Freq1:,60,Hz,Cal:,3", Lines[8]);
            Assert.Equal(new[] { "CT2 Cal:,I1,I2,I3,I4", "Clamp(A),500,500,500,100", "Gain,0,0,1234,0" }, new ArraySegment<string>(Lines, 21, 3));
            Assert.Equal(new[] { "Freq2:,0,Hz,Cal:,0", "Volt Cal:,V1,V2,V3,V4 ", "Gain,0,-7,0,0" }, new ArraySegment<string>(Lines, 65, 3));
            Assert.Equal(new[] { "CT7 Cal:,I1,I2,I3,I4", "Coar Phs Shft,9,9,9,9" }, new[] { Lines[170], Lines[175] });
            Assert.Equal("CT1 Watts,0,-3,0,0,0,0,0,0,0", Lines[Lines.Length - 6]);
        }
    }
}
