using System.Windows.Forms;
using PowerView2.Constants;
using PowerView2.Elements.PQS.Details.Detailed;

namespace PowerView2.Controls.PQS.Editor
{
    public class PQSSetupEditor : UserControl
    {
        private Forms.PQS.PQSForm Form;
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel MainPanel;
        private System.Windows.Forms.GroupBox ConfigurationGroupBox;
        private System.Windows.Forms.Label NotesLabel;
        private System.Windows.Forms.Panel LocationPanel;
        private System.Windows.Forms.RadioButton SecondRadioButton;
        private System.Windows.Forms.RadioButton LastRadioButton;
        private PQSSetupNotesHandler MainPQSSetupNotesHandler;
        private PQSSetupSelector MainPQSSetupSelector;
        #region External access
        //=========================================
        //  External access to details
        //=========================================
        [System.ComponentModel.Browsable(false), 
        System.ComponentModel.DesignerSerializationVisibility(
        System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public PQSSetupDetails SetupDetails
        {
            get {
                return new PQSSetupDetails {
                    Location = GetLocation(),
                    Notes = MainPQSSetupNotesHandler.Notes,
                    Setup = MainPQSSetupSelector.Setup
                };
            }
            set {
                SetLocation(value.Location);
                MainPQSSetupNotesHandler.Notes = value.Notes;
                MainPQSSetupSelector.Setup = value.Setup;
            }
        }
        //=========================================
        #endregion External access & Details
        //=========================================
        #region Initialization
        //=========================================
        //  Initialization
        //=========================================
        public PQSSetupEditor()
        {
            InitializeComponent();
            Initialize();
        }
        //
        private void Initialize()
        {
            // Ensure no anchoring: Will break automatic dock/fill if set probably due to odd pixel.
            MainPanel.Anchor = AnchorStyles.None;
            // Ensure no AutoSize bug.
            AutoSize = false;
        }
        //=========================================
        #endregion Initialization
        //=========================================
        #region Private Other
        //=========================================
        //  Private Other
        //=========================================
        private PQSSetupDetails.PageLocation GetLocation()
        {
            PQSSetupDetails.PageLocation TheLocation = PQSSetupDetails.PageLocation.None;
            if (SecondRadioButton.Checked) { TheLocation = PQSSetupDetails.PageLocation.Second; }
            else if (LastRadioButton.Checked) { TheLocation = PQSSetupDetails.PageLocation.Last; }
            return TheLocation;
        }
        //
        private void SetLocation(PQSSetupDetails.PageLocation TheLocation)
        {
            if (TheLocation == PQSSetupDetails.PageLocation.Second)
            { SecondRadioButton.Checked = true; return; }
            if (TheLocation == PQSSetupDetails.PageLocation.Last)
            { LastRadioButton.Checked = true; }
        }
        //=========================================
        #endregion Private Other
        //=========================================
        #region Public Setup
        //=========================================
        //  Public Setup
        //=========================================
        public void SetForm(Forms.PQS.PQSForm TheForm)
        {
            Form = TheForm;
        }
        //
        public void SetTemplate(Elements.PQS.Details.PQSDetails TheTemplate)
        {
            PQSSetupDetails TheSetupTemplate = TheTemplate.Setup;
            SetLocation(TheSetupTemplate.Location);
            MainPQSSetupNotesHandler.Notes = TheSetupTemplate.Notes;
            MainPQSSetupSelector.SetTemplate(TheSetupTemplate.Setup);
        }
        //
        public void SetFile(FileBase TheFile)
        {
            SetLocation(PQSSetupDetails.PageLocation.Second);
            MainPQSSetupNotesHandler.Notes = string.Empty;
            MainPQSSetupSelector.SetFile(TheFile);
        }
        //
        public void ResetScroll()
        {
            MainPQSSetupSelector.ResetScroll();
        }
        //=========================================
        #endregion Public Setup
        //=========================================
        #region Dispose
        //=========================================
        //  Dispose
        //=========================================
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) { components.Dispose(); }
            base.Dispose(disposing);
        }
        //=========================================
        #endregion Dispose
        //=========================================
        #region Component Designer generated code
        //=========================================
        //  Component Designer generated code
        //=========================================
        
