/*
 * Shows two vector diagrams side by side for one record at a time, stepping through records with a
 * trackbar, buttons or a timer. Each trackbar change reaches tb_ValueChanged, which builds one
 * request listing both diagrams' channels and raises OnWantsData; setVectors splits one flat array
 * of results between the diagrams. Play runs an 80 ms timer whose ticks invoke next_Click or
 * prev_Click on the UI thread, gated by the returned flag. A text-bubble mode chains MouseEnter,
 * MouseMove, MouseDown and MouseLeave handlers to place bubbles tied to diagram annotation slots.
 */
using Gigasoft.ProEssentials.Enums;
using Gigasoft.ProEssentials.EventArg;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Gigasoft.ProEssentials;
using PowerView2;
using System.IO;
using System.Threading;
using PowerView2.Tables;

namespace PowerView2
{
    class VectorTabEP350 : VectorTab
    {

        private VectorGraph vector1;
        private VectorGraph vector2;
        /// <summary>
        /// returned is false while a timer-triggered step waits for its trackbar change to be
        /// handled, which stops the timer from queueing further steps.
        /// </summary>
        private bool paused, forward, returned;
        /// <summary>
        /// Delegate type that lets next_Click and prev_Click be passed to Control.Invoke.
        /// </summary>
        public delegate void clickNext(object sender, EventArgs e);
        /// <summary>
        /// Created disabled; play_Click enables it, and its Elapsed event then fires on a
        /// thread-pool thread.
        /// </summary>
        private System.Timers.Timer t;
        private Label l1;
        private Label l2;

        public VectorTabEP350(string text)
        {
            bubbles = new List<TextBubble>();
            // Both diagrams forward WantsData to tb_ValueChanged, so either one can trigger a
            // fresh request for the current record.
            vector1 = new VectorGraph(true, true, connection);
            vector2 = new VectorGraph(false, true, connection);
            vector1.WantsData += new EventHandler(tb_ValueChanged);
            vector2.WantsData += new EventHandler(tb_ValueChanged);
            vector1.Location = new Point(100, 100);
            vector1.Size = new Size(500, 500);
            this.Controls.Add(vector1);
            vector2.Location = new Point(700, 100);
            vector2.Size = new Size(500, 500);
            this.Controls.Add(vector2);
            vector1.setConfig(3, 3, 2, connection);
            vector2.setConfig(3, 3, 2, connection);
            paused = true;
            forward = true;
            returned = true;
            this.Text = text;
            // The base chart control is removed and disposed and the base toolbar controls are
            // hidden, leaving the playback controls visible.
            this.Controls.Remove(pesgo1);
            pesgo1.Dispose();
            
            leftCombo.Visible = false;
            rightCombo.Visible = false;
            zoomIt.Visible = false;
            unZoom.Visible = false;
            databox.Visible = false;
            pointer.Visible = false;
            whereAmI.Visible = false;
            textButton.Visible = false;
            play.Visible = true;

            this.tb.ValueChanged += new EventHandler(tb_ValueChanged);
            this.next.Click += new EventHandler(next_Click);
            this.prev.Click += new EventHandler(prev_Click);
            this.play.Click += new EventHandler(play_Click);
            this.pause.Click += new EventHandler(pause_Click);
            // The reverse button shares play_Click, which tells the two buttons apart by sender.
            this.reverse.Click += new EventHandler(play_Click);
            this.SizeChanged += new EventHandler(VectorTab_SizeChanged);
            
            t = new System.Timers.Timer(80.0);
            t.Elapsed += new System.Timers.ElapsedEventHandler(t_Elapsed);
            time = new Label();
            time.Location = new Point(1100, 20);
            this.Controls.Add(time);
            time.Text = "";
            time.Width = 150;
            this.SizeChanged += new EventHandler(VectorTabEP350_SizeChanged);
            l1 = new Label();
            l1.Text = "Left Side Vector Diagram";
            l1.Width = 200;
            
         
            // Labels sit at y 80, just above the diagrams at y 100; VectorTabEP350_SizeChanged
            // recentres them horizontally.
            l1.Location = new Point(vector1.Location.X, 80);
            this.Controls.Add(l1);
            l2 = new Label();
            l2.Width = 200;
            l2.Text = "Right Side Vector Diagram";
            l2.Location = new Point(vector2.Location.X, 80);
            

            this.Controls.Add(l2);
            
        }

