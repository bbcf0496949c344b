using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using PowerView2;
using PowerView2.FileHelpers;
using Tests.Files;
using Xunit;
using AppContext = PowerView2.Framework.AppContext;

namespace Tests.Tabs
{
    public class RMSTabTests : IDisposable
    {
        private readonly string Folder = Path.Combine(Path.GetTempPath(), "RMSTabTests" + Guid.NewGuid().ToString("N"));

        public RMSTabTests()
        {
            Directory.CreateDirectory(Folder);
        }

        public void Dispose()
        {
            Directory.Delete(Folder, true);
        }

        [Fact]
        public void TrendTabChartsTheFilesScaledV1Averages()
        {
            // The window starts with no file open.
            AppContext.File = null;
            using (MainWindow Main = new MainWindow())
            {
                // The tab hands each result to the window thread through Invoke, which needs a handle.
                _ = Main.Handle;
                // A raw recording is processed before its tabs open (MainWindow.CompressFile);
                // then, past the file-type check, OpenFileTabs starts its request listener.
                FileBase Raw = FileFactory.CreateFile(RawTSQ.Write(Folder, 12000, 12100, 11900));
                string ProcessedPath = Path.Combine(Folder, "Q0001p.TSQ");
                new FileCompressor(ProcessedPath, 0, Raw.GetNumRecord(), false, false, null, true).Compress(Raw, Percent => { });
                Raw.Close();
                AppContext.File = FileFactory.CreateFile(ProcessedPath);
                new Thread(AppContext.File.ListenForRequests) { IsBackground = true }.Start();
                RMSTab Tab = Main.CreateTrendTab(true, false);
                MyGraph Graph = Tab.Controls.OfType<MyGraph>().Single();
                for (int i = 0; i < 500 && Graph.PeData.Y[1, 2] == 0; i++)
                {
                    Application.DoEvents();
                    Thread.Sleep(10);
                }

                // Subset 1 is the V1 average (min, avg, max a channel), one point a record.
                Assert.Equal(3, Graph.PeData.Points);
                Assert.Equal(new[] { 120f, 121f, 119f }, Enumerable.Range(0, 3).Select(Point => Graph.PeData.Y[1, Point]));
                AppContext.File.Close();
            }
        }

        [Fact]
        public void PowerFactorAxisSwitchedToManualTakesTheSavedLeadingRange()
        {
            // The Y-axis dialog of a power-factor graph, opened on its automatic -1 to 1 with a
            // saved manual range of 0.5 to 0.8 leading (-0.5 to -0.2 on the axis).
            using (YAxisSettings Axis = new YAxisSettings())
            {
                Axis.setAutoMinMax(-1, 1);
                Axis.SetMinMax(-1, 1, -0.5, -0.2, "0.00", new QuantityUUID(TabType.TREND, QUANTITY.POWER_FACTOR, QUALIFIER.AC, SECOND_QUALIFIER.NONE));
                RadioButton Manual = (RadioButton)Axis.Controls.Find("manualRadio", true).Single();
                RadioButton Auto = (RadioButton)Axis.Controls.Find("autoRadio", true).Single();

                // Manual, then OK: the graph takes AxisMin and AxisMax as its range.
                Manual.Checked = true;
                Auto.Checked = false;
                Assert.Equal(new[] { -0.5, -0.2 }, new[] { Axis.AxisMin(), Axis.AxisMax() }.Select(Value => Math.Round(Value, 3)));

                // Back to Auto: -1 to 1 again.
                Auto.Checked = true;
                Manual.Checked = false;
                Assert.Equal(new[] { -1d, 1 }, new[] { Axis.AxisMin(), Axis.AxisMax() }.Select(Value => Math.Round(Value, 3)));
            }
        }
    }
}
