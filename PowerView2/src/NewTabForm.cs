/*
 * A modal dialog for choosing the type of a new page from a top-down list of radio buttons.
 * Callers hide unwanted options with the public Set…Enabled methods before showing the form. After
 * each change the panel, group box, OK and Cancel buttons and client area are resized to fit only
 * the enabled buttons, using offsets taken from the designer layout. On load the first enabled
 * button is checked. CheckedChanged records it in Selected, and RequestedTabType maps it to a
 * TabType.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace PowerView2
{
    public partial class NewTabForm : Form
    {
        /// <summary>
        /// The three offsets keep the designer's spacing when SetHeights resizes the form. With the
        /// designer sizes, the group box is 390 and the panel 345, giving 45. The OK button's Y of
        /// 415 minus the group bottom (12 + 390 = 402) gives 13. The client height of 450 minus 345
        /// gives 105.
        /// </summary>
        private int GroupBoxHeightDifference;
        private int ButtonYDifference;
        private int ClientHeightDifference;

        /// <summary>
        /// RequestedTabType looks buttons up here, so a radio button missing from this map would
        /// throw KeyNotFoundException when it is selected.
        /// </summary>
        private Dictionary <RadioButton, TabType> Mapping;

        /// <summary>
        /// Stays null until a button is checked. Reading RequestedTabType while it is null makes
        /// the dictionary indexer throw ArgumentNullException.
        /// </summary>
        private RadioButton Selected;

        public TabType RequestedTabType
        {
            get { return Mapping[Selected]; }
        }

        public NewTabForm()
        {
            // InitializeComponent must run first, because Initialize reads the controls and their
            // designer sizes.
            InitializeComponent();
            Initialize();
        }

        private void Initialize()
        {
            Mapping = new Dictionary<RadioButton, TabType>{
                { TrendRadioButton, TabType.TREND },
                { WaveformRadioButton, TabType.WAVEFORM },
                { CurrentInrushRadioButton, TabType.CURRENT_INRUSH },
                { VoltageSpikeRadioButton, TabType.VOLTAGE_SPIKE },
                { VoltageUnderOverRadioButton, TabType.VOLTAGE_UO },
                { CWCurrentInrushRadioButton, TabType.CW_CURRENT_INRUSH },
                { CWVoltageSpikeRadioButton, TabType.CW_VOLTAGE_SPIKE },
                { CWVoltageUnderOverRadioButton, TabType.CW_VOLTAGE_UO },
                { CalculatedEventsRadioButton, TabType.CALCULATED_EVENTS },
                { VectorRadioButton, TabType.VECTOR},
                { IECRadioButton, TabType.IEC_61000 },
                { BluetoothLocalConnectionRadioButton, TabType.BT_INSTRUMENT},
                { EPSDBluetoothLocalConnectionRadioButton, TabType.BT_INSTRUMENT_EPSD},
                { WiFiLocalConnectionRadioButton, TabType.INET_LOCAL_INSTRUMENT},
                { WiFiRouterConnectionRadioButton, TabType.INET_ROUTER_INSTRUMENT},
                { WiFiHotspotConnectionRadioButton, TabType.INET_HOTSPOT_INSTRUMENT },
            };

            // Both Bluetooth buttons have the same designer text, so these runtime prefixes are
            // what tell them apart on screen.
            BluetoothLocalConnectionRadioButton.Text = "PQPro " + BluetoothLocalConnectionRadioButton.Text;
            WiFiLocalConnectionRadioButton.Text = "PQPro " + WiFiLocalConnectionRadioButton.Text;
            WiFiRouterConnectionRadioButton.Text = "PQPro " + WiFiRouterConnectionRadioButton.Text;
            WiFiHotspotConnectionRadioButton.Text = "PQPro " + WiFiHotspotConnectionRadioButton.Text;
            EPSDBluetoothLocalConnectionRadioButton.Text = "EPsd " + EPSDBluetoothLocalConnectionRadioButton.Text;

            // These offsets are measured before any SetHeights call, so they reflect the untouched
            // designer layout.
            GroupBoxHeightDifference = TabTypeGroupBox.Height - TabTypeFlowLayoutPanel.Height;
            ButtonYDifference = OKButton.Location.Y - (TabTypeGroupBox.Location.Y + TabTypeGroupBox.Height);
            ClientHeightDifference = ClientSize.Height - TabTypeFlowLayoutPanel.Height;
        }

        /// <summary>
        /// Adds up the top margin, height and bottom margin of each enabled control in the panel,
        /// then stacks the panel, group box, buttons and client area from that total. For example,
        /// take three enabled buttons that are each 17 high with margins of 3, and zero padding.
        /// The panel becomes 69, the group box 69 + 45 = 114, and the client height 69 + 105 = 174.
        /// </summary>
        private void SetHeights()
        {
            int totalHeightOfControls = 0;
            foreach (Control control in TabTypeFlowLayoutPanel.Controls)
            {
                if (control.Enabled == true)
                {
                    totalHeightOfControls += control.Margin.Top;
                    totalHeightOfControls += control.Height;
                    totalHeightOfControls += control.Margin.Bottom;
                }
            }
            
            TabTypeFlowLayoutPanel.Height = TabTypeFlowLayoutPanel.Padding.Top + totalHeightOfControls + TabTypeFlowLayoutPanel.Padding.Bottom;
            
            TabTypeGroupBox.Height = TabTypeFlowLayoutPanel.Height + GroupBoxHeightDifference;

            // Both buttons are placed at the same gap below the group box's new bottom edge.
            OKButton.Location = new Point(OKButton.Location.X, TabTypeGroupBox.Location.Y + TabTypeGroupBox.Height + ButtonYDifference);
            QuitButton.Location = new Point(QuitButton.Location.X, TabTypeGroupBox.Location.Y + TabTypeGroupBox.Height + ButtonYDifference);

            ClientSize = new System.Drawing.Size(ClientSize.Width, TabTypeFlowLayoutPanel.Height + ClientHeightDifference);
        }

        /// <summary>
        /// Enabled and Visible change together, so a hidden button is left out of both SetHeights
        /// and the load-time default selection. Every call redoes the layout.
        /// </summary>
        private void SetRadioButtonEnabled(RadioButton RadioButton, bool Enabled)
        {
            RadioButton.Enabled = Enabled;
            RadioButton.Visible = Enabled;
            SetHeights();
        }

        /// <summary>
        /// Casts every panel control to RadioButton, so the panel must hold only radio buttons.
        /// Otherwise this throws InvalidCastException.
        /// </summary>
        public void SetAllRadioButtonEnabled(bool Enabled)
        {
            foreach(Control control in TabTypeFlowLayoutPanel.Controls)
            {
                SetRadioButtonEnabled((RadioButton)control, Enabled);
            }
        }

        /// <summary>
        /// Checks the first enabled button in panel order, which raises CheckedChanged and sets
        /// Selected. If no button is enabled, nothing is checked and Selected stays null.
        /// </summary>
        private void NewTabForm_Load(object sender, EventArgs e)
        {
            foreach(Control control in TabTypeFlowLayoutPanel.Controls)
            {
                if (control.Enabled == true)
                {
                    RadioButton button = (RadioButton)control;
                    button.Checked = true;
                    button.Select();
                    break;
                }
            }
        }

        /// <summary>
        /// Each of these setters toggles one option. Call them before the dialog is shown, because
        /// the default selection is made only once, in Load.
        /// </summary>
        public void SetTrendRadioButtonEnabled(bool Enabled)
        {
            SetRadioButtonEnabled(TrendRadioButton, Enabled);
        }

        public void SetWaveformRadioButtonEnabled(bool Enabled)
        {
            SetRadioButtonEnabled(WaveformRadioButton, Enabled);
        }

        public void SetCurrentInrushRadioButtonEnabled(bool Enabled)
        {
            SetRadioButtonEnabled(CurrentInrushRadioButton, Enabled);
        }

        public void SetVoltageSpikeRadioButtonEnabled(bool Enabled)
        {
            SetRadioButtonEnabled(VoltageSpikeRadioButton, Enabled);
        }

        public void SetVoltageUnderOverRadioButtonEnabled(bool Enabled)
        {
            SetRadioButtonEnabled(VoltageUnderOverRadioButton, Enabled);
        }

        public void SetCWCurrentInrushRadioButtonEnabled(bool Enabled)
        {
            SetRadioButtonEnabled(CWCurrentInrushRadioButton, Enabled);
        }

        public void SetCWVoltageSpikeRadioButtonEnabled(bool Enabled)
        {
            SetRadioButtonEnabled(CWVoltageSpikeRadioButton, Enabled);
        }

        public void SetCWVoltageUnderOverRadioButtonEnabled(bool Enabled)
        {
            SetRadioButtonEnabled(CWVoltageUnderOverRadioButton, Enabled);
        }

        public void SetCalculatedEventsEnabled(bool Enabled)
        {
            SetRadioButtonEnabled(CalculatedEventsRadioButton, Enabled);
        }

        public void SetVectorRadioButtonEnabled(bool Enabled)
        {
            SetRadioButtonEnabled(VectorRadioButton, Enabled);
        }

        public void SetIECRadioButtonEnabled(bool Enabled)
        {
            SetRadioButtonEnabled(IECRadioButton, Enabled);
        }

        public void SetBluetoothLocalConnectionRadioButtonEnabled(bool Enabled)
        {
            SetRadioButtonEnabled(BluetoothLocalConnectionRadioButton, Enabled);
        }

        public void SetWiFiLocalConnectionRadioButtonEnabled(bool Enabled)
        {
            SetRadioButtonEnabled(WiFiLocalConnectionRadioButton, Enabled);
        }

        public void SetWiFiRouterConnectionRadioButtonEnabled(bool Enabled)
        {
            SetRadioButtonEnabled(WiFiRouterConnectionRadioButton, Enabled);
        }

        public void SetWiFiHotspotConnectionRadioButtonEnabled(bool Enabled)
        {
            SetRadioButtonEnabled(WiFiHotspotConnectionRadioButton, Enabled);
        }

        public void SetEPSDBluetoothLocalConnectionRadioButtonEnabled(bool Enabled)
        {
            SetRadioButtonEnabled(EPSDBluetoothLocalConnectionRadioButton, Enabled);
        }

        /// <summary>
        /// Unchecking a button also raises this event but is ignored, so Selected always holds the
        /// button that was checked most recently.
        /// </summary>
        private void RadioButton_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton button = (RadioButton)sender;
            if (button.Checked == true)
            {
                Selected = button;
            }
        }

        /// <summary>
        /// The designer gives OKButton a DialogResult of Cancel, so this assignment is what lets
        /// the caller tell OK apart from Cancel.
        /// </summary>
        private void OKButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }
    }
}
