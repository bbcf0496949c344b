using System.Drawing;
using System.Windows.Forms;

namespace PowerView2.Forms
{
    /// <summary>
    /// Shows a picture, such as the drawing of an instrument's setup, under a title.
    /// </summary>
    public partial class PictureForm : Form
    {
        public PictureForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the image and sizes the form to it.
        /// </summary>
        public void SetPicture(Image TheImage, string TheTitle)
        {
            Text = TheTitle;
            MainPictureBox.Image = TheImage;
            ClientSize = TheImage.Size;
        }
    }
}
