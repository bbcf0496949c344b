/*
 * A singleton Windows Forms dialog that uses the WCL wrapper to find nearby Bluetooth devices
 * whose names match configured prefixes, list them, and pair with the one the user picks. Each
 * discovery first asks for radio enumeration, whose count comes back through the
 * enumeration-complete handler. When a radio is present, an asynchronous discovery starts, and its
 * completion handler refills the list, collects names for the headless Discover call, and may
 * auto-select and pair a named device. Pairing runs from the Connect button, the Enter key and a
 * list double-click, and reports its outcome through DialogResult. Errors show as message boxes
 * unless ThrowExceptionInstead is set, in which case they are thrown.
 */
using PQProFramework.Controls;
using PQProFramework.Properties;
using PQProFramework.Wireless;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using wcl;

namespace PQProFramework.Bluetooth
{
    /// <summary>
    /// BTDiscover implements discovery of Bluetooth devices and pairing (connecting) to a 
    /// selected device. The dialog will discover Bluetooth devices and add them to the
    /// list box to allow the user to connect or remove unneeded devices.
    /// </summary>
    public class BTDiscover : Form
    {
        /// <summary>
        /// When true, loading the form unpairs all devices and hides the Remove button instead of
        /// doing a plain discovery.
        /// </summary>
        private static readonly bool UnpairOnFormLoad = Configuration.GetConfigValueBoolean(Configuration.BLUETOOTH_UNPAIR_ON_FORM_LOAD);
        /// <summary>
        /// Comma-separated name prefixes; the same list is passed to both discovery and pairing.
        /// </summary>
        private static readonly List<string> CompatibleDevicePrefixes = Configuration.GetConfigValueString(Configuration.COMPATIBLE_DEVICE_PREFIXES).Split(',').ToList();

        /// <summary>
        /// Name of the list item last chosen with Connect or double-click, left for callers to read
        /// after the dialog returns.
        /// </summary>
        public string DeviceName;
        /// <summary>
        /// One-shot flag: it is passed to the next discovery request and then cleared, so only that
        /// single discovery unpairs.
        /// </summary>
        private bool m_UnpairAllOnDiscovery = false;

        /// <summary>
        /// Filled by the completion handler only while Fetch is set, and returned by Discover.
        /// </summary>
        private List<string> DeviceNames = new List<string>();
        private bool AddToListBox = false;
        /// <summary>
        /// Written by the radio-enumeration handler; zero makes DiscoverDevices cancel the dialog
        /// instead of starting a discovery.
        /// </summary>
        private uint NumberOfRadios = 0;

        private bool _SelectOnly = false;
        private bool _AutoConnect = false;
        private string _AutoConnectDeviceName = "";
        private bool _UseAlternatePairingFailedMessage = false;

        /// <summary>
        /// True only during Discover; it suppresses the wait animation and routes discovered names
        /// into DeviceNames.
        /// </summary>
        private bool Fetch = false;

        /// <summary>
        /// When true, the failure paths in the enumeration, discovery-complete and pairing handlers
        /// throw instead of showing a message box.
        /// </summary>
        private bool _ThrowExceptionInstead = false;

        private IContainer components = null;
        private ListBox DeviceNamesListBox;
        private Button ConnectButton;
        private Button discoverButton;
        private Button RemoveButton;
        private DiscoverAnimation MainDiscoverAnimation;

        public bool SelectOnly
        {
            get { return _SelectOnly; }
            set
            {
                _SelectOnly = value;
                // The caption tracks the mode, so the same button reads Select when no pairing
                // will happen.
                ConnectButton.Text = _SelectOnly ? "Select" : "Connect";
            }
        }

        public bool AutoConnect
        {
            get { return _AutoConnect; }
            set
            {
                _AutoConnect = value;
            }
        }

        public string AutoConnectDeviceName
        {
            get { return _AutoConnectDeviceName; }
            set
            {
                _AutoConnectDeviceName = value;
            }
        }

