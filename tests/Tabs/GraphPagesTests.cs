using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using PowerView2;
using PowerView2.Controls;
using PowerView2.Elements.Drawing;
using PowerView2.FileHelpers;
using PowerView2.Forms.PQD;
using PowerView2.States.Graph_Controls;
using PowerView2.States.Organizers;
using PowerView2.Tabs;
using PQProFramework.Data.EventRecordStructs;
using PQProFramework.Data.HeaderStructs.TSQ;
using PQProFramework.Data.Info.TSQ;
using PQProFramework.Helpers;
using Tests.Files;
using Tests.Forms;
using Tests.PQD;
using Tests.Save;
using Xunit;
using static Tests.PQPro.InstrumentLinkTests;
using AppContext = PowerView2.Framework.AppContext;

namespace Tests.Tabs
{
    public class GraphPagesTests : IDisposable
    {
        private static readonly Guid Observation = new Guid("8973861a-f1c3-11cf-9d89-0080c72e70a3");

        private readonly string Folder = Path.Combine(Path.GetTempPath(), "GraphPagesTests" + Guid.NewGuid().ToString("N"));

        public GraphPagesTests()
        {
            Directory.CreateDirectory(Folder);
            // The program starts from its output folder, where PQDIFNet.dll lies.
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
            // The window starts with no file open.
            AppContext.File = null;
        }

        public void Dispose()
        {
            AppContext.File.Close();
            AppContext.File = null;
            Directory.Delete(Folder, true);
        }

        /// <summary>
        /// Opens the processed copy of a small raw recording (V1 at 120, 121, 119 V, a second
        /// apart) as the open path does, and returns its trend page.
        /// </summary>
        private RMSTab Open(MainWindow Main)
        {
            return SaveTests.Open(Main, RawTSQ.Processed(RawTSQ.Write(Folder, 12000, 12100, 11900)));
        }

