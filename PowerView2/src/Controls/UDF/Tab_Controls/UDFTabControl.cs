using System.Windows.Forms;

using PowerView2.Controls.UDF.Tab_Pages;

namespace PowerView2.Controls.UDF.Tab_Controls
{
    public sealed partial class UDFTabControl : TabControl
    {
        #region Public Constructors



        public UDFTabControl() { InitializeComponent(); }



        #endregion

        #region Public Methods



        /// <summary>
        /// Hands the file to the view of each UDF page; pages of other kinds are left alone.
        /// </summary>
        public void SetFile(FileBase TheFile)
        {
            foreach (TabPage ThePage in this.TabPages)
            {
                UDFTabPage TheUDFPage = ThePage as UDFTabPage;

                if (TheUDFPage != null && TheUDFPage.Content != null)
                {
                    TheUDFPage.Content.SetFile(TheFile);
                }
            }
        }



        #endregion
    }
}
