using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using PowerView2;
using PowerView2.Constants;
using PowerView2.Files.FileHelpers;
using PowerView2.Forms;
using PowerView2.Forms.IEC;
using PowerView2.Helpers;
using PowerView2.Settings;
using Tests.Forms;
using Tests.Save;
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
                // The trend tab gets its data.
                MyGraph Graph = SaveTests.Open(Main, RawTSE.WriteTSS(Path.Combine(Folder, "EP0001.TSS"), RawTSQ.Start, true, 12000, 12100)).Controls.OfType<MyGraph>().Single();
                Assert.True(Main.FileIsOpen);
                Assert.NotEqual(0, Graph.PeData.Y[1, 2]);
                AppContext.File.Close();
                AppContext.File = null;
            }
        }

        [Fact]
        public void SaveIECOnlyIsOffAfterClose()
        {
            AppContext.File = null;
            using (MainWindow Main = new MainWindow())
            {
                _ = Main.Handle;
                // A continuous recording with waveforms of 12 cycles of 256 samples a record.
                SaveTests.Open(Main, RawTSQ.Processed(RawTSQ.Write(Folder, Header => Header, new ushort[] { 12000, 12100, 11900 }, 12, (Record, Sample) => 0, 256)));
                var Item = (ToolStripMenuItem)typeof(MainWindow).GetField("IECOnlyToolStripMenuItem", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Main);

                // Setup > IEC 62586-2... with V-magnitude ticked turns the item on.
                Dialogs.Answer(Dialog =>
                {
                    if (Dialog is IECSettingsForm)
                    {
                        ((CheckBox)Dialog.Controls.Find("VMagnitudeCheckBox", true)[0]).Checked = true;
                        ((Button)Dialog.Controls.Find("OKButton", true)[0]).PerformClick();
                    }
                    return Dialog is IECSettingsForm;
                });
                typeof(MainWindow).GetMethod("IEC61000430SetupToolStripMenuItem_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Main, new object[] { null, EventArgs.Empty });
                Assert.True(Item.Enabled);

                // File > Close: a click on the item would save the IEC data of no file.
                typeof(MainWindow).GetMethod("closeFileToolStripMenuItem_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Main, new object[] { null, EventArgs.Empty });
                Assert.Null(AppContext.File);
                Assert.False(Item.Enabled);
            }
        }

        /// <summary>
        /// Runs Open Multiple (the helper Run of the recordings' kind) of the files chosen in its
        /// dialog, in TheMode (null: the helper asks none), into ThePath, and returns the merged
        /// file it opened.
        /// </summary>
        internal static FileBase Merge(Action<MainWindow, OpenFileDialog, OpenMultipleForm, Action> Run, OpenMultipleMode TheMode, string ThePath, params string[] ThePaths)
        {
            AppContext.File = null;
            bool Opened = false;
            using (MainWindow Main = new MainWindow())
            using (OpenFileDialog Chosen = new OpenFileDialog { Multiselect = true })
            using (OpenMultipleForm Modes = new OpenMultipleForm())
            {
                // The helper shows its dialogs through the window's Invoke, which needs a handle.
                _ = Main.Handle;
                typeof(FileDialog).GetField("fileNames", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(Chosen, ThePaths);
                // A helper that asks no mode (TSE) shows the save dialog only.
                if (TheMode == null)
                {
                    Dialogs.AnswerFile(ThePath);
                }
                else Dialogs.Answer(Dialog =>
                {
                    if (Dialog == Modes)
                    {
                        Modes.Controls.Find("ModeComboBox", true).OfType<ComboBox>().Single().SelectedItem = TheMode;
                        Dialogs.AnswerFile(ThePath);
                        Modes.DialogResult = DialogResult.OK;
                    }
                    return Dialog == Modes;
                });
                Run(Main, Chosen, Modes, () => Opened = true);
            }
            Assert.True(Opened);
            return AppContext.File;
        }

        /// <summary>
        /// The V1 trend's averages, one a record.
        /// </summary>
        internal static float[] V1(FileBase TheFile)
        {
            int Count = TheFile.GetNumRecord();
            return TheFile.GetRMSData(QuantityUUID.FromShortForm(TabType.TREND, CODE_SHORT_FORM.VAC), Count, 0, true, null, I4Mode.Default, false, null, Percent => { }).Data.YData.Skip(Count).Take(Count).ToArray();
        }

        [Fact]
        public void RMSMergeOfRecordingsWithoutWaveformsKeepsEveryRecord()
        {
            string Later = RawTSE.WriteTSS(Path.Combine(Folder, "EP0002.TSS"), RawTSQ.Start.AddSeconds(6), false, 13000, 13100);
            string Earlier = RawTSE.WriteTSS(Path.Combine(Folder, "EP0001.TSS"), RawTSQ.Start, false, 12000, 12100, 11900, 12000);
            FileBase Merged = Merge((Main, Chosen, Modes, Opened) => TSSOpenMultipleHelper.Run(Main, Chosen, Modes, new BackgroundWorker(), null, Opened), OpenMultipleMode.RMS, Path.Combine(Folder, "Merged.TSS"), Later, Earlier);

            // Two filler records (no data) stand for the seconds between the recordings; an EPsd's
            // V scale is 600 / 60000 x 2.
            Assert.Equal(new[] { 240f, 242f, 238f, 240f, -999f, -999f, 260f, 262f }, V1(Merged));
            Assert.Equal(RawTSQ.Start.AddSeconds(6), Merged.GetRecordTime(6).Time);
            Merged.Close();
            AppContext.File = null;
        }

        [Fact]
        public void SummaryGroupsRecordsByTheNextWholeMinute()
        {
            // Two continuous recordings of one instrument, 30 records (0.2 s) each, one after the
            // other; the earlier one's V1 steps to 100 counts and back in one sample of record 5.
            string Earlier = RawTSQ.Write(Folder, Header => Header, Enumerable.Repeat((ushort)12000, 30).ToArray(), 1, (Record, Sample) => (short)(Record == 5 && Sample == 8 ? 100 : 0));
            string Later = RawTSQ.Write(Directory.CreateDirectory(Path.Combine(Folder, "B")).FullName, Header =>
            {
                Header.H1.DataFileStartTime.SetDate(RawTSQ.Start.AddSeconds(6), false);
                return Header;
            }, Enumerable.Repeat((ushort)13000, 30).ToArray(), 1, (Record, Sample) => 0);
            FileBase Summary = Merge((Main, Chosen, Modes, Opened) => TSQOpenMultipleHelper.Run(Main, Chosen, Modes, new BackgroundWorker(), null, Opened), OpenMultipleMode.ContinuousModes.Single(Mode => Mode.Name == OpenMultipleMode.RMSAndTransientSummaryName), Path.Combine(Folder, "Summary.TSQ"), Later, Earlier);
            float[] Second(QuantityUUID Code) => Summary.GetRMSData(Code, 1, 1, true, null, I4Mode.Default, false, null, Percent => { }).Data.YData.Take(3).Select(Y => (float)Math.Round(Y, 2)).ToArray();

            // The first record, on the whole minute 10:00, is a group of its own; the other 59 aim
            // at 10:01. Their V1 minimum, average and maximum; their frequency's, from the longest
            // and shortest periods of all (16712 and 16621 counts); V1 to V3's transients (100
            // counts squared, at 0.01 V a count and doubled: 2).
            Assert.Equal(2, Summary.GetNumRecord());
            Assert.Equal(new[] { 120f, 125.08f, 130f }, Second(QuantityUUID.FromShortForm(TabType.TREND, CODE_SHORT_FORM.VAC)));
            Assert.Equal(new[] { 59.84f, 60f, 60.16f }, Second(new QuantityUUID(TabType.TREND, QUANTITY.FREQUENCY)));
            Assert.Equal(new[] { 2f, 0f, 0f }, Second(QuantityUUID.FromShortForm(TabType.TREND, CODE_SHORT_FORM.VTRANSIENTSUMMARY)));
            Summary.Close();
            AppContext.File = null;
        }

        [Fact]
        public void TSEMergeKeepsItsSourcePaths()
        {
            string First = RawTSE.Write(Path.Combine(Folder, "E0001.TSE"), 12000, 12100);
            string Second = RawTSE.Write(Path.Combine(Folder, "E0002.TSE"), 13000);
            FileBase Merged = Merge((Main, Chosen, Modes, Opened) => TSEOpenMultipleHelper.Run(Main, Chosen, Modes, new BackgroundWorker(), null, Opened), null, Path.Combine(Folder, "Merged.TSE"), First, Second);

            PVIISettings Settings = Merged.ReadPVIISettings(false);
            Assert.Equal(new[] { 120f, 121f, 130f }, V1(Merged));
            Assert.True(Settings.IsValid());
            Assert.Equal(new[] { First, Second }, Settings.SourceFilePaths);
            Merged.Close();
            AppContext.File = null;
        }

        [Fact]
        public void TSEExtractedWithoutWaveformsKeepsEveryRecord()
        {
            string Source = RawTSE.Write(Path.Combine(Folder, "E0001.TSE"), 12000, 12100, 11900);
            string ThePath = Path.Combine(Folder, "Extracted.TSE");
            new TSEExtractor(Source, ThePath, false, new PVIISettings(true)).Extract(Message => true);

            FileBase Extracted = new TSEFile(ThePath);
            Assert.Equal(new[] { 120f, 121f, 119f }, V1(Extracted));
            Extracted.Close();
            AppContext.File = null;
        }
    }
}
