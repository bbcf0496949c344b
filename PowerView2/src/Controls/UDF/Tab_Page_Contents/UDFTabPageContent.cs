/*
 * Base for the content placed in a UDFTabPage. Derived controls must override Description and
 * SetFile, because the base versions throw NotSupportedException.
 */
using System;
using System.Windows.Forms;

namespace PowerView2.Controls.UDF.Tab_Page_Contents
{
    public partial class UDFTabPageContent : UserControl
    {
        #region Public Properties



        /// <summary>
        /// UDFTabPage reads this for its tab caption when content is assigned, so an override must
        /// exist by then.
        /// </summary>
        public virtual String Description { get { throw new NotSupportedException(); } }



        #endregion

        #region Public Constructors



        public UDFTabPageContent() { InitializeComponent(); }



        #endregion

        #region Public Methods



        public virtual void SetFile(FileBase TheFile) { throw new NotSupportedException(); }



        #endregion
    }
}
