/*
 * A TextBox for an alias made of letters, digits and spaces. OnKeyPress drops other typed
 * characters, and Value returns the text only after checking every character. When Value rejects
 * the current text, OnValidating puts back the text captured on entry; this happens for empty text
 * or pasted text with other characters. This override never sets Cancel.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace PowerView2.Controls.TextBoxes
{
    public class AliasTextBox : TextBox
    {
        #region Fields
        private string BackupAlias;
        private IContainer components;
        #endregion

        #region Properties
        #region Value
        /// <summary>
        /// Reading throws ArgumentException for empty text or any disallowed character. Writing
        /// stores the string unchecked, so it is only tested on the next read.
        /// </summary>
        public string Value
        {
            get
            {
                return (ParseText());
            }
            set
            {
                Text = value;
            }
        }
        #endregion
        #endregion

        #region Constructors
        public AliasTextBox()
            : base()
        {
            InitializeComponent();
        }
        #endregion

        #region Methods
        private string ParseText()
        {
            if (string.IsNullOrEmpty(Text))
            {
                throw (new ArgumentException("Text is null or empty."));
            }

            var Value = Text;

            var Character = '\0';

            for (int i = 0; i < Value.Length; i++)
            {
                Character = Value[i];

                if (CheckCharacter(Character) == false)
                {
                    throw (new ArgumentException("Text contains invalid characters."));
                }
            }

            return (Text);
        }

        /// <summary>
        /// Control characters pass, so Backspace and other editing keys still reach the base
        /// TextBox. char.IsLetterOrDigit accepts Unicode letters and digits, not only ASCII ones.
        /// </summary>
        private bool CheckCharacter(char Character)
        {
            var Flag = false;

            if ((char.IsLetterOrDigit(Character)) ||
                (Character == ' ') || (char.IsControl(Character)))
            {
                Flag = true;
            }

            return (Flag);
        }
        #endregion

        #region Actions
        #region Validation
        protected override void OnEnter(EventArgs e)
        {
            // Value throws when Text is empty, as it is before any value has been set, so empty text is kept as is.
            BackupAlias = string.IsNullOrEmpty(Text) ? Text : Value;

            base.OnEnter(e);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (CheckCharacter(e.KeyChar) == false)
            {
                e.Handled = true;
            }

            base.OnKeyPress(e);
        }

        /// <summary>
        /// Reading Value checks the text, and the finally block writes back either that text or
        /// BackupAlias. For example, pasting "a;b" and tabbing away fails on ';' and restores the
        /// alias held at entry.
        /// </summary>
        protected override void OnValidating(CancelEventArgs e)
        {
            var Candidate = (string)null;

            try
            {
                Candidate = Value;
            }
            catch
            {
                Candidate = BackupAlias;
            }
            finally
            {
                Value = Candidate;
            }

            base.OnValidating(e);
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
