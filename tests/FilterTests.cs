/*
 * Drives the page's filter lists through posted forms. It covers the first load filling the
 * college, year and check box lists, and a college change refilling them. It checks that the
 * department "all" box and its caption track the ticks, and that Go narrows the staff grid by
 * every filter and the staff code.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

public class FilterTests
{
    /// <summary>
    /// Takes the text of each cell whose id ends in _stfname, with or without a row index, in page
    /// order.
    /// </summary>
    static string[] Listed(Browser browser)
    {
        return Regex.Matches(browser.Html, "_stfname(?:_\\d+)?\">([^<]*)<").Cast<Match>().Select(m => m.Groups[1].Value).ToArray();
    }

    [Fact]
    public void FirstLoadFillsTheLists()
    {
        // Signing in with college 14 makes it the selected college.
        var browser = new Browser(college: "14");
        Assert.Equal(new[] { "13=Arts College", "14=Engineering College" }, browser.Items("ddlcollege"));
        Assert.Contains("selected=\"selected\" value=\"14\"", browser.Html);
        int year = DateTime.Now.Year;
        // Five years, counting back from the current one, newest first.
        Assert.Equal(Enumerable.Range(0, 5).Select(i => (year - i) + "=" + (year - i)), browser.Items("ddl_year"));
        Assert.Equal(new[] { "Mechanical" }, browser.Items("cbl_dept"));
        Assert.Equal(new[] { "Assistant Professor" }, browser.Items("cbl_desig"));
        Assert.Equal(new[] { "Teaching" }, browser.Items("cbl_staffcat"));
        Assert.Equal(new[] { "Consulting", "Permanent" }, browser.Items("cbl_stafftyp"));
    }

    [Fact]
    public void CollegeChangeRefillsTheLists()
    {
        var browser = new Browser();
        // Ticking the "all" box ticks both departments of college 13, and the caption counts them.
        browser.Post("cb_dept", "cb_dept", "on");
        Assert.Equal("Dept(2)", browser.Value("txt_dept"));
        // The college change also resets the department caption and unticks the "all" box.
        browser.Post("ddlcollege", "ddlcollege", "14");
        Assert.Equal(new[] { "Mechanical" }, browser.Items("cbl_dept"));
        Assert.Equal(new[] { "Consulting", "Permanent" }, browser.Items("cbl_stafftyp"));
        Assert.Equal("--Select--", browser.Value("txt_dept"));
        Assert.False(browser.Checked("cb_dept"));
    }

    [Fact]
    public void CaptionsFollowTheTicks()
    {
        var browser = new Browser();
        browser.Post("cb_dept", "cb_dept", "on");
        Assert.Equal("Dept(2)", browser.Value("txt_dept"));
        Assert.True(browser.Checked("cbl_dept$0") && browser.Checked("cbl_dept$1"));
        // A null value leaves the box out of the form, as an unticked box is. One tick of two
        // gives Dept(1) and clears the "all" box.
        browser.Post("cbl_dept$1", "cbl_dept$1", null);
        Assert.Equal("Dept(1)", browser.Value("txt_dept"));
        Assert.False(browser.Checked("cb_dept"));
        browser.Post("cbl_dept$1", "cbl_dept$1", "on");
        Assert.Equal("Dept(2)", browser.Value("txt_dept"));
        Assert.True(browser.Checked("cb_dept"));
        // With every item unticked one by one, the caption is empty rather than "--Select--".
        browser.Post("cbl_dept$1", "cbl_dept$0", null, "cbl_dept$1", null);
        Assert.Equal("", browser.Value("txt_dept"));
        Assert.False(browser.Checked("cb_dept"));
        browser.Post("cb_dept", "cb_dept", "on");
        // Unticking the "all" box clears every item and brings back "--Select--".
        browser.Post("cb_dept", "cb_dept", null);
        Assert.Equal("--Select--", browser.Value("txt_dept"));
        Assert.False(browser.Checked("cbl_dept$0") || browser.Checked("cbl_dept$1"));
    }

    [Fact]
    public void GoListsTheStaffOfTheFiltersAndTheCode()
    {
        var browser = new Browser();
        browser.Post("", "btngo", "Go");
        Assert.Equal(new[] { "Ravi", "Anand", "Bala", "O'Neil" }, Listed(browser));
        // Physics and Temporary, then Teaching too: each list narrows the others.
        browser.Post("", "cbl_dept$1", "on", "cbl_stafftyp$2", "on", "btngo", "Go");
        Assert.Equal(new[] { "Bala", "O'Neil" }, Listed(browser));
        browser.Post("", "cbl_staffcat$1", "on", "btngo", "Go");
        Assert.Equal(new[] { "O'Neil" }, Listed(browser));
        // Clearing the three ticks and typing S002 leaves only Bala, so the code narrows the list
        // as the filters do.
        browser.Post("", "cbl_dept$1", null, "cbl_stafftyp$2", null, "cbl_staffcat$1", null, "txtstaffcode", "S002", "btngo", "Go");
        Assert.Equal(new[] { "Bala" }, Listed(browser));
        // With no match, the staff list container is not rendered at all.
        browser.Post("", "txtstaffcode", "X9", "btngo", "Go");
        Assert.DoesNotContain("ctl00_MainContent_div1", browser.Html);
    }
}
