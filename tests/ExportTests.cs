/*
 * Checks that the export button sends an Excel attachment named from the report-name box.
 */
using Xunit;

public class ExportTests
{
    [Fact]
    public void ExportSendsTheGridAsAnExcelFileNamedAfterTheReport()
    {
        var browser = new Browser();
        browser.Post("", "txtexcelname1", "Settlement_2026", "btnExcel1", "Export To Excel");
        Assert.Equal("application/vnd.ms-excel", browser.Response.Content.Headers.ContentType.MediaType);
        Assert.Contains("filename=Settlement_2026.xls", browser.Response.Content.Headers.ContentDisposition.ToString());
        // With no search run yet, only the table tags that printexcelreport writes remain.
        Assert.Equal("<table>\n\n</table>", browser.Html.Replace("\r", ""));
    }
}