        /// <summary>
        /// Each diagram takes 40% of the tab width with 6% gaps, so a 1000-pixel tab puts them 400
        /// wide at x 60 and x 520, and their height fills down to 20 pixels above the bottom. Each
        /// label is offset by half a diagram width less 75, giving x 185 for the left label in that
        /// case.
        /// </summary>
        private void VectorTabEP350_SizeChanged(object sender, EventArgs e)
        {
            vector1.Width = (int)(this.Width * 0.40f);
            vector2.Width = vector1.Width;
            vector1.Location = new Point((int)(this.Width * 0.06f), vector1.Location.Y);
            vector2.Location = new Point(vector1.Location.X + vector1.Width + (int)(this.Width * 0.06f), vector1.Location.Y);
            vector1.Height = this.Height - vector1.Location.Y- 20;
            vector2.Height = vector1.Height;
           l1.Location = new Point(vector1.Location.X + (vector1.Width/2 -75), l1.Location.Y);
            l2.Location = new Point(vector2.Location.X + (vector1.Width / 2 - 75), l1.Location.Y);
           
            
        }

        /// <summary>
        /// Leaves bubble mode by unhooking the MouseEnter handler that textButton_Click attached;
        /// removing a newly created delegate works because delegates with the same target and
        /// method compare equal.
        /// </summary>
        protected override void pointer_Click(object sender, EventArgs e)
        {
            vector1.MouseEnter -= new EventHandler(vector1_MouseEnter);
            vector2.MouseEnter -= new EventHandler(vector1_MouseEnter);
        }

        /// <summary>
        /// A new hidden bubble is added only when there is none yet or the last one has been shown,
        /// so repeated clicks before placement add no extra bubbles; both diagrams are then armed
        /// so entering either starts placement.
        /// </summary>
        protected override void textButton_Click(object sender, EventArgs e)
        {
            if (bubbles.Count == 0 || bubbles.Last().Visible == true)
            {
                TextBubble bubble = new TextBubble();
                bubbles.Add(bubble);
                this.Controls.Add(bubble);
                bubble.BringToFront();
                bubble.Visible = false;
                vector1.MouseEnter += new EventHandler(vector1_MouseEnter);
                vector2.MouseEnter += new EventHandler(vector1_MouseEnter);
            } 
        }

        

        /// <summary>
        /// Moves the newest bubble with the pointer and updates its two annotation slots at index
        /// 50 + 2 × (bubble count − 1), so the third bubble uses 54 and 55. The first slot is set
        /// at the bubble's centre converted from pixels to graph units, the second at the pointer;
        /// the type numbers 38 and 184 are passed through as they stand.
        /// </summary>
        private void vector1_MouseMove(object sender, MouseEventArgs e)
        {
            VectorGraph v = (VectorGraph)sender;
            TextBubble bubble = bubbles[bubbles.Count - 1];
            bubble.Location = new Point(e.X + 20, e.Y - 20);

            int index = 50 + (bubbles.Count - 1) * 2;

            this.Text = e.Y.ToString();

            int axisID, x, y;
            double xx = 0, yy = 0;
            axisID = 0;
            x = bubble.Location.X - bubble.Width / 2; y = bubble.Location.Y - bubble.Height / 2;
            v.PeFunction.ConvPixelToGraph(ref axisID, ref x, ref y, ref xx, ref yy, false, false, false);

            v.PeAnnotation.Graph.X[index] = xx; v.PeAnnotation.Graph.Y[index] = yy; v.PeAnnotation.Graph.Text[index] = "";
            v.PeAnnotation.Graph.Type[index] = 38;

            Point ePoint = e.Location;
            axisID = 0;
            x = ePoint.X; y = ePoint.Y;
            v.PeFunction.ConvPixelToGraph(ref axisID, ref x, ref y, ref xx, ref yy, false, false, false);
            v.PeAnnotation.Graph.Text[index + 1] = "";
            v.PeAnnotation.Graph.X[index + 1] = xx; v.PeAnnotation.Graph.Y[index + 1] = yy; v.PeAnnotation.Graph.Color[index + 1] = pesgo1.GetDataBoxBorderColour();
            v.PeAnnotation.Graph.Type[index + 1] = 184;
            v.Refresh();
            
        }

