/*
 * A user control holding one auto-sized check box: Selected reads and writes its checked state,
 * and SetGroup sets its label from the group's ToString.
 */
using System.Windows.Forms;
using PowerView2.Elements.PQS.Setup;

namespace PowerView2.Controls.PQS
{
    /// <summary>
    /// One group of the instrument setup: a check box, labelled with the group's entries, that
    /// decides whether the group goes into the report.
    /// </summary>
    public class PQSGroupSelector : UserControl
    {
        private CheckBox SelectedCheckBox;

        public bool Selected
        {
            get
            {
                return SelectedCheckBox.Checked;
            }
            set
            {
                SelectedCheckBox.Checked = value;
            }
        }

        public PQSGroupSelector()
        {
            InitializeComponent();
        }

        public void SetGroup(PQSSetupGroup TheGroup)
        {
            // Trim removes only leading and trailing whitespace. Only the label changes; the
            // checked state stays as it was.
            SelectedCheckBox.Text = TheGroup.ToString().Trim();
        }

        private void InitializeComponent()
        {
            this.SelectedCheckBox = new CheckBox();
            this.SuspendLayout();
            // 
            // SelectedCheckBox
            // 
            this.SelectedCheckBox.AutoSize = true;
            this.SelectedCheckBox.Location = new System.Drawing.Point(0, 0);
            this.SelectedCheckBox.Name = "SelectedCheckBox";
            this.SelectedCheckBox.TabIndex = 0;
            this.SelectedCheckBox.UseVisualStyleBackColor = true;
            // 
            // PQSGroupSelector
            // 
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.SelectedCheckBox);
            this.Name = "PQSGroupSelector";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
