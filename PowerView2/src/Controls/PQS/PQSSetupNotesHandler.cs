/*
 * A user control holding one multiline text box for the setup notes; the Notes property reads and
 * writes the box's text directly, so the text lives only in the box.
 */
using System.Windows.Forms;
using PowerView2.Controls.TextBoxes;

namespace PowerView2.Controls.PQS
{
    /// <summary>
    /// PQSSetupNotesHandler
    /// 
    /// Handles the setup notes written above the instrument setup in PQS reports.
    /// </summary>
    public class PQSSetupNotesHandler : UserControl
    {
        private AdvancedTextBox MainAdvancedTextBox;

        /// <summary>
        /// The notes as typed, one line per line of the box.
        /// </summary>
        public string Notes
        {
            get
            {
                return MainAdvancedTextBox.Text;
            }
            set
            {
                MainAdvancedTextBox.Text = value;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PQSSetupNotesHandler"/> class.
        /// </summary>
        public PQSSetupNotesHandler()
        {
            // This creates the box, which Notes reads and writes.
            InitializeComponent();
        }

        /// <summary>
        /// AcceptsReturn with Multiline makes Enter add a new line in the box.
        /// </summary>
        private void InitializeComponent()
        {
            this.MainAdvancedTextBox = new AdvancedTextBox();
            this.SuspendLayout();
            // 
            // MainAdvancedTextBox
            // 
            this.MainAdvancedTextBox.AcceptsReturn = true;
            this.MainAdvancedTextBox.Location = new System.Drawing.Point(0, 0);
            this.MainAdvancedTextBox.Margin = new System.Windows.Forms.Padding(0);
            this.MainAdvancedTextBox.Multiline = true;
            this.MainAdvancedTextBox.Name = "MainAdvancedTextBox";
            this.MainAdvancedTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.MainAdvancedTextBox.Size = new System.Drawing.Size(490, 100);
            this.MainAdvancedTextBox.TabIndex = 0;
            // 
            // PQSSetupNotesHandler
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.MainAdvancedTextBox);
            this.Name = "PQSSetupNotesHandler";
            this.Size = new System.Drawing.Size(490, 100);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
