using System;
using System.IO;
using Microsoft.Office.Interop.Word;

namespace IxriLor.Client
{
    public class WordController : ControllerBase
    {
        private readonly string htmlFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".html");

        /// <summary>Submits the document as wiki text, converted by pandoc from the HTML that Word saves.</summary>
        public void SubmitItem(Document document)
        {
            document.SaveAs2(htmlFile, WdSaveFormat.wdFormatFilteredHTML);
            string wikiText = new PandocWrapper.PandocWrapper().Convert(File.ReadAllText(htmlFile), "html", "mediawiki");
            Submit(Path.GetFileNameWithoutExtension(document.Name), wikiText);
        }

        public override void Dispose()
        {
            File.Delete(htmlFile);
        }
    }
}
