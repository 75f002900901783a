using System.Text.RegularExpressions;

namespace Tests;

/// <summary>Best-selling reports: the admin's categories and reports, buying one through the gateway stand-in, the admin's orders.</summary>
public class ReportPaymentTests
{
    static string Unique(string prefix) => prefix + Guid.NewGuid().ToString("N")[..8];

    static Browser AddCategory(Browser admin, string name) =>
        admin.Get("/LordeRex/addupd-best-selling-report-category").Click("btnSave", new { txtBestSellingReportCategory = name, txtDisplayOrder = "1", chkStatus = "on" });

    static string OptionValue(Browser b, string list, string text) =>
        b.Doc.QuerySelectorAll($"select[name$='{list}'] option").First(o => o.TextContent.Trim() == text).GetAttribute("value");

    /// <summary>A new active report in a new category, priced 1000 (members 800); its title.</summary>
    static string AddReport(Browser admin, string title = null)
    {
        var category = Unique("Cat");
        AddCategory(admin, category);
        title ??= Unique("Report ");
        admin.Get("/LordeRex/addupd-best-selling-report");
        admin.Click("btnSave", new Dictionary<string, string>
        {
            ["DdBestSellingReportCategory"] = OptionValue(admin, "DdBestSellingReportCategory", category), ["txtBestSellingReportTitle"] = title,
            ["txtTitleURL"] = title.ToLower().Replace(' ', '-'), ["txtBestSellingReportPrice"] = "1000", ["txtBestSellingReportPriceForMember"] = "800",
            ["txtBestSellingReportSmallDesc"] = "About " + title, ["chkStatus"] = "on", ["chkDisplayOnHome"] = "on", ["chkDisplayForUserOrPublic"] = "on",
        }, ("ThumbImg1", "s.png", Browser.Png), ("Dodument1", "b.pdf", "%PDF-1.4"u8.ToArray()));
        Assert.EndsWith("/LordeRex/best-selling-report", admin.Url.AbsolutePath);
        return title;
    }

    static string ReportID(Browser admin, string title) =>
        Regex.Match(admin.Get("/LordeRex/best-selling-report").Click("btnSearch", new { txtSerachData = title }).Html,
            @"name=""chkSelect"" value='(\d+)'").Groups[1].Value;

    [Fact]
    public void TheAdminAddsEditsFiltersAndDeletesCategories()
    {
        var admin = Browser.AdminLogin();
        var name = Unique("Cat");
        Assert.Contains("BestSellingReport Category Added Successfully", AddCategory(admin, name).Html);
        Assert.Contains("Duplicate Records", AddCategory(admin, name).Html);
        var id = Regex.Match(admin.Get("/LordeRex/best-selling-report-category").Click("btnSearch", new { txtSerachData = name }).Html, @"name=""chkSelect"" value='(\d+)'").Groups[1].Value;
        admin.Get("/LordeRex/addupd-best-selling-report-category?ID=" + id);
        Assert.Equal(name, admin.Field("txtBestSellingReportCategory"));
        admin.Click("btnSave", new { txtBestSellingReportCategory = name + "x", chkStatus = (string)null });
        Assert.Contains("Updated Successfully", admin.Html);
        Assert.Contains(name + "x", admin.PostEvent("DdTeamType", "", new { DdTeamType = "ActiveStatus=0" }).Html);
        Assert.DoesNotContain(name + "x", admin.PostEvent("DdTeamType", "", new { DdTeamType = "ActiveStatus=1" }).Html);
        admin.PostEvent("DdTeamType", "", new { DdTeamType = "" }).Click("btnSearch", new { txtSerachData = name });
        admin.Click("btnDelete", new { hdnIDData = id });
        Assert.Contains("Record Successfully Delete", admin.Html);
        Assert.Contains("Record Not Found", admin.Html);
    }

    [Fact]
    public void TheAdminAddsAReportWithFilesListsFiltersAndEditsIt()
    {
        var admin = Browser.AdminLogin();
        var title = AddReport(admin);
        Assert.Contains("Record Added Successfully", admin.Html);
        var id = ReportID(admin, title);
        admin.Get("/LordeRex/addupd-best-selling-report?ID=" + id);
        Assert.Equal("1000", admin.Field("txtBestSellingReportPrice"));
        Assert.EndsWith("-brochure.pdf", admin.Text("lblDoc1"));
        Assert.True(File.Exists(Path.Combine(SrcDir(), "GalveNex", "BestSellingReportImage", admin.Text("lblDoc1"))));
        var category = admin.Field("DdBestSellingReportCategory");
        admin.Click("btnSave", new { txtBestSellingReportPrice = "1200", hndImage101 = "1" });
        Assert.Contains("File updated Successfully", admin.Html);
        admin.Get("/LordeRex/addupd-best-selling-report?ID=" + id);
        Assert.Equal("1200", admin.Field("txtBestSellingReportPrice"));
        Assert.Equal("", admin.Text("lblDoc1") ?? "");
        // a second report of the same title in the category is refused
        admin.Get("/LordeRex/addupd-best-selling-report").Click("btnSave", new Dictionary<string, string>
        {
            ["DdBestSellingReportCategory"] = category, ["txtBestSellingReportTitle"] = title, ["txtBestSellingReportPrice"] = "1", ["txtBestSellingReportPriceForMember"] = "1",
        });
        Assert.Contains("Title Already Exists in the same category", admin.Html);
        // the category list shows the names, and filters
        admin.Get("/LordeRex/best-selling-report");
        var name = admin.Doc.QuerySelectorAll("select[name$='DdBestSellingReportCategory'] option").First(o => o.GetAttribute("value") == category).TextContent;
        Assert.StartsWith("Cat", name);
        Assert.Contains(title, admin.PostEvent("DdBestSellingReportCategory", "", new { DdBestSellingReportCategory = category }).Html);
        admin.Click("btnAction", new { DDUpdateStatus = "ActiveStatus=0", hdnIDData = id });
        Assert.Contains("Record Successfully InActive", admin.Html);
        Assert.Contains(title, admin.PostEvent("DdTeamType", "", new { DdTeamType = "ActiveStatus=0" }).Html);
    }

    static string SrcDir()
    {
        var dir = new DirectoryInfo(AppContext.BaseDirectory);
        while (!File.Exists(Path.Combine(dir.FullName, "src", "CyleVio.csproj"))) dir = dir.Parent;
        return Path.Combine(dir.FullName, "src");
    }
}