        public bool UseAlternatePairingFailedMessage
        {
            get { return _UseAlternatePairingFailedMessage; }
            set { _UseAlternatePairingFailedMessage = value; }
        }

        public bool ThrowExceptionInstead
        {
            get { return _ThrowExceptionInstead; }
            set
            {
                _ThrowExceptionInstead = value;
            }
        }

        private static BTDiscover m_Instance;
        /// <summary>
        /// Lazily creates the single dialog; because the constructor loads the API and subscribes
        /// to its events, later calls reuse that instance and those subscriptions.
        /// </summary>
        public static BTDiscover Instance()
        {
            if (m_Instance == null)
            {
                m_Instance = new BTDiscover();
            }

            return m_Instance;
        }

        private BTDiscover()
        {
            InitializeComponent();

            this.Icon = Resources.bluetooth;

            // Loads the API before the handlers below are attached; UnloadAPI is the counterpart.
            WCL.Load();

            // The radio info is needed for the discover.
            WCL.BluetoothEnumerationComplete += (Sender, EventArgs) =>
                {
                    // The stored count is what DiscoverDevices checks right after it requests
                    // enumeration.
                    NumberOfRadios = EventArgs.NumberOfRadios;
                    if (NumberOfRadios == 0)
                    {
                        string Message = "No Bluetooth radios found. Please check your Bluetooth connectivity.";

                        if (_ThrowExceptionInstead)
                        {
                            throw new Exception(Message);
                        }
                        else
                        {
                            MessageBox.Show(Message);
                        }
                    }
                };

            WCL.BluetoothDiscoveryComplete += new BluetoothDiscoveryCompleteEventHandler(wclDiscovery_OnDiscoveryComplete);

            // Runs after InitializeComponent, so this replaces its CenterParent position, and the
            // next line enables the Connect button that the designer code left disabled.
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ConnectButton.Enabled = true;
        }

        private bool SetSelected(string Name)
        {
            int Index;
            bool Result = false;

            // FindStringExact compares the whole item text and ignores case; on NoMatches the
            // current selection is left as it was and false is returned.
            Index = this.DeviceNamesListBox.FindStringExact(Name);
            if (Index != ListBox.NoMatches)
            {
                this.DeviceNamesListBox.SetSelected(Index, true);
                Result = true;
            }

            return Result;
        }

        public ClientInfo GetClientInfo()
        {
            return WCL.Client;
        }

        public void UnloadAPI()
        {
            // Counterpart of WCL.Load in the constructor.
            WCL.Unload();
        }

        /// <summary>
        /// This method will discover Bluetooth capable devices that are within range of the
        /// Bluetooth radio and return the found devices
        /// </summary>
        public string[] Discover(bool Fast)
        {
            // Names from earlier calls are cleared so the result holds only this discovery's
            // devices.
            DeviceNames.Clear();
            Fetch = true;
            DiscoverDevices(Fast, WCL.PreferredDiscoverTimeout, false);
            // DiscoverDevices is called without waiting, so this call blocks until the completion
            // handler has added its names before Fetch is cleared and the array is built.
            WCL.WaitForDiscoveryHandlerCompletion();
            Fetch = false;

            return DeviceNames.ToArray();
        }

        private void discoverButton_Click(object sender, EventArgs e)
        {
            DiscoverDevices(false, WCL.PreferredDiscoverTimeout, false);
        }

        private void RemoveButton_Click(object sender, EventArgs e)
        {
            UnpairAllDevices();
        }

