/*
 * Lets the user pick one channel from a list supplied through SetHarmonicChannels and exposes the
 * choice as HarmonicChannel. The chosen value is saved to the field on OK and put back into the
 * combo box on each Load, so Cancel keeps the previous value.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace PowerView2.Forms
{
    public partial class _3DHarmonicsChannelsForm : Form
    {
        #region Form/UserControl Variables

        public int HarmonicChannel
        {
            get { return this._HarmonicChannel; }
            set { this._HarmonicChannel = value; }
        }
        private int _HarmonicChannel;

        #endregion

        #region Constructor(s)

        public _3DHarmonicsChannelsForm()
        {
            InitializeComponent();
            BackupForm();
        }

        #endregion

        #region Functions

        private void BackupForm()
        {
            // With nothing selected, the stored channel becomes 0.
            _HarmonicChannel = ((ChannelsComboBox.SelectedIndex >= 0) ? ((int)ChannelsComboBox.SelectedItem) : (0));
        }

        private void RestoreForm()
        {
            // The boxed int is matched against the items by value.
            ChannelsComboBox.SelectedItem = _HarmonicChannel;
        }

        public void SetHarmonicChannels(int[] TheHarmonicChannels)
        {
            ChannelsComboBox.Items.Clear();
            ChannelsComboBox.Items.AddRange(TheHarmonicChannels.Cast<object>().ToArray());
            // Clearing the items removes the selection, so this resets HarmonicChannel to 0 until
            // the user picks a channel or a caller sets the property.
            BackupForm();
        }

        #endregion

        #region Events

        private void _3DHarmonicsChannelsForm_Load(object sender, EventArgs e)
        {
            OKButton.Select();
            RestoreForm();
            ChannelsComboBox.Select();
        }

        private void _3DHarmonicsChannelsForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            OKButton.Select();
            // Cancel and the window close box skip the backup, so HarmonicChannel keeps its
            // earlier value.
            if(DialogResult == DialogResult.OK)
            {
                BackupForm();
            }
        }

        private void OKButton_Click(object sender, EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }

        #endregion
    }
}
