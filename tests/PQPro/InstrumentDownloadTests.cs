using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using MainWindow = PowerView2.MainWindow;
using FileFactory = PowerView2.FileFactory;
using TSQFile = PowerView2.TSQFile;
using DownloadForm = PowerView2.DownloadForm;
using PowerView2.Forms;
using PowerView2.Tabs;
using PowerView2.Tabs.INET;
using PowerView2.EventRecords;
using PQProFramework.Bluetooth;
using PQProFramework.Communication.Commands.Base;
using PQProFramework.Data.Info.TSQ;
using Stubs.Instrument;
using Tests.Forms;
using Xunit;
using static Tests.PQPro.InstrumentLinkTests;
using Timer = System.Windows.Forms.Timer;

namespace Tests.PQPro
{
    /// <summary>
    /// Downloads from the stand-in instrument's card through the download form, and the hotspot
    /// tab that the instrument dials.
    /// </summary>
    public class InstrumentDownloadTests
    {
        /// <summary>
        /// One step of the user in the card's download form, which picks the file as it opens (its
        /// header, first record and event headers are read): the user downloads the RMS records,
        /// then with TheEvents each kind of event, and closes the form.
        /// </summary>
        private static void DownloadStep(bool TheEvents)
        {
            var Download = Application.OpenForms.OfType<DownloadForm>().SingleOrDefault();
            var View = Application.OpenForms.Cast<Form>().FirstOrDefault(Each => Each is RMSViewForm || Each is EventViewForm);
            if (View != null || Download == null)
            {
                // Once its download is in, the view closes itself.
                bool Downloaded = View is RMSViewForm ? ((RMSViewForm)View).RecordsDownloaded > 0 : View is EventViewForm && ((EventViewForm)View).EventRecordsDownloaded > 0;
                if (View != null && !Downloaded && Find<Button>(View, "DownloadButton").Enabled)
                    Find<Button>(View, "DownloadButton").PerformClick();
                return;
            }
            var Buttons = new Dictionary<string, EventViewForm>
            {
                { "InrushEventsButton", Download.DownloadEventInrushViewForm },
                { "SpikeEventsButton", Download.DownloadEventSpikeViewForm },
                { "VoltageEventsButton", Download.DownloadEventVoltageViewForm }
            };
            string Next = Buttons.Keys.FirstOrDefault(Each => TheEvents && Buttons[Each].EventRecordsDownloaded == 0);
            if (Download.DownloadRMSViewForm.RecordsDownloaded == 0)
            {
                if (Find<Button>(Download, "RMSRecordsButton").Enabled)
                    Find<Button>(Download, "RMSRecordsButton").PerformClick();
            }
            else if (Next != null)
                Find<Button>(Download, Next).PerformClick();
            else
                Download.Close();
        }

        /// <summary>
        /// As the status screen's download button does, then plays the user until the download
        /// form has closed; the download form stays for the assertions.
        /// </summary>
        private static DownloadForm Download(BTInstrumentTabTSQ TheTab, List<string> TheCaptions, bool TheEvents)
        {
            DownloadForm Form = null;
            Timer User = PlayUser(TheCaptions, () =>
            {
                Form = Form ?? Application.OpenForms.OfType<DownloadForm>().SingleOrDefault();
                DownloadStep(TheEvents);
            });
            try
            {
                TheTab.ShowWaitForm();
                TheTab.RequestCommand(CommandType.FILE_TIME_SD, null);
                Assert.True(PumpUntil(() => Form != null && !Form.Visible));
                return Form;
            }
            finally
            {
                User.Stop();
            }
        }

