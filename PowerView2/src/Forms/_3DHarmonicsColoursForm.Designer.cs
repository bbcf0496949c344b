using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace PowerView2.Forms
{
    partial class _3DHarmonicsColoursForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.HarmonicsGroupBox = new System.Windows.Forms.GroupBox();
            this.ColourLabel = new System.Windows.Forms.Label();
            this.HarmonicLabel = new System.Windows.Forms.Label();
            this.HarmonicsFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.OKButton = new System.Windows.Forms.Button();
            this.QuitButton = new System.Windows.Forms.Button();
            this.HarmonicColorDialog = new System.Windows.Forms.ColorDialog();
            this.HarmonicsGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // HarmonicsGroupBox
            // 
            this.HarmonicsGroupBox.Controls.Add(this.ColourLabel);
            this.HarmonicsGroupBox.Controls.Add(this.HarmonicLabel);
            this.HarmonicsGroupBox.Controls.Add(this.HarmonicsFlowLayoutPanel);
            this.HarmonicsGroupBox.Location = new System.Drawing.Point(12, 12);
            this.HarmonicsGroupBox.Name = "HarmonicsGroupBox";
            this.HarmonicsGroupBox.Size = new System.Drawing.Size(215, 280);
            this.HarmonicsGroupBox.TabIndex = 0;
            this.HarmonicsGroupBox.TabStop = false;
            this.HarmonicsGroupBox.Text = "Harmonics";
            // 
            // ColourLabel
            // 
            this.ColourLabel.Location = new System.Drawing.Point(100, 25);
            this.ColourLabel.Name = "ColourLabel";
            this.ColourLabel.Size = new System.Drawing.Size(40, 30);
            this.ColourLabel.TabIndex = 1;
            this.ColourLabel.Text = "Colour";
            this.ColourLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // HarmonicLabel
            // 
            this.HarmonicLabel.Location = new System.Drawing.Point(37, 25);
            this.HarmonicLabel.Name = "HarmonicLabel";
            this.HarmonicLabel.Size = new System.Drawing.Size(60, 30);
            this.HarmonicLabel.TabIndex = 0;
            this.HarmonicLabel.Text = "Harmonic Number";
            this.HarmonicLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // HarmonicsFlowLayoutPanel
            // 
            this.HarmonicsFlowLayoutPanel.AutoScroll = true;
            this.HarmonicsFlowLayoutPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.HarmonicsFlowLayoutPanel.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.HarmonicsFlowLayoutPanel.Location = new System.Drawing.Point(20, 70);
            this.HarmonicsFlowLayoutPanel.Name = "HarmonicsFlowLayoutPanel";
            this.HarmonicsFlowLayoutPanel.Size = new System.Drawing.Size(175, 186);
            this.HarmonicsFlowLayoutPanel.TabIndex = 2;
            this.HarmonicsFlowLayoutPanel.WrapContents = false;
            this.HarmonicsFlowLayoutPanel.Click += new System.EventHandler(this.Control_Click);
            // 
            // OKButton
            // 
            this.OKButton.Location = new System.Drawing.Point(71, 305);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(75, 23);
            this.OKButton.TabIndex = 1;
            this.OKButton.Text = "OK";
            this.OKButton.UseVisualStyleBackColor = true;
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // QuitButton
            // 
            this.QuitButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.QuitButton.Location = new System.Drawing.Point(152, 305);
            this.QuitButton.Name = "QuitButton";
            this.QuitButton.Size = new System.Drawing.Size(75, 23);
            this.QuitButton.TabIndex = 2;
            this.QuitButton.Text = "Cancel";
            this.QuitButton.UseVisualStyleBackColor = true;
            // 
            // _3DHarmonicsColoursForm
            // 
            this.AcceptButton = this.OKButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.QuitButton;
            this.ClientSize = new System.Drawing.Size(240, 340);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.QuitButton);
            this.Controls.Add(this.HarmonicsGroupBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "_3DHarmonicsColoursForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Colors";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this._3DHarmonicsColoursForm_FormClosing);
            this.Load += new System.EventHandler(this._3DHarmonicsColoursForm_Load);
            this.HarmonicsGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private GroupBox HarmonicsGroupBox;
        private Button OKButton;
        private Button QuitButton;
        private FlowLayoutPanel HarmonicsFlowLayoutPanel;
        private ColorDialog HarmonicColorDialog;
        private Label HarmonicLabel;
        private Label ColourLabel;
    }
}
