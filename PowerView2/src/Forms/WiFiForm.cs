/*
 * Shows WiFi settings taken from a Header5StructTSQ header and, when Update is clicked, packs the
 * edited values into an UpdateWiFiEventArgs raised through UpdateWiFi. Callers fill the fields
 * with SetValues, and the event's handler reports the outcome back through ReportUpdateComplete.
 * Between those two steps the Updating flag disables every group box and both buttons and blocks
 * closing. Success closes the form; failure unlocks it for another try.
 */
using System;
using System.Net;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using PowerView2.Events.Handlers;
using PQProFramework.Data.WiFi;
using PQProFramework.Data.HeaderStructs.TSQ;

namespace PowerView2.Forms
{
    public partial class WiFiForm : Form
    {
        #region Variables

        // Events
        public event UpdateWiFiEventHandler UpdateWiFi;

        // Variables
        private bool Updating;

        #endregion

        #region Event Invocators

        protected virtual void OnUpdateWiFi(Events.Arguments.UpdateWiFiEventArgs e)
        {
            // Make a temporary copy of the event to avoid possibility of a race condition if the last subscriber unsubscribes immediately after the null check and before the event is raised.
            UpdateWiFiEventHandler handler = UpdateWiFi;
            if (handler != null)
            {
                handler(this, e); // Call any subscribers
            }
        }

        #endregion

        #region Constructor(s)

        public WiFiForm()
        {
            InitializeComponent();
            Initialize();
        }

        #endregion

        #region Functions

        private void Initialize()
        {
            NetworkNameTextBox.MaxLength = WiFiName.MaximumCharacterAmount;
            NetworkPasswordTextBox.MaxLength = WiFiPassword.MaximumCharacterAmount;
            NetworkTypeComboBox.Items.Clear();
            NetworkTypeComboBox.Items.AddRange(WiFiType.Types);
            // Five digits are enough for the largest port, 65535.
            PQProPortNumberTextBox.MaxLength = 5;
            ComputerPortNumberTextBox.MaxLength = 5;
        }

        private void SetEnabled()
        {
            NetworkPropertiesGroupBox.Enabled = !Updating;
            PQProPropertiesGroupBox.Enabled = !Updating;
            ComputerPropertiesGroupBox.Enabled = !Updating;
            UpdateButton.Enabled = !Updating;
            // Cancel is disabled too, so the form cannot be dismissed while an update is pending.
            QuitButton.Enabled = !Updating;
        }

        private uint ConvertIPAddressToUInt32(IPAddress Address)
        {
            return (uint)IPAddress.NetworkToHostOrder(BitConverter.ToInt32(Address.GetAddressBytes(), 0));
        }

        private IPAddress ConvertUInt32ToIPAddress(uint UInt32)
        {
            return new IPAddress(BitConverter.GetBytes(IPAddress.HostToNetworkOrder((int)UInt32)));
        }

        private void StartUpdate()
        {
            WiFiType NetworkType = (WiFiType)NetworkTypeComboBox.SelectedItem;
            // Any exception while reading the fields stops the event from being raised and leaves
            // the form unlocked; UpdateButton_Click shows the message. Port casts to ushort wrap,
            // so 70000 would become 4464.
            OnUpdateWiFi(new Events.Arguments.UpdateWiFiEventArgs(new WiFiName(NetworkNameTextBox.Text), new WiFiPassword(NetworkPasswordTextBox.Text), NetworkType.ID, (ushort)(PQProPortNumberTextBox.getInt()), ConvertIPAddressToUInt32(PQProIPAddressTextBox.Value), ConvertIPAddressToUInt32(NetworkGatewayIPAddressTextBox.Value), (ushort)(ComputerPortNumberTextBox.getInt()), ConvertIPAddressToUInt32(ComputerIPAddressTextBox.Value)));
            // The form is locked only after the subscribers return. A completion reported from
            // inside a handler therefore arrives while Updating is still false and is ignored.
            Updating = true;
            SetEnabled();
        }

        private void FinishUpdate()
        {
            Updating = false;
            SetEnabled();
        }

        public void SetValues(Header5StructTSQ H5)
        {
            NetworkNameTextBox.Text = H5.WiFi_Name.Value;
            NetworkPasswordTextBox.Text = H5.WiFi_Password.Value;
            NetworkTypeComboBox.SelectedItem = WiFiType.Find(H5.WiFi_Type);
            PQProPortNumberTextBox.Text = H5.WiFi_Port.ToString();
            PQProIPAddressTextBox.Value = ConvertUInt32ToIPAddress(H5.WiFi_IP);
            NetworkGatewayIPAddressTextBox.Value = ConvertUInt32ToIPAddress(H5.WiFi_Gateway);
            ComputerPortNumberTextBox.Text = H5.User_Port.ToString();
            ComputerIPAddressTextBox.Value = ConvertUInt32ToIPAddress(H5.User_IP);
            // The MAC address box is read-only, so it is set here and never sent back in
            // StartUpdate.
            PQProMACAddressTextBox.Value = new PhysicalAddress(H5.MACAddress.Bytes);
        }

        public void ReportUpdateComplete(Boolean Successful)
        {
            // Reports that arrive when no update is pending are dropped.
            if(Updating == true)
            {
                // Unlocking has to happen before Close, because FormClosing cancels any close
                // while Updating is true.
                FinishUpdate();
                if(Successful == true) // If Successful is true.
                {
                    MessageBox.Show("Update WiFi settings successful.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Close();
                }
                else
                {
                    MessageBox.Show("Update WiFi settings failed.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        #endregion

        #region Events

        private void WiFiForm_Load(object sender, EventArgs e)
        {
        }

        private void WiFiForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            UpdateButton.Select();
            if (Updating == true)
            {
                // Refuses the close until ReportUpdateComplete clears Updating.
                e.Cancel = true;
            }
        }

        private void UpdateButton_Click(object sender, EventArgs e)
        {
            try
            {
                StartUpdate();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion
    }
}
