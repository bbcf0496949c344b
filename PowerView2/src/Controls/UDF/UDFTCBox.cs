/*
 * A fixed-size box that pairs a channel label with a colour swatch on a light grey background
 * inside a gray 2-pixel frame. Its static colours are the ones UDFCTBox and UDFLBox reuse.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PowerView2.Controls.UDF
{
    public partial class UDFTCBox : UserControl
    {
        #region Static Public Fields



        /// <summary>
        /// UDFCTBox and UDFLBox copy these in their static initialisers, so changing them restyles
        /// all three box kinds.
        /// </summary>
        static public readonly Color BackgroundColour = Color.LightGray;
        static public readonly Color BorderColour = Color.Gray;



        #endregion

        #region Public Properties



        /// <summary>
        /// Both properties pass straight through to the child controls and keep no state of their
        /// own.
        /// </summary>
        public String TText { get { return TLabel.Text; } set { TLabel.Text = value; } }
        public Color CColour { get { return CPanel.BackColor; } set { CPanel.BackColor = value; } }



        #endregion

        #region Public Constructors



        public UDFTCBox()
        {
            InitializeComponent();

            Initialize();
        }

        private void Initialize() { this.MainTableLayoutPanel.BackColor = BackgroundColour; }



        #endregion

        #region Event Handlers



        /// <summary>
        /// The frame follows this control's client rectangle but is drawn on the table, which sits
        /// at the origin and matches the box's 65x25 design size.
        /// </summary>
        private void MainTableLayoutPanel_Paint(Object sender, PaintEventArgs e) { using (Pen Pen = new Pen(BorderColour, 2)) e.Graphics.DrawRectangle(Pen, this.ClientRectangle); }



        #endregion
    }
}
