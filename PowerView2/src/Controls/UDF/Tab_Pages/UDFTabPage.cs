/*
 * A white tab page that hosts a UDFTabPageContent, fills the page with it and takes its caption
 * from the content's Description.
 */
using System.Drawing;
using System.Windows.Forms;

using PowerView2.Controls.UDF.Tab_Page_Contents;

namespace PowerView2.Controls.UDF.Tab_Pages
{
    public sealed partial class UDFTabPage : TabPage
    {
        #region Public Properties



        public UDFTabPageContent Content
        {
            get { return this._Content; }
            // The setter docks the content to fill the page, copies its Description into the tab
            // text and adds it to Controls. Earlier content is not removed. A null value is stored
            // first and then throws when Dock is set.
            set
            {
                this._Content = value;

                this.Content.Dock = DockStyle.Fill;

                this.Text = this.Content.Description;

                this.Controls.Add(this.Content);
            }
        } private UDFTabPageContent _Content;



        #endregion

        #region Public Constructors


        public UDFTabPage()
        {
            InitializeComponent();

            Initialize();
        }

        private void Initialize() { this.BackColor = Color.White; }



        #endregion
    }
}
