/*
 * Checks the TSQ serial protocol at three levels. The first is the bytes of a built command frame.
 * The second is how a response's first packet is parsed: packet count, device error and checksum.
 * The third is a DeviceConnection loop, run on its own thread against RepeatingLink, which must
 * give up on a packet that keeps failing its checksum. FirstPacket builds 132-byte response
 * packets with the same framing and checksum layout as the command frame, and RepeatingLink
 * replays one such packet for each command or NACK it is sent.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using PQProFramework.Communication;
using PQProFramework.Communication.Commands.Base;
using PQProFramework.Communication.Commands.TSQ;
using PQProFramework.Communication.Responses.Base;
using PQProFramework.Communication.Responses.Common;
using Xunit;

namespace Tests.PQPro
{
    public class CommandTests
    {
        [Fact]
        public void BuildsFrameWithCodeArgumentsAndBigEndianChecksum()
        {
            // ReadFileArgsTSQ(2, 300, 8) lands at bytes 5 to 10 as big-endian 16-bit words: 2
            // becomes 0, 2; 300 becomes 1, 44 (256 + 44); 8 becomes 0, 8.
            var Command = new TSQCommandCreator().CreateCommand(CommandType.FILE_DATA_READ, Mode.TSQ, new ReadFileCommandTSQ.ReadFileArgsTSQ(2, 300, 8));
            var Frame = Command.Data;

            Assert.Equal(132, Frame.Length);
            Assert.Equal(new byte[] { 1, 1 }, new[] { Frame[0], Frame[1] });
            Assert.Equal("FDA", Encoding.ASCII.GetString(Frame, 2, 3));
            Assert.Equal(new byte[] { 0, 2, 1, 44, 0, 8 }, new[] { Frame[5], Frame[6], Frame[7], Frame[8], Frame[9], Frame[10] });

            // The checksum is the plain sum of bytes 0 to 129, stored high byte first in bytes 130
            // and 131.
            int Sum = 0;
            for (int I = 0; I < 130; I++)
                Sum += Frame[I];
            Assert.Equal(Sum, Frame[130] * 256 + Frame[131]);
        }

        private static byte[] FirstPacket(string Code, string ResponseCode, int NumberOfPackets, string Text = "")
        {
            var Packet = new byte[132];
            Packet[0] = 1;
            Packet[1] = 1;
            // Command and response codes are three characters each, filling bytes 2 to 7.
            Encoding.ASCII.GetBytes(Code + ResponseCode).CopyTo(Packet, 2);
            // Byte 11 is the total packet count, this first packet included.
            Packet[11] = (byte)NumberOfPackets;
            Packet[12] = 0x04; // 1024 bytes in each later packet
            Encoding.ASCII.GetBytes(Text).CopyTo(Packet, 20);
            // The checksum is computed while bytes 130 and 131 are still zero, then written high
            // byte first.
            ushort Checksum = MessageHelper.CalculateCheckSum(Packet);
            Packet[130] = (byte)(Checksum >> 8);
            Packet[131] = (byte)Checksum;
            return Packet;
        }

        [Fact]
        public void ParsesFirstPacketCountAndDeviceError()
        {
            var Creator = new TSQCommandResponseCreator();
            var Command = new TSQCommandCreator().CreateCommand(CommandType.HEADER_READ, Mode.TSQ);
            var Response = Creator.CreateCommandResponse(CommandType.HEADER_READ, FirstPacket("HRD", "COK", 4), 0, Mode.TSQ);

            Assert.Equal(PacketStatus.OK, Response.CheckPacketStatus());
            Command.ProcessResponse(Response, 0);
            // A count of 4 gives this 132-byte packet plus three more. The 0x04 in byte 12 is 4 *
            // 256 = 1024, and each later packet is 1028 bytes, four more than that.
            Assert.Equal(new[] { 132, 1028, 1028, 1028 }, Command.PacketSizes);

            // DeviceConnection ends the command with the error message on ERROR_MESSAGE.
            var Packet = FirstPacket("HRD", "E\0\u0005", 1, "Cannot read");
            Response = Creator.CreateCommandResponse(CommandType.HEADER_READ, Packet, 0, Mode.TSQ);
            Assert.Equal(PacketStatus.ERROR_MESSAGE, Response.CheckPacketStatus());
            ErrorMessage Error = Response.GetErrorMessage();
            Assert.Equal(5, (int)Error.Code);
            Assert.Equal("Cannot read", Error.Description);

            // Raising the stored high byte by one breaks its match with the byte sum.
            Packet[130]++;
            Assert.Equal(PacketStatus.CHECKSUM_ERROR, Creator.CreateCommandResponse(CommandType.HEADER_READ, Packet, 0, Mode.TSQ).CheckPacketStatus());
        }

        /// <summary>
        /// A link that is ready at once and answers a command, and every NACK after it, with the
        /// same packet.
        /// </summary>
        private class RepeatingLink : ISerialDataBuffer
        {
            /// <summary>
            /// The queue starts with one 'C' byte for the connection to read. Every access to the
            /// queue takes the same lock.
            /// </summary>
            private readonly Queue<byte> m_Input = new Queue<byte>(new[] { (byte)'C' });
            private readonly byte[] m_Packet;

            /// <summary>
            /// Counts each time the packet is queued, which the test compares with the expected
            /// number of sends.
            /// </summary>
            public int PacketsSent;

            public RepeatingLink(byte[] ThePacket)
            {
                m_Packet = ThePacket;
            }

            public override void Open() { }
            public override bool DoneTryingConnect() { return true; }
            public override void Close() { }
            public override bool IsOpen() { return true; }

            public override int BytesAvailable()
            {
                lock (m_Input) return m_Input.Count;
            }

            public override void DiscardInBuffer()
            {
                lock (m_Input) m_Input.Clear();
            }

            public override int Read(byte[] TheBuffer, int TheOffset, int TheLength)
            {
                lock (m_Input)
                {
                    int Count = 0;
                    // Copies no more than is queued, so a read may return fewer bytes than asked
                    // for, or none.
                    for (; Count < TheLength && m_Input.Count > 0; Count++)
                        TheBuffer[TheOffset + Count] = m_Input.Dequeue();
                    return Count;
                }
            }

            public override void Write(byte[] TheBuffer, int TheLength)
            {
                // A command or a NACK (21) is answered; ACK and CAN are not.
                if (TheLength > 1 || TheBuffer[0] == 21)
                {
                    lock (m_Input)
                    {
                        foreach (byte Byte in m_Packet)
                            m_Input.Enqueue(Byte);
                    }
                    PacketsSent++;
                }
            }
        }

        [Fact]
        public void PacketThatKeepsFailingItsChecksumEndsTheCommandWithAnError()
        {
            var Packet = FirstPacket("HRD", "COK", 1);
            Packet[130]++;
            var Link = new RepeatingLink(Packet);
            var Connection = new DeviceConnection(Link);
            // Responses cross from the connection's thread to the test through this collection,
            // and the test waits up to 20 seconds for the first one.
            var Responses = new BlockingCollection<CommandResponse>();
            // The command is requested before the loop thread starts.
            Connection.RequestCommand(Mode.TSQ, CommandType.HEADER_READ, null);
            // A background thread, so a loop that never stops cannot keep the test process alive.
            var Loop = new Thread(() => Connection.Start(Responses.Add)) { IsBackground = true };
            Loop.Start();
            try
            {
                CommandResponse Response;
                Assert.True(Responses.TryTake(out Response, TimeSpan.FromSeconds(20)), "no reply to HEADER_READ");
                // The failed command comes back as an ErrorMessage naming HEADER_READ rather than
                // as a normal response.
                Assert.Equal(CommandType.HEADER_READ, Assert.IsType<ErrorMessage>(Response).Type);
                // The packet and its two retries (PacketMaximumRetries).
                Assert.Equal(3, Link.PacketsSent);
            }
            finally
            {
                // Stop ends the loop. The join is bounded at 5 seconds so a stuck loop cannot hang
                // the test.
                Connection.Stop();
                Loop.Join(5000);
            }
        }
    }
}
