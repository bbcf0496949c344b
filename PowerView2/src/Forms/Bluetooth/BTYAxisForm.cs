using System;
using System.Windows.Forms;

namespace PowerView2.Forms.Bluetooth
{
    /// <summary>
    /// Class for getting the Y-axis settings.
    /// </summary>
    public partial class BTYAxisForm : Form
    {
        /// <summary>
        /// Gets or sets the lower limit.
        /// </summary>
        /// <value>
        /// A
        /// <see cref="double"/>.
        /// </value>
        public double LowerLimit { get; set; }


        /// <summary>
        /// Gets or sets the upper limit.
        /// </summary>
        /// <value>
        /// A
        /// <see cref="double"/>.
        /// </value>
        public double UpperLimit { get; set; }


        /// <summary>
        /// Gets or sets the precision.
        /// </summary>
        /// <value>
        /// A
        /// <see cref="string"/>.
        /// </value>
        public string Precision { get; set; }


        /// <summary>
        /// Returns whether the axes are set to automatic.
        /// </summary>
        /// <value>
        /// A
        /// <see cref="System.Boolean"/>.
        /// </value>
        public bool TrackedAutomatic
        {
            get;
            private set;
        }


        /// <summary>
        /// Returns the automatic minimum.
        /// </summary>
        /// <value>
        /// A
        /// <see cref="System.Double"/>.
        /// </value>
        public double TrackedAutomaticMinimum
        {
            get;
            private set;
        }


        /// <summary>
        /// Returns the automatic maximum.
        /// </summary>
        /// <value>
        /// A
        /// <see cref="System.Double"/>.
        /// </value>
        public double TrackedAutomaticMaximum
        {
            get;
            private set;
        }


        /// <summary>
        /// Returns the manual minimum.
        /// </summary>
        /// <value>
        /// A
        /// <see cref="System.Double"/>.
        /// </value>
        public double TrackedManualMinimum
        {
            get;
            private set;
        }


        /// <summary>
        /// Returns the manual maximum.
        /// </summary>
        /// <value>
        /// A
        /// <see cref="System.Double"/>.
        /// </value>
        public double TrackedManualMaximum
        {
            get;
            private set;
        }


        /// <summary>
        /// Returns the minimum.
        /// </summary>
        /// <value>
        /// A
        /// <see cref="System.Double"/>.
        /// </value>
        public double TrackedMinimum
        {
            get
            {
                // The automatic minimum and maximum come only from
                // SetTrackedAutomaticMinimumMaximum and stay 0 if it was never called.
                return TrackedAutomatic ? TrackedAutomaticMinimum : TrackedManualMinimum;
            }
        }


        /// <summary>
        /// Returns the maximum.
        /// </summary>
        /// <value>
        /// A
        /// <see cref="System.Double"/>.
        /// </value>
        public double TrackedMaximum
        {
            get
            {
                return TrackedAutomatic ? TrackedAutomaticMaximum : TrackedManualMaximum;
            }
        }


        /// <summary>
        /// Constructor.
        /// </summary>
        /// <returns>
        /// A
        /// <see cref="BTYAxisForm"/>.
        /// </returns>
        public BTYAxisForm()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Initializes the form.
        /// </summary>
        /// <param name="WantAutomatic">
        /// A
        /// <see cref="bool"/>.
        /// </param>
        /// <param name="TheManualMinimum">
        /// A
        /// <see cref="double"/>.
        /// </param>
        /// <param name="TheManualMaximum">
        /// A
        /// <see cref="double"/>.
        /// </param>
        public void Initialize(bool WantAutomatic, double TheManualMinimum, double TheManualMaximum)
        {
            TrackedAutomatic = WantAutomatic;
            TrackedManualMinimum = TheManualMinimum;
            TrackedManualMaximum = TheManualMaximum;

            // Setting the tracked values raises no event, so the handler is called directly to
            // sync visibility of the minimum and maximum controls. Load then sets the radio
            // buttons from TrackedAutomatic.
            ManualRadioButton_CheckedChanged(ManualRadioButton, EventArgs.Empty);
        }


