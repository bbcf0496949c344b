using System;
using System.Drawing;
using System.Windows.Forms;

namespace PowerView2
{
    /// <summary>
    /// One tariff row of the demand form: a period of the day from a start time to an end time
    /// ("HH:mm") with its cost per kWh and the colour it is drawn in. The start is set by the
    /// form from the previous row's end; the user types the end and the cost. TextChanged is
    /// raised when either of them changes.
    /// </summary>
    public class tariffCosting : UserControl
    {
        /// <summary>
        /// Colours given to new rows in turn, so neighbouring periods differ until the user picks one.
        /// </summary>
        private static readonly Color[] DefaultColours =
        {
            Color.LightGreen, Color.Yellow, Color.Orange, Color.LightBlue, Color.Pink, Color.Violet
        };
        private static int rowsMade;

        /// <summary>
        /// Set when the user changes the row; the form clears it when the dialog opens.
        /// </summary>
        public bool changed;

        private readonly TextBox startBox;
        private readonly Label toLabel;
        private readonly TextBox endBox;
        private readonly TextBox costBox;
        private readonly PictureBox colourBox;

        public tariffCosting()
        {
            startBox = new TextBox { Location = new Point(0, 0), Size = new Size(45, 20), ReadOnly = true };
            toLabel = new Label { Location = new Point(50, 3), Size = new Size(30, 15), Text = Properties.Resources.to };
            endBox = new TextBox { Location = new Point(85, 0), Size = new Size(45, 20) };
            costBox = new TextBox { Location = new Point(135, 0), Size = new Size(60, 20) };
            colourBox = new PictureBox { Location = new Point(200, 0), Size = new Size(20, 20), BorderStyle = BorderStyle.FixedSingle };
            colourBox.BackColor = DefaultColours[rowsMade++ % DefaultColours.Length];
            colourBox.Click += colourBox_Click;
            endBox.TextChanged += box_TextChanged;
            costBox.TextChanged += box_TextChanged;
            Controls.AddRange(new Control[] { startBox, toLabel, endBox, costBox, colourBox });
            Size = new Size(230, 20);
        }

        #region Public Methods

        /// <summary>
        /// The first row of a set covers the whole day at 1.000 until the user splits it.
        /// </summary>
        public void setAsFirst()
        {
            SetStartTime("00:00");
            SetEndTime("23:59");
            SetCost(1f);
            Enable();
        }

        public void Enable()
        {
            Enabled = true;
        }

        public void Disable()
        {
            Enabled = false;
        }

        public bool IsEnabled()
        {
            return Enabled;
        }

        /// <summary>
        /// True when the period ends at 23:59, the last minute of the day.
        /// </summary>
        public bool dayOver()
        {
            return ToMinutes(endBox.Text) == 23 * 60 + 59;
        }

        /// <summary>
        /// Length of the period in minutes, end less start; 0 for a disabled row or an unreadable time.
        /// </summary>
        public int getMinutes()
        {
            if (!Enabled)
                return 0;
            return Math.Max(0, ToMinutes(endBox.Text) - ToMinutes(startBox.Text));
        }

        public string getStart()
        {
            return startBox.Text;
        }

        public string getEnd()
        {
            return endBox.Text;
        }

        public string getEndText()
        {
            return endBox.Text;
        }

        public void SetStartTime(string time)
        {
            startBox.Text = time;
        }

        public void SetEndTime(string time)
        {
            endBox.Text = time;
        }

        public float getCost()
        {
            float cost;
            return float.TryParse(costBox.Text, out cost) ? cost : 0f;
        }

        public void SetCost(float cost)
        {
            costBox.Text = cost.ToString("0.000");
        }

        public Color getColour()
        {
            return colourBox.BackColor;
        }

        public void SetColour(int argb)
        {
            colourBox.BackColor = Color.FromArgb(argb);
        }

        #endregion

        #region Private Methods and Event Handlers

        /// <summary>
        /// Minutes since midnight of an "HH:mm" time, or -1 when the text is not such a time.
        /// </summary>
        private static int ToMinutes(string time)
        {
            TimeSpan span;
            if (TimeSpan.TryParseExact(time, @"hh\:mm", null, out span))
                return (int)span.TotalMinutes;
            return -1;
        }

        private void box_TextChanged(object sender, EventArgs e)
        {
            changed = true;
            OnTextChanged(e);
        }

        private void colourBox_Click(object sender, EventArgs e)
        {
            using (ColorDialog dialog = new ColorDialog { Color = colourBox.BackColor })
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    colourBox.BackColor = dialog.Color;
                    changed = true;
                }
            }
        }

        #endregion
    }
}
