/*
 * A TextBox for a hardware address written as dash-separated hexadecimal byte pairs. Typed
 * characters are uppercased and filtered to hex digits, '-' and control keys, and Value parses the
 * text with PhysicalAddress.Parse. OnValidating rewrites valid text in the setter's format or
 * restores the address captured in OnEnter.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Net.NetworkInformation;
using System.Windows.Forms;

namespace PowerView2.Controls.TextBoxes
{
    public class PhysicalAddressTextBox : TextBox
    {
        #region Constants
        private const char Separator = '-';
        #endregion

        #region Fields
        private PhysicalAddress Backup;
        private IContainer components;
        #endregion

        #region Properties
        #region Value
        public PhysicalAddress Value
        {
            get
            {
                return (PhysicalAddress.Parse(Text));
            }
            set
            {
                // Each byte becomes two uppercase hex digits, so the bytes 0x00, 0x1A, 0x2B give
                // "00-1A-2B".
                var Parts = value.GetAddressBytes().Select(Entry => Entry.ToString("X2")).ToArray();

                Text = string.Join(Separator.ToString(), Parts);
            }
        }
        #endregion
        #endregion

        #region Constructors
        public PhysicalAddressTextBox()
            : base()
        {
            InitializeComponent();
        }
        #endregion

        #region Methods
        private bool CheckCharacter(char Character)
        {
            var Flag = false;

            // Uri.IsHexDigit accepts both cases, but OnKeyPress uppercases before calling this, so
            // typed hex letters end up uppercase.
            if ((Uri.IsHexDigit(Character)) ||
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
            // Replacing KeyChar changes the character the base TextBox inserts, not just the one
            // tested below.
            e.KeyChar = char.ToUpper(e.KeyChar);

            if (CheckCharacter(e.KeyChar) == false)
            {
                e.Handled = true;
            }

            base.OnKeyPress(e);
        }

        /// <summary>
        /// The finally block writes the chosen address back through the setter, so accepted text is
        /// reformatted and rejected text gives way to Backup. This method never sets Cancel.
        /// </summary>
        protected override void OnValidating(CancelEventArgs e)
        {
            var Candidate = (PhysicalAddress)null;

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
