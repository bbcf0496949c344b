using System;
using System.IO;
using System.Windows.Forms;
using CFF_Library.Checkers;

namespace PowerView2.Forms
{
    /// <summary>
    /// Save dialog for files whose name must be a short (8.3) name, such as COMTRADE files.
    /// </summary>
    public partial class SFNSaveForm : Form
    {
        public SFNSaveForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The full path: the folder and the name entered. A name given here is put in capitals,
        /// since a short name has no small letters.
        /// </summary>
        public string FilePath
        {
            get { return Path.Combine(FolderTextBox.Text, NameTextBox.Text); }
            set
            {
                FolderTextBox.Text = Path.GetDirectoryName(value);
                NameTextBox.Text = Path.GetFileName(value).ToUpperInvariant();
            }
        }

        /// <summary>
        /// True when the name entered is a short (8.3) name.
        /// </summary>
        public bool IsShortName
        {
            get { return ShortNameChecker.Check(NameTextBox.Text); }
        }

        private void BrowseButton_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog Dialog = new FolderBrowserDialog())
            {
                Dialog.SelectedPath = FolderTextBox.Text;
                if (Dialog.ShowDialog() == DialogResult.OK)
                {
                    FolderTextBox.Text = Dialog.SelectedPath;
                }
            }
        }

        /// <summary>
        /// OK is refused until the name is a short name and the folder exists.
        /// </summary>
        private void SFNSaveForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult != DialogResult.OK)
            {
                return;
            }
            if (!IsShortName)
            {
                MessageBox.Show("The file name must have at most 8 characters, optionally followed by a dot and at most 3 characters, without small letters.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                e.Cancel = true;
            }
            else if (!Directory.Exists(FolderTextBox.Text))
            {
                MessageBox.Show("Please select an existing folder.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                e.Cancel = true;
            }
        }
    }
}
