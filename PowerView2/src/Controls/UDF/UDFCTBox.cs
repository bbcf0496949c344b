/*
 * A one-row box with a colour swatch, a channel label and an optional "Inverted" label, drawn in
 * the background and border colours of UDFTCBox. Mouse presses on the table, swatch or channel
 * label are raised again as the box's own MouseDown, so a parent can handle a press on most of the
 * box.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PowerView2.Controls.UDF
{
    public partial class UDFCTBox : UserControl
    {
        #region Static Public Fields



        static public readonly Color BackgroundColour = UDFTCBox.BackgroundColour;
        static public readonly Color BorderColour = UDFTCBox.BorderColour;



        #endregion

        #region Public Properties



        public Color CColour { get { return CPanel.BackColor; } set { CPanel.BackColor = value; } }
        public string TText { get { return TLabel.Text; } set { TLabel.Text = value; } }
        /// <summary>
        /// The flag is stored as the label's Enabled state and also sets its Visible, so false
        /// hides the label.
        /// </summary>
        public bool Inverted
        {
            get { return InvertedLabel.Enabled; }
            set { InvertedLabel.Enabled = value; InvertedLabel.Visible = value; }
        }



        #endregion

        #region Public Constructors



        public UDFCTBox()
        {
            InitializeComponent();

            Initialize();
        }

        private void Initialize() { this.MainTableLayoutPanel.BackColor = BackgroundColour; this.Inverted = false; }



        #endregion

        #region Event Handlers



        private void MainTableLayoutPanel_Paint(Object sender, PaintEventArgs e) { using (Pen Pen = new Pen(BorderColour, 2)) e.Graphics.DrawRectangle(Pen, this.ClientRectangle); }
        /// <summary>
        /// The Inverted label is not wired to this handler, so presses on it are not forwarded.
        /// </summary>
        private void Control_MouseDown(Object sender, MouseEventArgs e) { this.OnMouseDown(e); }



        #endregion
    }
}
