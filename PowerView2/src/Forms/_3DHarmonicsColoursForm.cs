/*
 * Dialog for editing the colour of each harmonic in one of four channels. Before it is shown,
 * callers set the absolute range, build the channels, pick a channel and harmonic window, and set
 * the spacing and label. On Load it rebuilds one ColouredHarmonicControl per harmonic the channel
 * yields for that window, and keeps them in a list in the same order. Closing with OK walks the
 * same channel and window again and copies each control's colour back by position. Cancel writes
 * nothing, and the next Load rebuilds the controls from the channel's stored colours.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;

using PowerView2.Controls;
using PowerView2.Elements;

namespace PowerView2.Forms
{
    public partial class _3DHarmonicsColoursForm : Form
    {
        #region Constants
        /// <summary>
        /// Sizes the channel array and bounds the loop in CreateColouredHarmonicChannels, which
        /// reads ChannelDefaultColourMapping with the same index, so it must not exceed that
        /// array's length.
        /// </summary>
        private const int NumberOfChannels = 4;
        private static readonly Color[] ChannelDefaultColourMapping = new Color[] { Color.Red,
                                                                                    Color.Yellow,
                                                                                    Color.Blue,
                                                                                    Color.Green };
        #endregion
        #region Properties
        /// <summary>
        /// Returns the array itself, so changes made by the dialog show through it.
        /// </summary>
        public ColouredHarmonicChannel[] ColouredHarmonicChannels
        {
            get
            {
                return _ColouredHarmonicChannels;
            }
            set
            {
                _ColouredHarmonicChannels = value;
            }
        }
        #endregion
        #region Attributes

        // Harmonic Channels
        private ColouredHarmonicChannel[] _ColouredHarmonicChannels =
            new ColouredHarmonicChannel[NumberOfChannels];
        /// <summary>
        /// Rows in the order the current channel yields its harmonics. BackupHarmonicColours uses
        /// the callback's count argument as an index into this list.
        /// </summary>
        private List<ColouredHarmonicControl> CurrentColouredHarmonicControls =
            new List<ColouredHarmonicControl>();

        // Absolute Harmonics
        private int AbsoluteMinimumHarmonic;
        /// <summary>
        /// Passed to every channel's constructor; CreateColouredHarmonicChannels reads them, so
        /// SetAbsoluteHarmonics must be called first.
        /// </summary>
        private int AbsoluteMaximumHarmonic;

        // Current Harmonics
        private int CurrentHarmonicChannel;
        /// <summary>
        /// The window passed to ProcessColouredHarmonics to pick the harmonics shown.
        /// CurrentHarmonicChannel is 1-based and is reduced by one wherever it indexes the channel
        /// array.
        /// </summary>
        private double CurrentMinimumHarmonic;
        private double CurrentMaximumHarmonic;

        // Harmonic Spacing
        private int HarmonicSpacing;

        #endregion
        #region Constructors
        public _3DHarmonicsColoursForm()
        {
            InitializeComponent();
        }
        #endregion
        #region Methods

        // Event Handlers

        private void ConnectClickEventHandler(Control CurrentControl)
        {
            // Recursion wires Control_Click to this control and every descendant.
            if (CurrentControl != null)
            {
                // Connect self
                CurrentControl.Click += new EventHandler(Control_Click);

                // Connect children
                foreach (Control SubControl in CurrentControl.Controls)
                {
                    // Each visit adds one more subscription, so a control visited twice would run
                    // the handler twice.
                    ConnectClickEventHandler(SubControl);
                }
            }
        }
        /// <summary>
        /// Skips the control itself. The flow panel's own Click is already wired in the designer,
        /// and wiring it here would add a second handler.
        /// </summary>
        private void ConnectChildrenClickEventHandler(Control CurrentControl)
        {
            if (CurrentControl != null)
            {
                // Connect children
                foreach (Control SubControl in CurrentControl.Controls)
                {
                    ConnectClickEventHandler(SubControl);
                }
            }
        }

        // Methods

        private void CreateColouredHarmonicControls()
        {
            // Creates one row per harmonic in the window. The number shown is the stored number
            // times HarmonicSpacing; for example, harmonic 3 with spacing 2 shows 6, and with
            // spacing left at 0 every row shows 0.
            _ColouredHarmonicChannels[CurrentHarmonicChannel - 1].ProcessColouredHarmonics(CurrentMinimumHarmonic, CurrentMaximumHarmonic,
                (CurrentColouredHarmonic, AmountProcessed) =>
                {
                    // Create
                    var CurrentColouredHarmonicControl = new ColouredHarmonicControl();

                    // Populate
                    CurrentColouredHarmonicControl.Number = CurrentColouredHarmonic.Number * HarmonicSpacing;
                    // The colour is copied into the row, so edits stay in the row until OK writes
                    // them back.
                    CurrentColouredHarmonicControl.Colour = CurrentColouredHarmonic.Colour;

                    // Event Handler
                    CurrentColouredHarmonicControl.ColourClick += new EventHandler(CurrentColouredHarmonicControl_ColourClick);

                    // Add List
                    CurrentColouredHarmonicControls.Add(CurrentColouredHarmonicControl);

                    // Add to flow panel
                    HarmonicsFlowLayoutPanel.Controls.Add(CurrentColouredHarmonicControl);
                });

            // Runs after every row is added, so clicks on any part of any row also move focus to
            // the panel.
            ConnectChildrenClickEventHandler(HarmonicsFlowLayoutPanel);
        }
        /// <summary>
        /// Empties the list and removes and disposes every row in the panel.
        /// </summary>
        private void DestroyColouredHarmonicControls()
        {
            // Empty list
            CurrentColouredHarmonicControls.Clear();

            // Empty flow panel
            while (HarmonicsFlowLayoutPanel.Controls.Count > 0)
            {
                // Taking the last child each time means removing it never shifts the index of the
                // children still to be removed.
                int Identifier = HarmonicsFlowLayoutPanel.Controls.Count - 1;
                Control CurrentControl = HarmonicsFlowLayoutPanel.Controls[Identifier];

                HarmonicsFlowLayoutPanel.Controls.Remove(CurrentControl);
                // Removing a control from Controls does not dispose it, so it is disposed
                // explicitly.
                CurrentControl.Dispose();
            }
        }
        /// <summary>
        /// Relies on the channel and window matching those used at Load. Only then does the walk
        /// visit harmonics in the list's order, so that row N's colour goes to the Nth harmonic.
        /// </summary>
        private void BackupHarmonicColours()
        {
            _ColouredHarmonicChannels[CurrentHarmonicChannel - 1].ProcessColouredHarmonics(CurrentMinimumHarmonic, CurrentMaximumHarmonic,
                (CurrentColouredHarmonic, AmountProcessed) =>
                    {
                        // Copy over color
                        CurrentColouredHarmonic.Colour = CurrentColouredHarmonicControls[AmountProcessed].Colour;
                    });
        }

        /// <summary>
        /// Only stores the range; it takes effect the next time CreateColouredHarmonicChannels
        /// runs.
        /// </summary>
        public void SetAbsoluteHarmonics(int TheAbsoluteMinimumHarmonic,
                                         int TheAbsoluteMaximumHarmonic)
        {
            AbsoluteMinimumHarmonic = TheAbsoluteMinimumHarmonic;
            AbsoluteMaximumHarmonic = TheAbsoluteMaximumHarmonic;
        }
        /// <summary>
        /// Replaces all four channels with new ones, dropping any edited colours. Loop index 0
        /// becomes channel 1 in red, and index 3 becomes channel 4 in green.
        /// </summary>
        public void CreateColouredHarmonicChannels(int TheNumberOfWaves)
        {
            for (int i = 0; i < NumberOfChannels; i++)
            {
                _ColouredHarmonicChannels[i] =
                    new ColouredHarmonicChannel(i + 1, AbsoluteMinimumHarmonic, AbsoluteMaximumHarmonic, TheNumberOfWaves,
                                                ChannelDefaultColourMapping[i]);
            }
        }
        /// <summary>
        /// The channel number is 1-based, so 2 selects array element 1. A value outside 1 to 4
        /// makes later array access throw IndexOutOfRangeException.
        /// </summary>
        public void SetCurrentHarmonics(int TheCurrentHarmonicChannel,
                                        double TheCurrentMinimumHarmonic,
                                        double TheCurrentMaximumHarmonic)
        {
            CurrentHarmonicChannel = TheCurrentHarmonicChannel;
            CurrentMinimumHarmonic = TheCurrentMinimumHarmonic;
            CurrentMaximumHarmonic = TheCurrentMaximumHarmonic;
        }
        /// <summary>
        /// The spacing scales the numbers shown on rows, and the label becomes the column heading
        /// above them.
        /// </summary>
        public void SetHarmonicSpacingAndLabel(int TheHarmonicSpacing,
                                               string TheHarmonicLabel)
        {
            HarmonicSpacing = TheHarmonicSpacing;
            HarmonicLabel.Text = TheHarmonicLabel;
        }

        /// <summary>
        /// Lets callers walk the current channel's harmonics in the same window the dialog shows,
        /// for example to read colours after OK.
        /// </summary>
        public void ProcessCurrentColouredHarmonics(Action<ColouredHarmonic, int> ProcessColouredHarmonic)
        {
            _ColouredHarmonicChannels[CurrentHarmonicChannel - 1].ProcessColouredHarmonics(CurrentMinimumHarmonic, CurrentMaximumHarmonic,
                ProcessColouredHarmonic);
        }
        #endregion
        #region Event Handlers

        // Form: Harmonics Colours
        private void _3DHarmonicsColoursForm_Load(object sender, EventArgs e)
        {
            // Focus
            OKButton.Select();

            // Create Colour Controls
            DestroyColouredHarmonicControls();
            // Old rows are destroyed first so that reopening the dialog neither stacks duplicate
            // rows nor offsets the list's indices.
            CreateColouredHarmonicControls();

            // Focus the Panel
            HarmonicsFlowLayoutPanel.Select();
         }
        /// <summary>
        /// Edits reach the channel only on OK. Any other result leaves the channel as it was, and
        /// the next Load discards the rows.
        /// </summary>
        private void _3DHarmonicsColoursForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Focus
            OKButton.Select();

            // Backup ... or Restore is performed from Initial State
            if (DialogResult == DialogResult.OK)
            {
                // Must run before the rows are destroyed by the next Load.
                BackupHarmonicColours();
            }
        }

        // Controls: CurrentColouredHarmonicControl
        private void CurrentColouredHarmonicControl_ColourClick(object sender, EventArgs e)
        {
            // Parameters
            var CurrentColouredPictureBox = (PictureBox) sender;

            // Select the appropriate Color
            HarmonicColorDialog.Color = CurrentColouredPictureBox.BackColor;

            // Open the Harmonic Color Dialog Box
            if (HarmonicColorDialog.ShowDialog() == DialogResult.OK)
            {
                // Copy from Color Dialog Box to Channel
                CurrentColouredPictureBox.BackColor = HarmonicColorDialog.Color;
            }
        }

        // Control: Generic Click Handler - Deals with Clicks Outside Elements
        private void Control_Click(object sender, EventArgs e)
        {
            // Focus moves to the scrollable panel, whichever child or empty area was clicked.
            HarmonicsFlowLayoutPanel.Select();
        }

        // Button: OK
        private void OKButton_Click(object sender, EventArgs e)
        {
            // Set in code because the designer gives OKButton no DialogResult. FormClosing checks
            // this value to decide whether to copy colours back.
            DialogResult = DialogResult.OK;
            Close();
        }
        #endregion
    }
}
