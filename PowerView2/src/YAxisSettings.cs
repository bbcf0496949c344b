/*
 * Runs a modal dialog that edits one chart Y axis: automatic or typed minimum and maximum limits,
 * and a base or kilo unit. A caller fills it through SetUnits, setAutoMinMax and SetMinMax, shows
 * it, then reads Auto, AxisMin, AxisMax, unitChange and GetNewUnit. The form keeps, for each
 * quantity's string form, whether automatic or manual scaling was chosen, across showings. For
 * power factor, each limit is shown as a magnitude plus a Lag/Lead choice and is turned back into
 * a signed axis value when read.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using PQProFramework;

namespace PowerView2
{
    public class YAxisSettings : PopupForm
    {
        /// <summary>
        /// Limits from automatic scaling. Auto mode shows them in the text boxes, and SetMinMax
        /// falls back to them when no manual range is saved.
        /// </summary>
        public double autoMin, autoMax;
        /// <summary>
        /// Kept across Auto/Manual toggles, so switching back to Manual restores what was last
        /// typed.
        /// </summary>
        double manualMin, manualMax;

        public bool autoLocked;
        /// <summary>
        /// Format string from SetMinMax, used when autoRadio_CheckedChanged refills the text boxes.
        /// </summary>
        string prec;

        /// <summary>
        /// Last quantity passed to SetMinMax. okButton_Click reads its string form.
        /// </summary>
        QuantityUUID quantity;

        /// <summary>
        /// Maps quantity.ToString() to a boxed bool, where true means automatic. It lives as long
        /// as the form, so choices carry over between showings of the same instance.
        /// </summary>
        Hashtable autoMan;

        private IContainer components;

        private RadioButton autoRadio;
        private GroupBox groupBox1;
        private RadioButton manualRadio;
        private Label label2;
        private Label label1;
        private NumberTextBox maxText;
        private NumberTextBox minText;
        private Button okButton;
        private Button cancelButton;
        private GroupBox groupBox2;
        private RadioButton baseCheck;
        private RadioButton kiloCheck;
        private ComboBox ldlg2;
        private FlowLayoutPanel flowLayoutPanel1;
        private Panel MaxPanel;
        private Panel MinPanel;
        private ComboBox ldlg1;
        private Panel LDLG1Panel;
        private Panel LDLG2Panel;
        private FlowLayoutPanel flowLayoutPanel2;

        /// <summary>
        /// pf is true while the current quantity is power factor. kilo holds the kilo radio's state
        /// as SetUnits left it, which is the baseline for unitChange.
        /// </summary>
        bool pf, kilo;

        /// <summary>
        /// Both combo boxes list Lag at index 0 and Lead at index 1, and every index test in this
        /// class relies on that order. ldlg1 pairs with the maximum and ldlg2 with the minimum. All
        /// four inputs start disabled because the designer checks autoRadio.
        /// </summary>
        public YAxisSettings()
        {
            InitializeComponent();
            autoLocked = false;
            autoMan = new Hashtable();

            maxText.SetSettings(true, true);
            minText.SetSettings(true, true);
            ldlg1.Items.Add(Properties.Resources.Lag);
            ldlg1.Items.Add(Properties.Resources.Lead);
            ldlg1.SelectedIndex = 0;
            ldlg1.Enabled = false;
            LDLG1Panel.Visible = false;

            ldlg2.Items.Add(Properties.Resources.Lag);
            ldlg2.Items.Add(Properties.Resources.Lead);
            ldlg2.SelectedIndex = 1;
            ldlg2.Enabled = false;
            LDLG2Panel.Visible = false;
            maxText.Enabled = false;
            minText.Enabled = false;
        }

        /// <summary>
        /// True when the user picked a different base/kilo unit than the one SetUnits showed.
        /// </summary>
        public bool unitChange()
        {
            return (kilo == kiloCheck.Checked) ? false : true;
        }

        /// <summary>
        /// Reads the radio itself, not the stored entry. After Cancel it can therefore differ from
        /// GetQuantityAuto.
        /// </summary>
        public Boolean Auto()
        {
            return autoRadio.Checked;
        }

        /// <summary>
        /// For power factor, the magnitude and the ldlg1 lead/lag choice are converted back into
        /// the axis value.
        /// </summary>
        public double AxisMax()
        {
            // Example: maxText 0.9 with ldlg1 on Lead gives 0.9 - 1 = -0.1.
            if (pf)
                return ConvFromPF(maxText.getDouble(), ldlg1.SelectedIndex == 1);
            else
                return maxText.getDouble();
        }

        /// <summary>
        /// Example: minText 0.8 with ldlg2 on Lag gives 1 - 0.8 = 0.2.
        /// </summary>
        public double AxisMin()
        {
            if (pf)
                return ConvFromPF(minText.getDouble(), ldlg2.SelectedIndex==1);
            else
                return minText.getDouble();
        }

        /// <summary>
        /// The choice is recorded at once, without waiting for OK.
        /// </summary>
        public void SetToManual(QuantityUUID quant)
        {
            if (!autoMan.ContainsKey(quant.ToString()))
                autoMan.Add(quant.ToString(), false);
            else
                autoMan[quant.ToString()] = false;
            // Checking manualRadio unchecks autoRadio in the same group box. That fires
            // autoRadio_CheckedChanged, which enables the inputs and loads the manual limits.
            manualRadio.Checked = true;
            autoRadio.Checked = false;
        }

        /// <summary>
        /// Quantities with no recorded choice count as automatic.
        /// </summary>
        public bool GetQuantityAuto(QuantityUUID Quantity)
        {
            bool ret = true;
            if (autoMan.ContainsKey(Quantity.ToString()))
                ret = (bool)autoMan[Quantity.ToString()];

            return ret;
        }
        
        public void SetMinMax(double min, double max, double manMin, double manMax, string format, QuantityUUID quant)
        { 
            // The quantity must be set before OK is pressed, because okButton_Click stores the
            // auto/manual choice under quantity.ToString().
            quantity = quant;
            // A quantity seen for the first time defaults to automatic scaling.
            if (!autoMan.ContainsKey(quantity.ToString()))
            {
                autoMan.Add(quantity.ToString(), true);
                autoRadio.Checked = true;
            }
            else
            {
                // Changing the radios here fires autoRadio_CheckedChanged while pf and the manual
                // limits still hold values from the previous call, because they are assigned
                // further down. The text it writes is then replaced below.
                manualRadio.Checked = !((bool)autoMan[quantity.ToString()]);
                autoRadio.Checked = (bool)autoMan[quantity.ToString()];
            }

            prec = format;
            // Non-power-factor limits are shown as passed, formatted with the caller's format
            // string.
            if (quant.Quantity != QUANTITY.POWER_FACTOR)
            {
                pf = false;
                LDLG1Panel.Visible = false;
                LDLG2Panel.Visible = false;
                minText.Text = min.ToString(format);
                maxText.Text = max.ToString(format);
            }
            else
            {
                pf = true;
                LDLG1Panel.Visible = true;
                LDLG2Panel.Visible = true;
                // Power-factor limits are shown as a magnitude plus a lead/lag choice. A negative
                // axis value selects index 1 (Lead) and a non-negative one selects index 0 (Lag).
                // Example: min -0.1 shows 0.9 Lead.
                if (min < 0)
                {
                    minText.Text = (min + 1).ToString(format);
                    ldlg2.SelectedIndex = 1;
                }
                else
                {
                    minText.Text = (1 - min).ToString(format);
                    ldlg2.SelectedIndex = 0;
                }

                // Example: max 0.2 is non-negative, so it shows 1 - 0.2 = 0.8 with ldlg1 on Lag.
                if (max < 0)
                {
                    maxText.Text = (max + 1).ToString(format);
                    ldlg1.SelectedIndex = 1;
                }
                else
                {
                    maxText.Text = (1 - max).ToString(format);
                    ldlg1.SelectedIndex = 0;
                }
            }
            // Any manual maximum at or below -9999 means no saved manual range, so the manual
            // limits start from the last automatic ones.
            if (manMax > -9999.0)
            {
                manualMax = manMax;
                manualMin = manMin;
            }
            else
            {
                // The fallback reads the autoMin and autoMax fields as they stand, not the min and
                // max arguments. Those fields therefore need to be set, for example by
                // setAutoMinMax, before this call.
                manualMin = autoMin;
                manualMax = autoMax;
            }
        }

        /// <summary>
        /// This handler runs on every autoRadio change, including the programmatic ones in
        /// SetMinMax and SetToManual. Manual limits are kept in axis values, not in displayed
        /// power-factor magnitudes, so they must go through ConvToPF and ConvFromPF.
        /// </summary>
        private void autoRadio_CheckedChanged(object sender, EventArgs e)
        {
            // Only autoRadio is wired to this handler. It still covers both directions, because
            // unchecking autoRadio raises the same event.
            minText.Enabled = manualRadio.Checked;
            maxText.Enabled = manualRadio.Checked;
            ldlg1.Enabled = manualRadio.Checked;
            ldlg2.Enabled = manualRadio.Checked;
            // Entering Manual: the stored limits are rounded to three places before formatting.
            // Example with power factor: manualMax -0.1 shows 0.9 with ldlg1 on Lead.
            if (manualRadio.Checked)
            {
                if (!pf)
                {
                    maxText.Text = Math.Round(manualMax,3).ToString(prec);
                    minText.Text = Math.Round(manualMin,3).ToString(prec);
                }
                else
                {
                    maxText.Text = Math.Round(ConvToPF(manualMax),3).ToString(prec);
                    minText.Text = Math.Round(ConvToPF(manualMin),3).ToString(prec);
                    ldlg1.SelectedIndex = manualMax < 0 ? 1 : 0;
                    ldlg2.SelectedIndex = manualMin < 0 ? 1 : 0;
                }
            }
            else
            {
                if(!pf)
                {
                    // Leaving Manual: what was typed is saved first, then the boxes show the
                    // automatic limits. Unlike the manual branch, no rounding is applied here.
                    manualMax = maxText.getDouble();
                    manualMin = minText.getDouble();
                    maxText.Text = autoMax.ToString(prec);
                    minText.Text = autoMin.ToString(prec);
                }
                else
                {
                    // The typed manual power-factor limits are stored before the text boxes are
                    // overwritten with the automatic ones. Doing it in the other order would lose
                    // the user's entry.
                    manualMax = ConvFromPF(maxText.getDouble(),ldlg1.SelectedIndex == 1);
                    manualMin = ConvFromPF(minText.getDouble(),ldlg2.SelectedIndex == 1);
                    maxText.Text = ConvToPF(autoMax).ToString(prec);
                    minText.Text = ConvToPF(autoMin).ToString(prec);
                    ldlg1.SelectedIndex = autoMax < 0 ? 1 : 0;
                    ldlg2.SelectedIndex = autoMin < 0 ? 1 : 0;
                }
            }
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // The choice is saved only on OK. Cancel leaves the stored entry untouched.
            autoMan[quantity.ToString()] = autoRadio.Checked;
            // Setting DialogResult closes a form shown with ShowDialog.
            DialogResult = DialogResult.OK;
        }

        public void setAutoMinMax(double min, double max)
        {
            // -9999.1086 means leave this limit unchanged. Only the other limit is updated.
            if (min != -9999.1086)
            {
                autoMin = min;
                // The default ToString is used here, not prec. For power factor only the magnitude
                // is written, and the Lag/Lead combo boxes keep their current selection.
                if (!pf)
                    minText.Text = min.ToString();
                else
                    minText.Text = ConvToPF(min).ToString();
            }

            // The comparison is exact, so only that exact sentinel value skips the update.
            if (max != -9999.1086)
            {
                autoMax = max;
                if (!pf)
                    maxText.Text = max.ToString();
                else
                    maxText.Text = ConvToPF(max).ToString();
            }
        }

        /// <summary>
        /// Maps an axis value to a displayed power-factor magnitude. Negative values are leading:
        /// -0.2 shows as 0.8. Non-negative values are lagging: 0.2 shows as 0.8. The lead/lag
        /// choice itself is lost, so callers set the combo boxes separately.
        /// </summary>
        private double ConvToPF(double pf)
        {
            if (pf < 0)
                return pf + 1;
            else
                return 1 - pf;
        }

        /// <summary>
        /// Inverse of ConvToPF. Lead 0.8 gives -0.2 and lag 0.8 gives 0.2, so a power factor of 1
        /// maps to 0 from either side.
        /// </summary>
        private double ConvFromPF(double pf, bool lead)
        {
            if (lead)
                return pf - 1;
            else
                return 1 - pf;
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            // cancelButton is also the form's CancelButton, so Esc takes this route too.
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Sets the base and kilo radio texts so the unit actually passed in is the checked one,
        /// and records that state in kilo.
        /// </summary>
        public void SetUnits(string unit, PrecisionTable prec)
        {
            // These units have no kilo form, so the unit group is hidden and kilo is synced to
            // keep unitChange false.
            if (unit == "%" || unit == "X" || unit == "" || unit == "$" || unit == "Hz")
            {
                groupBox2.Visible = false;
                kilo = kiloCheck.Checked;
                return;
            }
            groupBox2.Visible = true;
            prec.GetBase(unit);
            // For a kilo unit, the flipped form goes on the base radio and the kilo radio is
            // checked. Otherwise the unit is the base and the flipped form is the kilo option.
            if (prec.isKilo(unit))
            {
                baseCheck.Text = prec.GetFlip(unit);
                kiloCheck.Text = unit;
                kiloCheck.Checked = true;
            }
            else
            {
                baseCheck.Text = unit;
                kiloCheck.Text = prec.GetFlip(unit);
                baseCheck.Checked = true;
            }
            kilo = kiloCheck.Checked;
        }

        public string GetNewUnit()
        {
            // If baseCheck is unchecked, the kilo radio's text is returned. That includes the case
            // where the unit group was hidden by SetUnits.
            return baseCheck.Checked ? baseCheck.Text : kiloCheck.Text;
        }

        /// <summary>
        /// The maximum is clamped so it never falls below the minimum. The comparison uses the raw
        /// text values, which for power factor are magnitudes, not axis values.
        /// </summary>
        private void maxText_Validating(object sender, CancelEventArgs e)
        {
            // Example: max 5 with min 10 makes maxText read 10. The text is rewritten even when
            // nothing is clamped, so it ends up in default ToString form rather than the prec
            // format.
            double max = maxText.getDouble();
            double min = minText.getDouble();
            if (max < min)
                max = min;
            maxText.Text = max.ToString();
        }

        /// <summary>
        /// Mirrors maxText_Validating and raises nothing. The minimum is clamped down to the
        /// maximum.
        /// </summary>
        private void minText_Validating(object sender, CancelEventArgs e)
        {
            // Example: min 12 with max 10 makes minText read 10.
            double max = maxText.getDouble();
            double min = minText.getDouble();
            if (min > max)
                min = max;
            minText.Text = min.ToString();
        }

        protected override void Dispose(bool disposing)
        {
            // Releases designer components only on an explicit dispose, then lets the base form
            // dispose its controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.autoRadio = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.LDLG2Panel = new System.Windows.Forms.Panel();
            this.ldlg2 = new System.Windows.Forms.ComboBox();
            this.MinPanel = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.minText = new PowerView2.NumberTextBox();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.LDLG1Panel = new System.Windows.Forms.Panel();
            this.ldlg1 = new System.Windows.Forms.ComboBox();
            this.MaxPanel = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.maxText = new PowerView2.NumberTextBox();
            this.manualRadio = new System.Windows.Forms.RadioButton();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.baseCheck = new System.Windows.Forms.RadioButton();
            this.kiloCheck = new System.Windows.Forms.RadioButton();
            this.groupBox1.SuspendLayout();
            this.flowLayoutPanel2.SuspendLayout();
            this.LDLG2Panel.SuspendLayout();
            this.MinPanel.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.LDLG1Panel.SuspendLayout();
            this.MaxPanel.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // autoRadio
            // 
            this.autoRadio.AutoSize = true;
            this.autoRadio.Checked = true;
            this.autoRadio.Location = new System.Drawing.Point(34, 28);
            this.autoRadio.Name = "autoRadio";
            this.autoRadio.Size = new System.Drawing.Size(47, 17);
            this.autoRadio.TabIndex = 0;
            this.autoRadio.TabStop = true;
            this.autoRadio.Text = "Auto";
            this.autoRadio.UseVisualStyleBackColor = true;
            this.autoRadio.CheckedChanged += new System.EventHandler(this.autoRadio_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.flowLayoutPanel2);
            this.groupBox1.Controls.Add(this.flowLayoutPanel1);
            this.groupBox1.Controls.Add(this.manualRadio);
            this.groupBox1.Controls.Add(this.autoRadio);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(305, 90);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Scaling";
            // 
            // flowLayoutPanel2
            // 
            this.flowLayoutPanel2.Controls.Add(this.LDLG2Panel);
            this.flowLayoutPanel2.Controls.Add(this.MinPanel);
            this.flowLayoutPanel2.Location = new System.Drawing.Point(105, 50);
            this.flowLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            this.flowLayoutPanel2.Size = new System.Drawing.Size(185, 21);
            this.flowLayoutPanel2.TabIndex = 3;
            this.flowLayoutPanel2.WrapContents = false;
            // 
            // LDLG2Panel
            // 
            this.LDLG2Panel.AutoSize = true;
            this.LDLG2Panel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.LDLG2Panel.Controls.Add(this.ldlg2);
            this.LDLG2Panel.Location = new System.Drawing.Point(0, 0);
            this.LDLG2Panel.Margin = new System.Windows.Forms.Padding(0);
            this.LDLG2Panel.Name = "LDLG2Panel";
            this.LDLG2Panel.Size = new System.Drawing.Size(56, 21);
            this.LDLG2Panel.TabIndex = 0;
            // 
            // ldlg2
            // 
            this.ldlg2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ldlg2.FormattingEnabled = true;
            this.ldlg2.Location = new System.Drawing.Point(3, 0);
            this.ldlg2.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.ldlg2.Name = "ldlg2";
            this.ldlg2.Size = new System.Drawing.Size(50, 21);
            this.ldlg2.TabIndex = 0;
            // 
            // MinPanel
            // 
            this.MinPanel.AutoSize = true;
            this.MinPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.MinPanel.Controls.Add(this.label1);
            this.MinPanel.Controls.Add(this.minText);
            this.MinPanel.Location = new System.Drawing.Point(56, 0);
            this.MinPanel.Margin = new System.Windows.Forms.Padding(0);
            this.MinPanel.Name = "MinPanel";
            this.MinPanel.Size = new System.Drawing.Size(113, 20);
            this.MinPanel.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(27, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Min:";
            // 
            // minText
            // 
            this.minText.Location = new System.Drawing.Point(36, 0);
            this.minText.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.minText.Name = "minText";
            this.minText.Size = new System.Drawing.Size(74, 20);
            this.minText.TabIndex = 1;
            this.minText.Validating += new System.ComponentModel.CancelEventHandler(this.minText_Validating);
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.LDLG1Panel);
            this.flowLayoutPanel1.Controls.Add(this.MaxPanel);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(105, 27);
            this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(185, 21);
            this.flowLayoutPanel1.TabIndex = 2;
            this.flowLayoutPanel1.WrapContents = false;
            // 
            // LDLG1Panel
            // 
            this.LDLG1Panel.AutoSize = true;
            this.LDLG1Panel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.LDLG1Panel.Controls.Add(this.ldlg1);
            this.LDLG1Panel.Location = new System.Drawing.Point(0, 0);
            this.LDLG1Panel.Margin = new System.Windows.Forms.Padding(0);
            this.LDLG1Panel.Name = "LDLG1Panel";
            this.LDLG1Panel.Size = new System.Drawing.Size(56, 21);
            this.LDLG1Panel.TabIndex = 0;
            // 
            // ldlg1
            // 
            this.ldlg1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ldlg1.FormattingEnabled = true;
            this.ldlg1.Location = new System.Drawing.Point(3, 0);
            this.ldlg1.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.ldlg1.Name = "ldlg1";
            this.ldlg1.Size = new System.Drawing.Size(50, 21);
            this.ldlg1.TabIndex = 0;
            // 
            // MaxPanel
            // 
            this.MaxPanel.AutoSize = true;
            this.MaxPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.MaxPanel.Controls.Add(this.label2);
            this.MaxPanel.Controls.Add(this.maxText);
            this.MaxPanel.Location = new System.Drawing.Point(56, 0);
            this.MaxPanel.Margin = new System.Windows.Forms.Padding(0);
            this.MaxPanel.Name = "MaxPanel";
            this.MaxPanel.Size = new System.Drawing.Size(113, 20);
            this.MaxPanel.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 3);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(30, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Max:";
            // 
            // maxText
            // 
            this.maxText.Location = new System.Drawing.Point(36, 0);
            this.maxText.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.maxText.Name = "maxText";
            this.maxText.Size = new System.Drawing.Size(74, 20);
            this.maxText.TabIndex = 1;
            this.maxText.Validating += new System.ComponentModel.CancelEventHandler(this.maxText_Validating);
            // 
            // manualRadio
            // 
            this.manualRadio.AutoSize = true;
            this.manualRadio.Location = new System.Drawing.Point(34, 51);
            this.manualRadio.Name = "manualRadio";
            this.manualRadio.Size = new System.Drawing.Size(60, 17);
            this.manualRadio.TabIndex = 1;
            this.manualRadio.Text = "Manual";
            this.manualRadio.UseVisualStyleBackColor = true;
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(161, 195);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 2;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(242, 195);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 3;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.baseCheck);
            this.groupBox2.Controls.Add(this.kiloCheck);
            this.groupBox2.Location = new System.Drawing.Point(12, 108);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(95, 75);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Units";
            this.groupBox2.Visible = false;
            // 
            // baseCheck
            // 
            this.baseCheck.AutoSize = true;
            this.baseCheck.Location = new System.Drawing.Point(34, 20);
            this.baseCheck.Name = "baseCheck";
            this.baseCheck.Size = new System.Drawing.Size(32, 17);
            this.baseCheck.TabIndex = 0;
            this.baseCheck.TabStop = true;
            this.baseCheck.Text = "V";
            this.baseCheck.UseVisualStyleBackColor = true;
            // 
            // kiloCheck
            // 
            this.kiloCheck.AutoSize = true;
            this.kiloCheck.Location = new System.Drawing.Point(34, 43);
            this.kiloCheck.Name = "kiloCheck";
            this.kiloCheck.Size = new System.Drawing.Size(38, 17);
            this.kiloCheck.TabIndex = 1;
            this.kiloCheck.TabStop = true;
            this.kiloCheck.Text = "kV";
            this.kiloCheck.UseVisualStyleBackColor = true;
            // 
            // YAxisSettings
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(330, 230);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "YAxisSettings";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Y Axis Scaling";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.flowLayoutPanel2.ResumeLayout(false);
            this.flowLayoutPanel2.PerformLayout();
            this.LDLG2Panel.ResumeLayout(false);
            this.MinPanel.ResumeLayout(false);
            this.MinPanel.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.LDLG1Panel.ResumeLayout(false);
            this.MaxPanel.ResumeLayout(false);
            this.MaxPanel.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
