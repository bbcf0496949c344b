using System.Windows.Forms;

namespace PowerView2.Forms
{
    partial class _3DHarmonicsChannelsForm
    {
        #region Form/UserControl Components

        private System.ComponentModel.IContainer components = null;

        #endregion

        #region Iterated Functions

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Initialize Components

        private void InitializeComponent()
        {
            this.ChannelsGroupBox = new System.Windows.Forms.GroupBox();
            this.ChannelsComboBox = new System.Windows.Forms.ComboBox();
            this.ChannelsLabel = new System.Windows.Forms.Label();
            this.OKButton = new System.Windows.Forms.Button();
            this.QuitButton = new System.Windows.Forms.Button();
            this.ChannelsGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // ChannelsGroupBox
            // 
            this.ChannelsGroupBox.Controls.Add(this.ChannelsComboBox);
            this.ChannelsGroupBox.Controls.Add(this.ChannelsLabel);
            this.ChannelsGroupBox.Location = new System.Drawing.Point(15, 12);
            this.ChannelsGroupBox.Name = "ChannelsGroupBox";
            this.ChannelsGroupBox.Size = new System.Drawing.Size(150, 70);
            this.ChannelsGroupBox.TabIndex = 0;
            this.ChannelsGroupBox.TabStop = false;
            this.ChannelsGroupBox.Text = "Channels";
            // 
            // ChannelsComboBox
            // 
            this.ChannelsComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ChannelsComboBox.FormattingEnabled = true;
            this.ChannelsComboBox.Location = new System.Drawing.Point(80, 27);
            this.ChannelsComboBox.Name = "ChannelsComboBox";
            this.ChannelsComboBox.Size = new System.Drawing.Size(50, 21);
            this.ChannelsComboBox.TabIndex = 1;
            // 
            // ChannelsLabel
            // 
            this.ChannelsLabel.AutoSize = true;
            this.ChannelsLabel.Location = new System.Drawing.Point(20, 30);
            this.ChannelsLabel.Name = "ChannelsLabel";
            this.ChannelsLabel.Size = new System.Drawing.Size(54, 13);
            this.ChannelsLabel.TabIndex = 0;
            this.ChannelsLabel.Text = "Channels:";
            // 
            // OKButton
            // 
            this.OKButton.Location = new System.Drawing.Point(12, 95);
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
            this.QuitButton.Location = new System.Drawing.Point(93, 95);
            this.QuitButton.Name = "QuitButton";
            this.QuitButton.Size = new System.Drawing.Size(75, 23);
            this.QuitButton.TabIndex = 2;
            this.QuitButton.Text = "Cancel";
            this.QuitButton.UseVisualStyleBackColor = true;
            // 
            // _3DHarmonicsChannelsForm
            // 
            this.AcceptButton = this.OKButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.QuitButton;
            this.ClientSize = new System.Drawing.Size(180, 130);
            this.Controls.Add(this.QuitButton);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.ChannelsGroupBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "_3DHarmonicsChannelsForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Channels";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this._3DHarmonicsChannelsForm_FormClosing);
            this.Load += new System.EventHandler(this._3DHarmonicsChannelsForm_Load);
            this.ChannelsGroupBox.ResumeLayout(false);
            this.ChannelsGroupBox.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private GroupBox ChannelsGroupBox;
        private ComboBox ChannelsComboBox;
        private Label ChannelsLabel;
        private Button OKButton;
        private Button QuitButton;

    }
}
