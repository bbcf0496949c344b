using System;
using System.Media;
using System.Windows.Forms;
using PowerView2.Extensions;
using System.ComponentModel;
using System.Drawing;

namespace PowerView2.Forms
{
    partial class GPSUnreliableForm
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
            this.MessageLabel = new System.Windows.Forms.Label();
            this.NoButton = new System.Windows.Forms.Button();
            this.YesButton = new System.Windows.Forms.Button();
            this.IconPictureBox = new System.Windows.Forms.PictureBox();
            this.MainPanel = new System.Windows.Forms.Panel();
            this.DoNotAskAgainCheckBox = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.IconPictureBox)).BeginInit();
            this.MainPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // MessageLabel
            // 
            this.MessageLabel.Location = new System.Drawing.Point(75, 12);
            this.MessageLabel.Name = "MessageLabel";
            this.MessageLabel.Size = new System.Drawing.Size(340, 50);
            this.MessageLabel.TabIndex = 0;
            this.MessageLabel.Text = "File contains GPS timestamps, but they may be unreliable.  Would you like to comp" +
    "ute record times using GPS timestamps anyways?";
            this.MessageLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // NoButton
            // 
            this.NoButton.DialogResult = System.Windows.Forms.DialogResult.No;
            this.NoButton.Location = new System.Drawing.Point(338, 85);
            this.NoButton.Name = "NoButton";
            this.NoButton.Size = new System.Drawing.Size(75, 23);
            this.NoButton.TabIndex = 3;
            this.NoButton.Text = "No";
            this.NoButton.UseVisualStyleBackColor = true;
            this.NoButton.Click += new System.EventHandler(this.NoButton_Click);
            // 
            // YesButton
            // 
            this.YesButton.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.YesButton.Location = new System.Drawing.Point(257, 85);
            this.YesButton.Name = "YesButton";
            this.YesButton.Size = new System.Drawing.Size(75, 23);
            this.YesButton.TabIndex = 2;
            this.YesButton.Text = "Yes";
            this.YesButton.UseVisualStyleBackColor = true;
            this.YesButton.Click += new System.EventHandler(this.YesButton_Click);
            // 
            // IconPictureBox
            // 
            this.IconPictureBox.Location = new System.Drawing.Point(21, 21);
            this.IconPictureBox.Name = "IconPictureBox";
            this.IconPictureBox.Size = new System.Drawing.Size(32, 32);
            this.IconPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.IconPictureBox.TabIndex = 4;
            this.IconPictureBox.TabStop = false;
            // 
            // MainPanel
            // 
            this.MainPanel.BackColor = System.Drawing.Color.White;
            this.MainPanel.Controls.Add(this.IconPictureBox);
            this.MainPanel.Controls.Add(this.MessageLabel);
            this.MainPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.MainPanel.Location = new System.Drawing.Point(0, 0);
            this.MainPanel.Margin = new System.Windows.Forms.Padding(0);
            this.MainPanel.Name = "MainPanel";
            this.MainPanel.Size = new System.Drawing.Size(425, 74);
            this.MainPanel.TabIndex = 0;
            // 
            // DoNotAskAgainCheckBox
            // 
            this.DoNotAskAgainCheckBox.AutoSize = true;
            this.DoNotAskAgainCheckBox.Location = new System.Drawing.Point(21, 89);
            this.DoNotAskAgainCheckBox.Name = "DoNotAskAgainCheckBox";
            this.DoNotAskAgainCheckBox.Size = new System.Drawing.Size(111, 17);
            this.DoNotAskAgainCheckBox.TabIndex = 1;
            this.DoNotAskAgainCheckBox.Text = "Do Not Ask Again";
            this.DoNotAskAgainCheckBox.UseVisualStyleBackColor = true;
            // 
            // GPSUnreliableForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(425, 120);
            this.Controls.Add(this.DoNotAskAgainCheckBox);
            this.Controls.Add(this.NoButton);
            this.Controls.Add(this.YesButton);
            this.Controls.Add(this.MainPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GPSUnreliableForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Use GPS Timestamps?";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.GPSUnreliableForm_FormClosing);
            this.Load += new System.EventHandler(this.GPSUnreliableForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.IconPictureBox)).EndInit();
            this.MainPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    
        #endregion

        private Label MessageLabel;
        private Button NoButton;
        private Button YesButton;
        private PictureBox IconPictureBox;
        private Panel MainPanel;
        private CheckBox DoNotAskAgainCheckBox;
    }
}