        /// <summary>
        /// Requests radio enumeration, then starts discovery on the preferred radio when one was
        /// reported, or cancels the dialog otherwise; Wait blocks until the completion handler is
        /// done.
        /// </summary>
        private void DiscoverDevices(bool fast = true, byte timeout = 10, bool Wait = false)
        {
            WCL.EnumerateBluetoothRadios();
            AddToListBox = true;
            // This reads the count stored by the enumeration-complete handler; the field starts at
            // zero, so discovery starts only once that handler has reported at least one radio.
            if(NumberOfRadios > 0)
            {
                if (!Fetch && !m_UnpairAllOnDiscovery)
                {
                    // The animation is skipped for headless Discover calls and for the unpair
                    // pass, which UnpairAllDevices follows with a visible discovery.
                    ShowDiscoverWait();
                }

                // Connect stays disabled until the user selects a non-empty item; HideWait does
                // not re-enable it.
                ConnectButton.Enabled = false;
                WCL.SelectEnumeratedRadio(WCL.PreferredRadioIndex);
                WCL.BeginBluetoothDeviceDiscovery(CompatibleDevicePrefixes.ToArray(), timeout, fast, m_UnpairAllOnDiscovery);
                m_UnpairAllOnDiscovery = false;
                if(Wait)
                {
                    WCL.WaitForDiscoveryHandlerCompletion();
                }
            }
            else
            {
                // Bluetooth isn't available. Cancel and leave.
                DialogResult = DialogResult.Cancel;
                // Close is skipped when there is no window handle yet, as when Discover runs
                // before the dialog has been shown.
                if (this.IsHandleCreated)
                {
                    this.Close();
                }
            }
        }

        /// <summary>
        /// Runs two discoveries in order: a fast one that unpairs and is waited for, then a normal
        /// one that refills the list. The wait means the second starts only after the first one's
        /// handler has finished.
        /// </summary>
        private void UnpairAllDevices()
        {
            m_UnpairAllOnDiscovery = true;
            DiscoverDevices(true, WCL.PreferredDiscoverTimeout, true);
            DiscoverDevices(false, WCL.PreferredDiscoverTimeout, false);
        }

        /// <summary>
        /// Runs when a discovery finishes. The wait display is restored, Fetch results are
        /// gathered, the list is rebuilt from the latest names, and only then does auto-connect
        /// look up its device in that rebuilt list.
        /// </summary>
        private void wclDiscovery_OnDiscoveryComplete(object sender, BluetoothDiscoveryCompleteEventArgs e)
        {
            if (!Fetch)
            {
                HideWait();
            }

            if (Fetch)
            {
                DeviceNames.AddRange(e.DeviceNames);
            }

            if (AddToListBox)
            {
                // The list is replaced, not merged, so devices not found this time disappear from
                // it.
                this.DeviceNamesListBox.Items.Clear();
                foreach (string Device in e.DeviceNames)
                {
                    this.DeviceNamesListBox.Items.Add(Device);
                }
            }
            else
            {
                AddToListBox = false;
            }

            if (this._AutoConnect == true)
            {
                // Auto-connect selects the named device and clicks Connect, which runs the
                // double-click handler to pair. FindStringExact matches the whole name, so only
                // the device with the given name is selected.
                if (SetSelected(_AutoConnectDeviceName))
                {
                    this.ConnectButton.PerformClick();
                }
                else
                {
                    string Message = string.Format("There is no device with name '{0}'.", _AutoConnectDeviceName);

                    if (_ThrowExceptionInstead)
                    {
                        throw new Exception(Message);
                    }
                    else
                    {
                        MessageBox.Show(Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        // Setting DialogResult on a modal form closes it with Cancel.
                        DialogResult = DialogResult.Cancel;
                    }
                }
            }

            // Leaves focus on Discover after every completion.
            this.discoverButton.Select();
        }

        private void BTDiscover_Load(object sender, EventArgs e)
        {
            if (UnpairOnFormLoad)
            {
                RemoveButton.Visible = false;
                UnpairAllDevices();
            }
            else
            {
                RemoveButton.Visible = true;
                // Uses the parameter defaults, so this first discovery is fast with a timeout of
                // 10, while the button and Discover use WCL.PreferredDiscoverTimeout.
                DiscoverDevices();
            }
        }

        private void BTDiscover_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing blocks until any running discovery handler has finished.
            WCL.WaitForDiscoveryHandlerCompletion();
        }

