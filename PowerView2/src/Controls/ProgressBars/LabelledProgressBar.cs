using System.Drawing;
using System.Windows.Forms;
using System;

namespace PowerView2.Controls.ProgressBars
{
    public partial class LabelledProgressBar : ProgressBar
    {
        #region Private properties

        #region Constants

        private const int WM_PAINT = 0x0F;
        private const int WS_EX_COMPOSITED = 0x2000000;

        #endregion Constants

        #endregion Private properties

        #region Public properties

        #region Overriden properties

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams ThisCreateParams = base.CreateParams;
                // Composited painting together with double buffering keeps the percentage text
                // drawn over the bar from flickering as the value changes.
                ThisCreateParams.ExStyle |= WS_EX_COMPOSITED;
                return ThisCreateParams;
            }
        }

        #endregion Overriden properties

        #endregion Public properties

        // New font attribute for custom painting. I decided to use
        // a public property so when we instantiate our custom control
        // we are free to change the font to anything we want at runtime
        public Font TextFont { get; set; }

        // Same story with the color; we don't want this to be fixed!
        public Color TextColour { get; set; }

        #region Methods

        #region Constructors

        public LabelledProgressBar()
        {
            InitializeComponent();
            Initialize();
        }

        private void Initialize()
        {
            // Set double buffering
            DoubleBuffered = true;
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);

            // Default the font and text colours
            TextFont = SystemFonts.DefaultFont;
            TextColour = SystemColors.ControlText;
        }

        #endregion Constructors

        #region Private methods

        /// <summary>
        /// Rounds down, so 199 of 200 shows 99% and only a full bar shows 100%. A Maximum of zero
        /// or less gives 0 instead of dividing by zero.
        /// </summary>
        private int GetPercentage()
        {
            // Return the percentage of value/maximum
            int iPercentage = 0;

            if (this.Maximum > 0)
                iPercentage = (int)Math.Floor((double)(this.Value) / (double)(this.Maximum) * 100);

            return iPercentage;
        }

        #endregion Private methods

        #endregion Methods

        #region Event-Handling Logic

        protected override void WndProc(ref Message m)
        {
            // The text is drawn after the base paint has finished, otherwise the native bar would
            // paint over it.
            base.WndProc(ref m);
            switch (m.Msg)
            {
                case WM_PAINT:
                    // Graphics from CreateGraphics draws onto the already painted bar and has to
                    // be disposed each time, which the using blocks do.
                    using (var g = this.CreateGraphics())
                    using (Brush TextBrush = new SolidBrush(TextColour))
                    {
                        StringFormat sf = new StringFormat();

                        sf.LineAlignment = StringAlignment.Center;
                        sf.Alignment = StringAlignment.Center;

                        g.DrawString(GetPercentage() + "%", TextFont, TextBrush, this.ClientRectangle, sf);
                    }
                    break;
            }
        }

        #endregion Event-Handling Logic
    }
}
