using System.Windows.Forms;

namespace PowerView2.Controls {
    /// <summary>
    /// Represents a graph of PQProGraph used to visualize 3D waveforms.
    /// </summary>
    public partial class _3DHarmonicsGraph : Gigasoft.ProEssentials.Pe3do {
        #region Methods
        private void InitializeComponent() {
        }
        #endregion
    }
}
