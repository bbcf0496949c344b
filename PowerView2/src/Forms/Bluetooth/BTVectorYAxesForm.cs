using System;
using System.Windows.Forms;

namespace PowerView2.Forms.Bluetooth
{
    /// <summary>
    /// Class for getting the arithmetic vector Y-axis settings.
    /// </summary>
    public partial class BTVectorYAxesForm : Form
    {
        /// <summary>
        /// Gets or sets the L precision.
        /// </summary>
        /// <value>
        /// A
        /// <see cref="string"/>.
        /// </value>
        public string LPrecision { get; set; }


        /// <summary>
        /// Gets or sets the R precision.
        /// </summary>
        /// <value>
        /// A
        /// <see cref="string"/>.
        /// </value>
        public string RPrecision { get; set; }


        /// <summary>
        /// Returns whether the L-axis is set to automatic.
        /// </summary>
        /// <value>
        /// A
        /// <see cref="System.Boolean"/>.
        /// </value>
        public bool LTrackedAutomatic
        {
            get;
            private set;
        }


        /// <summary>
        /// Returns the L-axis automatic maximum.
        /// </summary>
        /// <value>
        /// A
        /// <see cref="System.Double"/>.
        /// </value>
        public double LTrackedAutomaticMaximum
        {
            get;
            private set;
        }


        /// <summary>
        /// Returns the L-axis manual maximum.
        /// </summary>
        /// <value>
        /// A
        /// <see cref="System.Double"/>.
        /// </value>
        public double LTrackedManualMaximum
        {
            get;
            private set;
        }


        /// <summary>
        /// Returns whether the R-axis is set to automatic.
        /// </summary>
        /// <value>
        /// A
        /// <see cref="System.Boolean"/>.
        /// </value>
        public bool RTrackedAutomatic
        {
            get;
            private set;
        }


        /// <summary>
        /// Returns the R-axis automatic maximum.
        /// </summary>
        /// <value>
        /// A
        /// <see cref="System.Double"/>.
        /// </value>
        public double RTrackedAutomaticMaximum
        {
            get;
            private set;
        }


        /// <summary>
        /// Returns the R-axis manual maximum.
        /// </summary>
        /// <value>
        /// A
        /// <see cref="System.Double"/>.
        /// </value>
        public double RTrackedManualMaximum
        {
            get;
            private set;
        }


        /// <summary>
        /// Returns the L-axis maximum.
        /// </summary>
        /// <value>
        /// A
        /// <see cref="System.Double"/>.
        /// </value>
        public double LTrackedMaximum
        {
            get
            {
                // The automatic maximum only comes from SetTrackedAutomaticMaximum and stays 0 if
                // that was never called.
                return LTrackedAutomatic ? LTrackedAutomaticMaximum : LTrackedManualMaximum;
            }
        }


        /// <summary>
        /// Returns the R-axis maximum.
        /// </summary>
        /// <value>
        /// A
        /// <see cref="System.Double"/>.
        /// </value>
        public double RTrackedMaximum
        {
            get
            {
                // Same choice as LTrackedMaximum, using the R-axis values.
                return RTrackedAutomatic ? RTrackedAutomaticMaximum : RTrackedManualMaximum;
            }
        }


        /// <summary>
        /// Constructor.
        /// </summary>
        /// <returns>
        /// A
        /// <see cref="BTVectorYAxesForm"/>.
        /// </returns>
        public BTVectorYAxesForm()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Initializes the form.
        /// </summary>
        /// <param name="WantLAutomatic">
        /// A
        /// <see cref="bool"/>.
        /// </param>
        /// <param name="TheLManualMaximum">
        /// A
        /// <see cref="double"/>.
        /// </param>
        /// <param name="WantRAutomatic">
        /// A
        /// <see cref="bool"/>.
        /// </param>
        /// <param name="TheRManualMaximum">
        /// A
        /// <see cref="double"/>.
        /// </param>
        public void Initialize(bool WantLAutomatic, double TheLManualMaximum, bool WantRAutomatic, double TheRManualMaximum)
        {
            LTrackedAutomatic = WantLAutomatic;
            LTrackedManualMaximum = TheLManualMaximum;

            RTrackedAutomatic = WantRAutomatic;
            RTrackedManualMaximum = TheRManualMaximum;

            // Setting the tracked values does not raise CheckedChanged, so both handlers are
            // called directly to sync each maximum box's visibility with its radio button now.
            // Load later sets Checked from the tracked values, and that raises CheckedChanged
            // again wherever the state changes.
            LAxisManualRadioButton_CheckedChanged(LAxisManualRadioButton, EventArgs.Empty);
            RAxisManualRadioButton_CheckedChanged(RAxisManualRadioButton, EventArgs.Empty);
        }


