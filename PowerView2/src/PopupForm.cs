/*
 * Lets a modal dialog be cancelled by taking a snapshot of its input controls before it opens and
 * writing the values back when it closes with any result but OK. SaveState walks the control tree
 * recursively and enqueues each recognised control followed by its value. openState dequeues the
 * same pairs in the same order, so the two methods must stay in step type by type.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Collections;

namespace PowerView2
{
    public class PopupForm : Form
    {
        private Queue q;

        public PopupForm()
        {
        }

        public DialogResult ShowPopUpForm()
        {
            // The snapshot must be taken before ShowDialog, because the user edits the controls
            // while the dialog is open.
            SaveState();
            DialogResult retVal = this.ShowDialog();
            if (retVal != DialogResult.OK)
                this.openState();
            return retVal;
        }

        protected void SaveState()
        {
            q = new Queue();
            SaveState(this);
        }

        private void SaveState(Control control)
        {
            // Children are saved before their own container. A branch matches only when the exact
            // runtime type equals the listed type, so NumberTextBox needs its own branch and other
            // subclasses are skipped.
            foreach (Control c in control.Controls)
            {
                if (c.Controls.Count > 0)
                    SaveState(c);
                if (c.GetType() == typeof(TextBox))
                {
                    q.Enqueue(c);
                    q.Enqueue(c.Text);
                }
                else if (c.GetType() == typeof(ComboBox))
                {
                    ComboBox b = (ComboBox)c;
                    q.Enqueue(b);
                    q.Enqueue(b.SelectedIndex);
                }
                else if (c.GetType() == typeof(PictureBox))
                {
                    q.Enqueue(c);
                    q.Enqueue(c.BackColor);
                }
                else if (c.GetType() == typeof(CheckBox))
                {
                    CheckBox b = (CheckBox)c;
                    q.Enqueue(b);
                    q.Enqueue(b.Checked);
                }
                else if (c.GetType() == typeof(RadioButton))
                {
                    RadioButton r = (RadioButton)c;
                    q.Enqueue(r);
                    q.Enqueue(r.Checked);
                }
                else if (c.GetType() == typeof(NumberTextBox))
                {
                    q.Enqueue(c);
                    q.Enqueue(c.Text);
                }
            }
        }

        protected void openState()
        {
            // Each control is followed in the queue by its value, so every branch must dequeue
            // exactly one item to keep the pairs aligned.
            while (q.Count > 0)
            {
                Control c = (Control)q.Dequeue();
                if (c.GetType() == typeof(TextBox))
                {
                    c.Text = (string)q.Dequeue();
                }
                else if (c.GetType() == typeof(ComboBox))
                {
                    ComboBox b = (ComboBox)c;
                    b.SelectedIndex = (int)q.Dequeue();
                }
                else if (c.GetType() == typeof(PictureBox))
                {
                    c.BackColor = (Color)q.Dequeue();
                }
                else if (c.GetType() == typeof(CheckBox))
                {
                    CheckBox b = (CheckBox)c;
                    b.Checked = (bool)q.Dequeue();
                }
                else if (c.GetType() == typeof(RadioButton))
                {
                    RadioButton r = (RadioButton)c;
                    r.Checked = (bool)q.Dequeue();
                }
                else if (c.GetType() == typeof(NumberTextBox))
                {
                    c.Text = (string)q.Dequeue();
                }
            }
        }
    }
}
