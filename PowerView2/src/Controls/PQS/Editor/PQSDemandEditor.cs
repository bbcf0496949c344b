using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using PowerView2.Constants;
using PowerView2.Forms.PQS;
using PowerView2.Elements.PQS.Details;
using PowerView2.Elements.PQS.Details.Detailed;

namespace PowerView2.Controls.PQS.Editor {
    public partial class PQSDemandEditor : UserControl {
        #region Fields (1) 

        /// <summary>
        /// Set by SetForm. This file never reads it.
        /// </summary>
        private PQSForm Form;

        #endregion Fields 

        #region Properties (1) 

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PQSDemandDetails DemandDetails {
            // Each read builds a new PQSDemandDetails from the current control state, so changing
            // the returned object does not change the editor.
            get {
                return new PQSDemandDetails() {
                    DataTypes = MainPQSDemandSelector.DataTypes,
                    Graph = GraphCheckBox.Checked,
                    AutoZoomed = AutoZoomedCheckBox.Checked,
                    Table = TableCheckBox.Checked,
                    I4Mode = GetI4Mode()
                };
            }
            // The value must not be null. Unlike SetTemplate, this applies the I4 mode even when
            // the I4 combo box is disabled.
            set {
                this.MainPQSDemandSelector.DataTypes = value.DataTypes;
                // Setting Graph raises CheckedChanged only if the value actually changes. That
                // handler then enables or disables AutoZoomed.
                this.GraphCheckBox.Checked = value.Graph;
                this.AutoZoomedCheckBox.Checked = value.AutoZoomed;
                this.TableCheckBox.Checked = value.Table;
                this.SetI4Mode(value.I4Mode);
            }
        }
        #endregion Properties 

        #region Constructors (1) 

        public PQSDemandEditor() {
            InitializeComponent();

            // This must run after InitializeComponent, because it uses the controls created there.
            Initialize();
        }
        #endregion Constructors 

        #region Methods (8) 

        // Private Methods (5) 

        /// <summary>
        /// A metod for one-time initialization.
        /// </summary>
        private void Initialize() {
            // With no anchor, the panel keeps its relative position when the control is resized.
            // AutoSize is switched off so the host decides the control's size, even though the
            // designer sets it on.
            MainPanel.Anchor = AnchorStyles.None;
            this.AutoSize = false;

            // Clearing first stops the mode list from being added twice.
            I4ComboBox.Items.Clear();
            I4ComboBox.Items.AddRange(PowerView2.Constants.I4Mode.GetModes(TabType.TREND));
        }

        /// <summary>
        /// A method to get the I4 Mode.
        /// </summary>
        /// <returns>the I4 Mode</returns>
        private I4Mode GetI4Mode() {
            return I4Mode.GetComboBoxMode(I4ComboBox);
        }

        /// <summary>
        /// A method to set the I4 mode enabled.
        /// </summary>
        /// <param name="IsEnabled">the flag</param>
        private void SetI4ComboBoxEnabled(
            Boolean IsEnabled
        ) {
            // I4Label.Enabled also serves as the flag that SetTemplateI4Mode checks, so the label
            // and the combo box must change together.
            I4Label.Enabled = IsEnabled;
            I4Label.Visible = IsEnabled;

            I4ComboBox.Enabled = IsEnabled;
            I4ComboBox.Visible = IsEnabled;
        }

        /// <summary>
        /// A method to set the I4 Mode.
        /// </summary>
        /// <param name="TheI4Mode">the I4 Mode</param>
        private void SetI4Mode(
            I4Mode TheI4Mode
        ) {
            I4Mode.SetComboBoxMode(I4ComboBox, TheI4Mode);
        }

        /// <summary>
        /// A method to set the Template's I4 Mode.
        /// </summary>
        /// <param name="TheTemplateI4Mode">the Template's I4 Mode</param>
        private void SetTemplateI4Mode(
            I4Mode TheTemplateI4Mode
        ) {
            //
            // Only I4 mode, if enabled.
            // 
            if (I4Label.Enabled) {
                // If SetFile has never run, the label keeps its designer default of enabled, and
                // the template mode is applied.
                this.SetI4Mode(TheTemplateI4Mode);
            }
        }

        // Public Methods (3) 
        
        /// <summary>
        /// A method to set the parent.
        /// </summary>
        /// <param name="TheForm">the parent</param>
        public void SetForm(
            PQSForm TheForm
        ) {
            this.Form = TheForm;
        }

        /// <summary>
        /// A method to set the Template.
        /// </summary>
        /// <param name="TheTemplate">hte template</param>
        public void SetTemplate(
            PQSDetails TheTemplate
        ) {
            // TheTemplate and its Demand must not be null.
            PQSDemandDetails TheDemandDetails = TheTemplate.Demand;

            //
            // Set Template
            // 
            this.MainPQSDemandSelector.DataTypes = TheDemandDetails.DataTypes;
            this.GraphCheckBox.Checked = TheDemandDetails.Graph;
            this.AutoZoomedCheckBox.Checked = TheDemandDetails.AutoZoomed;
            this.TableCheckBox.Checked = TheDemandDetails.Table;
            this.SetTemplateI4Mode(TheDemandDetails.I4Mode);
        }

        /// <summary>
        /// A method to set the file.
        /// </summary>
        /// <param name="TheFile">the file</param>
        public void SetFile(
            FileBase TheFile
        ) {
            Boolean TheIsEnabled = I4Mode.IsComboBoxEnabled(TheFile, null);
            I4Mode TheI4Mode = I4Mode.Default;

            //
            // Set File
            // 
            this.MainPQSDemandSelector.SetFile(TheFile);
            // A new file turns every output on. Checking Graph also enables AutoZoomed through
            // CheckedChanged.
            this.GraphCheckBox.Checked = true;
            this.AutoZoomedCheckBox.Checked = true;
            this.TableCheckBox.Checked = true;
            this.SetI4Mode(TheI4Mode);
            // The mode is set to Default before the combo box is disabled. A hidden combo box
            // therefore still reports Default through DemandDetails.
            this.SetI4ComboBoxEnabled(TheIsEnabled);
        }

        #endregion Methods 

        private void GraphCheckBox_CheckedChanged(object sender, EventArgs e) {
            // AutoZoomed keeps its checked state while disabled, and the getter still reports that
            // state.
            this.AutoZoomedCheckBox.Enabled = GraphCheckBox.Checked;
        }
    }
}
