/*
 * A WinForms user control where a report user picks one event category (spike, inrush or
 * over/under), an output kind (table, waveform or RMS), an event number and a sample range, and
 * then gets back the matching QuantityUUID requests. Init must run first. It stores the event
 * count and sample lengths for each category, enables only the categories that have events, and
 * picks normal or CW tab types. The radio-button handlers refill the event list and reset the
 * sample range from the stored lengths. SetDefaults restores a saved selection, and the getters
 * read it back, turning 1-based display numbers into 0-based indices.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PowerView2.EventRecords;

namespace PowerView2.Controls.Report
{
    public class EventGroup : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Source of the voltage and current channel counts read by GetQuantities; it is set only
        /// by the ReportForm constructor.
        /// </summary>
        private ReportForm m_Parent;

        /// <summary>
        /// Event counts per category, stored by Init; they size the event-number list and are
        /// returned by GetAmount.
        /// </summary>
        private int m_NumSpike;
        private int m_NumRush;
        private int m_NumSag;

        /// <summary>
        /// Sample counts from the record Init was given for each category; they are the upper bound
        /// of the sample range. Spike has no RMS count because RMS is disabled for spikes.
        /// </summary>
        private int SpikeWaveformSampleAmount;
        private int InrushWaveformSampleAmount;
        private int InrushRMSSampleAmount;
        private int SagSwellWaveformSampleAmount;
        private int SagSwellRMSSampleAmount;

        /// <summary>
        /// Tab types chosen by Init, either the normal or the CW variants; they are the keys for
        /// GetAmount and SetDefaults and are stamped into every produced quantity.
        /// </summary>
        private TabType SpikeTabType;
        private TabType InrushTabType;
        private TabType SagSwellTabType;

        private IContainer components;
        private GroupBox EventsGroupBox;
        private RadioButton CurrentInrushRadioButton;
        private RadioButton VoltageOURadioButton;
        private RadioButton TableRadioButton;
        private ComboBox EventNumberComboBox;
        private Label EventNumberLabel;
        private TableLayoutPanel EventTypeTableLayoutPanel;
        private RadioButton VoltageSpikeRadioButton;
        private TableLayoutPanel OutputTableLayoutPanel;
        private RadioButton WaveformRadioButton;
        private RadioButton RMSRadioButton;
        private Label SampleNumberLabel;
        private NumberTextBox FinishSampleNumberTextBox;
        private Label SampleToLabel;
        private NumberTextBox StartSampleNumberTextBox;

        /// <summary>
        /// Leaves m_Parent unset, so only an instance built with the ReportForm constructor can
        /// answer waveform or RMS requests in GetQuantities.
        /// </summary>
        public EventGroup()
        {
            this.InitializeComponent();
        }

        public EventGroup(ReportForm parent)
        {
            InitializeComponent();
            m_Parent = parent;
        }

        /// <summary>
        /// Sample numbers shown to the user start at 1; GetEventStartSample and
        /// GetEventFinishSample subtract 1 again.
        /// </summary>
        private int GetSampleNumberMinimum()
        {
            return 1;
        }

        /// <summary>
        /// Picks the length that matches the checked category and output. Spike always uses its
        /// waveform count. Inrush and over/under use the RMS count only when RMS is checked; in
        /// waveform or table mode they use the waveform count. Example: inrush with 512 waveform
        /// and 64 RMS samples, RMS checked, gives 64. If no category is checked, the result is 0.
        /// </summary>
        private int GetSampleNumberMaximum()
        {
            // Get correct sample amount
            int wInput = 0;
            if (VoltageSpikeRadioButton.Checked)
                wInput = SpikeWaveformSampleAmount;
            else if (CurrentInrushRadioButton.Checked) {
                wInput = InrushWaveformSampleAmount;
                if (RMSRadioButton.Checked)
                    wInput = InrushRMSSampleAmount;
            } else if (VoltageOURadioButton.Checked) {
                wInput = SagSwellWaveformSampleAmount;
                if (RMSRadioButton.Checked)
                    wInput = SagSwellRMSSampleAmount;
            }
            return wInput;
        }

        /// <summary>
        /// Puts the range back to the full 1..max span, so a range typed for another record or
        /// output kind does not carry over.
        /// </summary>
        private void ResetSampleNumberRanges()
        {
            StartSampleNumberTextBox.Text = GetSampleNumberMinimum().ToString();
            FinishSampleNumberTextBox.Text = GetSampleNumberMaximum().ToString();
        }

        /// <summary>
        /// Clamps the typed value to min first and then to max. Example: with max 512, typing 900
        /// gives 512 and typing 0 gives 1. When max is 0, any value ends as 0, because the max
        /// check runs last.
        /// </summary>
        private void FixSampleNumber(NumberTextBox TheNumberTextBox)
        {
            int min = GetSampleNumberMinimum();
            int max = GetSampleNumberMaximum();
            int tempVal = TheNumberTextBox.getInt();

            if (tempVal < min)
                tempVal = min;
            if (tempVal > max)
                tempVal = max;

            TheNumberTextBox.Text = tempVal.ToString();
        }

        /// <summary>
        /// Each record is read only when its count is above zero, so it must be usable in that
        /// case. When a count is zero, that category's sample fields keep their previous values.
        /// </summary>
        public void Init(int numSpike, int numRush, int numSag, EventRecord spikeRecord, EventRecord rushRecord, EventRecord sagRecord, bool continuous)
        {
            m_NumSpike = numSpike;
            m_NumRush = numRush;
            m_NumSag = numSag;

            // Enable/Disable radio buttons based on event counts
            VoltageSpikeRadioButton.Enabled = numSpike > 0;
            CurrentInrushRadioButton.Enabled = numRush > 0;
            VoltageOURadioButton.Enabled = numSag > 0;

            // Record sample amounts
            if (numSpike > 0)
                SpikeWaveformSampleAmount = spikeRecord.GetWaveformSampleTimes().Length;
            if (numRush > 0)
            {
                InrushWaveformSampleAmount = rushRecord.GetWaveformSampleTimes().Length;
                InrushRMSSampleAmount = rushRecord.GetRMSSampleTimes().Length;
            }
            if (numSag > 0)
            {
                SagSwellWaveformSampleAmount = sagRecord.GetWaveformSampleTimes().Length;
                SagSwellRMSSampleAmount = sagRecord.GetRMSSampleTimes().Length;
            }

            // Set default checked radio buttons
            if (VoltageSpikeRadioButton.Enabled)
                VoltageSpikeRadioButton.Checked = true;
            else if (CurrentInrushRadioButton.Enabled)
                CurrentInrushRadioButton.Checked = true;
            else if (VoltageOURadioButton.Enabled)
                VoltageOURadioButton.Checked = true;

            // Checking a category above and Waveform here each fire CheckedChanged handlers, which
            // fill the event list and reset the range. That is why the sample counts must be
            // stored before this point. If no category is enabled, no category is checked.
            WaveformRadioButton.Checked = true;


            // Init Tab Types
            SpikeTabType = TabType.VOLTAGE_SPIKE;
            InrushTabType = TabType.CURRENT_INRUSH;
            SagSwellTabType = TabType.VOLTAGE_UO;

            // The CW variants replace the normal tab types. After this, GetAmount and SetDefaults
            // match only the variant chosen here.
            if (continuous)
            {
                SpikeTabType = TabType.CW_VOLTAGE_SPIKE;
                InrushTabType = TabType.CW_CURRENT_INRUSH;
                SagSwellTabType = TabType.CW_VOLTAGE_UO;
            }
        }

        /// <summary>
        /// A tab type that matches none of the three stored ones gives 0. Example: after Init with
        /// continuous false, CW_VOLTAGE_SPIKE returns 0.
        /// </summary>
        public int GetAmount(TabType tabType)
        {
            int amount = 0;

            if (tabType == SpikeTabType)
                amount = m_NumSpike;
            if (tabType == InrushTabType)
                amount = m_NumRush;
            if (tabType == SagSwellTabType)
                amount = m_NumSag;

            return amount;
        }

        /// <summary>
        /// Takes a 0-based event index and 0-based sample indices and adds 1 for display. A
        /// category is checked only if it has events. Checking buttons fires handlers that reset
        /// the range, so the range is written last to survive. In table mode the event and range
        /// are left as they are.
        /// </summary>
        public void SetDefaults(TabType tabType, int eventNumber, bool showingTable, SECOND_QUALIFIER qualifier, int startSampleNumber, int finishSampleNumber)
        {
            if (tabType == SpikeTabType && m_NumSpike > 0)
                VoltageSpikeRadioButton.Checked = true;
            if (tabType == InrushTabType && m_NumRush > 0)
                CurrentInrushRadioButton.Checked = true;
            if (tabType == SagSwellTabType && m_NumSag > 0)
                VoltageOURadioButton.Checked = true;

            if (showingTable)
            {
                TableRadioButton.Checked = true;
            }
            else
            {
                // The list holds boxed ints i+1, so the value must also be an int to match;
                // eventNumber 2 selects item 3.
                EventNumberComboBox.SelectedItem = eventNumber + 1;

                if (qualifier == SECOND_QUALIFIER.WAVE)
                    WaveformRadioButton.Checked = true;
                if (qualifier == SECOND_QUALIFIER.RMS)
                    RMSRadioButton.Checked = true;

                StartSampleNumberTextBox.Text = (startSampleNumber + 1).ToString();
                FinishSampleNumberTextBox.Text = (finishSampleNumber + 1).ToString();
            }
        }

        /// <summary>
        /// Table mode yields one EVENTS quantity. Waveform yields voltage, plus current and
        /// instantaneous power when there are current channels, plus channel-4 power when both
        /// channel counts are at least 4. RMS yields voltage, plus current when there are current
        /// channels. Example: waveform with 4 voltage and 4 current channels gives 4 entries. The
        /// extra entries copy tab type and text from entry 0.
        /// </summary>
        public List<QuantityUUID> GetQuantities()
        {
            List<QuantityUUID> quantities = new List<QuantityUUID>();
            if (TableRadioButton.Checked)
            {
                if (VoltageSpikeRadioButton.Checked)
                    quantities.Add(new QuantityUUID(SpikeTabType, QUANTITY.EVENTS));
                else if (CurrentInrushRadioButton.Checked)
                    quantities.Add(new QuantityUUID(InrushTabType, QUANTITY.EVENTS));
                else if (VoltageOURadioButton.Checked)
                    quantities.Add(new QuantityUUID(SagSwellTabType, QUANTITY.EVENTS));
            }
            else if (WaveformRadioButton.Checked)
            {
                if (VoltageSpikeRadioButton.Checked)
                    quantities.Add(new QuantityUUID(SpikeTabType, QUANTITY.VOLTAGE, QUALIFIER.NONE, SECOND_QUALIFIER.WAVE, "Voltage Spike"));
                else if (CurrentInrushRadioButton.Checked)
                    quantities.Add(new QuantityUUID(InrushTabType, QUANTITY.VOLTAGE, QUALIFIER.NONE, SECOND_QUALIFIER.WAVE, "Current Inrush"));
                else if (VoltageOURadioButton.Checked)
                    quantities.Add(new QuantityUUID(SagSwellTabType, QUANTITY.VOLTAGE, QUALIFIER.NONE, SECOND_QUALIFIER.WAVE, "Voltage U/O"));

                if (m_Parent.NumIChan > 0)
                {
                    quantities.Add(new QuantityUUID(quantities[0].TabType, QUANTITY.CURRENT, QUALIFIER.NONE, SECOND_QUALIFIER.WAVE, quantities[0].Text));
                    quantities.Add(new QuantityUUID(quantities[0].TabType, QUANTITY.INSTPOWER, QUALIFIER.POWER, SECOND_QUALIFIER.WAVE, quantities[0].Text));
                    if (m_Parent.NumVChan >= 4 && m_Parent.NumIChan >= 4)
                        quantities.Add(new QuantityUUID(quantities[0].TabType, QUANTITY.INSTPOWER_CH4, QUALIFIER.POWER, SECOND_QUALIFIER.WAVE, quantities[0].Text));
                }
            }
            else if (RMSRadioButton.Checked)
            {
                if (VoltageSpikeRadioButton.Checked)
                    quantities.Add(new QuantityUUID(SpikeTabType, QUANTITY.VOLTAGE, QUALIFIER.NONE, SECOND_QUALIFIER.RMS, "Voltage Spike"));
                else if (CurrentInrushRadioButton.Checked)
                    quantities.Add(new QuantityUUID(InrushTabType, QUANTITY.VOLTAGE, QUALIFIER.NONE, SECOND_QUALIFIER.RMS, "Current Inrush"));
                else if (VoltageOURadioButton.Checked)
                    quantities.Add(new QuantityUUID(SagSwellTabType, QUANTITY.VOLTAGE, QUALIFIER.NONE, SECOND_QUALIFIER.RMS, "Voltage U/O"));

                if (m_Parent.NumIChan > 0)
                {
                    quantities.Add(new QuantityUUID(quantities[0].TabType, QUANTITY.CURRENT, QUALIFIER.NONE, SECOND_QUALIFIER.RMS, quantities[0].Text));
                }
            }

            return quantities;
        }

        /// <summary>
        /// Returns the 1-based number shown in the list, unlike the 0-based eventNumber that
        /// SetDefaults accepts.
        /// </summary>
        public int GetEventNum()
        {
            return Convert.ToInt16(EventNumberComboBox.Text);
        }

        /// <summary>
        /// Turns the displayed 1-based number into a 0-based index: "1" gives 0, which mirrors the
        /// +1 in SetDefaults.
        /// </summary>
        public int GetEventStartSample()
        {
            return StartSampleNumberTextBox.getInt() - 1;
        }

        public int GetEventFinishSample()
        {
            return FinishSampleNumberTextBox.getInt() - 1;
        }

        /// <summary>
        /// Shared by all three category buttons, so it runs for the button being unchecked as well
        /// as the one being checked. Only the checked one rebuilds the event list and selects its
        /// first entry. RMS is disabled for spikes, and a selected RMS falls back to Waveform,
        /// which fires the output handler. The range is reset on every call.
        /// </summary>
        private void VoltageSpikeRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton TheRadioButton = ((RadioButton)sender);

            if (TheRadioButton.Checked)
            {
                EventNumberComboBox.Items.Clear();

                if (TheRadioButton == VoltageSpikeRadioButton)
                    for (int i = 0; i < m_NumSpike; i++)
                        EventNumberComboBox.Items.Add(i + 1);
                else if (TheRadioButton == CurrentInrushRadioButton)
                    for (int i = 0; i < m_NumRush; i++)
                        EventNumberComboBox.Items.Add(i + 1);
                else if (TheRadioButton == VoltageOURadioButton)
                    for (int i = 0; i < m_NumSag; i++)
                        EventNumberComboBox.Items.Add(i + 1);

                EventNumberComboBox.SelectedIndex = 0;
            }

            RMSRadioButton.Enabled = !VoltageSpikeRadioButton.Checked;
            if (!RMSRadioButton.Enabled && RMSRadioButton.Checked)
                WaveformRadioButton.Checked = true;

            ResetSampleNumberRanges();
        }

        /// <summary>
        /// Shared by Table, Waveform and RMS. Table disables the event and sample controls, and the
        /// range is reset because max depends on RMS versus waveform.
        /// </summary>
        private void TableRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            EventNumberLabel.Enabled = !TableRadioButton.Checked;
            EventNumberComboBox.Enabled = EventNumberLabel.Enabled;
            SampleNumberLabel.Enabled = EventNumberLabel.Enabled;
            StartSampleNumberTextBox.Enabled = EventNumberLabel.Enabled;
            SampleToLabel.Enabled = EventNumberLabel.Enabled;
            FinishSampleNumberTextBox.Enabled = EventNumberLabel.Enabled;

            ResetSampleNumberRanges();
        }

        /// <summary>
        /// Never cancels validation; it rewrites the text to the clamped value when focus leaves
        /// the box.
        /// </summary>
        private void StartSampleNumberTextBox_Validating(object sender, CancelEventArgs e)
        {
            FixSampleNumber(StartSampleNumberTextBox);
        }

        private void FinishSampleNumberTextBox_Validating(object sender, CancelEventArgs e)
        {
            FixSampleNumber(FinishSampleNumberTextBox);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Wires the three category buttons to one shared handler and the three output buttons to
        /// the other.
        /// </summary>
        private void InitializeComponent()
        {
            this.EventsGroupBox = new GroupBox();
            this.FinishSampleNumberTextBox = new NumberTextBox();
            this.SampleToLabel = new Label();
            this.StartSampleNumberTextBox = new NumberTextBox();
            this.SampleNumberLabel = new Label();
            this.EventTypeTableLayoutPanel = new TableLayoutPanel();
            this.VoltageSpikeRadioButton = new RadioButton();
            this.VoltageOURadioButton = new RadioButton();
            this.CurrentInrushRadioButton = new RadioButton();
            this.OutputTableLayoutPanel = new TableLayoutPanel();
            this.RMSRadioButton = new RadioButton();
            this.WaveformRadioButton = new RadioButton();
            this.TableRadioButton = new RadioButton();
            this.EventNumberLabel = new Label();
            this.EventNumberComboBox = new ComboBox();
            this.EventsGroupBox.SuspendLayout();
            this.EventTypeTableLayoutPanel.SuspendLayout();
            this.OutputTableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            //
            // EventsGroupBox
            //
            this.EventsGroupBox.Controls.Add(this.FinishSampleNumberTextBox);
            this.EventsGroupBox.Controls.Add(this.SampleToLabel);
            this.EventsGroupBox.Controls.Add(this.StartSampleNumberTextBox);
            this.EventsGroupBox.Controls.Add(this.SampleNumberLabel);
            this.EventsGroupBox.Controls.Add(this.EventTypeTableLayoutPanel);
            this.EventsGroupBox.Controls.Add(this.OutputTableLayoutPanel);
            this.EventsGroupBox.Controls.Add(this.EventNumberLabel);
            this.EventsGroupBox.Controls.Add(this.EventNumberComboBox);
            this.EventsGroupBox.Location = new Point(0, 0);
            this.EventsGroupBox.Margin = new Padding(0);
            this.EventsGroupBox.Name = "EventsGroupBox";
            this.EventsGroupBox.Size = new Size(495, 130);
            this.EventsGroupBox.TabIndex = 0;
            this.EventsGroupBox.TabStop = false;
            this.EventsGroupBox.Text = "Events";
            //
            // FinishSampleNumberTextBox
            //
            this.FinishSampleNumberTextBox.Location = new Point(309, 87);
            this.FinishSampleNumberTextBox.Name = "FinishSampleNumberTextBox";
            this.FinishSampleNumberTextBox.Size = new Size(50, 20);
            this.FinishSampleNumberTextBox.TabIndex = 7;
            this.FinishSampleNumberTextBox.Validating += new CancelEventHandler(this.FinishSampleNumberTextBox_Validating);
            //
            // SampleToLabel
            //
            this.SampleToLabel.AutoSize = true;
            this.SampleToLabel.Location = new Point(287, 90);
            this.SampleToLabel.Name = "SampleToLabel";
            this.SampleToLabel.Size = new Size(16, 13);
            this.SampleToLabel.TabIndex = 6;
            this.SampleToLabel.Text = "to";
            //
            // StartSampleNumberTextBox
            //
            this.StartSampleNumberTextBox.Location = new Point(231, 87);
            this.StartSampleNumberTextBox.Name = "StartSampleNumberTextBox";
            this.StartSampleNumberTextBox.Size = new Size(50, 20);
            this.StartSampleNumberTextBox.TabIndex = 5;
            this.StartSampleNumberTextBox.Validating += new CancelEventHandler(this.StartSampleNumberTextBox_Validating);
            //
            // SampleNumberLabel
            //
            this.SampleNumberLabel.AutoSize = true;
            this.SampleNumberLabel.Location = new Point(170, 90);
            this.SampleNumberLabel.Name = "SampleNumberLabel";
            this.SampleNumberLabel.Size = new Size(55, 13);
            this.SampleNumberLabel.TabIndex = 4;
            this.SampleNumberLabel.Text = "Sample #:";
            //
            // EventTypeTableLayoutPanel
            //
            this.EventTypeTableLayoutPanel.AutoSize = true;
            this.EventTypeTableLayoutPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.EventTypeTableLayoutPanel.ColumnCount = 3;
            this.EventTypeTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 150F));
            this.EventTypeTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 150F));
            this.EventTypeTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 150F));
            this.EventTypeTableLayoutPanel.Controls.Add(this.VoltageSpikeRadioButton, 0, 0);
            this.EventTypeTableLayoutPanel.Controls.Add(this.VoltageOURadioButton, 2, 0);
            this.EventTypeTableLayoutPanel.Controls.Add(this.CurrentInrushRadioButton, 1, 0);
            this.EventTypeTableLayoutPanel.Location = new Point(20, 25);
            this.EventTypeTableLayoutPanel.Name = "EventTypeTableLayoutPanel";
            this.EventTypeTableLayoutPanel.RowCount = 1;
            this.EventTypeTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 23F));
            this.EventTypeTableLayoutPanel.Size = new Size(450, 23);
            this.EventTypeTableLayoutPanel.TabIndex = 0;
            //
            // VoltageSpikeRadioButton
            //
            this.VoltageSpikeRadioButton.AutoSize = true;
            this.VoltageSpikeRadioButton.Location = new Point(3, 3);
            this.VoltageSpikeRadioButton.Name = "VoltageSpikeRadioButton";
            this.VoltageSpikeRadioButton.Size = new Size(91, 17);
            this.VoltageSpikeRadioButton.TabIndex = 0;
            this.VoltageSpikeRadioButton.Text = "Voltage Spike";
            this.VoltageSpikeRadioButton.UseVisualStyleBackColor = true;
            this.VoltageSpikeRadioButton.CheckedChanged += new EventHandler(this.VoltageSpikeRadioButton_CheckedChanged);
            //
            // VoltageOURadioButton
            //
            this.VoltageOURadioButton.AutoSize = true;
            this.VoltageOURadioButton.Location = new Point(303, 3);
            this.VoltageOURadioButton.Name = "VoltageOURadioButton";
            this.VoltageOURadioButton.Size = new Size(121, 17);
            this.VoltageOURadioButton.TabIndex = 2;
            this.VoltageOURadioButton.Text = "Voltage Over/Under";
            this.VoltageOURadioButton.UseVisualStyleBackColor = true;
            this.VoltageOURadioButton.CheckedChanged += new EventHandler(this.VoltageSpikeRadioButton_CheckedChanged);
            //
            // CurrentInrushRadioButton
            //
            this.CurrentInrushRadioButton.AutoSize = true;
            this.CurrentInrushRadioButton.Location = new Point(153, 3);
            this.CurrentInrushRadioButton.Name = "CurrentInrushRadioButton";
            this.CurrentInrushRadioButton.Size = new Size(91, 17);
            this.CurrentInrushRadioButton.TabIndex = 1;
            this.CurrentInrushRadioButton.Text = "Current Inrush";
            this.CurrentInrushRadioButton.UseVisualStyleBackColor = true;
            this.CurrentInrushRadioButton.CheckedChanged += new EventHandler(this.VoltageSpikeRadioButton_CheckedChanged);
            //
            // OutputTableLayoutPanel
            //
            this.OutputTableLayoutPanel.AutoSize = true;
            this.OutputTableLayoutPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.OutputTableLayoutPanel.ColumnCount = 3;
            this.OutputTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 150F));
            this.OutputTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 150F));
            this.OutputTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 150F));
            this.OutputTableLayoutPanel.Controls.Add(this.RMSRadioButton, 0, 0);
            this.OutputTableLayoutPanel.Controls.Add(this.WaveformRadioButton, 0, 0);
            this.OutputTableLayoutPanel.Controls.Add(this.TableRadioButton, 0, 0);
            this.OutputTableLayoutPanel.Location = new Point(20, 48);
            this.OutputTableLayoutPanel.Name = "OutputTableLayoutPanel";
            this.OutputTableLayoutPanel.RowCount = 1;
            this.OutputTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 23F));
            this.OutputTableLayoutPanel.Size = new Size(450, 23);
            this.OutputTableLayoutPanel.TabIndex = 1;
            //
            // RMSRadioButton
            //
            this.RMSRadioButton.AutoSize = true;
            this.RMSRadioButton.Location = new Point(303, 3);
            this.RMSRadioButton.Name = "RMSRadioButton";
            this.RMSRadioButton.Size = new Size(49, 17);
            this.RMSRadioButton.TabIndex = 2;
            this.RMSRadioButton.Text = "RMS";
            this.RMSRadioButton.UseVisualStyleBackColor = true;
            this.RMSRadioButton.CheckedChanged += new EventHandler(this.TableRadioButton_CheckedChanged);
            //
            // WaveformRadioButton
            //
            this.WaveformRadioButton.AutoSize = true;
            this.WaveformRadioButton.Location = new Point(153, 3);
            this.WaveformRadioButton.Name = "WaveformRadioButton";
            this.WaveformRadioButton.Size = new Size(74, 17);
            this.WaveformRadioButton.TabIndex = 1;
            this.WaveformRadioButton.Text = "Waveform";
            this.WaveformRadioButton.UseVisualStyleBackColor = true;
            this.WaveformRadioButton.CheckedChanged += new EventHandler(this.TableRadioButton_CheckedChanged);
            //
            // TableRadioButton
            //
            this.TableRadioButton.AutoSize = true;
            this.TableRadioButton.Location = new Point(3, 3);
            this.TableRadioButton.Name = "TableRadioButton";
            this.TableRadioButton.Size = new Size(52, 17);
            this.TableRadioButton.TabIndex = 0;
            this.TableRadioButton.Text = "Table";
            this.TableRadioButton.UseVisualStyleBackColor = true;
            this.TableRadioButton.CheckedChanged += new EventHandler(this.TableRadioButton_CheckedChanged);
            //
            // EventNumberLabel
            //
            this.EventNumberLabel.AutoSize = true;
            this.EventNumberLabel.Location = new Point(20, 90);
            this.EventNumberLabel.Name = "EventNumberLabel";
            this.EventNumberLabel.Size = new Size(48, 13);
            this.EventNumberLabel.TabIndex = 2;
            this.EventNumberLabel.Text = "Event #:";
            //
            // EventNumberComboBox
            //
            this.EventNumberComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.EventNumberComboBox.FormattingEnabled = true;
            this.EventNumberComboBox.Location = new Point(74, 87);
            this.EventNumberComboBox.Name = "EventNumberComboBox";
            this.EventNumberComboBox.Size = new Size(50, 21);
            this.EventNumberComboBox.TabIndex = 3;
            //
            // EventGroup
            //
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.EventsGroupBox);
            this.Name = "EventGroup";
            this.Size = new Size(495, 130);
            this.EventsGroupBox.ResumeLayout(false);
            this.EventsGroupBox.PerformLayout();
            this.EventTypeTableLayoutPanel.ResumeLayout(false);
            this.EventTypeTableLayoutPanel.PerformLayout();
            this.OutputTableLayoutPanel.ResumeLayout(false);
            this.OutputTableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
