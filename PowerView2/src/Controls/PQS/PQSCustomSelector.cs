using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace PowerView2.Controls.PQS
{
    /// <summary>
    /// Lists the graph pages of the main tab control, one check box each, so the report can take
    /// a picture of the chosen pages. The list follows the tab control as pages are added or
    /// removed; the "*" new-page tab is not a graph page and is never listed.
    /// </summary>
    public class PQSCustomSelector : UserControl
    {
        #region [ Members ]

        private TabControl TabControl;
        private FlowLayoutPanel MainFlowLayoutPanel;

        #endregion

        #region [ Events ]

        public event EventHandler LayoutChanging;
        public event EventHandler LayoutChanged;

        #endregion

        #region [ Constructors ]

        public PQSCustomSelector()
        {
            InitializeComponent();
        }

        #endregion

        #region [ Properties ]

        /// <summary>
        /// The tab-control indices of the checked pages; setting checks exactly the listed pages.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int[] SelectedTabIndices
        {
            get
            {
                return (from CheckBox Box in MainFlowLayoutPanel.Controls where Box.Checked select GetTabIndex(Box)).ToArray();
            }
            set
            {
                foreach (CheckBox Box in MainFlowLayoutPanel.Controls)
                    Box.Checked = value.Contains(GetTabIndex(Box));
            }
        }

        #endregion

        #region [ Methods ]

        private int GetTabIndex(CheckBox TheBox)
        {
            return TabControl.TabPages.IndexOf((TabPage)TheBox.Tag);
        }

        /// <summary>
        /// A template may name pages that this layout does not have; those are left out.
        /// </summary>
        public void SetTemplate(int[] TheTabIndices)
        {
            SelectedTabIndices = TheTabIndices;
        }

        /// <summary>
        /// Handlers are added on every call and never removed; call once per tab control.
        /// </summary>
        public void SetTabControl(TabControl TheTabControl)
        {
            TabControl = TheTabControl;

            TabControl.ControlAdded += TabControl_Changed;
            TabControl.ControlRemoved += TabControl_Changed;
            Renew();
        }

        /// <summary>
        /// Rebuilds the boxes, keeping the checks of the pages that stay.
        /// </summary>
        private void Renew()
        {
            HashSet<TabPage> Checked = new HashSet<TabPage>(from CheckBox Box in MainFlowLayoutPanel.Controls where Box.Checked select (TabPage)Box.Tag);

            OnLayoutChanging(EventArgs.Empty);

            while (MainFlowLayoutPanel.Controls.Count > 0)
                MainFlowLayoutPanel.Controls[0].Dispose();

            foreach (TabPage Page in TabControl.TabPages)
            {
                if (Page is MyTab)
                {
                    CheckBox Box = new CheckBox();
                    Box.AutoSize = true;
                    Box.Text = Page.Text;
                    Box.Tag = Page;
                    Box.Checked = Checked.Contains(Page);
                    MainFlowLayoutPanel.Controls.Add(Box);
                }
            }

            OnLayoutChanged(EventArgs.Empty);
        }

        protected virtual void OnLayoutChanging(EventArgs e)
        {
            if (LayoutChanging != null) LayoutChanging(this, e);
        }

        protected virtual void OnLayoutChanged(EventArgs e)
        {
            if (LayoutChanged != null) LayoutChanged(this, e);
        }

        private void TabControl_Changed(object sender, ControlEventArgs e)
        {
            Renew();
        }

        #endregion

        #region [ Component Code ]

        private void InitializeComponent()
        {
            this.MainFlowLayoutPanel = new FlowLayoutPanel();
            this.SuspendLayout();
            // 
            // MainFlowLayoutPanel
            // 
            this.MainFlowLayoutPanel.AutoSize = true;
            this.MainFlowLayoutPanel.FlowDirection = FlowDirection.TopDown;
            this.MainFlowLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.MainFlowLayoutPanel.Margin = new Padding(0);
            this.MainFlowLayoutPanel.Name = "MainFlowLayoutPanel";
            this.MainFlowLayoutPanel.TabIndex = 0;
            // 
            // PQSCustomSelector
            // 
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.MainFlowLayoutPanel);
            this.Name = "PQSCustomSelector";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
