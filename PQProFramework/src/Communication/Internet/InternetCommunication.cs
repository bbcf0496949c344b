/*
 * Shared TCP plumbing for both ends of the link. One worker thread runs Communicate, which calls
 * the subclass's Work in a loop until something throws, then closes the socket and raises
 * StoppedCommunicating. Packets are an 8-byte header followed by a body whose length the header
 * gives. The volatile ContinueCommunicating flag, checked by CheckCommunication before each
 * blocking read, lets other threads stop the worker; the stop methods also shut down and close the
 * socket so a blocked Receive fails at once.
 */
using System;
using System.Net.Sockets;
using System.Threading;
using PQProFramework.Data.Packet;
using PQProFramework.Error;
using PQProFramework.Helpers;
using PQProFramework.Delegate;
using PQProFramework.EventArgument;

namespace PQProFramework.Communication.Internet
{
    public abstract class InternetCommunication
    {
        public event EventHandler StartedCommunicating;

        public event EventHandler StoppedCommunicating;

        public event ThreadExceptionEventHandler ThreadException;

        protected Socket CommunicationSocket;

        protected Thread CommunicationThread;

        /// <summary>
        /// Written by the stop methods on other threads and read by the worker, hence volatile.
        /// </summary>
        protected volatile bool ContinueCommunicating;

        protected const int QueueWaitSleepTime = 10;

        protected const int DelaySleepTime = 10;

        private const string StoppedCommunicatingExceptionMessage = "Stopped communicating.";

        private const string InvalidPacketSizeExceptionMessage = "Invalid packet size.";

        protected abstract void Work();

        /// <summary>
        /// Socket.Poll takes microseconds, so this is 10 ms.
        /// </summary>
        private const int PollTime = 10000;

        protected void OnStartedCommunicating()
        {
            if (this.StartedCommunicating != null)
            {
                this.StartedCommunicating(this, new EventArgs());
            }
        }

        protected void OnStoppedCommunicating()
        {
            if (this.StoppedCommunicating != null)
            {
                this.StoppedCommunicating(this, new EventArgs());
            }
        }

        /// <summary>
        /// Exceptions are reported only while communication should still be running, so the error
        /// caused by a requested stop is not raised as a ThreadException.
        /// </summary>
        protected void OnThreadException(Exception TheException)
        {
            if (this.ThreadException != null && this.ContinueCommunicating)
            {
                this.ThreadException(this, new ThreadExceptionEventArgs(TheException));
            }
        }

        private void Send(byte[] Data)
        {
            this.CommunicationSocket.Send(Data);
        }

        /// <summary>
        /// Fills the whole array, looping because Socket.Receive can return fewer bytes than
        /// requested. If the peer closes, Receive returns 0 and the next CheckCommunication sees
        /// the closed connection and throws rather than looping forever.
        /// </summary>
        private void Receive(byte[] Data)
        {
            int Received = 0;
            int Total = 0;
            int ToBeReceived = Data.Length;

            while (Total < ToBeReceived)
            {
                // check communication
                CheckCommunication();

                // Received bytes
                Received = this.CommunicationSocket.Receive(Data, Total, ToBeReceived - Total, SocketFlags.None);

                // Add to total bytes
                Total += Received;
            }
        }

        /// <summary>
        /// Example with ReceiveBufferSize 65536 and Size 200000: the buffer starts at 65536 and
        /// grows to 131072, then to 200000, as each fills. Size 0 gives an empty array without
        /// reading, and the long arithmetic keeps the doubling from overflowing int.
        /// </summary>
        private byte[] ReceiveData(int Size)
        {
            // grow the buffer as data arrives instead of allocating the announced size up front
            byte[] Data = new byte[Math.Min(Size, Math.Max(this.CommunicationSocket.ReceiveBufferSize, 1))];
            int Total = 0;

            while (Total < Size)
            {
                if (Total == Data.Length)
                {
                    Array.Resize(ref Data, (int)Math.Min((long)Size, (long)Data.Length * 2));
                }

                // check communication
                CheckCommunication();

                // Received bytes
                int Received = this.CommunicationSocket.Receive(Data, Total, Data.Length - Total, SocketFlags.None);

                // Add to total bytes
                Total += Received;
            }

            return Data;
        }

