/*
 * Shows a number beside a colour swatch and passes clicks on the swatch to subscribers of
 * ColourClick. Number is stored only as the label's text, formatted to three decimals, and is
 * parsed back from that text when read.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using PowerView2.Constants;


namespace PowerView2.Controls
{
    public partial class ColouredHarmonicControl : UserControl
    {
        public Double Number
        {
            get { return Convert.ToDouble(this.NumberLabel.Text); }
            // Rounds to three decimals, so after setting 2.34567 the getter returns 2.346.
            set { this.NumberLabel.Text = value.ToString("0.000"); }
        }

        public Color Colour
        {
            get { return this.ColourPictureBox.BackColor; }
            set { this.ColourPictureBox.BackColor = value; }
        }



        public new event EventHandler ColourClick;


        public ColouredHarmonicControl()
        {
            this.InitializeComponent();

            this.Initialize();
        }


        private void Initialize()
        {
            this.Number = 1.0D;
            this.Colour = Color.White;
        }


        protected void OnColourClick(Object Sender, EventArgs EventArguments)
        {
            if (this.ColourClick != null)
            {
                this.ColourClick(Sender, EventArguments);
            }
        }


        private void ColourPictureBox_Click(Object sender, EventArgs e)
        {
            this.OnColourClick(sender, e);
        }
    }
}