        [Fact]
        public void EventsOfEachKindAreDownloadedFromTheCardFile()
        {
            PowerView2.Framework.AppContext.File = null;
            string SavedPath = Path.Combine(Path.GetTempPath(), "BT_Q" + Guid.NewGuid().ToString("N") + ".TSQ");
            var Captions = new List<string>();
            using (var Instrument = new PQProInstrument(TheRecords: 5))
            using (var Window = new MainWindow())
            {
                INETRouterTab Tab = ConnectRouterTab(Window, Instrument);
                try
                {
                    DownloadForm Form = Download(Tab, Captions, true);
                    // "Download successful." for the records and for each kind of event.
                    Assert.Equal(Enumerable.Repeat("Information", 4), Captions);
                    // The form's save, past its dialog.
                    typeof(DownloadForm).GetMethod("SaveBackgroundWorker_DoWork", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Form, new object[] { null, new DoWorkEventArgs(SavedPath) });
                }
                finally
                {
                    Close(Tab);
                }
            }

            // The five records hold three events of each kind: event n within record 2n - 1, on phase n.
            var Saved = Assert.IsType<TSQFile>(FileFactory.CreateFile(SavedPath));
            try
            {
                foreach (EventType Kind in new[] { EventType.Inrush, EventType.Spike, EventType.SagSwell })
                {
                    EventRecord[] Events = Saved.GetEventRecords(Kind);
                    Assert.Equal(new[] { 1, 2, 3 }, Events.SelectMany(Each => Each.GetChannelNumbers()));
                    for (int n = 1; n <= 3; n++)
                        Assert.InRange((Events[n - 1].GetStartTime().Time - Saved.GetRecordTime(2 * n - 2).Time).TotalSeconds, 0, Saved.HeadersInfo.Interval);
                }
            }
            finally
            {
                Saved.Close();
                File.Delete(SavedPath);
            }
        }

        /// <summary>
        /// A Bluetooth tab as MainWindow.CreateBTInstrumentTab makes it when the user picks
        /// TheInstrument that discovery lists and presses Connect, connected and holding its headers.
        /// </summary>
        internal static BTInstrumentTabTSQ ConnectBluetoothTab(MainWindow TheWindow, PQProInstrument TheInstrument, List<string> TheCaptions)
        {
            // The window reports the connection through Invoke, which needs its handle.
            _ = TheWindow.Handle;
            Environment.SetEnvironmentVariable("BLUETOOTH_DEVICES", "PQPro000001=" + TheInstrument.Port);
            Timer User = PlayUser(TheCaptions, () =>
            {
                var Discover = Application.OpenForms.OfType<BTDiscover>().SingleOrDefault();
                if (Discover != null && Find<ListBox>(Discover, "DeviceNamesListBox").Items.Count > 0)
                {
                    Find<ListBox>(Discover, "DeviceNamesListBox").SelectedIndex = 0;
                    Find<Button>(Discover, "ConnectButton").PerformClick();
                }
            });
            try
            {
                BTInstrumentTabTSQ Tab = TheWindow.CreateBTInstrumentTab();
                Assert.True(PumpUntil(() => Tab.Parent != null && Tab.HeadersInfo != null));
                return Tab;
            }
            finally
            {
                User.Stop();
                Environment.SetEnvironmentVariable("BLUETOOTH_DEVICES", null);
            }
        }

        [Fact]
        public void BluetoothTabDownloadsTheCardFilesRecords()
        {
            PowerView2.Framework.AppContext.File = null;
            var Captions = new List<string>();
            using (var Instrument = new PQProInstrument(TheRecords: 5))
            using (var Window = new MainWindow())
            {
                BTInstrumentTabTSQ Tab = ConnectBluetoothTab(Window, Instrument, Captions);
                try
                {
                    DownloadForm Form = Download(Tab, Captions, false);
                    Assert.Equal(new[] { "Information" }, Captions);
                    Assert.Equal(5, Form.DownloadRMSViewForm.RecordsDownloaded);
                }
                finally
                {
                    Close(Tab);
                }
            }
        }

        [Fact]
        public void HotspotTabTakesTheInstrumentThatDialsIn()
        {
            PowerView2.Framework.AppContext.File = null;
            var Free = new TcpListener(IPAddress.Loopback, 0);
            Free.Start();
            int Port = ((IPEndPoint)Free.LocalEndpoint).Port;
            Free.Stop();
            using (var Instrument = new PQProInstrument(Port, TheDial: true))
            using (var Window = new MainWindow())
            {
                _ = Window.Handle;
                // The user gives the port the instrument dials and presses OK.
                Dialogs.Answer(Dialog =>
                {
                    var Server = Dialog as ServerForm;
                    if (Server != null)
                    {
                        Server.Port = Port;
                        Server.DialogResult = DialogResult.OK;
                    }
                    return Server != null;
                });
                INETHotspotTab Tab = Window.CreateINETHotspotTab();
                try
                {
                    Assert.True(PumpUntil(() => Tab.Parent != null && Tab.HeadersInfo != null));
                    Assert.Equal("PQPro000001", Tab.InstrumentName);
                }
                finally
                {
                    Close(Tab);
                }
            }
        }
    }
}
