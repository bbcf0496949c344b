using System;
using System.Collections.Generic;
using System.Windows.Forms;
using PowerView2.Constants;
using PowerView2.Elements.PQS.Details.Detailed;

namespace PowerView2.Controls.PQS.Editor
{
    public class PQSLimitEditor : UserControl
    {
        private Forms.PQS.PQSForm Form;
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel MainPanel;
        private System.Windows.Forms.GroupBox ConfigurationGroupBox;
        private System.Windows.Forms.CheckBox AutoZoomedCheckBox;
        private System.Windows.Forms.ComboBox I4ComboBox;
        private System.Windows.Forms.Label I4Label;
        private PQSLimitSelector MainPQSLimitSelector;
        private CheckBox TableCheckBox;
        private CheckBox GraphCheckBox;
        #region External access
        //=========================================
        //  External access to details
        //=========================================
        [System.ComponentModel.Browsable(false), 
        System.ComponentModel.DesignerSerializationVisibility(
        System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public PQSLimitDetails LimitDetails
        {
            get {
                return new PQSLimitDetails {
                    DataTypes = MainPQSLimitSelector.DataTypes,
                    Graph = GraphCheckBox.Checked,
                    AutoZoomed = AutoZoomedCheckBox.Checked,
                    Table = TableCheckBox.Checked,
                    I4Mode = GetI4Mode()
                };
            }
            set {
                MainPQSLimitSelector.DataTypes = value.DataTypes;
                GraphCheckBox.Checked = value.Graph;
                AutoZoomedCheckBox.Checked = value.AutoZoomed;
                TableCheckBox.Checked = value.Table;
                SetI4Mode(value.I4Mode);
            }
        }
        //=========================================
        #endregion External access & Details
        //=========================================
        #region Initialization
        //=========================================
        //  Initialization
        //=========================================
        public PQSLimitEditor()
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
            I4ComboBox.Items.Clear();
            // Initialize ComboBoxes
            I4ComboBox.Items.AddRange(I4Mode.GetModes(TabType.TREND));
        }
        //=========================================
        #endregion Initialization
        //=========================================
        #region Private Other
        //=========================================
        //  Private Other
        //=========================================
        private I4Mode GetI4Mode()
        {
            return I4Mode.GetComboBoxMode(I4ComboBox);
        }
        //
        private void SetI4ComboBoxEnabled(bool IsEnabled)
        {
            I4Label.Enabled = IsEnabled;
            I4Label.Visible = IsEnabled;
            I4ComboBox.Enabled = IsEnabled;
            I4ComboBox.Visible = IsEnabled;
        }
        //
        private void SetI4Mode(I4Mode TheI4Mode)
        {
            I4Mode.SetComboBoxMode(I4ComboBox, TheI4Mode);
        }
        //
        private void SetTemplateI4Mode(I4Mode TheTemplateI4Mode)
        {
            if (I4Label.Enabled) { SetI4Mode(TheTemplateI4Mode); }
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
            PQSLimitDetails TheLimitTemplate = TheTemplate.Limit;
            MainPQSLimitSelector.DataTypes = TheLimitTemplate.DataTypes;
            GraphCheckBox.Checked = TheLimitTemplate.Graph;
            AutoZoomedCheckBox.Checked = TheLimitTemplate.AutoZoomed;
            TableCheckBox.Checked = TheLimitTemplate.Table;
            SetTemplateI4Mode(TheLimitTemplate.I4Mode);
        }
        //
        public void SetFile(FileBase TheFile)
        {
            bool TheI4ComboEnabled = I4Mode.IsComboBoxEnabled(TheFile);
            I4Mode TheDefaultI4Mode = I4Mode.Default;
            MainPQSLimitSelector.SetFile(TheFile);
            GraphCheckBox.Checked = true;
            AutoZoomedCheckBox.Checked = true;
            TableCheckBox.Checked = true;
            SetI4Mode(TheDefaultI4Mode);
            SetI4ComboBoxEnabled(TheI4ComboEnabled);
        }
        //=========================================
        #endregion Public Setup
        //=========================================
        #region Events
        //=========================================
        //  Events
        //=========================================
        private void GraphCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            AutoZoomedCheckBox.Enabled = GraphCheckBox.Checked;
        }
        //=========================================
        #endregion Events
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
            this.TableCheckBox = new System.Windows.Forms.CheckBox();
            this.AutoZoomedCheckBox = new System.Windows.Forms.CheckBox();
            this.I4ComboBox = new System.Windows.Forms.ComboBox();
            this.I4Label = new System.Windows.Forms.Label();
            this.MainPQSLimitSelector = new PowerView2.Controls.PQS.PQSLimitSelector();
            this.GraphCheckBox = new System.Windows.Forms.CheckBox();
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
            this.MainPanel.Size = new System.Drawing.Size(706, 446);
            this.MainPanel.TabIndex = 0;
            // 
            // ConfigurationGroupBox
            // 
            this.ConfigurationGroupBox.Controls.Add(this.GraphCheckBox);
            this.ConfigurationGroupBox.Controls.Add(this.TableCheckBox);
            this.ConfigurationGroupBox.Controls.Add(this.AutoZoomedCheckBox);
            this.ConfigurationGroupBox.Controls.Add(this.I4ComboBox);
            this.ConfigurationGroupBox.Controls.Add(this.I4Label);
            this.ConfigurationGroupBox.Controls.Add(this.MainPQSLimitSelector);
            this.ConfigurationGroupBox.Location = new System.Drawing.Point(3, 3);
            this.ConfigurationGroupBox.Name = "ConfigurationGroupBox";
            this.ConfigurationGroupBox.Size = new System.Drawing.Size(700, 440);
            this.ConfigurationGroupBox.TabIndex = 0;
            this.ConfigurationGroupBox.TabStop = false;
            this.ConfigurationGroupBox.Text = "Configuration";
            // 
            // TableCheckBox
            // 
            this.TableCheckBox.AutoSize = true;
            this.TableCheckBox.Location = new System.Drawing.Point(23, 404);
            this.TableCheckBox.Name = "TableCheckBox";
            this.TableCheckBox.Size = new System.Drawing.Size(53, 17);
            this.TableCheckBox.TabIndex = 3;
            this.TableCheckBox.Text = "Table";
            this.TableCheckBox.UseVisualStyleBackColor = true;
            // 
            // AutoZoomedCheckBox
            // 
            this.AutoZoomedCheckBox.AutoSize = true;
            this.AutoZoomedCheckBox.Location = new System.Drawing.Point(53, 381);
            this.AutoZoomedCheckBox.Name = "AutoZoomedCheckBox";
            this.AutoZoomedCheckBox.Size = new System.Drawing.Size(90, 17);
            this.AutoZoomedCheckBox.TabIndex = 2;
            this.AutoZoomedCheckBox.Text = "Auto-Zoomed";
            this.AutoZoomedCheckBox.UseVisualStyleBackColor = true;
            // 
            // I4ComboBox
            // 
            this.I4ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.I4ComboBox.FormattingEnabled = true;
            this.I4ComboBox.Location = new System.Drawing.Point(320, 356);
            this.I4ComboBox.Name = "I4ComboBox";
            this.I4ComboBox.Size = new System.Drawing.Size(121, 21);
            this.I4ComboBox.TabIndex = 5;
            // 
            // I4Label
            // 
            this.I4Label.AutoSize = true;
            this.I4Label.Location = new System.Drawing.Point(295, 359);
            this.I4Label.Name = "I4Label";
            this.I4Label.Size = new System.Drawing.Size(19, 13);
            this.I4Label.TabIndex = 4;
            this.I4Label.Text = "I4:";
            // 
            // MainPQSLimitSelector
            // 
            this.MainPQSLimitSelector.AutoSize = true;
            this.MainPQSLimitSelector.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.MainPQSLimitSelector.Location = new System.Drawing.Point(20, 27);
            this.MainPQSLimitSelector.Name = "MainPQSLimitSelector";
            this.MainPQSLimitSelector.Size = new System.Drawing.Size(659, 279);
            this.MainPQSLimitSelector.TabIndex = 0;
            // 
            // GraphCheckBox
            // 
            this.GraphCheckBox.AutoSize = true;
            this.GraphCheckBox.Location = new System.Drawing.Point(23, 358);
            this.GraphCheckBox.Name = "GraphCheckBox";
            this.GraphCheckBox.Size = new System.Drawing.Size(55, 17);
            this.GraphCheckBox.TabIndex = 1;
            this.GraphCheckBox.Text = "Graph";
            this.GraphCheckBox.UseVisualStyleBackColor = true;
            this.GraphCheckBox.CheckedChanged += new System.EventHandler(this.GraphCheckBox_CheckedChanged);
            // 
            // PQSLimitEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.MainPanel);
            this.Name = "PQSLimitEditor";
            this.Size = new System.Drawing.Size(706, 446);
            this.MainPanel.ResumeLayout(false);
            this.ConfigurationGroupBox.ResumeLayout(false);
            this.ConfigurationGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }


        #endregion
    }
}
