using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using MainWindow = PowerView2.MainWindow;
using FileFactory = PowerView2.FileFactory;
using TSQFile = PowerView2.TSQFile;
using DownloadForm = PowerView2.DownloadForm;
using PowerView2.Forms;
using PowerView2.Tabs.INET;
using PQProFramework.Communication;
using PQProFramework.Communication.Commands.Base;
using PQProFramework.Communication.Commands.Common;
using PQProFramework.Communication.Commands.TSQ;
using PQProFramework.Communication.Responses.Base;
using PQProFramework.Communication.Responses.Common;
using PQProFramework.Communication.Responses.TSQ;
using PQProFramework.Data.HeaderStructs.TSQ;
using PQProFramework.Bluetooth;
using PQProFramework.Data.Info;
using PQProFramework.Data.Info.TSQ;
using PowerView2.Tabs;
using Stubs.Instrument;
using Xunit;
using Timer = System.Windows.Forms.Timer;

namespace Tests.PQPro
{
    /// <summary>
    /// The PQPro link to the stand-in instrument on this machine, over TCP as the WiFi tabs open it
    /// and over the Bluetooth stand-in, and the instrument jobs of the tabs' status screen.
    /// </summary>
    public class InstrumentLinkTests
    {
        private static readonly RecordingOnCommand.RecordingOnArgs RecordingOn = new RecordingOnCommand.RecordingOnArgs(false, 0);

        /// <summary>
        /// Runs the window's message loop until TheCondition holds, at most 20 seconds.
        /// </summary>
        internal static bool PumpUntil(Func<bool> TheCondition)
        {
            DateTime End = DateTime.Now.AddSeconds(20);
            while (!TheCondition() && DateTime.Now < End)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return TheCondition();
        }

        /// <summary>
        /// Plays the user while the program's dialogs run their own message loops: every 100 ms
        /// it answers an open message box with No (OK boxes ignore it), noting its caption, or
        /// else posts TheStep, so that a dialog the step opens runs outside the timer's tick. After a
        /// minute it closes every dialog, so that a stuck job fails instead of hanging.
        /// </summary>
        internal static Timer PlayUser(List<string> TheCaptions, Action TheStep)
        {
            var Poster = new Control();
            _ = Poster.Handle;
            bool Posted = false;
            Form Answered = null;
            DateTime End = DateTime.Now.AddMinutes(1);
            var User = new Timer { Interval = 100 };
            User.Tick += (Sender, Arguments) =>
            {
                if (DateTime.Now > End)
                {
                    foreach (Form Each in Application.OpenForms.Cast<Form>().Where(Each => Each.Modal).ToList())
                        Each.DialogResult = DialogResult.Cancel;
                    return;
                }
                Form Box = Application.OpenForms.Cast<Form>().FirstOrDefault(Each => Each.GetType().Name == "MessageBoxForm");
                if (Box != null)
                {
                    // A box answered a tick ago may not have closed yet: it is noted once.
                    if (Box != Answered)
                        TheCaptions.Add(Box.Text);
                    Answered = Box;
                    Box.DialogResult = DialogResult.No;
                }
                else if (!Posted)
                {
                    Posted = true;
                    Poster.BeginInvoke((Action)(() => { Posted = false; TheStep(); }));
                }
            };
            User.Start();
            return User;
        }

        /// <summary>
        /// Disconnects TheTab as closing the program does and runs the window loop for a second, so
        /// that what its link reports as it closes is answered here and not in a later test, then
        /// disposes the tab.
        /// </summary>
        internal static void Close(BTInstrumentTabTSQ TheTab)
        {
            Timer User = PlayUser(new List<string>(), () => { });
            TheTab.Disconnect();
            DateTime End = DateTime.Now.AddSeconds(1);
            PumpUntil(() => DateTime.Now > End);
            User.Stop();
            TheTab.Dispose();
        }

