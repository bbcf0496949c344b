/*
 * Modal dialog that edits the application's display and demand preferences on six tab pages, and
 * writes them back only when it closes with OK. Initialize fills every style combo box before the
 * form shows. Load then copies Preferences.Standard.Configuration into the controls through
 * SetConfiguration. FormClosing rebuilds a TotalConfiguration from the controls through
 * GetConfiguration and assigns it back to Preferences.Standard.Configuration. A maximum demand
 * current can be handed in from another thread through SetAutoRatedI, kept under a lock, and shown
 * on the Demand page when the form loads. The Browse button stores a new demand file path and,
 * when a file is open in AppContext, recalculates that current.
 */
using System;
using System.IO;
using System.Linq;
using System.Drawing;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;
using PowerView2.Constants;
using PowerView2.Helpers;
using PowerView2.Styles;
using PowerView2.Framework;
using AppContext = PowerView2.Framework.AppContext;
using PowerView2.Configurations;
using PowerView2.Calculators;
using PowerView2.Controls.Selectors;

namespace PowerView2
{
    // Secondary form to change the current preferences that will determine the
    // current aspect and operation of controls within the main form.
    public class PreferencesForm : Form
    {
        // Members
        // Getting and setting the maximum demand current must be done in a thread-safe manner.
        private object MaximumDemandCurrentLock = new object();
        /// <summary>
        /// Stays 0.0 until SetAutoRatedI is called. The label then shows "0.000".
        /// </summary>
        private double MaximumDemandCurrent = 0.0;

        // Designer
        private IContainer components;
        /// <summary>
        /// Its Click handler sets DialogResult to OK. It is also the form's AcceptButton, so
        /// pressing Enter in the dialog takes the same path to FormClosing and the save.
        /// </summary>
        private Button OKButton;
        /// <summary>
        /// Its designer DialogResult is Cancel and it is the form's CancelButton, so a click or the
        /// Escape key closes the dialog without the save done in FormClosing.
        /// </summary>
        private Button QuitButton;
        private Label DataboxColourLabel;
        private Label DataboxLineColourLabel;
        private Button DemandFileBrowseButton;
        /// <summary>
        /// This box is read-only, so its path changes only through the Browse dialog or
        /// SetConfiguration. When it is not empty, its directory becomes the Browse dialog's
        /// starting folder.
        /// </summary>
        private TextBox DemandFileTextBox;
        private Label DemandFileLabel;
        /// <summary>
        /// SetSettings is applied to this box in Initialize. GetConfiguration reads it with
        /// getDouble whatever mode is selected, so a disabled box still passes its value on.
        /// </summary>
        private NumberTextBox DemandTDDManualNumberTextBox;
        /// <summary>
        /// This button and the Automatic button sit in the same group box, so checking one of them
        /// with the mouse unchecks the other.
        /// </summary>
        private RadioButton DemandTDDManualRadioButton;
        private RadioButton DemandTDDAutomaticRadioButton;
        private Label DataboxFontLabel;
        private TabPage GraphTabPage;
        private GroupBox GraphSetupGroupBox;
        /// <summary>
        /// Like every style combo box on this form, it uses DropDownList. The user can only pick an
        /// item that Initialize added and cannot type a value.
        /// </summary>
        private ComboBox GraphGridStyleComboBox;
        private Label GraphGridStyleLabel;
        private Label GraphBackgroundColourLabel;
        /// <summary>
        /// The checked state set in the designer is only a starting value. Load overwrites it from
        /// the stored preferences before the form is shown.
        /// </summary>
        private CheckBox GraphMarkersCheckBox;
        private CheckBox GraphHintsCheckBox;
        /// <summary>
        /// Holds six pages in designer order: Graph, Trend/Waveform, Vector, Limit, Databox and
        /// Demand/Costing. Load always reopens the dialog on the first page.
        /// </summary>
        private TabControl MainTabControl;
        private TabPage DataboxTabPage;
        private GroupBox DataboxSetupGroupBox;
        private TabPage DemandTabPage;
        private GroupBox DemandSetupGroupBox;
        private Label DemandTDDRatedCurrentLabel;
        /// <summary>
        /// A colour selector exposes its colour through Value. The White assigned in the designer
        /// is replaced by SetConfiguration on Load and on Reset.
        /// </summary>
        private ColourSelector GraphBackgroundColourSelector;
        private ColourSelector DataboxFontColourSelector;
        private ColourSelector DataboxLineColourSelector;
        private ColourSelector DataboxColourSelector;
        /// <summary>
        /// A font selector exposes its font through Value. SetConfiguration sets it, and
        /// GetConfiguration reads it back into the Databox configuration.
        /// </summary>
        private FontSelector DataboxFontSelector;
        private FontSelector GraphFontSelector;
        private ColourSelector GraphFontColourSelector;
        private Label GraphFontLabel;
        private ColourSelector GraphGridColourSelector;
        private Label GraphGridColourLabel;
        /// <summary>
        /// Loads the default configuration into the controls without saving it. The defaults only
        /// replace the stored preferences if the dialog then closes with OK.
        /// </summary>
        private Button ResetButton;
        /// <summary>
        /// This page hosts two group boxes, the Voltage/Current setup and the Power setup. They
        /// feed the Regular and Power trend configurations.
        /// </summary>
        private TabPage TrendTabPage;
        private TabPage VectorTabPage;
        private GroupBox VectorSetupGroupBox;
        private ComboBox VectorLLVoltagesComboBox;
        private ComboBox VectorVoltagesComboBox;
        private ComboBox VectorCurrentsComboBox;
        private ColourSelector VectorV1ColourSelector;
        private ColourSelector VectorV2ColourSelector;
        private ColourSelector VectorV3ColourSelector;
        private CheckBox VectorV3CheckBox;
        private CheckBox VectorV2CheckBox;
        private CheckBox VectorV1CheckBox;
        private ColourSelector VectorV12ColourSelector;
        private ColourSelector VectorV23ColourSelector;
        private ColourSelector VectorV31ColourSelector;
        private CheckBox VectorV31CheckBox;
        private CheckBox VectorV23CheckBox;
        private CheckBox VectorV12CheckBox;
        private ColourSelector VectorI1ColourSelector;
        private ColourSelector VectorI2ColourSelector;
        private ColourSelector VectorI3ColourSelector;
        private CheckBox VectorI3CheckBox;
        private CheckBox VectorI2CheckBox;
        private CheckBox VectorI1CheckBox;
        private Label VectorLLVoltagesLabel;
        private Label VectorCurrentsLabel;
        private Label VectorVoltagesLabel;
        /// <summary>
        /// Shows MaximumDemandCurrent to three decimals. Load hides it when no file is open, and
        /// the Automatic radio button greys it out when it is not checked.
        /// </summary>
        private Label DemandTDDAutomaticLabel;
        private TabPage LimitTabPage;
        private GroupBox SetupGroupBox;
        /// <summary>
        /// Its whole Configuration is passed through as one value in both directions. This form
        /// does no per-field handling for limits.
        /// </summary>
        private LimitSelector MainLimitSelector;
        /// <summary>
        /// Power group: four rows, each with a checkbox, a colour and its own line style. The last
        /// row is labelled ChT.
        /// </summary>
        private GroupBox PowerSetupGroupBox;
        private ComboBox PowerCHTComboBox;
        private ComboBox PowerCH3ComboBox;
        private ComboBox PowerCH2ComboBox;
        private ComboBox PowerCH1ComboBox;
        private ColourSelector PowerCH1ColourSelector;
        private ColourSelector PowerCHTColourSelector;
        private ColourSelector PowerCH2ColourSelector;
        private ColourSelector PowerCH3ColourSelector;
        private CheckBox PowerCHTCheckBox;
        private CheckBox PowerCH3CheckBox;
        private CheckBox PowerCH2CheckBox;
        private CheckBox PowerCH1CheckBox;
        /// <summary>
        /// Regular group: four channel rows with a checkbox and a colour only, then Min, Max and
        /// Avg rows with a checkbox and a line style.
        /// </summary>
        private GroupBox RegularSetupGroupBox;
        private ComboBox RegularAVGComboBox;
        private ComboBox RegularMINComboBox;
        private ComboBox RegularMAXComboBox;
        private ColourSelector RegularCH1ColourSelector;
        private ColourSelector RegularCH4ColourSelector;
        private ColourSelector RegularCH2ColourSelector;
        private ColourSelector RegularCH3ColourSelector;
        private CheckBox RegularAVGCheckBox;
        private CheckBox RegularMAXCheckBox;
        private CheckBox RegularMINCheckBox;
        private CheckBox RegularCH4CheckBox;
        private CheckBox RegularCH3CheckBox;
        private CheckBox RegularCH2CheckBox;
        private CheckBox RegularCH1CheckBox;
        
        // Initialisation
        // Initialize a new instance of the PreferenceForm class.
        public PreferencesForm()
        {
            // Required by Windows Form Designer
            InitializeComponent();
            // Must run after InitializeComponent, because it uses the controls that
            // InitializeComponent creates.
            Initialize();
        }
        
        // Intialize the secondary, modal form.
        private void Initialize()
        {
            // Graph
            GraphGridStyleComboBox.Items.Clear();
            // The lists must be filled before Load calls SetConfiguration. Assigning SelectedItem
            // only takes effect for an object already in Items; otherwise the box is left with no
            // selection.
            GraphGridStyleComboBox.Items.AddRange(GraphGridStyle.Styles);
            // Trend
            RegularMINComboBox.Items.Clear();
            // Each box is cleared before AddRange, so running the fill again would not duplicate
            // the entries. Every trend box gets the full PlotLineStyle.Styles list.
            RegularMINComboBox.Items.AddRange(PlotLineStyle.Styles);
            RegularMAXComboBox.Items.Clear();
            RegularMAXComboBox.Items.AddRange(PlotLineStyle.Styles);
            RegularAVGComboBox.Items.Clear();
            RegularAVGComboBox.Items.AddRange(PlotLineStyle.Styles);
            PowerCH1ComboBox.Items.Clear();
            PowerCH1ComboBox.Items.AddRange(PlotLineStyle.Styles);
            PowerCH2ComboBox.Items.Clear();
            PowerCH2ComboBox.Items.AddRange(PlotLineStyle.Styles);
            PowerCH3ComboBox.Items.Clear();
            PowerCH3ComboBox.Items.AddRange(PlotLineStyle.Styles);
            PowerCHTComboBox.Items.Clear();
            PowerCHTComboBox.Items.AddRange(PlotLineStyle.Styles);
            // Vector
            VectorVoltagesComboBox.Items.Clear();
            // The three vector boxes hold line styles for whole groups, namely voltages, currents
            // and line-to-line voltages, not for single quantities.
            VectorVoltagesComboBox.Items.AddRange(PlotLineStyle.Styles);
            VectorCurrentsComboBox.Items.Clear();
            VectorCurrentsComboBox.Items.AddRange(PlotLineStyle.Styles);
            VectorLLVoltagesComboBox.Items.Clear();
            VectorLLVoltagesComboBox.Items.AddRange(PlotLineStyle.Styles);
            // Demand
            DemandTDDManualNumberTextBox.SetSettings(true, false);
            // Main Tab
            MainTabControl.SizeMode = TabSizeMode.Fixed;
            // ItemSize only controls tab width when SizeMode is Fixed. That is why the mode is set
            // first, so every tab gets the same calculated size.
            MainTabControl.ItemSize = TabSizeCalculator.Calculate(MainTabControl.TabPages.Cast<TabPage>().ToArray());
        }
        
