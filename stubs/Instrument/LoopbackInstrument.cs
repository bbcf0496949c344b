// Stand-in for what every instrument (the PQPro, the EPsd) shares as a device on a link: it listens
// on a TCP port on 127.0.0.1 (or dials the program that listens there), serves one connection at a
// time and keeps its own clock.
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Stubs.Instrument
{
    /// <summary>
    /// An instrument on 127.0.0.1; Serve reads and answers one command of its protocol.
    /// </summary>
    public abstract class LoopbackInstrument : IDisposable
    {
        #region Members

        private TcpListener m_Listener;
        private volatile bool m_Running = true;
        protected readonly object m_Lock = new object();
        protected Socket m_Client;
        protected TimeSpan m_ClockOffset;

        #endregion

        #region Properties

        public int Port { get; private set; }

        /// <summary>
        /// The instrument's own clock; setting it moves the clock as the instrument's keys do.
        /// </summary>
        public DateTime Clock
        {
            get { return DateTime.Now + m_ClockOffset; }
            set { lock (m_Lock) { m_ClockOffset = value - DateTime.Now; } }
        }

        #endregion

        #region Public Methods

        public void Dispose()
        {
            m_Running = false;
            m_Listener?.Stop();
            Socket Client = m_Client;
            if (Client != null)
                Client.Close();
        }

        #endregion

        #region Link

        /// <summary>
        /// Listens on 127.0.0.1:ThePort (0 takes a free port, see Port) from a thread of its own, or
        /// with TheDial connects to a program listening there (again each time the link ends).
        /// </summary>
        protected void Start(int ThePort, string TheName, bool TheDial = false)
        {
            Port = ThePort;
            if (!TheDial)
            {
                m_Listener = new TcpListener(IPAddress.Loopback, ThePort);
                m_Listener.Start();
                Port = ((IPEndPoint)m_Listener.LocalEndpoint).Port;
            }
            new Thread(Listen) { IsBackground = true, Name = TheName }.Start();
        }

        /// <summary>
        /// Reads and answers one command; false when the peer has closed the link.
        /// </summary>
        protected abstract bool Serve();

        /// <summary>
        /// What the instrument sends as soon as a peer connects.
        /// </summary>
        protected virtual void Accepted()
        {
        }

        private void Listen()
        {
            while (m_Running)
            {
                try
                {
                    using (m_Client = Connect())
                    {
                        m_Client.NoDelay = true;
                        Accepted();
                        while (m_Running && Serve())
                        {
                        }
                    }
                }
                catch (Exception)
                {
                    // The peer went away or is not listening yet, or Dispose stopped the link.
                    if (m_Listener == null)
                        Thread.Sleep(100);
                }
            }
        }

        /// <summary>
        /// The next link: a peer accepted by the listener, or one dialled to 127.0.0.1:Port.
        /// </summary>
        private Socket Connect()
        {
            if (m_Listener != null)
                return m_Listener.AcceptSocket();
            var Client = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            try
            {
                Client.Connect(IPAddress.Loopback, Port);
                return Client;
            }
            catch (Exception)
            {
                Client.Close();
                throw;
            }
        }

        protected byte[] Receive(int Count)
        {
            var Buffer = new byte[Count];
            for (int Done = 0; Done < Count;)
            {
                int Read = m_Client.Receive(Buffer, Done, Count - Done, SocketFlags.None);
                if (Read <= 0)
                    return null;
                Done += Read;
            }
            return Buffer;
        }

        protected void Send(byte[] Bytes)
        {
            m_Client.Send(Bytes);
        }

        #endregion
    }
}
