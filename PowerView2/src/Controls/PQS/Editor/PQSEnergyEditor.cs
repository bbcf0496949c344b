/*
 * Lets the user edit a PQS energy configuration, made of the energy selector's data types and an
 * import/export-table flag. The EnergyDetails property turns the controls into a new
 * PQSEnergyDetails and loads one back into them. SetTemplate fills the controls from the Energy
 * part of a PQSDetails template, while SetFile points the selector at a file and ticks the table
 * box.
 */
using System.ComponentModel;
using System.Windows.Forms;
using PowerView2.Forms.PQS;
using PowerView2.Elements.PQS.Details;
using PowerView2.Elements.PQS.Details.Detailed;

namespace PowerView2.Controls.PQS.Editor {
    public partial class PQSEnergyEditor : UserControl {
        #region Fields (1) 

        private PQSForm Form;

        #endregion Fields 

        #region Properties (1) 

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PQSEnergyDetails EnergyDetails {
            // A new PQSEnergyDetails is built on each read, so changing the returned object does
            // not touch the controls until it is assigned back through the setter.
            get {
                return new PQSEnergyDetails() {
                    DataTypes = MainPQSEnergySelector.DataTypes,
                    ImportExportTable = ImportExportTableCheckBox.Checked
                };
            }
            // The value must not be null, since both of its members are read.
            set {
                this.MainPQSEnergySelector.DataTypes = value.DataTypes;
                this.ImportExportTableCheckBox.Checked = value.ImportExportTable;
            }
        }

        #endregion Properties 

        #region Constructors (1) 

        public PQSEnergyEditor() {
            InitializeComponent();

            Initialize();
        }

        #endregion Constructors 

        #region Methods (4) 

        // Private Methods (1) 

        /// <summary>
        /// A metod for one-time initialization.
        /// </summary>
        private void Initialize() {
            MainPanel.Anchor = AnchorStyles.None;
            // The designer turns AutoSize on; turning it off here keeps the control at its set
            // size.
            this.AutoSize = false;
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
        /// <param name="TheTemplate">the Template</param>
        public void SetTemplate(
            PQSDetails TheTemplate
        ) {
            // TheTemplate and its Energy member must both be non-null, or this throws.
            PQSEnergyDetails TheEnergyDetails = TheTemplate.Energy;

            //
            // Set Template
            // 
            this.MainPQSEnergySelector.DataTypes = TheEnergyDetails.DataTypes;
            this.ImportExportTableCheckBox.Checked = TheEnergyDetails.ImportExportTable;
        }

        /// <summary>
        /// A method to set the file.
        /// </summary>
        /// <param name="TheFile">the file</param>
        public void SetFile(
            FileBase TheFile
        ) {
            //
            // Set File
            // 
            this.MainPQSEnergySelector.SetFile(TheFile);
            // The checkbox is forced on whatever a template held, so when SetFile and SetTemplate
            // are both called, the later call decides the box.
            this.ImportExportTableCheckBox.Checked = true;
        }

        #endregion Methods 
    }
}
