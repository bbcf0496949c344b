/*
 * Draws three voltage and three current phasors as arrows on a ProEssentials chart, with a
 * four-row table underneath showing each one's colour, label, magnitude and angle. Callers first
 * set labels, visibility, precisions, units and automatic maxima through the Preset methods, then
 * call SetVectors for each update. SetVectors clears the chart, sets the axis ranges from the
 * shared axis dialog and fills the annotations and the table column of every visible phasor
 * through SetVector. A right-click opens that same dialog. TakeSnapshot renders a copy with a
 * white background for export and then restores the normal colours.
 */
using Gigasoft.ProEssentials;
using Gigasoft.ProEssentials.Enums;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using PowerView2.Forms.Bluetooth;

using Mathematic = PQProFramework.Mathematics;
using MathExtension = PQProFramework.Extensions.MathExtension;

namespace PowerView2.Controls.EP.Helper {
    public class EPVectorGraph : Pepso {
        #region Public Constants

        /// <summary>
        /// SetVectors adds these two counts to get the subset count, and the last CurrentAmount
        /// subsets go on the right Y axis. SetVector also hard-codes 3 as the boundary between
        /// voltages and currents.
        /// </summary>
        public const int VoltageAmount = 3;
        public const int CurrentAmount = 3;

        public const int StartAnnotationIndex = 0;
        /// <summary>
        /// Each phasor uses two consecutive graph annotations, an arrow start and a stick end, so
        /// phasor i owns annotation slots 2i and 2i+1 (see ToAnnotationIndex).
        /// </summary>
        public const int AnnotationIndicesPerVector = 2;

        /// <summary>
        /// Used as the null marker for both X and Y data, so a point holding this value is treated
        /// as missing instead of being plotted at -999.
        /// </summary>
        public const double NullDataValue = -999;

        #endregion

        #region Private Constant Properties

        /// <summary>
        /// Text colour for table rows 1 to 3. TakeSnapshot switches these rows to black and then
        /// resets them to this value.
        /// </summary>
        private static readonly Color TableTextColour = Color.White;

        #endregion

        #region Public Constant Properties

        /// <summary>
        /// Only indices 0 to 2 are read. Voltage n and current n therefore share a colour and are
        /// told apart by their left or right arrow style.
        /// </summary>
        public static readonly Color[] Colours = EPWaveformGraph.Colours;

        #endregion

        #region Private Properties

        /// <summary>
        /// Six entries in the order V1, V2, V3, I1, I2, I3. Null until PresetVectorsLabels runs,
        /// and SetVector indexes it without a check, so it must be set before the first SetVectors.
        /// </summary>
        private string[] Labels = null;

        /// <summary>
        /// Same order and precondition as Labels. A false entry makes SetVector skip that phasor
        /// entirely, so its annotation slots and table column stay empty after Clear.
        /// </summary>
        private bool[] Shows = null;

        /// <summary>
        /// One dialog instance lives for the control's whole lifetime. It holds the number format
        /// strings (LPrecision for voltage, RPrecision for current) and the tracked axis maxima
        /// that SetVectors reads.
        /// </summary>
        private readonly BTVectorYAxesForm MainBTYAxesForm = new BTVectorYAxesForm();

        /// <summary>
        /// Units are appended to table magnitudes and used in the dialog's axis labels. They stay
        /// null until PresetVIUnits is called.
        /// </summary>
        private string VUnit;
        private string IUnit;

        #endregion

        #region Public Properties

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new Color BackColor {
            get { return base.BackColor; }
            set { throw new NotSupportedException(@"The BackColor can not be changed."); }
        }

        #endregion

        #region Private Variables

        /// <summary>
        /// True until the first SetVectors call, which initialises the axis dialog once and then
        /// clears this flag.
        /// </summary>
        private bool First = true;

        #endregion

        #region Initializers

        public EPVectorGraph() {
            InitializeComponent();

            Initialize();
        }