        /// <summary>
        /// Throws when a stop was requested, or when Poll reports the socket readable with no bytes
        /// available, which for a TCP socket means the peer closed the connection. When nothing is
        /// pending, Poll may wait up to 10 ms, which also paces the callers' loops.
        /// </summary>
        protected void CheckCommunication()
        {
            if (!this.ContinueCommunicating || (this.CommunicationSocket.Poll(PollTime, SelectMode.SelectRead) && this.CommunicationSocket.Available == 0))
            {
                throw new CommunicationException(StoppedCommunicatingExceptionMessage);
            }
        }

        /// <summary>
        /// True only when received bytes are already buffered, so callers can poll without
        /// blocking.
        /// </summary>
        protected bool CheckReady()
        {
            return this.CommunicationSocket.Available > 0;
        }

        protected void SendPacket(PQProFramework.Data.Packet.InternetPacketHeader PacketHeader, byte[] Packet)
        {
            byte[] PacketHeaderData = EndianConverter.StructToBytes(PacketHeader);

            // send the packet header
            Send(PacketHeaderData);

            // send the packet
            Send(Packet);
        }

        /// <summary>
        /// The header is always read as exactly 8 bytes before it is converted. A negative
        /// PacketSize throws CommunicationException, while 0 yields an empty body.
        /// </summary>
        protected void ReceivePacket(out PQProFramework.Data.Packet.InternetPacketHeader PacketHeader, out byte[] Packet)
        {
            // retrieve the packet header first
            byte[] PacketHeaderData = new byte[8];
            Receive(PacketHeaderData);

            // process
            PacketHeader = EndianConverter.BytesToStruct<PQProFramework.Data.Packet.InternetPacketHeader>(PacketHeaderData, RealTimeDataApplication.Main);

            if (PacketHeader.PacketSize < 0)
            {
                throw new CommunicationException(InvalidPacketSizeExceptionMessage);
            }

            // retrieve the packet data
            Packet = ReceiveData(PacketHeader.PacketSize);
        }

        /// <summary>
        /// The finally block runs even on a stop, so the socket is always closed and nulled before
        /// StoppedCommunicating fires; a caller's StopCommunicate may already have closed it.
        /// </summary>
        private void Communicate()
        {
            // call delegate to indicate communcation has started
            OnStartedCommunicating();

            try
            {
                while (true)
                {
                    Work();
                }
            }
            catch (Exception TheException)
            {
                OnThreadException(TheException);
            }
            finally
            {
                // close socket
                this.CommunicationSocket.Close();

                // set it to null
                this.CommunicationSocket = null;
            }

            // call delegate to indicate communication has stopped
            OnStoppedCommunicating();
        }

        /// <summary>
        /// The flag is set before the thread starts, so the thread's first CheckCommunication does
        /// not throw.
        /// </summary>
        public virtual void StartCommunicate()
        {
            // set status to true
            this.ContinueCommunicating = true;

            // create a executable thread
            this.CommunicationThread = new Thread(new ThreadStart(Communicate));

            // start the thread
            this.CommunicationThread.Start();
        }

        public virtual void StopCommunicate()
        {
            // set status to false
            this.ContinueCommunicating = false;

            // Copied to a local because the worker thread sets the field to null when it exits.
            // Shutting down and closing the socket makes a blocked Receive throw, so Join can
            // return.
            Socket TheSocket = this.CommunicationSocket;

            if (TheSocket != null)
            {
                // shutdown the socket
                TheSocket.Shutdown(SocketShutdown.Both);

                // close the socket
                TheSocket.Close();
            }

            // wait until it has completed
            this.CommunicationThread.Join();
        }

        /// <summary>
        /// The same stop without Join, for callers that must not block, such as a handler running
        /// on the communication thread, where Join on itself would never return.
        /// </summary>
        public virtual void StopCommunicateWithoutWaiting()
        {
            // set status to false
            this.ContinueCommunicating = false;

            Socket TheSocket = this.CommunicationSocket;

            if (TheSocket != null)
            {
                // shutdown the socket
                TheSocket.Shutdown(SocketShutdown.Both);

                // close the socket
                TheSocket.Close();
            }
        }

    }
}
