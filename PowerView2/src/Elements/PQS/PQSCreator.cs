/*
 * Collects report pages in the Pages list and renders them into a PDF opened at the given path.
 * WriteAll draws each page onto a new PDF page sized from PQSPage.Size, reporting progress and
 * raising Check after each one. Disposing, or calling Close, then closes the PDF. Pages must
 * therefore be added before WriteAll, and WriteAll must run before disposal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PowerView2.Helpers;
using PdfSharp.Pdf;
using PowerView2.Properties;
using PowerView2.Elements.PQS.Page;
using PdfSharp.Drawing;
using PowerView2.Elements.PQS.Drawer;

namespace PowerView2.Elements.PQS
{
    public class PQSCreator : IDisposable
    {
        public const string Extension = "PDF";

        private PdfDocument PDFDocument;

        public bool Disposed { get; private set; }

        public List<PQSPage> Pages { get; private set; }

        public PQSCreator(string TheFilePath)
        {
            PDFDocument = new PdfDocument(TheFilePath);
            Pages = new List<PQSPage>();
        }

        protected virtual void Dispose(bool Disposing)
        {
            if (!Disposed)
            {
                if(Disposing)
                {
                    if (PDFDocument != null)
                    {
                        // A PDF must have at least one page, so a blank one is added before
                        // closing when nothing was written.
                        FulfillPDFRequirement();
                        PDFDocument.Close();
                    }
                }
            }

            // Setting the flag outside the check makes repeated Dispose or Close calls do nothing
            // further.
            Disposed = true;
        }

        public void Dispose()
        {
            Dispose(true);
        }

        public void Close()
        {
            Dispose();
        }

        public event EventHandler Check;

        protected virtual void OnCheck(EventArgs e)
        {
            if (Check != null)
            {
                Check(this, e);
            }
        }

        private void FulfillPDFRequirement()
        {
            if (PDFDocument.PageCount == 0)
            {
                PDFDocument.AddPage().Close();
            }
        }

        private void WritePage(PQSPage ThePage, int TheNumber, int TheTotalNumber)
        {
            PdfPage Page = PDFDocument.AddPage();

            Page.Width  = new XUnit(PQSPage.Size.Width);
            Page.Height = new XUnit(PQSPage.Size.Height);

            // The drawer wraps this page's graphics and is disposed before the page itself is
            // closed.
            using (PQSDrawer Drawer = new PQSDrawer(XGraphics.FromPdfPage(Page)))
            {
                ThePage.Write(Drawer, TheNumber, TheTotalNumber);
            }

            Page.Close();
        }

        public void WriteAll(Action<int> Report)
        {
            int Total = Pages.Count;

            for (int PageIndex = 0; PageIndex < Total; PageIndex++)
            {
                // Page numbers are one-based, and the total is passed so each page knows its place
                // in the whole.
                WritePage(Pages[PageIndex], PageIndex + 1, Pages.Count);

                ProgressHelper.ReportProgress(PageIndex, Total, Report);

                // Check fires once per written page, after progress has been reported.
                OnCheck(EventArgs.Empty);
            }
        }
    }
}