        //=========================================
        //  Method
        //=========================================
        private void InitializeComponent()
        {
            this.MainPanel = new System.Windows.Forms.Panel();
            this.ConfigurationGroupBox = new System.Windows.Forms.GroupBox();
            this.NotesLabel = new System.Windows.Forms.Label();
            this.LocationPanel = new System.Windows.Forms.Panel();
            this.SecondRadioButton = new System.Windows.Forms.RadioButton();
            this.LastRadioButton = new System.Windows.Forms.RadioButton();
            this.MainPQSSetupNotesHandler = new PowerView2.Controls.PQS.PQSSetupNotesHandler();
            this.MainPQSSetupSelector = new PowerView2.Controls.PQS.PQSSetupSelector();
            this.MainPanel.SuspendLayout();
            this.ConfigurationGroupBox.SuspendLayout();
            this.LocationPanel.SuspendLayout();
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
            this.MainPanel.Size = new System.Drawing.Size(791, 451);
            this.MainPanel.TabIndex = 0;
            // 
            // ConfigurationGroupBox
            // 
            this.ConfigurationGroupBox.Controls.Add(this.NotesLabel);
            this.ConfigurationGroupBox.Controls.Add(this.LocationPanel);
            this.ConfigurationGroupBox.Controls.Add(this.MainPQSSetupNotesHandler);
            this.ConfigurationGroupBox.Controls.Add(this.MainPQSSetupSelector);
            this.ConfigurationGroupBox.Location = new System.Drawing.Point(3, 3);
            this.ConfigurationGroupBox.Name = "ConfigurationGroupBox";
            this.ConfigurationGroupBox.Size = new System.Drawing.Size(785, 445);
            this.ConfigurationGroupBox.TabIndex = 0;
            this.ConfigurationGroupBox.TabStop = false;
            this.ConfigurationGroupBox.Text = "Configuration";
            // 
            // NotesLabel
            // 
            this.NotesLabel.AutoSize = true;
            this.NotesLabel.Location = new System.Drawing.Point(30, 60);
            this.NotesLabel.Name = "NotesLabel";
            this.NotesLabel.Size = new System.Drawing.Size(69, 13);
            this.NotesLabel.TabIndex = 1;
            this.NotesLabel.Text = "Setup Notes:";
            // 
            // LocationPanel
            // 
            this.LocationPanel.AutoSize = true;
            this.LocationPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.LocationPanel.Controls.Add(this.SecondRadioButton);
            this.LocationPanel.Controls.Add(this.LastRadioButton);
            this.LocationPanel.Location = new System.Drawing.Point(102, 25);
            this.LocationPanel.Name = "LocationPanel";
            this.LocationPanel.Size = new System.Drawing.Size(175, 23);
            this.LocationPanel.TabIndex = 0;
            // 
            // SecondRadioButton
            // 
            this.SecondRadioButton.AutoSize = true;
            this.SecondRadioButton.Location = new System.Drawing.Point(3, 3);
            this.SecondRadioButton.Name = "SecondRadioButton";
            this.SecondRadioButton.Size = new System.Drawing.Size(90, 17);
            this.SecondRadioButton.TabIndex = 0;
            this.SecondRadioButton.TabStop = true;
            this.SecondRadioButton.Text = "Second Page";
            this.SecondRadioButton.UseVisualStyleBackColor = true;
            // 
            // LastRadioButton
            // 
            this.LastRadioButton.AutoSize = true;
            this.LastRadioButton.Location = new System.Drawing.Point(99, 3);
            this.LastRadioButton.Name = "LastRadioButton";
            this.LastRadioButton.Size = new System.Drawing.Size(73, 17);
            this.LastRadioButton.TabIndex = 1;
            this.LastRadioButton.TabStop = true;
            this.LastRadioButton.Text = "Last Page";
            this.LastRadioButton.UseVisualStyleBackColor = true;
            // 
            // MainPQSSetupNotesHandler
            // 
            this.MainPQSSetupNotesHandler.AutoSize = true;
            this.MainPQSSetupNotesHandler.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.MainPQSSetupNotesHandler.Location = new System.Drawing.Point(105, 57);
            this.MainPQSSetupNotesHandler.Name = "MainPQSSetupNotesHandler";
            this.MainPQSSetupNotesHandler.Notes = "";
            this.MainPQSSetupNotesHandler.Size = new System.Drawing.Size(490, 100);
            this.MainPQSSetupNotesHandler.TabIndex = 2;
            // 
            // MainPQSSetupSelector
            // 
            this.MainPQSSetupSelector.AutoSize = true;
            this.MainPQSSetupSelector.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.MainPQSSetupSelector.Location = new System.Drawing.Point(23, 170);
            this.MainPQSSetupSelector.Name = "MainPQSSetupSelector";
            this.MainPQSSetupSelector.Size = new System.Drawing.Size(740, 250);
            this.MainPQSSetupSelector.TabIndex = 3;
            // 
            // PQSSetupEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.MainPanel);
            this.Name = "PQSSetupEditor";
            this.Size = new System.Drawing.Size(791, 451);
            this.MainPanel.ResumeLayout(false);
            this.ConfigurationGroupBox.ResumeLayout(false);
            this.ConfigurationGroupBox.PerformLayout();
            this.LocationPanel.ResumeLayout(false);
            this.LocationPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