        /// <summary>
        /// A WiFi router tab as MainWindow.CreateINETRouterTab makes it, connected to TheInstrument
        /// and holding its headers.
        /// </summary>
        internal static INETRouterTab ConnectRouterTab(MainWindow TheWindow, PQProInstrument TheInstrument)
        {
            var Tab = new INETRouterTab(TheWindow, new Size(800, 600));
            Tab.CreateControl();
            bool? Connected = null;
            Tab.Connect(IPAddress.Loopback, TheInstrument.Port, Success => Connected = Success);
            Assert.True(PumpUntil(() => Connected.HasValue) && Connected.Value);
            Assert.True(PumpUntil(() => Tab.HeadersInfo != null));
            return Tab;
        }

        internal static T Find<T>(Control TheParent, string TheName) where T : Control
        {
            return (T)TheParent.Controls.Find(TheName, true).Single();
        }

        [Fact]
        public void ClockSetBringsTheInstrumentsClockToThePCs()
        {
            PowerView2.Framework.AppContext.File = null;
            using (var Instrument = new PQProInstrument())
            using (var Window = new MainWindow())
            {
                Instrument.Clock = DateTime.Now.AddHours(-3);
                INETRouterTab Tab = ConnectRouterTab(Window, Instrument);
                try
                {
                    // As the status screen's clock button does.
                    Tab.RequestCommand(CommandType.CLOCK_WRITE, new ClockWriteCommand.ClockWriteCommandArgs(DateTime.Now));
                    Assert.True(PumpUntil(() => Math.Abs((Instrument.Clock - DateTime.Now).TotalSeconds) < 1));
                }
                finally
                {
                    Close(Tab);
                }
            }
        }

        [Fact]
        public void FormattingTheCardLeavesNoFilesOnIt()
        {
            PowerView2.Framework.AppContext.File = null;
            var Captions = new List<string>();
            using (var Instrument = new PQProInstrument(TheRecords: 5))
            using (var Window = new MainWindow())
            {
                INETRouterTab Tab = ConnectRouterTab(Window, Instrument);
                Timer User = PlayUser(Captions, () => { });
                try
                {
                    Assert.Equal("8GB. 1 of 16 files used.", Tab.HeadersInfo.sdInfo);
                    // As the status screen's format button does once the user confirms.
                    Tab.ShowWaitForm();
                    Tab.RequestCommand(CommandType.FORMAT_SD, null);
                    Assert.True(PumpUntil(() => Tab.HeadersInfo.sdInfo == "8GB. 0 of 16 files used."));
                    Assert.Contains("Card: 8GB. 0 of 16 files used.", Find<Label>(Tab, "SetupLabel").Text);
                    Assert.Equal("Formatting SD card", Find<Label>(Tab, "StatusLabel").Text);

                    // A download now finds nothing to list.
                    Tab.RequestCommand(CommandType.FILE_TIME_SD, null);
                    Assert.True(PumpUntil(() => Captions.Count > 0));
                    Assert.Equal(new[] { "Error" }, Captions);
                }
                finally
                {
                    User.Stop();
                    Close(Tab);
                }
            }
        }

        [Fact]
        public void SetupWrittenToTheInstrumentIsReadBackByTheTab()
        {
            PowerView2.Framework.AppContext.File = null;
            using (var Instrument = new PQProInstrument())
            using (var Window = new MainWindow())
            {
                INETRouterTab Tab = ConnectRouterTab(Window, Instrument);
                try
                {
                    // The new setup (10 s between records, 3-phase 3-wire) goes to header 1 from
                    // byte 68 on, as the setup is sent.
                    HeadersInfoTSQ Setup = Tab.HeadersInfo;
                    Setup.HeaderStruct.H1.TimeBetweenRecords = 10;
                    Setup.HeaderStruct.H1.ConnectionType = ConnectionTypeTSQ._3P3W;
                    Tab.RequestCommand(CommandType.HEADER_WRITE, new HeaderWriteCommandTSQ.HeaderWriteArgs(1, Setup.GetHeaderWriteBuffer()));
                    Assert.True(PumpUntil(() => Tab.HeadersInfo != Setup && Tab.HeadersInfo.Interval == 10));
                    Assert.Equal(ConnectionType._3P3W, Tab.HeadersInfo.ConnectionType);
                    Assert.Contains("Interval: 10 s", Find<Label>(Tab, "SetupLabel").Text);
                    Assert.Equal(600, Tab.HeadersInfo.vDecScale);
                }
                finally
                {
                    Close(Tab);
                }
            }
        }

