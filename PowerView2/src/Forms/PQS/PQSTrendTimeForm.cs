/*
 * Shows a modal list of time-range controls, one per trend data type, plus a separate control for
 * the total range. Initialize must run first. It builds the per-type controls and the Elements
 * array, which GetRanges, SetDefaultRange and SetDataTypes index in the order of the data types.
 * SetFile reaches the per-type controls through the panel's Controls and the total control
 * directly.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using PowerView2.Controls.PQS;
using static PowerView2.Elements.PQS.Details.Detailed.PQSTrendDetails;
using PowerView2.Elements.PQS.Type;

namespace PowerView2.Forms.PQS
{
    /// <summary>
    /// Represents the <see cref="PQSTrendTimeControl"/> form.
    /// </summary>
    public class PQSTrendTimeForm : Form
    {
        /// <summary>
        /// Gets or sets the elements.
        /// </summary>
        /// <value>
        /// The elements.
        /// </value>
        private PQSTrendTimeControl[] Elements;

        /// <summary>
        /// Initializes a new instance of the <see cref="PQSTrendTimeForm"/> class.
        /// </summary>
        public PQSTrendTimeForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Initializes the form with elements of the data types.
        /// </summary>
        /// <param name="TheDataTypes">The data types.</param>
        public void Initialize(PQSDataType[] TheDataTypes)
        {
            PQSTrendTimeControl NewElement;
            QuantityUUID UUID;

            // Each control goes into the panel and into Result in the order of TheDataTypes, so
            // Elements[i] matches TheDataTypes[i]. An empty array gives an empty Elements and no
            // rows.
            List<PQSTrendTimeControl> Result = new List<PQSTrendTimeControl>();
            foreach (PQSDataType SomeType in TheDataTypes)
            {
                UUID = SomeType.Code;
                NewElement = new PQSTrendTimeControl();
                NewElement.Label = UUID.Text;
                MainFlowLayoutPanel.Controls.Add(NewElement);
                Result.Add(NewElement);
            }

            this.Elements = Result.ToArray();
        }

        /// <summary>
        /// Gets the ranges.
        /// </summary>
        /// <value>
        /// The ranges.
        /// </value>
        public Extra[] GetRanges()
        {
            PQSTrendTimeControl TheElement;

            // Returns one range per element, hidden ones included, in data-type order; with no
            // elements the result is empty.
            Extra[] Result = new Extra[Elements.Length];
            for (int i = 0; i < Result.Length; i++)
            {
                TheElement = Elements[i];
                Result[i] = TheElement.Range;
            }

            return Result;
        }

        /// <summary>
        /// Supplies the specified file.
        /// </summary>
        /// <param name="TheFile">The file.</param>
        public void SetFile(FileBase TheFile)
        {
            // The type check skips any other kind of child control. The total control lies outside
            // the panel, so it is supplied separately below.
            foreach (Control SomeControl in MainFlowLayoutPanel.Controls)
            {
                if (SomeControl is PQSTrendTimeControl) ((PQSTrendTimeControl)SomeControl).SetFile(TheFile);
            }

            TotalPQSTrendTimeControl.SetFile(TheFile);
        }

        /// <summary>
        /// Supplies the default range to the controls.
        /// </summary>
        /// <param name="TheDefaultRange">The default range.</param>
        public void SetDefaultRange(Extra TheDefaultRange)
        {
            // Only the per-type controls get the default; the total control keeps its range.
            foreach (PQSTrendTimeControl TheElement in Elements) TheElement.SetDefaultRange(TheDefaultRange);
        }

        /// <summary>
        /// Sets the data types.
        /// </summary>
        /// <param name="TheDataTypes">The data types.</param>
        public void SetDataTypes(PQSDataType[] TheDataTypes)
        {
            PQSDataType DataType;
            PQSTrendTimeControl Control;

            // The loop runs over Elements, so TheDataTypes needs at least as many entries, in the
            // order used by Initialize, or the indexing throws.
            for (int i = 0; i < Elements.Length; i++)
            {
                DataType = TheDataTypes[i];
                Control = Elements[i];
                // Reports a failure through the trace listeners when a type's code text differs
                // from the label, which means the two arrays are not in the same order.
                Trace.Assert(DataType.Code.Text == Control.Label);

                // Unselected types are hidden but keep their range, and GetRanges still returns
                // it. The cast requires DataType.Extra to hold an Extra value.
                Control.Visible = DataType.Selected;
                Control.Range = (Extra)DataType.Extra;
            }
        }

        /// <summary>
        /// Handles the Load event of the PQSTrendTimeForm control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        void PQSTrendTimeForm_Load(object sender, EventArgs e)
        {
            // Scrolls the list back to the top, so each opening starts at the first data type.
            MainFlowLayoutPanel.VerticalScroll.Value = 0;
            MainFlowLayoutPanel.Select();
        }

        /// <summary>
        /// Handles the FormClosing event of the PQSTrendTimeForm control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="FormClosingEventArgs" /> instance containing the event data.</param>
        void PQSTrendTimeForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Moving focus to OK lets the focused range control finish any edit it commits on
            // losing focus, before the ranges are read.
            OKButton.Select();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        IContainer components;

        private FlowLayoutPanel MainFlowLayoutPanel;
        private Button OKButton;
        private Button QuitButton;
        private PQSTrendTimeControl TotalPQSTrendTimeControl;
        private Label LineLabel;

        /// <summary>
        /// The panel flows top-down without wrapping and scrolls, so many data types form a
        /// vertical scrolling list. The 2-pixel Fixed3D label draws a separator above the total
        /// control, which is flagged ForTotal.
        /// </summary>
        private void InitializeComponent()
        {
            this.MainFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.OKButton = new System.Windows.Forms.Button();
            this.QuitButton = new System.Windows.Forms.Button();
            this.LineLabel = new System.Windows.Forms.Label();
            this.TotalPQSTrendTimeControl = new PowerView2.Controls.PQS.PQSTrendTimeControl();
            this.SuspendLayout();
            // 
            // MainFlowLayoutPanel
            // 
            this.MainFlowLayoutPanel.AutoScroll = true;
            this.MainFlowLayoutPanel.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.MainFlowLayoutPanel.Location = new System.Drawing.Point(12, 12);
            this.MainFlowLayoutPanel.Name = "MainFlowLayoutPanel";
            this.MainFlowLayoutPanel.Size = new System.Drawing.Size(485, 320);
            this.MainFlowLayoutPanel.TabIndex = 0;
            this.MainFlowLayoutPanel.WrapContents = false;
            // 
            // OKButton
            // 
            this.OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKButton.Location = new System.Drawing.Point(341, 405);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(75, 23);
            this.OKButton.TabIndex = 3;
            this.OKButton.Text = "OK";
            this.OKButton.UseVisualStyleBackColor = true;
            // 
            // QuitButton
            // 
            this.QuitButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.QuitButton.Location = new System.Drawing.Point(422, 405);
            this.QuitButton.Name = "QuitButton";
            this.QuitButton.Size = new System.Drawing.Size(75, 23);
            this.QuitButton.TabIndex = 4;
            this.QuitButton.Text = "Cancel";
            this.QuitButton.UseVisualStyleBackColor = true;
            // 
            // LineLabel
            // 
            this.LineLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.LineLabel.Location = new System.Drawing.Point(12, 345);
            this.LineLabel.Name = "LineLabel";
            this.LineLabel.Size = new System.Drawing.Size(486, 2);
            this.LineLabel.TabIndex = 1;
            // 
            // TotalPQSTrendTimeControl
            // 
            this.TotalPQSTrendTimeControl.AutoSize = true;
            this.TotalPQSTrendTimeControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.TotalPQSTrendTimeControl.ForTotal = true;
            this.TotalPQSTrendTimeControl.Label = "Total Range";
            this.TotalPQSTrendTimeControl.Location = new System.Drawing.Point(15, 362);
            this.TotalPQSTrendTimeControl.Name = "TotalPQSTrendTimeControl";
            this.TotalPQSTrendTimeControl.Size = new System.Drawing.Size(451, 26);
            this.TotalPQSTrendTimeControl.TabIndex = 2;
            // 
            // PQSTrendTimeForm
            // 
            this.AcceptButton = this.OKButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.QuitButton;
            this.ClientSize = new System.Drawing.Size(510, 440);
            this.Controls.Add(this.LineLabel);
            this.Controls.Add(this.TotalPQSTrendTimeControl);
            this.Controls.Add(this.QuitButton);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.MainFlowLayoutPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PQSTrendTimeForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Trend Time";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PQSTrendTimeForm_FormClosing);
            this.Load += new System.EventHandler(this.PQSTrendTimeForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
