/*
 * A user control that lists CostTableRow controls under a fixed header and shows their summed kWh,
 * percent and cost on a totals line beneath. SetTable removes any rows from an earlier call, sorts
 * the new rows by costingPeriod, stacks them downward and grows the control to fit before placing
 * the totals. A left-button press on any child is relayed as this control's own MouseDown, then
 * MouseMove and MouseUp, so a parent can handle the whole table as one surface.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using PowerView2.Properties;

namespace PowerView2
{
    public partial class CostTable : UserControl
    {
        #region [ Members ]
        public int channel;

        public event EventHandler CloseButtonClicked;

        #endregion

        #region [ Constructors ]

        public CostTable()
        {
            InitializeComponent();

            // Only the children that exist after InitializeComponent are hooked here; rows added
            // later are hooked in SetTable.
            foreach (Control b in this.Controls)
            {
                b.MouseDown += this.c_MouseDown;
            }
        }

        #endregion

        #region [ Methods ]

        /// <summary>
        /// Puts the four totals labels 20 pixels above the bottom edge and keeps their X, so it
        /// must run after Height has its final value.
        /// </summary>
        private void RelocateTotals()
        {
            totalLabel.Location = new Point(totalLabel.Location.X, (this.Height - 20));
            totalkWh.Location = new Point(totalkWh.Location.X, (this.Height - 20));
            totalPercent.Location = new Point(totalPercent.Location.X, (this.Height - 20));
            totalCost.Location = new Point(totalCost.Location.X, (this.Height - 20));
        }

        #endregion

        #region [ Event Handlers ]

        #region [ Mouse Events ]

        private void c_MouseMove(object sender, MouseEventArgs e)
        {
            // Notify our control
            OnMouseMove(e);
        }

        /// <summary>
        /// Wires up mouse move and up events when the left button is pressed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void c_MouseDown(object sender, MouseEventArgs e)
        {
            // Check if left button was pressed
            if (e.Button == MouseButtons.Left)
            {
                // Wire up mouse move and up events
                Control c = (Control)sender;
                // Move and up handlers are attached only while the left button is down, so
                // hovering over a child raises nothing; c_MouseUp removes them again.
                c.MouseMove += new MouseEventHandler(c_MouseMove);
                c.MouseUp += new MouseEventHandler(c_MouseUp);

                // The relayed press always reports the left button, one click and position 0,0,
                // not the child's own coordinates.
                OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
            }
        }

        /// <summary>
        /// Disengage from moue move and up events.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void c_MouseUp(object sender, MouseEventArgs e)
        {
            // Unwire ourselves
            Control c = (Control)sender;
            // Removing a newly created delegate works because delegate equality compares the
            // target and the method.
            c.MouseMove -= new MouseEventHandler(c_MouseMove);
            c.MouseUp -= new MouseEventHandler(c_MouseUp);

            // Notify our control
            OnMouseUp(e);
        }

        #endregion

        #region [ Data Control ]

        /// <summary>
        /// Rebuilds the table from rows for channel ch, formatting the total kWh with the format
        /// string prec.
        /// </summary>
        public void SetTable(CostTableRow[] rows, int ch, string prec)
        {
            char kWdDesignation = 'T';

            // Channels 0 to 2 show as kWd1 to kWd3; a ch of 3 or more keeps T.
            if (ch < 3) //if its not Total
            {
                int chAdd1 = ch + 1; //not zero-based
                kWdDesignation = chAdd1.ToString()[0];
            }

            // Replaces the first four characters, the current kWd prefix, so repeated calls keep
            // the rest of the caption: kWdT Cost becomes kWd2 Cost for ch 1.
            kwLabel.Text = kwLabel.Text.Remove(0, 4);
            kwLabel.Text = kwLabel.Text.Insert(0, "kWd" + kWdDesignation.ToString());

            int t;
            // t advances only when nothing was removed, because RemoveAt shifts the next control
            // into slot t. Only controls whose exact type is CostTableRow are removed; header and
            // totals labels stay.
            for (t = 0; t < this.Controls.Count; )
            {
                if (this.Controls[t].GetType() == typeof(CostTableRow))
                {
                    Control r = this.Controls[t];
                    // The handler is detached before disposing so the removed row keeps no link
                    // back to this control.
                    r.MouseDown -= this.c_MouseDown;
                    this.Controls.RemoveAt(t);
                    r.Dispose();
                }
                else
                    t++;
            }
            // Base height for the header area; each row and the footer are added to it below.
            this.Height = 40;

            int y_pos = 20;
            float tPercent = 0;
            float tkWh = 0;
            float tCost = 0;

            List<CostTableRow> other;
            // Insertion sort into a new list: a row goes before the first entry with a larger
            // costingPeriod, so equal periods keep their input order. Example: periods 3,1,2 give
            // [3], then [1,3], then [1,2,3].
            if (rows.Length > 0)
            {
                other = new List<CostTableRow>(rows.Length);
                other.Add(rows[0]);

                for (int i = 1; i < rows.Length; i++)
                {
                    for (int j = 0; j < other.Count; j++)
                    {
                        if (rows[i].costingPeriod < other[j].costingPeriod)
                        {
                            other.Insert(j, rows[i]);
                            break;
                        }
                    }

                    // No larger period was found, so the row was not inserted and belongs at the
                    // end.
                    if (other.Count <= i)
                        other.Add(rows[i]);
                }

                rows = other.ToArray();
            }
            
            foreach (CostTableRow b in rows)
            {
                y_pos += 20;
                this.Height += 20;


                // A row with costingPeriod 6 gets an extra 10-pixel gap above it.
                if (b.costingPeriod == 6)
                {
                    y_pos += 10;
                    this.Height += 10;
                }

                // Example: two ordinary rows sit at y 40 and 60, and the final Height is 40 + 20 +
                // 20 + 25 = 105, which puts the totals at y 85.
                b.Location = new Point(30, y_pos);


                // Once added as a child, the row is removed and disposed by the next SetTable
                // call.
                b.MouseDown += this.c_MouseDown;
                this.Controls.Add(b);

                tPercent += b.percent;
                tkWh += b.kilowattHours;
                tCost += b.eCost;
            }

            totalCost.Text = tCost.ToString("0.00");
            // percent values are summed as fractions and shown as percentages, e.g. 0.25 + 0.75
            // shows 100.0.
            totalPercent.Text = (tPercent * 100).ToString("0.0");
            totalkWh.Text = tkWh.ToString(prec);

            this.Height += 25;


            RelocateTotals();
        }
        #endregion

        #endregion

        /// <summary>
        /// Raises CloseButtonClicked so the owner decides what closing the table means.
        /// </summary>
        private void closeButton_Click(object sender, EventArgs e)
        {
            CloseButtonClicked(this, EventArgs.Empty);
        }
    }
}
