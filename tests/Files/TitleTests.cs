/*
 * Checks that the Title and Notes menu command writes both texts into the open processed
 * recording. A raw recording is written and processed through RawTSQ, and a MainWindow runs the
 * private click handler by reflection. Dialogs.Answer fills the TitleForm the handler shows, and
 * the file is then closed and reopened from the same path to read the texts back.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using PowerView2;
using PowerView2.Forms;
using Tests.Forms;
using Xunit;
using AppContext = PowerView2.Framework.AppContext;

namespace Tests.Files
{
    public class TitleTests : IDisposable
    {
        private readonly string Folder = Path.Combine(Path.GetTempPath(), "TitleTests" + Guid.NewGuid().ToString("N"));

        public TitleTests()
        {
            Directory.CreateDirectory(Folder);
        }

        public void Dispose()
        {
            Directory.Delete(Folder, true);
        }

        [Fact]
        public void TitleAndNotesAreWrittenIntoTheFile()
        {
            AppContext.File = null;
            MainWindow Main = new MainWindow();
            AppContext.File = RawTSQ.OpenProcessed(RawTSQ.Write(Folder, 12000, 12100, 11900));
            string ThePath = AppContext.File.FullPath;
            // The looker must start before the click, because the handler's modal dialog blocks
            // the call until Fill sets DialogResult, which closes the form.
            Dialogs.Answer(Dialog =>
            {
                TitleForm Form = Dialog as TitleForm;
                if (Form != null)
                {
                    Form.SetText("Feeder 2", "Breaker 4 tripped");
                    Form.DialogResult = DialogResult.OK;
                }
                // Returning false for any other modal form keeps the looker running until the
                // TitleForm appears.
                return Form != null;
            });
            typeof(MainWindow).GetMethod("TitleAndNotesToolStripMenuItem_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Main, new object[] { null, EventArgs.Empty });
            Main.Dispose();
            AppContext.File.Close();

            // Reopened, the file gives them back where the open path reads them (MainWindow.OpenFiles).
            AppContext.File = FileFactory.CreateFile(ThePath);
            Assert.NotNull(AppContext.File.ReadPVIISettings(true));
            Assert.Equal("Feeder 2", AppContext.File.Title);
            Assert.Equal("Breaker 4 tripped", AppContext.File.Notes);
            Assert.Equal(3, AppContext.File.GetNumRecord());
            AppContext.File.Close();
            AppContext.File = null;
        }
    }
}
