using System;
using Xunit;

public class PandocWrapperTests
{
    [Fact]
    public void ConvertTurnsHtmlIntoWikiText()
    {
        Assert.Equal("'''bold''' text", new PandocWrapper.PandocWrapper().Convert("<p><b>bold</b> text</p>", "html", "mediawiki").Trim());
    }

    [Fact]
    public void ShellExecuteBrowserRejectsOtherThanHttp()
    {
        Assert.Throws<ArgumentException>(() => new PandocWrapper.PandocWrapper().ShellExecuteBrowser("file:///etc/passwd"));
    }
}
