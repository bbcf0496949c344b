using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using InTheHand.Net.Sockets;
using InTheHand.Net;
using System.Threading;
using System.Resources;
using InTheHand.Net.Bluetooth;
namespace PowerView2
{
	/// <summary>
	/// This class is responsible for discovering EP350.
	/// It discovers via it's serial com port that is assigned via a microsoft device.
	/// You have to pass in an array of names that can be connected to from this application.
	/// This class is also responsible for returning a connection string so the EP350Connection class can connect to it.
	/// </summary>
	public partial class BTDiscover : Form
	{
		private BluetoothDeviceInfo[] peers;
		private BluetoothClient cli;
		private BluetoothAddress addr;
		private string[] deviceNames;
		private PictureBox load;
		private string comm;
		private string devName;
        private string[] connectedDevices;

		/// <summary>
		/// Names in devNames are listed from the start and connect without a discovered port; names
		/// in alreadyConnectedDevices are left out of discovery results.
		/// </summary>
		public BTDiscover(string[] devNames,string[] alreadyConnectedDevices)// constructor
		{
			InitializeComponent();
			ResourceManager res;
			res = English.ResourceManager;
			label1.Text = res.GetString("Connecting") + ", " + res.GetString("PleaseWait");
			Text = res.GetString("Discover");
			discButton.Text = Text;
			deviceNames = devNames;
            load = new PictureBox();
            load.Location = listBox1.Location;
            load.Size = listBox1.Size;
            load.BackgroundImageLayout = ImageLayout.Stretch;
            load.BackColor = Color.Black;
			load.BackgroundImage = Properties.Resources.btsmall;
            load.Image = Properties.Resources.blueGifSmall;
            
			Controls.Add(load);
            load.BringToFront();
            load.Visible = false;
            connectedDevices = alreadyConnectedDevices;
	    	foreach (string s in devNames)
			{
                listBox1.Items.Add(s);
			}
            // Discovery through BluetoothClient is offered only on the Microsoft stack; other
            // stacks list existing COM ports instead.
            if (BluetoothRadio.PrimaryRadio.SoftwareManufacturer.ToString() != "Microsoft")
            {
                discButton.Visible = false;
            }
		}
        /// <summary>
        /// Runs the given peers through the same filter as a finished discovery, on the calling
        /// thread.
        /// </summary>
        public void SetPeers(BluetoothDeviceInfo[] peeps)
        {
            peers = peeps;
            backDiscover_RunWorkerCompleted(this, new RunWorkerCompletedEventArgs(null, null, false));
        }
    

		/// <summary>
		/// Only the Microsoft branch clears the list; the COM port branch appends to whatever is
		/// already shown.
		/// </summary>
		public void Discover()// commands the device to discover
		{
            if (BluetoothRadio.PrimaryRadio.SoftwareManufacturer.ToString() == "Microsoft")
            {
                try
                {
                    load.Visible = true;
                    listBox1.Items.Clear();
                    cli = new BluetoothClient();
                    backDiscover.RunWorkerAsync();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    DialogResult = DialogResult.Cancel;
                }
            }
            else
            {
                String[] COMs = FindBlueTooth.GetCOMPorts();
                foreach (String s in COMs)
                {
                    listBox1.Items.Add(s);
                }
            }
		}

        /// <summary>
        /// Finds all the peer devices
        /// </summary>
        private void backDiscover_DoWork(object sender, DoWorkEventArgs e)
        {
            
            peers = cli.DiscoverDevices();
        }

        private void backDiscover_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            load.Visible = false;
            if (e.Error != null)
            {
                peers = new BluetoothDeviceInfo[0];
                MessageBox.Show(e.Error.Message);
                return;
            }
            // Every peer not added to the list is removed, so the peers left keep the order of the
            // names this loop adds. Duplicates, already connected meters and names not starting
            // with EP350 or PQPro are dropped.
            for (int i = 0; i < peers.Length; i++ )
            {
            
                BluetoothDeviceInfo dev = peers[i];
                if ((dev.DeviceName.StartsWith("EP350") || dev.DeviceName.StartsWith("PQPro")) && !connectedDevices.Contains(dev.DeviceName) && !listBox1.Items.Contains(dev.DeviceName))
                {
                    listBox1.Items.Add(dev.DeviceName);
                }
                else
                {
                    peers = MyMath.RemoveElement(peers, i);
                    // Revisits index i, which now holds the next peer.
                    i--;
                }
            }
        }
        
