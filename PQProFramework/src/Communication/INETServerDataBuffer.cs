/*
 * Gives ISerialDataBuffer's read and write interface over a single TCP connection that a remote
 * peer opens to this side. Open starts a thread whose Run binds to Port on every IPv4 interface
 * and blocks in Accept for one peer. Run then sleeps in 10 ms steps until Close clears _Connected.
 * Callers poll DoneTryingConnect and then IsOpen, as with the client buffer.
 */
using PQProFramework;
using System;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;


namespace PQProFramework.Communication
{
	public class INETServerDataBuffer : ISerialDataBuffer
	{
		#region Members

		// Configuration values.
		private int CONNECT_TIMEOUT;
		private bool DEBUG;

		private Thread Thread;
		private Socket ListenSocket;
		private Socket Socket;
		private bool _DoneTryingConnect = false;
		private bool _Connected = false;

		#endregion

		#region Properties
		
		public int Port { get; private set; }


		#endregion


		#region Constructor

		public INETServerDataBuffer(int ThePort)
		{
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
				ListenSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
				ListenSocket.Bind(new IPEndPoint(IPAddress.Any, Port));

				// With backlog 0 and one Accept call, only the first incoming connection is served
				// during each Open.
				ListenSocket.Listen(0);

				Socket = ListenSocket.Accept();

				_DoneTryingConnect = true;
				_Connected = true;

				// Keeps the thread alive until Close.
				while (_Connected)
					Thread.Sleep(10);
			}
			catch (Exception)
			{
				// Reached when binding or accepting fails, for example when the port is already in
				// use. _Connected stays false, so IsOpen reports the failure.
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
			// Socket is null until a peer connects.
			if (this.Socket != null && this.Socket.Connected)
			{
				this.Socket.Shutdown(SocketShutdown.Both);
				this.Socket.Close();
			}
			// Closing the listening socket also ends a pending Accept with an exception. A Close
			// before any peer connects therefore still lets Run finish through its catch.
			ListenSocket.Close();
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
			return this.Socket.Receive(buffer, offset, length, SocketFlags.None);
		}
		public override void Write(byte[] buffer, int length)
		{
			this.Socket.Send(buffer, 0, length, SocketFlags.None);
		}

		#endregion
	}
}
