using System;
using System.Drawing;
using System.Media;
using System.Windows.Forms;
using PowerView2.Extensions;

namespace PowerView2.Forms
{
    /// <summary>
    /// Form used to ask the user if they want to load a file containing unreliable GPS timestamps.
    /// </summary>
    public partial class GPSUnreliableForm : Form
    {
        #region Construcotrs

        /// <summary>
        /// Creates a new <see cref="GPSUnreliableForm"/> object.
        /// </summary>
        public GPSUnreliableForm()
        {
            InitializeComponent();
            this.Initialize();
        }

        /// <summary>
        /// Initializes this form.
        /// </summary>
        private void Initialize()
        {
            this.IconPictureBox.Image = SystemIcons.Warning.ToBitmap();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the state of this form's check box.
        /// </summary>
        public Boolean DoNotAskAgain
        {
            get
            {
                return this.DoNotAskAgainCheckBox.Checked;
            }
        }

        #endregion

        #region Fields

        /// <summary>
        /// True once Yes or No was clicked. Closing is refused until then, so the dialog only ends
        /// with Yes or No as its result.
        /// </summary>
        private Boolean Clicked;

        #endregion

        private void GPSUnreliableForm_Load(object sender, EventArgs e)
        {
            // Reset on every show, so a reused instance asks again with the box cleared.
            Clicked = false;
            this.SetCloseEnabled(false);
            SystemSounds.Exclamation.Play();
            this.DoNotAskAgainCheckBox.Checked = false;
            this.NoButton.Select();
        }

        private void GPSUnreliableForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The buttons' Click handlers run before the close their DialogResult starts, so
            // Clicked is already true here.
            e.Cancel = !Clicked;
            if (!e.Cancel)
            {
                NoButton.Select();
            }
        }

        private void YesButton_Click(object sender, EventArgs e)
        {
            Clicked = true;
        }

        private void NoButton_Click(object sender, EventArgs e)
        {
            Clicked = true;
        }
    }
}