        // Configuration
        // Gets the demand/costing TDD mode from the radio boxes.
        private TDDRatedCurrentMode GetDemandTDDCurrentMode()
        {
            // Default value
            TDDRatedCurrentMode Result = TDDRatedCurrentMode.None;
            // Automatic
            if (DemandTDDAutomaticRadioButton.Checked)
            {
                // Neither radio button checked gives None.
                Result = TDDRatedCurrentMode.Automatic;
            }
            // Manual
            else if (DemandTDDManualRadioButton.Checked)
            {
                // Manual is checked only when Automatic is not, so Automatic wins if both are ever
                // checked.
                Result = TDDRatedCurrentMode.Manual;
            }
            return Result;
        }
        // Sets the demand/costing TDD mode using the radio boxes.
        private void SetDemandTDDCurrentMode(TDDRatedCurrentMode TheMode)
        {
            // Both buttons are cleared first, so a None mode or an unknown mode leaves neither
            // checked instead of keeping the previous choice.
            DemandTDDAutomaticRadioButton.Checked = false;
            DemandTDDManualRadioButton.Checked = false;
            switch (TheMode)
            {
                // Each assignment raises CheckedChanged only when the value really changes, and
                // the handlers then update the label and the manual box. For example, going from
                // Manual to Automatic, clearing Manual disables the text box and setting Automatic
                // enables the label.
                case TDDRatedCurrentMode.Automatic: DemandTDDAutomaticRadioButton.Checked = true; break;
                case TDDRatedCurrentMode.Manual: DemandTDDManualRadioButton.Checked = true; break;
            }   
        }
        // Gets the configuration from the controls.
        private TotalConfiguration GetConfiguration()
        {
            // Return a tuple of configurations to be applied.
            return new TotalConfiguration
            (
                // Graph
                new GraphConfiguration
                (
                    ((GraphGridStyle)GraphGridStyleComboBox.SelectedItem).Value,
                    GraphGridColourSelector.Value,
                    GraphBackgroundColourSelector.Value,
                    GraphFontColourSelector.Value,
                    GraphFontSelector.Value,
                    GraphHintsCheckBox.Checked,
                    GraphMarkersCheckBox.Checked
                ),
                // Regular
                new TrendConfiguration
                (
                    RegularCH1CheckBox.Checked,
                    RegularCH1ColourSelector.Value,
                    ((PlotLineStyle)RegularAVGComboBox.SelectedItem).Value,
                    
                    RegularCH2CheckBox.Checked,
                    RegularCH2ColourSelector.Value,
                    ((PlotLineStyle)RegularAVGComboBox.SelectedItem).Value,
                    
                    RegularCH3CheckBox.Checked,
                    RegularCH3ColourSelector.Value,
                    ((PlotLineStyle)RegularAVGComboBox.SelectedItem).Value,
                    
                    RegularCH4CheckBox.Checked,
                    RegularCH4ColourSelector.Value,
                    ((PlotLineStyle)RegularAVGComboBox.SelectedItem).Value,
                    
                    RegularMINCheckBox.Checked,
                    ((PlotLineStyle)RegularMINComboBox.SelectedItem).Value,
                    
                    RegularMAXCheckBox.Checked,
                    ((PlotLineStyle)RegularMAXComboBox.SelectedItem).Value,
                    
                    RegularAVGCheckBox.Checked,
                    ((PlotLineStyle)RegularAVGComboBox.SelectedItem).Value
                ),
                // Power
                new TrendConfiguration
                (
                    PowerCH1CheckBox.Checked,
                    PowerCH1ColourSelector.Value,
                    ((PlotLineStyle)PowerCH1ComboBox.SelectedItem).Value,
                    
                    PowerCH2CheckBox.Checked,
                    PowerCH2ColourSelector.Value,
                    ((PlotLineStyle)PowerCH2ComboBox.SelectedItem).Value,
                    
                    PowerCH3CheckBox.Checked,
                    PowerCH3ColourSelector.Value,
                    ((PlotLineStyle)PowerCH3ComboBox.SelectedItem).Value,
                    
                    PowerCHTCheckBox.Checked,
                    PowerCHTColourSelector.Value,
                    ((PlotLineStyle)PowerCHTComboBox.SelectedItem).Value,
                    
                    RegularMINCheckBox.Checked,
                    PlotLineStyle.Solid.Value,
                    
                    RegularMAXCheckBox.Checked,
                    PlotLineStyle.Solid.Value,
                    
                    RegularAVGCheckBox.Checked,
                    PlotLineStyle.Solid.Value
                ),
                // Vector
                new VectorConfiguration
                (
                    VectorV1CheckBox.Checked,
                    VectorV1ColourSelector.Value,
                    VectorV2CheckBox.Checked,
                    VectorV2ColourSelector.Value,
                    VectorV3CheckBox.Checked,
                    VectorV3ColourSelector.Value,
                    
                    VectorI1CheckBox.Checked,
                    VectorI1ColourSelector.Value,
                    VectorI2CheckBox.Checked,
                    VectorI2ColourSelector.Value,
                    VectorI3CheckBox.Checked,
                    VectorI3ColourSelector.Value,
                    
                    VectorV12CheckBox.Checked,
                    VectorV12ColourSelector.Value,
                    VectorV23CheckBox.Checked,
                    VectorV23ColourSelector.Value,
                    VectorV31CheckBox.Checked,
                    VectorV31ColourSelector.Value,
                    
                    ((PlotLineStyle)VectorVoltagesComboBox.SelectedItem).Value,
                    ((PlotLineStyle)VectorCurrentsComboBox.SelectedItem).Value,
                    ((PlotLineStyle)VectorLLVoltagesComboBox.SelectedItem).Value
                ),
                // Limits
                MainLimitSelector.Configuration,
                // Databox
                new DataboxConfiguration
                (
                    DataboxColourSelector.Value,
                    DataboxLineColourSelector.Value,
                    DataboxFontColourSelector.Value,
                    DataboxFontSelector.Value
                ),
                // Demand
                new DemandConfiguration
                (
                    DemandFileTextBox.Text,
                    GetDemandTDDCurrentMode(),
                    DemandTDDManualNumberTextBox.getDouble()
                )
            );
        }
        // Sets the controls from the configuration.
        private void SetConfiguration(TotalConfiguration TheConfiguration)
        {
            // Graph
            GraphGridStyleComboBox.SelectedItem = GraphGridStyle.FindStyle(TheConfiguration.Graph.GridStyle);
            // The remaining values are written straight into the controls. They only reach
            // Preferences when the form closes with OK.
            GraphGridColourSelector.Value = TheConfiguration.Graph.GridColour;
            GraphBackgroundColourSelector.Value = TheConfiguration.Graph.BackgroundColour;
            GraphFontColourSelector.Value = TheConfiguration.Graph.FontColour;
            GraphFontSelector.Value = TheConfiguration.Graph.Font;
            // The hints and markers flags map straight onto checkbox states, with no further
            // conversion.
            GraphHintsCheckBox.Checked = TheConfiguration.Graph.Hints;
            GraphMarkersCheckBox.Checked = TheConfiguration.Graph.Markers;
            // Trend
            RegularCH1CheckBox.Checked = TheConfiguration.Regular.CH1Selected;
            // The regular channel rows get only a flag and a colour here. Line style selections
            // are restored just for the Min, Max and Avg rows below.
            RegularCH1ColourSelector.Value = TheConfiguration.Regular.CH1Colour;
            RegularCH2CheckBox.Checked = TheConfiguration.Regular.CH2Selected;
            RegularCH2ColourSelector.Value = TheConfiguration.Regular.CH2Colour;
            RegularCH3CheckBox.Checked = TheConfiguration.Regular.CH3Selected;
            RegularCH3ColourSelector.Value = TheConfiguration.Regular.CH3Colour;
            RegularCH4CheckBox.Checked = TheConfiguration.Regular.CH4Selected;
            RegularCH4ColourSelector.Value = TheConfiguration.Regular.CH4Colour;
            RegularMINCheckBox.Checked = TheConfiguration.Regular.MINSelected;
            // FindStyle maps the stored value back to the matching item in the list, so the
            // selection is the same object that was added in Initialize.
            RegularMINComboBox.SelectedItem = PlotLineStyle.FindStyle(TheConfiguration.Regular.MINLineStyle);
            RegularMAXCheckBox.Checked = TheConfiguration.Regular.MAXSelected;
            RegularMAXComboBox.SelectedItem = PlotLineStyle.FindStyle(TheConfiguration.Regular.MAXLineStyle);
            RegularAVGCheckBox.Checked = TheConfiguration.Regular.AVGSelected;
            RegularAVGComboBox.SelectedItem = PlotLineStyle.FindStyle(TheConfiguration.Regular.AVGLineStyle);
            // Power
            PowerCH1CheckBox.Checked = TheConfiguration.Power.CH1Selected;
            // Each power channel restores its own line style, unlike the regular channels.
            // FindStyle turns the stored value back into a list item.
            PowerCH1ColourSelector.Value = TheConfiguration.Power.CH1Colour;
            PowerCH1ComboBox.SelectedItem = PlotLineStyle.FindStyle(TheConfiguration.Power.CH1LineStyle);
            PowerCH2CheckBox.Checked = TheConfiguration.Power.CH2Selected;
            PowerCH2ColourSelector.Value = TheConfiguration.Power.CH2Colour;
            PowerCH2ComboBox.SelectedItem = PlotLineStyle.FindStyle(TheConfiguration.Power.CH2LineStyle);
            PowerCH3CheckBox.Checked = TheConfiguration.Power.CH3Selected;
            PowerCH3ColourSelector.Value = TheConfiguration.Power.CH3Colour;
            PowerCH3ComboBox.SelectedItem = PlotLineStyle.FindStyle(TheConfiguration.Power.CH3LineStyle);
            // The ChT row is filled from the configuration's CH4 fields, so the fourth power
            // channel appears under that label.
            PowerCHTCheckBox.Checked = TheConfiguration.Power.CH4Selected;
            PowerCHTColourSelector.Value = TheConfiguration.Power.CH4Colour;
            PowerCHTComboBox.SelectedItem = PlotLineStyle.FindStyle(TheConfiguration.Power.CH4LineStyle);
            // Vector
            VectorV1CheckBox.Checked = TheConfiguration.Vector.V1Selected;
            // Nine vector quantities (V1–V3, I1–I3, V12, V23, V31) each get a visibility flag and
            // a colour. Line styles are set per group below.
            VectorV1ColourSelector.Value = TheConfiguration.Vector.V1Colour;
            VectorV2CheckBox.Checked = TheConfiguration.Vector.V2Selected;
            VectorV2ColourSelector.Value = TheConfiguration.Vector.V2Colour;
            VectorV3CheckBox.Checked = TheConfiguration.Vector.V3Selected;
            VectorV3ColourSelector.Value = TheConfiguration.Vector.V3Colour;
            VectorI1CheckBox.Checked = TheConfiguration.Vector.I1Selected;
            VectorI1ColourSelector.Value = TheConfiguration.Vector.I1Colour;
            VectorI2CheckBox.Checked = TheConfiguration.Vector.I2Selected;
            VectorI2ColourSelector.Value = TheConfiguration.Vector.I2Colour;
            VectorI3CheckBox.Checked = TheConfiguration.Vector.I3Selected;
            VectorI3ColourSelector.Value = TheConfiguration.Vector.I3Colour;
            VectorV12CheckBox.Checked = TheConfiguration.Vector.V12Selected;
            VectorV12ColourSelector.Value = TheConfiguration.Vector.V12Colour;
            VectorV23CheckBox.Checked = TheConfiguration.Vector.V23Selected;
            VectorV23ColourSelector.Value = TheConfiguration.Vector.V23Colour;
            VectorV31CheckBox.Checked = TheConfiguration.Vector.V31Selected;
            VectorV31ColourSelector.Value = TheConfiguration.Vector.V31Colour;
            // Voltages, currents and line-to-line voltages each take one shared style, so changing
            // one combo box changes every quantity in that group.
            VectorVoltagesComboBox.SelectedItem = PlotLineStyle.FindStyle(TheConfiguration.Vector.VoltagesLineStyle);
            VectorCurrentsComboBox.SelectedItem = PlotLineStyle.FindStyle(TheConfiguration.Vector.CurrentsLineStyle);
            VectorLLVoltagesComboBox.SelectedItem = PlotLineStyle.FindStyle(TheConfiguration.Vector.LLVoltagesLineStyle);
            // Limit
            MainLimitSelector.Configuration = TheConfiguration.Limit;
            // Databox
            DataboxColourSelector.Value = TheConfiguration.Databox.Colour;
            DataboxLineColourSelector.Value = TheConfiguration.Databox.LineColour;
            DataboxFontColourSelector.Value = TheConfiguration.Databox.FontColour;
            DataboxFontSelector.Value = TheConfiguration.Databox.Font;
            // Demand
            DemandFileTextBox.Text = TheConfiguration.Demand.File;
            // The mode is set before the number. The radio button handlers run during this call,
            // so the enabled states of the automatic label and the manual box follow the stored
            // mode.
            SetDemandTDDCurrentMode(TheConfiguration.Demand.TDDCurrentMode);
            // The number is written with the current culture's formatting, so the decimal
            // separator follows the user's locale.
            DemandTDDManualNumberTextBox.Text = TheConfiguration.Demand.TDDRatedCurrent.ToString();
        }
        