        [Fact]
        public void CardFileIsDownloadedAndSavedAsARecordingTheProgramReads()
        {
            PowerView2.Framework.AppContext.File = null;
            string SavedPath = Path.Combine(Path.GetTempPath(), "BT_Q" + Guid.NewGuid().ToString("N") + ".TSQ");
            var Captions = new List<string>();
            bool Saving = false;
            // The instrument's file started an hour before it was made, one record a second.
            DateTime FileStart = DateTime.Now.AddHours(-1);
            using (var Instrument = new PQProInstrument(TheRecords: 5))
            using (var Window = new MainWindow())
            {
                INETRouterTab Tab = ConnectRouterTab(Window, Instrument);
                // The user picks the card's file (the download form reads its header and first
                // record), downloads its RMS records with their waveform snapshots (the form's
                // default), saves them and closes the form.
                Timer User = PlayUser(Captions, () =>
                {
                    var Download = Application.OpenForms.OfType<DownloadForm>().SingleOrDefault();
                    var Records = Application.OpenForms.OfType<RMSViewForm>().SingleOrDefault();
                    if (Records != null && Find<Button>(Records, "DownloadButton").Enabled)
                        Find<Button>(Records, "DownloadButton").PerformClick();
                    else if (Download == null || Records != null)
                        return;
                    else if (Find<Button>(Download, "SaveButton").Enabled && !Saving)
                    {
                        // The save dialog is skipped: its worker gets the file name it returns.
                        Saving = true;
                        var Worker = (System.ComponentModel.BackgroundWorker)typeof(DownloadForm).GetField("SaveBackgroundWorker", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Download);
                        Worker.RunWorkerAsync(SavedPath);
                    }
                    else if (Saving && Captions.Count >= 3)
                        Download.Close();
                    else if (!Saving && Find<Button>(Download, "RMSRecordsButton").Enabled)
                        Find<Button>(Download, "RMSRecordsButton").PerformClick();
                });
                try
                {
                    // As the status screen's download button does.
                    Tab.ShowWaitForm();
                    Tab.RequestCommand(CommandType.FILE_TIME_SD, null);
                    Assert.True(PumpUntil(() => Saving && Application.OpenForms.OfType<DownloadForm>().Count() == 0));
                }
                finally
                {
                    User.Stop();
                    Close(Tab);
                }
            }

            // "Download successful.", "Successfully saved ...", "open the newly saved file?" (no).
            Assert.Equal(new[] { "Information", "Information", "Information" }, Captions);
            var Saved = Assert.IsType<TSQFile>(FileFactory.CreateFile(SavedPath));
            try
            {
                Assert.True(Saved.IsCompressed());
                Assert.Equal(5, Saved.GetNumRecord());
                Assert.InRange(Saved.HeadersInfo.DataFileStartTime, FileStart.AddSeconds(-1), FileStart.AddSeconds(1));
                Assert.Equal(Saved.HeadersInfo.DataFileStartTime.AddSeconds(4), Saved.GetRecordTime(4).Time);
                Assert.InRange(Saved.GetRMSRecord(4, false).ReadACVoltage(Saved.HeadersInfoBase.vScale, 4, Saved.HeadersInfoBase.v4Scale)[1], 119f, 121f);
            }
            finally
            {
                Saved.Close();
            }
            // The saved file holds the waveforms it claims: its waveform page opens with the first
            // record's cycle of 120 V at 60 Hz.
            PowerView2.Framework.AppContext.File = null;
            using (var Window = new MainWindow())
            {
                _ = Window.Handle;
                Tests.Save.SaveTests.Open(Window, SavedPath);
                var Graph = Window.Controls.OfType<TabControl>().Single().TabPages.OfType<PowerView2.WaveTab>().Single().Controls.OfType<PowerView2.MyGraph>().Single();
                Assert.True(PumpUntil(() => Graph.PeData.Points == 256));
                Assert.InRange(Graph.PeData.Xii[0, 255], 0.0165, 0.0167);
                Assert.InRange(Enumerable.Range(0, 256).Max(Point => Graph.PeData.Y[0, Point]), 165f, 172f);
                PowerView2.Framework.AppContext.File.Close();
                PowerView2.Framework.AppContext.File = null;
            }
            File.Delete(SavedPath);
        }

