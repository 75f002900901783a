/*
 * Drives the admin pages for conference and workshop categories, conferences, workshops and forum
 * sessions through an admin session, then checks the public listing pages both as an anonymous
 * visitor and as a signed-in member. Each test instance has its own session b and a suffix u that
 * goes into every name it creates, so a search for u narrows each grid to this test's rows. The
 * static helpers find grid rows by cell text and return the posted names or values of their
 * buttons, checkboxes and drop-down options. NewCategory, NewItem and NewSession fill and submit
 * the add forms and leave b on whatever page the server returns.
 */
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using AngleSharp.Dom;

namespace Tests;

/// <summary>Conferences, workshops and forum sessions: the admin pages and the public listings.</summary>
public class EventTests
{
    /// <summary>
    /// xUnit builds a new instance for every test, so each test runs in its own admin session.
    /// </summary>
    readonly Browser b = Browser.AdminLogin();
    /// <summary>
    /// The first eight hex digits of a fresh GUID in "N" format, always lowercase with no spaces,
    /// which is why slugs such as "fair-" + u contain it unchanged.
    /// </summary>
    readonly string u = Guid.NewGuid().ToString("N")[..8];
    /// <summary>
    /// A few ASCII bytes holding a PDF header and end marker, enough to be uploaded as a .pdf
    /// document.
    /// </summary>
    static readonly byte[] Pdf = Encoding.ASCII.GetBytes("%PDF-1.4\n%%EOF\n");

    /// <summary>
    /// A data row is any tr of the grid that holds an Edit button. Header, pager and footer rows
    /// have none, so the row counts asserted below count records only.
    /// </summary>
    static IElement[] Rows(Browser b, string grid) =>
        b.Doc.QuerySelectorAll($"#{grid} tr").Where(r => r.QuerySelector("input[value='Edit']") != null).ToArray();

    /// <summary>
    /// Single throws when no row, or more than one row, has a cell whose trimmed text equals text
    /// exactly. A duplicate name therefore fails the test here instead of silently picking the
    /// wrong row.
    /// </summary>
    static IElement Row(Browser b, string grid, string text) =>
        Rows(b, grid).Single(r => r.Children.Any(td => td.TextContent.Trim() == text));

    /// <summary>
    /// Returns the name attribute of the row's button with that caption; the tests pass this name
    /// to Click to press that button.
    /// </summary>
    static string Button(Browser b, string grid, string text, string value) =>
        Row(b, grid, text).QuerySelector($"input[value='{value}']").GetAttribute("name");

    /// <summary>
    /// The chkSelect checkbox value is the record ID that the bulk actions take, comma-separated,
    /// in hdnIDData.
    /// </summary>
    static string IdOf(Browser b, string grid, string text) => Row(b, grid, text).QuerySelector("input[name=chkSelect]").GetAttribute("value");

    /// <summary>
    /// Matches select elements whose name ends with list, because the rendered names carry a
    /// container prefix such as the ctl00$ContentPlaceHolder1$ posted in full further down. It
    /// returns the value of the one option whose text is exactly text.
    /// </summary>
    static string Option(Browser b, string list, string text) =>
        b.Doc.QuerySelectorAll($"select[name$='{list}'] option").Single(o => o.TextContent.Trim() == text).GetAttribute("value");

    /// <summary>Adds a category ("conference" or "workshop") and returns its ID from the item form's list.</summary>
    string NewCategory(string kind, string name, bool active = true)
    {
        // Capitalises the first letter to build control names; for example "workshop" gives
        // txtWorkshopCategory and DdWorkshopCategory.
        string K = char.ToUpper(kind[0]) + kind[1..];
        // A null value for chkStatus stands for an unticked box, the same convention used for
        // every checkbox in these tests.
        b.Get($"/LordeRex/addupd-{kind}-category").Click("btnSave", new Dictionary<string, string> { [$"txt{K}Category"] = name, ["chkStatus"] = active ? "on" : null });
        Assert.Equal($"{K} Category Added Successfully", b.Text("lblMsg"));
        // The new ID is read from the category drop-down on the item's add form, which also shows
        // that the new category is offered there.
        return Option(b.Get($"/LordeRex/addupd-{kind}"), $"Dd{K}Category", name);
    }

