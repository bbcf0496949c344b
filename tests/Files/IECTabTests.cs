using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using PdfSharp.Fonts;
using PdfSharp.Pdf.IO;
using PQProFramework.Data.HeaderStructs.TSQ;
using PowerView2;
using PowerView2.Constants;
using PowerView2.Forms;
using PowerView2.Forms.IEC;
using PowerView2.Helpers;
using Tests.Forms;
using Tests.Save;
using Xunit;
using AppContext = PowerView2.Framework.AppContext;

namespace Tests.Files
{
    public class IECTabTests : IDisposable
    {
        private readonly string Folder = Path.Combine(Path.GetTempPath(), "IECTabTests" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// V1 a 100 V (RMS) sine of 256 samples a cycle, as the IEC code computes from, dipping to
        /// 50 V in record 25.
        /// </summary>
        private static readonly Func<int, int, short> Sine = (Record, Sample) => (short)Math.Round((Record == 25 ? 5000 : 10000) * Math.Sin(2 * Math.PI * Sample / 256));

        public IECTabTests()
        {
            Directory.CreateDirectory(Folder);
            // The program's start sets the PDF fonts on Linux.
            if (GlobalFontSettings.FontResolver == null)
            {
                GlobalFontSettings.FontResolver = new PdfFontResolver();
            }
        }

        public void Dispose()
        {
            AppContext.File = null;
            Directory.Delete(Folder, true);
        }

        private static void Call(MainWindow Main, string TheMethod, params object[] TheArguments)
        {
            typeof(MainWindow).GetMethod(TheMethod, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Main, TheArguments);
        }

        /// <summary>
        /// The window as the program starts it, with the command line it was given (here none);
        /// results reach it through Invoke, which needs a handle.
        /// </summary>
        private static void Start(MainWindow Main)
        {
            _ = Main.Handle;
            typeof(MainWindow).Assembly.GetType("PowerView2.Program").GetProperty("Arguments").SetValue(null, new CLArguments(new string[0]));
        }

        /// <summary>
        /// Opens a raw continuous recording of 10 s (12 cycles a record) processed, as the open
        /// path does past its file-type check.
        /// </summary>
        private void Open(MainWindow Main)
        {
            Start(Main);
            SaveTests.Open(Main, RawTSQ.Processed(RawTSQ.WriteContinuous(Folder, Header => Header, 50, Sine)), false);
        }

        /// <summary>
        /// Answers the IEC settings form that the tab reopens for a measurement it finds no data
        /// for: the message, then Cancel.
        /// </summary>
        private static bool CancelSettings(Form Dialog)
        {
            if (Dialog.GetType().Name == "MessageBoxForm")
            {
                Dialog.DialogResult = DialogResult.OK;
            }
            else if (Dialog is IECSettingsForm)
            {
                ((Button)Dialog.Controls.Find("QuitButton", true)[0]).PerformClick();
            }
            return Dialog is IECSettingsForm;
        }

        /// <summary>
        /// Ticks the given measurements in the IEC settings form and clicks OK.
        /// </summary>
        private static bool Tick(Form Dialog, params string[] TheBoxes)
        {
            if (!(Dialog is IECSettingsForm))
            {
                return false;
            }
            foreach (string Box in TheBoxes)
            {
                ((CheckBox)Dialog.Controls.Find(Box, true)[0]).Checked = true;
            }
            ((Button)Dialog.Controls.Find("OKButton", true)[0]).PerformClick();
            return true;
        }

        /// <summary>
        /// The IEC tab's graph once its data has arrived.
        /// </summary>
        private static MyGraph DrawnGraph(IECTab Tab)
        {
            MyGraph Graph = Tab.Controls.OfType<MyGraph>().Single();
            for (int i = 0; i < 500 && Graph.PeData.Points == 0; i++)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return Graph;
        }

        [Fact]
        public void IECReportOfAContinuousRecordingHoldsTheTickedMeasurements()
        {
            AppContext.File = null;
            using (MainWindow Main = new MainWindow())
            {
                Open(Main);
                // Setup > IEC 62586-2...: the ticked measurements are computed on OK; the recording
                // is too short for a 10-second frequency and for flicker, which must not stop the
                // ones after them.
                Dialogs.Answer(Dialog => Tick(Dialog, "VMagnitudeCheckBox", "FrequencyCheckBox", "FlickerCheckBox", "VTHDCheckBox"));
                Call(Main, "IEC61000430SetupToolStripMenuItem_Click", null, EventArgs.Empty);
                // V1's magnitudes: 100 V a 12 cycles but the dip's 50 V, and 97.47 V (their RMS)
                // for the 150 cycles over the dip.
                Assert.Equal(new[] { 50, 97.47, 100 }, AppContext.File.IECStorage.GetYData(new QuantityUUID("IEC_MAG")).Where(V => V > 0).Select(V => Math.Round(V, 2)).Distinct().OrderBy(V => V));

                // Reports > IEC 61000-4-30 Report of three of them, no custom graph.
                string Pdf = Path.Combine(Folder, "IEC.pdf");
                Dialogs.Answer(Dialog =>
                {
                    if (!(Dialog is IECForm))
                    {
                        return false;
                    }
                    foreach (string Box in new[] { "IEC_MAG", "PFREQ", "IEC_THDV" })
                    {
                        ((CheckBox)Dialog.Controls.Find(Box, true)[0]).Checked = true;
                    }
                    ((CheckBox)typeof(IECForm).GetField("customCheck", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Dialog)).Checked = false;
                    Dialogs.AnswerFile(Pdf);
                    // The report tells that the recording is too short for a 10-second frequency.
                    Dialogs.Answer(Box =>
                    {
                        if (Box.GetType().Name != "MessageBoxForm")
                        {
                            return false;
                        }
                        Box.DialogResult = DialogResult.OK;
                        return true;
                    });
                    ((Button)typeof(IECForm).GetField("okButton", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Dialog)).PerformClick();
                    return true;
                });
                Call(Main, "IEC61000430ReportToolStripMenuItem_Click", null, EventArgs.Empty);
                FieldInfo Working = typeof(MainWindow).GetField("Working", BindingFlags.Instance | BindingFlags.NonPublic);
                for (int i = 0; i < 3000 && (!File.Exists(Pdf) || (bool)Working.GetValue(Main)); i++)
                {
                    Application.DoEvents();
                    Thread.Sleep(10);
                }

                // Title and recording pages, then the tables of the power frequency, the
                // V-magnitude and the V-THD.
                Assert.Equal(6, PdfReader.Open(Pdf, PdfDocumentOpenMode.Import).PageCount);
                AppContext.File.Close();
            }
        }

        [Fact]
        public void VMagnitudeOfTheLastPhaseStaysItsOwnAtThe10MinuteMark()
        {
            // V2 a 50 V sine 120° behind V1, V3 none: V2's samples follow V1's in each record
            // (a 512-byte record, then 8 channels of 12 cycles of 256 samples).
            string Raw = RawTSQ.WriteContinuous(Folder, Header => Header, 50, Sine);
            byte[] Bytes = File.ReadAllBytes(Raw);
            int RecordLength = 512 + 8 * 12 * 256 * 2;
            int Head = Bytes.Length - 50 * RecordLength;
            for (int Record = 0; Record < 50; Record++)
            {
                for (int Sample = 0; Sample < 12 * 256; Sample++)
                {
                    short Value = (short)Math.Round(5000 * Math.Sin(2 * Math.PI * Sample / 256 - 2 * Math.PI / 3));
                    int Offset = Head + Record * RecordLength + 512 + (12 * 256 + Sample) * 2;
                    Bytes[Offset] = (byte)Value;
                    Bytes[Offset + 1] = (byte)(Value >> 8);
                }
            }
            File.WriteAllBytes(Raw, Bytes);

            AppContext.File = null;
            using (MainWindow Main = new MainWindow())
            {
                Start(Main);
                SaveTests.Open(Main, RawTSQ.Processed(Raw), false);
                Dialogs.Answer(Dialog => Tick(Dialog, "VMagnitudeCheckBox"));
                Call(Main, "IEC61000430SetupToolStripMenuItem_Click", null, EventArgs.Empty);

                // Three blocks of a value a record for each phase (10-minute, window, 3-second):
                // the window values of V2 and V3, also in the first record (on the 10-minute
                // mark), whose window is computed again after the interval closes.
                float[] Magnitudes = AppContext.File.IECStorage.GetYData(new QuantityUUID("IEC_MAG"));
                Assert.Equal(new[] { 50.0 }, Magnitudes.Skip(4 * 50).Take(50).Where(V => V != -999).Select(V => Math.Round(V, 1)).Distinct());
                Assert.Equal(new[] { 0f }, Magnitudes.Skip(7 * 50).Take(50).Where(V => V != -999).Distinct());
                AppContext.File.Close();
            }
        }

        [Fact]
        public void MainsSignallingStillOnAtTheEndOfTheRecordingIsKept()
        {
            // V1 as above, with a 14.14 V (RMS) signal at 215 Hz (15360 samples a second) from
            // record 40 to the last one, 49.
            string Raw = RawTSQ.WriteContinuous(Folder, Header => Header, 50, (Record, Sample) => (short)Math.Round(Sine(Record, Sample) + (Record >= 40 ? 1414 * Math.Sin(2 * Math.PI * 215 * (Record * 12 * 256 + Sample) / 15360.0) : 0)));

            AppContext.File = null;
            using (MainWindow Main = new MainWindow())
            {
                Start(Main);
                SaveTests.Open(Main, RawTSQ.Processed(Raw), false);
                Dialogs.Answer(Dialog => Tick(Dialog, "MSVCheckBox"));
                Call(Main, "IEC61000430SetupToolStripMenuItem_Click", null, EventArgs.Empty);

                // The signal outlasts the recording: its records still hold its level.
                float[] Levels = AppContext.File.IECStorage.GetYData(new QuantityUUID("IEC_MAINSSIGNALLING"));
                Assert.Equal(Enumerable.Repeat(-999.0, 40).Concat(Enumerable.Repeat(14.14, 10)), Levels.Select(V => Math.Round(V, 2)));
                AppContext.File.Close();
            }
        }

        [Fact]
        public void UnbalanceOfASinglePhaseRecordingIsLeftWithoutValues()
        {
            // One V and one I channel (1P2W): there are no three phases to unbalance.
            string Raw = RawTSQ.WriteContinuous(Folder, Header =>
            {
                Header.H1.NumChannels = 2;
                Header.H1.ConnectionType = ConnectionTypeTSQ._1P2W;
                return Header;
            }, 50, Sine);

            AppContext.File = null;
            using (MainWindow Main = new MainWindow())
            {
                Start(Main);
                SaveTests.Open(Main, RawTSQ.Processed(Raw), false);
                Dialogs.Answer(Dialog => Tick(Dialog, "VUnbalanceCheckBox", "IUnbalanceCheckBox"));
                Call(Main, "IEC61000430SetupToolStripMenuItem_Click", null, EventArgs.Empty);

                // All six blocks of a value a record hold the "no value" marker.
                foreach (string Code in new[] { "IEC_VUNBAL", "IEC_IUNBAL" })
                {
                    Assert.Equal(new[] { -999f }, AppContext.File.IECStorage.GetYData(new QuantityUUID(Code)).Distinct());
                }
                AppContext.File.Close();
            }
        }

        [Fact]
        public void CancelOnTheSettingsFormTheTabReopensLeavesTheTabEmpty()
        {
            AppContext.File = null;
            using (MainWindow Main = new MainWindow())
            {
                Open(Main);
                // V-magnitude is ticked but holds no data, as a computation that stopped leaves it.
                AppContext.File.IECStorage.Set_IEC_Checked_Calculations(Enumerable.Range(0, 15).Select(i => i == 2).ToArray());
                Dialogs.Answer(CancelSettings);
                MyGraph Graph = DrawnGraph(Main.CreateIEC61000Tab());

                // The other side (none) is drawn as the placeholder, one point a record.
                Assert.Equal(50, Graph.PeData.Points);
                Assert.NotNull(AppContext.File);
                AppContext.File.Close();
            }
        }

        [Fact]
        public void IECOnlyMergeOpensItsIECTabWithData()
        {
            // Two continuous recordings of one instrument, 10 s each, the later one listed first.
            string Later = RawTSQ.WriteContinuous(Directory.CreateDirectory(Path.Combine(Folder, "B")).FullName, Header =>
            {
                Header.H1.DataFileStartTime.SetDate(RawTSQ.Start.AddSeconds(10), false);
                return Header;
            }, 50, Sine);
            string Earlier = RawTSQ.WriteContinuous(Folder, Header => Header, 50, Sine);
            string ThePath = Path.Combine(Folder, "Merged.TSQ");

            AppContext.File = null;
            using (MainWindow Main = new MainWindow())
            using (OpenFileDialog Chosen = new OpenFileDialog { Multiselect = true })
            using (OpenMultipleForm Modes = new OpenMultipleForm())
            {
                Start(Main);
                typeof(FileDialog).GetField("fileNames", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(Chosen, new[] { Later, Earlier });
                // The "IEC 61000-4-30 Only" mode, then the IEC settings form and the merged file's name.
                Dialogs.Answer(Dialog =>
                {
                    if (Dialog == Modes)
                    {
                        ComboBox Mode = (ComboBox)Modes.Controls.Find("ModeComboBox", true)[0];
                        Mode.SelectedItem = Mode.Items.Cast<object>().Single(Item => Item.ToString() == "IEC 61000-4-30 Only");
                        Dialogs.Answer(Settings => Tick(Settings, "VMagnitudeCheckBox", "FrequencyCheckBox", "VTHDCheckBox"));
                        Dialogs.AnswerFile(ThePath);
                        Modes.DialogResult = DialogResult.OK;
                    }
                    return Dialog == Modes;
                });
                TSQOpenMultipleHelper.Run(Main, Chosen, Modes, new BackgroundWorker(), null, () => Call(Main, "OpenFiles"));

                // The IEC-only file opens on its IEC tab: the V-magnitude, subset 1 the 12-cycle
                // values of V1.
                Assert.True(AppContext.File.IsIECOnly());
                Assert.NotNull(AppContext.File.IECStorage.GetYData(new QuantityUUID("IEC_THDV")));
                MyGraph Graph = DrawnGraph(Main.Controls.OfType<TabControl>().Single().TabPages.OfType<IECTab>().Single());
                Assert.Equal(100, Graph.PeData.Points);
                Assert.Equal(100f, Graph.PeData.Y[1, 0], 1);
                AppContext.File.Close();
            }
        }

        [Fact]
        public void PowerFrequencyOfARangeTakesItsTimeFromAnIntervalInTheRange()
        {
            // 32 s (160 records): whole 10-second intervals begin at 0, 10 and 20 s, the one at
            // 30 s is unfinished.
            AppContext.File = null;
            using (MainWindow Main = new MainWindow())
            {
                Start(Main);
                SaveTests.Open(Main, RawTSQ.Processed(RawTSQ.WriteContinuous(Folder, Header => Header, 160, Sine)), false);
                Dialogs.Answer(Dialog => Tick(Dialog, "FrequencyCheckBox"));
                Call(Main, "IEC61000430SetupToolStripMenuItem_Click", null, EventArgs.Empty);

                // A report from record 61 on: of the whole intervals only the one from 20 s is in it.
                QuantityUUID Code = new QuantityUUID("PFREQ");
                AppContext.File.GetRMSData(Code, 100, 60, false, null, I4Mode.Default, false, null);
                Assert.Equal(RawTSQ.Start.AddSeconds(20), AppContext.File.GetReportTable()[Code.Text + "1mininsttime"]);
                AppContext.File.Close();
            }
        }

        [Fact]
        public void FlagsStoredInASavedFileAreComputedAgainForChangedSettings()
        {
            AppContext.File = null;
            using (MainWindow Main = new MainWindow())
            {
                Open(Main);
                // Flags at the default Udin of 120 V (V1's 100 V a dip from record 1 on), then the
                // file saved and opened again.
                Dialogs.Answer(Dialog => Tick(Dialog, "FlagsCheckBox"));
                Call(Main, "IEC61000430SetupToolStripMenuItem_Click", null, EventArgs.Empty);
                string ThePath = AppContext.File.FullPath;
                SaveTests.Save(Main);
                AppContext.File.Close();
                SaveTests.Open(Main, ThePath, false);

                // The same flags at a Udin of 100 V: V1's dip is record 26 (one-based) alone.
                Dialogs.Answer(Dialog =>
                {
                    if (Dialog is IECSettingsForm)
                    {
                        Dialog.Controls.Find("UdinTextBox", true)[0].Text = "100";
                    }
                    return Tick(Dialog, "FlagsCheckBox");
                });
                Call(Main, "IEC61000430SetupToolStripMenuItem_Click", null, EventArgs.Empty);
                Assert.Equal(26f, AppContext.File.IECStorage.GetY_Flag_Data_Channel(0)[0][0]);
                AppContext.File.Close();
            }
        }
    }
}