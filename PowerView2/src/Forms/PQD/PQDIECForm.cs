/*
 * Dialog for choosing an IEC export mode for a file, listing the codes that mode yields for it.
 * SetFile stores the file, forces the combo box to reselect Regular so the code list is rebuilt,
 * and snapshots the choice into Value. Load copies Value back into the combo box, and closing with
 * OK copies the combo box into Value, so Cancel leaves Value at the last accepted mode.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace PowerView2.Forms.PQD
{
    public partial class PQDIECForm : Form
    {
        #region Attributes
        /// <summary>
        /// Set by SetFile and passed to GetCodes whenever the selection changes.
        /// </summary>
        private FileBase File;
        #endregion
        #region Properties
        /// <summary>
        /// The cast means every item in the combo box must be a PQDIECExportMode, or null when
        /// nothing is selected.
        /// </summary>
        private Elements.PQD.Mode.PQDIECExportMode ExportMode
        {
            get
            {
                return (Elements.PQD.Mode.PQDIECExportMode) ModeComboBox.SelectedItem;
            }
            set
            {
                ModeComboBox.SelectedItem = value;
            }
        }

        /// <summary>
        /// Last accepted mode; callers read it after the dialog closes.
        /// </summary>
        public Elements.PQD.Mode.PQDIECExportMode Value { get; set; }
        #endregion
        #region Methods
        public PQDIECForm()
        {
            InitializeComponent();
            Initialize();
        }
        private void Initialize()
        {
            ModeComboBox.Items.Clear();
            ModeComboBox.Items.AddRange(Elements.PQD.Mode.PQDIECExportMode.ExportModes);
        }
        private void BackupForm()
        {
            Value = ExportMode;
        }
        private void RestoreForm()
        {
            ExportMode = Value;
        }
        public void SetFile(FileBase TheFile)
        {
            // Set
            File = TheFile;

            // Force Refresh
            ExportMode = null;
            // Clearing the selection first means this assignment always changes it and raises
            // SelectedIndexChanged, so the code list is rebuilt for the new file even when Regular
            // was already selected.
            ExportMode = Elements.PQD.Mode.PQDIECExportMode.Regular;

            // Save Backup
            BackupForm();
        }
        #endregion
        #region Event Handlers
        private void PQDIECSetupForm_Load(object sender, EventArgs e)
        {
            // Restore
            RestoreForm();

            // Focus
            InformationGroupBox.Select();
        }
        private void PQDIECSetupForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Focus
            OKButton.Select();

            // Save Backup
            if (DialogResult == DialogResult.OK)
            {
                BackupForm();
            }
        }
        private void ModeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The selection is null right after SetFile clears it, so GetCodes is skipped then.
            if (ExportMode != null)
            {
                // Print
                var Codes = ExportMode.GetCodes(File).Select(Code => Code.ToString()).ToArray();
                // One code per line.
                AvailableLabel.Text = string.Join(Environment.NewLine, Codes);
            }
        }
        #endregion
    }
}