    /// <summary>Adds a conference or workshop on its admin form (b is left on the list page or the refused form).</summary>
    Browser NewItem(string kind, string category, string title, bool isPublic = true, bool active = true,
        params (string Name, string FileName, byte[] Data)[] files)
    {
        string K = char.ToUpper(kind[0]) + kind[1..];
        // The price of 500 and member price of 300 are fixed, and later asserts read "500" back.
        // The ticket link contains the title so that the public page can be checked for it. Each
        // entry in files is a file input name, a file name and its bytes.
        return b.Get($"/LordeRex/addupd-{kind}").Click("btnSave", new Dictionary<string, string>
        {
            [$"Dd{K}Category"] = category, [$"txt{K}Title"] = title, [$"txt{K}Price"] = "500", [$"txt{K}PriceForMember"] = "300",
            [$"txt{K}SmallDesc"] = "About " + title, ["txtThirdPartyLink"] = "https://tickets.example/" + title,
            ["chkStatus"] = active ? "on" : null, ["chkDisplayForUserOrPublic"] = isPublic ? "on" : null,
        }, files);
    }

    /// <summary>
    /// Loads a list page and submits text through its search box and search button.
    /// </summary>
    Browser Search(string path, string text) => b.Get(path).Click("btnSearch", new { txtSerachData = text });

    [Fact]
    public void AConferenceCategoryIsAddedRefusedAsDuplicateEditedAndKeptWhileConferencesUseIt()
    {
        // The category is created active and has its ID kept for the conference added at the end.
        string id = NewCategory("conference", "Summit " + u);
        // The category add form has no display checkbox under any container prefix.
        Assert.Null(b.Get("/LordeRex/addupd-conference-category").Doc.QuerySelector("[name$=chkDisplay]"));
        // The duplicate check ignores case: "SUMMIT" is refused while "Summit" exists.
        b.Click("btnSave", new { txtConferenceCategory = "SUMMIT " + u });
        Assert.Equal("Duplicate Records", b.Text("lblError"));

        // Searching for u before Edit keeps other tests' categories out of Row.
        Search("/LordeRex/conference-category", u).Click(Button(b, "GvConferenceCategory", "Summit " + u, "Edit"));
        Assert.Equal("Summit " + u, b.Field("txtConferenceCategory"));
        // Renames the category and unticks status in one save; the fourth cell of its row then
        // reads InActive.
        b.Click("btnSave", new { txtConferenceCategory = "Congress " + u, chkStatus = (string)null });
        Assert.Equal("Conference Category Name Updated Successfully", b.Text("lblMsg"));
        Assert.Equal("InActive", Row(Search("/LordeRex/conference-category", u), "GvConferenceCategory", "Congress " + u).Children[3].TextContent.Trim());

        // The conference is filed under the category ID read before the rename, so the renamed
        // category is now in use.
        NewItem("conference", id, "Keynote " + u);
        Search("/LordeRex/conference-category", u).Click(Button(b, "GvConferenceCategory", "Congress " + u, "Delete"));
        Assert.Equal("Related Record Exist", b.Text("lblMsg"));
        // Only one row remains, so the refused delete left the category in place.
        Assert.Single(Rows(b, "GvConferenceCategory"));
    }

