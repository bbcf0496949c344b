using System;
using System.Windows.Forms;

using PowerView2.Controls.UDF.Other;

namespace PowerView2.Controls.UDF.Tab_Page_Contents
{
    /// <summary>
    /// The phase swap adjustment of a file: the voltage and the current channels, each as the
    /// recorded order on the left and the swapped order on the right.
    /// </summary>
    public class UDFPhaseSwapContent : UDFTabPageContent
    {
        #region Private Fields



        private readonly UDFPhaseSwapDisplay VUDFPhaseSwapDisplay = new UDFPhaseSwapDisplay { Dock = DockStyle.Left };
        private readonly UDFPhaseSwapDisplay IUDFPhaseSwapDisplay = new UDFPhaseSwapDisplay { Dock = DockStyle.Left };



        #endregion

        #region Public Properties



        public override String Description { get { return "Phase Swap"; } }



        #endregion

        #region Public Constructors



        public UDFPhaseSwapContent()
        {
            this.Controls.Add(this.IUDFPhaseSwapDisplay);
            this.Controls.Add(this.VUDFPhaseSwapDisplay);
        }



        #endregion

        #region Public Methods



        /// <summary>
        /// Shows the file's swaps; a file whose phase swap section is not filled shows the channels
        /// in their recorded order.
        /// </summary>
        public override void SetFile(FileBase TheFile)
        {
            var TheTrendConfiguration = Preferences.GetDefaultConfiguration().Regular;
            this.VUDFPhaseSwapDisplay.SetTrendConfiguration(TheTrendConfiguration);
            this.IUDFPhaseSwapDisplay.SetTrendConfiguration(TheTrendConfiguration);

            this.VUDFPhaseSwapDisplay.SetForVoltage(TheFile);
            this.IUDFPhaseSwapDisplay.SetForCurrent(TheFile);

            if (TheFile.UDF.PhaseSwap.Available)
            {
                this.VUDFPhaseSwapDisplay.SetSwapDetails(TheFile.UDF.PhaseSwap.VSwapDetails);
                this.IUDFPhaseSwapDisplay.SetSwapDetails(TheFile.UDF.PhaseSwap.ISwapDetails);
            }
        }



        #endregion
    }
}
