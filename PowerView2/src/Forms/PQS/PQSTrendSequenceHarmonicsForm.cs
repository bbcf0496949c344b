/*
 * Edits a harmonics selection made of three parts in a modal dialog, with one selector each for
 * zero, positive and negative sequence. Value holds the committed selection. SetFile or
 * SetTemplate prepares the selectors and copies their state into Value, Load copies Value back
 * into the selectors, and closing with OK copies the selectors into Value again. A Cancel close
 * leaves Value untouched, so the next Load discards the abandoned edits.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using PowerView2.Controls.PQS;
using PowerView2.Elements.PQS.Selection;

namespace PowerView2.Forms.PQS
{
    /// <summary>
    /// Represents the Trend Harmonics Form.
    /// </summary>
    public class PQSTrendSequenceHarmonicsForm : Form
    {
        /// <summary>
        /// Gets or sets the harmonic selections.
        /// </summary>
        /// <value>
        /// The selections.
        /// </value>
        PQSTrendSequenceHarmonicSelection Harmonics
        {
            // Builds a fresh selection from the selectors' current states each time it is read, so
            // unlike Value it includes edits not yet committed.
            get
            {
                return new PQSTrendSequenceHarmonicSelection(ZPQSTrendSequenceHarmonicsSelector.State, PPQSTrendSequenceHarmonicsSelector.State, NPQSTrendSequenceHarmonicsSelector.State);
            }
            set
            {
                ZPQSTrendSequenceHarmonicsSelector.State = value.ZState;
                PPQSTrendSequenceHarmonicsSelector.State = value.PState;
                NPQSTrendSequenceHarmonicsSelector.State = value.NState;
            }
        }
        /// <summary>
        /// Gets or sets the <see cref="Harmonics"/>.
        /// </summary>
        /// <value>
        /// The selections.
        /// </value>
        public PQSTrendSequenceHarmonicSelection Value { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="PQSTrendSequenceHarmonicsForm"/> class.
        /// </summary>
        public PQSTrendSequenceHarmonicsForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Backups the form by recording the current selection.
        /// </summary>
        private void BackupForm()
        {
            Value = Harmonics;
        }

        /// <summary>
        /// Restores the form by applying the backed up options.
        /// </summary>
        private void RestoreForm()
        {
            Harmonics = Value;
        }

        /// <summary>
        /// Supplies the file to the form.
        /// </summary>
        /// <param name="TheFile">The file.</param>
        public void SetFile(FileBase TheFile)
        {
            ZPQSTrendSequenceHarmonicsSelector.Supply(TheFile);
            PPQSTrendSequenceHarmonicsSelector.Supply(TheFile);
            NPQSTrendSequenceHarmonicsSelector.Supply(TheFile);

            // Copies the state produced by Supply into Value so that the first Load restores this
            // state.
            BackupForm();
        }

        /// <summary>
        /// Supplies the selection.
        /// </summary>
        /// <param name="TheTemplate">The template.</param>
        public void SetTemplate(PQSTrendSequenceHarmonicSelection TheTemplate)
        {
            ZPQSTrendSequenceHarmonicsSelector.SetTemplate(TheTemplate.ZState);
            PPQSTrendSequenceHarmonicsSelector.SetTemplate(TheTemplate.PState);
            NPQSTrendSequenceHarmonicsSelector.SetTemplate(TheTemplate.NState);

            // Backing up here makes the template the state that Load applies and that a Cancel
            // falls back to.
            BackupForm();
        }

        /// <summary>
        /// Handles the Load event of the HarmonicsForm control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        void HarmonicsForm_Load(object sender, EventArgs e)
        {
            // Reapplies the committed Value, so a selector still showing edits from a cancelled
            // opening is reset before it is shown.
            RestoreForm();
            ZPQSTrendSequenceHarmonicsSelector.Select();
        }

        /// <summary>
        /// Handles the FormClosing event of the HarmonicsForm control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="FormClosingEventArgs" /> instance containing the event data.</param>
        void HarmonicsForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Moving focus to the OK button first lets the focused selector finish any edit it
            // commits on losing focus, before its State is read.
            OKButton.Select();
            // Only an OK close commits; Cancel, Escape and the close box leave Value as it was.
            if (DialogResult == DialogResult.OK) BackupForm();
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

        private IContainer components;

        private PQSTrendSequenceHarmonicsSelector ZPQSTrendSequenceHarmonicsSelector;
        private PQSTrendSequenceHarmonicsSelector PPQSTrendSequenceHarmonicsSelector;
        private PQSTrendSequenceHarmonicsSelector NPQSTrendSequenceHarmonicsSelector;
        private Button OKButton;
        private Button QuitButton;

        /// <summary>
        /// Places the three selectors side by side at x=12, 278 and 544, with OK and Cancel below
        /// them. AcceptButton and CancelButton map Enter and Escape to those buttons.
        /// </summary>
        private void InitializeComponent()
        {
            this.ZPQSTrendSequenceHarmonicsSelector = new PowerView2.Controls.PQS.PQSTrendSequenceHarmonicsSelector();
            this.PPQSTrendSequenceHarmonicsSelector = new PowerView2.Controls.PQS.PQSTrendSequenceHarmonicsSelector();
            this.NPQSTrendSequenceHarmonicsSelector = new PowerView2.Controls.PQS.PQSTrendSequenceHarmonicsSelector();
            this.OKButton = new System.Windows.Forms.Button();
            this.QuitButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // ZPQSTrendSequenceHarmonicsSelector
            // 
            this.ZPQSTrendSequenceHarmonicsSelector.AutoSize = true;
            this.ZPQSTrendSequenceHarmonicsSelector.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ZPQSTrendSequenceHarmonicsSelector.Location = new System.Drawing.Point(12, 12);
            this.ZPQSTrendSequenceHarmonicsSelector.Name = "ZPQSTrendSequenceHarmonicsSelector";
            this.ZPQSTrendSequenceHarmonicsSelector.Size = new System.Drawing.Size(260, 190);
            this.ZPQSTrendSequenceHarmonicsSelector.TabIndex = 0;
            this.ZPQSTrendSequenceHarmonicsSelector.Title = "Zero Sequence";
            // 
            // PPQSTrendSequenceHarmonicsSelector
            // 
            this.PPQSTrendSequenceHarmonicsSelector.AutoSize = true;
            this.PPQSTrendSequenceHarmonicsSelector.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.PPQSTrendSequenceHarmonicsSelector.Location = new System.Drawing.Point(278, 12);
            this.PPQSTrendSequenceHarmonicsSelector.Name = "PPQSTrendSequenceHarmonicsSelector";
            this.PPQSTrendSequenceHarmonicsSelector.Size = new System.Drawing.Size(260, 190);
            this.PPQSTrendSequenceHarmonicsSelector.TabIndex = 1;
            this.PPQSTrendSequenceHarmonicsSelector.Title = "Positive Sequence";
            // 
            // NPQSTrendSequenceHarmonicsSelector
            // 
            this.NPQSTrendSequenceHarmonicsSelector.AutoSize = true;
            this.NPQSTrendSequenceHarmonicsSelector.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.NPQSTrendSequenceHarmonicsSelector.Location = new System.Drawing.Point(544, 12);
            this.NPQSTrendSequenceHarmonicsSelector.Name = "NPQSTrendSequenceHarmonicsSelector";
            this.NPQSTrendSequenceHarmonicsSelector.Size = new System.Drawing.Size(260, 190);
            this.NPQSTrendSequenceHarmonicsSelector.TabIndex = 2;
            this.NPQSTrendSequenceHarmonicsSelector.Title = "Negative Sequence";
            // 
            // OKButton
            // 
            this.OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKButton.Location = new System.Drawing.Point(648, 215);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(75, 23);
            this.OKButton.TabIndex = 3;
            this.OKButton.Text = "OK";
            this.OKButton.UseVisualStyleBackColor = true;
            // 
            // QuitButton
            // 
            this.QuitButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.QuitButton.Location = new System.Drawing.Point(729, 215);
            this.QuitButton.Name = "QuitButton";
            this.QuitButton.Size = new System.Drawing.Size(75, 23);
            this.QuitButton.TabIndex = 4;
            this.QuitButton.Text = "Cancel";
            this.QuitButton.UseVisualStyleBackColor = true;
            // 
            // PQSTrendSequenceHarmonicsForm
            // 
            this.AcceptButton = this.OKButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.QuitButton;
            this.ClientSize = new System.Drawing.Size(815, 250);
            this.Controls.Add(this.QuitButton);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.NPQSTrendSequenceHarmonicsSelector);
            this.Controls.Add(this.PPQSTrendSequenceHarmonicsSelector);
            this.Controls.Add(this.ZPQSTrendSequenceHarmonicsSelector);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PQSTrendSequenceHarmonicsForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Unbalance";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.HarmonicsForm_FormClosing);
            this.Load += new System.EventHandler(this.HarmonicsForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
