using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using PowerView2.Elements.PQS.Details.Detailed;
using PowerView2.Elements.PQS.Type;
using PowerView2.Forms.PQS;

namespace PowerView2.Controls.PQS
{
    public partial class PQSTrendSelector
    {
        private static readonly Dictionary<string, int> IDToGroupID = new Dictionary<string, int>()
        {
            {"VAC", 0 },
            {"VDC", 0 },
            {"VLL", 0 },

            {"IAC", 1 },
            {"IDC", 1 },
            {"PF", 1 },

            {"WATT", 2 },
            {"WATTDC", 2 },
            {"VA", 2 },
            {"VAR", 2 },
            {"FRQ", 2 },

            {"VUB", 3 },
            {"VZERO", 3 },
            {"VPOSITIVE", 3 },
            {"VNEGATIVE", 3 },
            {"THDV", 3 },
            {"VHRMS", 3 },

            {"IUB", 4 },
            {"IZERO", 4 },
            {"IPOSITIVE", 4 },
            {"INEGATIVE", 4 },
            {"THDI", 4 },
            {"IHRMS", 4 },

            {"PST", 5 },
            {"PLT", 5 },

            {"TDD", 6 },
            {"IT", 6 },
            {"TIF", 6 },

            {"VANG", 7 },
            {"IANG", 7 },
        };
        private CheckBox[] Boxes;

        private readonly PQSTrendTimeForm MainPQSTrendTimeForm = new PQSTrendTimeForm();

        private bool Inhibit;

        private bool Checked;

        private int MinimumRecordNumber;

        private int MaximumRecordNumber;