        /// <summary>
        /// PQDIF export from the menu with only the calculated events ticked; returns the record
        /// types after the container, data source and monitor settings.
        /// </summary>
        private IEnumerable<Guid> ExportPQDIF(MainWindow Main, string TheName)
        {
            string ThePath = Path.Combine(Folder, TheName);
            Dialogs.Answer(Dialog =>
            {
                var Form = Dialog as PQDExportForm;
                if (Form != null)
                {
                    Form.SetTrendChecked(false);
                    Form.SetCalculatedEventsChecked(true);
                    Dialogs.AnswerFile(ThePath);
                    Form.DialogResult = DialogResult.OK;
                }
                return Form != null;
            });
            typeof(MainWindow).GetMethod("PQDIFToolStripMenuItem_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Main, new object[] { null, EventArgs.Empty });
            // The export runs as an operation beside the open file until it is written; a failed
            // one deletes the file and shows its error, which is closed here.
            var Operations = (IList)typeof(MainWindow).GetField("m_CurrentOperations", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Main);
            var Error = Dialogs.Answer(Box => { Box.Close(); return true; });
            PumpUntil(() => Operations.Count == 1 && File.Exists(ThePath));
            Error.Stop();
            return PQDCreatorTests.Read(ThePath, new List<string>(), new List<double[]>()).Skip(3);
        }

        [Fact]
        public void CalculatedEventsPageFindsTheEventsAndExportsTheSelectedOnes()
        {
            using (MainWindow Main = new MainWindow())
            {
                _ = Main.Handle;
                Open(Main);
                // With no Calculated Events page there are no events to write.
                Assert.Empty(ExportPQDIF(Main, "None.pqd"));
                CalculatedEventsTab Tab = Main.CreateCalculatedEventsTab(true);

                // THD of V1 to V4 is 0 % all through, under a 1 % threshold: one event a channel,
                // shown in the table when the count found is answered Yes.
                Control THDV = Tab.Controls.Find("THDVCalculatedEventsQuantityContent", true).Single();
                THDV.Controls.Find("UnderThresholdNumberTextBox", true).Single().Text = "1";
                Dialogs.Answer(Dialog =>
                {
                    Dialog.DialogResult = DialogResult.Yes;
                    return true;
                });
                // The window is not shown, so its buttons are clicked through their handlers.
                typeof(CalculatedEventsQuantityContent).GetMethod("UpdateButton_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(THDV, new object[] { null, EventArgs.Empty });
                PumpUntil(() => Tab.GetEventRecords(QUANTITY.THDV).Length > 0);
                var Rows = ((DataGridView)THDV.Controls["MainDataGridView"]).Rows;
                Assert.Equal(4, Rows.Count);

                // A click on an event's number graphs it: its records, seconds from its trigger.
                typeof(CalculatedEventsQuantityContent).GetMethod("MainDataGridView_CellClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(THDV, new object[] { null, new DataGridViewCellEventArgs(0, 0) });
                MyGraph Graph = Tab.Controls.OfType<MyGraph>().Single();
                PumpUntil(() => Graph.PeData.Points > 0);
                Assert.Equal(new[] { 0d, 1, 2 }, Enumerable.Range(0, Graph.PeData.Points).Select(Point => Graph.PeData.Xii[0, Point]));

                // The second event is left out of the export.
                Rows[1].Cells["ExportColumn"].Value = false;
                Assert.Equal(Enumerable.Repeat(Observation, 3), ExportPQDIF(Main, "Events.pqd"));
            }
        }

        [Fact]
        public void SpikeEventRowClickedShowsItsWaveform()
        {
            // One V1 spike of a cycle at 1024 samples a cycle (V1 rising 0 to 1023 counts) stored
            // after the records, as a downloaded file holds it.
            string Raw = RawTSQ.Write(Folder, Header =>
            {
                Header.H1.DownloadedFlag = 0x38;
                Header.H2.EventEnableFlag = EventEnableFlag.SpikeDetect;
                Header.H2.NumSpikeEvents.SetValue(1);
                Header.H2.NumHalfCyclesPerVSpike = 2;
                Header.H2.SpikeSamplesPerCycle = 1024;
                return Header;
            }, 12000, 12100, 11900);
            var Spike = RawTSQ.Zeroed<SpikeEventStruct>(512);
            Spike.S = (byte)'S';
            Spike.WaveformNumber.SetValue(1);
            Spike.SpikeFlag = SpikeFlag.V1;
            Spike.SamplesPerCycle = 1024;
            Spike.StartTime.SetDate(RawTSQ.Start.AddSeconds(1), false);
            byte[] Event = new byte[2 * 8192 + 512];
            EndianConverter.StructToBytes(Spike, RealTimeDataApplication.DSP).CopyTo(Event, 0);
            for (short Sample = 0; Sample < 1024; Sample++)
            {
                BitConverter.GetBytes(Sample).CopyTo(Event, 498 + 2 * Sample);
            }
            using (var Writer = new FileStream(Raw, FileMode.Append))
            {
                Writer.Write(Event, 0, Event.Length);
            }
            using (MainWindow Main = new MainWindow())
            {
                _ = Main.Handle;
                SaveTests.Open(Main, RawTSQ.Processed(Raw));
                SpikeEventTab Tab = Main.Controls.OfType<TabControl>().Single().TabPages.OfType<SpikeEventTab>().Single();
                typeof(EventTab).GetMethod("dataGridView1_CellContentClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Tab, new object[] { null, new DataGridViewCellEventArgs(0, 0) });
                MyGraph Graph = Tab.Controls.OfType<MyGraph>().Single();
                PumpUntil(() => Graph.PeData.Points > 0);
                Assert.Equal(1024, Graph.PeData.Points);
            }
        }

        [Fact]
        public void DeltaTimeOnATrendPageShowsTheSpanBetweenItsArrowHeads()
        {
            using (MainWindow Main = new MainWindow())
            {
                _ = Main.Handle;
                MyGraph Graph = Open(Main).Controls.OfType<MyGraph>().Single();

                // The delta-t is placed as a saved page restores it: the trend's X values are
                // days, the heads on the first and the last record, 2 s apart.
                var First = new PointD(Graph.PeData.Xii[0, 0], 120);
                var Last = new PointD(Graph.PeData.Xii[0, 2], 120);
                Graph.SetDeltaTimeOrganizerState(new DeltaTimeOrganizerState(new[] { new DeltaTimeState(First, First, First, Last) }));
                // The span is floored to the 100 ns tick, so the days' rounding may take it below 2 s.
                Assert.Matches("^Δt = (1.999|2.000) s$", Graph.Controls.OfType<DeltaTime>().Single().Controls[0].Text);
            }
        }

        [Fact]
        public void CWEventPagesRescaleTheirNominalsWhenTheRatiosChangeBeforeAnUpdate()
        {
            using (MainWindow Main = new MainWindow())
            {
                _ = Main.Handle;
                Open(Main);
                var Pages = new[] { EventType.Spike, EventType.Inrush, EventType.SagSwell }.Select(Type => Main.CreateCWEventTab(Type, false)).ToArray();

                // Setup > PT/CT Ratios: every PT and CT 2 to 1, accepted before any page's Update.
                int[] Factors = AppContext.File.GetFactors();
                for (int i = 0; i < Factors.Length; i += 2)
                {
                    Factors[i] = 2 * Factors[i + 1];
                }
                Assert.True(AppContext.File.SetFactors(Factors));
                Main.Renew<MyTab>();

                // The voltage pages' nominal of 120 V becomes 240 V.
                Assert.Equal(new[] { "240", "240" }, new[] { Pages[0], Pages[2] }.Select(Page => Page.Controls.Find("NominalNumberTextBox", true).Single().Text));
            }
        }

        [Fact]
        public void CalculatedEventsPageGivenTheFileAgainTakesBackItsSettings()
        {
            using (MainWindow Main = new MainWindow())
            {
                _ = Main.Handle;
                Open(Main);
                CalculatedEventsContent Content = Main.CreateCalculatedEventsTab(true).GetContent();
                var Settings = Content.GetSettings(RawTSQ.Start, RawTSQ.Start.AddSeconds(2));

                // The page is given the recording again, as when one is loaded; the settings
                // taken before still have one entry for each of its quantities.
                Content.SetFile(AppContext.File);
                Content.SetSettings(QUANTITY.THDV, Settings);
                Assert.Equal(Settings.Length, Content.GetSettings(RawTSQ.Start, RawTSQ.Start.AddSeconds(2)).Length);
            }
        }
    }
}
