/*
 * Serves one accepted client connection on the base class's worker thread. Each Work round waits
 * for a Normal packet, decodes its three-character code at bytes 2 to 4 into a CommandType plus
 * any arguments read from fixed offsets, and raises ReceivedCommandPacket. Handlers answer by
 * calling Reply, possibly from other threads. SendResponsePacket sends queued replies in order
 * until one marked Last has gone out, watching meanwhile for a Cancel packet from the client.
 * ReplyQueue is the only state shared between threads and is locked on every access.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using PQProFramework.Communication.Commands.Base;
using PQProFramework.Communication.Commands.Common;
using PQProFramework.Communication.Commands.Special;
using PQProFramework.Data.Constant.Internet;
using PQProFramework.Data.Packet;
using PQProFramework.Delegate;
using PQProFramework.EventArgument;
using PQProFramework.Helpers;
using PQProFramework.Communication.Commands.TSQ;

namespace PQProFramework.Communication.Internet
{
    public class ServerInternetCommunication : InternetCommunication
    {
        public event ReceivedCommandPacketEventHandler ReceivedCommandPacket;

        public event ReceivedCancelPacketEventHandler ReceivedCancelPacket;

        private Socket _ClientSocket;

        public Socket ClientSocket { get { return this._ClientSocket; } }

        /// <summary>
        /// Replies wait here until SendResponsePacket sends them. The queue is not cleared between
        /// commands, so leftover replies go out during the next command's send loop.
        /// </summary>
        private Queue<HeaderPacketPair> ReplyQueue = new Queue<HeaderPacketPair>();

        private CommandType CurrentCommandType;

        private CommandArgs CurrentCommandArgs;

        private PQProFramework.Data.Packet.InternetPacketHeader CurrentResponseHeader;

        private byte[] CurrentResponsePacket;

        /// <summary>
        /// One queued reply; Last marks the reply that finishes the current command.
        /// </summary>
        private struct HeaderPacketPair
        {
            public PQProFramework.Data.Packet.InternetPacketHeader Header;
            public byte[] Packet;
            public bool Last;
        }

        public ServerInternetCommunication(Socket TheClientSocket)
        {
            this._ClientSocket = TheClientSocket;
        }

        protected void OnReceivedCommandPacket(CommandType TheCommandType, CommandArgs TheCommandArgs)
        {
            if (ReceivedCommandPacket != null)
            {
                ReceivedCommandPacket(this, new ReceivedCommandPacketEventArgs(TheCommandType, TheCommandArgs));
            }
        }

        protected void OnReceivedCancelPacket()
        {
            if (ReceivedCancelPacket != null)
            {
                ReceivedCancelPacket(this, new EventArgs());
            }
        }

        /// <summary>
        /// Maps the decoded code to the shared CommandType instance, so the raised type compares
        /// equal by reference with the static fields.
        /// </summary>
        private static readonly Dictionary<string, CommandType> CommandStringCommandTypeMapping = new Dictionary<string, CommandType>()
        {
            {"CAL", CommandType.CALIBRATING},
            {"RCW", CommandType.CLOCK_WRITE},
            {"RCR", CommandType.CLOCK_READ},
            {"RON", CommandType.RECORDING_ON},
            {"ROF", CommandType.RECORDING_OFF},
            {"RND", CommandType.RECORD_WITH_DELAY},
            {"RDA", CommandType.REAL_DATA},
            {"HWR", CommandType.HEADER_WRITE},
            {"HRD", CommandType.HEADER_READ},
            {"EEW", CommandType.WRITE_EEPROM},
            {"SFQ", CommandType.FILE_QUERY_SD},
            {"SFT", CommandType.FILE_TIME_SD},
            {"SFC", CommandType.FORMAT_SD},
            {"FDA", CommandType.FILE_DATA_READ},
            {"FDR", CommandType.FILE_RMS_DATA_READ},
            {"SFH", CommandType.READ_FILE_HEADER},
            {"RWF", CommandType.REAL_WAVE_FORM},
            {"SEC", CommandType.READ_EVENT_INRUSH},
            {"SEV", CommandType.READ_EVENT_VOLTAGE},
            {"SES", CommandType.READ_EVENT_SPIKE},
            {"RCS", CommandType.CLOCK_SYNC},
            {"XRCS", CommandType.XCLOCK_SYNC },
            {"SHC", CommandType.READ_EVENT_INRUSH_HEADERS},
            {"SHV", CommandType.READ_EVENT_VOLTAGE_HEADERS},
            {"SHS", CommandType.READ_EVENT_SPIKE_HEADERS },
            {"EDR", CommandType.SERVER_DISCOVER},
            {"EAK", CommandType.SERVER_ASK},
            {"ECT", CommandType.SERVER_CONNECT},
            {"EDT", CommandType.SERVER_DISCONNECT }
        };

        /// <summary>
        /// Byte layout: bytes 0 and 1 are not read, bytes 2 to 4 hold the code, and arguments start
        /// at byte 5. Multi-byte numbers are big-endian, so bytes 0x01 0x02 read as 258. An unknown
        /// code throws before the switch, and any exception here ends Work and with it the
        /// connection thread, which closes the socket.
        /// </summary>
        private void ExtractCommandTypeAndCommandArgs(byte[] Packet)
        {
            string CommandString = Encoding.UTF8.GetString(Packet, 2, 3);

            if (!CommandStringCommandTypeMapping.ContainsKey(CommandString))
            {
                throw new ArgumentException(string.Format("Unknown command '{0}'.", CommandString));
            }

            // get command type
            this.CurrentCommandType = CommandStringCommandTypeMapping[CommandString];

            // default to null
            this.CurrentCommandArgs = null;

            switch (CommandString)
            {
                case "CAL":
                    break;
                case "RCW":
                    break;
                case "RCR":
                    break;
                case "RCS":
                    throw new NotImplementedException(string.Format("Extraction not implemented for '{0}'.", "RCS"));
                case "RON":
                    {
                        // Byte 5 becomes a bool, where any nonzero value is true, and byte 6
                        // becomes the second argument.
                        this.CurrentCommandArgs = new RecordingOnCommand.RecordingOnArgs(Convert.ToBoolean(Packet[5]), Packet[6]);
                        break;
                    }
                case "ROF":
                    break;
                case "RND":
                    {
                        // The year is the big-endian pair at bytes 5 and 6, followed by month,
                        // day, hour, minute and second at one byte each in bytes 7 to 11. Values
                        // outside DateTime's ranges throw ArgumentOutOfRangeException.
                        DateTime StartTime = new DateTime(ByteHelper.ReadUInt16BigEndian(5, Packet), Packet[7], Packet[8], Packet[9], Packet[10], Packet[11]);

                        this.CurrentCommandArgs = new RecordingOnWithDelayCommand.RecordingOnWithDelayCommandArgs(StartTime);
                        
                        break;
                    }
                case "RDA":
                    break;
                case "HWR":
                    {
                        // Byte 7 gives the header length and the header bytes start at 10, so a
                        // length of 20 copies bytes 10 to 29; Array.Copy throws ArgumentException
                        // if the packet is shorter. Bytes 5 and 6 and the big-endian pair at 8 and
                        // 9 become the other arguments.
                        int HeaderSize = Packet[7];
                        byte[] Header = new byte[HeaderSize];
                        Array.Copy(Packet, 10, Header, 0, HeaderSize);

                        this.CurrentCommandArgs = new HeaderWriteCommandTSQ.HeaderWriteArgs(Packet[5], Header, ByteHelper.ReadUInt16BigEndian(8, Packet), Packet[6]);

                        break;
                    }
                case "HRD":
                    break;
                case "EEW":
                    throw new ArgumentException(string.Format("Unknown command string '{0}'.", CommandString));
                case "SFQ":
                    break;
                case "SFT":
                    break;
                case "SFC":
                    break;
                case "FDA":
                case "FDR":
                    {
                        // Three big-endian 16-bit values at bytes 5, 7 and 9, in the order the
                        // arguments take them; the file data and RMS reads share this layout.
                        this.CurrentCommandArgs = new ReadFileCommandTSQ.ReadFileArgsTSQ(ByteHelper.ReadUInt16BigEndian(5, Packet), ByteHelper.ReadUInt16BigEndian(7, Packet), ByteHelper.ReadUInt16BigEndian(9, Packet));

                        break;
                    }
                case "SFH":
                    {
                        this.CurrentCommandArgs = new ReadFileHeaderCommandTSQ.ReadFileHeaderArgsTSQ(ByteHelper.ReadUInt16BigEndian(5, Packet));

                        break;
                    }
                case "RWF":
                    {
                        // Bytes 5 and 6 are cast straight to the Flag and Cycles enums.
                        this.CurrentCommandArgs = new RealWaveFormCommandTSQ.RealWaveFormArgs((RealWaveFormCommandTSQ.Flag)Packet[5], (RealWaveFormCommandTSQ.Cycles)Packet[6]);

                        break;
                    }
                case "SEC":
                case "SEV":
                case "SES":
                    {
                        // The same three-value layout as the file reads, shared by all three event
                        // kinds; only CurrentCommandType tells them apart.
                        this.CurrentCommandArgs = new ReadEventCommandTSQ.ReadEventArgsTSQ(ByteHelper.ReadUInt16BigEndian(5, Packet), ByteHelper.ReadUInt16BigEndian(7, Packet), ByteHelper.ReadUInt16BigEndian(9, Packet));

                        break;
                    }
                case "SHC":
                case "SHV":
                case "SHS":
                    {
                        this.CurrentCommandArgs = new ReadEventHeadersCommandTSQ.ReadEventHeadersArgsTSQ(ByteHelper.ReadUInt16BigEndian(5, Packet));

                        break;
                    }
                case "EDR":
                    {
                        this.CurrentCommandArgs = new ServerDiscoverCommand.ServerDiscoverArgs(Convert.ToBoolean(Packet[5]));

                        break;
                    }
                case "EAK":
                    break;
                // Bytes 5 to 15 are decoded as UTF-8 with no trimming, so any filler bytes stay in
                // the serial.
                case "ECT":
                    {
                        // get the receiver serial
                        string TargetServerSerial = Encoding.UTF8.GetString(Packet, 5, 11);

                        this.CurrentCommandArgs = new ServerConnectCommand.ServerConnectArgs(TargetServerSerial);

                        break;
                    }     
                case "EDT":
                    break;
                default:
                    throw new ArgumentException(string.Format("Unknown command string '{0}'.", CommandString));
            }
        }

        /// <summary>
        /// Non-Normal packets that arrive between commands, such as a late Cancel, are read and
        /// discarded while waiting for the next command.
        /// </summary>
        private void ReceiveCommandPacket()
        {
            PQProFramework.Data.Packet.InternetPacketHeader Header;
            byte[] Packet;

            // wait until we receive the start command packet
            do
            {
                // check communication
                CheckCommunication();

                // receive packet containing command
                ReceivePacket(out Header, out Packet);
            } while (Header.PacketType != InternetPacketType.Normal);

            ExtractCommandTypeAndCommandArgs(Packet);
        }

        /// <summary>
        /// Loops until a reply marked Last is sent, sleeping 10 ms whenever the queue is empty.
        /// Before each dequeue it reads any pending incoming packet: a Cancel raises
        /// ReceivedCancelPacket, and other packets are dropped. A cancel does not end the loop; a
        /// handler still has to queue a Last reply.
        /// </summary>
        private void SendResponsePacket()
        {
            bool Last = false;
            while (!Last)
            {
                // Reset on each pass so that a reply already sent is not sent again when the queue
                // turns out empty.
                CurrentResponsePacket = null;

                // check communication
                CheckCommunication();

                // check incoming for cancel
                if (CheckReady())
                {
                    PQProFramework.Data.Packet.InternetPacketHeader Header;
                    byte[] Packet;
                    ReceivePacket(out Header, out Packet);

                    // if cancel is received, raise the event
                    if (Header.PacketType == InternetPacketType.Cancel)
                    {
                        OnReceivedCancelPacket();
                    }
                }

                lock (ReplyQueue)
                {
                    if (ReplyQueue.Count > 0)
                    {
                        // dequeue the next reply
                        HeaderPacketPair Pair = ReplyQueue.Dequeue();

                        CurrentResponseHeader = Pair.Header; CurrentResponsePacket = Pair.Packet; Last = Pair.Last;
                    }
                }

                if (CurrentResponsePacket != null)
                {
                    SendPacket(CurrentResponseHeader, CurrentResponsePacket);
                }
                else
                {
                    Thread.Sleep(10);
                }
            }
        }

        /// <summary>
        /// Clears the previous command's state, then handles one request and its replies.
        /// ReceivedCommandPacket is raised on this thread before any reply is sent, so a handler
        /// may queue replies at once or later from elsewhere.
        /// </summary>
        protected override void Work()
        {
            this.CurrentCommandType = null;
            this.CurrentCommandArgs = null;
            this.CurrentResponsePacket = null;

            ReceiveCommandPacket();
            OnReceivedCommandPacket(CurrentCommandType, CurrentCommandArgs);
            SendResponsePacket();
        }

        /// <summary>
        /// Uses the already accepted client socket instead of connecting; nothing happens while a
        /// socket is set.
        /// </summary>
        public override void StartCommunicate()
        {
            // check if we aren't already communicating
            if (this.CommunicationSocket == null)
            {
                this.CommunicationSocket = this._ClientSocket;

                // begin commmunication
                base.StartCommunicate();
            }
        }

        public override void StopCommunicate()
        {
            // first check if we are already communicating
            if (this.CommunicationSocket != null)
            {
                // stop
                base.StopCommunicate();
            }
        }

        public override void StopCommunicateWithoutWaiting()
        {
            if (this.CommunicationSocket != null)
            {
                base.StopCommunicateWithoutWaiting();
            }
        }

        /// <summary>
        /// Can be called from any thread. Pass Last as true on the final reply to a command, or
        /// SendResponsePacket keeps waiting.
        /// </summary>
        public void Reply(PQProFramework.Data.Packet.InternetPacketHeader PacketHeader, byte[] Packet, bool Last = false)
        {
            HeaderPacketPair Pair;

            // enqueue the header and packet
            Pair.Header = PacketHeader; Pair.Packet = Packet; Pair.Last = Last;

            // lock the queue
            lock (ReplyQueue)
            {
                ReplyQueue.Enqueue(Pair);
            }
        }
    }
}