        private void Initialize() {
            // Must run before the reads of BackColor below, which return base.BackColor and would
            // otherwise pick up the default colour instead of black.
            base.BackColor = Color.Black;
            
            #region PeData Configuration

            PeData.NullDataValueX = NullDataValue;
            PeData.NullDataValue = NullDataValue;
            PeData.UsingXDataii = false;
            PeData.UsingYDataii = false;
            PeData.SequentialDataX = SequentialData.CONST_ZERO;
            // The Y ranges come from ManualMinY/ManualMaxY and their right-axis counterparts,
            // which Clear and SetVectors set explicitly.
            PeData.AutoScaleData = false; //Important for Magnitude Angle Diagram

            PeData.SpeedBoost = 10;
            #endregion

            #region PeColor Configuration

            PeColor.GraphBackground = BackColor;
            PeColor.GraphForeground = Color.White;
            PeColor.Desk = BackColor;

            #endregion

            #region PePlot Configuration

            PePlot.DataShadows = DataShadows.CONST_NONE;

            #endregion

            #region PeConfigure Configuration

            PeConfigure.RenderEngine = RenderEngine.CONST_GDIPLUS;

            PeConfigure.BorderTypes = TABorder.CONST_NO_BORDER;
            PeConfigure.AntiAliasGraphics = false;
            PeConfigure.AntiAliasText = false;
            PeConfigure.PrepareImages = true;
            PeConfigure.CacheBmp = true;

            #endregion

            #region PeUserInterface Configuration

            PeUserInterface.Dialog.Page1 = false;
            PeUserInterface.Dialog.Page2 = false;
            PeUserInterface.Dialog.PlotCustomization = false;
            PeUserInterface.Dialog.Subsets = false;
            PeUserInterface.Dialog.Font = false;
            PeUserInterface.Dialog.Color = false;
            PeUserInterface.Dialog.Style = false;

            PeUserInterface.Menu.Show = false;

            PeUserInterface.Allow.ZoomStyle = ZoomStyle.CONST_BY_MOUSE;
            PeUserInterface.Allow.UserInterface = AllowUserInterface.CONST_ALLOW_ZOOMING_AND_SCROLLING;

            #endregion

            #region PeAnnotation Configuration

            PeAnnotation.InFront = true; //Important
            PeAnnotation.Show = true;

            PeAnnotation.Table.Show = true;

            PeAnnotation.Table.Font = @"Courier New";
            PeAnnotation.Table.BackColor = BackColor;
            PeAnnotation.Table.Location = TALocation.CONST_BOTTOM;
            PeAnnotation.Table.Border = TABorder.CONST_NO_BORDER;

            #endregion

            #region PeString Configuration

            PeString.MainTitle = @" "; //  This string is printed at the top of the graph.  Initialize to " ".
            PeString.SubTitle = string.Empty;

            PeString.TextShadows = TextShadows.CONST_NONE;
            PeString.TruncateTitles = true;

            #endregion

            #region Clear

            // Leaves the control with no data, no table columns and both axes fixed at 0 to 100
            // until the first SetVectors call.
            Clear();

            #endregion
        }

        #endregion

        #region Private Functions

        /// <summary>
        /// Only shows the modal dialog and does not redraw. New maxima and precisions take effect
        /// on the next SetVectors call, which reads them from the dialog.
        /// </summary>
        private void ModifyYAxes() {
            MainBTYAxesForm.SetLabels(string.Format(@"Voltage ({0})", VUnit), string.Format(@"Current ({0})", IUnit));

            MainBTYAxesForm.ShowDialog();
        }

