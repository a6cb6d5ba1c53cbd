/*
 * Checks the page methods behind the staff code and name suggestions. It also checks the postbacks
 * that fill the other boxes when the code or name changes. The sign-in arguments set the college,
 * the single_user flag and the group code, and these decide which rows the answers draw from.
 * Suggest sorts the answers ordinally, so the server's order does not matter.
 */
using Xunit;

public class SuggestionTests
{
    [Fact]
    public void StaffCodeSuggestionsFollowTheListRules()
    {
        // Prefix match in the session's college; resigned, settled and Consulting staff left out.
        var anyUser = new Browser(singleUser: "True");
        Assert.Equal(new[] { "S001", "S002", "S007" }, anyUser.Suggest("GetStaffCode", "S"));
        // An empty prefix matches every code the rules allow, which brings in R001.
        Assert.Equal(new[] { "R001", "S001", "S002", "S007" }, anyUser.Suggest("GetStaffCode", ""));
        Assert.Equal(new[] { "S101" }, new Browser(college: "14").Suggest("GetStaffCode", "S"));
        // A single user sees the group's rows, or their own where the group is "0".
        Assert.Equal(new[] { "S001", "S007" }, new Browser(singleUser: "False", group: "G5").Suggest("GetStaffCode", "S"));
        Assert.Equal(new[] { "S002" }, new Browser(singleUser: "False", group: "0").Suggest("GetStaffCode", "S"));
    }

    [Fact]
    public void StaffNameSuggestionsFollowTheListRules()
    {
        var anyUser = new Browser();
        Assert.Equal(new[] { "Anand", "Bala", "O'Neil", "Ravi" }, anyUser.Suggest("GetStaffName", ""));
        // A prefix with an apostrophe still matches.
        Assert.Equal(new[] { "O'Neil" }, anyUser.Suggest("GetStaffName", "O'"));
        // An empty group code, unlike "0", gives Bala and Ravi.
        Assert.Equal(new[] { "Bala", "Ravi" }, new Browser(singleUser: "False", group: "").Suggest("GetStaffName", ""));
    }

    [Fact]
    public void StaffCodeFillsNameAndDesignation()
    {
        var browser = new Browser();
        browser.Post("", "btngo", "Go");
        // Go first, so that the staff list is rendered. Ticking and unticking a department then
        // leaves the caption empty.
        Assert.Contains("ctl00_MainContent_div1", browser.Html);
        browser.Post("cbl_dept$0", "cbl_dept$0", "on");
        browser.Post("cbl_dept$0", "cbl_dept$0", null);
        Assert.Equal("", browser.Value("txt_dept"));
        // Naming txtstaffcode as the event target fires its change handler.
        browser.Post("txtstaffcode", "txtstaffcode", "S002");
        Assert.Equal("Bala", browser.Value("txtstaffname"));
        Assert.Equal("Lecturer", browser.Value("txt_desig"));
        // The staff list is hidden and the emptied caption is back to "--Select--".
        Assert.DoesNotContain("ctl00_MainContent_div1", browser.Html);
        Assert.Equal("--Select--", browser.Value("txt_dept"));
    }

    [Fact]
    public void StaffNameFillsCodeAndDesignation()
    {
        var browser = new Browser();
        browser.Post("txtstaffname", "txtstaffname", "Anand");
        Assert.Equal("S001", browser.Value("txtstaffcode"));
        Assert.Equal("Professor", browser.Value("txt_desig"));
    }

    [Fact]
    public void LookupOfConsultingStaffOrAnEmptyBoxKeepsTheOtherBoxes()
    {
        // Consulting staff are left out of the lookups, as of the suggestions.
        var browser = new Browser();
        // The name box keeps the typed name, and the designation stays "--Select--".
        browser.Post("txtstaffcode", "txtstaffcode", "S006", "txtstaffname", "Someone");
        Assert.Equal("Someone", browser.Value("txtstaffname"));
        Assert.Equal("--Select--", browser.Value("txt_desig"));
        // An empty name box looks nothing up, so the code box keeps X9.
        browser.Post("txtstaffname", "txtstaffname", "", "txtstaffcode", "X9");
        Assert.Equal("X9", browser.Value("txtstaffcode"));
    }
}
