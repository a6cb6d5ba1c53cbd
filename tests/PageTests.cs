/*
 * Checks that the signed-in page shows twelve months from 1=Jan and the Go button.
 */
using Xunit;

public class PageTests
{
    [Fact]
    public void SignedInUserSeesThePage()
    {
        var browser = new Browser();
        Assert.Equal(12, browser.Items("ddl_mon").Length);
        Assert.Equal("1=Jan", browser.Items("ddl_mon")[0]);
        Assert.Contains("value=\"Go\"", browser.Html);
    }
}