        /// <summary>
        /// Converts the phasor to magnitude M and to its Angle() converted to degrees by RADToDEG,
        /// then writes two annotations and table column TheIndex. For example, TheIndex 4 (I2) with
        /// phasor 0+50j gives M 50 and Theta 90. It uses Colours[1], right-side arrow types,
        /// RPrecision and IUnit, and annotation slots 8 and 9.
        /// </summary>
        private void SetVector(Mathematic.Complex ThePhasor, int TheIndex) {
            string TheLabel = Labels[TheIndex];
            bool TheShow = Shows[TheIndex];

            Color TheColour;
            
            string ThePrecision, TheUnit;
            GraphAnnotationType TheVectorAnnotationType, TheStickAnnotationType;
            LegendAnnotationType TheTableAnnotationType;
            
            double M = ThePhasor.Magnitude();
            double Theta = MathExtension.RADToDEG(ThePhasor.Angle());

            int TheAnnotationIndex = ToAnnotationIndex(TheIndex);
            
            // Indices 0 to 2 are voltages drawn against the left axis style; indices 3 to 5 are
            // currents drawn against the right axis style.
            if (TheIndex < 3) { //Voltages
                TheColour = Colours[TheIndex];

                ThePrecision = MainBTYAxesForm.LPrecision;
                TheUnit = VUnit;

                TheVectorAnnotationType = GraphAnnotationType.CONST_VECTOR_LEFT;
                TheStickAnnotationType = GraphAnnotationType.CONST_STICK_END_DBL_ARROW_LEFT;
                TheTableAnnotationType = LegendAnnotationType.CONST_VECTOR_LEFT;
            } else { //Currents
                TheColour = Colours[TheIndex - 3];

                ThePrecision = MainBTYAxesForm.RPrecision;
                TheUnit = IUnit;

                TheVectorAnnotationType = GraphAnnotationType.CONST_VECTOR_RIGHT;
                TheStickAnnotationType = GraphAnnotationType.CONST_STICK_END_DBL_ARROW_RIGHT;
                TheTableAnnotationType = LegendAnnotationType.CONST_VECTOR_RIGHT;
            }

            if (TheShow) {
                #region Vectors

                PeAnnotation.Graph.Color[TheAnnotationIndex] = TheColour;
                PeAnnotation.Graph.Text[TheAnnotationIndex] = string.Empty;
                PeAnnotation.Graph.Type[TheAnnotationIndex] = (int)TheVectorAnnotationType;
                // The pair shares angle Theta. The first annotation sits at radius 0 and the
                // second at radius M, so together they form one arrow from the centre out to the
                // phasor's tip.
                PeAnnotation.Graph.X[TheAnnotationIndex] = Theta;
                PeAnnotation.Graph.Y[TheAnnotationIndex] = 0;

                PeAnnotation.Graph.Color[TheAnnotationIndex + 1] = TheColour;
                PeAnnotation.Graph.Text[TheAnnotationIndex + 1] = string.Empty;
                PeAnnotation.Graph.Type[TheAnnotationIndex + 1] = (int)TheStickAnnotationType;
                PeAnnotation.Graph.X[TheAnnotationIndex + 1] = Theta;
                PeAnnotation.Graph.Y[TheAnnotationIndex + 1] = M;

                #endregion

                #region Table

                //First Row: Colors
                PeAnnotation.Table.Color[0, TheIndex] = TheColour;
                // Row 0 holds no text, only an arrow swatch in the phasor's colour, whose type
                // matches the left or right arrow on the graph.
                PeAnnotation.Table.Justification[0, TheIndex] = TAJustification.CONST_CENTER;
                PeAnnotation.Table.Type[0, TheIndex] = TheTableAnnotationType;

                //Second Row: Labels
                PeAnnotation.Table.Color[1, TheIndex] = TableTextColour;
                PeAnnotation.Table.Bold[1, TheIndex] = true;
                PeAnnotation.Table.Justification[1, TheIndex] = TAJustification.CONST_CENTER;
                PeAnnotation.Table.Text[1, TheIndex] = TheLabel;

                //Third Row: Magnitudes
                PeAnnotation.Table.Color[2, TheIndex] = TableTextColour;
                PeAnnotation.Table.Justification[2, TheIndex] = TAJustification.CONST_RIGHT;
                // ThePrecision is passed to double.ToString as a format string. For example, "F2"
                // with unit "V" turns 230.456 into "230.46 V".
                PeAnnotation.Table.Text[2, TheIndex] = M.ToString(ThePrecision) + @" " + TheUnit;

                //Fourth Row: Angles
                PeAnnotation.Table.Color[3, TheIndex] = TableTextColour;
                PeAnnotation.Table.Justification[3, TheIndex] = TAJustification.CONST_RIGHT;
                // The angle always uses one decimal place, so 90 becomes "90.0 °", whatever
                // precision the dialog holds.
                PeAnnotation.Table.Text[3, TheIndex] = Theta.ToString(@"F1") + @" °";

                #endregion
            }
        }

        #endregion

        #region Control Overwrites

        protected override void OnMouseDown(MouseEventArgs e) {
            if (e.Button == MouseButtons.Right) {
                // GetRectTA gives the table's rectangle, and only its bottom edge is compared, so
                // the horizontal position of the click does not matter.
                Rectangle TheTableRectangle = PeAnnotation.Table.GetRectTA();

                // Only right-clicks at or above the table's bottom edge open the axis dialog; all
                // other clicks still reach the base handler for zooming.
                if (e.Y <= TheTableRectangle.Bottom) {
                    // ShowDialog blocks until the dialog closes. The base handler then still
                    // receives this right-click.
                    ModifyYAxes();
                }
            }

            base.OnMouseDown(e);
        }

