/*
 * Lets the user edit trace settings for two groups, voltage/current and power, each held as a
 * TrendConfiguration inside a PQSTraces. The constructor fills every line-style combo box, SetFile
 * copies the standard preferences configuration into the controls and snapshots them into Value,
 * and Load writes Value back into the controls. Closing with OK reads the controls into Value
 * again, while any other result leaves Value as it was. Callers therefore call SetFile before
 * showing the form and read Value afterwards.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using PowerView2.Configurations;
using PowerView2.Styles;
using PowerView2.Elements.PQS.Traces;

namespace PowerView2.Forms.PQS
{
    public partial class PQSTracesForm : Form
    {
        #region [ Properties ]

        /// <summary>
        /// Builds a new TrendConfiguration from the voltage/current controls on every read. Each
        /// style comes from a combo box's selected item, so every combo must have a selection or
        /// the cast and .Value access throw.
        /// </summary>
        private TrendConfiguration Regular
        {
            get
            {
                return new TrendConfiguration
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
                );
            }
            // The voltage/current group has no per-channel style boxes, so the four channels only
            // get selection and colour. MIN, MAX and AVG also get a line style, looked up through
            // PlotLineStyle.FindStyle.
            set
            {
                RegularCH1CheckBox.Checked = value.CH1Selected;
                RegularCH1ColourSelector.Value = value.CH1Colour;

                RegularCH2CheckBox.Checked = value.CH2Selected;
                RegularCH2ColourSelector.Value = value.CH2Colour;
                
                RegularCH3CheckBox.Checked = value.CH3Selected;
                RegularCH3ColourSelector.Value = value.CH3Colour;
                
                RegularCH4CheckBox.Checked = value.CH4Selected;
                RegularCH4ColourSelector.Value = value.CH4Colour;
                
                RegularMINCheckBox.Checked = value.MINSelected;
                RegularMINComboBox.SelectedItem = PlotLineStyle.FindStyle(value.MINLineStyle);

                RegularMAXCheckBox.Checked = value.MAXSelected;
                RegularMAXComboBox.SelectedItem = PlotLineStyle.FindStyle(value.MAXLineStyle);

                RegularAVGCheckBox.Checked = value.AVGSelected;
                RegularAVGComboBox.SelectedItem = PlotLineStyle.FindStyle(value.AVGLineStyle);
            }
        }

        /// <summary>
        /// Builds a fresh power configuration. The ChT controls fill the CH4 slot, and each of the
        /// four channels reads its own style box. The MIN, MAX and AVG slots always get
        /// PlotLineStyle.Solid.
        /// </summary>
        private TrendConfiguration Power
        {
            get
            {
                return new TrendConfiguration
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
                );
            }
            // ChT controls are loaded from the CH4 fields. The MIN, MAX and AVG fields of the
            // value are not written to any control here.
            set
            {
                PowerCH1CheckBox.Checked = value.CH1Selected;
                PowerCH1ColourSelector.Value = value.CH1Colour;
                PowerCH1ComboBox.SelectedItem = PlotLineStyle.FindStyle(value.CH1LineStyle);

                PowerCH2CheckBox.Checked = value.CH2Selected;
                PowerCH2ColourSelector.Value = value.CH2Colour;
                PowerCH2ComboBox.SelectedItem = PlotLineStyle.FindStyle(value.CH2LineStyle);

                PowerCH3CheckBox.Checked = value.CH3Selected;
                PowerCH3ColourSelector.Value = value.CH3Colour;
                PowerCH3ComboBox.SelectedItem = PlotLineStyle.FindStyle(value.CH3LineStyle);

                PowerCHTCheckBox.Checked = value.CH4Selected;
                PowerCHTColourSelector.Value = value.CH4Colour;
                PowerCHTComboBox.SelectedItem = PlotLineStyle.FindStyle(value.CH4LineStyle);
            }
        }

        /// <summary>
        /// Combines both group snapshots into a new PQSTraces. The setter pushes each part back
        /// into its controls, Regular first and then Power.
        /// </summary>
        private PQSTraces Traces
        {
            get
            {
                return new PQSTraces(Regular, Power);
            }
            set
            {
                Regular = value.Regular;
                Power = value.Power;
            }
        }

        /// <summary>
        /// Holds the last committed snapshot. SetFile and closing with OK write it, and Load reads
        /// it to refill the controls.
        /// </summary>
        public PQSTraces Value
        {
            get;
            set;
        }

        #endregion

        #region [ Constructor ]

        public PQSTracesForm()
        {
            InitializeComponent();
            Initialize();
        }

        #endregion

        #region [ Methods ]

        /// <summary>
        /// Runs right after InitializeComponent so every style combo holds the PlotLineStyle.Styles
        /// items before any setter selects one. Clear keeps repeated calls from duplicating
        /// entries.
        /// </summary>
        private void Initialize()
        {
            RegularMINComboBox.Items.Clear();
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
        }

        private void BackupForm()
        {
            Value = Traces;
        }

        private void RestoreForm()
        {
            Traces = Value;
        }

        /// <summary>
        /// Copies the regular and power parts of a TotalConfiguration into the controls without
        /// touching Value.
        /// </summary>
        private void SetConfiguration(TotalConfiguration TheConfiguration)
        {
            Regular = TheConfiguration.Regular;
            Power = TheConfiguration.Power;
        }

        /// <summary>
        /// Loads the standard preferences configuration into the controls, then backs them up so
        /// Value matches what Load restores when the form opens.
        /// </summary>
        public void SetFile(FileBase TheFile)
        {
            SetConfiguration(Preferences.Standard.Configuration);

            BackupForm();
        }

        #endregion

        #region [ Event Handlers ]

        private void PQSTracesForm_Load(object sender, EventArgs e)
        {
            RestoreForm();
            RegularSetupGroupBox.Select();
        }

        /// <summary>
        /// Only an OK result re-reads the controls into Value. Any other result, including Cancel
        /// from QuitButton or the Esc key, leaves Value unchanged.
        /// </summary>
        private void PQSTracesForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            OKButton.Select();

            if (DialogResult == DialogResult.OK)
                BackupForm();
        }

        /// <summary>
        /// Setting DialogResult on a modal form closes it, which raises FormClosing, where the
        /// backup into Value happens.
        /// </summary>
        private void OKButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }

        #endregion
    }
}
