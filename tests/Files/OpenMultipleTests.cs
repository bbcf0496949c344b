using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using PowerView2;
using PowerView2.Constants;
using PowerView2.Forms;
using PowerView2.Helpers;
using Tests.Forms;
using Xunit;
using AppContext = PowerView2.Framework.AppContext;

namespace Tests.Files
{
    public class OpenMultipleTests : IDisposable
    {
        private readonly string Folder = Path.Combine(Path.GetTempPath(), "OpenMultipleTests" + Guid.NewGuid().ToString("N"));

        public OpenMultipleTests()
        {
            Directory.CreateDirectory(Folder);
        }

        public void Dispose()
        {
            Directory.Delete(Folder, true);
        }

        [Fact]
        public void RMSModeJoinsTheRecordingsInTimeOrder()
        {
            // Two card recordings of one instrument, the later one listed first.
            string Later = RawTSQ.Write(Directory.CreateDirectory(Path.Combine(Folder, "B")).FullName, Header =>
            {
                Header.H1.DataFileStartTime.SetDate(RawTSQ.Start.AddSeconds(5), false);
                return Header;
            }, 13000, 13100);
            string Earlier = RawTSQ.Write(Folder, 12000, 12100, 11900);
            string ThePath = Path.Combine(Folder, "Merged.TSQ");

            // The files chosen in the Open Multiple dialog (what the helper reads from it), the
            // "RMS" mode (the first one offered) and the merged file's name.
            AppContext.File = null;
            bool Opened = false;
            using (MainWindow Main = new MainWindow())
            using (OpenFileDialog Chosen = new OpenFileDialog { Multiselect = true })
            using (OpenMultipleForm Modes = new OpenMultipleForm())
            {
                // The helper shows its dialogs through the window's Invoke, which needs a handle.
                _ = Main.Handle;
                typeof(FileDialog).GetField("fileNames", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(Chosen, new[] { Later, Earlier });
                Dialogs.Answer(Dialog =>
                {
                    if (Dialog == Modes)
                    {
                        Assert.Equal(OpenMultipleMode.RMS, Modes.Mode);
                        Dialogs.AnswerFile(ThePath);
                        Modes.DialogResult = DialogResult.OK;
                    }
                    return Dialog == Modes;
                });
                TSQOpenMultipleHelper.Run(Main, Chosen, Modes, new BackgroundWorker(), null, () => Opened = true);
            }

            Assert.True(Opened);
            Assert.Equal(ThePath, AppContext.File.FullPath);
            Assert.True(AppContext.File.IsCompressed());
            Assert.Equal(7, AppContext.File.GetNumRecord());
            // The V1 trend (min, avg and max a channel, one value a record each); the two seconds
            // between the recordings are filler records, shown as no data (-999).
            float[] Trend = AppContext.File.GetRMSData(QuantityUUID.FromShortForm(TabType.TREND, CODE_SHORT_FORM.VAC), 7, 0, true, null, I4Mode.Default, false, null, Percent => { }).Data.YData;
            Assert.Equal(new[] { 120f, 121f, 119f, -999f, -999f, 130f, 131f }, Trend.Skip(7).Take(7));
            Assert.Equal(RawTSQ.Start.AddSeconds(5), AppContext.File.GetRecordTime(5).Time);
            AppContext.File.Close();
            AppContext.File = null;
        }
    }
}
