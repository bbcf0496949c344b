/*
 * Edits the custom report options: tab indices chosen in a custom selector plus a min/avg/max
 * table box and a min/max times box. Options move in and out as a PQSCustomDetails object through
 * the CustomDetails property, are seeded from a template by SetTemplate, or reset to defaults by
 * SetFile. The times box is enabled only while the table box is checked, kept in step by the table
 * box's CheckedChanged handler. The selector's layout events are re-raised as this control's own.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using PowerView2.Elements.PQS.Details;
using PowerView2.Elements.PQS.Details.Detailed;
using PowerView2.Forms.PQS;

namespace PowerView2.Controls.PQS.Editor
{
    public partial class PQSCustomEditor : UserControl
    {
        #region Member Variables
        private PQSForm Form = null;
        #endregion

        #region Public Properties
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PQSCustomDetails CustomDetails
        {
            get 
            {
                // A new object on each read; MinMaxTimes reports the box's checked state even
                // while the box is disabled.
                return new PQSCustomDetails()
                {
                    TabIndices = MainPQSCustomSelector.SelectedTabIndices,
                    MinAvgMaxTable = MinAvgMaxTableCheckBox.Checked,
                    MinMaxTimes = MinMaxTimesCheckBox.Checked
                };
            }
            set
            {
                // The value is dereferenced, so assigning null throws NullReferenceException.
                MainPQSCustomSelector.SelectedTabIndices = value.TabIndices;
                MinAvgMaxTableCheckBox.Checked = value.MinAvgMaxTable;
                MinMaxTimesCheckBox.Checked = value.MinMaxTimes;
            }
        }
        #endregion



        #region Constructors
        public PQSCustomEditor()
        {
            InitializeComponent();
            Initialize();
        }
        #endregion

        #region Event Declarations
        public event EventHandler LayoutChanging;
        public event EventHandler LayoutChanged;
        #endregion

        #region Internal Methods
        private void Initialize()
        {
            MainPanel.Anchor = AnchorStyles.None;
            // Overrides the designer's grow-and-shrink sizing, which is why it must run after
            // InitializeComponent.
            AutoSize = false;
        }
        #endregion

        #region Event Raisers
        protected virtual void OnLayoutChanging(EventArgs e)
        {
            if (LayoutChanging != null) LayoutChanging(this, e);
        }
        protected virtual void OnLayoutChanged(EventArgs e)
        {
            if (LayoutChanged != null) LayoutChanged(this, e);
        }
        #endregion








        #region Public Methods
        public void SetForm(PQSForm TheForm)
        {
            Form = TheForm;
        }


        public void SetTemplate(PQSDetails TheTemplate)
        {
            PQSCustomDetails Custom = TheTemplate.Custom;

            // Tab indices go through the selector's SetTemplate here, while the CustomDetails
            // setter assigns SelectedTabIndices directly.
            MainPQSCustomSelector.SetTemplate(Custom.TabIndices);
            // A change to Checked raises CheckedChanged, which updates whether the times box is
            // enabled.
            MinAvgMaxTableCheckBox.Checked = Custom.MinAvgMaxTable;
            MinMaxTimesCheckBox.Checked = Custom.MinMaxTimes;
        }
        public void SetFile(FileBase TheFile)
        {
            // The file itself is not read: the tab selection is cleared to an empty array and both
            // boxes are checked, which leaves the times box enabled.
            MainPQSCustomSelector.SelectedTabIndices = new Int32[] { };
            MinAvgMaxTableCheckBox.Checked = true;
            MinMaxTimesCheckBox.Checked = true;
        }


        public void SetTabControl(TabControl TheTabControl)
        {
            MainPQSCustomSelector.SetTabControl(TheTabControl);
        }
        #endregion

        #region Control Event Handlers
        private void MainPQSCustomSelector_LayoutChanging(object sender, EventArgs e)
        {
            OnLayoutChanging(e);
        }
        private void MainPQSCustomSelector_LayoutChanged(object sender, EventArgs e)
        {
            OnLayoutChanged(e);
        }
        
        private void MinAvgMaxTableCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Unchecking the table only disables the times box; its checked state is kept and
            // still returned by CustomDetails.
            MinMaxTimesCheckBox.Enabled = MinAvgMaxTableCheckBox.Checked;
        }
        #endregion






    }
}
