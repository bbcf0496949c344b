/*
 * Writes a PQS report holding only a title page to a temporary PDF, then reads it back with
 * PdfSharp to check that it has one page.
 */
using System.IO;
using PdfSharp.Fonts;
using PdfSharp.Pdf.IO;
using PowerView2.Elements.PQS;
using PowerView2.Elements.PQS.Page.Specific;
using Xunit;

namespace Tests.PQS
{
    public class PQSCreatorTests
    {
        [Fact]
        public void TitlePageIsWrittenAsOnePdfPage()
        {
            // The font resolver is process-wide, so it is set once here and reused by later tests.
            if (GlobalFontSettings.FontResolver == null)
            {
                GlobalFontSettings.FontResolver = new PowerView2.Helpers.PdfFontResolver();
            }
            string ThePath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".pdf");

            using (PQSCreator TheCreator = new PQSCreator(ThePath))
            {
                TheCreator.Pages.Add(PQSTitlePage.Create(null, "Report", "Notes", "Site", "Owner", "Engineer", "2024-01-02"));
                TheCreator.WriteAll(Percent => { });
            }

            // The creator is disposed before the file is opened again for reading.
            Assert.Equal(1, PdfReader.Open(ThePath, PdfDocumentOpenMode.Import).PageCount);
            File.Delete(ThePath);
        }
    }
}
