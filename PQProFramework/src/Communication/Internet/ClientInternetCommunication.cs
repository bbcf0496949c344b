/*
 * Client end of the TCP link to a remote server. Callers queue commands with Request from any
 * thread, and the base class's worker thread runs Work repeatedly, taking one command at a time.
 * Each round sends the command's Data as a Normal packet, then reads one reply packet for each
 * entry in the command's PacketSizes, turns each into a response through the TSQ creator with the
 * special creator as fallback, and hands it to the command. Events report progress, let a handler
 * cancel and deliver the final response. CommandQueue is the only state shared between threads and
 * is always accessed under its lock.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using PQProFramework.Communication.Commands.Base;
using PQProFramework.Communication.Commands.Common;
using PQProFramework.Communication.Commands.Special;
using PQProFramework.Communication.Responses.Base;
using PQProFramework.Communication.Responses.Common;
using PQProFramework.Data.Constant.Internet;
using PQProFramework.Data.Packet;
using PQProFramework.Delegate;
using PQProFramework.EventArgument;
using PQProFramework.Helpers;

namespace PQProFramework.Communication.Internet
{
    public class ClientInternetCommunication : InternetCommunication
    {
        public event ReceivingCommandResponsePacketEventHandler ReceivingCommandResponsePacket;

        public event ReceivedCommandResponseEventHandler ReceivedCommandResponse;

        public event ReceivedCommandResponsePacketEventHandler ReceivedCommandResponsePacket;

        private IPAddress _ServerIPAddress;

        public IPAddress ServerIPAddress { get { return this._ServerIPAddress; } }

        private int _ServerPort;

        public int ServerPort { get { return this._ServerPort; } }

        /// <summary>
        /// The TSQ creators are tried first; the special creators are used only when the TSQ one
        /// throws.
        /// </summary>
        private ICommandCreator CommandCreator = new TSQCommandCreator();
        private ICommandResponseCreator CommandResponseCreator = new TSQCommandResponseCreator();

        private SpecialCommandCreator OtherCommandCreator = new SpecialCommandCreator();
        private SpecialCommandResponseCreator OtherCommandResponseCreator = new SpecialCommandResponseCreator();

        /// <summary>
        /// Filled by Request on caller threads and emptied by SendCommand on the communication
        /// thread, so every access locks the queue itself.
        /// </summary>
        private Queue<PQProFramework.Communication.Commands.Base.Command> CommandQueue = new Queue<PQProFramework.Communication.Commands.Base.Command>();

        private PQProFramework.Communication.Commands.Base.Command CurrentCommand;

        private PQProFramework.Communication.Responses.Base.CommandResponse CurrentCommandResponse;

        /// <summary>
        /// Ensures at most one Cancel packet per command; Work resets it before each command.
        /// </summary>
        private bool SentCancel;

        public ClientInternetCommunication(IPAddress TheServerIPAddress, int TheServerPort)
        {
            _ServerIPAddress = TheServerIPAddress;
            _ServerPort = TheServerPort;
        }

        /// <summary>
        /// Continue defaults to true. When handlers are attached, it ends as whatever Args.Continue
        /// holds after all of them have run, and false asks ReceiveResponsePacket to send a cancel.
        /// </summary>
        protected void OnReceivingCommandResponsePacket(PQProFramework.Communication.Commands.Base.CommandType TheCommandType, out bool TheContinue)
        {
            // set default
            TheContinue = true;

            if (ReceivingCommandResponsePacket != null)
            {
                PQProFramework.EventArgument.ReceivingCommandResponsePacketEventArgs Args = new ReceivingCommandResponsePacketEventArgs(TheCommandType, TheContinue);

                ReceivingCommandResponsePacket(this, Args);

                TheContinue = Args.Continue;
            }
        }

        protected void OnReceivedCommandResponse(PQProFramework.Communication.Responses.Base.CommandResponse TheCommandResponse)
        {
            if (ReceivedCommandResponse != null)
            {
                ReceivedCommandResponse(this, new ReceivedCommandResponseEventArgs(TheCommandResponse));
            }
        }

        protected void OnReceivedCommandResponsePacket(PQProFramework.Communication.Commands.Base.CommandType TheCommandType, int TheNumberOfPackets, int TheTotalNumberOfPackets)
        {
            if (ReceivedCommandResponsePacket != null)
            {
                ReceivedCommandResponsePacket(this, new ReceivedCommandResponsePacketEventArgs(TheCommandType, TheNumberOfPackets, TheTotalNumberOfPackets));
            }
        }

        private void SendCancelPacket()
        {
            PQProFramework.Data.Packet.InternetPacketHeader Header = new PQProFramework.Data.Packet.InternetPacketHeader();
            Header.PacketType = PQProFramework.Data.Constant.Internet.InternetPacketType.Cancel;
            Header.PacketSize = 0;

            // A cancel is a header with PacketSize 0 followed by an empty body.
            SendPacket(Header, new byte[Header.PacketSize]);
        }

        /// <summary>
        /// Waits for the next reply while giving handlers a chance to cancel: every 10 ms it checks
        /// the link, raises ReceivingCommandResponsePacket and, if a handler declined, sends one
        /// Cancel packet. Waiting goes on after a cancel. The loop in ReceiveResponse stops only
        /// when a reply arrives whose header type is not Normal, or when all expected packets are
        /// read.
        /// </summary>
        private void ReceiveResponsePacket(out PQProFramework.Data.Packet.InternetPacketHeader PacketHeader, out byte[] Packet)
        {
            do
            {
                // check communication
                CheckCommunication();

                // call delegate ReceivingCommandResponsePacket
                bool Continue;
                OnReceivingCommandResponsePacket(this.CurrentCommand.Type, out Continue);

                if (!this.SentCancel && !Continue)
                {
                    SendCancelPacket();
                    SentCancel = true;
                }

                // sleep a bit
                Thread.Sleep(10);
            } while (!CheckReady());

            ReceivePacket(out PacketHeader, out Packet);
        }

        /// <summary>
        /// Normal packets become a response object passed to the command, which updates its own
        /// Response and PacketSizes. Error and Cancel packets instead set the command's Response
        /// directly to an ErrorMessage or a ManualCancelCommandResponse.
        /// </summary>
        private void ProcessResponsePacket(PQProFramework.Data.Packet.InternetPacketHeader PacketHeader, byte[] Packet, int PacketNumber)
        {
            switch (PacketHeader.PacketType)
            {
                case InternetPacketType.Normal:
                    {
                        PQProFramework.Communication.Responses.Base.CommandResponse Response;

                        // attempt other, if fail, go to individual
                        try
                        {
                            // Any exception from the TSQ creator, including one from parsing the
                            // packet, sends the same bytes to the special creator; an exception
                            // there propagates out of Work.
                            Response = CommandResponseCreator.CreateCommandResponse(CurrentCommand.Type, Packet, PacketNumber, CurrentCommand.Mode);
                        }
                        catch
                        {
                            Response = OtherCommandResponseCreator.CreateCommandResponse(CurrentCommand.Type, Packet, PacketNumber, CurrentCommand.Mode);
                        }

                        // process response in command
                        CurrentCommand.ProcessResponse(Response, PacketNumber);
                        break;
                    }
                case InternetPacketType.Error:
                    {
                        // The error body is read as an InternetErrorPacket struct, whose code and
                        // description text become the ErrorMessage.
                        PQProFramework.Data.Packet.InternetErrorPacket ErrorPacket = EndianConverter.BytesToStruct<PQProFramework.Data.Packet.InternetErrorPacket>(Packet, RealTimeDataApplication.Main);

                        this.CurrentCommand.Response = new ErrorMessage(this.CurrentCommand.Mode, this.CurrentCommand.Type, ErrorPacket.Code, ErrorPacket.Description.ToString());

                        break;
                    }
                case InternetPacketType.Cancel:
                    {
                        this.CurrentCommand.Response = new ManualCancelCommandResponse(this.CurrentCommand.Mode, this.CurrentCommand.Type);

                        break;
                    }
            }
        }

        /// <summary>
        /// After a CLOCK_WRITE frame has been sent, the command that receives the reply is replaced
        /// by a ClockSyncCommand built from the write's SyncTime, offset 0 and the current local
        /// time. The reply packets and the reported response therefore belong to the sync command.
        /// </summary>
        private void AlterCurrentCommand()
        {
            // if the current command is clock write then switch it
            if (this.CurrentCommand.Type == PQProFramework.Communication.Commands.Base.CommandType.CLOCK_WRITE)
            {
                PQProFramework.Communication.Commands.Common.ClockWriteCommand ClockWriteCommand = (PQProFramework.Communication.Commands.Common.ClockWriteCommand)this.CurrentCommand;

                this.CurrentCommand = new ClockSyncCommand(this.CurrentCommand.Mode, new ClockSyncCommand.ClockSyncArgs(ClockWriteCommand.SyncTime, 0, DateTime.Now));
            }
        }

        /// <summary>
        /// Blocks until a command is queued, polling every 10 ms. CheckCommunication on each pass
        /// makes a stop request end the wait with an exception instead of hanging.
        /// </summary>
        private void SendCommand()
        {
            while (this.CurrentCommand == null)
            {
                // check communication
                CheckCommunication();

                lock (this.CommandQueue)
                {
                    if (this.CommandQueue.Count > 0)
                    {
                        this.CurrentCommand = this.CommandQueue.Dequeue();
                    }
                }

                if (this.CurrentCommand == null)
                {
                    // sleep a bit
                    Thread.Sleep(10);
                }
            }

            // next, send the command to the t-server
            PQProFramework.Data.Packet.InternetPacketHeader Header;
            // The command's full Data array is the packet body, 132 bytes for the base Command,
            // and its length is the header size.
            byte[] Packet = this.CurrentCommand.Data;

            Header.PacketType = InternetPacketType.Normal;
            Header.PacketSize = Packet.Length;

            SendPacket(Header, Packet);
        }

        /// <summary>
        /// The loop bound is re-read on each pass, so ProcessResponse on packet 0 can grow
        /// PacketSizes from the default single entry to the count announced in the first reply, for
        /// example from 1 to 3. Only the number of entries is used here; each packet's length comes
        /// from its own header.
        /// </summary>
        private void ReceiveResponse()
        {
            AlterCurrentCommand();

            int Success = 0, Total = 0;
            for (int I = 0; I < this.CurrentCommand.PacketSizes.Length; ++I)
            {
                // check communication
                CheckCommunication();

                PQProFramework.Data.Packet.InternetPacketHeader Header;
                byte[] Packet;
                ReceiveResponsePacket(out Header, out Packet);

                ProcessResponsePacket(Header, Packet, I);

                // check for error or cancel
                if (Header.PacketType != InternetPacketType.Normal) // error or cancel
                {
                    break;
                }

                // Success counts the Normal packets received so far and Total the current expected
                // count, for example 2 of 3 after the second packet.
                ++Success;
                Total = this.CurrentCommand.PacketSizes.Length;
                OnReceivedCommandResponsePacket(this.CurrentCommand.Type, Success, Total);
            }
            // For Error and Cancel replies this is the response set in ProcessResponsePacket;
            // otherwise it is whatever the command stored while processing packets.
            this.CurrentCommandResponse = this.CurrentCommand.Response;
        }

        /// <summary>
        /// One command round trip. The base Communicate calls this in an endless loop until an
        /// exception, such as one from a stop request or a closed socket, ends the thread.
        /// </summary>
        protected override void Work()
        {
            // prepare variables
            this.CurrentCommand = null;
            this.CurrentCommandResponse = null;
            this.SentCancel = false;

            // send command
            SendCommand();

            // receive response
            ReceiveResponse();

            // process response
            OnReceivedCommandResponse(this.CurrentCommandResponse);
        }

        /// <summary>
        /// Does nothing if a socket already exists. A failed connect closes and clears the socket
        /// before rethrowing, so a later call can try again; the worker thread starts only after
        /// the connection succeeds.
        /// </summary>
        public override void StartCommunicate()
        {
            // check if we aren't already communicating
            if (this.CommunicationSocket == null)
            {
                // create a socket
                this.CommunicationSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);

                // connect to the server
                try
                {
                    this.CommunicationSocket.Connect(this._ServerIPAddress, this._ServerPort);
                }
                catch
                {
                    this.CommunicationSocket.Close();
                    this.CommunicationSocket = null;
                    throw;
                }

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
        /// Builds the command on the caller's thread with Mode.MainPanel, trying the TSQ creator
        /// and falling back to the special creator on any exception. ClearQueue drops only the
        /// commands still waiting, not the one being sent or received.
        /// </summary>
        public void Request(CommandType Type, CommandArgs Arguments, bool ClearQueue = false)
        {
            // lock the queue so no other change can be done at the moment
            lock (this.CommandQueue)
            {
                // clear the queue if so desired
                if (ClearQueue)
                {
                    this.CommandQueue.Clear();
                }

                // create a command
                PQProFramework.Communication.Commands.Base.Command Command;

                try
                {
                    Command = CommandCreator.CreateCommand(Type, Mode.MainPanel, Arguments);
                }
                catch
                {
                    Command = OtherCommandCreator.CreateCommand(Type, Mode.MainPanel, Arguments);
                }

                // finally enqueue the command
                this.CommandQueue.Enqueue(Command);
            }
        }

        /// <summary>
        /// Queues a ready-made command unchanged; ClearQueue has the same effect as in the other
        /// overload.
        /// </summary>
        public void Request(PQProFramework.Communication.Commands.Base.Command Command, bool ClearQueue = false)
        {
            // lock the queue so no other change can be done at the moment
            lock (this.CommandQueue)
            {
                // clear the queue if so desired
                if (ClearQueue)
                {
                    this.CommandQueue.Clear();
                }

                this.CommandQueue.Enqueue(Command);
            }
        }
    }
}
