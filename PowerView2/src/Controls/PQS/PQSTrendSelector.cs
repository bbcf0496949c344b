/*
 * Shows a check box for each quantity and tracks which quantities the loaded file offers, which
 * the user picked, and a time range for each. Initialize tags every box with a data type and
 * builds Boxes and Ranges in panel order, and DataTypes pairs them by index. SetFile enables only
 * quantities found in the file and sets the record bounds that SetTemplate's clamping uses. The
 * toggle button follows the majority of enabled boxes, and the time dialog replaces Ranges only on
 * OK.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using PowerView2.Elements.PQS.Details.Detailed;
using PowerView2.Elements.PQS.Type;
using PowerView2.Forms.PQS;

namespace PowerView2.Controls.PQS
{
    public partial class PQSTrendSelector : UserControl
    {
        public PQSTrendSelector()
        {
            InitializeComponent();
            Initialize();
        }

        /// <summary>
        /// The box text is read as the ID before it is replaced with the resource text, so this
        /// must run once. An ID missing from IDToGroupID throws KeyNotFoundException.
        /// </summary>
        private void Initialize()
        {
            CheckBox MainCheckBox;
            string MainID;
            QuantityUUID MainCode;
            PQSDataType MainDataType;
            List<CheckBox> TheBoxes = new List<CheckBox>();

            foreach (Control TheControl in MainFlowLayoutPanel.Controls)
            {
                if (TheControl is CheckBox)
                {
                    MainCheckBox = (CheckBox)TheControl;
                    MainID = MainCheckBox.Text;

                    MainCode = new QuantityUUID(MainID);
                    MainCode.Text = Properties.Resources.ResourceManager.GetString(MainID);
                    MainDataType = new PQSDataType(MainID, MainCode, IDToGroupID[MainID]);

                    MainCheckBox.Tag = MainDataType;
                    MainCheckBox.Text = MainDataType.Code.Text;
                    MainCheckBox.CheckedChanged += Box_CheckedChanged;

                    TheBoxes.Add(MainCheckBox);
                }
            }

            Boxes = TheBoxes.ToArray();
            Ranges = new PQSTrendDetails.Extra[Boxes.Length];

            // Ranges holds only nulls here, so every data type passed in has a null Extra.
            MainPQSTrendTimeForm.Initialize(DataTypes);
        }

        private void SetBoxState(CheckBox TheBox, bool TheState)
        {
            TheBox.Enabled = TheState;
            TheBox.Visible = TheState;
            TheBox.Checked = TheState;
        }

        /// <summary>
        /// Example: with 3 of 5 enabled boxes checked, 3 &gt; 2.5, so the button offers Uncheck All
        /// and Checked becomes false. With 2 of 4 checked, or with no enabled boxes, it shows Check
        /// All.
        /// </summary>
        private void SetToggleState()
        {
            int LocalCountA = 0;
            int LocalCountE = 0;

            if (!Inhibit)
            {
                foreach (CheckBox MainCheckBox in Boxes)
                {
                    if (MainCheckBox.Enabled)
                    {
                        if (MainCheckBox.Checked)
                        {
                            LocalCountA++;
                        }

                        LocalCountE++;
                    }
                }

                ToggleButton.Text = "Check All";
                Checked = true;

                if (LocalCountA > (decimal)LocalCountE / 2.0m)
                {
                    ToggleButton.Text = "Uncheck All";
                    Checked = false;
                }
            }
        }

        /// <summary>
        /// A range that ends past MaximumRecordNumber is shifted back to end there, keeping its
        /// length where it can. With maximum 99, Start 90 and Amount 20 become Start 80 and Amount
        /// 20. Amount 150 gives Start -50, which is raised to 0, so Amount becomes 100. Null stays
        /// null.
        /// </summary>
        private PQSTrendDetails.Extra LimitRange(PQSTrendDetails.Extra TheRange)
        {
            int Start;
            int Amount;
            int TempInt;
            PQSTrendDetails.Extra LocalExtra = null;

            if (TheRange != null)
            {
                Start = TheRange.Start;
                TempInt = TheRange.Start + TheRange.Amount - 1;
                Amount = TheRange.Amount;

                if (TempInt > MaximumRecordNumber)
                {
                    TempInt = MaximumRecordNumber;
                    Start = TempInt - Amount + 1;

                    if (Start < MinimumRecordNumber)
                    {
                        Start = MinimumRecordNumber;
                    }

                    Amount = TempInt - Start + 1;
                }

                LocalExtra = new PQSTrendDetails.Extra(Start, Amount);
            }

            Trace.Assert((TheRange != null && LocalExtra != null) || (TheRange == null && LocalExtra == null));
            return LocalExtra;
        }

        /// <summary>
        /// Copies each entry so clamping leaves the caller's objects unchanged. The setter expects
        /// entries in Boxes order, at least as many as there are boxes.
        /// </summary>
        public void SetTemplate(PQSDataType[] TheTemplate)
        {
            PQSDataType MainDataType;
            PQSDataType[] LocalDataTypes = new PQSDataType[TheTemplate.Length];

            for (int Index = 0; Index < LocalDataTypes.Length; Index++)
            {
                MainDataType = TheTemplate[Index].DeepCopy();
                MainDataType.Extra = LimitRange((PQSTrendDetails.Extra)MainDataType.Extra);
                LocalDataTypes[Index] = MainDataType;
            }

            DataTypes = LocalDataTypes;
        }

        public void SetFile(FileBase TheFile)
        {
            HashSet<string> MainSet = new HashSet<string>(from Value in RMSTab.GetMap(TheFile).Codes.ToArray() select Value.Text);
            // Each SetBoxState call fires CheckedChanged, and Inhibit holds off recounting until
            // the single call after the loop.
            Inhibit = true;

            foreach (CheckBox MainCheckBox in Boxes)
            {
                QuantityUUID MainCode = ((PQSDataType)MainCheckBox.Tag).Code;
                SetBoxState(MainCheckBox, MainSet.Contains(MainCode.Text));
            }

            Inhibit = false;
            MinimumRecordNumber = 0;
            // These bounds must be set before SetTemplate so that LimitRange clamps against this
            // file.
            MaximumRecordNumber = TheFile.GetNumRecord() - 1;

            SetToggleState();
            MainPQSTrendTimeForm.SetFile(TheFile);
        }

        public void SetDefaultRange(PQSTrendDetails.Extra TheDefaultRange)
        {
            MainPQSTrendTimeForm.SetDefaultRange(TheDefaultRange);
            Ranges = new PQSTrendDetails.Extra[Boxes.Length];
        }

        private void Box_CheckedChanged(object sender, System.EventArgs e)
        {
            SetToggleState();
        }

        private void ToggleButton_Click(object sender, System.EventArgs e)
        {
            // Disabled boxes keep their state, but DataTypes reports them as not selected anyway.
            Inhibit = true;

            foreach (CheckBox MainCheckBox in Boxes)
            {
                if (MainCheckBox.Enabled)
                {
                    MainCheckBox.Checked = Checked;
                }
            }

            Inhibit = false;
            SetToggleState();
        }

        private void TimeButton_Click(object sender, System.EventArgs e)
        {
            MainPQSTrendTimeForm.Text = TimeButton.Text;
            MainPQSTrendTimeForm.SetDataTypes(DataTypes);

            if (MainPQSTrendTimeForm.ShowDialog() == DialogResult.OK)
            {
                // Cancelling the dialog keeps the previous ranges.
                Ranges = MainPQSTrendTimeForm.GetRanges();
            }
        }
    }
}
