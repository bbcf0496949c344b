/*
 * Collects three paths for the TSE conversion: a format file, a source folder and a destination
 * folder. The three properties read and write the text boxes directly, so a caller can fill them
 * before showing the dialog and read them after it closes. Each Browse button opens a picker that
 * starts from the box's current text and writes back only when the picker returns OK. The
 * FormClosing handler checks the paths only on OK.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace PowerView2.Forms
{
    /// <summary>
    /// Chooses the format file, the folder of .TSE files to convert and the folder the .TXT files
    /// go to.
    /// </summary>
    public partial class TSEToTXTExportForm : Form
    {
        public TSEToTXTExportForm()
        {
            InitializeComponent();
        }

        public string FormatFilePath
        {
            get { return FormatTextBox.Text; }
            set { FormatTextBox.Text = value; }
        }

        public string SourceFolderPath
        {
            get { return SourceTextBox.Text; }
            set { SourceTextBox.Text = value; }
        }

        public string DestinationFolderPath
        {
            get { return DestinationTextBox.Text; }
            set { DestinationTextBox.Text = value; }
        }

        private void FormatButton_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog Dialog = new OpenFileDialog())
            {
                Dialog.FileName = FormatTextBox.Text;
                if (Dialog.ShowDialog() == DialogResult.OK)
                {
                    FormatTextBox.Text = Dialog.FileName;
                }
            }
        }

        private void FolderButton_Click(object sender, EventArgs e)
        {
            // The Source and Destination buttons share this handler, and the sender picks the box.
            // Any sender other than SourceButton fills the destination box.
            TextBox Box = sender == SourceButton ? SourceTextBox : DestinationTextBox;
            using (FolderBrowserDialog Dialog = new FolderBrowserDialog())
            {
                Dialog.SelectedPath = Box.Text;
                if (Dialog.ShowDialog() == DialogResult.OK)
                {
                    Box.Text = Dialog.SelectedPath;
                }
            }
        }

        /// <summary>
        /// OK is refused until the format file and both folders exist.
        /// </summary>
        private void TSEToTXTExportForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // DialogResult is OK only when Convert or Enter (the AcceptButton) closes the form, so
            // Cancel and Escape close without this check.
            if (DialogResult == DialogResult.OK && !(File.Exists(FormatFilePath) && Directory.Exists(SourceFolderPath) && Directory.Exists(DestinationFolderPath)))
            {
                MessageBox.Show("Please select an existing format file, source folder and destination folder.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Cancelling the close keeps the dialog open with the typed paths kept, so the
                // user can correct them.
                e.Cancel = true;
            }
        }
    }
}