        /// <summary>
        /// Sets the tracked automatic minimum and maximum.
        /// </summary>
        /// <param name="TheAutomaticMinimum">
        /// A
        /// <see cref="double"/>.
        /// </param>
        /// <param name="TheAutomaticMaximum">
        /// A
        /// <see cref="double"/>.
        /// </param>
        public void SetTrackedAutomaticMinimumMaximum(double TheAutomaticMinimum, double TheAutomaticMaximum)
        {
            TrackedAutomaticMinimum = TheAutomaticMinimum;
            TrackedAutomaticMaximum = TheAutomaticMaximum;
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
        private void BTYAxisForm_Load(object sender, EventArgs e)
        {
            AutomaticRadioButton.Checked = TrackedAutomatic;
            ManualRadioButton.Checked = !TrackedAutomatic;
            // Both manual values are shown even when automatic is selected, so switching to manual
            // shows the last values.
            MaximumNumberTextBox.Text = TrackedManualMaximum.ToString(Precision);
            MinimumNumberTextBox.Text = TrackedManualMinimum.ToString(Precision);

            AxisGroupBox.Select();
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
        private void BTYAxisForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Moving focus to OK forces the Validating handler of a focused minimum or maximum box
            // to clamp its text before the values are read below.
            OKButton.Select();

            // Only OK copies the controls back. Any other close keeps the values from Initialize.
            if (DialogResult == DialogResult.OK)
            {
                TrackedAutomatic = AutomaticRadioButton.Checked;
                TrackedManualMaximum = MaximumNumberTextBox.getDouble();
                TrackedManualMinimum = MinimumNumberTextBox.getDouble();
            }
        }


        /// <summary>
        /// Changes the objects when manual/automatic changes.
        /// </summary>
        /// <param name="sender">
        /// The event sender.
        /// </param>
        /// <param name="e">
        /// The event arguments.
        /// </param>
        private void ManualRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            MaximumLabel.Visible = ManualRadioButton.Checked;
            MaximumNumberTextBox.Visible = ManualRadioButton.Checked;
            MinimumLabel.Visible = ManualRadioButton.Checked;
            MinimumNumberTextBox.Visible = ManualRadioButton.Checked;
        }


        /// <summary>
        /// Validates the maximum text box.
        /// </summary>
        /// <param name="sender">
        /// The event sender.
        /// </param>
        /// <param name="e">
        /// The event arguments.
        /// </param>
        private void MaximumNumberTextBox_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            double TheMaximumValue = MaximumNumberTextBox.getDouble();
            double TheMinimumValue = MinimumNumberTextBox.getDouble();

            // The limits are applied first and the minimum check last, so the result is never
            // below the minimum box's current value. With limits 0 and 100 and a minimum of 20,
            // 150 becomes 100 and 10 becomes 20.
            if (TheMaximumValue < LowerLimit) TheMaximumValue = LowerLimit;
            if (TheMaximumValue > UpperLimit) TheMaximumValue = UpperLimit;
            if (TheMaximumValue < TheMinimumValue) TheMaximumValue = TheMinimumValue;

            MaximumNumberTextBox.Text = TheMaximumValue.ToString(Precision);
        }


        /// <summary>
        /// Validates the minimum text box.
        /// </summary>
        /// <param name="sender">
        /// The event sender.
        /// </param>
        /// <param name="e">
        /// The event arguments.
        /// </param>
        private void MinimumNumberTextBox_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            double TheMaximumValue = MaximumNumberTextBox.getDouble();
            double TheMinimumValue = MinimumNumberTextBox.getDouble();

            // This mirrors the maximum check: clamp to the limits, then never above the maximum
            // box's current value. With limits 0 and 100 and a maximum of 80, -5 becomes 0 and 90
            // becomes 80.
            if (TheMinimumValue < LowerLimit) TheMinimumValue = LowerLimit;
            if (TheMinimumValue > UpperLimit) TheMinimumValue = UpperLimit;
            if (TheMinimumValue > TheMaximumValue) TheMinimumValue = TheMaximumValue;

            MinimumNumberTextBox.Text = TheMinimumValue.ToString(Precision);
        }

    }
}