    [Fact]
    public void WorkshopCategoriesAreFilteredOrderedAndSwitchedOrDeletedInBulk()
    {
        // c is added inactive, which makes the totals for the two categories 2, 1 and 1.
        string a = NewCategory("workshop", u + " A"), c = NewCategory("workshop", u + " B", active: false);
        Assert.Null(b.Get("/LordeRex/addupd-workshop-category").Doc.QuerySelector("[name$=chkDisplay]"));
        Search("/LordeRex/workshop-category", u);
        // The totals are read from the page text by regex because they are not in a named label.
        Assert.Equal(("2", "1", "1"), (Regex.Match(b.Html, @"Total: (\d+)").Groups[1].Value,
            Regex.Match(b.Html, @"Active: (\d+)").Groups[1].Value, Regex.Match(b.Html, @"InActive: (\d+)").Groups[1].Value));
        // The status filter posts column=value text; "ActiveStatus=0" keeps only the inactive B,
        // and the empty value on the next step clears the filter.
        b.PostEvent(b.Name("DdTeamType"), "", new { DdTeamType = "ActiveStatus=0" });
        Assert.Equal(new[] { u + " B" }, Rows(b, "GvWorkshopCategory").Select(r => r.Children[1].TextContent.Trim()));

        b.PostEvent(b.Name("DdTeamType"), "", new { DdTeamType = "" });
        // Maps each category name to the generated name of its display-order textbox, so that both
        // boxes can be posted in a single click.
        var order = Rows(b, "GvWorkshopCategory").ToDictionary(r => r.Children[1].TextContent.Trim(), r => r.QuerySelector("input[name$=txtDisplayOrder]").GetAttribute("name"));
        // The grid lists rows by display order ascending, so B with 8000 moves above A with 9000.
        b.Click("btnUpdateOrder", new Dictionary<string, string> { [order[u + " A"]] = "9000", [order[u + " B"]] = "8000" });
        Assert.Equal(new[] { u + " B", u + " A" }, Rows(b, "GvWorkshopCategory").Select(r => r.Children[1].TextContent.Trim()));
        // The box name is read again from the re-rendered grid rather than taken from order.
        string box = Row(b, "GvWorkshopCategory", u + " A").QuerySelector("input[name$=txtDisplayOrder]").GetAttribute("name");
        b.Click("btnUpdateOrder", new Dictionary<string, string> { [box] = "x" });
        // A non-numeric order produces the standard .NET FormatException message, and A still
        // shows 9000, so the failed update changed nothing.
        Assert.Equal("Input string was not in a correct format.", b.Text("lblError"));
        Assert.Equal("9000", Row(b, "GvWorkshopCategory", u + " A").QuerySelector("input[name$=txtDisplayOrder]").GetAttribute("value"));

        // Both IDs are sent comma-separated; once both are active the inactive count is 0.
        b.Click("btnActive", new { hdnIDData = a + "," + c });
        Assert.Equal("Record Successfully Active", b.Text("lblMsg"));
        Assert.Equal("0", Regex.Match(b.Html, @"InActive: (\d+)").Groups[1].Value);
        b.Click("btnInActive", new { hdnIDData = c });
        Assert.Equal("Record Successfully InActive", b.Text("lblMsg"));

        // A is now used by a workshop. A bulk delete of A is refused with its message in lblError,
        // while deleting c succeeds and leaves only A.
        NewItem("workshop", a, "Lab " + u);
        Search("/LordeRex/workshop-category", u).Click("btnDelete", new { hdnIDData = a });
        Assert.Equal("Related Record Exist", b.Text("lblError"));
        b.Click("btnDelete", new { hdnIDData = c });
        Assert.Equal("Record Successfully Delete", b.Text("lblMsg"));
        Assert.Equal(new[] { u + " A" }, Rows(b, "GvWorkshopCategory").Select(r => r.Children[1].TextContent.Trim()));
    }

