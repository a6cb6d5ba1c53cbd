/*
 * Checks that choosing a grid row after a month and year search redirects to that staff member's
 * print page.
 */
using System;
using Xunit;

public class SelectionTests
{
    [Fact]
    public void ChoosingAStaffRowOpensTheirPrintPage()
    {
        var browser = new Browser();
        string year = (DateTime.Now.Year - 1).ToString();
        browser.Post("", "ddl_mon", "3", "ddl_year", year, "btngo", "Go");
        // The grid's postback link, HTML-encoded, names row index 1.
        Assert.Contains("__doPostBack(&#39;ctl00$MainContent$grdfinalsettlement&#39;,&#39;Select$1&#39;)", browser.Html);
        browser.PostEvent("grdfinalsettlement", "Select$1");
        // Row index 1 is the second row, which here is S001.
        Assert.EndsWith("/fullandfinalsettlementprint.aspx?staffCode=S001&month=3&year=" + year, browser.Response.RequestMessage.RequestUri.ToString());
        Assert.Contains("Full and Final Settlement", browser.Html);
        Assert.Contains("<td>Anand</td>", browser.Html);
        Assert.Contains("<td>Mathematics</td>", browser.Html);
        Assert.Contains("<td>Professor</td>", browser.Html);
    }
}
