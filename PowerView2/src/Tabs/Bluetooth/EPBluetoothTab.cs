using System.ComponentModel;
using System.Windows.Forms;

using PQProFramework;
using PQProFramework.Wireless;
using PowerView2.Controls.EP;
using PowerView2.Framework;
using static PowerView2.Forms.EP.EPDownloadForm;

namespace PowerView2.Tabs.Bluetooth
{
    /// <summary>
    /// A subclass of an TabPage for retrieving information from a EPBluetooth.
    /// </summary>
    public class EPBluetoothTab : PV2Tab
    {
        EPDeviceDisplay DeviceDisplay;

        private IContainer components = null;

        /// <summary>
        /// Constructs the EPBluetooth class.
        /// </summary>
        /// <param name="TheDeviceName">The name of the device.</param>
        /// <param name="TheMainWindow">The MainWindow to inherit from.</param>
        public EPBluetoothTab(string TheDeviceName, MainWindow TheMainWindow, System.Drawing.Size TheSize) : base(TheMainWindow)
        {
            InitializeComponent();

            Initialize(TheDeviceName, TheSize);
        }

        private void Initialize(string TheDeviceName, System.Drawing.Size TheSize)
        {
            //Set the tab name.
            Text = TheDeviceName;
            Size = TheSize;

            DeviceDisplay = new EPDeviceDisplay();
            DeviceDisplay.Dock = DockStyle.Fill;
            // A file that the device display requests to open is passed to the main window, which
            // opens it straight away.
            DeviceDisplay.OpenFileRequest += DeviceDisplay_OpenFileRequest;

            Controls.Add(DeviceDisplay);
        }

        /// <summary>
        /// Connects to an EPBluetooth.
        /// </summary>
        /// <param name="TheInformation">The information about the EPBluetooth.</param>
        public void Connect(ClientInfo TheInformation)
        {
            DeviceDisplay.Connect(TheInformation);
        }

        /// <summary>
        /// Disconnects from an EPBluetooth.
        /// </summary>
        public void Disconnect()
        {
            DeviceDisplay.Disconnect();
        }

        /// <summary>
        /// Called when the selected tab changes; the device display is inhibited whenever this tab
        /// is not the selected one.
        /// </summary>
        public void UpdateInhibitor(TabPage TheSelectedTab)
        {
            //Inhibit the device's travel if the current tab is not of the EPBluetooth.
            DeviceDisplay.SetInhibitor(TheSelectedTab != (TabPage)this);
        }

        private void DeviceDisplay_OpenFileRequest(object sender, OpenFileEventArgs e)
        {
            MainWindow.OpenFileImmediately(e.FilePath);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
