using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using PowerView2;
using PowerView2.Settings;
using Xunit;
using AppContext = PowerView2.Framework.AppContext;

namespace Tests.Files
{
    public class MergeTests : IDisposable
    {
        private readonly string Folder = Path.Combine(Path.GetTempPath(), "MergeTests" + Guid.NewGuid().ToString("N"));

        public MergeTests()
        {
            Directory.CreateDirectory(Folder);
        }

        public void Dispose()
        {
            Directory.Delete(Folder, true);
        }

        [Fact]
        public void RecordingWithoutWaveformsOpensWithItsTrendTab()
        {
            AppContext.File = null;
            using (MainWindow Main = new MainWindow())
            {
                _ = Main.Handle;
                // The program starts with the command line it was given (here none).
                typeof(MainWindow).Assembly.GetType("PowerView2.Program").GetProperty("Arguments").SetValue(null, new CLArguments(new string[0]));
                AppContext.File = FileFactory.CreateFile(RawTSE.WriteTSS(Path.Combine(Folder, "EP0001.TSS"), RawTSQ.Start, true, 12000, 12100));
                typeof(MainWindow).GetMethod("OpenFiles", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Main, null);

                Assert.True(Main.FileIsOpen);
                Assert.Single(Main.Controls.OfType<TabControl>().Single().TabPages.OfType<RMSTab>());
                AppContext.File.Close();
                AppContext.File = null;
            }
        }
    }
}