        #endregion

        #region Public Procedures

        /// <summary>
        /// Called by Initialize and at the start of every SetVectors. Resetting all annotation and
        /// table arrays here stops a phasor that is now hidden from keeping its arrow or table
        /// column from the previous update.
        /// </summary>
        public void Clear() {
            PeAnnotation.Graph.Color.Clear();
            PeAnnotation.Graph.Text.Clear();
            PeAnnotation.Graph.Type.Clear();
            PeAnnotation.Graph.X.Clear();
            PeAnnotation.Graph.Y.Clear();

            PeAnnotation.Table.Bold.Clear();
            PeAnnotation.Table.Color.Clear();
            PeAnnotation.Table.Justification.Clear();
            PeAnnotation.Table.Type.Clear();
            PeAnnotation.Table.Text.Clear();

            PeData.X.Clear();
            PeData.Xii.Clear();
            PeData.Y.Clear();
            PeData.Yii.Clear();
            PeData.Z.Clear();

            PeData.Subsets = 0;
            PeData.Points = 0;

            PeData.SubsetsToShow[0] = 0;
            PePlot.RYAxisComparisonSubsets = 0;

            // Four rows match what SetVector writes: colour swatch, label, magnitude and angle.
            // Columns are added per phasor by SetVectors.
            PeAnnotation.Table.Rows = 4;
            PeAnnotation.Table.Columns = 0;

            PeGrid.Configure.ManualScaleControlY = ManualScaleControl.CONST_MIN_MAX;
            PeGrid.Configure.ManualScaleControlRY = ManualScaleControl.CONST_MIN_MAX;

            PeGrid.Configure.ManualMinY = 0;
            PeGrid.Configure.ManualMaxY = 100;

            PeGrid.Configure.ManualMinRY = 0;
            PeGrid.Configure.ManualMaxRY = 100;
        }

        /// <summary>
        /// The argument order defines vector indices 0 to 5 used throughout SetVector.
        /// </summary>
        public void PresetVectorsLabels(string TheV1PLabel, string TheV2PLabel, string TheV3PLabel, string TheI1PLabel, string TheI2PLabel, string TheI3PLabel) {
            Labels = new string[] { TheV1PLabel, TheV2PLabel, TheV3PLabel, TheI1PLabel, TheI2PLabel, TheI3PLabel };
        }

        public void PresetVectorsVisibles(bool ShowV1P, bool ShowV2P, bool ShowV3P, bool ShowI1P, bool ShowI2P, bool ShowI3P) {
            Shows = new bool[] { ShowV1P, ShowV2P, ShowV3P, ShowI1P, ShowI2P, ShowI3P };
        }

        /// <summary>
        /// Stored on the axis dialog as its left (voltage) and right (current) precision. Each
        /// string must be a valid .NET numeric format string, because SetVector passes it to
        /// double.ToString.
        /// </summary>
        public void PresetVIPrecisions(string TheVPrecision, string TheIPrecision) {
            MainBTYAxesForm.LPrecision = TheVPrecision;
            MainBTYAxesForm.RPrecision = TheIPrecision;
        }

        public void PresetVIUnits(string TheVUnit, string TheIUnit) {
            VUnit = TheVUnit;
            IUnit = TheIUnit;
        }

        /// <summary>
        /// SetVectors passes the dialog's tracked automatic maxima into its one-time initialisation
        /// on the first call, so values set here before that call are the ones it receives.
        /// </summary>
        public void PresetAutomaticMinMax(double TheVPMax, double TheIPMax) {
            MainBTYAxesForm.SetTrackedAutomaticMaximum(TheVPMax, TheIPMax);
        }