    [Fact]
    public void AConferenceIsAddedWithItsFilesEditedAndRefusedAsDuplicateInItsCategory()
    {
        string cat = NewCategory("conference", "Expo " + u);
        // Four uploads: a thumbnail, a large image and two documents. Each tuple's first value
        // must equal the name of the form's file input.
        NewItem("conference", cat, "Fair " + u, true, true,
            ("ThumbImg1", "t.png", Browser.Png), ("LargeImg1", "l.jpeg", Browser.Png), ("Dodument", "toc.pdf", Pdf), ("Dodument1", "b.pdf", Pdf));
        // After a successful add, the form sends the browser to the conference list.
        Assert.EndsWith("/LordeRex/conference", b.Url.AbsolutePath);
        Assert.Equal("Record Added Successfully", b.Text("lblMsg"));

        // Stored files are named from the slug followed by the category ID. For example, u =
        // 1a2b3c4d and cat = 7 give fair-1a2b3c4d7, and a suffix then tells the files apart.
        string stem = $"fair-{u}{cat}";
        Search("/LordeRex/conference", u).Click(Button(b, "GvConferenceData", "Fair " + u, "Edit"));
        Assert.Equal(("fair-" + u, cat, "500"), (b.Field("txtTitleURL"), b.Field("DdConferenceCategory"), b.Field("txtConferencePrice")));
        Assert.Equal(stem + "-table-of-contents.pdf", b.Text("lblDoc"));
        Assert.Equal(stem + "-brochure.pdf", b.Text("lblDoc1"));
        // The thumbnail keeps .png, the large image becomes -l.jpg although it was uploaded as
        // .jpeg, and the documents get fixed suffixes. Each file must appear on the edit page and
        // be served to a fresh browser with no login.
        foreach (var f in new[] { ".png", "-l.jpg", "-table-of-contents.pdf", "-brochure.pdf" })
        {
            Assert.Contains("ConferenceImage/" + stem + f, b.Html);
            Assert.Equal(System.Net.HttpStatusCode.OK, new Browser().Get("/DALTAVOImages/ConferenceImage/" + stem + f).Status);
        }

        // hndImage101 = "1" is posted with the price change. Afterwards lblDoc1 (the brochure) is
        // empty, while the table of contents and the thumbnail remain.
        b.Click("btnSave", new { txtConferencePrice = "750", hndImage101 = "1" });
        Assert.Equal("File updated Successfully", b.Text("lblMsg"));
        Search("/LordeRex/conference", u).Click(Button(b, "GvConferenceData", "Fair " + u, "Edit"));
        Assert.Equal("750", b.Field("txtConferencePrice"));
        Assert.Equal(stem + "-table-of-contents.pdf", b.Text("lblDoc"));
        Assert.Null(b.Text("lblDoc1"));
        Assert.Contains("ConferenceImage/" + stem + ".png", b.Html);

        // A title that differs only in case is refused on add. Renaming a second conference to an
        // existing title is refused on update with a different message.
        NewItem("conference", cat, "FAIR " + u);
        Assert.Equal("Title Already Exists in the same category", b.Text("lblError"));
        NewItem("conference", cat, "Show " + u);
        Search("/LordeRex/conference", u).Click(Button(b, "GvConferenceData", "Show " + u, "Edit")).Click("btnSave", new { txtConferenceTitle = "Fair " + u });
        Assert.Equal("Conference Title Already Exists in the same category", b.Text("lblError"));
    }

