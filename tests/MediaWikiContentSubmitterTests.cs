/*
 * Checks the MediaWiki submitter against a live wiki named by WIKI_URI. It submits an item under a
 * unique title, reads the page back raw and expects only the body's text. It then expects non-XML
 * content to throw XmlException.
 */
using System;
using System.ComponentModel;
using System.Net;
using System.Xml;
using IxriLor.Client.Plugins;
using Xunit;

public class MediaWikiContentSubmitterTests
{
    [Fact]
    public void MediaWikiContentSubmitterCreatesThePage()
    {
        string wiki = Environment.GetEnvironmentVariable("WIKI_URI");
        string title = "Plugin test " + Guid.NewGuid();
        try
        {
            new MediaWikiContentSubmitter().SubmitContent(wiki, "Admin", Environment.GetEnvironmentVariable("WIKI_PASSWORD"), title, "<item><body>Hello '''wiki'''</body></item>");
        }
        catch (Win32Exception)
        {
            // Mono cannot open the page in a browser; the page is made before that step.
        }
        string page = new WebClient().DownloadString(wiki + "/index.php?action=raw&title=" + Uri.EscapeDataString(title));
        Assert.Equal("Hello '''wiki'''", page);
        // Passes only if the content is rejected before a failing login with the empty password
        // could throw.
        Assert.Throws<XmlException>(() => new MediaWikiContentSubmitter().SubmitContent(wiki, "Admin", "", title, "not xml"));
    }
}
