/*
 * A WinForms control that offers three energy-quantity checkboxes laid out by the designer code.
 * The constructor builds the panel first and then runs Initialize. Initialize turns each box's
 * designer text into a PQSDataType tag and replaces the text with a label from the resources.
 * SetFile shows, enables and checks only the boxes whose matching power quantity appears in the
 * file's measurement map, and hides the rest. DataTypes reads and writes the selection by box
 * position, using the Boxes order.
 */
using PowerView2.Elements.PQS.Type;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace PowerView2.Controls.PQS
{
    public class PQSEnergySelector : UserControl
    {

        #region [ Members ]
        /// <summary>
        /// Maps each energy quantity to the power quantity a file must hold for that energy box to
        /// be offered. SetFile indexes it with every box's quantity.
        /// </summary>
        private static readonly Dictionary<QUANTITY, QUANTITY> EQToPQ = new Dictionary<QUANTITY, QUANTITY>
        {
            { QUANTITY.WATTHOUR, QUANTITY.WATTS               },
            { QUANTITY.VAHOUR,   QUANTITY.VA                  },
            { QUANTITY.VARHOUR,  QUANTITY.VAR                 }
        };

        /// <summary>
        /// Checkboxes in panel order, set once by Initialize; DataTypes array indices follow this
        /// order.
        /// </summary>
        private CheckBox[] Boxes;

        private IContainer components = null;
        private FlowLayoutPanel MainFlowLayoutPanel;
        private CheckBox WATTHOURCheckBox;
        private CheckBox VAHOURCheckBox;
        private CheckBox VARHOURCheckBox;
        #endregion

        #region [ Constructors ]
        public PQSEnergySelector()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because it reads the panel's boxes and their
            // designer text.
            Initialize();
        }

        private void Initialize()
        {
            List<CheckBox> CBs;
            string Name;
            QuantityUUID Code;
            PQSDataType PQSData;

            CBs = new List<CheckBox>();

            foreach (Control Ctl in MainFlowLayoutPanel.Controls)
            {
                if (Ctl is CheckBox)
                {
                    //get the item name
                    CheckBox Box = (CheckBox)Ctl;
                    // The designer text, such as "WATTHOUR", is the key for both the quantity code
                    // and the resource label. The text is overwritten below, so this lookup only
                    // works on the first run.
                    Name = Box.Text;
                    //get the code
                    Code = new QuantityUUID(Name);
                    //get other info
                    Code.Text = Properties.Resources.ResourceManager.GetString(Name);
                    PQSData = new PQSDataType(Name, Code, 0);
                    //update the tag
                    Box.Tag = PQSData;
                    Box.Text = PQSData.Code.Text;
                    CBs.Add(Box);
                }
            }
            Boxes = CBs.ToArray();
        }
        #endregion
        #region [ Properties ]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PQSDataType[] DataTypes
        {
            get
            {
                PQSDataType[] RetVal;
                PQSDataType Clone;
                CheckBox Box;
                //get all the items
                RetVal = new PQSDataType[Boxes.Length];
                for (int X = 0; X < Boxes.Length; X++)
                {
                    Box   = Boxes[X];
                    // Works on a DeepCopy of the stored tag and stamps the current box state onto
                    // it. A disabled box is reported as not selected.
                    Clone = ((PQSDataType)Box.Tag).DeepCopy();

                    Clone.Enabled = Box.Enabled;
                    Clone.Selected = Box.Enabled && Box.Checked;
                    RetVal[X] = Clone;
                }
                return RetVal;
            }
            set
            {
                CheckBox Box;

                //set all the items
                for (int X = 0; X < Boxes.Length; X++)
                {
                    Box = Boxes[X];
                    // Disabled boxes keep their state. Because value is indexed by box position,
                    // it needs at least Boxes.Length entries.
                    if(Box.Enabled)
                    {
                        Box.Checked = value[X].Selected;
                    }
                }
            }
        }
        #endregion
        #region [ Methods ]

        /// <summary>
        /// One flag drives enabled, visible and checked together. An available box therefore starts
        /// selected, and an unavailable one is hidden and cleared.
        /// </summary>
        private void SetBoxState(CheckBox TheBox, bool TheState)
        {
            TheBox.Enabled = TheState;
            TheBox.Visible = TheState;
            TheBox.Checked = TheState;
        }

        public void SetFile(FileBase TheFile)
        {
            HashSet<QUANTITY> ValidList;
            PowerView2.Framework.MeasurementComboIndexMap Map;
            QUANTITY[] Items;
            
            Map = RMSTab.GetMap(TheFile);
            // Gathers the quantities that the file's map offers; the HashSet gives constant-time
            // lookups in the loop below.
            Items = Map.Codes.Select((Value) => { return Value.Quantity; }).ToArray();
            ValidList = new HashSet<QUANTITY>(Items);


            foreach (CheckBox Box in Boxes)
            {
                QuantityUUID Code = ((PQSDataType)Box.Tag).Code;
                SetBoxState(Box, ValidList.Contains(EQToPQ[Code.Quantity]));
            }
        }
        #endregion

        #region [ Component Designer ]
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.MainFlowLayoutPanel = new FlowLayoutPanel();
            this.WATTHOURCheckBox = new CheckBox();
            this.VAHOURCheckBox = new CheckBox();
            this.VARHOURCheckBox = new CheckBox();
            this.MainFlowLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // MainFlowLayoutPanel
            // 
            this.MainFlowLayoutPanel.Controls.Add(this.WATTHOURCheckBox);
            this.MainFlowLayoutPanel.Controls.Add(this.VAHOURCheckBox);
            this.MainFlowLayoutPanel.Controls.Add(this.VARHOURCheckBox);
            this.MainFlowLayoutPanel.FlowDirection = FlowDirection.TopDown;
            this.MainFlowLayoutPanel.Location = new Point(0, 0);
            this.MainFlowLayoutPanel.Margin = new Padding(0);
            this.MainFlowLayoutPanel.Name = "MainFlowLayoutPanel";
            this.MainFlowLayoutPanel.Size = new Size(131, 69);
            this.MainFlowLayoutPanel.TabIndex = 0;
            // 
            // WATTHOURCheckBox
            // 
            this.WATTHOURCheckBox.Location = new Point(3, 3);
            this.WATTHOURCheckBox.Name = "WATTHOURCheckBox";
            this.WATTHOURCheckBox.Size = new Size(125, 17);
            this.WATTHOURCheckBox.TabIndex = 0;
            this.WATTHOURCheckBox.Text = "WATTHOUR";
            this.WATTHOURCheckBox.UseVisualStyleBackColor = true;
            // 
            // VAHOURCheckBox
            // 
            this.VAHOURCheckBox.Location = new Point(3, 26);
            this.VAHOURCheckBox.Name = "VAHOURCheckBox";
            this.VAHOURCheckBox.Size = new Size(125, 17);
            this.VAHOURCheckBox.TabIndex = 1;
            this.VAHOURCheckBox.Text = "VAHOUR";
            this.VAHOURCheckBox.UseVisualStyleBackColor = true;
            // 
            // VARHOURCheckBox
            // 
            this.VARHOURCheckBox.Location = new Point(3, 49);
            this.VARHOURCheckBox.Name = "VARHOURCheckBox";
            this.VARHOURCheckBox.Size = new Size(125, 17);
            this.VARHOURCheckBox.TabIndex = 2;
            this.VARHOURCheckBox.Text = "VARHOUR";
            this.VARHOURCheckBox.UseVisualStyleBackColor = true;
            // 
            // PQSEnergySelector
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.MainFlowLayoutPanel);
            this.Name = "PQSEnergySelector";
            this.Size = new Size(131, 69);
            this.MainFlowLayoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