    [Fact]
    public void ConferencesAreListedByCategoryAndStatusSortedPagedSwitchedInBulkAndDeleted()
    {
        string north = NewCategory("conference", "North " + u), south = NewCategory("conference", "South " + u);
        // Ten conferences, N00 to N09, plus S make 11, one more than the grid's page of 10 rows.
        for (int i = 0; i <= 9; i++) NewItem("conference", north, $"{u} N{i:00}");
        // S is the only inactive and the only members-only conference, which gives both counts of
        // 1.
        NewItem("conference", south, u + " S", isPublic: false, active: false);
        Search("/LordeRex/conference", u);
        Assert.Equal("Total no of Conference : 11", b.Text("lblTotalNoOFStore"));
        Assert.Equal(10, Rows(b, "GvConferenceData").Length);
        Assert.Equal(("1", "1"), (Regex.Match(b.Html, @"InActive: (\d+)").Groups[1].Value, Regex.Match(b.Html, @"Members only: (\d+)").Groups[1].Value));

        // After this sort S comes first and N00 is alone on page 2, so the titles run in
        // descending order: S, N09 … N01 on page 1, then N00.
        b.PostEvent("GvConferenceData", "Sort$ConferenceTitle");
        Assert.Equal(u + " S", Rows(b, "GvConferenceData")[0].Children[1].TextContent.Trim());
        b.PostEvent("GvConferenceData", "Page$2");
        Assert.Equal(new[] { u + " N00" }, Rows(b, "GvConferenceData").Select(r => r.Children[1].TextContent.Trim()));

        // Filtering on south leaves only S, whose ID is read for the bulk actions.
        b.PostEvent(b.Name("DdConferenceCategory"), "", new { DdConferenceCategory = south });
        string s = IdOf(b, "GvConferenceData", u + " S");
        // S is inactive, so filtering for active shows no rows.
        b.PostEvent(b.Name("DdTeamType"), "", new { DdTeamType = "ActiveStatus=1" });
        Assert.Equal("Record Not Found", b.Text("lblError"));
        b.PostEvent(b.Name("DdTeamType"), "", new { DdTeamType = "" });

        // btnAction applies the choice in DDUpdateStatus to the IDs in hdnIDData. In the seventh
        // cell, DisplayForUserOrPublic=0 shows Public and =1 shows Members.
        b.Click("btnAction", new { DDUpdateStatus = "ActiveStatus=1", hdnIDData = s });
        Assert.Equal("Record Successfully Active", b.Text("lblMsg"));
        b.Click("btnAction", new { DDUpdateStatus = "DisplayForUserOrPublic=0", hdnIDData = s });
        Assert.Equal("Record Successfully Public", b.Text("lblMsg"));
        Assert.Equal("Public", Row(b, "GvConferenceData", u + " S").Children[6].TextContent.Trim());
        b.Click("btnAction", new { DDUpdateStatus = "DisplayForUserOrPublic=1", hdnIDData = s });
        Assert.Equal("Members", Row(b, "GvConferenceData", u + " S").Children[6].TextContent.Trim());
        // This bulk "Delete" choice leaves the row in place and shows S as InActive in the sixth
        // cell; only the row's own Delete button removes it.
        b.Click("btnAction", new { DDUpdateStatus = "Delete", hdnIDData = s });
        Assert.Equal("InActive", Row(b, "GvConferenceData", u + " S").Children[5].TextContent.Trim());

        b.Click(Button(b, "GvConferenceData", u + " S", "Delete"));
        Assert.Equal("Record Successfully Deleted", b.Text("lblMsg"));
        // The south category filter is still applied, so the grid is empty after the delete.
        Assert.Equal("Record Not Found", b.Text("lblError"));
    }

    /// <summary>
    /// The public listings show each title as a link inside an h3.
    /// </summary>
    static string[] Titles(Browser p) => p.Doc.QuerySelectorAll("h3 a").Select(a => a.TextContent.Trim()).ToArray();

    [Fact]
    public void VisitorsSeePublicConferencesOfTheChosenCategoryAndMembersAlsoTheMembersOnlyOnes()
    {
        // Of the four conferences, only Open is public, active and in cat. Closed is members-only,
        // Draft is inactive and Elsewhere is in another category.
        string cat = NewCategory("conference", "Forum " + u), other = NewCategory("conference", "Other " + u);
        NewItem("conference", cat, "Open " + u, files: ("ThumbImg1", "t.png", Browser.Png));
        NewItem("conference", cat, "Closed " + u, isPublic: false);
        NewItem("conference", cat, "Draft " + u, active: false);
        NewItem("conference", other, "Elsewhere " + u);

        var visitor = new Browser().Get("/conferences");
        visitor.PostEvent(visitor.Name("DDConferenceCategory"), "", new { DDConferenceCategory = cat });
        Assert.Equal(new[] { "Open " + u }, Titles(visitor));
        // The public image URL uses the same lowercase slug plus category ID naming as the admin
        // side.
        Assert.Contains($"/DALTAVOImages/ConferenceImage/open-{u}{cat}.png", visitor.Html);
        Assert.Contains("https://tickets.example/Open " + u, visitor.Html);

        // A member also sees Closed. The titles are sorted before comparing because the listing's
        // own order is not asserted.
        var member = MemberTests.SignedInMember().Member.Get("/conferences");
        member.PostEvent(member.Name("DDConferenceCategory"), "", new { DDConferenceCategory = cat });
        Assert.Equal(new[] { "Closed " + u, "Open " + u }, Titles(member).OrderBy(t => t));
    }

