/*
 * A WiFi-gated instrument tab that connects out to an address and port the caller supplies, rather
 * than a configured endpoint. On success it starts the inherited session before OnComplete is
 * told.
 */
using System;
using System.Net;
using PQProFramework.Communication;
using PQProFramework.Data;

namespace PowerView2.Tabs.INET
{
	public class INETRouterTab : BTInstrumentTabTSQ
	{
		private System.ComponentModel.IContainer components;

		public INETRouterTab(MainWindow TheParent, System.Drawing.Size TheSize) : base("", TheParent, TheSize)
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
			return TabType.INET_ROUTER_INSTRUMENT;
		}

		public void Connect(IPAddress TheAddress, int ThePort, Action<bool> OnComplete)
		{
			INETClientDataBuffer buffer = new INETClientDataBuffer(TheAddress, ThePort);
			m_Port = new DeviceConnection(buffer);
			// OnComplete is also called on failure, with false, and in that case no session is
			// started.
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
