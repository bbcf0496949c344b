using System.Windows.Forms;

namespace PowerView2.Forms
{
    /// <summary>
    /// Tells which files could not be found and asks whether to look for them in another folder.
    /// </summary>
    public partial class RequestForm : Form
    {
        public RequestForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Lists the names of the missing files.
        /// </summary>
        public void SetFileNames(string[] TheFileNames)
        {
            FileNamesListBox.Items.Clear();
            FileNamesListBox.Items.AddRange(TheFileNames);
        }
    }
}
