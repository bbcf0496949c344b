using System.Windows.Forms;

namespace PowerView2.Forms
{
    /// <summary>
    /// Asks which delimiter separates the columns of an exported text file.
    /// </summary>
    public partial class DelimiterForm : Form
    {
        public DelimiterForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The delimiter chosen.
        /// </summary>
        public Delimiter Value
        {
            get
            {
                if (TabRadioButton.Checked) return Delimiter.Tab;
                if (SemicolonRadioButton.Checked) return Delimiter.Semicolon;
                return Delimiter.Comma;
            }
        }
    }
}
