/*
 * A button that opens a font dialog and shows the chosen font as its own caption. The Font itself
 * is kept in the button's Tag, and Value reads and writes it there. The constructor sets an 8.25
 * pt sans-serif default, so Value holds a font before any click.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace PowerView2.Controls.Selectors
{
    public partial class FontSelector : UserControl
    {
        #region [Properties]

        public Font Value
        {
            get
            {
                return (Font)FontButton.Tag;
            }
            // The value must be non-null because its properties are read. An Arial 10 pt bold
            // italic font, for example, shows "Arial, 10 pts" and, on a second line, "Bold,
            // Italic". The second line appears only when at least one style is set.
            set
            {
                List<string> attributes = new List<string>();
                StringBuilder buffer = new StringBuilder();

                if (value.Bold)
                {
                    attributes.Add("Bold");
                }

                if (value.Italic)
                {
                    attributes.Add("Italic");
                }

                if (value.Strikeout)
                {
                    attributes.Add("Strikeout");
                }

                if (value.Underline)
                {
                    attributes.Add("Underline");
                }

                buffer.Append(string.Format("{0}, {1} pts", value.Name, value.SizeInPoints));

                if (attributes.Count > 0)
                {
                    buffer.AppendLine();
                    buffer.Append(string.Join(", ", attributes.ToArray()));
                }

                FontButton.Tag = value;
                FontButton.Text = buffer.ToString();
            }
        }

        #endregion

        #region [Constructors]

        public FontSelector()
        {
            InitializeComponent();
            Initialize();
        }

        #endregion

        #region [Methods]

        private void Initialize()
        {
            Value = new Font(FontFamily.GenericSansSerif, 8.25f);
        }

        #endregion

        #region [Event Handlers]

        /// <summary>
        /// Opens the dialog starting from the current font. Only OK replaces Value, so cancelling
        /// leaves both the font and the caption unchanged.
        /// </summary>
        private void FontButton_Click(object sender, EventArgs e)
        {
            MainFontDialog.Font = Value;

            if (MainFontDialog.ShowDialog() == DialogResult.OK)
            {
                Value = MainFontDialog.Font;
            }
        }

        #endregion

    }
}
