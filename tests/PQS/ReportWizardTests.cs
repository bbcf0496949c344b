using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using PdfSharp.Fonts;
using PdfSharp.Pdf.IO;
using PowerView2;
using PowerView2.Constants;
using PowerView2.Controls.PQS;
using PowerView2.Elements.PQS;
using PowerView2.Elements.PQS.Adder.Specific;
using PowerView2.Elements.PQS.Page.Specific;
using PowerView2.Elements.PQS.Table;
using PowerView2.Forms.PQS;
using Tests.Files;
using Tests.Forms;
using Tests.PQPro;
using Tests.Save;
using Xunit;
using AppContext = PowerView2.Framework.AppContext;

namespace Tests.PQS
{
    public class ReportWizardTests : IDisposable
    {
        private readonly string Folder = Path.Combine(Path.GetTempPath(), "ReportWizardTests" + Guid.NewGuid().ToString("N"));

        public ReportWizardTests()
        {
            Directory.CreateDirectory(Folder);
            if (GlobalFontSettings.FontResolver == null)
            {
                GlobalFontSettings.FontResolver = new PowerView2.Helpers.PdfFontResolver();
            }
        }

        public void Dispose()
        {
            Directory.Delete(Folder, true);
        }

        private static PQSForm Wizard(MainWindow Main)
        {
            return (PQSForm)typeof(MainWindow).GetField("MainPQSForm", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Main);
        }

        [Fact]
        public void DefaultDemandPagesAverageTheCurrentOverEachInterval()
        {
            AppContext.File = null;
            using (MainWindow Main = new MainWindow())
            {
                _ = Main.Handle;
                // I1 steps from 800 to 1600 counts at 10:01:30; the demand form's interval is set to 1 minute.
                ushort[] I1 = Enumerable.Range(0, 120).Select(Second => (ushort)(Second < 90 ? 800 : 1600)).ToArray();
                SaveTests.Open(Main, RawTSQ.Processed(RawTSQ.Write(Folder, Header => Header, Enumerable.Repeat((ushort)12000, 120).ToArray(), 0, null, 16, I1)));
                ((ComboBox)Main.DemandForm.Controls.Find("integrationCombo", true).Single()).SelectedIndex = 0;

                // The report's demand section with the wizard's default settings: the current demand's table
                // holds each minute's average of I1 (10 A, then half at 10 A and half at 20 A).
                using (PQSCreator Creator = new PQSCreator(Path.Combine(Folder, "Demands.pdf")))
                {
                    new PQSDemandsAdder(AppContext.File, Main.Controls.OfType<TabControl>().Single(), Main.DemandForm).Add(Creator, Wizard(Main).Value, null, Percent => { });
                    PQSTable Table = Creator.Pages.OfType<PQSDemandIntervalTablePage>().Select(Page => Page.Table).Single(Each => Each.Rows[1].Cells[1].Text.EndsWith(" A"));
                    Assert.Equal(new[] { "10:01:00 10.0 A", "10:02:00 15.0 A" }, Table.Rows.Skip(1).Select(Row => Row.Cells[0].Text + " " + Row.Cells[1].Text));
                }
                AppContext.File.Close();
            }
        }

        [Fact]
        public void ReportTemplatesRecordRangeIsKeptAfterANarrowerOne()
        {
            FileBase File = RawTSQ.OpenProcessed(RawTSQ.Write(Folder, Enumerable.Repeat((ushort)12000, 10).ToArray()));
            using (PQSRecordsForm Form = new PQSRecordsForm())
            {
                // A template of records 1 to 3, then one of records 6 to 8 (PQSLayoutEditor.SetTemplate).
                Form.SetFile(File);
                Form.SetTemplate(new PowerView2.Elements.PQS.Selection.PQSRecordSelection(0, 3));
                Form.SetTemplate(new PowerView2.Elements.PQS.Selection.PQSRecordSelection(5, 3));

                Assert.Equal(5, Form.Value.Start);
                Assert.Equal(3, Form.Value.Amount);
            }
            File.Close();
        }

