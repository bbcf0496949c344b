#region

using System;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace PowerView2
{
    /// <summary>
    /// Note placed over a chart by the tab's text button. The user types into it, drags it by its
    /// frame, double-clicks the frame to attach a leader line and right-clicks it to close it. The
    /// tab keeps the annotation slots of the box and the line; the bubble only raises the events.
    /// </summary>
    public class TextBubble : UserControl
    {
        /// <summary>
        /// Width of the frame around the text, in pixels. A press on the frame starts a drag.
        /// </summary>
        private const int FrameWidth = 6;

        /// <summary>
        /// Colour of the frame, read by OnPaint.
        /// </summary>
        public Color borderColor = Color.Black;
        /// <summary>
        /// Set by the tab once the bubble has been placed with a click.
        /// </summary>
        public bool pasted;
        /// <summary>
        /// Position as a fraction of the graph size, so the tab can put the bubble back after a resize.
        /// </summary>
        public double xPercent;
        public double yPercent;

        private readonly TextBox textBox;
        private Point grabPoint;
        private bool grabbed;

        #region Events

        /// <summary>
        /// Raised by a double click on the frame: the tab draws a leader line from <see cref="middle"/>.
        /// </summary>
        public event EventHandler LineAdded;
        /// <summary>
        /// Raised by a right click: the tab frees the bubble's annotation slots and disposes it.
        /// </summary>
        public event EventHandler Closed;

        #endregion

        #region Constructors and Destructors

        public TextBubble()
        {
            textBox = new TextBox
            {
                Multiline = true,
                BorderStyle = BorderStyle.None,
                Location = new Point(FrameWidth, FrameWidth),
                Size = new Size(100, 20)
            };
            textBox.TextChanged += textBox_TextChanged;
            textBox.MouseUp += bubble_MouseUp;
            Controls.Add(textBox);
            Size = new Size(textBox.Width + 2 * FrameWidth, textBox.Height + 2 * FrameWidth);
            Cursor = Cursors.SizeAll;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// The centre of the bubble in its own coordinates; the end of the leader line.
        /// </summary>
        public Point middle
        {
            get { return new Point(Width / 2, Height / 2); }
        }

        public void ChangeColor(Color backColor, Color frameColor, Font font, Color fontColor)
        {
            BackColor = backColor;
            textBox.BackColor = backColor;
            borderColor = frameColor;
            SetFont(font, fontColor);
            Invalidate();
        }

        public void SetFont(Font font, Color fontColor)
        {
            textBox.Font = font;
            textBox.ForeColor = fontColor;
            FitText();
        }

        public void SetText(string text)
        {
            textBox.Text = text;
        }

        public string GetText()
        {
            return textBox.Text;
        }

        /// <summary>
        /// Ends a drag that lost its mouse-up.
        /// </summary>
        public void ClearGrabbedState()
        {
            grabbed = false;
        }

        #endregion

        #region Private Methods and Event Handlers

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (Pen pen = new Pen(borderColor, 2))
            {
                e.Graphics.DrawRectangle(pen, 1, 1, Width - 2, Height - 2);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left)
            {
                grabbed = true;
                grabPoint = e.Location;
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (grabbed)
            {
                Location = new Point(Location.X + e.X - grabPoint.X, Location.Y + e.Y - grabPoint.Y);
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            grabbed = false;
            bubble_MouseUp(this, e);
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            if ((e.Button == MouseButtons.Left) && (LineAdded != null))
            {
                LineAdded(this, EventArgs.Empty);
            }
        }

        private void bubble_MouseUp(object sender, MouseEventArgs e)
        {
            if ((e.Button == MouseButtons.Right) && (Closed != null))
            {
                Closed(this, EventArgs.Empty);
            }
        }

        private void textBox_TextChanged(object sender, EventArgs e)
        {
            FitText();
        }

        /// <summary>
        /// Sizes the text box to its text (at least 100 x one line) and the bubble around it.
        /// </summary>
        private void FitText()
        {
            Size text = TextRenderer.MeasureText(textBox.Text + "W", textBox.Font);
            textBox.Size = new Size(Math.Max(100, text.Width), Math.Max(textBox.Font.Height, text.Height) + 4);
            Size = new Size(textBox.Width + 2 * FrameWidth, textBox.Height + 2 * FrameWidth);
        }

        #endregion
    }
}
