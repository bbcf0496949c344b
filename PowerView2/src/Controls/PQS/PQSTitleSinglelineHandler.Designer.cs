using PowerView2.Controls.TextBoxes;

namespace PowerView2.Controls.PQS
{
    partial class PQSTitleSinglelineHandler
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
            this.MainAdvancedTextBox = new AdvancedTextBox();
            this.SuspendLayout();
            // 
            // MainAdvancedTextBox
            // 
            this.MainAdvancedTextBox.Location = new System.Drawing.Point(0, 0);
            this.MainAdvancedTextBox.Margin = new System.Windows.Forms.Padding(0);
            this.MainAdvancedTextBox.Name = "MainAdvancedTextBox";
            this.MainAdvancedTextBox.Size = new System.Drawing.Size(350, 20);
            this.MainAdvancedTextBox.TabIndex = 1;
            this.MainAdvancedTextBox.WordWrap = false;
            this.MainAdvancedTextBox.Verifying += new System.ComponentModel.CancelEventHandler(this.MainAdvancedTextBox_Verifying);
            // 
            // PQSTitleSinglelineHandler
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.MainAdvancedTextBox);
            this.Name = "PQSTitleSinglelineHandler";
            this.Size = new System.Drawing.Size(350, 20);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private AdvancedTextBox MainAdvancedTextBox;
    }
}
