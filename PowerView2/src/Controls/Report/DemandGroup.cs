/*
 * A Windows Forms panel lets the user pick demand quantities, a summary period and an I4 mode for
 * a parent ReportForm. The parent-taking constructor puts one QuantityUUID per checkbox into the
 * parent's qtable, keyed by the checkbox name. GetQuantities later looks up the checked boxes by
 * those same names and stamps the selected period onto the entries it returns. Init and
 * GetQuantities read m_Parent, so they need that constructor; with the parameterless one m_Parent
 * stays null. The two CheckedChanged handlers keep the costing box and the four demand boxes from
 * being checked together.
 */
using PowerView2.Constants;
using PowerView2.Framework;
using AppContext = PowerView2.Framework.AppContext;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PowerView2.Controls.Report {
    public class DemandGroup : System.Windows.Forms.UserControl {

        /// <summary>
        /// The parent Report control.
        /// </summary>
        private ReportForm m_Parent;

        /// <summary>
        /// The boxes contained in this group.
        /// </summary>
        private System.Windows.Forms.CheckBox[] m_Boxes;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        private GroupBox energyGroup;
        private RadioButton Weekly;
        private RadioButton Daily;
        private CheckBox WattC;
        private CheckBox CurrD;
        private CheckBox VoltD;
        private CheckBox VAD;
        private CheckBox WattD;
        private RadioButton Interval;
        private ComboBox I4ComboBox;
        private Label I4Label;

        /// <summary>
        /// Creates a new instance of the DemandGroup class.
        /// </summary>
        public DemandGroup() {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

        /// <summary>
        /// Creates a new instance of the DemandGroup class.
        /// </summary>
        /// <param name="parent">The parent <see cref="ReportForm"/> control.</param>
        public DemandGroup(ReportForm parent) {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // Save a reference to our parent
            m_Parent = parent;

            // Add all our quantities to the dictionary.
            m_Parent.qtable.Add(WattD.Name, new QuantityUUID(TabType.TREND, QUANTITY.WATTS, QUALIFIER.DEMAND, SECOND_QUALIFIER.DEMAND_ONE_PER_INTEGRATION, Properties.Resources.WATTD));
            // Each key is a checkbox Name, which GetQuantities uses to find the entry again, so
            // renaming a checkbox changes the key on both sides.
            m_Parent.qtable.Add(VAD.Name, new QuantityUUID(TabType.TREND, QUANTITY.VA, QUALIFIER.DEMAND, SECOND_QUALIFIER.DEMAND_ONE_PER_INTEGRATION, Properties.Resources.VAD));
            m_Parent.qtable.Add(VoltD.Name, new QuantityUUID(TabType.TREND, QUANTITY.VOLTAGE, QUALIFIER.DEMAND, SECOND_QUALIFIER.DEMAND_ONE_PER_INTEGRATION, Properties.Resources.VD));
            m_Parent.qtable.Add(CurrD.Name, new QuantityUUID(TabType.TREND, QUANTITY.CURRENT, QUALIFIER.DEMAND, SECOND_QUALIFIER.DEMAND_ONE_PER_INTEGRATION, Properties.Resources.ID));
            m_Parent.qtable.Add(WattC.Name, new QuantityUUID(TabType.TREND, QUANTITY.WATTS, QUALIFIER.COST, SECOND_QUALIFIER.DEMAND_ONE_PER_INTEGRATION, Properties.Resources.WATTC));

            // Setup our boxes
            m_Boxes = new System.Windows.Forms.CheckBox[] { WattD, VAD, VoltD, CurrD, WattC };

            // Init I4ComboBox
            I4ComboBox.Items.Clear();
            // The drop-down gets the trend-tab modes and starts on the default mode.
            I4ComboBox.Items.AddRange(I4Mode.GetModes(TabType.TREND));
            I4Mode.SetComboBoxMode(I4ComboBox, I4Mode.Default);
        }

        /// <summary>
        /// Initialize anything that needs information from the file.
        /// </summary>
        public void Init() {
            // Disable if report or doesn't support I4
            if (m_Parent.IsReport || !I4Mode.IsComboBoxEnabled(AppContext.File, null)){
                // The controls are only hidden, so GetI4Mode still returns whatever the combo
                // holds, which is the default set in the constructor unless the user changed it.
                I4Label.Visible = false;
                I4ComboBox.Visible = false;
            }
        }

        /// <summary>
        /// Returns a list of quantities based on user selection.
        /// </summary>
        /// <returns>List of quantities.</returns>
        public List<QuantityUUID> GetQuantities() {
            // Create our list
            List<QuantityUUID> list = new List<QuantityUUID>();

            // Go through each checkbox
            foreach (System.Windows.Forms.CheckBox box in m_Boxes) {

                // If checked
                if (box.Checked) {

                    // Add the pair
                    list.Add((QuantityUUID)m_Parent.qtable[box.Name]);
                }
            }

            // Working with SecondQualifers and Report Mode
            if (Interval.Checked) {
                // The foreach assigns to a property of the loop variable, which compiles only for
                // a class, so these are the same objects stored in qtable. Changing
                // SecondQualifier here also changes the parent's entries, and the
                // DEMAND_ONE_PER_INTEGRATION value from the constructor does not come back. For
                // example, with WattD and VAD checked and Daily selected, the list has two
                // entries, both set to DAILY. If no radio button is checked, every qualifier keeps
                // its previous value.
                foreach (QuantityUUID quantity in list) {
                    quantity.SecondQualifier = SECOND_QUALIFIER.INTERVAL;
                }
            }
            else if (Daily.Checked) {
                foreach (QuantityUUID quantity in list) {
                    quantity.SecondQualifier = SECOND_QUALIFIER.DAILY;
                }
            }
            else if (Weekly.Checked) {
                foreach (QuantityUUID quantity in list) {
                    quantity.SecondQualifier = SECOND_QUALIFIER.WEEKLY;
                }
            }

            // Return the list
            return list;
        }

        /// <summary>
        /// Returns the I4 Mode saved in this group.
        /// </summary>
        public I4Mode GetI4Mode() {
            // Reads the combo whether or not Init hid it.
            return I4Mode.GetComboBoxMode(I4ComboBox);
        }

        /// <summary>
        /// When checkboxes are checked, uncheck costing box. 
        /// </summary>
        private void DemandCheckBox_CheckedChanged(object sender, EventArgs e) {
            // Clearing WattC here fires CostingCheckBox_CheckedChanged with Checked false, which
            // sets the Interval text back to "Interval Summary".
            if (((CheckBox)sender).Checked) {
                WattC.Checked = false;
            }
        }

        /// <summary>
        /// When costing box is checked, uncheck everything else.
        /// </summary>
        private void CostingCheckBox_CheckedChanged(object sender, EventArgs e) {
            // Each demand box cleared here fires DemandCheckBox_CheckedChanged with Checked false,
            // which does nothing, so the two handlers don't loop. The Interval label is renamed
            // only in report mode.
            if (((CheckBox)sender).Checked) {
                WattD.Checked = false;
                VAD.Checked = false;
                VoltD.Checked = false;
                CurrD.Checked = false;
                // Rename Interval radio button
                if (m_Parent.IsReport) {
                    Interval.Text = "Hourly Summary";
                }
            }
            else {
                // Any uncheck of WattC restores the label, whether or not the parent is in report
                // mode.
                Interval.Text = "Interval Summary";
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            // The components container is disposed only on an explicit Dispose call, not during
            // finalization. The base class still disposes the child controls.
            if (disposing) {
                if (!(components == null)) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

    #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.energyGroup = new System.Windows.Forms.GroupBox();
            this.Interval = new System.Windows.Forms.RadioButton();
            this.Weekly = new System.Windows.Forms.RadioButton();
            this.Daily = new System.Windows.Forms.RadioButton();
            this.WattC = new System.Windows.Forms.CheckBox();
            this.CurrD = new System.Windows.Forms.CheckBox();
            this.VoltD = new System.Windows.Forms.CheckBox();
            this.VAD = new System.Windows.Forms.CheckBox();
            this.WattD = new System.Windows.Forms.CheckBox();
            this.I4ComboBox = new System.Windows.Forms.ComboBox();
            this.I4Label = new System.Windows.Forms.Label();
            this.energyGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // energyGroup
            // 
            this.energyGroup.Controls.Add(this.I4ComboBox);
            this.energyGroup.Controls.Add(this.I4Label);
            this.energyGroup.Controls.Add(this.Interval);
            this.energyGroup.Controls.Add(this.Weekly);
            this.energyGroup.Controls.Add(this.Daily);
            this.energyGroup.Controls.Add(this.WattC);
            this.energyGroup.Controls.Add(this.CurrD);
            this.energyGroup.Controls.Add(this.VoltD);
            this.energyGroup.Controls.Add(this.VAD);
            this.energyGroup.Controls.Add(this.WattD);
            this.energyGroup.Location = new System.Drawing.Point(0, 0);
            this.energyGroup.Margin = new System.Windows.Forms.Padding(0);
            this.energyGroup.Name = "energyGroup";
            this.energyGroup.Size = new System.Drawing.Size(470, 140);
            this.energyGroup.TabIndex = 0;
            this.energyGroup.TabStop = false;
            this.energyGroup.Text = "Demand";
            // 
            // Interval
            // 
            this.Interval.AutoSize = true;
            this.Interval.Checked = true;
            this.Interval.Location = new System.Drawing.Point(76, 65);
            this.Interval.Name = "Interval";
            this.Interval.Size = new System.Drawing.Size(106, 17);
            this.Interval.TabIndex = 5;
            this.Interval.TabStop = true;
            this.Interval.Text = "Interval Summary";
            this.Interval.UseVisualStyleBackColor = true;
            // 
            // Weekly
            // 
            this.Weekly.AutoSize = true;
            this.Weekly.Location = new System.Drawing.Point(288, 65);
            this.Weekly.Name = "Weekly";
            this.Weekly.Size = new System.Drawing.Size(107, 17);
            this.Weekly.TabIndex = 7;
            this.Weekly.Text = "Weekly Summary";
            this.Weekly.UseVisualStyleBackColor = true;
            // 
            // Daily
            // 
            this.Daily.AutoSize = true;
            this.Daily.Location = new System.Drawing.Point(188, 65);
            this.Daily.Name = "Daily";
            this.Daily.Size = new System.Drawing.Size(94, 17);
            this.Daily.TabIndex = 6;
            this.Daily.Text = "Daily Summary";
            this.Daily.UseVisualStyleBackColor = true;
            // 
            // WattC
            // 
            this.WattC.AutoSize = true;
            this.WattC.Location = new System.Drawing.Point(322, 28);
            this.WattC.Name = "WattC";
            this.WattC.Size = new System.Drawing.Size(99, 17);
            this.WattC.TabIndex = 4;
            this.WattC.Text = "Energy/Costing";
            this.WattC.UseVisualStyleBackColor = true;
            this.WattC.CheckedChanged += new System.EventHandler(this.CostingCheckBox_CheckedChanged);
            // 
            // CurrD
            // 
            this.CurrD.AutoSize = true;
            this.CurrD.Location = new System.Drawing.Point(248, 28);
            this.CurrD.Name = "CurrD";
            this.CurrD.Size = new System.Drawing.Size(60, 17);
            this.CurrD.TabIndex = 3;
            this.CurrD.Text = "Current";
            this.CurrD.UseVisualStyleBackColor = true;
            this.CurrD.CheckedChanged += new System.EventHandler(this.DemandCheckBox_CheckedChanged);
            // 
            // VoltD
            // 
            this.VoltD.AutoSize = true;
            this.VoltD.Location = new System.Drawing.Point(172, 28);
            this.VoltD.Name = "VoltD";
            this.VoltD.Size = new System.Drawing.Size(62, 17);
            this.VoltD.TabIndex = 2;
            this.VoltD.Text = "Voltage";
            this.VoltD.UseVisualStyleBackColor = true;
            this.VoltD.CheckedChanged += new System.EventHandler(this.DemandCheckBox_CheckedChanged);
            // 
            // VAD
            // 
            this.VAD.AutoSize = true;
            this.VAD.Location = new System.Drawing.Point(118, 28);
            this.VAD.Name = "VAD";
            this.VAD.Size = new System.Drawing.Size(40, 17);
            this.VAD.TabIndex = 1;
            this.VAD.Text = "VA";
            this.VAD.UseVisualStyleBackColor = true;
            this.VAD.CheckedChanged += new System.EventHandler(this.DemandCheckBox_CheckedChanged);
            // 
            // WattD
            // 
            this.WattD.AutoSize = true;
            this.WattD.Checked = true;
            this.WattD.CheckState = System.Windows.Forms.CheckState.Checked;
            this.WattD.Location = new System.Drawing.Point(50, 28);
            this.WattD.Name = "WattD";
            this.WattD.Size = new System.Drawing.Size(54, 17);
            this.WattD.TabIndex = 0;
            this.WattD.Text = "Watts";
            this.WattD.UseVisualStyleBackColor = true;
            this.WattD.CheckedChanged += new System.EventHandler(this.DemandCheckBox_CheckedChanged);
            // 
            // I4ComboBox
            // 
            this.I4ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.I4ComboBox.FormattingEnabled = true;
            this.I4ComboBox.Location = new System.Drawing.Point(187, 102);
            this.I4ComboBox.Name = "I4ComboBox";
            this.I4ComboBox.Size = new System.Drawing.Size(121, 21);
            this.I4ComboBox.TabIndex = 9;
            // 
            // I4Label
            // 
            this.I4Label.AutoSize = true;
            this.I4Label.Location = new System.Drawing.Point(162, 105);
            this.I4Label.Name = "I4Label";
            this.I4Label.Size = new System.Drawing.Size(19, 13);
            this.I4Label.TabIndex = 8;
            this.I4Label.Text = "I4:";
            // 
            // DemandGroup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.energyGroup);
            this.Name = "DemandGroup";
            this.Size = new System.Drawing.Size(470, 140);
            this.energyGroup.ResumeLayout(false);
            this.energyGroup.PerformLayout();
            this.ResumeLayout(false);

        }
    #endregion


    }
}
