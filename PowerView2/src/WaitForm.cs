using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PowerView2
{
    /// <summary>
    /// Class to hold WaitForm used to display a WaitForm while a file is being loaded.
    /// </summary>
    public class WaitForm : Form
    {
        #region declarations
        /// <summary>
        /// Designer container for components
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Label telling user to wait
        /// </summary>
        private Label label1;
        /// <summary>
        /// Picture to hold a rotating wait symbol
        /// </summary>
        private PictureBox pictureBox1;
        #endregion

        /// <summary>
        /// Constructor for WaitForm, creates a form with a label and a picture inside to wait while a file is processed
        /// </summary>
        public WaitForm()
        {
            // Builds the label and the wait picture; the form has no logic beyond display, so
            // callers must show and close it themselves.
            InitializeComponent();
        }
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(75, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(73, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Please Wait...";
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pictureBox1.Image = global::PowerView2.Properties.Resources.wait;
            this.pictureBox1.Location = new System.Drawing.Point(62, 56);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(99, 104);
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            // 
            // WaitForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(222, 170);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.label1);
            this.Name = "WaitForm";
            this.Text = "Please Wait";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The components container is only disposed when created and when called from Dispose
            // rather than a finalizer.
            if (disposing && this.components != null) { this.components.Dispose(); }
            base.Dispose(disposing);
        }
    }
}
