/*
 * Appends one title page, built from the title details, to the creator when the Title layout
 * switch is on.
 */
using System;
using System.Windows.Forms;
using PdfSharp.Drawing;
using PowerView2.Elements.PQS.Details;
using PowerView2.Elements.PQS.Details.Detailed;
using PowerView2.Elements.PQS.Page.Specific;

namespace PowerView2.Elements.PQS.Adder.Specific
{
    public class PQSTitleAdder : PQSAdder
    {
        #region Constructor

        public PQSTitleAdder(FileBase TheFile, TabControl TheTabControl) :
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

            if (TheLayout.Title)
            {
                PQSTitlePage Page = PQSTitlePage.Create(TheLogo,
                    TheTitle.Title, TheTitle.Notes, TheTitle.Location,
                    TheTitle.PreparedFor, TheTitle.PreparedBy, TheTitle.Date);

                // The page is appended rather than inserted, so it comes first only when no page
                // was added before; the setup adder's Second placement relies on that position.
                TheCreator.Pages.Add(Page);
            }
        }

        #endregion
    }
}