        /// <summary>
        /// Any button press ends placement by unhooking all four placement handlers from this
        /// diagram, including MouseEnter, so it stays inert until textButton_Click arms it again.
        /// Only a left press fixes the bubble and its annotations; other buttons keep the
        /// annotations from the last move.
        /// </summary>
        private void vector1_MouseDown(object sender, MouseEventArgs e)
        {

            VectorGraph v = (VectorGraph)sender;
            v.MouseEnter -= new EventHandler(vector1_MouseEnter);
            v.MouseLeave -= new EventHandler(vector1_MouseLeave);
            v.MouseDown -= new MouseEventHandler(vector1_MouseDown);
            v.MouseMove -= new MouseEventHandler(vector1_MouseMove);

            int index = 50 + (bubbles.Count - 1) * 2;

            if (e.Button == MouseButtons.Left)
            {
                TextBubble bubble = bubbles[bubbles.Count - 1];
                bubble.Location = new Point(e.X + 20, e.Y - 20);
                this.Controls.Add(bubble);
                bubble.BringToFront();
                
                int axisID, x, y;
                double xx = 0, yy = 0;
                axisID = 0;
                x = bubble.Location.X - bubble.Width / 2; y = bubble.Location.Y - bubble.Height / 2;
                v.PeFunction.ConvPixelToGraph(ref axisID, ref x, ref y, ref xx, ref yy, false, false, false);

                v.PeAnnotation.Graph.X[index] = xx; v.PeAnnotation.Graph.Y[index] = yy;
                v.PeAnnotation.Graph.Type[index] = 38;

                Point ePoint = e.Location;
                axisID = 0;
                x = ePoint.X; y = ePoint.Y;
                v.PeFunction.ConvPixelToGraph(ref axisID, ref x, ref y, ref xx, ref yy, false, false, false);
                v.PeAnnotation.Graph.X[index + 1] = xx; v.PeAnnotation.Graph.Y[index + 1] = yy;
                v.PeAnnotation.Graph.Type[index+1] = 184;
                v.Refresh();
                // From here on, moving the bubble re-anchors its first annotation slot through
                // bubble_LocationChanged.
                bubble.LocationChanged += new EventHandler(bubble_LocationChanged);
            }
        }

        /// <summary>
        /// The slot is recomputed from the current bubble count and written on vector1, at the
        /// cursor position rather than the bubble's own location.
        /// </summary>
        private void bubble_LocationChanged(object sender, EventArgs e)
        {
            TextBubble bubble = (TextBubble)sender;
            VectorGraph v = vector1;
            int index = 50 + (bubbles.Count - 1) * 2;

            int axisID, x, y;
            double xx = 0, yy = 0;
            axisID = 0;
            Point mouse = v.PointToClient(Cursor.Position);
            x = mouse.X; y = mouse.Y;
            v.PeFunction.ConvPixelToGraph(ref axisID, ref x, ref y, ref xx, ref yy, false, false, false);

            v.PeAnnotation.Graph.X[index] = xx; v.PeAnnotation.Graph.Y[index] = yy; v.PeAnnotation.Graph.Text[index] = "";
            v.PeAnnotation.Graph.Type[index] = 38;
            v.Refresh();
            
        }

        /// <summary>
        /// Hides the pending bubble and unhooks the per-move handlers but keeps MouseEnter, so
        /// entering again resumes placement.
        /// </summary>
        private void vector1_MouseLeave(object sender, EventArgs e)
        {
            bubbles.Last().Visible = false;
            VectorGraph v = (VectorGraph)sender;
            
            v.MouseLeave -= new EventHandler(vector1_MouseLeave);
            v.MouseDown -= new MouseEventHandler(vector1_MouseDown);
            v.MouseMove -= new MouseEventHandler(vector1_MouseMove);
        }

        /// <summary>
        /// MouseLeave and MouseDown remove these three handlers again.
        /// </summary>
        private void vector1_MouseEnter(object sender, EventArgs e)
        {
            VectorGraph v = (VectorGraph)sender;
            v.MouseLeave += new EventHandler(vector1_MouseLeave);
            v.MouseDown += new MouseEventHandler(vector1_MouseDown);
            v.MouseMove += new MouseEventHandler(vector1_MouseMove);

            bubbles.Last().Visible = true;

        }

        void VectorTab_SizeChanged(object sender, EventArgs e)
        {
        }

        private void pause_Click(Object sender, EventArgs e)
        {
            paused = true;
        }

        /// <summary>
        /// Starts play when paused, or switches direction when the other button is pressed during
        /// play; pressing the current direction again does nothing. forward is true for every
        /// sender except reverse.
        /// </summary>
        private void play_Click(object sender, EventArgs e)
        {
            if (paused || ((sender == play) && forward == false) || ((sender == reverse) && forward == true))
            {
                paused = false;
                forward = !((sender == reverse));
                t.Enabled = true;
            }

        }

