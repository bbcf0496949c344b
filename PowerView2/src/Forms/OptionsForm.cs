/*
 * Shows the option flags enabled on an instrument and applies new ones from a typed key. Update
 * decrypts the key into a serial number and option flags, rejects a key whose serial differs from
 * the one given to SetSerialNumber, shows the decoded flags and, after a Yes, raises
 * UpdateOptionsRequested. If a handler accepts, the dialog locks its controls and refuses to close
 * until ReportUpdateOptionsComplete arrives. Success stores the new flags and closes; failure puts
 * back the stored ones.
 */
using System;
using System.Windows.Forms;
using PQProFramework.Data;
using PQProFramework.Encryption;

namespace PowerView2.Forms
{
    public partial class OptionsForm : Form
    {
        /// <summary>
        /// Handlers get the decoded flags and return true once they have begun the update, which
        /// puts the form into its locked updating state.
        /// </summary>
        public event UpdateOptionsRequestedDelegate
            UpdateOptionsRequested;
        private string SerialNumber;
        private Option Options;
        /// <summary>
        /// Set from an accepted request until ReportUpdateOptionsComplete; while it is set, closing
        /// is cancelled.
        /// </summary>
        private bool Updating;
        private Option ObtainedOptions;

        public OptionsForm()
        {
            InitializeComponent();
            // The designer leaves every checkbox unchecked, so Options starts with no flags until
            // SetOptions is called.
            BackupOptions();
        }

        protected bool OnUpdateOptionsRequested()
        {
            // With no subscriber the request counts as not delegated, so StartUpdate leaves the
            // form unlocked.
            bool Delegated = false;

            if (UpdateOptionsRequested != null)
                Delegated = UpdateOptionsRequested(ObtainedOptions);

            return Delegated;
        }

        private void BackupOptions()
        {
            // Builds the flag set bit by bit from the checkboxes; for example, Bluetooth and WiFi
            // checked give Option.Bluetooth | Option.WiFi.
            Options = 0;
            Options |= BluetoothCheckBox.Checked ? Option.Bluetooth : 0;
            Options |= GPSCheckBox.Checked ? Option.GPS : 0;
            Options |= MIVCheckBox.Checked ? Option.MIV : 0;
            Options |= CWCheckBox.Checked ? Option.CW : 0;
            Options |= WiFiCheckBox.Checked ? Option.WiFi : 0;
            Options |= FixCheckBox.Checked ? Option.Fix : 0;
            Options |= SpareHCheckBox.Checked ? Option.SpareH : 0;
        }

        private void RestoreOptions()
        {
            // Each checkbox is ticked when its flag's bit is set in Options, since a nonzero
            // masked value converts to true.
            BluetoothCheckBox.Checked = Convert.ToBoolean(Options & Option.Bluetooth);
            GPSCheckBox.Checked = Convert.ToBoolean(Options & Option.GPS);
            MIVCheckBox.Checked = Convert.ToBoolean(Options & Option.MIV);
            CWCheckBox.Checked = Convert.ToBoolean(Options & Option.CW);
            WiFiCheckBox.Checked = Convert.ToBoolean(Options & Option.WiFi);
            FixCheckBox.Checked = Convert.ToBoolean(Options & Option.Fix);
            SpareHCheckBox.Checked = Convert.ToBoolean(Options & Option.SpareH);
        }

        private void ObtainOptions()
        {
            string ObtainedSerialNumber;

            // Exceptions from DecryptFromKey, like the mismatch below, reach UpdateButton_Click,
            // which turns them into an error box before anything is shown.
            EncryptionHelper.DecryptFromKey(KeyTextBox.Text, out ObtainedSerialNumber, out ObtainedOptions);
            if (ObtainedSerialNumber != SerialNumber)
                throw new ArgumentException(string.Format("Wrong instrument.  This key is for '{0}'.", ObtainedSerialNumber,
                    Properties.Settings.Default.InstrumentModel));
        }

        private void ShowObtainedOptions()
        {
            BluetoothCheckBox.Checked = Convert.ToBoolean(ObtainedOptions & Option.Bluetooth);
            GPSCheckBox.Checked = Convert.ToBoolean(ObtainedOptions & Option.GPS);
            MIVCheckBox.Checked = Convert.ToBoolean(ObtainedOptions & Option.MIV);
            CWCheckBox.Checked = Convert.ToBoolean(ObtainedOptions & Option.CW);
            WiFiCheckBox.Checked = Convert.ToBoolean(ObtainedOptions & Option.WiFi);
            FixCheckBox.Checked = Convert.ToBoolean(ObtainedOptions & Option.Fix);
            SpareHCheckBox.Checked = Convert.ToBoolean(ObtainedOptions & Option.SpareH);
        }

        private void StartUpdate()
        {
            DialogResult answer;

            answer = MessageBox.Show("Are you sure you want to update options?", 
                "Information", MessageBoxButtons.YesNo, MessageBoxIcon.Information, 
                MessageBoxDefaultButton.Button2);
            // Answering No puts the stored flags back over the decoded ones on screen.
            if (answer == DialogResult.Yes)
            {
                Updating = OnUpdateOptionsRequested();
                if (Updating)
                {
                    OptionsKeyGroupBox.Enabled = false;
                    OptionsGroupBox.Enabled = false;
                    UpdateButton.Enabled = false;
                    QuitButton.Enabled = false;
                }
            }
            else RestoreOptions();
        }

        private void FinishUpdate()
        {
            Updating = false;
            OptionsKeyGroupBox.Enabled = true;
            OptionsGroupBox.Enabled = true;
            UpdateButton.Enabled = true;
            QuitButton.Enabled = true;
        }

        public void SetSerialNumber(string TheSerialNumber)
        {
            SerialNumber = TheSerialNumber;
        }

        public void SetOptions(Option TheOptions)
        {
            Options = TheOptions;
        }

        public void ReportUpdateOptionsComplete(bool UpdateOptionsSuccessful)
        {
            // A report that arrives outside an accepted update is ignored.
            if (Updating == true)
            {
                FinishUpdate();

                if (UpdateOptionsSuccessful)
                {
                    // The checkboxes now show the decoded flags, so backing up from them stores
                    // those flags as the new Options.
                    BackupOptions();
                    MessageBox.Show("Update options successful.",
                        "Information", MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                    Close();
                }
                else
                {
                    RestoreOptions();
                    MessageBox.Show("Update options failed.", "Information",
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        private void OptionsForm_Load(object sender, EventArgs e)
        {
            RestoreOptions();
        }

        private void OptionsForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (Updating)
                e.Cancel = true;

            else
            {
                UpdateButton.Select();
                // The key is cleared so the next showing starts with an empty field.
                KeyTextBox.Text = string.Empty;
            }
        }

        private void UpdateButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Order matters: a key error skips showing and confirming, so the checkboxes keep
                // the stored flags.
                ObtainOptions();
                ShowObtainedOptions();
                StartUpdate();
            }
            catch (Exception TheException)
            {
                MessageBox.Show(TheException.Message, "Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
    }
}