        private PQSTrendDetails.Extra[] Ranges;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PQSDataType[] DataTypes
        {
            get
            {
                int Index;
                CheckBox MainCheckBox;
                PQSDataType MainDataType;
                PQSTrendDetails.Extra MainExtra;
                PQSDataType[] LocalDataTypes = new PQSDataType[Boxes.Length];

                for (Index = 0; Index < Boxes.Length; Index++)
                {
                    MainCheckBox = Boxes[Index];
                    MainDataType = (PQSDataType)MainCheckBox.Tag;
                    MainExtra = Ranges[Index];
                    MainDataType = MainDataType.DeepCopy();
                    MainDataType.Enabled = MainCheckBox.Enabled;
                    MainDataType.Selected = MainCheckBox.Enabled && MainCheckBox.Checked;
                    MainDataType.Extra = MainExtra;
                    LocalDataTypes[Index] = MainDataType;
                }

                return LocalDataTypes;
            }

            set
            {
                int Index;
                CheckBox MainCheckBox;
                PQSDataType MainDataType;

                for (Index = 0; Index < Boxes.Length; Index++)
                {
                    MainCheckBox = Boxes[Index];
                    MainDataType = value[Index];

                    if (MainCheckBox.Enabled)
                    {
                        MainCheckBox.Checked = MainDataType.Selected;
                    }

                    Ranges[Index] = (PQSTrendDetails.Extra)MainDataType.Extra;
                }
            }
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.FlowLayoutPanel MainFlowLayoutPanel;
        private System.Windows.Forms.CheckBox VACCheckBox;
        private System.Windows.Forms.CheckBox IACCheckBox;
        private System.Windows.Forms.CheckBox VDCCheckBox;
        private System.Windows.Forms.CheckBox IDCCheckBox;
        private System.Windows.Forms.CheckBox THDVCheckBox;
        private System.Windows.Forms.CheckBox THDICheckBox;
        private System.Windows.Forms.CheckBox VUBCheckBox;
        private System.Windows.Forms.CheckBox IUBCheckBox;
        private System.Windows.Forms.CheckBox WATTCheckBox;
        private System.Windows.Forms.CheckBox VACheckBox;
        private System.Windows.Forms.CheckBox VARCheckBox;
        private System.Windows.Forms.CheckBox PFCheckBox;
        private System.Windows.Forms.CheckBox PSTCheckBox;
        private System.Windows.Forms.CheckBox PLTCheckBox;
        private System.Windows.Forms.CheckBox VLLCheckBox;
        private System.Windows.Forms.CheckBox FRQCheckBox;
        private System.Windows.Forms.CheckBox TDDCheckBox;
        private System.Windows.Forms.CheckBox ITCheckBox;
        private System.Windows.Forms.CheckBox TIFCheckBox;
        private System.Windows.Forms.CheckBox WATTDCCheckBox;
        private System.Windows.Forms.Button ToggleButton;
        private CheckBox VHRMSCheckBox;
        private CheckBox IHRMSCheckBox;
        private CheckBox VANGCheckBox;
        private CheckBox IANGCheckBox;
        private CheckBox VZEROCheckBox;
        private CheckBox VPOSITIVECheckBox;
        private CheckBox VNEGATIVECheckBox;
        private CheckBox IZEROCheckBox;
        private CheckBox IPOSITIVECheckBox;
        private CheckBox INEGATIVECheckBox;
        private Button TimeButton;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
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
            this.MainFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.VACCheckBox = new System.Windows.Forms.CheckBox();
            this.VLLCheckBox = new System.Windows.Forms.CheckBox();
            this.VDCCheckBox = new System.Windows.Forms.CheckBox();
            this.IACCheckBox = new System.Windows.Forms.CheckBox();
            this.IDCCheckBox = new System.Windows.Forms.CheckBox();
            this.PFCheckBox = new System.Windows.Forms.CheckBox();
            this.WATTCheckBox = new System.Windows.Forms.CheckBox();
            this.WATTDCCheckBox = new System.Windows.Forms.CheckBox();
            this.VACheckBox = new System.Windows.Forms.CheckBox();
            this.VARCheckBox = new System.Windows.Forms.CheckBox();
            this.FRQCheckBox = new System.Windows.Forms.CheckBox();
            this.VUBCheckBox = new System.Windows.Forms.CheckBox();
            this.VZEROCheckBox = new System.Windows.Forms.CheckBox();
            this.VPOSITIVECheckBox = new System.Windows.Forms.CheckBox();
            this.VNEGATIVECheckBox = new System.Windows.Forms.CheckBox();
            this.THDVCheckBox = new System.Windows.Forms.CheckBox();
            this.VHRMSCheckBox = new System.Windows.Forms.CheckBox();
            this.IUBCheckBox = new System.Windows.Forms.CheckBox();
            this.IZEROCheckBox = new System.Windows.Forms.CheckBox();
            this.IPOSITIVECheckBox = new System.Windows.Forms.CheckBox();
            this.INEGATIVECheckBox = new System.Windows.Forms.CheckBox();
            this.THDICheckBox = new System.Windows.Forms.CheckBox();
            this.IHRMSCheckBox = new System.Windows.Forms.CheckBox();
            this.PSTCheckBox = new System.Windows.Forms.CheckBox();
            this.PLTCheckBox = new System.Windows.Forms.CheckBox();
            this.TDDCheckBox = new System.Windows.Forms.CheckBox();
            this.ITCheckBox = new System.Windows.Forms.CheckBox();
            this.TIFCheckBox = new System.Windows.Forms.CheckBox();
            this.VANGCheckBox = new System.Windows.Forms.CheckBox();
            this.IANGCheckBox = new System.Windows.Forms.CheckBox();
            this.ToggleButton = new System.Windows.Forms.Button();
            this.TimeButton = new System.Windows.Forms.Button();
            this.MainFlowLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // MainFlowLayoutPanel
            // 
            this.MainFlowLayoutPanel.Controls.Add(this.VACCheckBox);
            this.MainFlowLayoutPanel.Controls.Add(this.VDCCheckBox);
            this.MainFlowLayoutPanel.Controls.Add(this.VLLCheckBox);
            this.MainFlowLayoutPanel.Controls.Add(this.IACCheckBox);
            this.MainFlowLayoutPanel.Controls.Add(this.IDCCheckBox);
            this.MainFlowLayoutPanel.Controls.Add(this.PFCheckBox);
            this.MainFlowLayoutPanel.Controls.Add(this.WATTCheckBox);
            this.MainFlowLayoutPanel.Controls.Add(this.WATTDCCheckBox);
            this.MainFlowLayoutPanel.Controls.Add(this.VACheckBox);
            this.MainFlowLayoutPanel.Controls.Add(this.VARCheckBox);
            this.MainFlowLayoutPanel.Controls.Add(this.FRQCheckBox);
            this.MainFlowLayoutPanel.Controls.Add(this.VUBCheckBox);
            this.MainFlowLayoutPanel.Controls.Add(this.VZEROCheckBox);
            this.MainFlowLayoutPanel.Controls.Add(this.VPOSITIVECheckBox);
            this.MainFlowLayoutPanel.Controls.Add(this.VNEGATIVECheckBox);
            this.MainFlowLayoutPanel.Controls.Add(this.THDVCheckBox);
            this.MainFlowLayoutPanel.Controls.Add(this.VHRMSCheckBox);
            this.MainFlowLayoutPanel.Controls.Add(this.IUBCheckBox);
            this.MainFlowLayoutPanel.Controls.Add(this.IZEROCheckBox);
            this.MainFlowLayoutPanel.Controls.Add(this.IPOSITIVECheckBox);
            this.MainFlowLayoutPanel.Controls.Add(this.INEGATIVECheckBox);
            this.MainFlowLayoutPanel.Controls.Add(this.THDICheckBox);
            this.MainFlowLayoutPanel.Controls.Add(this.IHRMSCheckBox);
            this.MainFlowLayoutPanel.Controls.Add(this.PSTCheckBox);
            this.MainFlowLayoutPanel.Controls.Add(this.PLTCheckBox);
            this.MainFlowLayoutPanel.Controls.Add(this.TDDCheckBox);
            this.MainFlowLayoutPanel.Controls.Add(this.ITCheckBox);
            this.MainFlowLayoutPanel.Controls.Add(this.TIFCheckBox);
            this.MainFlowLayoutPanel.Controls.Add(this.VANGCheckBox);
            this.MainFlowLayoutPanel.Controls.Add(this.IANGCheckBox);
            this.MainFlowLayoutPanel.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.MainFlowLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.MainFlowLayoutPanel.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.MainFlowLayoutPanel.Name = "MainFlowLayoutPanel";
            this.MainFlowLayoutPanel.Size = new System.Drawing.Size(524, 184);
            this.MainFlowLayoutPanel.TabIndex = 0;
            // 
            // VACCheckBox
            // 
            this.VACCheckBox.Location = new System.Drawing.Point(3, 3);
            this.VACCheckBox.Name = "VACCheckBox";
            this.VACCheckBox.Size = new System.Drawing.Size(125, 17);
            this.VACCheckBox.TabIndex = 0;
            this.VACCheckBox.Text = "VAC";
            this.VACCheckBox.UseVisualStyleBackColor = true;
            // 
            // VLLCheckBox
            // 
            this.VLLCheckBox.Location = new System.Drawing.Point(3, 49);
            this.VLLCheckBox.Name = "VLLCheckBox";
            this.VLLCheckBox.Size = new System.Drawing.Size(125, 17);
            this.VLLCheckBox.TabIndex = 2;
            this.VLLCheckBox.Text = "VLL";
            this.VLLCheckBox.UseVisualStyleBackColor = true;
            // 
            // VDCCheckBox
            // 
            this.VDCCheckBox.Location = new System.Drawing.Point(3, 26);
            this.VDCCheckBox.Name = "VDCCheckBox";
            this.VDCCheckBox.Size = new System.Drawing.Size(125, 17);
            this.VDCCheckBox.TabIndex = 1;
            this.VDCCheckBox.Text = "VDC";
            this.VDCCheckBox.UseVisualStyleBackColor = true;
            // 
            // IACCheckBox
            // 
            this.IACCheckBox.Location = new System.Drawing.Point(3, 72);
            this.IACCheckBox.Name = "IACCheckBox";
            this.IACCheckBox.Size = new System.Drawing.Size(125, 17);
            this.IACCheckBox.TabIndex = 3;
            this.IACCheckBox.Text = "IAC";
            this.IACCheckBox.UseVisualStyleBackColor = true;
            // 
            // IDCCheckBox
            // 
            this.IDCCheckBox.Location = new System.Drawing.Point(3, 95);
            this.IDCCheckBox.Name = "IDCCheckBox";
            this.IDCCheckBox.Size = new System.Drawing.Size(125, 17);
            this.IDCCheckBox.TabIndex = 4;
            this.IDCCheckBox.Text = "IDC";
            this.IDCCheckBox.UseVisualStyleBackColor = true;
            // 
            // PFCheckBox
            // 
            this.PFCheckBox.Location = new System.Drawing.Point(3, 118);
            this.PFCheckBox.Name = "PFCheckBox";
            this.PFCheckBox.Size = new System.Drawing.Size(125, 17);
            this.PFCheckBox.TabIndex = 5;
            this.PFCheckBox.Text = "PF";
            this.PFCheckBox.UseVisualStyleBackColor = true;
            // 
            // WATTCheckBox
            // 
            this.WATTCheckBox.Location = new System.Drawing.Point(3, 141);
            this.WATTCheckBox.Name = "WATTCheckBox";
            this.WATTCheckBox.Size = new System.Drawing.Size(125, 17);
            this.WATTCheckBox.TabIndex = 6;
            this.WATTCheckBox.Text = "WATT";
            this.WATTCheckBox.UseVisualStyleBackColor = true;
            // 
            // WATTDCCheckBox
            // 
            this.WATTDCCheckBox.Location = new System.Drawing.Point(3, 164);
            this.WATTDCCheckBox.Name = "WATTDCCheckBox";
            this.WATTDCCheckBox.Size = new System.Drawing.Size(125, 17);
            this.WATTDCCheckBox.TabIndex = 7;
            this.WATTDCCheckBox.Text = "WATTDC";
            this.WATTDCCheckBox.UseVisualStyleBackColor = true;
            // 
            // VACheckBox
            // 
            this.VACheckBox.Location = new System.Drawing.Point(134, 3);
            this.VACheckBox.Name = "VACheckBox";
            this.VACheckBox.Size = new System.Drawing.Size(125, 17);
            this.VACheckBox.TabIndex = 8;
            this.VACheckBox.Text = "VA";
            this.VACheckBox.UseVisualStyleBackColor = true;
            // 
            // VARCheckBox
            // 
            this.VARCheckBox.Location = new System.Drawing.Point(134, 26);
            this.VARCheckBox.Name = "VARCheckBox";
            this.VARCheckBox.Size = new System.Drawing.Size(125, 17);
            this.VARCheckBox.TabIndex = 9;
            this.VARCheckBox.Text = "VAR";
            this.VARCheckBox.UseVisualStyleBackColor = true;
            // 
            // FRQCheckBox
            // 
            this.FRQCheckBox.Location = new System.Drawing.Point(134, 49);
            this.FRQCheckBox.Name = "FRQCheckBox";
            this.FRQCheckBox.Size = new System.Drawing.Size(125, 17);
            this.FRQCheckBox.TabIndex = 10;
            this.FRQCheckBox.Text = "FRQ";
            this.FRQCheckBox.UseVisualStyleBackColor = true;
            // 
            // VUBCheckBox
            // 
            this.VUBCheckBox.Location = new System.Drawing.Point(134, 72);
            this.VUBCheckBox.Name = "VUBCheckBox";
            this.VUBCheckBox.Size = new System.Drawing.Size(125, 17);
            this.VUBCheckBox.TabIndex = 11;
            this.VUBCheckBox.Text = "VUB";
            this.VUBCheckBox.UseVisualStyleBackColor = true;
            // 
            // VZEROCheckBox
            // 
            this.VZEROCheckBox.Location = new System.Drawing.Point(134, 95);
            this.VZEROCheckBox.Name = "VZEROCheckBox";
            this.VZEROCheckBox.Size = new System.Drawing.Size(125, 17);
            this.VZEROCheckBox.TabIndex = 12;
            this.VZEROCheckBox.Text = "VZERO";
            this.VZEROCheckBox.UseVisualStyleBackColor = true;
            // 
            // VPOSITIVECheckBox
            // 
            this.VPOSITIVECheckBox.Location = new System.Drawing.Point(134, 118);
            this.VPOSITIVECheckBox.Name = "VPOSITIVECheckBox";
            this.VPOSITIVECheckBox.Size = new System.Drawing.Size(125, 17);
            this.VPOSITIVECheckBox.TabIndex = 13;
            this.VPOSITIVECheckBox.Text = "VPOSITIVE";
            this.VPOSITIVECheckBox.UseVisualStyleBackColor = true;
            // 
            // VNEGATIVECheckBox
            // 
            this.VNEGATIVECheckBox.Location = new System.Drawing.Point(134, 141);
            this.VNEGATIVECheckBox.Name = "VNEGATIVECheckBox";
            this.VNEGATIVECheckBox.Size = new System.Drawing.Size(125, 17);
            this.VNEGATIVECheckBox.TabIndex = 14;
            this.VNEGATIVECheckBox.Text = "VNEGATIVE";
            this.VNEGATIVECheckBox.UseVisualStyleBackColor = true;
            // 
            // THDVCheckBox
            // 
            this.THDVCheckBox.Location = new System.Drawing.Point(134, 164);
            this.THDVCheckBox.Name = "THDVCheckBox";
            this.THDVCheckBox.Size = new System.Drawing.Size(125, 17);
            this.THDVCheckBox.TabIndex = 15;
            this.THDVCheckBox.Text = "THDV";
            this.THDVCheckBox.UseVisualStyleBackColor = true;
            // 
            // VHRMSCheckBox
            // 
            this.VHRMSCheckBox.Location = new System.Drawing.Point(265, 3);
            this.VHRMSCheckBox.Name = "VHRMSCheckBox";
            this.VHRMSCheckBox.Size = new System.Drawing.Size(125, 17);
            this.VHRMSCheckBox.TabIndex = 16;
            this.VHRMSCheckBox.Text = "VHRMS";
            this.VHRMSCheckBox.UseVisualStyleBackColor = true;
            // 
            // IUBCheckBox
            // 
            this.IUBCheckBox.Location = new System.Drawing.Point(265, 26);
            this.IUBCheckBox.Name = "IUBCheckBox";
            this.IUBCheckBox.Size = new System.Drawing.Size(125, 17);
            this.IUBCheckBox.TabIndex = 17;
            this.IUBCheckBox.Text = "IUB";
            this.IUBCheckBox.UseVisualStyleBackColor = true;
            // 
            // IZEROCheckBox
            // 
            this.IZEROCheckBox.Location = new System.Drawing.Point(265, 49);
            this.IZEROCheckBox.Name = "IZEROCheckBox";
            this.IZEROCheckBox.Size = new System.Drawing.Size(125, 17);
            this.IZEROCheckBox.TabIndex = 18;
            this.IZEROCheckBox.Text = "IZERO";
            this.IZEROCheckBox.UseVisualStyleBackColor = true;
            // 
            // IPOSITIVECheckBox
            // 
            this.IPOSITIVECheckBox.Location = new System.Drawing.Point(265, 72);
            this.IPOSITIVECheckBox.Name = "IPOSITIVECheckBox";
            this.IPOSITIVECheckBox.Size = new System.Drawing.Size(125, 17);
            this.IPOSITIVECheckBox.TabIndex = 19;
            this.IPOSITIVECheckBox.Text = "IPOSITIVE";
            this.IPOSITIVECheckBox.UseVisualStyleBackColor = true;
            // 
            // INEGATIVECheckBox
            // 
            this.INEGATIVECheckBox.Location = new System.Drawing.Point(265, 95);
            this.INEGATIVECheckBox.Name = "INEGATIVECheckBox";
            this.INEGATIVECheckBox.Size = new System.Drawing.Size(125, 17);
            this.INEGATIVECheckBox.TabIndex = 20;
            this.INEGATIVECheckBox.Text = "INEGATIVE";
            this.INEGATIVECheckBox.UseVisualStyleBackColor = true;
            // 
            // THDICheckBox
            // 
            this.THDICheckBox.Location = new System.Drawing.Point(265, 118);
            this.THDICheckBox.Name = "THDICheckBox";
            this.THDICheckBox.Size = new System.Drawing.Size(125, 17);
            this.THDICheckBox.TabIndex = 21;
            this.THDICheckBox.Text = "THDI";
            this.THDICheckBox.UseVisualStyleBackColor = true;
            // 
            // IHRMSCheckBox
            // 
            this.IHRMSCheckBox.Location = new System.Drawing.Point(265, 141);
            this.IHRMSCheckBox.Name = "IHRMSCheckBox";
            this.IHRMSCheckBox.Size = new System.Drawing.Size(125, 17);
            this.IHRMSCheckBox.TabIndex = 22;
            this.IHRMSCheckBox.Text = "IHRMS";
            this.IHRMSCheckBox.UseVisualStyleBackColor = true;
            // 
            // PSTCheckBox
            // 
            this.PSTCheckBox.Location = new System.Drawing.Point(265, 164);
            this.PSTCheckBox.Name = "PSTCheckBox";
            this.PSTCheckBox.Size = new System.Drawing.Size(125, 17);
            this.PSTCheckBox.TabIndex = 23;
            this.PSTCheckBox.Text = "PST";
            this.PSTCheckBox.UseVisualStyleBackColor = true;
            // 
            // PLTCheckBox
            // 
            this.PLTCheckBox.Location = new System.Drawing.Point(396, 3);
            this.PLTCheckBox.Name = "PLTCheckBox";
            this.PLTCheckBox.Size = new System.Drawing.Size(125, 17);
            this.PLTCheckBox.TabIndex = 24;
            this.PLTCheckBox.Text = "PLT";
            this.PLTCheckBox.UseVisualStyleBackColor = true;
            // 
            // TDDCheckBox
            // 
            this.TDDCheckBox.Location = new System.Drawing.Point(396, 26);
            this.TDDCheckBox.Name = "TDDCheckBox";
            this.TDDCheckBox.Size = new System.Drawing.Size(125, 17);
            this.TDDCheckBox.TabIndex = 25;
            this.TDDCheckBox.Text = "TDD";
            this.TDDCheckBox.UseVisualStyleBackColor = true;
            // 
            // ITCheckBox
            // 
            this.ITCheckBox.Location = new System.Drawing.Point(396, 49);
            this.ITCheckBox.Name = "ITCheckBox";
            this.ITCheckBox.Size = new System.Drawing.Size(125, 17);
            this.ITCheckBox.TabIndex = 26;
            this.ITCheckBox.Text = "IT";
            this.ITCheckBox.UseVisualStyleBackColor = true;
            // 
            // TIFCheckBox
            // 
            this.TIFCheckBox.Location = new System.Drawing.Point(396, 72);
            this.TIFCheckBox.Name = "TIFCheckBox";
            this.TIFCheckBox.Size = new System.Drawing.Size(125, 17);
            this.TIFCheckBox.TabIndex = 27;
            this.TIFCheckBox.Text = "TIF";
            this.TIFCheckBox.UseVisualStyleBackColor = true;
            // 
            // VANGCheckBox
            // 
            this.VANGCheckBox.Location = new System.Drawing.Point(396, 95);
            this.VANGCheckBox.Name = "VANGCheckBox";
            this.VANGCheckBox.Size = new System.Drawing.Size(125, 17);
            this.VANGCheckBox.TabIndex = 28;
            this.VANGCheckBox.Text = "VANG";
            this.VANGCheckBox.UseVisualStyleBackColor = true;
            // 
            // IANGCheckBox
            // 
            this.IANGCheckBox.Location = new System.Drawing.Point(396, 118);
            this.IANGCheckBox.Name = "IANGCheckBox";
            this.IANGCheckBox.Size = new System.Drawing.Size(125, 17);
            this.IANGCheckBox.TabIndex = 29;
            this.IANGCheckBox.Text = "IANG";
            this.IANGCheckBox.UseVisualStyleBackColor = true;
            // 
            // ToggleButton
            // 
            this.ToggleButton.Location = new System.Drawing.Point(530, 3);
            this.ToggleButton.Name = "ToggleButton";
            this.ToggleButton.Size = new System.Drawing.Size(100, 23);
            this.ToggleButton.TabIndex = 1;
            this.ToggleButton.Text = "?";
            this.ToggleButton.UseVisualStyleBackColor = true;
            this.ToggleButton.Click += new System.EventHandler(this.ToggleButton_Click);
            // 
            // TimeButton
            // 
            this.TimeButton.Location = new System.Drawing.Point(530, 158);
            this.TimeButton.Name = "TimeButton";
            this.TimeButton.Size = new System.Drawing.Size(100, 23);
            this.TimeButton.TabIndex = 2;
            this.TimeButton.Text = "Time Ranges";
            this.TimeButton.UseVisualStyleBackColor = true;
            this.TimeButton.Click += new System.EventHandler(this.TimeButton_Click);
            // 
            // PQSTrendSelector
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.TimeButton);
            this.Controls.Add(this.ToggleButton);
            this.Controls.Add(this.MainFlowLayoutPanel);
            this.Name = "PQSTrendSelector";
            this.Size = new System.Drawing.Size(633, 184);
            this.MainFlowLayoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