        [Fact]
        public void DefaultReportMarksTheStoredEventsOnItsITICCurve()
        {
            AppContext.File = null;
            using (MainWindow Main = new MainWindow())
            {
                _ = Main.Handle;
                SaveTests.Open(Main, RawTSQ.Processed(RawTSQ.Write(Folder, RawTSQ.WithEvents, Enumerable.Repeat((ushort)12000, 10).ToArray())));
                // The wizard's report with the settings it offers (ReportToolStripMenuItem_Click).
                PQSReportWriter Writer = new PQSReportWriter(AppContext.File, Main.Controls.OfType<TabControl>().Single(), Main.DemandForm);
                Writer.SetTabs(Wizard(Main).Value);
                Writer.Write(Path.ChangeExtension(AppContext.File.FullPath, "pdf"), Wizard(Main).Value, Percent => { });

                // The curve as the ITIC page draws it: the three sags (10 half cycles at 50 %) are its events.
                using (PQSITICCurve Curve = (PQSITICCurve)typeof(PQSITICAdder).GetMethod("GetITICCurve", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(new PQSITICAdder(AppContext.File, Main.Controls.OfType<TabControl>().Single()), null))
                {
                    var Events = Curve.PeAnnotation.Graph;
                    Assert.Equal(Enumerable.Repeat("0.0833 50.0", 3), Enumerable.Range(0, Events.Type.Length()).Where(i => Events.Type[i] == 4)
                        .Select(i => Events.X[i].ToString("0.0000") + " " + Events.Y[i].ToString("0.0")));
                }
                AppContext.File.Close();
            }
        }

        [Fact]
        public void VectorTabDrawsItsPhasorAnnotations()
        {
            AppContext.File = null;
            using (MainWindow Main = new MainWindow())
            {
                _ = Main.Handle;
                // V1 a sine of 169.7 V peak (120 V RMS), 16 samples a cycle; its records hold no averages.
                SaveTests.Open(Main, RawTSQ.Processed(RawTSQ.WriteContinuous(Folder, 10, 3, (Record, Sample) => (short)(16970 * Math.Sin(Sample * Math.PI / 8)))), false);
                VectorTab Tab = Main.Controls.OfType<TabControl>().Single().TabPages.OfType<VectorTab>().Single();
                Tab.Renew();
                // V1's phasor (annotation 1, its tip) at its angle and the peak of its fundamental.
                var Phasor = Tab.Controls.OfType<Gigasoft.ProEssentials.Pepso>().Single().PeAnnotation.Graph;
                Assert.Equal(0, Phasor.X[1], 1);
                Assert.Equal(169.7, Phasor.Y[1], 1);
                AppContext.File.Close();
            }
        }

        [Fact]
        public void LimitsChartKeepsBothLimitLinesInView()
        {
            // A limits report's chart (ReportWriter.FileRequestCompleteLimits) of V1 at 120, 121 and 119 V,
            // limits 110 and 130 V: the Y scale widens from the data's range to take in both limit lines.
            FileBase Recording = RawTSQ.OpenProcessed(RawTSQ.Write(Folder, 12000, 12100, 11900));
            Type Writer = typeof(MainWindow).Assembly.GetType("PowerView2.ReportWriter");
            object Report = Activator.CreateInstance(Writer, Path.Combine(Folder, "Limits.pdf"), Recording, null, new Size(800, 400), null, new ReportDetails(), 0f, null);
            var Chart = new Gigasoft.ProEssentials.Pesgo();
            Writer.GetField("pesgo1", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(Report, Chart);
            Writer.GetMethod("DrawPESGO", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Report, new object[] { QuantityUUID.FromShortForm(TabType.TREND, CODE_SHORT_FORM.VAC),
                new[] { 120f, 121, 119 }, false, "V1", false, "V", RawTSQ.Start, RawTSQ.Start.AddSeconds(2), Color.Red, 110f, 130f });
            Assert.Equal(Gigasoft.ProEssentials.Enums.ManualScaleControl.MinMax, Chart.PeGrid.Configure.ManualScaleControlY);
            Assert.Equal(new[] { 110d, 130 }, new[] { Chart.PeGrid.Configure.ManualMinY, Chart.PeGrid.Configure.ManualMaxY });
            Recording.Close();
        }

        [Fact]
        public void MainWindowClosesAfterAReportIsWritten()
        {
            AppContext.File = null;
            MainWindow Main = new MainWindow();
            _ = Main.Handle;
            SaveTests.Open(Main, RawTSQ.Processed(RawTSQ.Write(Folder, 12000, 12100, 11900)));

            // Reports > Report Wizard..., Write Report with the settings it offers.
            string Report = Path.Combine(Folder, "Report.pdf");
            Dialogs.Answer(Dialog =>
            {
                if (Dialog is PQSForm)
                {
                    Dialogs.AnswerFile(Report);
                    ((Button)Dialog.Controls.Find("WriteReportButton", true)[0]).PerformClick();
                }
                return Dialog is PQSForm;
            });
            typeof(MainWindow).GetMethod("ReportToolStripMenuItem_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Main, new object[] { null, EventArgs.Empty });
            // The written report is then opened; where no program takes PDF files that ends in an
            // error box, closed here.
            var Error = Dialogs.Answer(Box =>
            {
                Box.Close();
                return true;
            });
            var Operations = (System.Collections.IList)typeof(MainWindow).GetField("m_CurrentOperations", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Main);
            InstrumentLinkTests.PumpUntil(() => Operations.Count <= 1);
            Error.Stop();
            Assert.True(PdfReader.Open(Report, PdfDocumentOpenMode.Import).PageCount > 1);

            // Closing, No to any question: a report task still counted as running keeps the
            // window open.
            var Question = Dialogs.Answer(Box =>
            {
                Box.DialogResult = DialogResult.No;
                return true;
            });
            Main.Close();
            Question.Stop();
            Assert.True(Main.IsDisposed);
        }
    }
}
