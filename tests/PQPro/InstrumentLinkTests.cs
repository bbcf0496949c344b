using System;
using System.Collections.Concurrent;
using System.Drawing;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using MainWindow = PowerView2.MainWindow;
using PowerView2.Tabs.INET;
using PQProFramework.Communication;
using PQProFramework.Communication.Commands.Base;
using PQProFramework.Communication.Commands.Common;
using PQProFramework.Communication.Responses.Base;
using PQProFramework.Communication.Responses.Common;
using PQProFramework.Communication.Responses.TSQ;
using PQProFramework.Data.HeaderStructs.TSQ;
using Stubs.Instrument;
using Xunit;

namespace Tests.PQPro
{
    /// <summary>
    /// The PQPro link to the stand-in instrument on this machine, over TCP as the WiFi tabs open it.
    /// </summary>
    public class InstrumentLinkTests
    {
        private static readonly RecordingOnCommand.RecordingOnArgs RecordingOn = new RecordingOnCommand.RecordingOnArgs(false, 0);

        /// <summary>
        /// Runs the window's message loop until TheCondition holds, at most 20 seconds.
        /// </summary>
        private static bool PumpUntil(Func<bool> TheCondition)
        {
            DateTime End = DateTime.Now.AddSeconds(20);
            while (!TheCondition() && DateTime.Now < End)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return TheCondition();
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
                    Tab.Disconnect();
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
