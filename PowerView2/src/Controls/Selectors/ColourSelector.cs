/*
 * A colour swatch control whose selected value lives in the picture box's background colour,
 * starting as white. Clicking the swatch opens a colour dialog preset to the current colour and
 * keeps the choice only when the user confirms with OK. The dialog is static, so every selector
 * shares one instance.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace PowerView2.Controls.Selectors
{
    /// <summary>
    /// Represents a color dialog that allows a single color to be selected via mouse click.
    /// </summary>
    public class ColourSelector : UserControl
    {
        #region [ Members ]

        // Fields

        private static readonly ColorDialog MainColorDialog = new ColorDialog();

        private IContainer components;
        private PictureBox ColourPictureBox;

        #endregion

        #region [ Constructors ]

        public ColourSelector()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because Value reads and writes the picture box,
            // which is null until then.
            Initialize();
        }

        #endregion

        #region [ Properties ]

        /// <summary>
        /// Gets or sets the current selected color.
        /// </summary>
        public Color Value
        {
            get
            {
                // No separate field holds the colour; BackColor is the only storage.
                return ColourPictureBox.BackColor;
            }
            set
            {
                ColourPictureBox.BackColor = value;
            }
        }

        #endregion

        #region [ Methods ]

        private void Initialize()
        {
            Value = Color.White;
        }

        private void ColourPictureBox_Click(object sender, EventArgs e)
        {
            // Presetting the shared dialog makes it open on this control's colour rather than
            // another selector's last choice.
            MainColorDialog.Color = Value;

            // Cancelling leaves Value unchanged.
            if (MainColorDialog.ShowDialog() == DialogResult.OK)
                Value = MainColorDialog.Color;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        #endregion

        #region [ Component Designer generated code ]

        private void InitializeComponent()
        {
            this.ColourPictureBox = new PictureBox();
            ((ISupportInitialize)(this.ColourPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // ColourPictureBox
            // 
            this.ColourPictureBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.ColourPictureBox.BorderStyle = BorderStyle.FixedSingle;
            this.ColourPictureBox.Location = new Point(0, 0);
            this.ColourPictureBox.Margin = new Padding(0);
            this.ColourPictureBox.Name = "ColourPictureBox";
            this.ColourPictureBox.Size = new Size(24, 24);
            this.ColourPictureBox.TabIndex = 0;
            this.ColourPictureBox.TabStop = false;
            this.ColourPictureBox.Click += new EventHandler(this.ColourPictureBox_Click);
            // 
            // ColourSelector
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.ColourPictureBox);
            this.Name = "ColourSelector";
            this.Size = new Size(24, 24);
            ((ISupportInitialize)(this.ColourPictureBox)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
