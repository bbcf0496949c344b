/*
 * Checks the main window's saving of a recording and its tab layout, the loading of layout
 * templates, and the refusal of a wrong file as a report template. Open and Save are static
 * helpers that other test classes also call: they reach MainWindow's private members through
 * reflection and pump messages until the work is done. Each test instance gets its own temporary
 * folder, which Dispose deletes with its contents.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading;
using System.Windows.Forms;
using PowerView2;
using PowerView2.Elements.PQT;
using PowerView2.Elements.PVT;
using PowerView2.Forms.PQS;
using PowerView2.Settings;
using PQProFramework.Extensions;
using Tests.Files;
using Xunit;
using AppContext = PowerView2.Framework.AppContext;

namespace Tests.Save
{
    public class SaveTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so the GUID gives each test its own folder.
        /// </summary>
        private readonly string Folder = Path.Combine(Path.GetTempPath(), "SaveTests" + Guid.NewGuid().ToString("N"));

        public SaveTests()
        {
            Directory.CreateDirectory(Folder);
        }

        public void Dispose()
        {
            // Recursive, so files the tests write or leave behind go with the folder.
            Directory.Delete(Folder, true);
        }

        /// <summary>
        /// Opens the recording at ThePath in the main window the way the open path does past its
        /// file-type check (OpenFiles), and with TheWait waits for the trend tab's data.
        /// </summary>
        internal static RMSTab Open(MainWindow Main, string ThePath, bool TheWait = true)
        {
            // The program starts with the command line it was given (here none).
            typeof(MainWindow).Assembly.GetType("PowerView2.Program").GetProperty("Arguments").SetValue(null, new CLArguments(new string[0]));
            // OpenFiles is called with no arguments; the file it opens is the one set here.
            AppContext.File = FileFactory.CreateFile(ThePath);
            Call(Main, "OpenFiles");
            // The first trend tab, which is the one whose graph the wait below polls.
            RMSTab Tab = Main.Controls.OfType<TabControl>().Single().TabPages.OfType<RMSTab>().First();
            MyGraph Graph = Tab.Controls.OfType<MyGraph>().Single();
            // Polls at most 500 times, 10 ms apart (about 5 s), while point [1, 2] of the graph is
            // still 0; a timeout is not reported and the tab is returned all the same.
            for (int i = 0; TheWait && i < 500 && Graph.PeData.Y[1, 2] == 0; i++)
            {
                // The graph is filled by work that needs the message loop, so the loop is pumped
                // here.
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return Tab;
        }

        /// <summary>
        /// Saves the open recording as File > Save does and waits until the save is done.
        /// </summary>
        internal static void Save(MainWindow Main)
        {
            // The menu handler is invoked directly with a null sender.
            Call(Main, "saveToolStripMenuItem_Click", null, EventArgs.Empty);
            // Waits at most 1000 × 10 ms (about 10 s) while the private IsSaving flag is set;
            // callers assert on the saved file.
            for (int i = 0; i < 1000 && (bool)typeof(MainWindow).GetField("IsSaving", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Main); i++)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Only non-public instance methods are looked up; a public name would give null and throw
        /// at Invoke.
        /// </summary>
        private static object Call(MainWindow Main, string TheMethod, params object[] TheArguments)
        {
            return typeof(MainWindow).GetMethod(TheMethod, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Main, TheArguments);
        }

        [Fact]
        public void SaveWritesTheRecordsAndTheTabLayoutIntoTheOpenFile()
        {
            AppContext.File = null;
            using (MainWindow Main = new MainWindow())
            {
                _ = Main.Handle;
                // Three records of raw counts 12000, 12100 and 11900.
                RMSTab Tab = Open(Main, RawTSQ.Processed(RawTSQ.Write(Folder, 12000, 12100, 11900)));
                Tab.Text = "Feeder";
                string ThePath = AppContext.File.FullPath;

                Save(Main);
                AppContext.File.Close();

                // After the save, no temporary file may be left in the folder.
                Assert.False(File.Exists(Path.Combine(Folder, "Q0001pTEMP.TSQ")));
                FileBase Saved = FileFactory.CreateFile(ThePath);
                // All three records are written back; record 2 lies two seconds after the start,
                // one record per second.
                Assert.Equal(3, Saved.GetNumRecord());
                Assert.Equal(RawTSQ.Start.AddSeconds(2), Saved.GetRecordTime(2).Time);
                PVIISettings Settings = Saved.ReadPVIISettings(false);
                // The tab's new name, set before saving, must come back from the settings stored
                // in the file.
                Assert.Equal(new[] { "Feeder" }, Settings.TabSettings.OfType<RMSTabSettings>().Select(Tab2 => Tab2.TabName));
                Saved.Close();
            }
        }

        [Fact]
        public void TemplateSavedFromOneLayoutRebuildsItsTabsOnTheFile()
        {
            AppContext.File = null;
            using (MainWindow Main = new MainWindow())
            {
                _ = Main.Handle;
                Open(Main, RawTSQ.Processed(RawTSQ.Write(Folder, 12000, 12100, 11900))).Text = "Feeder";
                FileBase Recording = AppContext.File;
                string ThePath = Path.Combine(Folder, "Layout.PVT");

                // Save Template: the whole file's settings and the report wizard's PQT.
                var Settings = (PVIISettings)Call(Main, "GetSettings", 0, Recording.GetNumRecord(), Recording.GetStartTime().Time.ToDaysOffset(),
                    Recording.GetEndTime().Time.ToDaysOffset(), Recording.GetInterval(), false, false, true, false);
                // The report wizard's form is kept in a private field; its PQT is saved inside the
                // same template.
                var Wizard = (PQSForm)typeof(MainWindow).GetField("MainPQSForm", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Main);
                new PVTContent(Settings, Wizard.GetPQT()).Save(ThePath);

                // Load Template, answered Yes: the tabs are cleared and rebuilt from the template.
                var Template = new PVTContent(ThePath);
                // Checked before the tabs are cleared, in the order the load path uses.
                Template.VerifyCompatibilityWith(Recording);
                Call(Main, "ClearGraphTabs");
                foreach (RMSTabSettings Tab in Template.Settings.TabSettings.OfType<RMSTabSettings>())
                {
                    // One trend tab is created for each RMS tab setting in the template, in their
                    // stored order.
                    Main.CreateTrendTab(false).SetTemplate(Tab);
                }
                Wizard.SetPQT(Template.PQT);

                // The rebuilt tab takes its name from the template and not from the name the file
                // was opened with.
                Assert.Equal(new[] { "Feeder" }, Main.Controls.OfType<TabControl>().Single().TabPages.OfType<RMSTab>().Select(Tab => Tab.Text));
                Recording.Close();
            }
        }

        [Fact]
        public void TemplateSideWhoseMeasurementTheFileLacksKeepsTheTabsSelection()
        {
            AppContext.File = null;
            using (MainWindow Main = new MainWindow())
            {
                _ = Main.Handle;
                RMSTab Tab = Open(Main, RawTSQ.Processed(RawTSQ.Write(Folder, 12000, 12100, 11900)));
                FileBase Recording = AppContext.File;
                // Settings for the tab over the whole file, from the first record to the last.
                RMSTabSettings Template = Tab.GetSettings(0, Recording.GetNumRecord(), Recording.GetStartTime().Time.ToDaysOffset(), Recording.GetEndTime().Time.ToDaysOffset());
                // Saved from a TRANSIA file: DC volts on the left, which a TSQ file does not offer.
                Template.GraphTabSettings.LeftMeasurement = QuantityUUID.FromShortForm(TabType.TREND, CODE_SHORT_FORM.VDC);
                // The right side asks for frequency, which the file does offer, so only the left
                // side has to fall back.
                Template.GraphTabSettings.RightMeasurement = QuantityUUID.FromShortForm(TabType.TREND, CODE_SHORT_FORM.FRQ);

                RMSTab Loaded = Main.CreateTrendTab(false);
                Loaded.SetTemplate(Template);

                // The left side keeps the tab's AC measurement instead of taking the DC one.
                Assert.Equal(QUALIFIER.AC, Loaded.getLeftSide().Qualifier);
                Assert.Equal(QUANTITY.FREQUENCY, Loaded.getRightSide().Quantity);
                Recording.Close();
            }
        }

        [Fact]
        public void ReportTemplateRefusesAFileHoldingOtherTypesBeforeBuildingThem()
        {
            // Settings written where a report template is read (e.g. a layout template picked by
            // mistake): the formatter stops at the first type a template does not hold.
            using (MemoryStream Stream = new MemoryStream())
            {
                new PVIISettings(true).WriteTo(Stream);
                // Rewound so that PQTContent reads from the start of what was written.
                Stream.Position = 0;

                // The exception must come from the formatter reading the stream.
                Assert.Throws<SerializationException>(() => new PQTContent(Stream));
            }
        }
    }
}
