/*
 * A fixed-layout row control that shows one costing row's colour swatch, kWh, percentage, rate and
 * cost, and passes mouse presses on any of its child controls up as its own mouse events.
 */
using System.Drawing;
using System.Windows.Forms;

namespace PowerView2
{
    public partial class CostTableRow : UserControl
    {
        /// <summary>
        /// The costing period is set at construction, and ToString reports it.
        /// </summary>
        public int costingPeriod;
        public float kilowattHours, percent, kwhRate, eCost;

        public CostTableRow(int period)
        {
            costingPeriod = period;
            InitializeComponent();

            //attach mousedown events
            foreach (Control c in this.Controls)
            {
                // Mouse input reaches the child control under the pointer, not the row, so each
                // child's MouseDown is forwarded.
                c.MouseDown += new MouseEventHandler(c_MouseDown);
            }
        }

        void c_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                Control c = (Control)sender;

                // The move and up handlers are attached only while the left button is held, and
                // the row's own down event is raised with fixed arguments at location 0,0.
                c.MouseMove += new MouseEventHandler(c_MouseMove);
                c.MouseUp += new MouseEventHandler(c_MouseUp);
                this.OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, 0, 0,0));
            }
        }

        void c_MouseUp(object sender, MouseEventArgs e)
        {
            Control c = (Control)sender;

            // Removing newly built delegates works because delegate equality compares target and
            // method; the forwarded move and up events keep the child's coordinates.
            c.MouseMove -= new MouseEventHandler(c_MouseMove);
            c.MouseUp -= new MouseEventHandler(c_MouseUp);
            this.OnMouseUp(e);
        }

        void c_MouseMove(object sender, MouseEventArgs e)
        {
            this.OnMouseMove(e);
        }

        public void setValues(Color color, float kwhs, float per, float kRate, float price, string prec)
        {
            kilowattHours = kwhs;
            percent = per;
            kwhRate = kRate;
            eCost = price;

            colourBox.BackColor = color;

            kwh.Text = kwhs.ToString(prec);
            // percent is a fraction, e.g. 0.125 shows "12.50"; kWh uses the caller's format
            // string.
            percentTotal.Text = (percent * 100).ToString("0.00");
            rate.Text = kwhRate.ToString("0.000");
            cost.Text = price.ToString("0.00");
        }

        public override string ToString()
        {
            return "Row in period " + costingPeriod;
        }
    }
}