    [Fact]
    public void TheConferenceListStartsAtTheFirstPageWhenTheCategoryChanges()
    {
        string many = NewCategory("conference", "Many " + u), one = NewCategory("conference", "One " + u);
        // 21 conferences leave one title on the second page, so the listing shows 20 per page.
        for (int i = 0; i < 21; i++) NewItem("conference", many, $"{u} C{i:00}");
        NewItem("conference", one, "Lone " + u);
        var v = new Browser().Get("/conferences");
        v.PostEvent(v.Name("DDConferenceCategory"), "", new { DDConferenceCategory = many });
        v.Follow(v.Doc.QuerySelector("a[id$=lbNext]"));
        Assert.Single(Titles(v));
        // After moving to page 2, changing to the single-item category must show Lone. If the page
        // index were carried over, that category would show an empty second page.
        v.PostEvent(v.Name("DDConferenceCategory"), "", new { DDConferenceCategory = one });
        Assert.Equal(new[] { "Lone " + u }, Titles(v));
    }

    [Fact]
    public void AWorkshopIsAddedWithItsSlugAndFilesAndItsListingPagesAndStartsAgainOnACategoryChange()
    {
        string many = NewCategory("workshop", "Many " + u), one = NewCategory("workshop", "One " + u), hidden = NewCategory("workshop", "Hidden " + u);
        // Posting the title field's change event fills txtTitleURL with the slug: lowercase, with
        // spaces turned into hyphens.
        b.Get("/LordeRex/addupd-workshop").PostEvent("txtWorkshopTitle", "", new { txtWorkshopTitle = "Deep Dive " + u });
        Assert.Equal("deep-dive-" + u, b.Field("txtTitleURL"));
        // A thumbnail named .gif and only the brochure document; the stored image keeps the .gif
        // extension.
        NewItem("workshop", one, "Deep Dive " + u, true, true, ("ThumbImg1", "t.gif", Browser.Png), ("Dodument1", "b.pdf", Pdf));
        Assert.Equal("Record Added Successfully", b.Text("lblMsg"));
        Search("/LordeRex/workshop", u).Click(Button(b, "GvWorkshopData", "Deep Dive " + u, "Edit"));
        Assert.Equal("deep-dive-" + u, b.Field("txtTitleURL"));
        Assert.Equal($"deep-dive-{u}{one}-brochure.pdf", b.Text("lblDoc1"));
        // Workshop files are served from their own folder, under the same slug-plus-category
        // naming.
        Assert.Equal(System.Net.HttpStatusCode.OK, new Browser().Get($"/GalveNex/WorkshopImage/deep-dive-{u}{one}.gif").Status);
        // The lowercase title is refused as a duplicate in the same category.
        NewItem("workshop", one, "deep dive " + u);
        Assert.Equal("Title Already Exists in the same category", b.Text("lblError"));

        for (int i = 0; i < 21; i++) NewItem("workshop", many, $"{u} W{i:00}");
        NewItem("workshop", hidden, "Members " + u, isPublic: false);
        var v = new Browser().Get("/workshops");
        v.PostEvent(v.Name("DDWorkshopCategory"), "", new { DDWorkshopCategory = many });
        Assert.Equal(20, Titles(v).Length);
        // The page link whose text is "2" leads to the single remaining title.
        v.Follow(v.Doc.QuerySelectorAll("a[id$=lbPaging]").Single(a => a.TextContent == "2"));
        Assert.Single(Titles(v));

        v.PostEvent(v.Name("DDWorkshopCategory"), "", new { DDWorkshopCategory = one });
        Assert.Equal(new[] { "Deep Dive " + u }, Titles(v));
        Assert.Contains($"/GalveNex/WorkshopImage/deep-dive-{u}{one}-brochure.pdf", v.Html);
        // With only one result the pager panel is not rendered; it comes back for the many
        // category.
        Assert.Null(v.Doc.QuerySelector("[id$=PnlPaging]"));

        v.PostEvent(v.Name("DDWorkshopCategory"), "", new { DDWorkshopCategory = many });
        Assert.NotNull(v.Doc.QuerySelector("[id$=PnlPaging]"));
        // hidden holds only a members-only workshop, so a visitor sees no titles and no pager.
        v.PostEvent(v.Name("DDWorkshopCategory"), "", new { DDWorkshopCategory = hidden });
        Assert.Empty(Titles(v));
        Assert.Null(v.Doc.QuerySelector("[id$=PnlPaging]"));
        // The full control name with its container prefix is posted directly here, instead of
        // being looked up through Name.
        Assert.Equal(new[] { "Members " + u }, Titles(MemberTests.SignedInMember().Member.Get("/workshops").PostEvent("ctl00$ContentPlaceHolder1$DDWorkshopCategory", "", new { DDWorkshopCategory = hidden })));
    }

