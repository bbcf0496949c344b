using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using PdfSharp.Fonts;
using PdfSharp.Pdf.IO;
using PowerView2;
using PowerView2.Constants;
using PowerView2.Controls.PQS;
using PowerView2.Elements.PQS;
using PowerView2.Elements.PQS.Adder.Specific;
using PowerView2.Elements.PQS.Page.Specific;
using PowerView2.Forms.PQS;
using Tests.Files;
using Tests.Forms;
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

        /// <summary>
        /// Opens TheFile in the main window past its file-type check (OpenFiles), as the open path does.
        /// </summary>
        private static void Open(MainWindow Main, FileBase TheFile)
        {
            typeof(MainWindow).Assembly.GetType("PowerView2.Program").GetProperty("Arguments").SetValue(null, new CLArguments(new string[0]));
            AppContext.File = TheFile;
            typeof(MainWindow).GetMethod("OpenFiles", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Main, null);
            for (int i = 0; i < 100; i++)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Opens TheFile in the main window past its file-type check (OpenFiles) and writes the
        /// wizard's report with the settings it offers (ReportToolStripMenuItem_Click).
        /// </summary>
        private static string WriteDefaultReport(MainWindow Main, FileBase TheFile)
        {
            Open(Main, TheFile);
            PQSForm Wizard = (PQSForm)typeof(MainWindow).GetField("MainPQSForm", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Main);
            string Report = Path.ChangeExtension(TheFile.FullPath, "pdf");
            PQSReportWriter Writer = new PQSReportWriter(AppContext.File, Main.Controls.OfType<TabControl>().Single(), Main.DemandForm);
            Writer.SetTabs(Wizard.Value);
            Writer.Write(Report, Wizard.Value, Percent => { });
            return Report;
        }

        [Fact]
        public void DefaultReportIsWrittenWithItsDemandPages()
        {
            AppContext.File = null;
            using (MainWindow Main = new MainWindow())
            {
                _ = Main.Handle;
                string Report = WriteDefaultReport(Main, RawTSQ.OpenProcessed(RawTSQ.Write(Folder, Enumerable.Repeat((ushort)12000, 120).ToArray())));
                Assert.True(PdfReader.Open(Report, PdfDocumentOpenMode.Import).PageCount > 1);
                AppContext.File.Close();
            }
        }

        [Fact]
        public void DefaultReportMarksTheStoredEventsOnItsITICCurve()
        {
            AppContext.File = null;
            using (MainWindow Main = new MainWindow())
            {
                _ = Main.Handle;
                string Report = WriteDefaultReport(Main, RawTSQ.OpenProcessed(RawTSQ.Write(Folder, RawTSQ.WithEvents, Enumerable.Repeat((ushort)12000, 10).ToArray())));
                Assert.True(PdfReader.Open(Report, PdfDocumentOpenMode.Import).PageCount > 1);

                // The curve as the ITIC page draws it: the sags (10 half cycles at 50 %) are red dots.
                PQSITICCurve Curve = (PQSITICCurve)typeof(PQSITICAdder).GetMethod("GetITICCurve", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(new PQSITICAdder(AppContext.File, Main.Controls.OfType<TabControl>().Single()), null);
                Curve.Size = PQSITICPage.CurvePixelSize;
                int Axis = 0, X = 0, Y = 0;
                double Seconds = 10 / 2.0 / 60, Percent = 50;
                Curve.PeFunction.ConvPixelToGraph(ref Axis, ref X, ref Y, ref Seconds, ref Percent, false, false, true);
                using (Bitmap Drawing = Curve.GetBitmap())
                {
                    Assert.Equal(Color.Red.ToArgb(), Drawing.GetPixel(X, Y).ToArgb());
                }
                Curve.Dispose();
                AppContext.File.Close();
            }
        }

        [Fact]
        public void FrequencyMinimumIsTheLongestPeriod()
        {
            // The wizard's frequency table shows the trend's minimum and maximum series.
            FileBase TheFile = RawTSQ.OpenProcessed(RawTSQ.Write(Folder, 12000));
            float[] Y = TheFile.GetRMSData(new QuantityUUID(TabType.TREND, QUANTITY.FREQUENCY), 1, 0, false, null, I4Mode.Default, false, null).Data.YData;
            TheFile.Close();

            Assert.Equal(new[] { 59.94f, 60.06f }, new[] { Y[0], Y[2] }.Select(Hz => (float)Math.Round(Hz, 2)));
        }

        [Fact]
        public void VectorTabDrawsItsPhasorAnnotations()
        {
            AppContext.File = null;
            using (MainWindow Main = new MainWindow())
            {
                _ = Main.Handle;
                Open(Main, RawTSQ.OpenProcessed(RawTSQ.WriteContinuous(Folder, 10, 3, (Record, Sample) => (short)(16970 * Math.Sin(Sample * Math.PI / 8)))));
                VectorTab Tab = Main.Controls.OfType<TabControl>().Single().TabPages.OfType<VectorTab>().Single();
                Tab.Renew();
                using (Bitmap Drawing = Tab.GetBMP())
                {
                    // V1's phasor is drawn in red from the centre out along 0 degrees.
                    Assert.Equal(Color.Red.ToArgb(), Drawing.GetPixel(Drawing.Width * 3 / 4, Drawing.Height / 2).ToArgb());
                }
                AppContext.File.Close();
            }
        }

        [Fact]
        public void MainWindowClosesAfterAReportIsWritten()
        {
            AppContext.File = null;
            MainWindow Main = new MainWindow();
            _ = Main.Handle;
            FileBase Recording = RawTSQ.OpenProcessed(RawTSQ.Write(Folder, 12000, 12100, 11900));
            Recording.Close();
            SaveTests.Open(Main, Recording.FullPath);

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
            for (int i = 0; i < 3000 && Operations.Count > 1; i++)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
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