        /// <summary>
        /// Controls must be touched on the UI thread, so each step goes through Invoke. returned is
        /// cleared before a step and set again by tb_ValueChanged or at a range end, so ticks
        /// arriving in between are skipped. Once paused, the next tick disables the timer.
        /// </summary>
        void t_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            if (forward && !paused && returned)
            {
                returned = false;
                this.Invoke(new clickNext(next_Click), new Object[] { this, EventArgs.Empty });
            }
            else if (!forward && !paused && returned)
            {
                returned = false;
                this.Invoke(new clickNext(prev_Click), new Object[] { this, EventArgs.Empty });
            }
          else if (paused)
          {
              t.Enabled = false;
          }

        }

        /// <summary>
        /// At the minimum no ValueChanged will follow, so the step pauses play and releases
        /// returned itself.
        /// </summary>
        private void prev_Click(object sender, EventArgs e)
        {
            if (tb.Value > tb.Minimum)
            {
                tb.Value -= 1;
            }
            else
            {
                paused = true;
                returned = true;
            }
        }

        /// <summary>
        /// Same as prev_Click, stopping at the maximum instead.
        /// </summary>
        private void next_Click(object sender, EventArgs e)
        {
            if (tb.Value < tb.Maximum)
            {
                tb.Value += 1;
            }
            else
            {
                paused = true;
                returned = true;
            }
        }
        
        /// <summary>
        /// Records are 1-based on the trackbar and 0-based in the request, so value 1 asks for
        /// index 0. The channel list puts vector1's channels before vector2's. Setting returned at
        /// the end lets the play timer issue its next step.
        /// </summary>
        protected override void tb_ValueChanged(Object sender, EventArgs e)
        {
            currentRec.Text = tb.Value.ToString();
            label.Text = "/ " + tb.Maximum.ToString();

            int[] c1 = vector1.GetChannels();
            int[] c2 = vector2.GetChannels();
            int[] q = new int[c1.Length + c2.Length];
            Array.Copy(c1, q, c1.Length);
            Array.Copy(c2, 0, q, c1.Length, c2.Length);
            tw = new TabWantsDataArgs(new QuantityUUID(tabtype), true, true, (int)tb.Value - 1, q);

            OnWantsData(this, tw);
            returned = true;
        }

        /// <summary>
        /// angles holds value pairs: the even entry of each pair goes to the first array passed to
        /// a diagram and the odd entry to the fourth. Voltage pairs come first, spanning the larger
        /// voltage count of the two diagrams, then vector1's current pairs, then vector2's. With
        /// three voltages and three currents on vector1, its currents use entries 6 to 11 and
        /// vector2's start at 12. The fourth array lists voltage entries before current entries.
        /// </summary>
        public override void setVectors(float[] angles, DateTime date)
        {
            time.Text = date.ToString("MMM dd yyyy HH:mm:ss");
            vector1.GetNumVLL();
            int numI = vector1.GetNumI();
            int vo = vector1.GetNumV();
            int vo2 = vector2.GetNumV();
            int total = Math.Max(vo, vo2); 
            float[] array1 = new float[vo];
            float[] array2 = new float[vector1.GetNumI()];
            float[] array3 = new float[array1.Length+ array2.Length];
            int[] available = vector1.GetChannels();
            int v = 0, j = 0;
            for (int i = 0; i < 4; i++)
            {
                // Voltage channels are IDs 1 to 4, each taking pair i by position, so a missing ID
                // skips its pair.
                if (available.Contains(i + 1))
                {
                    array1[v] = angles[i * 2];
                    array3[v] = angles[i * 2 + 1];
                    v++;
                }
            }
            for (int i = 0; i < 4; i++)
            {
                // vector1's current IDs are 10, 20, 30 and 40; each one found takes the next
                // consecutive pair from the current block, whatever its ID.
                if (available.Contains((i + 1) * 10))
                {
                    array2[j] = angles[total * 2 + j * 2];
                    array3[v + j] = angles[total * 2 + j * 2 + 1];
                    j++;
                }
            }
            vector1.setVectors(array1, array2, new float[0], array3);

            array1 = new float[vo2];
            array2 = new float[vector2.GetNumI()];
            available = vector2.GetChannels();
            array3 = new float[array1.Length + array2.Length];
            v = 0; j = 0;
            for (int i = 0; i < 4; i++)
            {
                if (available.Contains(i + 1))
                {
                    array1[v] = angles[i * 2];

                    array3[v] = angles[i * 2 + 1];
                    v++;
                }
            }
            for (int i = 0; i < 4; i++)
            {
                // vector2's current IDs are 40, 50, 60 and 70, and its block starts after
                // vector1's numI current pairs.
                if (available.Contains((i + 4) * 10))
                {
                    array2[j] = angles[(total + numI) * 2 + j * 2];

                    array3[j + vo2] = angles[(total + numI) * 2 + j * 2 + 1];
                    j++;
                }
            }
            vector2.setVectors(array1, array2, new float[0], array3);
        }

