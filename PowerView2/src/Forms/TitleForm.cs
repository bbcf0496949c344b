using System.Windows.Forms;

namespace PowerView2.Forms
{
    /// <summary>
    /// Edits the title and notes stored in a recording.
    /// </summary>
    public partial class TitleForm : Form
    {
        public TitleForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The title entered.
        /// </summary>
        public string title
        {
            get { return TitleTextBox.Text; }
        }

        /// <summary>
        /// The notes entered.
        /// </summary>
        public string notes
        {
            get { return NotesTextBox.Text; }
        }

        /// <summary>
        /// Fills the boxes with the recording's current title and notes.
        /// </summary>
        public void SetText(string TheTitle, string TheNotes)
        {
            TitleTextBox.Text = TheTitle;
            NotesTextBox.Text = TheNotes;
        }
    }
}
