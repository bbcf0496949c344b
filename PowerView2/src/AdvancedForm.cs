/*
 * Each button is built by CreateButton into a top-down flow panel, and each click handler passes
 * its event to Raise, which calls whatever the owning table has subscribed. The Close button has
 * no click handler of its own: its DialogResult of Cancel, together with being the form's
 * CancelButton, ends the dialog when clicked or when Escape is pressed. The form sizes itself to
 * the panel, so adding a button needs no layout change.
 */
using System;
using System.Windows.Forms;

namespace PowerView2
{
    /// <summary>
    /// The "Advanced" dialog of the event tables: each button raises its event and the table that
    /// owns the dialog checks, unchecks, shows or hides its rows. The dialog stays open until it is
    /// closed.
    /// </summary>
    public class AdvancedForm : Form
    {
        #region [ Members ]

        private FlowLayoutPanel MainFlowLayoutPanel;
        private Button CheckAllButton;
        private Button UncheckAllButton;
        private Button UncheckDuplicateButton;
        private Button ShowUncheckedButton;
        private Button HideUncheckedButton;
        private Button CloseButton;

        #endregion

        #region [ Events ]

        public event EventHandler CheckAll;
        public event EventHandler UncheckAll;
        public event EventHandler UncheckDuplicate;
        public event EventHandler ShowUnchecked;
        public event EventHandler HideUnchecked;

        #endregion

        #region [ Constructors ]

        public AdvancedForm()
        {
            InitializeComponent();
        }

        #endregion

        #region [ Methods ]

        /// <summary>
        /// Raising with no subscriber does nothing, so a table may listen to only some of the
        /// buttons. The delegate is passed in as a value, so the null check and the call see the
        /// same handler list.
        /// </summary>
        private void Raise(EventHandler TheHandler)
        {
            if (TheHandler != null)
                TheHandler(this, EventArgs.Empty);
        }

        private void CheckAllButton_Click(object sender, EventArgs e)
        {
            Raise(CheckAll);
        }

        private void UncheckAllButton_Click(object sender, EventArgs e)
        {
            Raise(UncheckAll);
        }

        private void UncheckDuplicateButton_Click(object sender, EventArgs e)
        {
            Raise(UncheckDuplicate);
        }

        private void ShowUncheckedButton_Click(object sender, EventArgs e)
        {
            Raise(ShowUnchecked);
        }

        private void HideUncheckedButton_Click(object sender, EventArgs e)
        {
            Raise(HideUnchecked);
        }

        #endregion

        #region [ Component Code ]

        /// <summary>
        /// The button joins MainFlowLayoutPanel at once, so the panel must exist before the first
        /// call, and the order of calls fixes the top-to-bottom order of the buttons.
        /// </summary>
        private Button CreateButton(string TheText, EventHandler TheClick)
        {
            Button Button = new Button();
            Button.Size = new System.Drawing.Size(130, 23);
            Button.Text = TheText;
            Button.UseVisualStyleBackColor = true;
            Button.Click += TheClick;
            MainFlowLayoutPanel.Controls.Add(Button);
            return Button;
        }

        /// <summary>
        /// The panel is created first because every CreateButton call adds to it.
        /// </summary>
        private void InitializeComponent()
        {
            this.MainFlowLayoutPanel = new FlowLayoutPanel();
            this.MainFlowLayoutPanel.AutoSize = true;
            this.MainFlowLayoutPanel.FlowDirection = FlowDirection.TopDown;
            this.MainFlowLayoutPanel.Padding = new Padding(6);
            this.CheckAllButton = CreateButton("Check All", CheckAllButton_Click);
            this.UncheckAllButton = CreateButton("Uncheck All", UncheckAllButton_Click);
            this.UncheckDuplicateButton = CreateButton("Uncheck Duplicates", UncheckDuplicateButton_Click);
            this.ShowUncheckedButton = CreateButton("Show Unchecked", ShowUncheckedButton_Click);
            this.HideUncheckedButton = CreateButton("Hide Unchecked", HideUncheckedButton_Click);
            this.CloseButton = CreateButton("Close", null);
            this.CloseButton.DialogResult = DialogResult.Cancel;
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.CancelButton = this.CloseButton;
            this.Controls.Add(this.MainFlowLayoutPanel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AdvancedForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Advanced";
        }

        #endregion
    }
}
