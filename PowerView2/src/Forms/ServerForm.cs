using System.Windows.Forms;

namespace PowerView2.Forms
{
    /// <summary>
    /// Asks for the port on which the program listens for an instrument acting as a hotspot client.
    /// </summary>
    public partial class ServerForm : Form
    {
        public ServerForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The chosen port.
        /// </summary>
        public int Port
        {
            get { return (int)PortNumericUpDown.Value; }
            set { PortNumericUpDown.Value = value; }
        }
    }
}
