/*
 * Keeps its scroll position when a child control gets focus, because the scroll target it returns
 * is the current display location.
 */
using System.Drawing;
using System.Windows.Forms;

namespace PowerView2.Controls.Panels
{

    public partial class SteadyPanel : Panel
    {
        public SteadyPanel()
        {
            InitializeComponent();
        }

        protected override Point ScrollToControl(Control activeControl)
        {
            return DisplayRectangle.Location;
        }
    }

}
