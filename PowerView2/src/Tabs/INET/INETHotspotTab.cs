/*
 * A WiFi-gated instrument tab that waits for the instrument to connect in. Listen wraps a server
 * buffer on the given port in a connection kept in the inherited m_Port.
 */
using System;
using PQProFramework.Communication;
using PQProFramework.Data;

namespace PowerView2.Tabs.INET
{
	public class INETHotspotTab : BTInstrumentTabTSQ
	{
		private System.ComponentModel.IContainer components;

		public INETHotspotTab(MainWindow TheParent, System.Drawing.Size TheSize) : base("", TheParent, TheSize)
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
			return TabType.INET_HOTSPOT_INSTRUMENT;
		}

		public void Listen(int ThePort, Action<bool> OnComplete)
		{
			INETServerDataBuffer buffer = new INETServerDataBuffer(ThePort);
			m_Port = new DeviceConnection(buffer);
			// OnComplete gets the result whether or not the connection succeeded; StartConnection
			// runs first, and only on success.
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