    /// <summary>
    /// The date is formatted as MM/dd/yyyy with the invariant culture, so the month and day order
    /// does not depend on the test machine. days is an offset from today, so a negative value gives
    /// a past session. textarea1 carries the HTML body.
    /// </summary>
    Browser NewSession(string title, int days, bool isPublic = true, bool active = true, params (string Name, string FileName, byte[] Data)[] files) =>
        b.Get("/LordeRex/addupd-forum-sessions").Click("btnSave", new Dictionary<string, string>
        {
            ["txtForumSessionsTitle"] = title, ["txtForumSessionsDate"] = DateTime.Today.AddDays(days).ToString("MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture),
            ["txtForumSessionsTime"] = "10:00 AM", ["txtForumSessionsSpeaker"] = "Dr. Rao", ["txtForumSessionsLocation"] = "https://maps.example/hall",
            ["txtSmallDescription"] = "Short " + title, ["textarea1"] = "<p>Body of " + title + "</p>", ["txtDisplayOrder"] = "1",
            ["txtMetaTitle"] = "Meta title " + title, ["txtMetaDescriptions"] = "Meta description " + title,
            ["chkStatus"] = active ? "on" : null, ["chkDisplayForUserOrPublic"] = isPublic ? "on" : null,
        }, files);

    [Fact]
    public void AForumSessionIsAddedEditedShownAtItsAddressAndRefusedAsDuplicate()
    {
        // The thumbnail and large image are uploaded together; after a successful add the browser
        // is on the session list.
        NewSession("Talk " + u, 30, files: new[] { ("ThumbImg1", "t.png", Browser.Png), ("LargeImg1", "l.png", Browser.Png) });
        Assert.EndsWith("/LordeRex/forum-sessions", b.Url.AbsolutePath);
        Assert.Equal("Record Added Successfully", b.Text("lblMsg"));
        NewSession("TALK " + u, 5);
        // The duplicate title check ignores case.
        Assert.Equal("News Event Title Already Exists", b.Text("lblError"));

        Search("/LordeRex/forum-sessions", u).Click(Button(b, "GvForumSessions", "Talk " + u, "Edit"));
        // The slug is read from txtForumSessionssTitleUrl, and the date comes back in the format
        // it was posted in.
        Assert.Equal(("talk-" + u, "Dr. Rao", DateTime.Today.AddDays(30).ToString("MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture)),
            (b.Field("txtForumSessionssTitleUrl"), b.Field("txtForumSessionsSpeaker"), b.Field("txtForumSessionsDate")));
        b.Click("btnSave", new { txtForumSessionsSpeaker = "Prof. Sen" });
        Assert.Equal("Record Updated Successfully", b.Text("lblMsg"));

        // The session page is served at the site root under its slug.
        var page = new Browser().Get("/talk-" + u);
        Assert.Equal("Talk " + u, page.Doc.QuerySelector("h1").TextContent.Trim());
        Assert.Contains("Prof. Sen", page.Html);
        // The page shows the date in long form: day name, day, month name and year.
        Assert.Contains(DateTime.Today.AddDays(30).ToString("dddd, dd MMMM yyyy", System.Globalization.CultureInfo.InvariantCulture), page.Html);
        Assert.Contains("Body of Talk " + u, page.Html);
        Assert.Contains("https://maps.example/hall", page.Html);
        // Only the folder and extension of the image are checked; the stored name is matched
        // loosely with \w+.
        Assert.Matches(@"/GalveNex/ForumSessionssImage/\w+\.png", page.Html);
        Assert.Equal("Meta title Talk " + u, page.Doc.Title);
        // The meta description must not appear in the visible body text.
        Assert.DoesNotContain("Meta description Talk " + u, page.Doc.Body.TextContent);

        // An unknown slug ends on /something-went-wrong. ToLower makes the path comparison ignore
        // case.
        Assert.Equal("/something-went-wrong", new Browser().Get("/no-session-" + u).Url.AbsolutePath.ToLower());
    }

    [Fact]
    public void UpcomingForumSessionsAreListedForTheirAudienceAndPutOnTheHomePageInBulk()
    {
        // The sessions are due today, tomorrow (members-only), yesterday, tomorrow (inactive),
        // plus seven inactive ones 400 days ago. Only Soon is upcoming, public and active.
        NewSession("Soon " + u, 0);
        NewSession("Inner " + u, 1, isPublic: false);
        NewSession("Past " + u, -1);
        NewSession("Off " + u, 1, active: false);
        for (int i = 0; i < 7; i++) NewSession($"Old{i} " + u, -400, active: false); // 11 in all, more than a page
        // Keeping only titles that end with u ignores other tests' sessions on the shared listing.
        Assert.Equal(new[] { "Soon " + u }, Titles(new Browser().Get("/forum-session")).Where(t => t.EndsWith(u)));
        Assert.Equal(new[] { "Soon " + u, "Inner " + u }, Titles(MemberTests.SignedInMember().Member.Get("/forum-session")).Where(t => t.EndsWith(u)));
        // The page of the members-only session sends an anonymous visitor to the error page.
        Assert.Equal("/something-went-wrong", new Browser().Get("/inner-" + u).Url.AbsolutePath.ToLower());

        Search("/LordeRex/forum-sessions", u);
        // All 11 sessions match the search, and none is on the home page yet.
        Assert.Equal(("11", "0"), (Regex.Match(b.Html, @"Total: (\d+)").Groups[1].Value, Regex.Match(b.Html, @"On home: (\d+)").Groups[1].Value));
        Assert.Equal("Total no of Forum Sessions : 11", b.Text("lblTotalNoOFStore"));
        // Two IDs sent comma-separated are put on the home page, which raises the count to 2.
        b.Click("btnAction", new { DDUpdateStatus = "DisplayOnHome=1", hdnIDData = IdOf(b, "GvForumSessions", "Soon " + u) + "," + IdOf(b, "GvForumSessions", "Past " + u) });
        Assert.Equal("Record Successfully Display On Home", b.Text("lblMsg"));
        Assert.Equal("2", Regex.Match(b.Html, @"On home: (\d+)").Groups[1].Value);
        b.Click("btnAction", new { DDUpdateStatus = "DisplayForUserOrPublic=1", hdnIDData = IdOf(b, "GvForumSessions", "Soon " + u) }); // bulk "User": members only
        Assert.Equal(("Record Successfully User", "Members"), (b.Text("lblMsg"), Row(b, "GvForumSessions", "Soon " + u).Children[6].TextContent.Trim()));
        b.Click(Button(b, "GvForumSessions", "Past " + u, "Delete"));
        Assert.Equal("Record Successfully Deleted", b.Text("lblMsg"));
        // After Past is deleted, 10 rows remain, exactly one full grid page.
        Assert.Equal(10, Rows(b, "GvForumSessions").Length);
    }
}
