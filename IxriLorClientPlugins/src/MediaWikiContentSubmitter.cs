/*
 * Publishes XML content as a MediaWiki page. SubmitContent first converts the XML to page text
 * with an XSLT stylesheet read from a Resources folder beside the executing assembly. It then logs
 * in with the given credentials, creates the page under the given title, and opens that page's
 * index.php address with the system's default handler. transformContent loads the stylesheet again
 * on every call and returns the transformed output as a string.
 */
namespace IxriLor.Client.Plugins
{
    using IxriLor.Client.Common;
    using IxriLor.Client.Common.Interfaces;
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Reflection;
    using System.Xml;
    using System.Xml.Xsl;
    using WikiTools.Access;

    public class MediaWikiContentSubmitter : ContentSubmitterBase
    {
        public override void SubmitContent(string serverUri, string userName, string password, string title, string content)
        {
            Wiki wiki = new Wiki(serverUri);
            // The transformation runs before Login, so malformed XML or a missing stylesheet
            // throws before any login is attempted.
            string wikiContent = transformContent(content);
            wiki.Login(userName, password);
            wiki.CreatePage(title, wikiContent, true);

            // A null title becomes an empty string because EscapeDataString throws on null.
            // Escaping keeps spaces and reserved characters valid in the query string.
            Process.Start(string.Format("{0}/index.php?title={1}", serverUri, Uri.EscapeDataString(title ?? string.Empty)));
        }

        private string transformContent(string xmlResult)
        {
            string wikiContent = string.Empty;
            using (MemoryStream ms = new MemoryStream())
            {
                XslTransform xslt = new XslTransform();
                XmlDocument xsltDocument = new XmlDocument();
                // For example, an assembly in C:\App\Plugins gives
                // C:\App\Plugins\Resources\OutlookItems.xslt.
                string xsltPath = string.Format("{0}\\Resources\\OutlookItems.xslt", new FileInfo(Assembly.GetExecutingAssembly().Location).Directory);
                try
                {
                    xsltDocument.Load(xsltPath);
                    System.Xml.XPath.XPathNavigator xsltNavigator = xsltDocument.CreateNavigator();
                    xslt.Load(xsltNavigator);//This overload loads the XSLT style sheet from an XPathNavigator created with CreateNavigator on XmlDocument.
                }
                catch (Exception)
                {
                    Logger.DebugFormat("MediaWikiContentSubmitter.transformContent", "could not find path to xslt...", "");
                    // The error is logged and then rethrown with its original stack, so the caller
                    // still receives the load failure.
                    throw;
                }
                XmlDocument contentDocument = new XmlDocument();
                contentDocument.LoadXml(xmlResult);
                // Transform the document.
                System.Xml.XPath.XPathNavigator contentNavigator = contentDocument.CreateNavigator();

                contentNavigator.MoveToFirst();                
                
                using (MemoryStream answerStream = new MemoryStream())
                {
                    // The transform passes no stylesheet arguments and writes its whole output
                    // into the memory stream.
                    xslt.Transform(contentNavigator, null, answerStream);

                    // We reset stream and read it from there.
                    answerStream.Seek(0, SeekOrigin.Begin);

                    using (StreamReader reader = new StreamReader(answerStream))
                    {
                        wikiContent = reader.ReadToEnd();
                    }
                }
                return wikiContent;
            }
        }
    }
}