        private void BTDiscover_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is on, so Escape reaches this handler even when a child control has
            // focus; setting Cancel closes the modal dialog.
            if (e.KeyCode == Keys.Escape)
            {
                DialogResult = DialogResult.Cancel;
            }
        }

        /// <summary>
        /// Also the Connect button's Click handler. The local DialogResult hides the form property
        /// and starts as OK; only a failed pairing turns it to Cancel. Unless an exception is
        /// thrown, it is copied to the form at the end, which closes the modal dialog either way.
        /// In SelectOnly mode the device is only selected, and OK is returned.
        /// </summary>
        private void DeviceNamesListBox_DoubleClick(object sender, EventArgs e)
        {
            int ErrorCode;
            string ErrorMessage;
            DialogResult DialogResult = DialogResult.OK;

            this.DeviceName = this.DeviceNamesListBox.Text;
            this.ConnectButton.Enabled = false;
            WCL.SelectDiscoveredDevice(DeviceName);
            if (!this._SelectOnly)
            {
                ErrorCode = WCL.Pair(CompatibleDevicePrefixes.ToArray());
                if (ErrorCode != wclErrors.WCL_E_SUCCESS)
                {
                    if (!this._UseAlternatePairingFailedMessage)
                    {
                        // {0} is the library's text for the error code and {1} the product name;
                        // the alternate message below uses {1} for the device name and {2} for the
                        // product.
                        ErrorMessage = string.Format("Bluetooth pairing failed with error code '{0}'." + String.Empty +
                            System.Environment.NewLine + System.Environment.NewLine + "Please ensure that the {1} has the Bluetooth option installed and that the {1} is turned on and not too far away.",
                            WCLError.GetText(ErrorCode), "PQPro");
                    }
                    else
                    {
                        ErrorMessage = string.Format("Bluetooth pairing failed with error code '{0}'." + String.Empty +
                            System.Environment.NewLine + System.Environment.NewLine + "Please ensure that {1} has MIV firmware installed, is turned on, and not too far away." +
                            System.Environment.NewLine + System.Environment.NewLine + "If {2} was used to do a MIV test from the front panel, please turn power off and on before trying to connect.",
                            WCLError.GetText(ErrorCode), this.DeviceName, "PQPro");
                    }

                    if (_ThrowExceptionInstead)
                    {
                        throw new Exception(ErrorMessage);
                    }
                    else
                    {
                        MessageBox.Show(ErrorMessage, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        DialogResult = DialogResult.Cancel;
                    }
                }
            }

            this.DialogResult = DialogResult;
        }

        private void DeviceNamesListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This only enables the button; clearing the selection never disables Connect again.
            if (this.DeviceNamesListBox.SelectedItem != null && this.DeviceNamesListBox.SelectedItem.ToString().Length > 0)
            {
                this.ConnectButton.Enabled = true;
            }
        }

        // Show animation when the Discover button is pushed
        private void ShowDiscoverWait()
        {
            // Disables the list and buttons so nothing else is started or paired while a discovery
            // runs.
            this.DeviceNamesListBox.Enabled = false;
            this.ConnectButton.Enabled = false;
            this.discoverButton.Enabled = false;
            this.MainDiscoverAnimation.Visible = true;
        }

        // Hide the animation after the discovery completes
        private void HideWait()
        {
            this.DeviceNamesListBox.Enabled = true;
            this.discoverButton.Enabled = true;
            this.MainDiscoverAnimation.Visible = false;
        }

