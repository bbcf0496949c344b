using System.Windows.Forms;

namespace PowerView2.Forms
{
    partial class _3DHarmonicsSelectionForm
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
            this.ColoursButton = new System.Windows.Forms.Button();
            this.TimesButton = new System.Windows.Forms.Button();
            this.HarmonicsButton = new System.Windows.Forms.Button();
            this.MagnitudesButton = new System.Windows.Forms.Button();
            this.ChannelsButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // ColoursButton
            // 
            this.ColoursButton.Location = new System.Drawing.Point(170, 12);
            this.ColoursButton.Name = "ColoursButton";
            this.ColoursButton.Size = new System.Drawing.Size(100, 23);
            this.ColoursButton.TabIndex = 1;
            this.ColoursButton.Text = "Colours";
            this.ColoursButton.UseVisualStyleBackColor = true;
            this.ColoursButton.Click += new System.EventHandler(this.ColoursButton_Click);
            // 
            // TimesButton
            // 
            this.TimesButton.Location = new System.Drawing.Point(12, 41);
            this.TimesButton.Name = "TimesButton";
            this.TimesButton.Size = new System.Drawing.Size(100, 23);
            this.TimesButton.TabIndex = 2;
            this.TimesButton.Text = "Times";
            this.TimesButton.UseVisualStyleBackColor = true;
            this.TimesButton.Click += new System.EventHandler(this.TimesButton_Click);
            // 
            // HarmonicsButton
            // 
            this.HarmonicsButton.Location = new System.Drawing.Point(118, 41);
            this.HarmonicsButton.Name = "HarmonicsButton";
            this.HarmonicsButton.Size = new System.Drawing.Size(100, 23);
            this.HarmonicsButton.TabIndex = 3;
            this.HarmonicsButton.Text = "Harmonics";
            this.HarmonicsButton.UseVisualStyleBackColor = true;
            this.HarmonicsButton.Click += new System.EventHandler(this.HarmonicsButton_Click);
            // 
            // MagnitudesButton
            // 
            this.MagnitudesButton.Location = new System.Drawing.Point(224, 41);
            this.MagnitudesButton.Name = "MagnitudesButton";
            this.MagnitudesButton.Size = new System.Drawing.Size(100, 23);
            this.MagnitudesButton.TabIndex = 4;
            this.MagnitudesButton.Text = "Magnitudes";
            this.MagnitudesButton.UseVisualStyleBackColor = true;
            this.MagnitudesButton.Click += new System.EventHandler(this.MagnitudesButton_Click);
            // 
            // ChannelsButton
            // 
            this.ChannelsButton.Location = new System.Drawing.Point(64, 12);
            this.ChannelsButton.Name = "ChannelsButton";
            this.ChannelsButton.Size = new System.Drawing.Size(100, 23);
            this.ChannelsButton.TabIndex = 0;
            this.ChannelsButton.Text = "Channels";
            this.ChannelsButton.UseVisualStyleBackColor = true;
            this.ChannelsButton.Click += new System.EventHandler(this.ChannelsButton_Click);
            // 
            // _3DHarmonicsSelectionForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(335, 75);
            this.Controls.Add(this.ChannelsButton);
            this.Controls.Add(this.MagnitudesButton);
            this.Controls.Add(this.HarmonicsButton);
            this.Controls.Add(this.TimesButton);
            this.Controls.Add(this.ColoursButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "_3DHarmonicsSelectionForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Selection";
            this.Load += new System.EventHandler(this._3DHarmonicsSelectionForm_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private Button ColoursButton;
        private Button TimesButton;
        private Button HarmonicsButton;
        private Button MagnitudesButton;
        private Button ChannelsButton;
    }
}
