/*
 * A modal Bluetooth picker built on WCL. On load it either clears all pairings through a special
 * discovery or starts a normal discovery, then lists the found names and pairs with the one the
 * user picks. Results arrive through WCL events. Enumeration sets RadioAmount, which Discover
 * reads right after EnumerateBluetoothRadios, so it relies on that event having fired by then.
 * Discovery completion refills the list. Connect and the cancel paths end the dialog by setting
 * DialogResult. DeviceName and GetClient then give the caller the chosen device.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using PQProFramework.Data;
using PQProFramework.Elements.EP.Transmitter.Window.Helper;
using PQProFramework.Properties;
using PQProFramework.Wireless;

namespace PQProFramework.Elements.EP.Transmitter.Window
{
    public partial class EPBluetoothForm : Form
    {
        private static readonly bool UnpairOnFormLoad = Configuration.GetConfigValueBoolean(Configuration.BLUETOOTH_UNPAIR_ON_FORM_LOAD);

        /// <summary>
        /// The split does no trimming, so a space after a comma becomes part of the next prefix.
        /// </summary>
        private static readonly List<string> CompatibleDevicePrefixes = Configuration.GetConfigValueString(Configuration.COMPATIBLE_DEVICE_PREFIXES_EPSD).Split(',').ToList();

        private int RadioAmount;

        /// <summary>
        /// One-shot flag: UnpairAll sets it, the next Discover passes it to WCL and then clears it.
        /// </summary>
        private bool UnpairAllOnDiscovery;

        public string DeviceName { get; private set; }

        /// <summary>
        /// Built on first use of the type; each construction calls WCL.Load and adds its own event
        /// handlers.
        /// </summary>
        public static readonly EPBluetoothForm Instance = new EPBluetoothForm();

        public EPBluetoothForm()
        {
            InitializeComponent();
            Initialize();
        }

        private void Initialize()
        {
            Icon = Resources.bluetooth;

            WCL.Load();
            WCL.BluetoothEnumerationComplete += WCL_BluetoothEnumerationComplete;
            WCL.BluetoothDiscoveryComplete += WCL_BluetoothDiscoveryComplete;
        }

        private void ShowWait()
        {
            DeviceNamesListBox.Enabled = false;
            DiscoverButton.Enabled = false;
            ConnectButton.Enabled = false;
            MainEPDiscoverPicture.Visible = true;
        }

        private void HideWait()
        {
            DeviceNamesListBox.Enabled = true;
            DiscoverButton.Enabled = true;
            MainEPDiscoverPicture.Visible = false;
        }

        /// <summary>
        /// With no radios it sets DialogResult to Cancel, which closes the dialog. During an
        /// unpairing discovery the wait overlay is not shown, but Connect is still disabled.
        /// </summary>
        private void Discover(bool Fast = true, byte TheTimeout = 10, bool Wait = false)
        {
            WCL.EnumerateBluetoothRadios();

            if (RadioAmount > 0)
            {
                if (!UnpairAllOnDiscovery)
                {
                    ShowWait();
                }

                ConnectButton.Enabled = false;

                WCL.SelectEnumeratedRadio(WCL.PreferredRadioIndex);

                WCL.BeginBluetoothDeviceDiscovery(CompatibleDevicePrefixes.ToArray(), TheTimeout, Fast, UnpairAllOnDiscovery);

                // Cleared right after starting, so only this one discovery unpairs.
                UnpairAllOnDiscovery = false;

                if (Wait)
                {
                    WCL.WaitForDiscoveryHandlerCompletion();
                }
            }
            else
            {
                DialogResult = DialogResult.Cancel;
            }
        }

        /// <summary>
        /// The first discovery unpairs and is waited on, so it finishes before the second, slow
        /// discovery that refills the list.
        /// </summary>
        private void UnpairAll()
        {
            UnpairAllOnDiscovery = true;
            Discover(TheTimeout: WCL.PreferredDiscoverTimeout, Wait: true);
            Discover(false, WCL.PreferredDiscoverTimeout);
        }

        private void Connect()
        {
            ConnectButton.Enabled = false;

            // ListBox.Text is the text of the selected item, the name passed to WCL.
            DeviceName = DeviceNamesListBox.Text;

            WCL.SelectDiscoveredDevice(DeviceName);

            int RetVal = WCL.Pair(CompatibleDevicePrefixes.ToArray());

            DialogResult DialogResultToUse = DialogResult.OK;

            // A failed pairing still closes the dialog, but with Cancel, so callers must check
            // DialogResult before using DeviceName.
            if (RetVal != wcl.wclErrors.WCL_E_SUCCESS)
            { 
                MessageBox.Show(string.Format("Bluetooth pairing failed with error code '{0}'." + Environment.NewLine + Environment.NewLine +
                                "Please ensure that the {1} has the Bluetooth option installed and that the {1} is turned on and not too far away.",
                                WCLError.GetText(RetVal), "EPsd"), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                DialogResultToUse = DialogResult.Cancel;
            }
            DialogResult = DialogResultToUse;
        }

        public ClientInfo GetClient()
        {
            return WCL.Client;
        }

        public void UnloadAPI()
        {
            WCL.Unload();
        }

        private void EPBluetoothForm_Load(object sender, EventArgs e)
        {
            if (UnpairOnFormLoad)
            {
                RemoveButton.Visible = false;
                UnpairAll();
            }
            else
            {
                RemoveButton.Visible = true;
                Discover();
            }
        }

        private void EPBluetoothForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Blocks closing until any running discovery handler has finished.
            WCL.WaitForDiscoveryHandlerCompletion();
        }

        private void EPBluetoothForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                DialogResult = DialogResult.Cancel;
            }
        }

        private void DeviceNamesListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Connect is usable only while an item is selected. Clearing the list deselects it and
            // disables Connect again.
            ConnectButton.Enabled = DeviceNamesListBox.SelectedIndex >= 0;
        }

        private void DeviceNamesListBox_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // IndexFromPoint returns a negative value on empty space, so only a double-click on an
            // item connects.
            if (DeviceNamesListBox.IndexFromPoint(e.Location) >= 0)
            {
                ConnectButton.PerformClick();
            }
        }

        private void DiscoverButton_Click(object sender, EventArgs e)
        {
            Discover(false, WCL.PreferredDiscoverTimeout, false);
        }

        private void RemoveButton_Click(object sender, EventArgs e)
        {
            UnpairAll();
        }

        private void ConnectButton_Click(object sender, EventArgs e)
        {
            Connect();
        }

        private void WCL_BluetoothEnumerationComplete(object sender, BluetoothEnumerationCompleteEventArgs e)
        {
            RadioAmount = (int)e.NumberOfRadios;

            if (RadioAmount == 0)
            {
                MessageBox.Show("No Bluetooth radios found. Please check your Bluetooth connectivity.");
            }
        }

        private void WCL_BluetoothDiscoveryComplete(object sender, BluetoothDiscoveryCompleteEventArgs e)
        {
            // HideWait does not re-enable Connect; that happens only when the user selects a name
            // from the new list.
            HideWait();

            DeviceNamesListBox.Items.Clear();

            foreach (string DeviceName in e.DeviceNames)
            {
                DeviceNamesListBox.Items.Add(DeviceName);
            }

            DiscoverButton.Select();
        }
    }
}
