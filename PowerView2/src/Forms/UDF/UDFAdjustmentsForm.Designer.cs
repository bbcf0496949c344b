using System.Windows.Forms;

using PowerView2.Controls.UDF.Tab_Controls;

namespace PowerView2.Forms.UDF
{
    partial class UDFAdjustmentsForm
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
            this.MainUDFTabControl = new PowerView2.Controls.UDF.Tab_Controls.UDFTabControl();
            this.SuspendLayout();
            // 
            // MainUDFTabControl
            // 
            this.MainUDFTabControl.Location = new System.Drawing.Point(12, 12);
            this.MainUDFTabControl.Name = "MainUDFTabControl";
            this.MainUDFTabControl.SelectedIndex = 0;
            this.MainUDFTabControl.Size = new System.Drawing.Size(700, 450);
            this.MainUDFTabControl.TabIndex = 0;
            // 
            // UDFAdjustmentsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(724, 474);
            this.Controls.Add(this.MainUDFTabControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UDFAdjustmentsForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Adjustments";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.UDFAdjustmentsForm_KeyDown);
            this.ResumeLayout(false);

        }

        #endregion

        private UDFTabControl MainUDFTabControl;
    }
}
