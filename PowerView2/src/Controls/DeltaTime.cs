/*
 * Draws a rounded badge that can be dragged and that shows a time difference as "Δt = …" text. A
 * left button press on the control or its label marks it as grabbed. While it is grabbed, each
 * mouse move moves the control's centre to the cursor, after Limit handlers have seen the point,
 * and then raises Drag. A button release or ClearGrabbedState ends the grab. Supply picks a unit
 * for the text from the size of the span, and Execute keeps the centre fixed while the auto-sized
 * label changes size.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using PowerView2.Events.Arguments;
using PowerView2.Extensions;


namespace PowerView2.Controls
{
    public partial class DeltaTime : UserControl
    {
        #region Constants

        /// <summary>
        /// Width of the border pen; OnPaint also shrinks the outline by this much, rounded up, on
        /// each side.
        /// </summary>
        private const Single BorderThickness = 1.0F;

        #endregion

        #region Private Fields

        private Color _BorderColour;

        private Color _TextFontColour;

        private Font _TextFont;

        /// <summary>
        /// Set only between a left button press and the next release or ClearGrabbedState; mouse
        /// moves drag only while it is set.
        /// </summary>
        private Boolean Clicked;

        #endregion

        #region Event Members

        #region Limit

        public event PowerView2.Events.Handlers.LimitEventHandler Limit;

        #endregion

        #region Drag

        public new event EventHandler Drag;

        #endregion

        #endregion

        #region Public Properties

        public Object Information { get; set; }

        public Point Centre
        {
            // Uses integer division: at Location (100, 50) with size 37 x 37 the centre is (118,
            // 68), and setting that centre puts Location back at (100, 50).
            get { return new Point(this.Location.X + this.Width / 2, this.Location.Y + this.Height / 2); }
            set { this.Location = new Point(value.X - this.Width / 2, value.Y - this.Height / 2); }
        }

        public Color BodyColour
        {
            get { return this.MainLabel.BackColor; }
            set { this.MainLabel.BackColor = value; }
        }

        public Color BorderColour
        {
            get { return this._BorderColour; }
            set { this._BorderColour = value; this.Invalidate(); }
        }

        public Color TextFontColour
        {
            get { return this._TextFontColour; }
            set { this._TextFontColour = value; this.MainLabel.ForeColor = value; }
        }

        public Font TextFont
        {
            get { return this._TextFont; }
            // A new font can resize the auto-sized label and control, so the change runs inside
            // Execute to keep the centre in place.
            set { this._TextFont = value; this.Execute(() => this.MainLabel.Font = value); }
        }

        #endregion

        #region Constructor

        public DeltaTime()
        {
            this.InitializeComponent();

            this.Initialize();
        }

        #endregion

        #region Methods

        private void Initialize()
        {
            this.BackColor = Color.White;
            this.MainLabel.BackColor = this.BodyColour;
        }

        /// <summary>
        /// Saves the centre, runs the work, then moves the control so its centre is back at the
        /// saved point.
        /// </summary>
        private void Execute(Action Work)
        {
            var Backup = this.Centre;


            Work();


            this.Centre = Backup;
        }

        private void CentreToCursor()
        {
            // Reads the screen cursor position rather than the event's coordinates, so moves
            // forwarded from the label give the same result; needs a non-null Parent.
            var E = new LimitEventArgs(this.Parent.PointToClient(Cursor.Position));


            this.OnLimit(E);


            // Applies the point read back from E after the Limit handlers have run.
            this.Centre = E.Location;
        }

        #endregion

        #region Overrides

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                this.Clicked = true;
            }

            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            this.ClearGrabbedState();

            base.OnMouseUp(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (this.Clicked)
            {
                this.CentreToCursor();


                this.OnDrag(new EventArgs());
            }

            base.OnMouseMove(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Half the shorter side, rounded down: a 37 x 37 client area gives a corner radius of
            // 18.
            var Radius = (Int32)Math.Floor(Math.Min(ClientRectangle.Width, ClientRectangle.Height) * 0.5);
            var Curve = new Size(Radius, Radius);

            base.OnPaint(e);
            using (var BodyBrush = new SolidBrush(this.BodyColour))
            using (var BorderPen = new Pen(this.BorderColour, BorderThickness))
            {
                // Ceiling(-1.0) is -1, so Inflate shrinks the outline by one pixel on each side to
                // leave room for the border stroke.
                var Count = (Int32)Math.Ceiling(-BorderThickness);

                var Outer = this.ClientRectangle;
                Outer.Inflate(Count, Count);


                e.Graphics.SmoothingMode = SmoothingMode.HighQuality;
                e.Graphics.FillRoundedRectangle(BodyBrush, Outer, Curve);
                e.Graphics.DrawRoundedRectangle(BorderPen, Outer, Curve);


                using (var Selection = new GraphicsPath())
                {
                    Selection.AddRoundedRectangle(this.ClientRectangle, Curve);


                    // Clips drawing and hit-testing to the full-size rounded shape. It is rebuilt
                    // on each paint because the size can change.
                    this.Region = new Region(Selection);
                }
            }
        }
        #endregion

        #region On handlers

        protected virtual void OnLimit(LimitEventArgs e)
        {
            if (this.Limit != null)
            {
                this.Limit(this, e);
            }
        }

        protected virtual void OnDrag(EventArgs e)
        {
            if (this.Drag != null)
            {
                this.Drag(this, e);
            }
        }

        #endregion

        public void Supply(TimeSpan Distance)
        {
            this.Execute(delegate
            {
                // Duration takes the absolute value, so a negative difference shows the same text
                // as the matching positive one.
                var Positive = Distance.Duration();


                String Format;

                // The first range that fits picks the format: 90 seconds fails the minute test but
                // passes TotalHours < 1, which gives "Δt = 1 m 30.000 s".
                if (Positive.TotalMilliseconds < 1.0D)
                {
                    Format = "{0}{6} µs";
                }

                else if (Positive.TotalSeconds < 1.0D)
                {
                    Format = "{0}{5}.{6:000} ms";
                }

                else if (Positive.TotalMinutes < 1.0D)
                {
                    Format = "{0}{4}.{5:000} s";
                }

                else if (Positive.TotalHours < 1.0D)
                {
                    Format = "{0}{3} m {4}.{5:000} s";
                }

                else if (Positive.TotalDays < 1.0D)
                {
                    Format = "{0}{2} h {3} m {4} s";
                }

                else
                {
                    // Argument 1 truncates TotalDays to whole days, and seconds are left out at
                    // this scale.
                    Format = "{0}{1} d {2} h {3} m";
                }


                this.MainLabel.Text = String.Format(
                    Format,
                    Prefix,
                    (Int32)Positive.TotalDays,
                    Positive.Hours,
                    Positive.Minutes,
                    Positive.Seconds,
                    Positive.Milliseconds,
                    Positive.GetMicroseconds()
                );
            });


            // Repaints so that the body and the region follow the new size.
            this.Invalidate();
        }

        /// <summary>
        /// Public, so other code can end a drag without a mouse release reaching this control.
        /// </summary>
        public void ClearGrabbedState()
        {
            this.Clicked = false;
        }

        /// <summary>
        /// The label gets its own mouse events; passing them on lets a drag start, continue and end
        /// over the label.
        /// </summary>
        private void MainLabel_MouseDown(Object sender, MouseEventArgs e)
        {
            this.OnMouseDown(e);
        }

        private void MainLabel_MouseUp(Object sender, MouseEventArgs e)
        {
            this.OnMouseUp(e);
        }

        private void MainLabel_MouseMove(Object sender, MouseEventArgs e)
        {
            this.OnMouseMove(e);
        }

        #region Overrides

        protected override void Dispose(Boolean disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }


            base.Dispose(disposing);
        }

        #endregion
    }
}
