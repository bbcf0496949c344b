/*
 * Edits trend report options. It gathers them from a data-type selector, two reusable modal
 * dialogs, three check boxes and an I4 combo, and converts them to and from a PQSTrendDetails.
 * SetFile resets every option to the file's defaults and decides whether the I4 combo is shown.
 * SetTemplate then layers a saved template on top, with harmonic data types and the I4 mode
 * filtered by state that the selector and SetFile already set. The TrendDetails property maps both
 * ways with no such filtering. A check-box handler keeps Min/Max Times enabled only while the
 * table box is checked.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PowerView2.Constants;
using PowerView2.Elements.PQS.Details;
using PowerView2.Elements.PQS.Details.Detailed;
using PowerView2.Elements.PQS.Selection;
using PowerView2.Elements.PQS.Type;
using PowerView2.Files.FileHelpers;
using PowerView2.Forms.PQS;

namespace PowerView2.Controls.PQS.Editor
{
    /// <summary>
    /// Editor for trend report options: data types, sequence and harmonic dialogs, table and zoom
    /// flags, and the neutral current (I4) mode.
    /// </summary>
    public class PQSTrendEditor : UserControl
    {

        private PQSForm                                 Form;
        /// <summary>
        /// Both dialogs are created once and reused. Their Value persists between openings and is
        /// read by TrendDetails even if the dialog was never shown.
        /// </summary>
        private readonly PQSTrendSequenceHarmonicsForm  MainPQSTrendSequenceHarmonicsForm   = new PQSTrendSequenceHarmonicsForm();
        private readonly PQSTrendHarmonicsForm          MainPQSTrendHarmonicsForm           = new PQSTrendHarmonicsForm();

        private System.ComponentModel.IContainer        components;
        private System.Windows.Forms.Panel              MainPanel;
        private System.Windows.Forms.GroupBox           ConfigurationGroupBox;
        /// <summary>
        /// DropDownList style means only the listed modes can be chosen. Initialize fills the list.
        /// </summary>
        private System.Windows.Forms.ComboBox           I4ComboBox;
        private System.Windows.Forms.Label              I4Label;
        private System.Windows.Forms.CheckBox           MinMaxTimesCheckBox;
        private System.Windows.Forms.Button             HarmonicsButton;
        private System.Windows.Forms.CheckBox           MinAvgMaxTableCheckBox;
        private System.Windows.Forms.CheckBox           AutoZoomedCheckBox;
        private PQSTrendSelector                        MainPQSTrendSelector;
        private System.Windows.Forms.Button             SequencesButton;

        /// <summary>
        /// The property is hidden from the property grid and from designer serialization, so the
        /// designer never calls it.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PQSTrendDetails TrendDetails
        {
            get
            {
                // Returns a new snapshot on every read. I4Mode is taken from the combo even when
                // the combo is hidden.
                return new PQSTrendDetails()
                {
                    DataTypes               = MainPQSTrendSelector.DataTypes,
                    Sequences               = MainPQSTrendSequenceHarmonicsForm.Value,
                    Harmonics               = MainPQSTrendHarmonicsForm.Value,
                    AutoZoomed              = AutoZoomedCheckBox.Checked,
                    MinAvgMaxTable          = MinAvgMaxTableCheckBox.Checked,
                    MinMaxTimes             = MinMaxTimesCheckBox.Checked,
                    I4Mode                  = GetI4Mode(),
                };
            }
            // Unlike SetTemplate, this setter writes the data types straight to the selector
            // without the harmonic filter. It also sets the I4 mode even when the combo is hidden.
            set
            {
                MainPQSTrendSelector.DataTypes                          = value.DataTypes;
                MainPQSTrendSequenceHarmonicsForm.Value                 = value.Sequences;
                MainPQSTrendHarmonicsForm.Value                         = value.Harmonics;
                AutoZoomedCheckBox.Checked                              = value.AutoZoomed;
                MinAvgMaxTableCheckBox.Checked                          = value.MinAvgMaxTable;
                MinMaxTimesCheckBox.Checked                             = value.MinMaxTimes;
                SetI4Mode(value.I4Mode);
            }
        }

        public PQSTrendEditor()
        {
            // InitializeComponent must come first, because Initialize uses MainPanel and
            // I4ComboBox, which are created there.
            InitializeComponent();
            Initialize();
        }

        private void Initialize()
        {
            this.MainPanel.Anchor   = AnchorStyles.None;
            this.AutoSize           = false;
            // Clearing first keeps the list free of duplicates if this runs again. Only modes
            // valid for the trend tab are offered.
            this.I4ComboBox.Items.Clear();
            this.I4ComboBox.Items.AddRange(I4Mode.GetModes(TabType.TREND));
        }

        private I4Mode GetI4Mode()
        {
            return I4Mode.GetComboBoxMode(I4ComboBox);
        }

        /// <summary>
        /// The label and combo are enabled and shown together. SetTemplateI4Mode reads
        /// I4Label.Enabled as the flag for whether the combo is active, so the label must stay in
        /// step with the combo.
        /// </summary>
        private void SetI4ComboBoxEnabled(bool IsEnabled)
        {
            I4Label.Enabled                                             = IsEnabled;
            I4Label.Visible                                             = IsEnabled;
            I4ComboBox.Enabled                                          = IsEnabled;
            I4ComboBox.Visible                                          = IsEnabled;
        }

        private void SetI4Mode(I4Mode TheI4Mode)
        {
            I4Mode.SetComboBoxMode(I4ComboBox, TheI4Mode);
        }

        /// <summary>
        /// Harmonic trend types that are already selected, excluding unbalance sequence types,
        /// follow whether the harmonic template applied. This step can deselect them but never
        /// selects an unselected one.
        /// </summary>
        private void SetTemplateHarmonics(PQSTrendHarmonicSelection TheTemplate)
        {
            // The data types are read after the selector's template has been applied. SetTemplate
            // relies on this, so the selector must be updated first.
            PQSDataType[] DataTypes                                     = MainPQSTrendSelector.DataTypes;
            // The harmonics dialog applies the template, and its returned flag becomes the new
            // Selected value for the matching data types below.
            bool ShowHarmonics                                          = MainPQSTrendHarmonicsForm.SetTemplate(TheTemplate);

            foreach (var DataType in DataTypes)
            {
                // Types on other tabs, with other qualifiers, or that are unbalance sequences are
                // left untouched. For example, with ShowHarmonics false a selected trend harmonic
                // type becomes unselected, while a selected unbalance sequence type stays
                // selected.
                if (DataType.Selected && DataType.Code.TabType == TabType.TREND && DataType.Code.Qualifier == QUALIFIER.HARMONICS && !UnbalanceHelper.IsUnbalanceSequence(DataType.Code))
                {
                    DataType.Selected                                   = ShowHarmonics;
                }
            }

            // Writes the array back so the selector applies the changed Selected flags.
            MainPQSTrendSelector.DataTypes                              = DataTypes;
        }

        /// <summary>
        /// The template's I4 mode is applied only when SetFile enabled the combo for this file.
        /// Otherwise the Default mode set by SetFile stays, so SetFile must run before SetTemplate.
        /// </summary>
        private void SetTemplateI4Mode(I4Mode TheTemplateI4Mode)
        {
            if (I4Label.Enabled)
            {
                SetI4Mode(TheTemplateI4Mode);
            }
        }

        public void SetForm(PQSForm TheForm)
        {
            Form = TheForm;
        }

        public void SetTemplate(PQSDetails TheTemplate)
        {
            // TheTemplate.Trend must be non-null, because its members are read without a check.
            PQSTrendDetails TrendDetails = TheTemplate.Trend;

            MainPQSTrendSelector.SetTemplate(TrendDetails.DataTypes);
            // The sequence template goes only to its dialog. Unlike the harmonics template, it
            // does not change the data-type selection.
            MainPQSTrendSequenceHarmonicsForm.SetTemplate(TrendDetails.Sequences);
            SetTemplateHarmonics(TrendDetails.Harmonics);
            // Unchecking MinAvgMaxTable here raises CheckedChanged, which disables Min/Max Times.
            AutoZoomedCheckBox.Checked                                  = TrendDetails.AutoZoomed;
            MinAvgMaxTableCheckBox.Checked                              = TrendDetails.MinAvgMaxTable;
            MinMaxTimesCheckBox.Checked                                 = TrendDetails.MinMaxTimes;
            SetTemplateI4Mode(TrendDetails.I4Mode);
        }

        /// <summary>
        /// Resets all options to their file defaults: every check box on and the I4 mode set to
        /// Default. The combo is then shown or hidden depending on whether the file supports it.
        /// </summary>
        public void SetFile(FileBase TheFile)
        {
            var IsContinuous                                            = TheFile.IsContinuous();
            // Decides only whether the I4 label and combo are shown. The mode itself is reset to
            // Default.
            var TheI4ModeEnabled                                        = I4Mode.IsComboBoxEnabled(TheFile);
            var TheI4Mode                                               = I4Mode.Default;
            
            // The selector and both dialogs reset themselves from the file before the check boxes
            // and the I4 mode are set.
            MainPQSTrendSelector.SetFile(TheFile);
            MainPQSTrendSequenceHarmonicsForm.SetFile(TheFile);
            MainPQSTrendHarmonicsForm.SetFile(TheFile);
            // Setting MinAvgMaxTable to true raises CheckedChanged only if the value actually
            // changes. Because it ends checked, Min/Max Times ends enabled.
            AutoZoomedCheckBox.Checked                                  = true;
            MinAvgMaxTableCheckBox.Checked                              = true;
            MinMaxTimesCheckBox.Checked                                 = true;
            // The mode is set before the combo's visibility changes, so a hidden combo still holds
            // Default.
            SetI4Mode(TheI4Mode);
            SetI4ComboBoxEnabled(TheI4ModeEnabled);
        }

        /// <summary>
        /// The default range is forwarded to the selector only. No other control in this editor
        /// uses it.
        /// </summary>
        public void SetDefaultRange(PQSTrendDetails.Extra TheDefaultRange)
        {
            MainPQSTrendSelector.SetDefaultRange(TheDefaultRange);
        }

        private void SequencesButton_Click(object sender, EventArgs e)
        {
            // The dialog takes the button's caption as its title. It is modal, so edits are stored
            // in the dialog before this method returns.
            MainPQSTrendSequenceHarmonicsForm.Text = SequencesButton.Text;
            MainPQSTrendSequenceHarmonicsForm.ShowDialog();
        }

        /// <summary>
        /// Same pattern as the Sequences button, for the harmonics dialog. The result of ShowDialog
        /// is not checked.
        /// </summary>
        private void HarmonicsButton_Click(object sender, EventArgs e)
        {
            MainPQSTrendHarmonicsForm.Text = HarmonicsButton.Text;
            MainPQSTrendHarmonicsForm.ShowDialog();
        }

        /// <summary>
        /// Min/Max Times applies only together with the table. Disabling it keeps its Checked
        /// state, and TrendDetails still reports that state.
        /// </summary>
        private void MinAvgMaxTableCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            MinMaxTimesCheckBox.Enabled                                 = MinAvgMaxTableCheckBox.Checked;
        }

        /// <summary>
        /// Disposes the designer's component container when disposing is true, then lets the base
        /// class dispose the child controls. The two dialog fields are not disposed here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Only this method wires events: Click for both buttons and CheckedChanged for the table
        /// box. No check box is given a Checked value, so all start unchecked with Min/Max Times
        /// enabled. SetFile later checks the table box, which raises CheckedChanged and sets
        /// Min/Max Times enabled again.
        /// </summary>
        private void InitializeComponent()
        {
            this.MainPanel = new System.Windows.Forms.Panel();
            this.ConfigurationGroupBox = new System.Windows.Forms.GroupBox();
            this.SequencesButton = new System.Windows.Forms.Button();
            this.I4ComboBox = new System.Windows.Forms.ComboBox();
            this.I4Label = new System.Windows.Forms.Label();
            this.MinMaxTimesCheckBox = new System.Windows.Forms.CheckBox();
            this.HarmonicsButton = new System.Windows.Forms.Button();
            this.MinAvgMaxTableCheckBox = new System.Windows.Forms.CheckBox();
            this.AutoZoomedCheckBox = new System.Windows.Forms.CheckBox();
            this.MainPQSTrendSelector = new PowerView2.Controls.PQS.PQSTrendSelector();
            this.MainPanel.SuspendLayout();
            this.ConfigurationGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // MainPanel
            // 
            this.MainPanel.AutoSize = true;
            this.MainPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.MainPanel.Controls.Add(this.ConfigurationGroupBox);
            this.MainPanel.Location = new System.Drawing.Point(0, 0);
            this.MainPanel.Margin = new System.Windows.Forms.Padding(0);
            this.MainPanel.Name = "MainPanel";
            this.MainPanel.Size = new System.Drawing.Size(681, 351);
            this.MainPanel.TabIndex = 0;
            // 
            // ConfigurationGroupBox
            // 
            this.ConfigurationGroupBox.Controls.Add(this.SequencesButton);
            this.ConfigurationGroupBox.Controls.Add(this.I4ComboBox);
            this.ConfigurationGroupBox.Controls.Add(this.I4Label);
            this.ConfigurationGroupBox.Controls.Add(this.MinMaxTimesCheckBox);
            this.ConfigurationGroupBox.Controls.Add(this.HarmonicsButton);
            this.ConfigurationGroupBox.Controls.Add(this.MinAvgMaxTableCheckBox);
            this.ConfigurationGroupBox.Controls.Add(this.AutoZoomedCheckBox);
            this.ConfigurationGroupBox.Controls.Add(this.MainPQSTrendSelector);
            this.ConfigurationGroupBox.Location = new System.Drawing.Point(3, 3);
            this.ConfigurationGroupBox.Name = "ConfigurationGroupBox";
            this.ConfigurationGroupBox.Size = new System.Drawing.Size(675, 345);
            this.ConfigurationGroupBox.TabIndex = 0;
            this.ConfigurationGroupBox.TabStop = false;
            this.ConfigurationGroupBox.Text = "Configuration";
            // 
            // SequencesButton
            // 
            this.SequencesButton.Location = new System.Drawing.Point(550, 225);
            this.SequencesButton.Name = "SequencesButton";
            this.SequencesButton.Size = new System.Drawing.Size(100, 23);
            this.SequencesButton.TabIndex = 1;
            this.SequencesButton.Text = "Sequences";
            this.SequencesButton.UseVisualStyleBackColor = true;
            this.SequencesButton.Click += new System.EventHandler(this.SequencesButton_Click);
            // 
            // I4ComboBox
            // 
            this.I4ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.I4ComboBox.FormattingEnabled = true;
            this.I4ComboBox.Location = new System.Drawing.Point(307, 261);
            this.I4ComboBox.Name = "I4ComboBox";
            this.I4ComboBox.Size = new System.Drawing.Size(121, 21);
            this.I4ComboBox.TabIndex = 7;
            // 
            // I4Label
            // 
            this.I4Label.AutoSize = true;
            this.I4Label.Location = new System.Drawing.Point(282, 264);
            this.I4Label.Name = "I4Label";
            this.I4Label.Size = new System.Drawing.Size(19, 13);
            this.I4Label.TabIndex = 6;
            this.I4Label.Text = "I4:";
            // 
            // MinMaxTimesCheckBox
            // 
            this.MinMaxTimesCheckBox.AutoSize = true;
            this.MinMaxTimesCheckBox.Location = new System.Drawing.Point(53, 309);
            this.MinMaxTimesCheckBox.Name = "MinMaxTimesCheckBox";
            this.MinMaxTimesCheckBox.Size = new System.Drawing.Size(99, 17);
            this.MinMaxTimesCheckBox.TabIndex = 5;
            this.MinMaxTimesCheckBox.Text = "Min/Max Times";
            this.MinMaxTimesCheckBox.UseVisualStyleBackColor = true;
            // 
            // HarmonicsButton
            // 
            this.HarmonicsButton.Location = new System.Drawing.Point(550, 254);
            this.HarmonicsButton.Name = "HarmonicsButton";
            this.HarmonicsButton.Size = new System.Drawing.Size(100, 23);
            this.HarmonicsButton.TabIndex = 2;
            this.HarmonicsButton.Text = "Harmonics";
            this.HarmonicsButton.UseVisualStyleBackColor = true;
            this.HarmonicsButton.Click += new System.EventHandler(this.HarmonicsButton_Click);
            // 
            // MinAvgMaxTableCheckBox
            // 
            this.MinAvgMaxTableCheckBox.AutoSize = true;
            this.MinAvgMaxTableCheckBox.Location = new System.Drawing.Point(23, 286);
            this.MinAvgMaxTableCheckBox.Name = "MinAvgMaxTableCheckBox";
            this.MinAvgMaxTableCheckBox.Size = new System.Drawing.Size(122, 17);
            this.MinAvgMaxTableCheckBox.TabIndex = 4;
            this.MinAvgMaxTableCheckBox.Text = "Min/Avg/Max Table";
            this.MinAvgMaxTableCheckBox.UseVisualStyleBackColor = true;
            this.MinAvgMaxTableCheckBox.CheckedChanged += new System.EventHandler(this.MinAvgMaxTableCheckBox_CheckedChanged);
            // 
            // AutoZoomedCheckBox
            // 
            this.AutoZoomedCheckBox.AutoSize = true;
            this.AutoZoomedCheckBox.Location = new System.Drawing.Point(23, 263);
            this.AutoZoomedCheckBox.Name = "AutoZoomedCheckBox";
            this.AutoZoomedCheckBox.Size = new System.Drawing.Size(90, 17);
            this.AutoZoomedCheckBox.TabIndex = 3;
            this.AutoZoomedCheckBox.Text = "Auto-Zoomed";
            this.AutoZoomedCheckBox.UseVisualStyleBackColor = true;
            // 
            // MainPQSTrendSelector
            // 
            this.MainPQSTrendSelector.AutoSize = true;
            this.MainPQSTrendSelector.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.MainPQSTrendSelector.Location = new System.Drawing.Point(20, 27);
            this.MainPQSTrendSelector.Name = "MainPQSTrendSelector";
            this.MainPQSTrendSelector.Size = new System.Drawing.Size(633, 184);
            this.MainPQSTrendSelector.TabIndex = 0;
            // 
            // PQSTrendEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.MainPanel);
            this.Name = "PQSTrendEditor";
            this.Size = new System.Drawing.Size(681, 351);
            this.MainPanel.ResumeLayout(false);
            this.ConfigurationGroupBox.ResumeLayout(false);
            this.ConfigurationGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