        // Sets the automatic TDD rated current.
        public void SetAutoRatedI(double TheMaximumDemandCurrent)
        {
            // This may be called from a thread other than the UI thread, so the field is only
            // touched under the lock. It stores the value and nothing else. The label picks the
            // value up only when the form loads.
            lock (MaximumDemandCurrentLock)
            {
                // This is the same lock object Load takes while reading, so a write here and the
                // read in Load never overlap.
                MaximumDemandCurrent = TheMaximumDemandCurrent;   
            }
        }
        
        // Event Handling
        // Loading the form.
        private void PreferenceForm_Load(object sender, EventArgs e)
        {
            // Get the maximum demand current.
            lock(MaximumDemandCurrentLock)
            {
                // The value is shown with three decimals, so 12.3456 is displayed as "12.346". The
                // lock makes sure a half-written update from another thread is never shown.
                DemandTDDAutomaticLabel.Text = MaximumDemandCurrent.ToString("0.000");
                // The automatic value comes from the open file, so the label is shown only when a
                // file is open.
                DemandTDDAutomaticLabel.Enabled = (AppContext.File != null);
                // Visible is fixed here by the file check. Enabled can be changed again moments
                // later by the Automatic radio handler when SetConfiguration sets the mode. With
                // no file open, the label therefore stays hidden even in Automatic mode.
                DemandTDDAutomaticLabel.Visible = DemandTDDAutomaticLabel.Enabled;
            }
            // Load the configuration.
            SetConfiguration(Preferences.Standard.Configuration);
            // Set others
            MainTabControl.SelectedIndex = 0;
            // Focus goes to the first group box, so no input control starts with focus on open.
            GraphSetupGroupBox.Select();
        }
        // Closing the form.
        private void PreferenceForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Moving focus to the OK button makes the control being edited lose focus, so its
            // Leave and validation handlers run and commit a pending value before GetConfiguration
            // reads the controls.
            this.OKButton.Select();
            // Only an OK result applies the new settings. The Cancel button and the close box
            // leave DialogResult as something else, so the stored preferences stay as they were.
            if (this.DialogResult == DialogResult.OK)
            {
                // Every style combo box must have a selected item at this point, because
                // GetConfiguration casts SelectedItem directly. SetConfiguration in Load provides
                // that selection.
                TotalConfiguration TheNewConfiguration = GetConfiguration(); 
                // Apply the configuration for to the main form.
                Preferences.Standard.Configuration = TheNewConfiguration;
            }
        }
        // Demand
        private void DemandFileBrowseButton_Click(object sender, EventArgs e)
        {
            // The dialog is limited to text files.
            OpenFileDialog TheDialog = DirectoryHelper.GetOpenFileDialog("Text", "txt", "");
            // Existing locatioin
            if (DemandFileTextBox.Text.Length > 0) TheDialog.InitialDirectory = Path.GetDirectoryName(DemandFileTextBox.Text);
            // Wait for file to be selected, else fall through
            if (TheDialog.ShowDialog() == DialogResult.OK)
            {
                // All is good
                DemandFileTextBox.Text = TheDialog.FileName;
                // Get the maximum demand if a file is open.
                if (AppContext.File != null)
                {
                    // The integration period read from the chosen file sets how the maximum demand
                    // current is worked out. It is only read when a file is open, because the
                    // calculation runs on that file.
                    int TheINT = DemandForm.ReadIntegrationPeriod(DemandFileTextBox.Text);
                    // The stored value is updated here, but the label text set in Load is not
                    // refreshed.
                    SetAutoRatedI(AppContext.File.CalculateMaximumDemandCurrent(TheINT, null));   
                }
            }
        }
        /// <summary>
        /// The handler changes only Enabled, never Visible, so it cannot show a label that Load hid
        /// because no file was open. It also runs for programmatic changes.
        /// </summary>
        private void DemandTDDAutomaticRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // The automatic value is greyed out when the manual mode is chosen.
            DemandTDDAutomaticLabel.Enabled = DemandTDDAutomaticRadioButton.Checked;
        }
        /// <summary>
        /// Disabling the box leaves its text as it is. The last number typed is kept and is still
        /// saved through getDouble when the dialog closes with OK.
        /// </summary>
        private void DemandTDDManualRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // The manual entry can only be edited while its radio button is checked. It starts
            // disabled because Automatic is checked by default.
            DemandTDDManualNumberTextBox.Enabled = DemandTDDManualRadioButton.Checked;   
        }
        // Button Handling
        // Restore default preferences.
        private void ResetButton_Click(object sender, EventArgs e)
        {
            // This only puts the defaults into the controls. They are stored only if the user then
            // presses OK; Cancel keeps the previous preferences.
            SetConfiguration(Preferences.GetDefaultConfiguration());
        }
        // Accept.
        private void OKButton_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a modal form closes it. That raises FormClosing, which is
            // where the configuration is read and stored.
            this.DialogResult = DialogResult.OK;
        }

        // Clean up any resources being used.
        protected override void Dispose(bool disposing)
        {
            // The components container holds designer-created components and may be null when
            // there are none, hence the check.
            if (disposing && (components != null))
            {
                // Releases the non-control components held by the designer container. The child
                // controls are released through the base call below.
                components.Dispose();
            }
            // The base Form disposal releases the window handle and the controls in the Controls
            // collection. That includes every tab page, group box and selector built in
            // InitializeComponent.
            base.Dispose(disposing);
        }

        // Required method for Designer support.
        private void InitializeComponent()
        {
            this.OKButton = new Button();
            this.QuitButton = new Button();
            this.DataboxColourLabel = new Label();
            this.DataboxLineColourLabel = new Label();
            this.DemandFileBrowseButton = new Button();
            this.DemandFileTextBox = new TextBox();
            this.DemandFileLabel = new Label();
            this.DemandTDDManualRadioButton = new RadioButton();
            this.DemandTDDAutomaticRadioButton = new RadioButton();
            this.DataboxFontLabel = new Label();
            this.GraphTabPage = new TabPage();
            this.GraphSetupGroupBox = new GroupBox();
            this.GraphGridColourSelector = new ColourSelector();
            this.GraphGridColourLabel = new Label();
            this.GraphFontSelector = new FontSelector();
            this.GraphFontColourSelector = new ColourSelector();
            this.GraphFontLabel = new Label();
            this.GraphBackgroundColourSelector = new ColourSelector();
            this.GraphGridStyleComboBox = new ComboBox();
            this.GraphGridStyleLabel = new Label();
            this.GraphBackgroundColourLabel = new Label();
            this.GraphMarkersCheckBox = new CheckBox();
            this.GraphHintsCheckBox = new CheckBox();
            this.MainTabControl = new TabControl();
            this.TrendTabPage = new TabPage();
            this.VectorTabPage = new TabPage();
            this.VectorSetupGroupBox = new GroupBox();
            this.VectorLLVoltagesLabel = new Label();
            this.VectorCurrentsLabel = new Label();
            this.VectorVoltagesLabel = new Label();
            this.VectorV12ColourSelector = new ColourSelector();
            this.VectorV23ColourSelector = new ColourSelector();
            this.VectorV31ColourSelector = new ColourSelector();
            this.VectorV31CheckBox = new CheckBox();
            this.VectorV23CheckBox = new CheckBox();
            this.VectorV12CheckBox = new CheckBox();
            this.VectorI1ColourSelector = new ColourSelector();
            this.VectorI2ColourSelector = new ColourSelector();
            this.VectorI3ColourSelector = new ColourSelector();
            this.VectorI3CheckBox = new CheckBox();
            this.VectorI2CheckBox = new CheckBox();
            this.VectorI1CheckBox = new CheckBox();
            this.VectorLLVoltagesComboBox = new ComboBox();
            this.VectorVoltagesComboBox = new ComboBox();
            this.VectorCurrentsComboBox = new ComboBox();
            this.VectorV1ColourSelector = new ColourSelector();
            this.VectorV2ColourSelector = new ColourSelector();
            this.VectorV3ColourSelector = new ColourSelector();
            this.VectorV3CheckBox = new CheckBox();
            this.VectorV2CheckBox = new CheckBox();
            this.VectorV1CheckBox = new CheckBox();
            this.LimitTabPage = new TabPage();
            this.SetupGroupBox = new GroupBox();
            this.MainLimitSelector = new LimitSelector();
            this.DataboxTabPage = new TabPage();
            this.DataboxSetupGroupBox = new GroupBox();
            this.DataboxFontSelector = new FontSelector();
            this.DataboxFontColourSelector = new ColourSelector();
            this.DataboxLineColourSelector = new ColourSelector();
            this.DataboxColourSelector = new ColourSelector();
            this.DemandTabPage = new TabPage();
            this.DemandSetupGroupBox = new GroupBox();
            this.DemandTDDAutomaticLabel = new Label();
            this.DemandTDDRatedCurrentLabel = new Label();
            this.DemandTDDManualNumberTextBox = new NumberTextBox();
            this.ResetButton = new Button();
            this.PowerSetupGroupBox = new GroupBox();
            this.PowerCHTComboBox = new ComboBox();
            this.PowerCH3ComboBox = new ComboBox();
            this.PowerCH2ComboBox = new ComboBox();
            this.PowerCH1ComboBox = new ComboBox();
            this.PowerCH1ColourSelector = new ColourSelector();
            this.PowerCHTColourSelector = new ColourSelector();
            this.PowerCH2ColourSelector = new ColourSelector();
            this.PowerCH3ColourSelector = new ColourSelector();
            this.PowerCHTCheckBox = new CheckBox();
            this.PowerCH3CheckBox = new CheckBox();
            this.PowerCH2CheckBox = new CheckBox();
            this.PowerCH1CheckBox = new CheckBox();
            this.RegularSetupGroupBox = new GroupBox();
            this.RegularAVGComboBox = new ComboBox();
            this.RegularMINComboBox = new ComboBox();
            this.RegularMAXComboBox = new ComboBox();
            this.RegularCH1ColourSelector = new ColourSelector();
            this.RegularCH4ColourSelector = new ColourSelector();
            this.RegularCH2ColourSelector = new ColourSelector();
            this.RegularCH3ColourSelector = new ColourSelector();
            this.RegularAVGCheckBox = new CheckBox();
            this.RegularMAXCheckBox = new CheckBox();
            this.RegularMINCheckBox = new CheckBox();
            this.RegularCH4CheckBox = new CheckBox();
            this.RegularCH3CheckBox = new CheckBox();
            this.RegularCH2CheckBox = new CheckBox();
            this.RegularCH1CheckBox = new CheckBox();
            this.GraphTabPage.SuspendLayout();
            this.GraphSetupGroupBox.SuspendLayout();
            this.MainTabControl.SuspendLayout();
            this.TrendTabPage.SuspendLayout();
            this.VectorTabPage.SuspendLayout();
            this.VectorSetupGroupBox.SuspendLayout();
            this.LimitTabPage.SuspendLayout();
            this.SetupGroupBox.SuspendLayout();
            this.DataboxTabPage.SuspendLayout();
            this.DataboxSetupGroupBox.SuspendLayout();
            this.DemandTabPage.SuspendLayout();
            this.DemandSetupGroupBox.SuspendLayout();
            this.PowerSetupGroupBox.SuspendLayout();
            this.RegularSetupGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // OKButton
            // 
            this.OKButton.Location = new Point(656, 475);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new Size(75, 23);
            this.OKButton.TabIndex = 2;
            this.OKButton.Text = "OK";
            this.OKButton.UseVisualStyleBackColor = true;
            this.OKButton.Click += new EventHandler(this.OKButton_Click);
            // 
            // QuitButton
            // 
            this.QuitButton.DialogResult = DialogResult.Cancel;
            this.QuitButton.Location = new Point(737, 475);
            this.QuitButton.Name = "QuitButton";
            this.QuitButton.Size = new Size(75, 23);
            this.QuitButton.TabIndex = 3;
            this.QuitButton.Text = "Cancel";
            this.QuitButton.UseVisualStyleBackColor = true;
            // 
            // DataboxColourLabel
            // 
            this.DataboxColourLabel.AutoSize = true;
            this.DataboxColourLabel.Location = new Point(43, 30);
            this.DataboxColourLabel.Name = "DataboxColourLabel";
            this.DataboxColourLabel.Size = new Size(40, 13);
            this.DataboxColourLabel.TabIndex = 0;
            this.DataboxColourLabel.Text = "Colour:";
            // 
            // DataboxLineColourLabel
            // 
            this.DataboxLineColourLabel.AutoSize = true;
            this.DataboxLineColourLabel.Location = new Point(20, 60);
            this.DataboxLineColourLabel.Name = "DataboxLineColourLabel";
            this.DataboxLineColourLabel.Size = new Size(63, 13);
            this.DataboxLineColourLabel.TabIndex = 2;
            this.DataboxLineColourLabel.Text = "Line Colour:";
            // 
            // DemandFileBrowseButton
            // 
            this.DemandFileBrowseButton.Location = new Point(341, 25);
            this.DemandFileBrowseButton.Name = "DemandFileBrowseButton";
            this.DemandFileBrowseButton.Size = new Size(75, 23);
            this.DemandFileBrowseButton.TabIndex = 2;
            this.DemandFileBrowseButton.Text = "Browse";
            this.DemandFileBrowseButton.UseVisualStyleBackColor = true;
            this.DemandFileBrowseButton.Click += new EventHandler(this.DemandFileBrowseButton_Click);
            // 
            // DemandFileTextBox
            // 
            this.DemandFileTextBox.Location = new Point(135, 27);
            this.DemandFileTextBox.Name = "DemandFileTextBox";
            this.DemandFileTextBox.ReadOnly = true;
            this.DemandFileTextBox.Size = new Size(200, 20);
            this.DemandFileTextBox.TabIndex = 1;
            // 
            // DemandFileLabel
            // 
            this.DemandFileLabel.AutoSize = true;
            this.DemandFileLabel.Location = new Point(20, 30);
            this.DemandFileLabel.Name = "DemandFileLabel";
            this.DemandFileLabel.Size = new Size(109, 13);
            this.DemandFileLabel.TabIndex = 0;
            this.DemandFileLabel.Text = "Demand/Costing File:";
            // 
            // DemandTDDManualRadioButton
            // 
            this.DemandTDDManualRadioButton.AutoSize = true;
            this.DemandTDDManualRadioButton.Location = new Point(135, 81);
            this.DemandTDDManualRadioButton.Name = "DemandTDDManualRadioButton";
            this.DemandTDDManualRadioButton.Size = new Size(91, 17);
            this.DemandTDDManualRadioButton.TabIndex = 6;
            this.DemandTDDManualRadioButton.Text = "Rated Current";
            this.DemandTDDManualRadioButton.UseVisualStyleBackColor = true;
            this.DemandTDDManualRadioButton.CheckedChanged += new EventHandler(this.DemandTDDManualRadioButton_CheckedChanged);
            // 
            // DemandTDDAutomaticRadioButton
            // 
            this.DemandTDDAutomaticRadioButton.AutoSize = true;
            this.DemandTDDAutomaticRadioButton.Checked = true;
            this.DemandTDDAutomaticRadioButton.Location = new Point(135, 58);
            this.DemandTDDAutomaticRadioButton.Name = "DemandTDDAutomaticRadioButton";
            this.DemandTDDAutomaticRadioButton.Size = new Size(149, 17);
            this.DemandTDDAutomaticRadioButton.TabIndex = 4;
            this.DemandTDDAutomaticRadioButton.TabStop = true;
            this.DemandTDDAutomaticRadioButton.Text = "Maximum Demand Current";
            this.DemandTDDAutomaticRadioButton.UseVisualStyleBackColor = true;
            this.DemandTDDAutomaticRadioButton.CheckedChanged += new EventHandler(this.DemandTDDAutomaticRadioButton_CheckedChanged);
            // 
            // DataboxFontLabel
            // 
            this.DataboxFontLabel.AutoSize = true;
            this.DataboxFontLabel.Location = new Point(52, 90);
            this.DataboxFontLabel.Name = "DataboxFontLabel";
            this.DataboxFontLabel.Size = new Size(31, 13);
            this.DataboxFontLabel.TabIndex = 4;
            this.DataboxFontLabel.Text = "Font:";
            // 
            // GraphTabPage
            // 
            this.GraphTabPage.Controls.Add(this.GraphSetupGroupBox);
            this.GraphTabPage.Location = new Point(4, 22);
            this.GraphTabPage.Name = "GraphTabPage";
            this.GraphTabPage.Size = new Size(792, 424);
            this.GraphTabPage.TabIndex = 0;
            this.GraphTabPage.Text = "Graph";
            this.GraphTabPage.UseVisualStyleBackColor = true;
            // 
            // GraphSetupGroupBox
            // 
            this.GraphSetupGroupBox.Controls.Add(this.GraphGridColourSelector);
            this.GraphSetupGroupBox.Controls.Add(this.GraphGridColourLabel);
            this.GraphSetupGroupBox.Controls.Add(this.GraphFontSelector);
            this.GraphSetupGroupBox.Controls.Add(this.GraphFontColourSelector);
            this.GraphSetupGroupBox.Controls.Add(this.GraphFontLabel);
            this.GraphSetupGroupBox.Controls.Add(this.GraphBackgroundColourSelector);
            this.GraphSetupGroupBox.Controls.Add(this.GraphGridStyleComboBox);
            this.GraphSetupGroupBox.Controls.Add(this.GraphGridStyleLabel);
            this.GraphSetupGroupBox.Controls.Add(this.GraphBackgroundColourLabel);
            this.GraphSetupGroupBox.Controls.Add(this.GraphMarkersCheckBox);
            this.GraphSetupGroupBox.Controls.Add(this.GraphHintsCheckBox);
            this.GraphSetupGroupBox.Location = new Point(221, 79);
            this.GraphSetupGroupBox.Name = "GraphSetupGroupBox";
            this.GraphSetupGroupBox.Size = new Size(350, 266);
            this.GraphSetupGroupBox.TabIndex = 0;
            this.GraphSetupGroupBox.TabStop = false;
            this.GraphSetupGroupBox.Text = "Setup";
            // 
            // GraphGridColourSelector
            // 
            this.GraphGridColourSelector.Location = new Point(127, 57);
            this.GraphGridColourSelector.Name = "GraphGridColourSelector";
            this.GraphGridColourSelector.Size = new Size(85, 20);
            this.GraphGridColourSelector.TabIndex = 3;
            this.GraphGridColourSelector.Value = Color.White;
            // 
            // GraphGridColourLabel
            // 
            this.GraphGridColourLabel.AutoSize = true;
            this.GraphGridColourLabel.Location = new Point(59, 60);
            this.GraphGridColourLabel.Name = "GraphGridColourLabel";
            this.GraphGridColourLabel.Size = new Size(62, 13);
            this.GraphGridColourLabel.TabIndex = 2;
            this.GraphGridColourLabel.Text = "Grid Colour:";
            // 
            // GraphFontSelector
            // 
            this.GraphFontSelector.AutoSize = true;
            this.GraphFontSelector.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.GraphFontSelector.Location = new Point(127, 143);
            this.GraphFontSelector.Name = "GraphFontSelector";
            this.GraphFontSelector.Size = new Size(200, 46);
            this.GraphFontSelector.TabIndex = 8;
            this.GraphFontSelector.Value = new Font("Microsoft Sans Serif", 8.25F);
            // 
            // GraphFontColourSelector
            // 
            this.GraphFontColourSelector.Location = new Point(127, 117);
            this.GraphFontColourSelector.Name = "GraphFontColourSelector";
            this.GraphFontColourSelector.Size = new Size(85, 20);
            this.GraphFontColourSelector.TabIndex = 7;
            this.GraphFontColourSelector.Value = Color.White;
            // 
            // GraphFontLabel
            // 
            this.GraphFontLabel.AutoSize = true;
            this.GraphFontLabel.Location = new Point(90, 120);
            this.GraphFontLabel.Name = "GraphFontLabel";
            this.GraphFontLabel.Size = new Size(31, 13);
            this.GraphFontLabel.TabIndex = 6;
            this.GraphFontLabel.Text = "Font:";
            // 
            // GraphBackgroundColourSelector
            // 
            this.GraphBackgroundColourSelector.Location = new Point(127, 87);
            this.GraphBackgroundColourSelector.Name = "GraphBackgroundColourSelector";
            this.GraphBackgroundColourSelector.Size = new Size(85, 20);
            this.GraphBackgroundColourSelector.TabIndex = 5;
            this.GraphBackgroundColourSelector.Value = Color.White;
            // 
            // GraphGridStyleComboBox
            // 
            this.GraphGridStyleComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.GraphGridStyleComboBox.FormattingEnabled = true;
            this.GraphGridStyleComboBox.Location = new Point(127, 27);
            this.GraphGridStyleComboBox.Name = "GraphGridStyleComboBox";
            this.GraphGridStyleComboBox.Size = new Size(85, 21);
            this.GraphGridStyleComboBox.TabIndex = 1;
            // 
            // GraphGridStyleLabel
            // 
            this.GraphGridStyleLabel.AutoSize = true;
            this.GraphGridStyleLabel.Location = new Point(66, 30);
            this.GraphGridStyleLabel.Name = "GraphGridStyleLabel";
            this.GraphGridStyleLabel.Size = new Size(55, 13);
            this.GraphGridStyleLabel.TabIndex = 0;
            this.GraphGridStyleLabel.Text = "Grid Style:";
            // 
            // GraphBackgroundColourLabel
            // 
            this.GraphBackgroundColourLabel.AutoSize = true;
            this.GraphBackgroundColourLabel.Location = new Point(20, 90);
            this.GraphBackgroundColourLabel.Name = "GraphBackgroundColourLabel";
            this.GraphBackgroundColourLabel.Size = new Size(101, 13);
            this.GraphBackgroundColourLabel.TabIndex = 4;
            this.GraphBackgroundColourLabel.Text = "Background Colour:";
            // 
            // GraphMarkersCheckBox
            // 
            this.GraphMarkersCheckBox.AutoSize = true;
            this.GraphMarkersCheckBox.Checked = true;
            this.GraphMarkersCheckBox.CheckState = CheckState.Checked;
            this.GraphMarkersCheckBox.Location = new Point(127, 228);
            this.GraphMarkersCheckBox.Name = "GraphMarkersCheckBox";
            this.GraphMarkersCheckBox.Size = new Size(125, 17);
            this.GraphMarkersCheckBox.TabIndex = 10;
            this.GraphMarkersCheckBox.Text = "Show Event Markers";
            this.GraphMarkersCheckBox.UseVisualStyleBackColor = true;
            // 
            // GraphHintsCheckBox
            // 
            this.GraphHintsCheckBox.AutoSize = true;
            this.GraphHintsCheckBox.Checked = true;
            this.GraphHintsCheckBox.CheckState = CheckState.Checked;
            this.GraphHintsCheckBox.Location = new Point(127, 205);
            this.GraphHintsCheckBox.Name = "GraphHintsCheckBox";
            this.GraphHintsCheckBox.Size = new Size(80, 17);
            this.GraphHintsCheckBox.TabIndex = 9;
            this.GraphHintsCheckBox.Text = "Show Hints";
            this.GraphHintsCheckBox.UseVisualStyleBackColor = true;
            // 
            // MainTabControl
            // 
            this.MainTabControl.Controls.Add(this.GraphTabPage);
            this.MainTabControl.Controls.Add(this.TrendTabPage);
            this.MainTabControl.Controls.Add(this.VectorTabPage);
            this.MainTabControl.Controls.Add(this.LimitTabPage);
            this.MainTabControl.Controls.Add(this.DataboxTabPage);
            this.MainTabControl.Controls.Add(this.DemandTabPage);
            this.MainTabControl.ItemSize = new Size(125, 18);
            this.MainTabControl.Location = new Point(12, 12);
            this.MainTabControl.Name = "MainTabControl";
            this.MainTabControl.SelectedIndex = 0;
            this.MainTabControl.Size = new Size(800, 450);
            this.MainTabControl.TabIndex = 0;
            // 
            // TrendTabPage
            // 
            this.TrendTabPage.Controls.Add(this.PowerSetupGroupBox);
            this.TrendTabPage.Controls.Add(this.RegularSetupGroupBox);
            this.TrendTabPage.Location = new Point(4, 22);
            this.TrendTabPage.Name = "TrendTabPage";
            this.TrendTabPage.Size = new Size(792, 424);
            this.TrendTabPage.TabIndex = 3;
            this.TrendTabPage.Text = "Trend/Waveform";
            this.TrendTabPage.UseVisualStyleBackColor = true;
            // 
            // VectorTabPage
            // 
            this.VectorTabPage.Controls.Add(this.VectorSetupGroupBox);
            this.VectorTabPage.Location = new Point(4, 22);
            this.VectorTabPage.Name = "VectorTabPage";
            this.VectorTabPage.Size = new Size(792, 424);
            this.VectorTabPage.TabIndex = 4;
            this.VectorTabPage.Text = "Vector";
            this.VectorTabPage.UseVisualStyleBackColor = true;
            // 
            // VectorSetupGroupBox
            // 
            this.VectorSetupGroupBox.Controls.Add(this.VectorLLVoltagesLabel);
            this.VectorSetupGroupBox.Controls.Add(this.VectorCurrentsLabel);
            this.VectorSetupGroupBox.Controls.Add(this.VectorVoltagesLabel);
            this.VectorSetupGroupBox.Controls.Add(this.VectorV12ColourSelector);
            this.VectorSetupGroupBox.Controls.Add(this.VectorV23ColourSelector);
            this.VectorSetupGroupBox.Controls.Add(this.VectorV31ColourSelector);
            this.VectorSetupGroupBox.Controls.Add(this.VectorV31CheckBox);
            this.VectorSetupGroupBox.Controls.Add(this.VectorV23CheckBox);
            this.VectorSetupGroupBox.Controls.Add(this.VectorV12CheckBox);
            this.VectorSetupGroupBox.Controls.Add(this.VectorI1ColourSelector);
            this.VectorSetupGroupBox.Controls.Add(this.VectorI2ColourSelector);
            this.VectorSetupGroupBox.Controls.Add(this.VectorI3ColourSelector);
            this.VectorSetupGroupBox.Controls.Add(this.VectorI3CheckBox);
            this.VectorSetupGroupBox.Controls.Add(this.VectorI2CheckBox);
            this.VectorSetupGroupBox.Controls.Add(this.VectorI1CheckBox);
            this.VectorSetupGroupBox.Controls.Add(this.VectorLLVoltagesComboBox);
            this.VectorSetupGroupBox.Controls.Add(this.VectorVoltagesComboBox);
            this.VectorSetupGroupBox.Controls.Add(this.VectorCurrentsComboBox);
            this.VectorSetupGroupBox.Controls.Add(this.VectorV1ColourSelector);
            this.VectorSetupGroupBox.Controls.Add(this.VectorV2ColourSelector);
            this.VectorSetupGroupBox.Controls.Add(this.VectorV3ColourSelector);
            this.VectorSetupGroupBox.Controls.Add(this.VectorV3CheckBox);
            this.VectorSetupGroupBox.Controls.Add(this.VectorV2CheckBox);
            this.VectorSetupGroupBox.Controls.Add(this.VectorV1CheckBox);
            this.VectorSetupGroupBox.Location = new Point(221, 102);
            this.VectorSetupGroupBox.Name = "VectorSetupGroupBox";
            this.VectorSetupGroupBox.Size = new Size(350, 220);
            this.VectorSetupGroupBox.TabIndex = 0;
            this.VectorSetupGroupBox.TabStop = false;
            this.VectorSetupGroupBox.Text = "Setup";
            // 
            // VectorLLVoltagesLabel
            // 
            this.VectorLLVoltagesLabel.AutoSize = true;
            this.VectorLLVoltagesLabel.Location = new Point(60, 180);
            this.VectorLLVoltagesLabel.Name = "VectorLLVoltagesLabel";
            this.VectorLLVoltagesLabel.Size = new Size(69, 13);
            this.VectorLLVoltagesLabel.TabIndex = 22;
            this.VectorLLVoltagesLabel.Text = "L-L Voltages:";
            // 
            // VectorCurrentsLabel
            // 
            this.VectorCurrentsLabel.AutoSize = true;
            this.VectorCurrentsLabel.Location = new Point(80, 150);
            this.VectorCurrentsLabel.Name = "VectorCurrentsLabel";
            this.VectorCurrentsLabel.Size = new Size(49, 13);
            this.VectorCurrentsLabel.TabIndex = 20;
            this.VectorCurrentsLabel.Text = "Currents:";
            // 
            // VectorVoltagesLabel
            // 
            this.VectorVoltagesLabel.AutoSize = true;
            this.VectorVoltagesLabel.Location = new Point(78, 120);
            this.VectorVoltagesLabel.Name = "VectorVoltagesLabel";
            this.VectorVoltagesLabel.Size = new Size(51, 13);
            this.VectorVoltagesLabel.TabIndex = 18;
            this.VectorVoltagesLabel.Text = "Voltages:";
            // 
            // VectorV12ColourSelector
            // 
            this.VectorV12ColourSelector.Location = new Point(304, 26);
            this.VectorV12ColourSelector.Name = "VectorV12ColourSelector";
            this.VectorV12ColourSelector.Size = new Size(20, 20);
            this.VectorV12ColourSelector.TabIndex = 13;
            this.VectorV12ColourSelector.Value = Color.White;
            // 
            // VectorV23ColourSelector
            // 
            this.VectorV23ColourSelector.Location = new Point(304, 49);
            this.VectorV23ColourSelector.Name = "VectorV23ColourSelector";
            this.VectorV23ColourSelector.Size = new Size(20, 20);
            this.VectorV23ColourSelector.TabIndex = 15;
            this.VectorV23ColourSelector.Value = Color.White;
            // 
            // VectorV31ColourSelector
            // 
            this.VectorV31ColourSelector.Location = new Point(304, 72);
            this.VectorV31ColourSelector.Name = "VectorV31ColourSelector";
            this.VectorV31ColourSelector.Size = new Size(20, 20);
            this.VectorV31ColourSelector.TabIndex = 17;
            this.VectorV31ColourSelector.Value = Color.White;
            // 
            // VectorV31CheckBox
            // 
            this.VectorV31CheckBox.AutoSize = true;
            this.VectorV31CheckBox.Location = new Point(247, 75);
            this.VectorV31CheckBox.Name = "VectorV31CheckBox";
            this.VectorV31CheckBox.Size = new Size(45, 17);
            this.VectorV31CheckBox.TabIndex = 16;
            this.VectorV31CheckBox.Text = "V31";
            this.VectorV31CheckBox.UseVisualStyleBackColor = true;
            // 
            // VectorV23CheckBox
            // 
            this.VectorV23CheckBox.AutoSize = true;
            this.VectorV23CheckBox.Location = new Point(247, 52);
            this.VectorV23CheckBox.Name = "VectorV23CheckBox";
            this.VectorV23CheckBox.Size = new Size(45, 17);
            this.VectorV23CheckBox.TabIndex = 14;
            this.VectorV23CheckBox.Text = "V23";
            this.VectorV23CheckBox.UseVisualStyleBackColor = true;
            // 
            // VectorV12CheckBox
            // 
            this.VectorV12CheckBox.AutoSize = true;
            this.VectorV12CheckBox.Location = new Point(247, 29);
            this.VectorV12CheckBox.Name = "VectorV12CheckBox";
            this.VectorV12CheckBox.Size = new Size(45, 17);
            this.VectorV12CheckBox.TabIndex = 12;
            this.VectorV12CheckBox.Text = "V12";
            this.VectorV12CheckBox.UseVisualStyleBackColor = true;
            // 
            // VectorI1ColourSelector
            // 
            this.VectorI1ColourSelector.Location = new Point(192, 26);
            this.VectorI1ColourSelector.Name = "VectorI1ColourSelector";
            this.VectorI1ColourSelector.Size = new Size(20, 20);
            this.VectorI1ColourSelector.TabIndex = 7;
            this.VectorI1ColourSelector.Value = Color.White;
            // 
            // VectorI2ColourSelector
            // 
            this.VectorI2ColourSelector.Location = new Point(192, 49);
            this.VectorI2ColourSelector.Name = "VectorI2ColourSelector";
            this.VectorI2ColourSelector.Size = new Size(20, 20);
            this.VectorI2ColourSelector.TabIndex = 9;
            this.VectorI2ColourSelector.Value = Color.White;
            // 
            // VectorI3ColourSelector
            // 
            this.VectorI3ColourSelector.Location = new Point(192, 72);
            this.VectorI3ColourSelector.Name = "VectorI3ColourSelector";
            this.VectorI3ColourSelector.Size = new Size(20, 20);
            this.VectorI3ColourSelector.TabIndex = 11;
            this.VectorI3ColourSelector.Value = Color.White;
            // 
            // VectorI3CheckBox
            // 
            this.VectorI3CheckBox.AutoSize = true;
            this.VectorI3CheckBox.Location = new Point(135, 75);
            this.VectorI3CheckBox.Name = "VectorI3CheckBox";
            this.VectorI3CheckBox.Size = new Size(35, 17);
            this.VectorI3CheckBox.TabIndex = 10;
            this.VectorI3CheckBox.Text = "I3";
            this.VectorI3CheckBox.UseVisualStyleBackColor = true;
            // 
            // VectorI2CheckBox
            // 
            this.VectorI2CheckBox.AutoSize = true;
            this.VectorI2CheckBox.Location = new Point(135, 52);
            this.VectorI2CheckBox.Name = "VectorI2CheckBox";
            this.VectorI2CheckBox.Size = new Size(35, 17);
            this.VectorI2CheckBox.TabIndex = 8;
            this.VectorI2CheckBox.Text = "I2";
            this.VectorI2CheckBox.UseVisualStyleBackColor = true;
            // 
            // VectorI1CheckBox
            // 
            this.VectorI1CheckBox.AutoSize = true;
            this.VectorI1CheckBox.Location = new Point(135, 29);
            this.VectorI1CheckBox.Name = "VectorI1CheckBox";
            this.VectorI1CheckBox.Size = new Size(35, 17);
            this.VectorI1CheckBox.TabIndex = 6;
            this.VectorI1CheckBox.Text = "I1";
            this.VectorI1CheckBox.UseVisualStyleBackColor = true;
            // 
            // VectorLLVoltagesComboBox
            // 
            this.VectorLLVoltagesComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.VectorLLVoltagesComboBox.FormattingEnabled = true;
            this.VectorLLVoltagesComboBox.Location = new Point(135, 177);
            this.VectorLLVoltagesComboBox.Name = "VectorLLVoltagesComboBox";
            this.VectorLLVoltagesComboBox.Size = new Size(85, 21);
            this.VectorLLVoltagesComboBox.TabIndex = 23;
            // 
            // VectorVoltagesComboBox
            // 
            this.VectorVoltagesComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.VectorVoltagesComboBox.FormattingEnabled = true;
            this.VectorVoltagesComboBox.Location = new Point(135, 117);
            this.VectorVoltagesComboBox.Name = "VectorVoltagesComboBox";
            this.VectorVoltagesComboBox.Size = new Size(85, 21);
            this.VectorVoltagesComboBox.TabIndex = 19;
            // 
            // VectorCurrentsComboBox
            // 
            this.VectorCurrentsComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.VectorCurrentsComboBox.FormattingEnabled = true;
            this.VectorCurrentsComboBox.Location = new Point(135, 147);
            this.VectorCurrentsComboBox.Name = "VectorCurrentsComboBox";
            this.VectorCurrentsComboBox.Size = new Size(85, 21);
            this.VectorCurrentsComboBox.TabIndex = 21;
            // 
            // VectorV1ColourSelector
            // 
            this.VectorV1ColourSelector.Location = new Point(80, 26);
            this.VectorV1ColourSelector.Name = "VectorV1ColourSelector";
            this.VectorV1ColourSelector.Size = new Size(20, 20);
            this.VectorV1ColourSelector.TabIndex = 1;
            this.VectorV1ColourSelector.Value = Color.White;
            // 
            // VectorV2ColourSelector
            // 
            this.VectorV2ColourSelector.Location = new Point(80, 49);
            this.VectorV2ColourSelector.Name = "VectorV2ColourSelector";
            this.VectorV2ColourSelector.Size = new Size(20, 20);
            this.VectorV2ColourSelector.TabIndex = 3;
            this.VectorV2ColourSelector.Value = Color.White;
            // 
            // VectorV3ColourSelector
            // 
            this.VectorV3ColourSelector.Location = new Point(80, 72);
            this.VectorV3ColourSelector.Name = "VectorV3ColourSelector";
            this.VectorV3ColourSelector.Size = new Size(20, 20);
            this.VectorV3ColourSelector.TabIndex = 5;
            this.VectorV3ColourSelector.Value = Color.White;
            // 
            // VectorV3CheckBox
            // 
            this.VectorV3CheckBox.AutoSize = true;
            this.VectorV3CheckBox.Location = new Point(23, 75);
            this.VectorV3CheckBox.Name = "VectorV3CheckBox";
            this.VectorV3CheckBox.Size = new Size(39, 17);
            this.VectorV3CheckBox.TabIndex = 4;
            this.VectorV3CheckBox.Text = "V3";
            this.VectorV3CheckBox.UseVisualStyleBackColor = true;
            // 
            // VectorV2CheckBox
            // 
            this.VectorV2CheckBox.AutoSize = true;
            this.VectorV2CheckBox.Location = new Point(23, 52);
            this.VectorV2CheckBox.Name = "VectorV2CheckBox";
            this.VectorV2CheckBox.Size = new Size(39, 17);
            this.VectorV2CheckBox.TabIndex = 2;
            this.VectorV2CheckBox.Text = "V2";
            this.VectorV2CheckBox.UseVisualStyleBackColor = true;
            // 
            // VectorV1CheckBox
            // 
            this.VectorV1CheckBox.AutoSize = true;
            this.VectorV1CheckBox.Location = new Point(23, 29);
            this.VectorV1CheckBox.Name = "VectorV1CheckBox";
            this.VectorV1CheckBox.Size = new Size(39, 17);
            this.VectorV1CheckBox.TabIndex = 0;
            this.VectorV1CheckBox.Text = "V1";
            this.VectorV1CheckBox.UseVisualStyleBackColor = true;
            // 
            // LimitTabPage
            // 
            this.LimitTabPage.Controls.Add(this.SetupGroupBox);
            this.LimitTabPage.Location = new Point(4, 22);
            this.LimitTabPage.Name = "LimitTabPage";
            this.LimitTabPage.Padding = new Padding(3);
            this.LimitTabPage.Size = new Size(792, 424);
            this.LimitTabPage.TabIndex = 5;
            this.LimitTabPage.Text = "Limit";
            this.LimitTabPage.UseVisualStyleBackColor = true;
            // 
            // SetupGroupBox
            // 
            this.SetupGroupBox.Controls.Add(this.MainLimitSelector);
            this.SetupGroupBox.Location = new Point(46, 50);
            this.SetupGroupBox.Name = "SetupGroupBox";
            this.SetupGroupBox.Size = new Size(700, 325);
            this.SetupGroupBox.TabIndex = 4;
            this.SetupGroupBox.TabStop = false;
            this.SetupGroupBox.Text = "Setup";
            // 
            // MainLimitSelector
            // 
            this.MainLimitSelector.AutoSize = true;
            this.MainLimitSelector.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.MainLimitSelector.Location = new Point(20, 27);
            this.MainLimitSelector.Name = "MainLimitSelector";
            this.MainLimitSelector.Size = new Size(659, 279);
            this.MainLimitSelector.TabIndex = 0;
            // 
            // DataboxTabPage
            // 
            this.DataboxTabPage.Controls.Add(this.DataboxSetupGroupBox);
            this.DataboxTabPage.Location = new Point(4, 22);
            this.DataboxTabPage.Name = "DataboxTabPage";
            this.DataboxTabPage.Size = new Size(792, 424);
            this.DataboxTabPage.TabIndex = 1;
            this.DataboxTabPage.Text = "Databox";
            this.DataboxTabPage.UseVisualStyleBackColor = true;
            // 
            // DataboxSetupGroupBox
            // 
            this.DataboxSetupGroupBox.Controls.Add(this.DataboxFontSelector);
            this.DataboxSetupGroupBox.Controls.Add(this.DataboxFontColourSelector);
            this.DataboxSetupGroupBox.Controls.Add(this.DataboxLineColourSelector);
            this.DataboxSetupGroupBox.Controls.Add(this.DataboxColourSelector);
            this.DataboxSetupGroupBox.Controls.Add(this.DataboxColourLabel);
            this.DataboxSetupGroupBox.Controls.Add(this.DataboxFontLabel);
            this.DataboxSetupGroupBox.Controls.Add(this.DataboxLineColourLabel);
            this.DataboxSetupGroupBox.Location = new Point(241, 122);
            this.DataboxSetupGroupBox.Name = "DataboxSetupGroupBox";
            this.DataboxSetupGroupBox.Size = new Size(310, 180);
            this.DataboxSetupGroupBox.TabIndex = 0;
            this.DataboxSetupGroupBox.TabStop = false;
            this.DataboxSetupGroupBox.Text = "Setup";
            // 
            // DataboxFontSelector
            // 
            this.DataboxFontSelector.AutoSize = true;
            this.DataboxFontSelector.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.DataboxFontSelector.Location = new Point(89, 113);
            this.DataboxFontSelector.Name = "DataboxFontSelector";
            this.DataboxFontSelector.Size = new Size(200, 46);
            this.DataboxFontSelector.TabIndex = 6;
            this.DataboxFontSelector.Value = new Font("Microsoft Sans Serif", 8.25F);
            // 
            // DataboxFontColourSelector
            // 
            this.DataboxFontColourSelector.Location = new Point(89, 87);
            this.DataboxFontColourSelector.Name = "DataboxFontColourSelector";
            this.DataboxFontColourSelector.Size = new Size(85, 20);
            this.DataboxFontColourSelector.TabIndex = 5;
            this.DataboxFontColourSelector.Value = Color.White;
            // 
            // DataboxLineColourSelector
            // 
            this.DataboxLineColourSelector.Location = new Point(89, 57);
            this.DataboxLineColourSelector.Name = "DataboxLineColourSelector";
            this.DataboxLineColourSelector.Size = new Size(85, 20);
            this.DataboxLineColourSelector.TabIndex = 3;
            this.DataboxLineColourSelector.Value = Color.White;
            // 
            // DataboxColourSelector
            // 
            this.DataboxColourSelector.Location = new Point(89, 27);
            this.DataboxColourSelector.Name = "DataboxColourSelector";
            this.DataboxColourSelector.Size = new Size(85, 20);
            this.DataboxColourSelector.TabIndex = 1;
            this.DataboxColourSelector.Value = Color.White;
            // 
            // DemandTabPage
            // 
            this.DemandTabPage.Controls.Add(this.DemandSetupGroupBox);
            this.DemandTabPage.Location = new Point(4, 22);
            this.DemandTabPage.Name = "DemandTabPage";
            this.DemandTabPage.Size = new Size(792, 424);
            this.DemandTabPage.TabIndex = 2;
            this.DemandTabPage.Text = "Demand/Costing";
            this.DemandTabPage.UseVisualStyleBackColor = true;
            // 
            // DemandSetupGroupBox
            // 
            this.DemandSetupGroupBox.Controls.Add(this.DemandTDDAutomaticLabel);
            this.DemandSetupGroupBox.Controls.Add(this.DemandTDDRatedCurrentLabel);
            this.DemandSetupGroupBox.Controls.Add(this.DemandFileTextBox);
            this.DemandSetupGroupBox.Controls.Add(this.DemandTDDManualNumberTextBox);
            this.DemandSetupGroupBox.Controls.Add(this.DemandFileBrowseButton);
            this.DemandSetupGroupBox.Controls.Add(this.DemandTDDManualRadioButton);
            this.DemandSetupGroupBox.Controls.Add(this.DemandFileLabel);
            this.DemandSetupGroupBox.Controls.Add(this.DemandTDDAutomaticRadioButton);
            this.DemandSetupGroupBox.Location = new Point(176, 150);
            this.DemandSetupGroupBox.Name = "DemandSetupGroupBox";
            this.DemandSetupGroupBox.Size = new Size(440, 125);
            this.DemandSetupGroupBox.TabIndex = 0;
            this.DemandSetupGroupBox.TabStop = false;
            this.DemandSetupGroupBox.Text = "Setup";
            // 
            // DemandTDDAutomaticLabel
            // 
            this.DemandTDDAutomaticLabel.AutoSize = true;
            this.DemandTDDAutomaticLabel.Location = new Point(290, 60);
            this.DemandTDDAutomaticLabel.Name = "DemandTDDAutomaticLabel";
            this.DemandTDDAutomaticLabel.Size = new Size(13, 13);
            this.DemandTDDAutomaticLabel.TabIndex = 5;
            this.DemandTDDAutomaticLabel.Text = "0";
            // 
            // DemandTDDRatedCurrentLabel
            // 
            this.DemandTDDRatedCurrentLabel.AutoSize = true;
            this.DemandTDDRatedCurrentLabel.Location = new Point(27, 60);
            this.DemandTDDRatedCurrentLabel.Name = "DemandTDDRatedCurrentLabel";
            this.DemandTDDRatedCurrentLabel.Size = new Size(102, 13);
            this.DemandTDDRatedCurrentLabel.TabIndex = 3;
            this.DemandTDDRatedCurrentLabel.Text = "TDD Rated Current:";
            // 
            // DemandTDDManualNumberTextBox
            // 
            this.DemandTDDManualNumberTextBox.Enabled = false;
            this.DemandTDDManualNumberTextBox.Location = new Point(290, 80);
            this.DemandTDDManualNumberTextBox.Name = "DemandTDDManualNumberTextBox";
            this.DemandTDDManualNumberTextBox.Size = new Size(50, 20);
            this.DemandTDDManualNumberTextBox.TabIndex = 7;
            this.DemandTDDManualNumberTextBox.Text = "0";
            // 
            // ResetButton
            // 
            this.ResetButton.Location = new Point(12, 475);
            this.ResetButton.Name = "ResetButton";
            this.ResetButton.Size = new Size(75, 23);
            this.ResetButton.TabIndex = 1;
            this.ResetButton.Text = "Reset";
            this.ResetButton.UseVisualStyleBackColor = true;
            this.ResetButton.Click += new EventHandler(this.ResetButton_Click);
            // 
            // PowerSetupGroupBox
            // 
            this.PowerSetupGroupBox.Controls.Add(this.PowerCHTComboBox);
            this.PowerSetupGroupBox.Controls.Add(this.PowerCH3ComboBox);
            this.PowerSetupGroupBox.Controls.Add(this.PowerCH2ComboBox);
            this.PowerSetupGroupBox.Controls.Add(this.PowerCH1ComboBox);
            this.PowerSetupGroupBox.Controls.Add(this.PowerCH1ColourSelector);
            this.PowerSetupGroupBox.Controls.Add(this.PowerCHTColourSelector);
            this.PowerSetupGroupBox.Controls.Add(this.PowerCH2ColourSelector);
            this.PowerSetupGroupBox.Controls.Add(this.PowerCH3ColourSelector);
            this.PowerSetupGroupBox.Controls.Add(this.PowerCHTCheckBox);
            this.PowerSetupGroupBox.Controls.Add(this.PowerCH3CheckBox);
            this.PowerSetupGroupBox.Controls.Add(this.PowerCH2CheckBox);
            this.PowerSetupGroupBox.Controls.Add(this.PowerCH1CheckBox);
            this.PowerSetupGroupBox.Location = new Point(399, 100);
            this.PowerSetupGroupBox.Name = "PowerSetupGroupBox";
            this.PowerSetupGroupBox.Size = new Size(230, 225);
            this.PowerSetupGroupBox.TabIndex = 1;
            this.PowerSetupGroupBox.TabStop = false;
            this.PowerSetupGroupBox.Text = "Power Setup";
            // 
            // PowerCHTComboBox
            // 
            this.PowerCHTComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.PowerCHTComboBox.FormattingEnabled = true;
            this.PowerCHTComboBox.Location = new Point(120, 96);
            this.PowerCHTComboBox.Name = "PowerCHTComboBox";
            this.PowerCHTComboBox.Size = new Size(85, 21);
            this.PowerCHTComboBox.TabIndex = 11;
            // 
            // PowerCH3ComboBox
            // 
            this.PowerCH3ComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.PowerCH3ComboBox.FormattingEnabled = true;
            this.PowerCH3ComboBox.Location = new Point(120, 73);
            this.PowerCH3ComboBox.Name = "PowerCH3ComboBox";
            this.PowerCH3ComboBox.Size = new Size(85, 21);
            this.PowerCH3ComboBox.TabIndex = 8;
            // 
            // PowerCH2ComboBox
            // 
            this.PowerCH2ComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.PowerCH2ComboBox.FormattingEnabled = true;
            this.PowerCH2ComboBox.Location = new Point(120, 50);
            this.PowerCH2ComboBox.Name = "PowerCH2ComboBox";
            this.PowerCH2ComboBox.Size = new Size(85, 21);
            this.PowerCH2ComboBox.TabIndex = 5;
            // 
            // PowerCH1ComboBox
            // 
            this.PowerCH1ComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.PowerCH1ComboBox.FormattingEnabled = true;
            this.PowerCH1ComboBox.Location = new Point(120, 27);
            this.PowerCH1ComboBox.Name = "PowerCH1ComboBox";
            this.PowerCH1ComboBox.Size = new Size(85, 21);
            this.PowerCH1ComboBox.TabIndex = 2;
            // 
            // PowerCH1ColourSelector
            // 
            this.PowerCH1ColourSelector.Location = new Point(80, 28);
            this.PowerCH1ColourSelector.Name = "PowerCH1ColourSelector";
            this.PowerCH1ColourSelector.Size = new Size(20, 20);
            this.PowerCH1ColourSelector.TabIndex = 1;
            this.PowerCH1ColourSelector.Value = Color.White;
            // 
            // PowerCHTColourSelector
            // 
            this.PowerCHTColourSelector.Location = new Point(80, 97);
            this.PowerCHTColourSelector.Name = "PowerCHTColourSelector";
            this.PowerCHTColourSelector.Size = new Size(20, 20);
            this.PowerCHTColourSelector.TabIndex = 10;
            this.PowerCHTColourSelector.Value = Color.White;
            // 
            // PowerCH2ColourSelector
            // 
            this.PowerCH2ColourSelector.Location = new Point(80, 51);
            this.PowerCH2ColourSelector.Name = "PowerCH2ColourSelector";
            this.PowerCH2ColourSelector.Size = new Size(20, 20);
            this.PowerCH2ColourSelector.TabIndex = 4;
            this.PowerCH2ColourSelector.Value = Color.White;
            // 
            // PowerCH3ColourSelector
            // 
            this.PowerCH3ColourSelector.Location = new Point(80, 74);
            this.PowerCH3ColourSelector.Name = "PowerCH3ColourSelector";
            this.PowerCH3ColourSelector.Size = new Size(20, 20);
            this.PowerCH3ColourSelector.TabIndex = 7;
            this.PowerCH3ColourSelector.Value = Color.White;
            // 
            // PowerCHTCheckBox
            // 
            this.PowerCHTCheckBox.AutoSize = true;
            this.PowerCHTCheckBox.Location = new Point(23, 98);
            this.PowerCHTCheckBox.Name = "PowerCHTCheckBox";
            this.PowerCHTCheckBox.Size = new Size(46, 17);
            this.PowerCHTCheckBox.TabIndex = 9;
            this.PowerCHTCheckBox.Text = "ChT";
            this.PowerCHTCheckBox.UseVisualStyleBackColor = true;
            // 
            // PowerCH3CheckBox
            // 
            this.PowerCH3CheckBox.AutoSize = true;
            this.PowerCH3CheckBox.Location = new Point(23, 75);
            this.PowerCH3CheckBox.Name = "PowerCH3CheckBox";
            this.PowerCH3CheckBox.Size = new Size(45, 17);
            this.PowerCH3CheckBox.TabIndex = 6;
            this.PowerCH3CheckBox.Text = "Ch3";
            this.PowerCH3CheckBox.UseVisualStyleBackColor = true;
            // 
            // PowerCH2CheckBox
            // 
            this.PowerCH2CheckBox.AutoSize = true;
            this.PowerCH2CheckBox.Location = new Point(23, 52);
            this.PowerCH2CheckBox.Name = "PowerCH2CheckBox";
            this.PowerCH2CheckBox.Size = new Size(45, 17);
            this.PowerCH2CheckBox.TabIndex = 3;
            this.PowerCH2CheckBox.Text = "Ch2";
            this.PowerCH2CheckBox.UseVisualStyleBackColor = true;
            // 
            // PowerCH1CheckBox
            // 
            this.PowerCH1CheckBox.AutoSize = true;
            this.PowerCH1CheckBox.Location = new Point(23, 29);
            this.PowerCH1CheckBox.Name = "PowerCH1CheckBox";
            this.PowerCH1CheckBox.Size = new Size(45, 17);
            this.PowerCH1CheckBox.TabIndex = 0;
            this.PowerCH1CheckBox.Text = "Ch1";
            this.PowerCH1CheckBox.UseVisualStyleBackColor = true;
            // 
            // RegularSetupGroupBox
            // 
            this.RegularSetupGroupBox.Controls.Add(this.RegularAVGComboBox);
            this.RegularSetupGroupBox.Controls.Add(this.RegularMINComboBox);
            this.RegularSetupGroupBox.Controls.Add(this.RegularMAXComboBox);
            this.RegularSetupGroupBox.Controls.Add(this.RegularCH1ColourSelector);
            this.RegularSetupGroupBox.Controls.Add(this.RegularCH4ColourSelector);
            this.RegularSetupGroupBox.Controls.Add(this.RegularCH2ColourSelector);
            this.RegularSetupGroupBox.Controls.Add(this.RegularCH3ColourSelector);
            this.RegularSetupGroupBox.Controls.Add(this.RegularAVGCheckBox);
            this.RegularSetupGroupBox.Controls.Add(this.RegularMAXCheckBox);
            this.RegularSetupGroupBox.Controls.Add(this.RegularMINCheckBox);
            this.RegularSetupGroupBox.Controls.Add(this.RegularCH4CheckBox);
            this.RegularSetupGroupBox.Controls.Add(this.RegularCH3CheckBox);
            this.RegularSetupGroupBox.Controls.Add(this.RegularCH2CheckBox);
            this.RegularSetupGroupBox.Controls.Add(this.RegularCH1CheckBox);
            this.RegularSetupGroupBox.Location = new Point(163, 100);
            this.RegularSetupGroupBox.Name = "RegularSetupGroupBox";
            this.RegularSetupGroupBox.Size = new Size(230, 225);
            this.RegularSetupGroupBox.TabIndex = 0;
            this.RegularSetupGroupBox.TabStop = false;
            this.RegularSetupGroupBox.Text = "Voltage/Current Setup";
            // 
            // RegularAVGComboBox
            // 
            this.RegularAVGComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.RegularAVGComboBox.FormattingEnabled = true;
            this.RegularAVGComboBox.Location = new Point(120, 179);
            this.RegularAVGComboBox.Name = "RegularAVGComboBox";
            this.RegularAVGComboBox.Size = new Size(85, 21);
            this.RegularAVGComboBox.TabIndex = 13;
            // 
            // RegularMINComboBox
            // 
            this.RegularMINComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.RegularMINComboBox.FormattingEnabled = true;
            this.RegularMINComboBox.Location = new Point(120, 133);
            this.RegularMINComboBox.Name = "RegularMINComboBox";
            this.RegularMINComboBox.Size = new Size(85, 21);
            this.RegularMINComboBox.TabIndex = 9;
            // 
            // RegularMAXComboBox
            // 
            this.RegularMAXComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.RegularMAXComboBox.FormattingEnabled = true;
            this.RegularMAXComboBox.Location = new Point(120, 156);
            this.RegularMAXComboBox.Name = "RegularMAXComboBox";
            this.RegularMAXComboBox.Size = new Size(85, 21);
            this.RegularMAXComboBox.TabIndex = 11;
            // 
            // RegularCH1ColourSelector
            // 
            this.RegularCH1ColourSelector.Location = new Point(80, 28);
            this.RegularCH1ColourSelector.Name = "RegularCH1ColourSelector";
            this.RegularCH1ColourSelector.Size = new Size(20, 20);
            this.RegularCH1ColourSelector.TabIndex = 1;
            this.RegularCH1ColourSelector.Value = Color.White;
            // 
            // RegularCH4ColourSelector
            // 
            this.RegularCH4ColourSelector.Location = new Point(80, 97);
            this.RegularCH4ColourSelector.Name = "RegularCH4ColourSelector";
            this.RegularCH4ColourSelector.Size = new Size(20, 20);
            this.RegularCH4ColourSelector.TabIndex = 7;
            this.RegularCH4ColourSelector.Value = Color.White;
            // 
            // RegularCH2ColourSelector
            // 
            this.RegularCH2ColourSelector.Location = new Point(80, 51);
            this.RegularCH2ColourSelector.Name = "RegularCH2ColourSelector";
            this.RegularCH2ColourSelector.Size = new Size(20, 20);
            this.RegularCH2ColourSelector.TabIndex = 3;
            this.RegularCH2ColourSelector.Value = Color.White;
            // 
            // RegularCH3ColourSelector
            // 
            this.RegularCH3ColourSelector.Location = new Point(80, 74);
            this.RegularCH3ColourSelector.Name = "RegularCH3ColourSelector";
            this.RegularCH3ColourSelector.Size = new Size(20, 20);
            this.RegularCH3ColourSelector.TabIndex = 5;
            this.RegularCH3ColourSelector.Value = Color.White;
            // 
            // RegularAVGCheckBox
            // 
            this.RegularAVGCheckBox.AutoSize = true;
            this.RegularAVGCheckBox.Location = new Point(23, 181);
            this.RegularAVGCheckBox.Name = "RegularAVGCheckBox";
            this.RegularAVGCheckBox.Size = new Size(45, 17);
            this.RegularAVGCheckBox.TabIndex = 12;
            this.RegularAVGCheckBox.Text = "Avg";
            this.RegularAVGCheckBox.UseVisualStyleBackColor = true;
            // 
            // RegularMAXCheckBox
            // 
            this.RegularMAXCheckBox.AutoSize = true;
            this.RegularMAXCheckBox.Location = new Point(23, 158);
            this.RegularMAXCheckBox.Name = "RegularMAXCheckBox";
            this.RegularMAXCheckBox.Size = new Size(46, 17);
            this.RegularMAXCheckBox.TabIndex = 10;
            this.RegularMAXCheckBox.Text = "Max";
            this.RegularMAXCheckBox.UseVisualStyleBackColor = true;
            // 
            // RegularMINCheckBox
            // 
            this.RegularMINCheckBox.AutoSize = true;
            this.RegularMINCheckBox.Location = new Point(23, 135);
            this.RegularMINCheckBox.Name = "RegularMINCheckBox";
            this.RegularMINCheckBox.Size = new Size(43, 17);
            this.RegularMINCheckBox.TabIndex = 8;
            this.RegularMINCheckBox.Text = "Min";
            this.RegularMINCheckBox.UseVisualStyleBackColor = true;
            // 
            // RegularCH4CheckBox
            // 
            this.RegularCH4CheckBox.AutoSize = true;
            this.RegularCH4CheckBox.Location = new Point(23, 98);
            this.RegularCH4CheckBox.Name = "RegularCH4CheckBox";
            this.RegularCH4CheckBox.Size = new Size(45, 17);
            this.RegularCH4CheckBox.TabIndex = 6;
            this.RegularCH4CheckBox.Text = "Ch4";
            this.RegularCH4CheckBox.UseVisualStyleBackColor = true;
            // 
            // RegularCH3CheckBox
            // 
            this.RegularCH3CheckBox.AutoSize = true;
            this.RegularCH3CheckBox.Location = new Point(23, 75);
            this.RegularCH3CheckBox.Name = "RegularCH3CheckBox";
            this.RegularCH3CheckBox.Size = new Size(45, 17);
            this.RegularCH3CheckBox.TabIndex = 4;
            this.RegularCH3CheckBox.Text = "Ch3";
            this.RegularCH3CheckBox.UseVisualStyleBackColor = true;
            // 
            // RegularCH2CheckBox
            // 
            this.RegularCH2CheckBox.AutoSize = true;
            this.RegularCH2CheckBox.Location = new Point(23, 52);
            this.RegularCH2CheckBox.Name = "RegularCH2CheckBox";
            this.RegularCH2CheckBox.Size = new Size(45, 17);
            this.RegularCH2CheckBox.TabIndex = 2;
            this.RegularCH2CheckBox.Text = "Ch2";
            this.RegularCH2CheckBox.UseVisualStyleBackColor = true;
            // 
            // RegularCH1CheckBox
            // 
            this.RegularCH1CheckBox.AutoSize = true;
            this.RegularCH1CheckBox.Location = new Point(23, 29);
            this.RegularCH1CheckBox.Name = "RegularCH1CheckBox";
            this.RegularCH1CheckBox.Size = new Size(45, 17);
            this.RegularCH1CheckBox.TabIndex = 0;
            this.RegularCH1CheckBox.Text = "Ch1";
            this.RegularCH1CheckBox.UseVisualStyleBackColor = true;
            // 
            // PreferencesForm
            // 
            this.AcceptButton = this.OKButton;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.QuitButton;
            this.ClientSize = new Size(825, 510);
            this.Controls.Add(this.ResetButton);
            this.Controls.Add(this.MainTabControl);
            this.Controls.Add(this.QuitButton);
            this.Controls.Add(this.OKButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PreferencesForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Preferences";
            this.FormClosing += new FormClosingEventHandler(this.PreferenceForm_FormClosing);
            this.Load += new EventHandler(this.PreferenceForm_Load);
            this.GraphTabPage.ResumeLayout(false);
            this.GraphSetupGroupBox.ResumeLayout(false);
            this.GraphSetupGroupBox.PerformLayout();
            this.MainTabControl.ResumeLayout(false);
            this.TrendTabPage.ResumeLayout(false);
            this.VectorTabPage.ResumeLayout(false);
            this.VectorSetupGroupBox.ResumeLayout(false);
            this.VectorSetupGroupBox.PerformLayout();
            this.LimitTabPage.ResumeLayout(false);
            this.SetupGroupBox.ResumeLayout(false);
            this.SetupGroupBox.PerformLayout();
            this.DataboxTabPage.ResumeLayout(false);
            this.DataboxSetupGroupBox.ResumeLayout(false);
            this.DataboxSetupGroupBox.PerformLayout();
            this.DemandTabPage.ResumeLayout(false);
            this.DemandSetupGroupBox.ResumeLayout(false);
            this.DemandSetupGroupBox.PerformLayout();
            this.PowerSetupGroupBox.ResumeLayout(false);
            this.PowerSetupGroupBox.PerformLayout();
            this.RegularSetupGroupBox.ResumeLayout(false);
            this.RegularSetupGroupBox.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
