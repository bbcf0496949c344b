/*
 * Dialog that collects a target drive and a source file, then hands both to the CardCreator
 * component. The chosen drive is kept in CardTextBox.Tag as a LogicalDriveInformation, while the
 * text boxes show the drive and the file path. Create stays disabled until both boxes are
 * non-empty. On load the first drive returned by OpenCardForm is preselected, and a successful
 * creation sets DialogResult to OK.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Maker.Constants;
using Maker.Elements.LogicalDrive;

namespace Maker.Forms
{
    public partial class OptionCardForm : Form
    {
        public const string Extension = "PQL";
        private static readonly string InitialCardText = string.Empty;
        private static readonly string InitialFileText = string.Empty;
        private readonly string CreationMessage = "Option card creation success.";

        public string Card
        {
            get
            {
                return CardTextBox.Text;
            }
        }

        public string File
        {
            get
            {
                return FileTextBox.Text;
            }
        }

        public string DefaultDirectory { get; set; }

        /// <summary>
        /// One instance serves both the drive list read on load and the picker shown by the card
        /// Browse button.
        /// </summary>
        private readonly OpenCardForm MainOpenCardForm = new OpenCardForm();

        public OptionCardForm()
        {
            InitializeComponent();
            Initialize();
        }

        /// <summary>
        /// For a form that makes another kind of card, from files with another extension.
        /// </summary>
        protected OptionCardForm(string TheExtension, string TheText, string TheCreationMessage) : this()
        {
            // Runs after the chained constructor, so it replaces the PQL filter that Initialize
            // set; with extension ABC the filter becomes "ABC Files|*.ABC".
            PQLOpenFileDialog.Filter = string.Format("{0} Files|*.{0}", TheExtension);
            Text = TheText;
            CreationMessage = TheCreationMessage;
        }

        private void Initialize()
        {
            PQLOpenFileDialog.Filter = string.Format("{0} Files|*.{0}", Extension);
            Reset();
        }

        private void Reset()
        {
            CardTextBox.Text = InitialCardText;
            FileTextBox.Text = InitialFileText;
            // Setting Text raises TextChanged, which also calls SetCreateEnabled. This explicit
            // call covers the case where the text was already empty and no event fires.
            SetCreateEnabled();
        }

        private void SetCreateEnabled()
        {
            // Both boxes must differ from the empty initial text; for example, a chosen drive with
            // no file keeps Create disabled.
            CreateButton.Enabled = CardTextBox.Text != InitialCardText && FileTextBox.Text != InitialFileText;
        }

        private void SetEnabled(bool Enabled)
        {
            // Only top-level controls are toggled; the group box's children follow its Enabled
            // state.
            foreach (Control TheControl in Controls)
                TheControl.Enabled = Enabled;
        }

        private void SetLogicalDrive(LogicalDriveInformation TheLogicalDrive)
        {
            // CreateButton_Click reads the drive back from Tag, so the Tag and the Text have to be
            // set together.
            CardTextBox.Tag = TheLogicalDrive;
            CardTextBox.Text = TheLogicalDrive.ToString();
        }

        private void OptionCardForm_Load(object sender, EventArgs e)
        {
            var DrivesFound = MainOpenCardForm.GetLogicalDrives();

            // Reset runs before the preselection, so the card box shows a drive only when at least
            // one was found.
            Reset();

            if (DrivesFound.Length > 0)
                SetLogicalDrive(DrivesFound.First());                

            InformationGroupBox.Select();
        }

        private void OptionCardForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            CreateButton.Select();             
        }        

        private void CardTextBox_TextChanged(object sender, EventArgs e)
        {
            SetCreateEnabled();
        }

        private void CardButton_Click(object sender, EventArgs e)
        {
            if (MainOpenCardForm.ShowDialog() == DialogResult.OK)
            {
                var SelectedLogicalDrive = MainOpenCardForm.LogicalDrive;
                SetLogicalDrive(SelectedLogicalDrive);
            }            
        }

        private void FileTextBox_TextChanged(object sender, EventArgs e)
        {
            SetCreateEnabled();
        }        

        private void FileButton_Click(object sender, EventArgs e)
        {
            PQLOpenFileDialog.InitialDirectory = DefaultDirectory;
            PQLOpenFileDialog.FileName = Library.DefaultInitialOpenFileName;

            // A previously chosen file overrides DefaultDirectory, reopening the dialog in that
            // file's folder with its name minus the extension.
            if (FileTextBox.Text != InitialFileText)
            {
                PQLOpenFileDialog.InitialDirectory = Path.GetDirectoryName(FileTextBox.Text);
                PQLOpenFileDialog.FileName = Path.GetFileNameWithoutExtension(FileTextBox.Text);
            }

            if (PQLOpenFileDialog.ShowDialog() == DialogResult.OK)            
                FileTextBox.Text = PQLOpenFileDialog.FileName;
        }

        private void CreateButton_Click(object sender, EventArgs e)
        {
            // The controls stay disabled until Library.Execute returns, and SetEnabled(true) below
            // turns them back on after it.
            SetEnabled(false);

            Library.Execute(() =>
            {
                MainCardCreator.Create((LogicalDriveInformation)CardTextBox.Tag, FileTextBox.Text, CreationMessage);
                // Reached only if Create returns without throwing. When the form is shown as a
                // dialog, this assignment closes it.
                DialogResult = DialogResult.OK;
            });

            SetEnabled(true);
        }
    }
}