        /// <summary>
        /// Sets the tracked automatic maximums.
        /// </summary>
        /// <param name="TheLAutomaticMaximum">
        /// A
        /// <see cref="double"/>.
        /// </param>
        /// <param name="TheRAutomaticMaximum">
        /// A
        /// <see cref="double"/>.
        /// </param>
        public void SetTrackedAutomaticMaximum(double TheLAutomaticMaximum, double TheRAutomaticMaximum)
        {
            // These only feed LTrackedMaximum and RTrackedMaximum while automatic is selected. The
            // dialog never shows them.
            LTrackedAutomaticMaximum = TheLAutomaticMaximum;
            RTrackedAutomaticMaximum = TheRAutomaticMaximum;
        }


        /// <summary>
        /// Sets the group texts.
        /// </summary>
        /// <param name="TheLText">
        /// A
        /// <see cref="string"/>.
        /// </param>
        /// <param name="TheRText">
        /// A
        /// <see cref="string"/>.
        /// </param>
        public void SetLabels(string TheLText, string TheRText)
        {
            LAxisGroupBox.Text = TheLText;
            RAxisGroupBox.Text = TheRText;
        }


        /// <summary>
        /// Loads the form.
        /// </summary>
        /// <param name="sender">
        /// The event sender.
        /// </param>
        /// <param name="e">
        /// The event arguments.
        /// </param>
        private void BTVectorYAxesForm_Load(object sender, EventArgs e)
        {
            LAxisAutomaticRadioButton.Checked = LTrackedAutomatic;
            LAxisManualRadioButton.Checked = !LTrackedAutomatic;
            // The manual maximum is filled in even when automatic is selected, so switching to
            // manual shows the last manual value. LPrecision is a numeric format string for
            // double.ToString.
            LAxisMaximumNumberTextBox.Text = LTrackedManualMaximum.ToString(LPrecision);

            RAxisAutomaticRadioButton.Checked = RTrackedAutomatic;
            RAxisManualRadioButton.Checked = !RTrackedAutomatic;
            RAxisMaximumNumberTextBox.Text = RTrackedManualMaximum.ToString(RPrecision);

            // Focus starts on the group box rather than in a text box.
            LAxisGroupBox.Select();
        }


        /// <summary>
        /// Closes the form.
        /// </summary>
        /// <param name="sender">
        /// The event sender.
        /// </param>
        /// <param name="e">
        /// The event arguments.
        /// </param>
        private void BTVectorYAxesForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Moving focus to OK takes it off a maximum box that still has focus, so that box's
            // Validating handler runs and rewrites its text before the values are read below.
            OKButton.Select();

            // Only OK copies the controls back. Cancel or the close box keeps the values passed to
            // Initialize.
            if (DialogResult == DialogResult.OK)
            {
                LTrackedAutomatic = LAxisAutomaticRadioButton.Checked;
                LTrackedManualMaximum = LAxisMaximumNumberTextBox.getDouble();

                RTrackedAutomatic = RAxisAutomaticRadioButton.Checked;
                RTrackedManualMaximum = RAxisMaximumNumberTextBox.getDouble();
            }

        }


        /// <summary>
        /// Changes the objects when manual/automatic status changes.
        /// </summary>
        /// <param name="sender">
        /// The event sender.
        /// </param>
        /// <param name="e">
        /// The event arguments.
        /// </param>
        private void LAxisManualRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            LAxisMaximumLabel.Visible = LAxisManualRadioButton.Checked;
            LAxisMaximumNumberTextBox.Visible = LAxisManualRadioButton.Checked;
        }


        /// <summary>
        /// Validates the maximum text.
        /// </summary>
        /// <param name="sender">
        /// The event sender.
        /// </param>
        /// <param name="e">
        /// The event arguments.
        /// </param>
        private void LAxisMaximumNumberTextBox_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            double TheValue = LAxisMaximumNumberTextBox.getDouble();

            // Negative input is clamped to zero, for example -5 shows as 0 in LPrecision format.
            // Cancel is never set, so focus can always leave the box.
            if (TheValue < 0) TheValue = 0;

            LAxisMaximumNumberTextBox.Text = TheValue.ToString(LPrecision);
        }


        /// <summary>
        /// Changes the objects when manual/automatic status changes.
        /// </summary>
        /// <param name="sender">
        /// The event sender.
        /// </param>
        /// <param name="e">
        /// The event arguments.
        /// </param>
        private void RAxisManualRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            RAxisMaximumLabel.Visible = RAxisManualRadioButton.Checked;
            RAxisMaximumNumberTextBox.Visible = RAxisManualRadioButton.Checked;
        }


        /// <summary>
        /// Validates the maximum text.
        /// </summary>
        /// <param name="sender">
        /// The event sender.
        /// </param>
        /// <param name="e">
        /// The event arguments.
        /// </param>
        private void RAxisMaximumNumberTextBox_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            double TheValue = RAxisMaximumNumberTextBox.getDouble();

            // Same rule as the L-axis box, formatted with RPrecision.
            if (TheValue < 0) TheValue = 0;

            RAxisMaximumNumberTextBox.Text = TheValue.ToString(RPrecision);
        }

    }
}
