/*
 * A TextBox for an IP address. Typing is limited to digits, dots and control keys, and Value
 * parses the text with IPAddress.Parse. OnValidating either rewrites the text in
 * IPAddress.ToString form or, if parsing fails, restores the address captured in OnEnter.
 */
using System;
using System.ComponentModel;
using System.Net;
using System.Windows.Forms;

namespace PowerView2.Controls.TextBoxes
{
    public class IPAddressTextBox : TextBox
    {
        #region Constants
        private const char Separator = '.';
        #endregion

        #region Fields
        private IPAddress Backup;
        private IContainer components;
        #endregion

        #region Properties
        #region Value
        public IPAddress Value
        {
            get
            {
                return (IPAddress.Parse(Text));
            }
            set
            {
                Text = value.ToString();
            }
        }
        #endregion
        #endregion

        #region Constructors
        public IPAddressTextBox()
            : base()
        {
            InitializeComponent();
        }
        #endregion

        #region Methods
        /// <summary>
        /// Control characters pass so Backspace and other editing keys keep working. Only digits
        /// and '.' can be typed, so an IPv6 address can only arrive by paste or through the Value
        /// setter.
        /// </summary>
        private bool CheckCharacter(char Character)
        {
            var Flag = false;

            if ((char.IsDigit(Character)) ||
                (Character == Separator) || (char.IsControl(Character)))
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
            Backup = Value;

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
        /// The finally block writes the chosen address back through the setter. Typed text is
        /// replaced by its formatted form, or by the address held at entry, and this method never
        /// sets Cancel.
        /// </summary>
        protected override void OnValidating(CancelEventArgs e)
        {
            var Candidate = (IPAddress)null;

            try
            {
                Candidate = Value;
            }
            catch
            {
                Candidate = Backup;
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
