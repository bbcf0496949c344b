/*
 * Restricts a WinForms text box to numeric input. KeyDown decides whether the pressed key is
 * allowed, and KeyPress then cancels the character if it is not. The nonNumberEntered flag carries
 * that decision from one event to the next. Private fields hold the options for decimals,
 * negatives and a length limit, and the constructors or SetSettings set them. Clicking or entering
 * the box selects all of its text. Both Return and leaving the box raise EnterPressed. getInt and
 * getDouble read the text back, falling back to 0.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

namespace PowerView2
{
    public class NumberTextBox : TextBox
    {
        /// <summary>
        /// Raised by the Return key and also whenever focus leaves the box, so handlers run for
        /// both.
        /// </summary>
        public event EventHandler EnterPressed;

        #region Variables

        private bool nonNumberEntered;
        private bool period;
        private bool negative;
        /// <summary>
        /// Checked only when a digit key is pressed; int.MaxValue means no limit.
        /// </summary>
        private int maxLength;

        #endregion

        #region Constructors
        /// <summary>
        /// Only this constructor also strips non-number characters on every text change. It turns
        /// on decimals and negatives through SetSettings.
        /// </summary>
        public NumberTextBox()
        {
            this.KeyDown += new KeyEventHandler(this.NumberTextBox_KeyDown);
            this.KeyPress += new KeyPressEventHandler(this.NumberTextBox_KeyPress);
            this.Enter += new EventHandler(this.NumberTextBox_Enter);
            this.Leave += new EventHandler(this.NumberTextBox_Leave);
            this.MouseDown += new MouseEventHandler(this.NumberTextBox_MouseDown);
            this.TextChanged += new EventHandler(NumberTextBox_TextChangedAllNUMS);
            this.period = true;
            this.negative = true;
            this.maxLength = int.MaxValue;
            this.SetSettings(true, true);
        }

        /// <summary>
        /// Removes every character that is not a digit, '-' or the first character of the culture's
        /// decimal separator. The i-- re-examines the same index because later characters shift
        /// left. With '.' as the separator, 1a-2.b becomes 1-2.
        /// </summary>
        private void NumberTextBox_TextChangedAllNUMS(object sender, EventArgs e)
        {
            //Takes out non numbers
            string s = this.Text;
            for (int i = 0; i < s.Length; i++)
            {
                int c = s[i];
                int d = System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator[0];
                if (c < 48 || c > 57) //ASCII numbers
                {
                    if (c != 45 && c != d) //ASCII negative and decimal
                    {
                        s = s.Substring(0, i) + s.Substring(i + 1);
                        i--;
                    }
                }
            }
            this.Text = s;
        }

        private void NumberTextBox_MouseDown(object sender, MouseEventArgs e)
        {
            this.SelectAll();
        }

        private void NumberTextBox_Enter(object sender, EventArgs e)
        {
            this.SelectAll();
        }

        private void NumberTextBox_Leave(object sender, EventArgs e)
        {
            if (EnterPressed != null)
                EnterPressed(this, EventArgs.Empty);
        }

        public NumberTextBox(bool acceptsDecimal, bool acceptsNegative)
        {
            this.KeyDown += new KeyEventHandler(NumberTextBox_KeyDown);
            this.KeyPress += new KeyPressEventHandler(NumberTextBox_KeyPress);
            this.Enter += new EventHandler(NumberTextBox_Enter);
            this.Leave += new EventHandler(NumberTextBox_Leave);
            this.MouseDown += new MouseEventHandler(NumberTextBox_MouseDown);
            this.period = acceptsDecimal;
            this.negative = acceptsNegative;
            this.maxLength = int.MaxValue;
            if (acceptsDecimal)
            {
                this.TextChanged += new EventHandler(NumberTextBox_TextChanged);
            }
        }

        public void SetSettings(bool acceptsDecimal, bool acceptsNegative, int maximumLength)
        {
            this.period = acceptsDecimal;
            this.negative = acceptsNegative;
            this.maxLength = maximumLength;
            if (acceptsDecimal)
            {
                this.TextChanged += new EventHandler(NumberTextBox_TextChanged);
            }
        }

        public void SetSettings(bool acceptsDecimal, bool acceptsNegative)
        {
            this.period = acceptsDecimal;
            this.negative = acceptsNegative;
            this.maxLength = int.MaxValue;
            if (acceptsDecimal)
            {
                this.TextChanged += new EventHandler(NumberTextBox_TextChanged);
            }
        }

        /// <summary>
        /// Prepends a zero when the text starts with the decimal separator, so .5 becomes 0.5. The
        /// caret then moves to the end so typing continues after the digits.
        /// </summary>
        private void NumberTextBox_TextChanged(object sender, EventArgs e)
        {
            if (this.Text.StartsWith(NumberFormatInfo.CurrentInfo.NumberDecimalSeparator))
            {
                this.Text = this.Text.Insert(0, "0");
                this.SelectionStart = this.Text.Length;
            }
            this.Invalidate();
        }

        public NumberTextBox(bool acceptsDecimal, bool acceptsNegative, int maximumLength)
        {
            this.KeyDown += new KeyEventHandler(NumberTextBox_KeyDown);
            this.KeyPress += new KeyPressEventHandler(NumberTextBox_KeyPress);
            this.Enter += new EventHandler(NumberTextBox_Enter);
            this.Leave += new EventHandler(NumberTextBox_Leave);
            this.MouseDown += new MouseEventHandler(NumberTextBox_MouseDown);
            this.period = acceptsDecimal;
            this.negative = acceptsNegative;
            this.maxLength = maximumLength;
            if (acceptsDecimal)
            {
                this.TextChanged += new EventHandler(NumberTextBox_TextChanged);
            }
        }
        #endregion

        /// <summary>
        /// Marking the event handled keeps the character out of the text. Keys that produce no
        /// character never reach this handler.
        /// </summary>
        private void NumberTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (this.nonNumberEntered == true)
            {
                e.Handled = true;
            }
        }

        public void NumberTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            this.nonNumberEntered = false;
            if (e.KeyCode == Keys.Return)
            {
                this.nonNumberEntered = true;
                if (EnterPressed != null)
                    EnterPressed(this, EventArgs.Empty);
            }
            string decSep = NumberFormatInfo.CurrentInfo.NumberDecimalSeparator;
            // A separator key counts only if it matches the current culture's separator. A second
            // separator is refused unless the selection being replaced holds the existing one. Any
            // separator is refused when decimals are off.
            if ((e.KeyCode == Keys.OemPeriod || e.KeyCode == Keys.Decimal) && decSep == "." || e.KeyCode == Keys.Oemcomma && decSep == ",")
            {
                if ((this.Text.Contains(decSep) && !this.SelectedText.Contains(decSep)) || !period)
                {
                    this.nonNumberEntered = true;
                }
            }
            // A minus is accepted only when negatives are enabled and the caret is at position 0.
            if (e.KeyCode == Keys.OemMinus || e.KeyCode == Keys.Subtract)
            {
                if ((this.Text.Contains("-") && this.SelectionStart != 0) || (!negative || (this.Text.Length > 0 && this.SelectionStart != 0)))
                {
                    this.nonNumberEntered = true;
                }
            }
            // Codes 48-57 are the top-row digits and 96-105 the keypad digits. Apart from these,
            // only Backspace, the separator and the minus keys get past this check.
            if (((int)e.KeyCode < 48 || (int)e.KeyCode > 57) && ((int)e.KeyCode < 96 || (int)e.KeyCode > 105))
            {
                if (e.KeyCode != Keys.Back && e.KeyCode != Keys.Decimal && !(e.KeyCode == Keys.OemPeriod && decSep == ".") && !(e.KeyCode == Keys.Oemcomma && decSep == ",") && e.KeyCode != Keys.OemMinus && e.KeyCode != Keys.Subtract)
                {
                    this.nonNumberEntered = true;
                }
            }
            // With Shift held every key is refused, which blocks the shifted symbols on the digit
            // row.
            if (Control.ModifierKeys == Keys.Shift)
            {
                this.nonNumberEntered = true;
            }
            if (((int)e.KeyCode >= 48 && (int)e.KeyCode <= 57) || ((int)e.KeyCode >= 96 && (int)e.KeyCode <= 105))
            {
                // Digits are refused once the length left after replacing the selection reaches
                // the limit. With a limit of 3 and text 123, a fourth digit is refused, but with
                // one character selected 2 is less than 3 and the digit replaces it.
                if (this.Text.Length - this.SelectionLength >= this.maxLength)
                {
                    this.nonNumberEntered = true;
                }
            }
        }

        /// <summary>
        /// Parses as a double and truncates toward zero, so 3.9 gives 3 and -3.9 gives -3. Empty or
        /// unparseable text gives 0.
        /// </summary>
        public int getInt()
        {
            try
            {
                if (this.Text.Length > 0)
                {
                    return (int)Convert.ToDouble(this.Text);
                }
                return 0;
            }
            catch
            {

                return 0;
            }
        }

        /// <summary>
        /// Parsing follows the current culture; empty text or a parse exception yields 0.
        /// </summary>
        public double getDouble()
        {
            try
            {
                if (this.Text.Length > 0)
                {
                    return Convert.ToDouble(Text);
                }
                return 0;
            }
            catch
            {

                return 0;
            }
        }
    }
}
