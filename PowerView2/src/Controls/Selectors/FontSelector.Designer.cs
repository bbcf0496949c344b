namespace PowerView2.Controls.Selectors
{
    partial class FontSelector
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
            this.FontButton = new System.Windows.Forms.Button();
            this.MainFontDialog = new System.Windows.Forms.FontDialog();
            this.SuspendLayout();
            // 
            // FontButton
            // 
            this.FontButton.Location = new System.Drawing.Point(0, 0);
            this.FontButton.Margin = new System.Windows.Forms.Padding(0);
            this.FontButton.Name = "FontButton";
            this.FontButton.Size = new System.Drawing.Size(200, 46);
            this.FontButton.TabIndex = 0;
            this.FontButton.Text = "?";
            this.FontButton.UseVisualStyleBackColor = true;
            this.FontButton.Click += new System.EventHandler(this.FontButton_Click);
            // 
            // FontSelector
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.FontButton);
            this.Name = "FontSelector";
            this.Size = new System.Drawing.Size(200, 46);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button FontButton;
        private System.Windows.Forms.FontDialog MainFontDialog;
    }
}