        [Fact]
        public void RouterTabReadsTheHeadersAndSwitchesRecordingOn()
        {
            // The program starts with no file open; an earlier test may have left one.
            PowerView2.Framework.AppContext.File = null;
            using (var Instrument = new PQProInstrument())
            using (var Window = new MainWindow())
            {
                // As MainWindow.CreateINETRouterTab makes it for the address the user picks.
                var Tab = new INETRouterTab(Window, new Size(800, 600));
                Tab.CreateControl();
                bool? Connected = null;
                Tab.Connect(IPAddress.Loopback, Instrument.Port, Success => Connected = Success);
                try
                {
                    Assert.True(PumpUntil(() => Connected.HasValue) && Connected.Value);
                    Assert.True(PumpUntil(() => Tab.HeadersInfo != null));
                    Assert.Equal("PQ03.01.00", Tab.HeadersInfo.FirmwareVersion);
                    Assert.Equal("PQPro000001", Tab.InstrumentName);
                    Assert.NotEqual(RecordingFlag.RecordingOn, Tab.HeadersInfo.HeaderStruct.H1.RecordingFlag);

                    // The tab keeps reading the headers, so it sees the instrument recording.
                    Tab.RequestCommand(CommandType.RECORDING_ON, RecordingOn);
                    Assert.True(PumpUntil(() => Tab.HeadersInfo.HeaderStruct.H1.RecordingFlag == RecordingFlag.RecordingOn));
                    Assert.True(Instrument.Recording);
                }
                finally
                {
                    Close(Tab);
                }
            }
        }

        [Fact]
        public void DeviceErrorsAndCalibrateRepliesEndTheirCommandAndKeepTheLink()
        {
            using (var Instrument = new PQProInstrument())
            {
                var Connection = new DeviceConnection(new INETClientDataBuffer(IPAddress.Loopback, Instrument.Port));
                var Opened = new BlockingCollection<bool>();
                Connection.Connect(Opened.Add);
                bool IsOpen;
                Assert.True(Opened.TryTake(out IsOpen, TimeSpan.FromSeconds(30)) && IsOpen);

                var Responses = new BlockingCollection<CommandResponse>();
                var Loop = new Thread(() => Connection.Start(Responses.Add)) { IsBackground = true };
                Loop.Start();
                Func<CommandType, CommandArgs, CommandResponse> Run = (Type, Args) =>
                {
                    CommandResponse Response;
                    Connection.RequestCommand(Mode.TSQ, Type, Args);
                    Assert.True(Responses.TryTake(out Response, TimeSpan.FromSeconds(20)), "no reply to " + Type);
                    return Response;
                };
                try
                {
                    Assert.IsType<CalibrateResponse>(Run(CommandType.CALIBRATING, null));
                    Assert.IsType<RecordingOnResponse>(Run(CommandType.RECORDING_ON, RecordingOn));
                    // While it records, the instrument refuses a second start with its error code.
                    Assert.Equal(ErrorCode.RecordingOnMode, Assert.IsType<ErrorMessage>(Run(CommandType.RECORDING_ON, RecordingOn)).Code);
                    Assert.IsType<HeaderReadResponseTSQ>(Run(CommandType.HEADER_READ, null));
                }
                finally
                {
                    Connection.Stop();
                    Loop.Join(5000);
                }
            }
        }
    }
}
