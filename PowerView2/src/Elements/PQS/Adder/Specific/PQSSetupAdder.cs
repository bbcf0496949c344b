/*
 * Adds the setup pages, built from the setup notes and settings, when the Setup layout switch is
 * on, placing them second or last as the setup details ask.
 */
using System;
using System.Windows.Forms;
using PdfSharp.Drawing;
using PowerView2.Constants;
using PowerView2.Elements.PQS.Details;
using PowerView2.Elements.PQS.Details.Detailed;
using PowerView2.Elements.PQS.Page.Specific;

namespace PowerView2.Elements.PQS.Adder.Specific
{
    public class PQSSetupAdder : PQSAdder
    {
        #region Constructor

        public PQSSetupAdder(FileBase TheFile, TabControl TheTabControl) :
            base(TheFile, TheTabControl)
        {
        }

        #endregion

        #region Public Methods

        public override void Add(PQSCreator TheCreator,
            PQSDetails TheDetails, XImage TheLogo, Action<int> Report)
        {
            PQSLayoutDetails TheLayout = TheDetails.Layout;
            PQSTitleDetails TheTitle = TheDetails.Title;
            PQSSetupDetails TheSetup = TheDetails.Setup;

            if (TheLayout.Setup)
            {
                PQSSetupPage[] Pages = PQSSetupPage.Create(TheLogo,
                    TheTitle.Title, TheLayout.PageNumbers, TheSetup.Notes, TheSetup.Setup);

                switch (TheSetup.Location)
                {
                    case PQSSetupDetails.PageLocation.Second:
                        // Second means after the title page: index 1 when a title page is enabled,
                        // which assumes that page already sits at position 0, and index 0
                        // otherwise. Any location other than Second and Last adds no pages.
                        int Index = TheLayout.Title ? 1 : 0;

                        TheCreator.Pages.InsertRange(Index, Pages);
                        break;
                    case PQSSetupDetails.PageLocation.Last:
                        TheCreator.Pages.AddRange(Pages);
                        break;
                }
            }
        }

        #endregion
    }
}