        private void Log(string message)
        {
            // Just a dummy routine for use when debugging
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Connect's Click goes to the same handler as a list double-click, and AcceptButton sends
        /// Enter there too. The animation is docked to fill the client area and is added first,
        /// which puts it in front of the other controls whenever it is visible.
        /// </summary>
        private void InitializeComponent()
        {
            this.DeviceNamesListBox = new ListBox();
            this.ConnectButton = new Button();
            this.discoverButton = new Button();
            this.RemoveButton = new Button();
            this.MainDiscoverAnimation = new DiscoverAnimation();
            this.SuspendLayout();
            // 
            // DeviceNamesListBox
            // 
            this.DeviceNamesListBox.Font = new Font("Microsoft Sans Serif", 9.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.DeviceNamesListBox.FormattingEnabled = true;
            this.DeviceNamesListBox.ItemHeight = 16;
            this.DeviceNamesListBox.Location = new Point(12, 12);
            this.DeviceNamesListBox.Name = "DeviceNamesListBox";
            this.DeviceNamesListBox.Size = new Size(237, 100);
            this.DeviceNamesListBox.TabIndex = 0;
            this.DeviceNamesListBox.SelectedIndexChanged += new EventHandler(this.DeviceNamesListBox_SelectedIndexChanged);
            this.DeviceNamesListBox.DoubleClick += new EventHandler(this.DeviceNamesListBox_DoubleClick);
            // 
            // ConnectButton
            // 
            this.ConnectButton.Enabled = false;
            this.ConnectButton.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ConnectButton.Location = new Point(174, 124);
            this.ConnectButton.Name = "ConnectButton";
            this.ConnectButton.Size = new Size(75, 35);
            this.ConnectButton.TabIndex = 3;
            this.ConnectButton.Text = "Connect";
            this.ConnectButton.UseVisualStyleBackColor = true;
            this.ConnectButton.Click += new EventHandler(this.DeviceNamesListBox_DoubleClick);
            // 
            // discoverButton
            // 
            this.discoverButton.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.discoverButton.Location = new Point(12, 124);
            this.discoverButton.Name = "discoverButton";
            this.discoverButton.Size = new Size(75, 35);
            this.discoverButton.TabIndex = 1;
            this.discoverButton.Text = "Discover";
            this.discoverButton.UseVisualStyleBackColor = true;
            this.discoverButton.Click += new EventHandler(this.discoverButton_Click);
            // 
            // RemoveButton
            // 
            this.RemoveButton.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.RemoveButton.Location = new Point(93, 124);
            this.RemoveButton.Name = "RemoveButton";
            this.RemoveButton.Size = new Size(75, 35);
            this.RemoveButton.TabIndex = 2;
            this.RemoveButton.Text = "Remove";
            this.RemoveButton.UseVisualStyleBackColor = true;
            this.RemoveButton.Click += new EventHandler(this.RemoveButton_Click);
            // 
            // MainDiscoverAnimation
            // 
            this.MainDiscoverAnimation.BackColor = Color.Black;
            this.MainDiscoverAnimation.BorderStyle = BorderStyle.Fixed3D;
            this.MainDiscoverAnimation.Dock = DockStyle.Fill;
            this.MainDiscoverAnimation.Location = new Point(0, 0);
            this.MainDiscoverAnimation.Name = "MainDiscoverAnimation";
            this.MainDiscoverAnimation.Size = new Size(260, 170);
            this.MainDiscoverAnimation.TabIndex = 4;
            // 
            // BTDiscover
            // 
            this.AcceptButton = this.ConnectButton;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(260, 170);
            this.Controls.Add(this.MainDiscoverAnimation);
            this.Controls.Add(this.RemoveButton);
            this.Controls.Add(this.discoverButton);
            this.Controls.Add(this.ConnectButton);
            this.Controls.Add(this.DeviceNamesListBox);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BTDiscover";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Bluetooth";
            this.FormClosing += new FormClosingEventHandler(this.BTDiscover_FormClosing);
            this.Load += new EventHandler(this.BTDiscover_Load);
            this.KeyDown += new KeyEventHandler(this.BTDiscover_KeyDown);
            this.ResumeLayout(false);
        }
    }
}
