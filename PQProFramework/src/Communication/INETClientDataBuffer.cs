/*
 * Gives ISerialDataBuffer's read and write interface over a TCP connection that this side opens to
 * a fixed IPv4 address and port. Open starts a thread whose Run makes the blocking Connect, so
 * Open returns at once. Run then sleeps in 10 ms steps until Close clears _Connected. Callers poll
 * DoneTryingConnect and then IsOpen to learn whether the connect worked, and only then use Read,
 * Write and BytesAvailable on the socket.
 */
using PQProFramework;
using System;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Threading;


namespace PQProFramework.Communication
{
	/// <summary>
	/// Connects out to a device over TCP. The socket is set up on a dedicated thread that stays
	/// alive until Close.
	/// </summary>
	public class INETClientDataBuffer : ISerialDataBuffer
	{
		#region Members

		// Configuration values.
		private int     CONNECT_TIMEOUT;
		private bool    DEBUG;

		private Thread Thread;
		private Socket Socket;
		/// <summary>
		/// Set true by Run when the connect attempt ends, whether it worked or threw. Open resets
		/// it before each attempt.
		/// </summary>
		private bool _DoneTryingConnect = false;
		/// <summary>
		/// True only between a successful Connect and Close; it also keeps Run's wait loop going.
		/// </summary>
		private bool _Connected = false;

		#endregion

		#region Properties

		public IPAddress Address { get; private set; }
		public int Port { get; private set; }

		#endregion


		#region Constructor

		public INETClientDataBuffer(IPAddress TheAddress, int ThePort)
		{
			this.Address = TheAddress;
			this.Port = ThePort;

			LoadConfiguration();
		}

		#endregion

		#region Public Methods

		private void LoadConfiguration()
		{
			CONNECT_TIMEOUT = Configuration.GetConfigValueInt(Configuration.CONNECT_TIMEOUT);
			DEBUG = Configuration.GetConfigValueBoolean(Configuration.DEVICE_CONNECTION_DEBUG);
		}

		private void Run()
		{
			try
			{
				Socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
				this.Socket.Connect(this.Address, this.Port);
				_DoneTryingConnect = true;
				_Connected = true;

				// Waits until Close, keeping the thread alive for the connection's lifetime.
				while (_Connected)
					Thread.Sleep(10);
			}
			catch (Exception)
			{
				// A failed connect leaves _Connected false, so DoneTryingConnect turns true while
				// IsOpen stays false; that is how a caller tells failure from success.
				_DoneTryingConnect = true;
				return;
			}
		}
		public override void Open()
		{
			if (IsOpen() == false)
			{
				_DoneTryingConnect = false;
				if(DEBUG) Debug.WriteLine("Try Connect INET");
				Thread = new Thread(new ThreadStart(this.Run));
				Thread.Start();
			}
		}
		public override bool DoneTryingConnect()
		{
			return _DoneTryingConnect;
		}
		public override void Close()
		{
			if(DEBUG) Debug.WriteLine("Try Disconnect INET");
			if (this.Socket.Connected)
			{
				this.Socket.Shutdown(SocketShutdown.Both);
				this.Socket.Close();
			}
			// Clearing this ends Run's wait loop within about 10 ms, letting the socket thread
			// exit.
			_Connected = false;
		}
		public override bool IsOpen()
		{
			return _Connected;
		}
		public override int BytesAvailable()
		{
			return this.Socket.Available;
		}
		public override void DiscardInBuffer()
		{
		}
		public override int Read(byte[] buffer, int offset, int length)
		{
			// Returns the count Receive copied, which may be less than length. Receive blocks
			// until data arrives and returns 0 once the peer has shut down the connection.
			return this.Socket.Receive(buffer, offset, length, SocketFlags.None);
		}
		public override void Write(byte[] buffer, int length)
		{
			this.Socket.Send(buffer, 0, length, SocketFlags.None);
		}

		#endregion
	}
}
