/*
 * Picker with five buttons, one per adjustable part of the 3D harmonics view. Each button stores
 * its matching _3DHarmonicsSelected value, sets DialogResult to OK and closes. Load resets the
 * choice to None, so a reused form does not report the previous pick. Closing from the title bar
 * leaves None with a Cancel result.
 */
using System;
using System.Windows.Forms;

namespace PowerView2.Forms
{
    public partial class _3DHarmonicsSelectionForm : Form
    {
        #region Constants
        /// <summary>
        /// Button captions. Initialize applies them over the designer's texts, and they are public
        /// so other code can show the same wording.
        /// </summary>
        public const string ChannelsText = "Channel";
        public const string ColoursText = "Colour";
        public const string TimesText = "Time Interval";
        public const string HarmonicsText = "Harm Interval";
        public const string MagnitudesText = "Scaling";
        #endregion
        #region Attributes

        // Selected Element Enumerator
        private _3DHarmonicsSelected _SelectedElement;

        #endregion
        #region Properties
        /// <summary>
        /// Read-only; holds a real choice only when the dialog returned OK.
        /// </summary>
        public _3DHarmonicsSelected SelectedElement
        {
            get
            {
                return _SelectedElement;
            }
        }
        #endregion
        #region Constructors
        public _3DHarmonicsSelectionForm()
        {
            InitializeComponent();
            Initialize();
        }
        #endregion
        #region Methods
        /// <summary>
        /// Called after InitializeComponent, so these captions replace the designer's.
        /// </summary>
        private void Initialize()
        {
            ChannelsButton.Text = ChannelsText;
            ColoursButton.Text = ColoursText;
            TimesButton.Text = TimesText;
            HarmonicsButton.Text = HarmonicsText;
            MagnitudesButton.Text = MagnitudesText;
        }
        #endregion
        #region Event Handlers

        // Form:
        private void _3DHarmonicsSelectionForm_Load(object sender, EventArgs e)
        {
            // Unselect
            _SelectedElement = _3DHarmonicsSelected.None;
        }

        // Buttons Click:
        private void ChannelsButton_Click(object sender, EventArgs e)
        {
            // The choice is stored before Close, so it is already set when ShowDialog returns to
            // the caller.
            _SelectedElement = _3DHarmonicsSelected.Channels;
            DialogResult = DialogResult.OK;
            Close();
        }
        private void ColoursButton_Click(object sender, EventArgs e)
        {
            _SelectedElement = _3DHarmonicsSelected.Colours;
            DialogResult = DialogResult.OK;
            Close();
        }
        
        private void TimesButton_Click(object sender, EventArgs e)
        {
            // Same pattern as the other buttons: set the choice, mark OK, then close.
            _SelectedElement = _3DHarmonicsSelected.Times;
            DialogResult = DialogResult.OK;
            Close();
        }
        private void HarmonicsButton_Click(object sender, EventArgs e)
        {
            _SelectedElement = _3DHarmonicsSelected.Harmonics;
            DialogResult = DialogResult.OK;
            Close();
        }
        private void MagnitudesButton_Click(object sender, EventArgs e)
        {
            _SelectedElement = _3DHarmonicsSelected.Magnitudes;
            DialogResult = DialogResult.OK;
            Close();
        }
        #endregion
    }
}