        public BluetoothDeviceInfo[] GetPeers()
        {
            return peers;
        }

		private void listBox1_DoubleClick(object sender, EventArgs e)// connect request
		{
            ResourceManager res;
            res = English.ResourceManager;
			if (((listBox1.Text.Contains("EP350") || listBox1.Text.Contains("PQ")) && !deviceNames.Contains(listBox1.Text)) || listBox1.Text.StartsWith("COM"))
            {
				if (BluetoothRadio.PrimaryRadio.SoftwareManufacturer.ToString().Contains("Microsoft"))
                {
					// Refresh paints the connecting panel before the pairing calls below block the
					// UI thread.
					panel1.Visible = true;
					Refresh();
					try
					{
						// Discovered names follow any names listed earlier, so the selected list
						// index is shifted back by their count to index into peers.
						int peerIndex = listBox1.SelectedIndex - (listBox1.Items.Count - peers.Length);
						addr = peers[peerIndex].DeviceAddress;
						BluetoothSecurity.PairRequest(addr, "1234");//To pair
                        // The port list is captured before the serial service is enabled, so the
                        // port it adds shows up as the difference.
                        String[] all = FindBlueTooth.GetCOMPorts();
						devName = listBox1.Text;
					    peers[peerIndex].SetServiceState(BluetoothService.SerialPort, true);
                        String[] newPorts = FindBlueTooth.GetCOMPorts();
                        // Blocks until the number of listed ports changes, checking every 250 ms;
                        // after 30 s without a new port the connect fails like one that gets no answer.
                        int checks = 0;
                        while (all.Length == newPorts.Length)
                        {
                            if (++checks > 120)
                                throw new TimeoutException();
                            newPorts = FindBlueTooth.GetCOMPorts(); //Wait until the new port is listed
                            Thread.Sleep(250);
                        }

                        foreach (String s in newPorts)
                        {
                            if (Array.IndexOf(all, s) == -1) //Works fine even if multiple ports are added. Final is the port we want.
                                comm = s;
                        }
                        // A name such as COM7 followed by one non-digit character is cut back to
                        // COM7.
                        if (comm[comm.Length - 1] < '0' || comm[comm.Length - 1] > '9')
                            comm = comm.Remove(comm.Length - 1); //Remove the stray character on the end
						DialogResult = DialogResult.OK;
					}
					catch (Exception)// Something went wrong
					{
						MessageBox.Show(res.GetString("InstrumentNotResponding"));
						DialogResult = DialogResult.Cancel;
					}
				}
                else
				{
					RadioButtonForm form = new RadioButtonForm();
					if (form.ShowDialog() == DialogResult.OK)
					{
                        // Without the Microsoft stack the chosen list entry is used as the port as
                        // it stands.
                        devName = form.GetSelection() + "_X";
						comm = listBox1.Text;
						DialogResult = DialogResult.OK;
						return;
					}
				}
			}
            else
            {
                if (!deviceNames.Contains(listBox1.Text))
                {
                    MessageBox.Show(res.GetString("InstrumentNotCompatible"));
                }
                else
                {
                    devName = listBox1.Text;
                    // Names passed in at construction reach this branch and return a fixed port
                    // string instead of a discovered one.
                    comm = "XXX";
                    DialogResult = DialogResult.OK;

                }
            }
		}
		public string getName()
		{
			return devName;
		}
		
		public BluetoothClient GetClient()
		{
			return cli;
		}

		public BluetoothAddress GetAddress()
		{
			return addr;
		}

		private void listBox1_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The connect button is enabled once any non-empty entry is selected and is not
			// disabled again here.
			if (listBox1.SelectedItem != null)
			{
				if (listBox1.SelectedItem.ToString().Length > 0)
					button1.Enabled = true;
			}
		}

		private void discButton_Click(object sender, EventArgs e)
		{
			Discover();
		}
		public String GetPort()
		{
			return comm;
		}

    }
}
