/*
 * Edits a numeric range through a check box and two number boxes that hold a minimum and a
 * maximum. Entering a box saves its text in BackupText. On Validating, text that is empty or does
 * not parse as a double falls back to that saved text, and the result is assigned through Minimum
 * or Maximum, whose setters clamp it to LowerBound and UpperBound and write it back to the box.
 * The check box's CheckedChanged is raised again as this control's own event.
 */
using System;
using System.Windows.Forms;

namespace PowerView2.Controls.PQS
{
    public class PQSLimitControl : UserControl
    {
        #region [ Members ]

        // Events
        public event EventHandler CheckedChanged;

        // Fields
        private string BackupText;

        private System.ComponentModel.IContainer components;
        private CheckBox DataCheckBox;
        private NumberTextBox DataMinimumNumberTextBox;
        private NumberTextBox DataMaximumNumberTextBox;

        #endregion

        #region [ Constructors ]

        public PQSLimitControl()
        {
            InitializeComponent();
            Initialize();
        }

        #endregion

        #region [ Properties ]

        public bool Checked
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

        public string Label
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
        /// Reading returns the box's parsed value. Writing clamps first, so with bounds 0 and 100,
        /// setting 150 shows "100".
        /// </summary>
        public double Minimum
        {
            get
            {
                return DataMinimumNumberTextBox.getDouble();
            }
            set
            {
                DataMinimumNumberTextBox.Text = FixValue(value).ToString();
            }
        }

        public double Maximum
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

        public bool MinimumIsReadOnly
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

        public bool MaximumIsReadOnly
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
        /// These bounds apply only when Minimum or Maximum is assigned: changing them does not
        /// re-clamp the values already shown, and neither box is compared with the other.
        /// </summary>
        public double LowerBound { get; set; }
        public double UpperBound { get; set; }

        #endregion

        #region [ Methods ]

        /// <summary>
        /// The bounds start infinite so the initial 0.0 assignments pass through FixValue
        /// unchanged, which is why they must be set before Minimum and Maximum.
        /// </summary>
        private void Initialize()
        {
            DataMinimumNumberTextBox.SetSettings(true, true);
            DataMaximumNumberTextBox.SetSettings(true, true);

            LowerBound = double.NegativeInfinity;
            UpperBound = double.PositiveInfinity;

            Minimum = 0.0;
            Maximum = 0.0;
        }

        /// <summary>
        /// Trims the text and returns it if it parses as a double, and otherwise returns
        /// BackupText, so "abc" with backup "20" gives "20".
        /// </summary>
        private string FixText(string TheText)
        {
            string FixedText = TheText;
            double Value;

            FixedText = FixedText.Trim();

            if (string.IsNullOrEmpty(FixedText) || !double.TryParse(FixedText, out Value))
                FixedText = BackupText;

            return FixedText;
        }

        private double FixValue(double TheValue)
        {
            double FixedValue = TheValue;

            if (FixedValue < LowerBound)
                FixedValue = LowerBound;

            if (FixedValue > UpperBound)
                FixedValue = UpperBound;

            return FixedValue;
        }

        /// <summary>
        /// Raises CheckedChanged with this control, not the inner check box, as the sender.
        /// </summary>
        protected virtual void OnCheckedChanged(EventArgs e)
        {
            if (CheckedChanged != null)
                CheckedChanged(this, e);
        }

        private void DataCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            OnCheckedChanged(e);
        }

        /// <summary>
        /// One BackupText serves both boxes, since the focused box's Enter always runs before its
        /// own Validating.
        /// </summary>
        private void DataMinimumNumberTextBox_Enter(object sender, EventArgs e)
        {
            BackupText = DataMinimumNumberTextBox.Text;
        }

        /// <summary>
        /// Assigning Minimum clamps the parsed value and rewrites the box text, so an out-of-range
        /// entry is corrected as focus leaves.
        /// </summary>
        private void DataMinimumNumberTextBox_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            Minimum = double.Parse(FixText(DataMinimumNumberTextBox.Text));
        }

        private void DataMaximumNumberTextBox_Enter(object sender, EventArgs e)
        {
            BackupText = DataMaximumNumberTextBox.Text;
        }

        private void DataMaximumNumberTextBox_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            Maximum = double.Parse(FixText(DataMaximumNumberTextBox.Text));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            DataCheckBox = new CheckBox();
            DataMaximumNumberTextBox = new NumberTextBox();
            DataMinimumNumberTextBox = new NumberTextBox();
            SuspendLayout();

            // DataCheckBox
            DataCheckBox.AutoSize = true;
            DataCheckBox.Location = new System.Drawing.Point(3, 5);
            DataCheckBox.Name = "DataCheckBox";
            DataCheckBox.Size = new System.Drawing.Size(32, 17);
            DataCheckBox.TabIndex = 0;
            DataCheckBox.Text = "?";
            DataCheckBox.UseVisualStyleBackColor = true;
            DataCheckBox.CheckedChanged += new EventHandler(DataCheckBox_CheckedChanged);

            // DataMaximumNumberTextBox
            DataMaximumNumberTextBox.Location = new System.Drawing.Point(176, 3);
            DataMaximumNumberTextBox.Name = "DataMaximumNumberTextBox";
            DataMaximumNumberTextBox.Size = new System.Drawing.Size(50, 20);
            DataMaximumNumberTextBox.TabIndex = 2;
            DataMaximumNumberTextBox.TextAlign = HorizontalAlignment.Center;
            DataMaximumNumberTextBox.Enter += new EventHandler(DataMaximumNumberTextBox_Enter);
            DataMaximumNumberTextBox.Validating += new System.ComponentModel.CancelEventHandler(DataMaximumNumberTextBox_Validating);

            // DataMinimumNumberTextBox
            DataMinimumNumberTextBox.Location = new System.Drawing.Point(120, 3);
            DataMinimumNumberTextBox.Name = "DataMinimumNumberTextBox";
            DataMinimumNumberTextBox.Size = new System.Drawing.Size(50, 20);
            DataMinimumNumberTextBox.TabIndex = 1;
            DataMinimumNumberTextBox.TextAlign = HorizontalAlignment.Center;
            DataMinimumNumberTextBox.Enter += new EventHandler(DataMinimumNumberTextBox_Enter);
            DataMinimumNumberTextBox.Validating += new System.ComponentModel.CancelEventHandler(DataMinimumNumberTextBox_Validating);

            // PQSLimitControl
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(DataMaximumNumberTextBox);
            Controls.Add(DataMinimumNumberTextBox);
            Controls.Add(DataCheckBox);
            Margin = new Padding(0);
            Name = "PQSLimitControl";
            Size = new System.Drawing.Size(275, 26);
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
