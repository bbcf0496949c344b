/*
 * Shows how up to four voltage or current channels are routed: a left column of source boxes, a
 * middle column of connector lines and a right column of destination boxes whose order and
 * Inverted marks reflect a phase swap. A caller first picks the channel kind with SetForVoltage or
 * SetForCurrent, which restore the right column to 1-4 order, relabel every box and hide rows
 * beyond the file's channel count. SetSwapDetails then reorders the right column, and
 * SetTrendConfiguration colours both box columns. Calling SetForVoltage or SetForCurrent again
 * puts the right boxes back in 1-4 order but leaves their Inverted marks as they were.
 */
using System;
using System.Windows.Forms;

using PowerView2.Configurations;

using PQProFramework.Elements.UDF.Phase_Swap;

namespace PowerView2.Controls.UDF.Other
{
    public partial class UDFPhaseSwapDisplay : UserControl
    {
        #region Public Constructors



        public UDFPhaseSwapDisplay() { InitializeComponent(); }



        #endregion

        #region Private Methods



        /// <summary>
        /// Moves the right boxes back to order 1-4 so a reordering from an earlier SetSwapDetails
        /// does not carry over. It labels both box columns with the symbol plus the channel number,
        /// so "V" gives V1 to V4. Inverted flags are not touched here.
        /// </summary>
        private void SetDefault(String TheSymbol)
        {
            this.RFlowLayoutPanel.Controls.SetChildIndex(this._1UDFCTBox, 0);
            this.RFlowLayoutPanel.Controls.SetChildIndex(this._2UDFCTBox, 1);
            this.RFlowLayoutPanel.Controls.SetChildIndex(this._3UDFCTBox, 2);
            this.RFlowLayoutPanel.Controls.SetChildIndex(this._4UDFCTBox, 3);

            this._1UDFTCBox.TText = TheSymbol + "1";
            this._2UDFTCBox.TText = TheSymbol + "2";
            this._3UDFTCBox.TText = TheSymbol + "3";
            this._4UDFTCBox.TText = TheSymbol + "4";

            this._1UDFCTBox.TText = TheSymbol + "1";
            this._2UDFCTBox.TText = TheSymbol + "2";
            this._3UDFCTBox.TText = TheSymbol + "3";
            this._4UDFCTBox.TText = TheSymbol + "4";
        }

        /// <summary>
        /// A left box and the right box with the same number get the same channel colour, so a
        /// right box keeps its colour wherever SetSwapDetails moves it.
        /// </summary>
        public void SetTrendConfiguration(TrendConfiguration TheTrendConfiguration)
        {
            this._1UDFTCBox.CColour = TheTrendConfiguration.CH1Colour;
            this._2UDFTCBox.CColour = TheTrendConfiguration.CH2Colour;
            this._3UDFTCBox.CColour = TheTrendConfiguration.CH3Colour;
            this._4UDFTCBox.CColour = TheTrendConfiguration.CH4Colour;

            this._1UDFCTBox.CColour = TheTrendConfiguration.CH1Colour;
            this._2UDFCTBox.CColour = TheTrendConfiguration.CH2Colour;
            this._3UDFCTBox.CColour = TheTrendConfiguration.CH3Colour;
            this._4UDFCTBox.CColour = TheTrendConfiguration.CH4Colour;
        }



        #endregion

        #region Public Methods



        /// <summary>
        /// Shows one row for each voltage channel the file reports. With 3 channels, rows 1-3 are
        /// visible in all three columns and row 4 is hidden. A count above 4 shows all four rows,
        /// and 0 or less hides them all.
        /// </summary>
        public void SetForVoltage(FileBase TheFile)
        {
            Int32 NumVChan = TheFile.GetNumVChan();

            SetDefault(TheSymbol: "V");

            this._1UDFTCBox.Visible = NumVChan >= 1;
            this._2UDFTCBox.Visible = NumVChan >= 2;
            this._3UDFTCBox.Visible = NumVChan >= 3;
            this._4UDFTCBox.Visible = NumVChan >= 4;

            this._1UDFLBox.Visible  = NumVChan >= 1;
            this._2UDFLBox.Visible  = NumVChan >= 2;
            this._3UDFLBox.Visible  = NumVChan >= 3;
            this._4UDFLBox.Visible  = NumVChan >= 4;

            this._1UDFCTBox.Visible = NumVChan >= 1;
            this._2UDFCTBox.Visible = NumVChan >= 2;
            this._3UDFCTBox.Visible = NumVChan >= 3;
            this._4UDFCTBox.Visible = NumVChan >= 4;
        }
        /// <summary>
        /// Works like SetForVoltage but uses the file's current channel count and the "I" symbol.
        /// </summary>
        public void SetForCurrent(FileBase TheFile)
        {
            Int32 NumVChan = TheFile.GetNumIChan();

            SetDefault(TheSymbol: "I");

            this._1UDFTCBox.Visible = NumVChan >= 1;
            this._2UDFTCBox.Visible = NumVChan >= 2;
            this._3UDFTCBox.Visible = NumVChan >= 3;
            this._4UDFTCBox.Visible = NumVChan >= 4;

            this._1UDFLBox.Visible  = NumVChan >= 1;
            this._2UDFLBox.Visible  = NumVChan >= 2;
            this._3UDFLBox.Visible  = NumVChan >= 3;
            this._4UDFLBox.Visible  = NumVChan >= 4;

            this._1UDFCTBox.Visible = NumVChan >= 1;
            this._2UDFCTBox.Visible = NumVChan >= 2;
            this._3UDFCTBox.Visible = NumVChan >= 3;
            this._4UDFCTBox.Visible = NumVChan >= 4;
        }

        /// <summary>
        /// Entry k of the swap details names, by its 1-based Number, the right box to show at row
        /// k. For example, if entry 1 targets channel 3, the X3 box moves to the top. A Number
        /// outside 1-4 makes the array index throw. The moves run in row order, so with four
        /// distinct numbers the final order matches the entries.
        /// </summary>
        public void SetSwapDetails(UDFSwapDetails TheSwapDetails)
        {
            UDFCTBox[]   UDFCTBoxes = new UDFCTBox[] { this._1UDFCTBox, this._2UDFCTBox, this._3UDFCTBox, this._4UDFCTBox };
            UDFPhaseTarget Target1 = TheSwapDetails._1.Target,
                           Target2 = TheSwapDetails._2.Target,
                           Target3 = TheSwapDetails._3.Target,
                           Target4 = TheSwapDetails._4.Target;

            this.RFlowLayoutPanel.Controls.SetChildIndex(UDFCTBoxes[Target1.Number - 1], 0);
            this.RFlowLayoutPanel.Controls.SetChildIndex(UDFCTBoxes[Target2.Number - 1], 1);
            this.RFlowLayoutPanel.Controls.SetChildIndex(UDFCTBoxes[Target3.Number - 1], 2);
            this.RFlowLayoutPanel.Controls.SetChildIndex(UDFCTBoxes[Target4.Number - 1], 3);

            // The Inverted mark is set on the moved box itself, so the mark travels with that box.
            UDFCTBoxes[Target1.Number - 1].Inverted = Target1.Inverted;
            UDFCTBoxes[Target2.Number - 1].Inverted = Target2.Inverted;
            UDFCTBoxes[Target3.Number - 1].Inverted = Target3.Inverted;
            UDFCTBoxes[Target4.Number - 1].Inverted = Target4.Inverted; 
        }



        #endregion
    }
}
