using System.Windows.Forms;

namespace PowerView2
{
    /// <summary>
    /// Class to set the properties and styles for the graph.
    /// </summary>
    public partial class GraphSettings : PopupForm
    {
        /// <summary>
        /// Auxiliary class to handle harmonics settings.
        /// </summary>
        public class Harmonics
        {
            /// <summary>
            /// Setting for the harmonic in the left side of the chart.
            /// </summary>
            public Controls.HarmonicsSelector.State LState { get; private set; }
            /// <summary>
            /// Setting for the harmonic in the right side of the chart.
            /// </summary>
            public Controls.HarmonicsSelector.State RState { get; private set; }

            /// <summary>
            /// Constructor.
            /// </summary>
            public Harmonics(Controls.HarmonicsSelector.State TheLState, Controls.HarmonicsSelector.State TheRState)
            {
                // The setters are private, so this constructor is the only place the pair is
                // assigned; after construction a Harmonics object keeps the same left and right
                // settings.
                LState = TheLState;
                // No check is made on either argument, so whatever the caller passes for the right
                // side is stored as is.
                RState = TheRState;
            }
        }
    }
}
