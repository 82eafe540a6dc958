/*
 * Checks that pandoc turns bold HTML into wiki bold marks and that ShellExecuteBrowser refuses a
 * file URI with ArgumentException.
 */
using System;
using Xunit;

public class PandocWrapperTests
{
    [Fact]
    public void ConvertsHtmlToWikiTextAndOpensHttpLinksOnly()
    {
        var pandoc = new PandocWrapper.PandocWrapper();
        Assert.Equal("'''bold''' text", pandoc.Convert("<p><b>bold</b> text</p>", "html", "mediawiki").Trim());
        Assert.Throws<ArgumentException>(() => pandoc.ShellExecuteBrowser("file:///etc/passwd"));
    }
}
