using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Maker.Elements.LogicalDrive;

namespace Maker.Forms
{
    /// <summary>
    /// Lets the user pick the card among the removable drives that hold media.
    /// </summary>
    internal partial class OpenCardForm : Form
    {
        /// <summary>
        /// The drive chosen in the list, or null when none is.
        /// </summary>
        public LogicalDriveInformation LogicalDrive
        {
            get
            {
                return (LogicalDriveInformation)CardListBox.SelectedItem;
            }
        }

        public OpenCardForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Only drives that are ready are taken, since the display text reads the volume label.
        /// </summary>
        public LogicalDriveInformation[] GetLogicalDrives()
        {
            return DriveInfo.GetDrives().Where(TheDrive => TheDrive.DriveType == DriveType.Removable && TheDrive.IsReady)
                                        .Select(TheDrive => new LogicalDriveInformation(TheDrive.Name)).ToArray();
        }

        /// <summary>
        /// Lists the drives anew on every show and selects the first one.
        /// </summary>
        private void OpenCardForm_Load(object sender, EventArgs e)
        {
            CardListBox.Items.Clear();
            CardListBox.Items.AddRange(GetLogicalDrives());

            if (CardListBox.Items.Count > 0)
                CardListBox.SelectedIndex = 0;

            OKButton.Enabled = CardListBox.SelectedItem != null;
        }

        private void CardListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            OKButton.Enabled = CardListBox.SelectedItem != null;
        }
    }
}
