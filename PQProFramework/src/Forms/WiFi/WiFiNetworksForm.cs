/*
 * Dialog that lists Wi-Fi networks from a WiFiHandler and lets the user pick one. The pick, held
 * in Interest, is used by Connect and Disconnect and exposed as DeviceName without the "-WiFi"
 * suffix. Each discovery runs on a BackgroundWorker, but the click handler pumps messages until it
 * finishes, so a refresh returns only after the list is filled. Showing the form starts a
 * discovery, and closing it waits for any running discovery and, on OK, stores the selected entry.
 * The form owns the handler and disposes it in Dispose.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using PQProFramework.Communication.WiFi;
using PQProFramework.Controls;
using PQProFramework.Exceptions;
using WLAN_Library.Elements.WLAN;

namespace PQProFramework.Forms.WiFi {
    public partial class WiFiNetworksForm : Form {
        #region Properties
        public String DeviceName {
            get {
                String Result = null;

                if (this.Interest != null) {
                    // Example: SSID "Meter7-WiFi" gives "Meter7"; Replace removes every occurrence
                    // of the suffix, not only a trailing one. The result is null until a network
                    // is chosen.
                    Result = this.Interest.Network.SSID.Replace(this.Postfix, String.Empty);
                }

                return (Result);
            }
            set {
                String Value_ = value;

                // The setter lets a caller choose a network without showing the dialog: it
                // enumerates again on the calling thread and needs an exact SSID match with the
                // suffix added.
                String SSID = Value_ + this.Postfix;

                WLANEntry Result = Array.Find(this.Handler.Enumerate(), (WLANEntry Entry) => {
                    return (Entry.Network.SSID == SSID);
                });

                // The search finds nothing, so the earlier Interest is kept and the error is
                // thrown.
                if (Result == null) {
                    throw (new WiFiException(String.Format("Device '{0}' not found.", Value_)));
                }

                this.Interest = Result;
            }
        }
        #endregion

        #region Attributes
        /// <summary>
        /// Created in Initialize and disposed in the designer Dispose method.
        /// </summary>
        private WiFiHandler Handler;
        /// <summary>
        /// Null until set by DeviceName or by closing with OK; Connect and Disconnect do nothing
        /// while it is null.
        /// </summary>
        private WLANEntry Interest;
        private String Postfix = "-WiFi";
        #endregion

        #region Constructor
        public WiFiNetworksForm() {
            this.InitializeComponent();

            this.Initialize();
        }
        #endregion

        #region Methods
        private void Initialize() {
            this.Handler = new WiFiHandler();
        }

        private void SetActEnabled() {
            this.ActButton.Enabled = (this.EntriesListBox.SelectedItem != null);
        }

        /// <summary>
        /// While the animation is shown, the list and Discover are disabled and Act is forced off
        /// after SetActEnabled. When it is hidden, Act follows the list selection again. The Remove
        /// button is not changed here.
        /// </summary>
        private void SetAnimationEnabled(Boolean Enabled) {
            this.EntriesListBox.Enabled = !Enabled;

            this.EnumerateButton.Enabled = !Enabled;

            this.SetActEnabled();

            if (Enabled) {
                this.ActButton.Enabled = false;
            }

            this.MainDiscoverAnimation.Visible = Enabled;
        }

        private void ClearEntries() {
            this.EntriesListBox.Items.Clear();
            this.SetActEnabled();
        }

        /// <summary>
        /// RunWorkerCompleted is posted to the UI thread, and IsBusy clears only when that posted
        /// message is handled, so without DoEvents this loop would never end.
        /// </summary>
        private void WaitForEnumerate() {
            while (this.EnumerateBackgroundWorker.IsBusy) {
                Application.DoEvents();
            }
        }
        #endregion

        #region Public Methods
        public void SetActText(String Text) {
            this.ActButton.Text = Text;
        }

        public void Connect() {
            if (this.Interest != null) {
                this.Handler.Connect(this.Interest);
            }
        }
        public void Disconnect() {
            if (this.Interest != null) {
                this.Handler.Disconnect(this.Interest);
            }
        }
        #endregion

        #region Events
        private void WiFiNetworksForm_Load(Object sender, EventArgs e) {
            this.ClearEntries();

            this.EntriesListBox.Select();
        }
        private void WiFiNetworksForm_Shown(Object sender, EventArgs e) {
            // Starts a discovery as soon as the form first appears.
            this.EnumerateButton.PerformClick();
        }
        private void WiFiNetworksForm_FormClosing(object sender, FormClosingEventArgs e) {
            // Lets a running discovery finish before the form closes.
            this.WaitForEnumerate();

            this.ActButton.Select();

            // Replaces any value set through DeviceName with the list selection, which is null if
            // nothing is selected.
            if (this.DialogResult == DialogResult.OK) {
                this.Interest = (WLANEntry)(this.EntriesListBox.SelectedItem);
            }
        }
        private void WiFiNetworksForm_KeyDown(Object sender, KeyEventArgs e) {
            // KeyPreview is on, so the form sees Escape before the focused control; setting
            // DialogResult closes a modal form.
            if (e.KeyCode == Keys.Escape) {
                this.DialogResult = DialogResult.Cancel;
            }
        }

        private void EntriesListBox_SelectedIndexChanged(Object sender, EventArgs e) {
            this.SetActEnabled();
        }
        private void EntriesListBox_MouseDoubleClick(Object sender, MouseEventArgs e) {
            // IndexFromPoint returns -1 over empty space, so only a double-click on an entry
            // accepts.
            if (this.EntriesListBox.IndexFromPoint(e.Location) >= 0) {
                this.ActButton.PerformClick();
            }
        }

        /// <summary>
        /// Runs in order: show the animation, start the worker, wait for it while pumping messages,
        /// then hide the animation; by the last step RunWorkerCompleted has already refilled the
        /// list.
        /// </summary>
        private void EnumerateButton_Click(Object sender, EventArgs e) {
            this.SetAnimationEnabled(true);

            this.EnumerateBackgroundWorker.RunWorkerAsync();

            this.WaitForEnumerate();

            this.SetAnimationEnabled(false);
        }
        private void CleanButton_Click(Object sender, EventArgs e) {
            this.Handler.Clean();

            // Repopulates the list after the handler's Clean call.
            this.EnumerateButton.PerformClick();
        }
        private void ActButton_Click(Object sender, EventArgs e) {
            this.DialogResult = DialogResult.OK;
        }

        private void EnumerateBackgroundWorker_DoWork(Object sender, DoWorkEventArgs e) {
            // Runs on the worker thread; an exception thrown here arrives in RunWorkerCompleted as
            // e.Error.
            e.Result = this.Handler.Enumerate();
        }
        private void EnumerateBackgroundWorker_RunWorkerCompleted(Object sender, RunWorkerCompletedEventArgs e) {
            // e.Result is not touched on this path, because reading it when Error is set throws.
            if (e.Error != null) {
                this.ClearEntries();

                MessageBox.Show(this, e.Error.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);

                return;
            }

            this.ClearEntries();

            // The items stay WLANEntry objects, which FormClosing casts back; the ListBox shows
            // each one through its ToString.
            this.EntriesListBox.Items.AddRange((WLAN_Library.Elements.WLAN.WLANEntry[])e.Result);
        }
        #endregion
    }
}
