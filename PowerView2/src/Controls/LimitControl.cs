using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace PowerView2.Controls
{
    /// <summary>
    /// Displays and manages the interface between people and software variables applicable to PowerView 2 limit controls.
    /// </summary>
    public partial class LimitControl : UserControl
    {

        /// <summary>
        /// Text of whichever number box last received focus. Both boxes share it, so it holds the
        /// value that Validating restores for the box being left.
        /// </summary>
        private String BackupText;


        /// <summary>
        /// Raised when the Checked property has changed or when an end user has clicked the control, shifted focus to or away from the control using the TAB key, or changed the control's state using the space bar.
        /// </summary>
        public event EventHandler CheckedChanged;


        /// <summary>
        /// Gets or sets whether the control checkbox is checked.
        /// </summary>
        public Boolean Checked
        {
            get
            {
                return DataCheckBox.Checked;
            }

            set
            {
                DataCheckBox.Checked = value;
            }
        }


        /// <summary>
        /// Gets or sets the label value for this limit control.
        /// </summary>
        public String Label
        {
            get
            {
                return DataCheckBox.Text;
            }

            set
            {
                DataCheckBox.Text = value;
            }
        }


        /// <summary>
        /// Gets or sets the lower limit.
        /// </summary>
        public Double Minimum
        {
            get
            {
                // Reads the box's parsed number. Minimum is not forced to stay at or below
                // Maximum.
                return DataMinimumNumberTextBox.getDouble();
            }

            set
            {
                // Clamped to LowerBound..UpperBound before display. With bounds 0..100, setting -5
                // shows 0.
                DataMinimumNumberTextBox.Text = FixValue(value).ToString();
            }
        }


        /// <summary>
        /// Gets or sets the upper limit.
        /// </summary>
        public Double Maximum
        {
            get
            {
                return DataMaximumNumberTextBox.getDouble();
            }

            set
            {
                DataMaximumNumberTextBox.Text = FixValue(value).ToString();
            }
        }


        /// <summary>
        /// Gets or sets whether the lower limit is read-only.
        /// </summary>
        public Boolean MinimumIsReadOnly
        {
            get
            {
                return DataMinimumNumberTextBox.ReadOnly;
            }

            set
            {
                DataMinimumNumberTextBox.ReadOnly = value;
            }
        }


        /// <summary>
        /// Gets or sets whether the upper limit is read-only.
        /// </summary>
        public Boolean MaximumIsReadOnly
        {
            get
            {
                return DataMaximumNumberTextBox.ReadOnly;
            }

            set
            {
                DataMaximumNumberTextBox.ReadOnly = value;
            }
        }


        /// <summary>
        /// Gets or sets the lowest value to which the minimum and maximum can be set.
        /// </summary>
        public double LowerBound
        {
            // Applies only to later Minimum and Maximum assignments. Changing a bound does not
            // re-clamp values already shown.
            get;
            set;
        }


        /// <summary>
        /// Gets or sets the highest value to which the minimum and maximum can be set.
        /// </summary>
        public double UpperBound
        {
            get;
            set;
        }


        /// <summary>
        /// Constructs an instance of the LimitControl class.
        /// </summary>
        public LimitControl()
        {
            InitializeComponent();

            Initialize();
        }

        /// <summary>
        /// Sets initial values for the minimum number, maximum number, lower bound, and upper bound of the limit control.
        /// </summary>
        private void Initialize()
        {
            DataMinimumNumberTextBox.SetSettings(true, true);
            DataMaximumNumberTextBox.SetSettings(true, true);
            // Infinite bounds mean no clamping until a caller narrows them.
            LowerBound = Double.NegativeInfinity;
            UpperBound = Double.PositiveInfinity;
            // Runs after the bounds are set, because FixValue compares against them.
            Minimum = 0;
            Maximum = 0;
        }

        /// <summary>
        /// Trims a value and, if the string is blank or incorrect, restores a back-up value.
        /// </summary>
        private String FixText(String TheText)
        {
            // Returns the trimmed text if it parses as a double. Otherwise it returns BackupText,
            // which may be null if the box never received focus.
            Double Value;

            string FixedText = TheText;

            FixedText = FixedText.Trim();

            if (String.IsNullOrEmpty(FixedText) || !Double.TryParse(FixedText, out Value))
            {
                FixedText = BackupText;
            }

            return FixedText;
        }

        /// <summary>
        /// For Minimum and Maximum, sets a value between the lower bound and upper bound.
        /// </summary>
        private Double FixValue(Double TheValue)
        {
            Double FixedValue = TheValue;

            // Assumes LowerBound <= UpperBound. If not, the upper bound is applied last and wins.
            if (FixedValue < LowerBound)
            {
                FixedValue = LowerBound;
            }

            if (FixedValue > UpperBound)
            {
                FixedValue = UpperBound;
            }

            return FixedValue;
        }


        /// <summary>
        /// Raises the CheckedChanged event.
        /// </summary>
        /// <param name="TheEventArgs">An EventArgs object that provides the event data.</param>
        protected virtual void OnCheckedChanged(EventArgs TheEventArgs)
        {
            // The field is copied to nothing before the call, so this null check assumes handlers
            // are not removed from another thread.
            if (CheckedChanged != null)
            {
                CheckedChanged(this, TheEventArgs);
            }
        }


        /// <summary>
        /// Forwards the inner check box's event so that the sender is this control.
        /// </summary>
        private void DataCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            OnCheckedChanged(e);
        }

        /// <summary>
        /// Saves the text on entry so invalid edits can be undone when focus leaves.
        /// </summary>
        private void DataMinimumNumberTextBox_Enter(object sender, EventArgs e)
        {
            BackupText = DataMinimumNumberTextBox.Text;
        }

        /// <summary>
        /// FixText falls back to the saved text, so Parse sees either parsable input or the value
        /// shown on entry. The Minimum setter then clamps it and writes it back.
        /// </summary>
        private void DataMinimumNumberTextBox_Validating(object sender, CancelEventArgs e)
        {
            Minimum = Double.Parse(FixText(DataMinimumNumberTextBox.Text));
        }

        private void DataMaximumNumberTextBox_Enter(object sender, EventArgs e)
        {
            BackupText = DataMaximumNumberTextBox.Text;
        }

        private void DataMaximumNumberTextBox_Validating(object sender, CancelEventArgs e)
        {
            Maximum = Double.Parse(FixText(DataMaximumNumberTextBox.Text));
        }
    }
}