        public override void setMaxes(double volt, double amp)
        {
            vector1.SetMaximum(volt, amp);
            vector2.SetMaximum(volt, amp);
        }

        public override void setMaxes(double maxes, int type)
        {
        }

        protected override void Type_Changed(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Runs only when a file name is shown, and reconfigures only vector1's channels from the
        /// stored counts. The maximum-value request goes out before the record request, and the
        /// record request uses the trackbar value as it stands, before the range below is reset to
        /// 1 through numRecordL.
        /// </summary>
        protected override void File_Changed(object sender, EventArgs e)
        {
            if (fileLabel.Text.Length > 0)
            {
                vector1.SetChannels(numVChan, numIChan, 2, connection);
                int[] c1 = vector1.GetChannels();
                int[] c2 = vector2.GetChannels();
                int[] q = new int[c1.Length + c2.Length];
                Array.Copy(c1, q, c1.Length);
                Array.Copy(c2, 0, q, c1.Length, c2.Length);
                tw = new TabWantsDataArgs(new QuantityUUID(QUANTITY.MAX_VALUE), 0);
                OnWantsData(this, tw);
                tw = new TabWantsDataArgs(new QuantityUUID(tabtype), true, true, (int)tb.Value - 1, q);
                OnWantsData(this, tw);
                tb.Maximum = numRecordL;
                tb.Minimum = 1;
                // Assigning 1 raises ValueChanged, and with it another request, only when the
                // value actually changes.
                if (1 <= tb.Maximum)
                {
                    tb.Value = 1;
                }
                currentRec.Text = tb.Value.ToString();
                label.Text = "/ " + tb.Maximum.ToString();

            }
        }

        /// <summary>
        /// Stores the channel counts File_Changed uses and requests the current record at once by
        /// calling the trackbar handler directly.
        /// </summary>
        public override void MakeWantData(int numVChans, int numIChans)
        {
            numVChan = numVChans;
            numIChan = numIChans;
           
           tb_ValueChanged(tb, EventArgs.Empty);
        }
        public override void SetGraphSettings(int[] settings, Font dbFont, Font graphFont, Color dbColor, Color fontColor)
        {
            vector1.SetGraphSettings(settings);
            vector2.SetGraphSettings(settings);
        }

        /// <summary>
        /// Writes one type byte, a 16-bit record number, each diagram's own settings, then the tab
        /// text as a length-prefixed string.
        /// </summary>
        public override System.IO.MemoryStream getSettings(short type, int startRecord, int endRecord, DateTime start, DateTime end)
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(ms);
            bw.Write((byte)type);
            bw.Write((short)tb.Value);
            ms = vector1.GetSettings(ms);
            ms = vector2.GetSettings(ms);
            bw.Write(this.Text);
            return ms;
        }

        /// <summary>
        /// The first read is the 16-bit record number, so the stream must already be past the type
        /// byte that getSettings writes; the rest is read in the order it was written. A stored
        /// record above the trackbar maximum is clamped to it, and when the value already matches,
        /// tb_ValueChanged is called directly because assigning an unchanged Value raises no event.
        /// </summary>
        public override MemoryStream setSettings(MemoryStream ms)
        {
            BinaryReader br = new BinaryReader(ms);
            int value = br.ReadInt16();
            ms = vector1.SetSettings(ms);
            ms = vector2.SetSettings(ms);
            this.Text = br.ReadString();
            if (tb.Value != value && value <= tb.Maximum)
            {
                tb.Value = value;
            }
            else if (value > tb.Maximum)
            {
                tb.Value = tb.Maximum;
            }
            else
            {
                tb_ValueChanged(this, EventArgs.Empty);
            }
            return ms;
        }
    }
}
