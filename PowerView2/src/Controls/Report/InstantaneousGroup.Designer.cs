namespace PowerView2.Controls.Report
{
    partial class InstantaneousGroup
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.InstantaneousGroupBox = new System.Windows.Forms.GroupBox();
            this.I4ComboBox = new System.Windows.Forms.ComboBox();
            this.I4Label = new System.Windows.Forms.Label();
            this.InstantaneousGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // InstantaneousGroupBox
            // 
            this.InstantaneousGroupBox.Controls.Add(this.I4ComboBox);
            this.InstantaneousGroupBox.Controls.Add(this.I4Label);
            this.InstantaneousGroupBox.Location = new System.Drawing.Point(0, 0);
            this.InstantaneousGroupBox.Margin = new System.Windows.Forms.Padding(0);
            this.InstantaneousGroupBox.Name = "InstantaneousGroupBox";
            this.InstantaneousGroupBox.Size = new System.Drawing.Size(190, 70);
            this.InstantaneousGroupBox.TabIndex = 0;
            this.InstantaneousGroupBox.TabStop = false;
            this.InstantaneousGroupBox.Text = "Instant. Power";
            // 
            // I4ComboBox
            // 
            this.I4ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.I4ComboBox.FormattingEnabled = true;
            this.I4ComboBox.Location = new System.Drawing.Point(45, 27);
            this.I4ComboBox.Name = "I4ComboBox";
            this.I4ComboBox.Size = new System.Drawing.Size(121, 21);
            this.I4ComboBox.TabIndex = 1;
            // 
            // I4Label
            // 
            this.I4Label.AutoSize = true;
            this.I4Label.Location = new System.Drawing.Point(20, 30);
            this.I4Label.Name = "I4Label";
            this.I4Label.Size = new System.Drawing.Size(19, 13);
            this.I4Label.TabIndex = 0;
            this.I4Label.Text = "I4:";
            // 
            // InstantaneousGroup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.InstantaneousGroupBox);
            this.Name = "InstantaneousGroup";
            this.Size = new System.Drawing.Size(190, 70);
            this.InstantaneousGroupBox.ResumeLayout(false);
            this.InstantaneousGroupBox.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox InstantaneousGroupBox;
        private System.Windows.Forms.ComboBox I4ComboBox;
        private System.Windows.Forms.Label I4Label;
    }
}
