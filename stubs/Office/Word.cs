// Stand-in for Word's interop (Microsoft.Office.Interop.Word): only what the add-in uses.
using System.IO;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.Word
{
    public enum WdSaveFormat { wdFormatFilteredHTML = 10 }

    public class Application
    {
        public CommandBars CommandBars { get; set; }

        public Document ActiveDocument { get; set; }
    }

    /// <summary>A document opened from an HTML file.</summary>
    public class Document
    {
        private readonly string path;

        public Document(string path) => this.path = path;

        public string Name => Path.GetFileName(path);

        /// <summary>Writes the document's HTML, the only format here, to FileName.</summary>
        public void SaveAs2(object FileName, object FileFormat = null) => File.Copy(path, (string)FileName, true);
    }
}
