/*
 * Tab page base that keeps the main window for derived tabs and tracks in IsActive whether focus
 * is inside the tab, setting it on Enter and clearing it on Leave.
 */
using System;
using System.Windows.Forms;

namespace PowerView2.Tabs
{
    public class PV2Tab : TabPage
    {
        protected MainWindow MainWindow;
        public bool IsActive;

        public PV2Tab(MainWindow mainWindow)
        {
            MainWindow = mainWindow;

            Enter += PV2Tab_Enter;
            Leave += PV2Tab_Leave;
        }

        private void PV2Tab_Enter(object sender, EventArgs e)
        {
            IsActive = true;
        }

        private void PV2Tab_Leave(object sender, EventArgs e)
        {
            IsActive = false;
        }
    }
}
