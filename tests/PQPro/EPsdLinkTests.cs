/*
 * Exercises the main window's EPsd tab end to end against an EPsdInstrument that listens on a
 * local port. AddTab points discovery at that port through the BLUETOOTH_DEVICES variable, plays
 * the user through discovery and then runs the test's own step. Connected wraps this with a
 * ten-record instrument: it waits until the tab shows the card, runs the test's job and removes
 * the tab. Each test drives one feature (download and save, clock update, setup change, starting a
 * recording) and checks the result on the instrument or in the saved file. The last test checks
 * that a failed connect leaves the window usable.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using MainWindow = PowerView2.MainWindow;
using FileFactory = PowerView2.FileFactory;
using TSSFile = PowerView2.Files.TSSFile;
using PowerView2.Forms.EP;
using PowerView2.Tabs.Bluetooth;
using PQProFramework.Data.HeaderStructs.TSS;
using PQProFramework.Elements.EP.Transmitter.Window;
using PQProFramework.Forms.Wait;
using Stubs.Instrument;
using Tests.Forms;
using Xunit;
using static Tests.PQPro.InstrumentLinkTests;

namespace Tests.PQPro
{
    /// <summary>
    /// The EPsd tab over the Bluetooth stand-in, connected to the stand-in EPsd as the
    /// Communications menu's "Add EPsd Bluetooth Local Tab" opens it.
    /// </summary>
    public class EPsdLinkTests
    {
        /// <summary>
        /// Opens the EPsd tab for the device that discovery lists under TheDevices (the user picks
        /// it and presses Connect), with TheStep played as the user after that.
        /// </summary>
        private static EPBluetoothTab AddTab(MainWindow TheWindow, string TheDevices, List<string> TheCaptions, Action TheStep, out Timer TheUser)
        {
            // Discovery takes its device list from this variable as name=port pairs. It is cleared
            // in the finally block even when creating the tab throws, so later tests do not see
            // it.
            Environment.SetEnvironmentVariable("BLUETOOTH_DEVICES", TheDevices);
            // While the discovery form is open and lists a device, the first entry is picked and
            // Connect is pressed. Once the form is gone, each tick runs TheStep instead. While the
            // form is open with an empty list, nothing happens.
            TheUser = PlayUser(TheCaptions, () =>
            {
                var Discover = Application.OpenForms.OfType<EPBluetoothForm>().SingleOrDefault();
                if (Discover != null && Find<ListBox>(Discover, "DeviceNamesListBox").Items.Count > 0)
                {
                    Find<ListBox>(Discover, "DeviceNamesListBox").SelectedIndex = 0;
                    Find<Button>(Discover, "ConnectButton").PerformClick();
                }
                else if (Discover == null)
                    TheStep();
            });
            try
            {
                return TheWindow.CreateEPBluetoothTab();
            }
            finally
            {
                Environment.SetEnvironmentVariable("BLUETOOTH_DEVICES", null);
            }
        }

        /// <summary>
        /// Clicks an enabled button of the tab, whose window is not shown (PerformClick needs a
        /// visible button).
        /// </summary>
        private static void Click(Control TheTab, string TheName)
        {
            var Button = Find<Button>(TheTab, TheName);
            // A disabled button would ignore a real click, so here it fails the test instead of
            // being invoked.
            Assert.True(Button.Enabled, TheName);
            typeof(Button).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Button, new object[] { EventArgs.Empty });
        }

        /// <summary>
        /// Opens the tab on a stand-in EPsd of ten records with TheStep played as the user, runs
        /// TheJob once the tab shows the card, and removes the tab.
        /// </summary>
        private static void Connected(List<string> TheCaptions, Action TheStep, Action<EPBluetoothTab, EPsdInstrument> TheJob)
        {
            // The shared AppContext.File is cleared so no earlier test's recording carries into
            // the window.
            PowerView2.Framework.AppContext.File = null;
            using (var Instrument = new EPsdInstrument(TheRecords: 10))
            using (var Window = new MainWindow())
            {
                // Reading Handle creates the window's handle before the tab is added.
                _ = Window.Handle;
                var Tabs = Find<TabControl>(Window, "graphTab");
                Timer User;
                EPBluetoothTab Tab = AddTab(Window, "EPsd00001=" + Instrument.Port, TheCaptions, TheStep, out User);
                try
                {
                    Assert.True(Tabs.TabPages.Contains(Tab));
                    // The card label shows that the connection is up and the device has been read.
                    // Two of the card's files are in use at this point.
                    Assert.True(PumpUntil(() => Find<Label>(Tab, "StatusSDCardValueLabel").Text == "8 GB, 2 of 100 used"));
                    TheJob(Tab, Instrument);
                }
                finally
                {
                    // The user timer stops first, so no scripted step acts while the tab is being
                    // removed.
                    User.Stop();
                    // Removing the tab disconnects it; the link's thread must end.
                    Tabs.TabPages.Remove(Tab);
                }
            }
        }

        [Fact]
        public void DownloadedRecordsAreSavedAsARecordingTheProgramReads()
        {
            string SavedPath = Path.Combine(Path.GetTempPath(), "BT_EP" + Guid.NewGuid().ToString("N") + ".TSS");
            var Captions = new List<string>();
            // Downloading and Saving make each click happen once, even though the step runs on
            // every timer tick.
            bool Downloading = false, Saving = false;
            // The user downloads all records of the card's first file (with waveforms), saves
            // them and closes the form.
            Connected(Captions, () =>
            {
                var Download = Application.OpenForms.OfType<EPDownloadForm>().SingleOrDefault();
                var Records = Application.OpenForms.OfType<EPRecordForm>().SingleOrDefault();
                // The branches act in order. First comes the record form's Download button, then
                // nothing while that form is still open, then Save once the download form enables
                // it, then closing after three captions. The last branch runs only when no record
                // form was seen, since the click in the record form sets Downloading.
                if (Records != null && !Downloading)
                {
                    Downloading = true;
                    Find<Button>(Records, "DownloadButton").PerformClick();
                }
                else if (Download == null || Records != null)
                    return;
                else if (!Saving && Find<Button>(Download, "SaveButton").Enabled)
                {
                    Saving = true;
                    // The file dialog that Save opens is answered with SavedPath.
                    Dialogs.AnswerFile(SavedPath);
                    Find<Button>(Download, "SaveButton").PerformClick();
                }
                else if (Saving && Captions.Count >= 3)
                    Download.Close();
                else if (!Downloading && Find<Button>(Download, "DownloadButton").Enabled)
                    Find<Button>(Download, "DownloadButton").PerformClick();
            }, (Tab, Instrument) =>
            {
                Click(Tab, "DownloadDataButton");
                // Three "Information" captions must have appeared, which is also the count the
                // step waits for before it closes the download form.
                Assert.Equal(new[] { "Information", "Information", "Information" }, Captions);
            });

            var Saved = Assert.IsType<TSSFile>(FileFactory.CreateFile(SavedPath));
            try
            {
                Assert.Equal(10, Saved.GetNumRecord());
                Assert.Equal(1, Saved.HeadersInfo.NumWaveForms);
                // Record 4 starting 4 seconds after the file's start time means the records lie
                // one second apart.
                Assert.Equal(Saved.HeadersInfo.DataFileStartTime.AddSeconds(4), Saved.GetRecordTime(4).Time);
                Assert.InRange(Saved.GetRMSRecord(4, false).ReadACVoltage(Saved.HeadersInfoBase.vScale, 3, Saved.HeadersInfoBase.v4Scale)[1], 119f, 121f);
            }
            finally
            {
                // Closing comes before deletion, and both sit in a finally block so a failed
                // assertion still removes the file.
                Saved.Close();
                File.Delete(SavedPath);
            }
        }

        [Fact]
        public void ClockUpdateBringsTheDevicesClockToThePCs()
        {
            Connected(new List<string>(), () => { }, (Tab, Instrument) =>
            {
                // The device clock starts three hours behind, so the update has a clear effect.
                // Afterwards it must lie within one second of the PC's clock.
                Instrument.Clock = DateTime.Now.AddHours(-3);
                Click(Tab, "ClockUpdateEPSDTimeButton");
                Assert.InRange((Instrument.Clock - DateTime.Now).TotalSeconds, -1, 1);
            });
        }

        [Fact]
        public void SetupChangeWritesTheChosenSetupToTheDevice()
        {
            // In the setup dialog the user picks 60 s, 3P3W and 500 A.
            Connected(new List<string>(), () =>
            {
                // The step does nothing until the setup dialog opens, then fills it in and presses
                // OK.
                var Setup = Application.OpenForms.OfType<EPSetupChangeForm>().SingleOrDefault();
                if (Setup != null)
                {
                    Setup.StorageRate = 60;
                    Setup.Connection = ConnectionTypeTSS._3P3W;
                    Setup.CTRating = 500;
                    Find<Button>(Setup, "OKButton").PerformClick();
                }
            }, (Tab, Instrument) =>
            {
                Click(Tab, "SetupChangeButton");
                // Each value is read back from the instrument rather than the form, so the check
                // covers what reached the device.
                Assert.Equal(60, Instrument.StorageRate);
                Assert.Equal(ConnectionTypeTSS._3P3W, Instrument.Connection);
                Assert.Equal(500, Instrument.CTRating);
            });
        }

        [Fact]
        public void StartingTheRecordingAsksNothingAndTheCardGainsItsFile()
        {
            var Captions = new List<string>();
            Connected(Captions, () => { }, (Tab, Instrument) =>
            {
                // The recording label must go from Off to On and the card must gain one file (2 to
                // 3 of 100). No caption may be recorded, so starting asked nothing.
                Assert.Equal("Off", Find<Label>(Tab, "StatusRecordingValueLabel").Text);
                Click(Tab, "ToggleRecordingButton");
                Assert.True(Instrument.Recording);
                Assert.True(PumpUntil(() => Find<Label>(Tab, "StatusRecordingValueLabel").Text == "On"));
                Assert.Equal("8 GB, 3 of 100 used", Find<Label>(Tab, "StatusSDCardValueLabel").Text);
                Assert.Empty(Captions);
            });
        }

        [Fact]
        public void FailedConnectClosesTheWaitFormAndReportsTheError()
        {
            PowerView2.Framework.AppContext.File = null;
            var Captions = new List<string>();
            // A port where nothing listens.
            var Listener = new TcpListener(IPAddress.Loopback, 0);
            Listener.Start();
            int Port = ((IPEndPoint)Listener.LocalEndpoint).Port;
            Listener.Stop();
            using (var Window = new MainWindow())
            {
                _ = Window.Handle;
                Timer User;
                EPBluetoothTab Tab = AddTab(Window, "EPsd00001=" + Port, Captions, () => { }, out User);
                // The timer stops as soon as AddTab returns, since no user step is needed after
                // the failed connect.
                User.Stop();
                var Tabs = Find<TabControl>(Window, "graphTab");
                // A single "Error" caption, no tab added, the tab control enabled again and no
                // visible wait form together show that the failure was reported and cleaned up.
                Assert.Equal(new[] { "Error" }, Captions);
                Assert.False(Tabs.TabPages.Contains(Tab));
                Assert.True(Tabs.Enabled);
                Assert.Empty(Application.OpenForms.OfType<BluetoothWaitForm>().Where(Each => Each.Visible));
            }
        }
    }
}
