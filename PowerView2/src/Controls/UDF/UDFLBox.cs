/*
 * A strip that draws one horizontal line through its vertical middle in the shared border colour.
 * It sits between the two box columns of UDFPhaseSwapDisplay.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PowerView2.Controls.UDF
{
    public partial class UDFLBox : UserControl
    {
        #region Static Public Fields



        static public readonly Color BorderColour = UDFTCBox.BorderColour;



        #endregion

        #region Public Constructors



        public UDFLBox()
        {
            this.InitializeComponent();
        }



        #endregion

        #region Event Handlers



        /// <summary>
        /// The line uses this control's size rather than the panel's. At 200x25 it runs across the
        /// full width at y = 12.5.
        /// </summary>
        private void MainPanel_Paint(Object sender, PaintEventArgs e) { using (Pen Pen = new Pen(BorderColour, 1)) e.Graphics.DrawLine(Pen, 0, this.Height / 2F, this.Width, this.Height / 2F); }



        #endregion
    }
}
