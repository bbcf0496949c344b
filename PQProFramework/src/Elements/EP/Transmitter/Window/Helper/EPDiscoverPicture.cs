/*
 * Hosts the zoomed discovery image that the Bluetooth form shows while a search runs.
 */
using System.Windows.Forms;
using PQProFramework.Properties;

namespace PQProFramework.Elements.EP.Transmitter.Window.Helper
{
    public partial class EPDiscoverPicture : UserControl
    {
        public EPDiscoverPicture()
        {
            InitializeComponent();
        }
    }
}
