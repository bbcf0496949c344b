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
    }
}
