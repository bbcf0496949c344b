/*
 * A WiFi-gated instrument tab that reaches the instrument at a fixed address and port taken from
 * configuration. Connect opens a client buffer there and keeps the connection in the inherited
 * m_Port. On success it starts the session before reporting the result.
 */
using System;
using System.Net;
using PQProFramework.Communication;
using PQProFramework.Data;

namespace PowerView2.Tabs.INET
{
	public class INETLocalTab : BTInstrumentTabTSQ
	{
		/// <summary>
		/// Address and port of the instrument on its own network (settings InstrumentLocalAddress and
		/// InstrumentLocalPort); every Connect call uses these.
		/// </summary>
		public static readonly IPAddress Address = IPAddress.Parse(PQProFramework.Configuration.GetConfigValueString(PQProFramework.Configuration.INSTRUMENT_LOCAL_ADDRESS));
		/// <summary>
		/// Both fields are read once, when the type is first used; a configured address that
		/// IPAddress.Parse cannot read makes that first use throw.
		/// </summary>
		public static readonly int Port = PQProFramework.Configuration.GetConfigValueInt(PQProFramework.Configuration.INSTRUMENT_LOCAL_PORT);

		private System.ComponentModel.IContainer components;

		public INETLocalTab(MainWindow TheParent, System.Drawing.Size TheSize) : base("", TheParent, TheSize)
		{
			InitializeComponent();
			Initialize();
		}

		private void Initialize()
		{
			SetRequiredOption(Option.WiFi);
		}

		public override TabType GetTabType()
		{
			return TabType.INET_LOCAL_INSTRUMENT;
		}

		public void Connect(Action<bool> OnComplete)
		{
			INETClientDataBuffer buffer = new INETClientDataBuffer(Address, Port);
			m_Port = new DeviceConnection(buffer);
			// StartConnection runs only on success, before OnComplete, which is called either way.
			m_Port.Connect(delegate (bool Success)
			{
				if (Success)
					StartConnection();
				OnComplete(Success);
			});
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
	}
}