        /// <summary>
        /// Each call rebuilds the whole chart: clear, size to six subsets with three on the right
        /// axis, create six table columns, set both axis maxima from the dialog, write every
        /// phasor, then invalidate once.
        /// </summary>
        public void SetVectors(Mathematic.Complex TheV1P, Mathematic.Complex TheV2P, Mathematic.Complex TheV3P, Mathematic.Complex TheI1P, Mathematic.Complex TheI2P, Mathematic.Complex TheI3P) {
            Mathematic.Complex[] ThePhasors = new Mathematic.Complex[] { TheV1P, TheV2P, TheV3P, TheI1P, TheI2P, TheI3P };

            Clear();

            if (First) {
                // The true flags and the current tracked automatic maxima are passed to the
                // dialog's Initialize only here, on the first SetVectors call.
                MainBTYAxesForm.Initialize(true, MainBTYAxesForm.LTrackedAutomaticMaximum, true, MainBTYAxesForm.RTrackedAutomaticMaximum);

                First = false;
            }

            PeData.Subsets = VoltageAmount + CurrentAmount;
            PePlot.RYAxisComparisonSubsets = CurrentAmount;

            PeAnnotation.Table.Columns = PeData.Subsets; //One for each Phasor

            PeGrid.Configure.ManualMinY = 0;
            // Both axes start at 0 so that radius 0 is the centre where every arrow begins.
            PeGrid.Configure.ManualMaxY = MainBTYAxesForm.LTrackedMaximum;

            PeGrid.Configure.ManualMinRY = 0;
            PeGrid.Configure.ManualMaxRY = MainBTYAxesForm.RTrackedMaximum;

            for (int i = 0; i < ThePhasors.Length; i++) {
                SetVector(ThePhasors[i], i); //We do not have to invalidate
            }
            
            // A single redraw after all six phasors are written, instead of one redraw per
            // SetVector call.
            Invalidate();
        }

        /// <summary>
        /// Temporarily switches the chart to a white background with black text, draws it into a
        /// new Bitmap of the control's size, and then restores the saved colours. Row 0 swatches
        /// are never touched, so phase colours stay the same in the image.
        /// </summary>
        public Bitmap TakeSnapshot() {
            Color NormalBackColor = base.BackColor;

            Color NormalGraphBackground = PeColor.GraphBackground;
            Color NormalGraphForeground = PeColor.GraphForeground;
            Color NormalDesk = PeColor.Desk;

            Color NormalTABackColor = PeAnnotation.Table.BackColor;
            
            // After Clear and before any SetVectors call this is 0, so both colour loops do
            // nothing.
            int AmountOfColumns = PeAnnotation.Table.Columns;

            #region Normal -> White

            Bitmap TheGraphAsBitmap = new Bitmap(Width, Height);

            base.BackColor = Color.White;

            PeColor.GraphBackground = Color.White;
            PeColor.GraphForeground = Color.Black;
            PeColor.Desk = Color.White;

            PeAnnotation.Table.BackColor = Color.White;

            for (int RowIndex = 1; RowIndex <= 3; RowIndex++) {
                for (int ColumnIndex = 0; ColumnIndex < AmountOfColumns; ColumnIndex++) {
                    PeAnnotation.Table.Color[RowIndex, ColumnIndex] = Color.Black;
                }
            }

            #endregion

            // DrawToBitmap runs while the white colours are active, so the bitmap captures the
            // export colours, not what is on screen.
            DrawToBitmap(TheGraphAsBitmap, ClientRectangle);

            #region White -> Normal

            base.BackColor = NormalBackColor;

            PeColor.GraphBackground = NormalGraphBackground;
            PeColor.GraphForeground = NormalGraphForeground;
            PeColor.Desk = NormalDesk;

            PeAnnotation.Table.BackColor = NormalTABackColor;

            for (int RowIndex = 1; RowIndex <= 3; RowIndex++) {
                for (int ColumnIndex = 0; ColumnIndex < AmountOfColumns; ColumnIndex++) {
                    // Text rows are reset to TableTextColour rather than to per-cell saved values.
                    // This matches what SetVector writes for every visible column.
                    PeAnnotation.Table.Color[RowIndex, ColumnIndex] = TableTextColour;
                }
            }
            
            #endregion
            
            return TheGraphAsBitmap;
        }

        #endregion

        #region Static Functions

        #region IndexConverter Functions

        /// <summary>
        /// Maps phasor index to its first graph annotation slot. For example, index 3 (I1) gives 2
        /// × 3 = 6, so slots 6 and 7.
        /// </summary>
        private static int ToAnnotationIndex(int TheVectorIndex) {
            return AnnotationIndicesPerVector * TheVectorIndex;
        }

        #endregion

        #endregion

        #region Windows Designer

        private void InitializeComponent() {
        }

        #endregion
    }
}
