/*
 * A TextBox that lets Verifying handlers veto each text change: when one sets Cancel, the text and
 * selection go back to their state before the change. OnKeyDown records the selection before each
 * keystroke. OnTextChanged raises Verifying, restores on cancel, then stores the accepted text for
 * the next check. A change made by typing over a selection skips the check.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace PowerView2.Controls.TextBoxes
{
    public class AdvancedTextBox : TextBox
    {
        #region Fields
        /// <summary>
        /// Set in OnKeyDown when text is selected, so the next TextChanged skips Verifying.
        /// OnTextChanged clears it after each change, so the skip lasts for one change only.
        /// </summary>
        private bool Ignore;
        private string PreviousText;
        private int PreviousSelectionStart;
        private int PreviousSelectionLength;
        private IContainer components;
        #endregion

        #region Events
        #region Verify
        public event CancelEventHandler Verifying;
        #endregion
        #endregion

        #region Constructors
        public AdvancedTextBox()
            : base()
        {
            InitializeComponent();
            Initialize();
        }
        #endregion

        #region Methods
        private void Initialize()
        {
            WordWrap = false;

            PreviousText = Text;
        }
        #endregion

        #region Actions
        #region Events
        protected virtual void OnVerifying(CancelEventArgs e)
        {
            if (Verifying != null)
            {
                Verifying(this, e);
            }
        }
        #endregion

        #region Validation
        protected override void OnKeyDown(KeyEventArgs e)
        {
            if ((Multiline) &&
                (e.Control) && (e.KeyCode == Keys.A))
            {
                SelectAll();
            }

            // Taken before base.OnKeyDown, so it reflects the selection before the key alters the
            // text.
            Ignore = SelectionLength > 0;

            PreviousSelectionStart = SelectionStart;
            PreviousSelectionLength = SelectionLength;

            base.OnKeyDown(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            if (Ignore == false)
            {
                var ECEA = new CancelEventArgs();

                OnVerifying(ECEA);

                if (ECEA.Cancel)
                {
                    // Assigning Text raises TextChanged again from within this method, so the
                    // restored text passes through it a second time.
                    Text = PreviousText;
                    SelectionStart = PreviousSelectionStart;
                    SelectionLength = PreviousSelectionLength;
                }

            }

            PreviousText = Text;

            Ignore = false;

            base.OnTextChanged(e);
        }
        #endregion

        #region Containers
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) { components.Dispose(); }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
        }
        #endregion
        #endregion
    }
}
