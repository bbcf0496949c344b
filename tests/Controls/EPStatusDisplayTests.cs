/*
 * Exercises the EPsd device, status and trend displays without hardware. AcknowledgingLink stands
 * in for the transmitter's link: every written command has its four-letter code recorded and an
 * acknowledge queued for the reads that follow. Field and Raise reach non-public members by
 * reflection, reading a display's labels and buttons or invoking its click raisers. The tests
 * check the commands the status buttons send, the button states of a recording device with a
 * locked card, and the power factors the trend page shows.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using PowerView2.Controls.EP;
using PQProFramework.Data.HeaderStructs.TSS;
using PQProFramework.Data.Info.TSS;
using PQProFramework.Data.RMSRecordStructs.TSS;
using PQProFramework.Elements.EP.Transmitter;
using PQProFramework.Elements.EP.Transmitter.Calculator;
using PQProFramework.Elements.EP.Transmitter.Link;
using PQProFramework.Elements.EP.Transmitter.Point;
using PQProFramework.Elements.EP.Transmitter.Result.Specific;
using Tests.Files;
using Xunit;

namespace Tests.Controls
{
    public class EPStatusDisplayTests
    {
        /// <summary>
        /// Notes the code of each command written and answers it with the 18-byte acknowledge of
        /// a modify command.
        /// </summary>
        private class AcknowledgingLink : EPLink
        {
            /// <summary>
            /// Codes in the order they were written, compared against the expected command
            /// sequence.
            /// </summary>
            public readonly List<string> Codes = new List<string>();
            /// <summary>
            /// Queue of acknowledge bytes shared by Write and Read: each Write appends 18, Read
            /// drains them, so replies come back in command order.
            /// </summary>
            private readonly Queue<byte> Pending = new Queue<byte>();

            public override int Write(byte[] TheData, int TheOffset, int TheCount)
            {
                // The first four ASCII bytes of the buffer are taken as the command code; the rest
                // is ignored.
                string code = Encoding.ASCII.GetString(TheData, TheOffset, 4);
                byte[] ack = new byte[18];
                Codes.Add(code);
                Encoding.ASCII.GetBytes(code + "ACK").CopyTo(ack, 0);
                // Example: for CMRF the first 16 bytes are CMRFACK followed by nine zero bytes,
                // and their checksum is stored low byte first in bytes 16 and 17.
                ushort sum = EPChecksumCalculator.Calculate(ack, 0, 16);
                ack[16] = (byte)sum;
                ack[17] = (byte)(sum >> 8);
                foreach (byte b in ack) Pending.Enqueue(b);
                // Reports the whole count as written.
                return TheCount;
            }

            public override int Read(byte[] TheData, int TheOffset, int TheCount)
            {
                // Returns fewer than TheCount bytes, down to 0, when the queue runs short.
                int n = 0;
                while (n < TheCount && Pending.Count > 0) TheData[TheOffset + n++] = Pending.Dequeue();
                return n;
            }
        }

        private static object Field(object TheObject, string TheName)
        {
            // Only non-public instance fields are looked up; the value comes back as object for
            // the caller to cast.
            return TheObject.GetType().GetField(TheName, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(TheObject);
        }

        private static void Raise(EPStatusDisplay TheDisplay, string TheRaiser, EventArgs TheArguments)
        {
            // Invokes a non-public instance method of the status display with the single argument
            // given.
            typeof(EPStatusDisplay).GetMethod(TheRaiser, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(TheDisplay, new object[] { TheArguments });
        }

        [Fact]
        public void StatusButtonsSendTheirCommandsToTheTransmitter()
        {
            AcknowledgingLink link = new AcknowledgingLink();

            using (EPDeviceDisplay device = new EPDeviceDisplay())
            {
                // As Connect does, with the test's link in place of the Bluetooth one.
                typeof(EPDeviceDisplay).GetField("Transmitter", BindingFlags.Instance | BindingFlags.NonPublic)
                    .SetValue(device, new EPTransmitter(new EPPoint(link)));
                // Raising events on this inner status display is what makes the device display
                // send commands through the transmitter placed above.
                EPStatusDisplay status = (EPStatusDisplay)Field(device, "MainEPStatusDisplay");

                // What the start/stop, format (once the warning is answered Yes) and clock buttons raise.
                Raise(status, "OnToggleRecordingClick", new EPStatusDisplay.ToggleRecordingEventArgs(true));
                Raise(status, "OnFormatCardClick", EventArgs.Empty);
                Raise(status, "OnUpdateEPSDTimeClick", EventArgs.Empty);
            }

            // One code for each raise, in the same order: recording toggle, card format, clock
            // update.
            Assert.Equal(new[] { "CMRF", "CMSF", "CMTM" }, link.Codes);
        }

        [Fact]
        public void ARecordingDeviceWithALockedCardCanBeNeitherStoppedNorSetUp()
        {
            EPGSTSResult.Structure TheStatus = new EPGSTSResult.Structure();
            TheStatus.Clock = new TSSDate(new DateTime(2020, 1, 2, 3, 4, 5));
            TheStatus.RecordingStartTime = TheStatus.Clock;
            TheStatus.RecordingFlags = EPGSTSResult.RecordingFlags.Recording;
            // Recording together with a locked card is the state under test.
            TheStatus.SDFlags = EPGSTSResult.SDFlags.CardLocked;
            TheStatus.SDCardSize = 8;
            TheStatus.MaximumNumberOfFilesOnSDCard = 10;
            TheStatus.ConnectionType = ConnectionTypeTSS._3P4W;

            using (EPStatusDisplay status = new EPStatusDisplay())
            {
                status.SetStatus(TheStatus);

                Assert.Equal("On", ((System.Windows.Forms.Label)Field(status, "StatusRecordingValueLabel")).Text);
                Assert.Equal("Card Locked", ((System.Windows.Forms.Label)Field(status, "StatusSDCardValueLabel")).Text);
                // Both the start/stop and set-up buttons are expected to be disabled in this
                // state.
                Assert.False(((System.Windows.Forms.Button)Field(status, "ToggleRecordingButton")).Enabled);
                Assert.False(((System.Windows.Forms.Button)Field(status, "SetupChangeButton")).Enabled);
            }
        }

        [Fact]
        public void TrendPageShowsATotalPowerFactorOfOneForThreePhasesAtUnity()
        {
            // The live header of an EPsd on 3P4W, no external PT or CT.
            var Header = RawTSQ.Zeroed<HeaderStructTSS>(HeaderStructTSS.Length);
            // Zeroed leaves every other field at 0; the head section begins with the device name
            // EPsd.
            Encoding.ASCII.GetBytes("EPsd").CopyTo(Header.HeadSection, 0);
            Header.Date = new TSSDate(new DateTime(2020, 1, 2, 3, 4, 5));
            Header.ConnectionType = ConnectionTypeTSS._3P4W;
            Header.SamplesPerCycle = 32;
            Header.VDecScale = 6000;
            Header.VBinScale = 60000;
            Header.IDecScale = 1250;
            Header.IBinScale = 10000;
            // Each phase at a power factor of 1 (raw 1000) on 1 kVA of resistive load.
            var TheRMS = RawTSQ.Zeroed<RMSRecordStructTSS>(RMSRecordStructTSS.Length);
            TheRMS.PeriodCount.Avg = 33333;
            TheRMS.PF1 = TheRMS.PF2 = TheRMS.PF3 = 1000;
            TheRMS.kVA1 = TheRMS.kVA2 = TheRMS.kVA3 = 1000;
            TheRMS.kW1 = TheRMS.kW2 = TheRMS.kW3 = 1000;

            using (EPTrendDisplay Trend = new EPTrendDisplay())
            {
                // The header goes in as its in-file bytes, which HeadersInfoTSS reads.
                Trend.SetRMS(new HeadersInfoTSS(Header.GetInFileBytes(), true), TheRMS);

                Assert.Equal("1.00", ((System.Windows.Forms.Label)Field(Trend, "_1PFValueLabel")).Text);
                // With all three phases equal, the total power factor label is expected to show
                // the same 1.00 as phase 1.
                Assert.Equal("1.00", ((System.Windows.Forms.Label)Field(Trend, "TPFValueLabel")).Text);
            }
        }
    }
}
