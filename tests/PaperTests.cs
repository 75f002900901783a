/*
 * Exercises both paper kinds through one Kind record, whose fields build the admin routes, form
 * field names, grid ids, public paths and image folder, so each theory runs the same steps for
 * either kind. Helpers create user types, categories and papers through the admin pages. They read
 * IDs back from the editor's category select and the paper grid. Each test tags its names with a
 * fresh id, so searches and counts see only its own records. The public side is checked as a
 * visitor and as members with and without a user type: on the lists and detail pages, on Insights'
 * wishlist hearts and through the search service's JSON reply.
 */
using System.Text;
using System.Text.RegularExpressions;
using AngleSharp.Dom;

namespace Tests;

/// <summary>
/// Analysis and opinion papers and conclusion papers: the admin's categories and papers, the public lists and
/// detail pages, Insights with the wishlist, and the site search (WebService2.asmx).
/// </summary>
public class PaperTests
{
    /// <summary>The two kinds of paper: class-name stem, admin route stem, public list, public detail prefix, image folder.</summary>
    public record Kind(string K, string Route, string List, string Detail, string Folder);
    /// <summary>
    /// K is the stem of names such as txtAnalysisAndOpinionPaperTitle and
    /// GvAnalysisAndOpinionPaperData.
    /// </summary>
    static readonly Kind Analysis = new("AnalysisAndOpinionPaper", "analysis-and-opinion-paper", "/analysis-and-opinion-papers", "/analysis/", "AnalysisAndOpinionPaperImage");
    static readonly Kind Conclusion = new("ConclusionPaper", "conclusion-paper", "/conclusion-papers", "/conclusion/", "ConclusionPaperImage");
    /// <summary>
    /// Any name other than "analysis" yields the conclusion kind.
    /// </summary>
    static Kind Of(string name) => name == "analysis" ? Analysis : Conclusion;

    static string Tag() => Guid.NewGuid().ToString("N")[..10];
    /// <summary>
    /// Turns each run of characters other than letters, digits and underscore into one space, then
    /// trims, lowers and hyphenates. "Solar 1a2b" gives "solar-1a2b", and "Oil &amp; Gas 2024!"
    /// gives "oil-gas-2024", unlike the "oil-and-gas-2024" the site makes for that title.
    /// </summary>
    static string Slug(string s) => Regex.Replace(s, "[^a-zA-Z0-9_]+", " ").Trim().ToLower().Replace(" ", "-");

    /// <summary>
    /// The field name depends on the kind, so a dictionary is posted rather than an anonymous
    /// object; the category is saved active.
    /// </summary>
    static Browser AddCategory(Browser b, Kind k, string name) =>
        b.Get($"/LordeRex/addupd-{k.Route}-category").Click("btnSave", new Dictionary<string, string> { [$"txt{k.K}Category"] = name, ["chkStatus"] = "on" });

    /// <summary>The category's ID, from the paper page's category list.</summary>
    static string CategoryId(Browser b, Kind k, string name) =>
        b.Get($"/LordeRex/addupd-{k.Route}").Doc.QuerySelectorAll($"select[name=Dd{k.K}Category] option").First(o => o.TextContent == name).GetAttribute("value");

    /// <summary>Adds a paper (active; for everyone unless a user type is given) and returns the page the save led to.</summary>
    static Browser AddPaper(Browser b, Kind k, string categoryId, string title, string userType = null, bool image = false)
    {
        // The editor is loaded first so the save posts from its form.
        b.Get($"/LordeRex/addupd-{k.Route}");
        var fields = new Dictionary<string, string>
        {
            [$"Dd{k.K}Category"] = categoryId, [$"txt{k.K}Title"] = title, ["txtTitleURL"] = Slug(title), ["chkStatus"] = "on",
            [$"txt{k.K}SmallDesc"] = "About " + title, ["textarea1"] = "<p>Body of " + title + "</p>",
            ["chkDisplayForUserOrPublic"] = userType == null ? "on" : null,
        };
        if (userType != null) fields[UserTypeBox(b, userType)] = "on";
        // With image set, the shared PNG bytes go into ThumbImg1 as t.png.
        return image ? b.Click("btnSave", fields, ("ThumbImg1", "t.png", Browser.Png)) : b.Click("btnSave", fields);
    }

    /// <summary>
    /// The label's for attribute gives the checkbox's id, and the box's name is what the post
    /// needs.
    /// </summary>
    static string UserTypeBox(Browser b, string userType) =>
        b.Doc.GetElementById(b.Doc.QuerySelectorAll("label").First(l => l.TextContent == userType).GetAttribute("for")).GetAttribute("name");

    /// <summary>
    /// Searching by the test's tag keeps other tests' papers out of the grid.
    /// </summary>
    static Browser ListPapers(Browser b, Kind k, string search) => b.Get($"/LordeRex/{k.Route}").Click("btnSearch", new { txtSerachData = search });

    /// <summary>
    /// Only data rows hold a chkSelect box, which leaves header and pager rows out.
    /// </summary>
    static IElement[] Rows(Browser b, Kind k) => b.Doc.QuerySelectorAll($"#Gv{k.K}Data tr").Where(r => r.QuerySelector("input[name=chkSelect]") != null).ToArray();
    static string[] Titles(Browser b, Kind k) => Rows(b, k).Select(r => r.Children[1].TextContent.Trim()).ToArray();
    /// <summary>
    /// The chkSelect box's value is the paper's ID, and the title is in the row's second cell.
    /// </summary>
    static string PaperId(Browser b, Kind k, string title) =>
        Rows(b, k).First(r => r.Children[1].TextContent.Trim() == title).QuerySelector("input[name=chkSelect]").GetAttribute("value");

    static string AddUserType(string name)
    {
        // Returns the name so callers can use it both as a paper's user type and as a member's
        // type.
        Browser.AdminLogin().Get("/LordeRex/addupd-user-type").Click("btnSave", new { txtUserType = name, txtDisplayOrder = "1", chkStatus = "on" });
        return name;
    }

    [Theory]
    [InlineData("analysis", "AnalysisAndOpinionPaper Category", "Total no of Analysis & Opinion Paper Category : 1")]
    [InlineData("conclusion", "ConclusionPaper Category", "Total no of Conclusion Paper Category : 1")]
    public void AdminAddsRenamesAndDeletesCategoriesOnceForEachName(string kind, string msg, string total)
    {
        var k = Of(kind);
        var tag = Tag();
        var b = AddCategory(Browser.AdminLogin(), k, "Energy " + tag);
        Assert.EndsWith($"/LordeRex/{k.Route}-category", b.Url.AbsolutePath);
        Assert.Equal(msg + " Added Successfully", b.Text("lblMsg"));
        // The same name in capitals is refused, so names are compared without regard to case.
        Assert.Equal("Duplicate Records", AddCategory(b, k, "ENERGY " + tag).Text("lblError"));

        b.Get($"/LordeRex/{k.Route}-category").Click("btnSearch", new { txtSerachData = tag });
        // With the unique tag, the search finds only the one category added.
        Assert.Equal(total, b.Text("lblTotalNoOFStore"));
        // The grid's order box has a generated name, so the name is read from the page and used as
        // the key.
        b.Click("btnUpdateOrder", new Dictionary<string, string> { [b.Doc.QuerySelector("input[name$=txtDisplayOrder]").GetAttribute("name")] = "999" });
        b.Follow(b.Doc.QuerySelector("a[id$=lnkEdit]"));
        Assert.Equal(("Energy " + tag, "999"), (b.Field($"txt{k.K}Category"), b.Field("txtDisplayOrder")));
        b.Click("btnSave", new Dictionary<string, string> { [$"txt{k.K}Category"] = "Power " + tag });
        Assert.Equal(msg + " Name Updated Successfully", b.Text("lblMsg"));
        // After the rename the old name is free to add again, which sets up a rename clash.
        AddCategory(b, k, "Energy " + tag);
        // Renaming Energy to the existing Power name is refused with an error text of its own.
        b.Get($"/LordeRex/addupd-{k.Route}-category?ID=" + CategoryId(b, k, "Energy " + tag)).Click("btnSave", new Dictionary<string, string> { [$"txt{k.K}Category"] = "Power " + tag });
        Assert.Equal("Dupicate Record", b.Text("lblError"));

        // A category with papers stays; an empty one goes.
        AddPaper(b, k, CategoryId(b, k, "Power " + tag), "Grid " + tag);
        // Searching again lists both categories, now with a paper in Power.
        b.Get($"/LordeRex/{k.Route}-category").Click("btnSearch", new { txtSerachData = tag });
        // Skips rows with fewer than two cells so that Children[1] exists.
        IElement Row(string name) => b.Doc.QuerySelectorAll("tr").First(r => r.Children.Length > 1 && r.Children[1].TextContent.Trim() == name);
        b.Follow(Row("Power " + tag).QuerySelector("a[id$=lnkDelete]"));
        Assert.Equal("Related Record Exist", b.Text("lblMsg"));
        // The category refused for deletion can still be made inactive, with its ID passed in the
        // hidden field.
        b.Click("btnInActive", new { hdnIDData = Row("Power " + tag).QuerySelector("input[name=chkSelect]").GetAttribute("value") });
        Assert.Equal("Record Successfully InActive", b.Text("lblMsg"));
        Assert.Contains("Inactive", Row("Power " + tag).TextContent);
        // Energy has no papers and is deleted outright.
        b.Follow(Row("Energy " + tag).QuerySelector("a[id$=lnkDelete]"));
        Assert.Equal("Record Successfully Deleted", b.Text("lblMsg"));
        Assert.DoesNotContain("Energy " + tag, b.Html);
    }

    [Theory]
    [InlineData("analysis", "AnalysisAndOpinionPaper Title Already Exists in the same category")]
    [InlineData("conclusion", "ConclusionPaper Title Already Exists in the same category")]
    public void AdminAddsAndEditsPapersWithImagesAndUserTypesOnceForEachTitleInACategory(string kind, string duplicateOnUpdate)
    {
        var k = Of(kind);
        var tag = Tag();
        var gold = AddUserType("Gold " + tag);
        var b = AddCategory(Browser.AdminLogin(), k, "Cat " + tag);
        var cat = CategoryId(b, k, "Cat " + tag);
        // Posting the title box's change event makes the page fill the URL box, writing "&" as
        // "and" and dropping the "!".
        b.PostEvent($"txt{k.K}Title", "", new Dictionary<string, string> { [$"txt{k.K}Title"] = "Oil & Gas 2024!" });
        Assert.Equal("oil-and-gas-2024", b.Field("txtTitleURL"));
        // This paper is for the Gold type only and carries an image.
        AddPaper(b, k, cat, "Solar " + tag, userType: gold, image: true);
        Assert.EndsWith($"/LordeRex/{k.Route}", b.Url.AbsolutePath);
        Assert.Equal("Record Added Successfully", b.Text("lblMsg"));
        // The same title in capitals in the same category is refused on add.
        Assert.Equal("Title Already Exists in the same category", AddPaper(b, k, cat, "SOLAR " + tag).Text("lblError"));
        // Wind exists only for the rename clash at the end.
        AddPaper(b, k, cat, "Wind " + tag);

        // The new paper's own user type is ticked, and its image is on disk where the public pages read it.
        var id = PaperId(ListPapers(b, k, tag), k, "Solar " + tag);
        b.Get($"/LordeRex/addupd-{k.Route}?ID={id}");
        Assert.Equal("Solar " + tag, b.Field($"txt{k.K}Title"));
        Assert.NotNull(b.Doc.QuerySelector($"input[name='{UserTypeBox(b, gold)}'][checked]"));
        // The stored name is the slug of title plus category ID, under GalveNex in the source
        // tree. With tag "1a2b" and category "57" it is solar-1a2b57.png.
        var image = Path.Combine(ReportPaymentTests.SrcDir(), "GalveNex", k.Folder, Slug("Solar " + tag + cat) + ".png");
        Assert.True(File.Exists(image));
        Assert.EndsWith($"/GalveNex/{k.Folder}/" + Path.GetFileName(image), b.Doc.QuerySelector("img[id=Image1]").GetAttribute("src"));

        // A new image of the same name replaces the old one and stays.
        b.Click("btnSave", new Dictionary<string, string> { [UserTypeBox(b, gold)] = null, ["txtMetaTitle"] = "Meta " + tag }, ("ThumbImg1", "new.png", Browser.Png));
        Assert.Equal("File updated Successfully", b.Text("lblMsg"));
        Assert.True(File.Exists(image));
        b.Get($"/LordeRex/addupd-{k.Route}?ID={id}");
        Assert.Equal("Meta " + tag, b.Field("txtMetaTitle"));
        // Posting null for the Gold box leaves it unticked after the save.
        Assert.Null(b.Doc.QuerySelector($"input[name='{UserTypeBox(b, gold)}'][checked]"));
        // Renaming to Wind's title collides on update, and that message names the kind, unlike the
        // add message.
        b.Click("btnSave", new Dictionary<string, string> { [$"txt{k.K}Title"] = "Wind " + tag });
        Assert.Equal(duplicateOnUpdate, b.Text("lblError"));
    }

    [Theory]
    [InlineData("analysis")]
    [InlineData("conclusion")]
    public void ThePaperListFiltersSearchesSortsPagesDeletesAndActsInBulk(string kind)
    {
        var k = Of(kind);
        var tag = Tag();
        var b = AddCategory(Browser.AdminLogin(), k, "A " + tag);
        AddCategory(b, k, "B " + tag);
        var (a, c) = (CategoryId(b, k, "A " + tag), CategoryId(b, k, "B " + tag));
        // Eleven papers, P00 to P10, in A and one in B make 12, two more than a ten-row page.
        for (var i = 0; i < 11; i++) AddPaper(b, k, a, $"P{i:00} {tag}");
        AddPaper(b, k, c, "Q " + tag);

        ListPapers(b, k, tag);
        Assert.Equal(10, Titles(b, k).Length);
        Assert.Contains($"Total no. of {(kind == "analysis" ? "Analysis & Opinion" : "Conclusion")} Paper : 12", b.Html);
        b.PostEvent($"Gv{k.K}Data", $"Sort${k.K}Title"); // the first sort is descending
        // Descending, "Q …" sorts before every "P…" title.
        Assert.Equal("Q " + tag, Titles(b, k)[0]);
        b.PostEvent($"Gv{k.K}Data", "Page$2");
        // Page 1 holds Q and then P10 down to P02, ten rows, so page 2 holds P01 then P00.
        Assert.Equal(new[] { $"P01 {tag}", $"P00 {tag}" }, Titles(b, k));

        // The category filter, alone and with the status filter.
        b.Get($"/LordeRex/{k.Route}").PostEvent($"Dd{k.K}Category", "", new Dictionary<string, string> { [$"Dd{k.K}Category"] = c });
        Assert.Equal(new[] { "Q " + tag }, Titles(b, k));
        // Adding the inactive-status filter finds nothing, since each paper was saved active.
        b.PostEvent("DdTeamType", "", new { DdTeamType = "ActiveStatus=0" });
        Assert.Equal("Record Not Found", b.Text("lblError"));

        // Bulk: inactive and members only, with the counts; then delete one row.
        b.PostEvent($"Dd{k.K}Category", "", new Dictionary<string, string> { [$"Dd{k.K}Category"] = a, ["DdTeamType"] = "" });
        // The first two rows' IDs, joined by commas, are the targets of the bulk actions.
        var ids = string.Join(",", Rows(b, k).Take(2).Select(r => r.QuerySelector("input[name=chkSelect]").GetAttribute("value")));
        b.Click("btnAction", new { DDUpdateStatus = "ActiveStatus=0", hdnIDData = ids });
        Assert.Equal("Record Successfully InActive", b.Text("lblMsg"));
        // Of A's 11 papers, 2 are now inactive and 9 active.
        Assert.Equal(("11", "9", "2"), (Count(b, "Total"), Count(b, "active"), Count(b, "inactive")));
        b.Click("btnAction", new { DDUpdateStatus = "DisplayForUserOrPublic=1", hdnIDData = ids });
        Assert.Equal("Record Successfully User", b.Text("lblMsg"));
        // The same two become members only, leaving 9 for everyone.
        Assert.Equal(("9", "2"), (Count(b, "for everyone"), Count(b, "members only")));
        if (kind == "analysis")
        {
            b.Click("btnAction", new { DDUpdateStatus = "DisplayOnHome=1", hdnIDData = ids });
            Assert.Equal(("Record Successfully Display On Home", "2"), (b.Text("lblMsg"), Count(b, "on home")));
        }
        b.Follow(Rows(b, k)[0].QuerySelector("a[id$=lnkDelete]"));
        Assert.Equal("Record Successfully Deleted", b.Text("lblMsg"));
        // After one deletion A holds 10 papers, exactly a full page.
        Assert.Equal(10, Titles(b, k).Length);
    }

    /// <summary>A count from the list's totals line ("label: n").</summary>
    static string Count(Browser b, string label) =>
        Regex.Match(b.Doc.QuerySelector("#PnlTotalData").TextContent, @"(?:^|[\s,])" + label + @":\s*(\d+)").Groups[1].Value;

    [Theory]
    [InlineData("analysis", "Analysis And Opinion Paper Page Not Found")]
    [InlineData("conclusion", "Conclusion Paper Page Not Found")]
    public void VisitorsSeePublicPapersAndMembersTheirTypesPapersInTheListAndDetail(string kind, string notFound)
    {
        var k = Of(kind);
        var tag = Tag();
        var gold = AddUserType("Gold " + tag);
        var b = AddCategory(Browser.AdminLogin(), k, "Open " + tag);
        var cat = CategoryId(b, k, "Open " + tag);
        AddPaper(b, k, cat, "Public " + tag);
        AddPaper(b, k, cat, "Members " + tag, userType: gold);

        // Checks the list's heading, then changes the category select, posting under the control's
        // name from v.Name with the short name as field key. Returns the titles of the listed
        // papers.
        string[] Listed(Browser v)
        {
            Assert.Equal(kind == "analysis" ? "Analysis and Opinion Papers" : "Conclusion Papers", v.Get(k.List).Doc.QuerySelector("h1").TextContent.Trim()); // CMS 5 / 4
            v.PostEvent(v.Name($"DD{k.K}Category"), "", new Dictionary<string, string> { [$"DD{k.K}Category"] = cat });
            return v.Doc.QuerySelectorAll(".paper h3").Select(h => h.TextContent.Trim()).ToArray();
        }
        var visitor = new Browser();
        Assert.Equal(new[] { "Public " + tag }, Listed(visitor));
        // A detail path is the category slug, then the title slug.
        var detail = $"{k.Detail}open-{tag}/public-{tag}";
        Assert.Equal("Public " + tag, visitor.Get(detail).Doc.QuerySelector("h1").TextContent.Trim());
        Assert.Contains("<p>Body of Public " + tag + "</p>", visitor.Html);
        // A members paper seen by a visitor, an unknown title and an unknown category each end on
        // the error page with the kind's not-found text.
        foreach (var path in new[] { $"{k.Detail}open-{tag}/members-{tag}", $"{k.Detail}open-{tag}/none-{tag}", $"{k.Detail}none-{tag}/public-{tag}" })
        {
            visitor.Get(path);
            Assert.Equal("/Something-went-wrong", visitor.Url.AbsolutePath);
            Assert.Contains(notFound, visitor.Html);
        }

        var (member, _) = MemberTests.SignedInMember(gold);
        // A Gold member sees both papers, the members paper first.
        Assert.Equal(new[] { "Members " + tag, "Public " + tag }, Listed(member));
        Assert.Equal("Members " + tag, member.Get($"{k.Detail}open-{tag}/members-{tag}").Doc.QuerySelector("h1").TextContent.Trim());
        // A member with no user type sees only the public paper.
        Assert.Equal(new[] { "Public " + tag }, Listed(MemberTests.SignedInMember().Member));
    }

    [Fact]
    public void TheConclusionListStartsAtTheFirstPageWhenTheCategoryChanges()
    {
        var tag = Tag();
        var b = AddCategory(Browser.AdminLogin(), Conclusion, "Big " + tag);
        AddCategory(b, Conclusion, "Small " + tag);
        var (big, small) = (CategoryId(b, Conclusion, "Big " + tag), CategoryId(b, Conclusion, "Small " + tag));
        // 21 papers in Big are one more than the 20 a page shows.
        for (var i = 0; i < 21; i++) AddPaper(b, Conclusion, big, $"C{i:00} {tag}");
        AddPaper(b, Conclusion, small, "Lone " + tag);

        var v = new Browser().Get(Conclusion.List);
        v.PostEvent(v.Name("DDConclusionPaperCategory"), "", new { DDConclusionPaperCategory = big });
        Assert.Equal(20, v.Doc.QuerySelectorAll(".paper").Length);
        // The next page holds only C00, the one left over.
        v.Follow(v.Doc.QuerySelector("a[id$=lbNext]"));
        Assert.Equal(new[] { $"C00 {tag}" }, v.Doc.QuerySelectorAll(".paper h3").Select(h => h.TextContent.Trim()));
        // Switching to Small while on page 2 still shows Small's only paper, which sits on its
        // first page.
        v.PostEvent(v.Name("DDConclusionPaperCategory"), "", new { DDConclusionPaperCategory = small });
        Assert.Equal(new[] { "Lone " + tag }, v.Doc.QuerySelectorAll(".paper h3").Select(h => h.TextContent.Trim()));
    }

    /// <summary>The heart of the paper on Insights: its LinkButton, and whether it shows the filled image.</summary>
    static IElement Heart(Browser b, Kind k, string paperId) =>
        b.Doc.QuerySelectorAll($"[id$=Pnl{k.K}] input[type=hidden][name$=hdnProduct]").First(h => h.GetAttribute("value") == paperId).ParentElement.QuerySelector("a[id$=btnWishList]");

    /// <summary>The wishlist message above the kind's list on Insights.</summary>
    static string Message(Browser b, Kind k) => b.Doc.QuerySelector($"[id$=Pnl{k.K}] p.scsfll")?.TextContent;

    [Theory]
    [InlineData("analysis")]
    [InlineData("conclusion")]
    public void AMembersHeartAddsAndRemovesAPaperAndAVisitorsHeartSavesItAfterSigningIn(string kind)
    {
        var k = Of(kind);
        var tag = Tag();
        var b = AddCategory(Browser.AdminLogin(), k, "Ins " + tag);
        AddPaper(b, k, CategoryId(b, k, "Ins " + tag), "Heart " + tag);
        // The ID read from the admin grid is the value Insights keeps in the heart's hidden field.
        var id = PaperId(ListPapers(b, k, tag), k, "Heart " + tag);

        var (member, email) = MemberTests.SignedInMember();
        member.Get("/insight").Follow(Heart(member, k, id));
        Assert.Equal("/insight", member.Url.AbsolutePath);
        Assert.Equal("Item successfully added in wishlist.", Message(member, k));
        // A saved paper's heart shows the filled image, and after removal the hollow one.
        Assert.Contains("whislitfill.png", Heart(member, k, id).InnerHtml);
        member.Follow(Heart(member, k, id));
        Assert.Equal("Item succesfully removed from wishlist.", Message(member, k));
        Assert.Contains("hart.png", Heart(member, k, id).InnerHtml);

        // A visitor's heart opens the sign-in form; signing in there saves the paper and returns to Insights.
        var visitor = new Browser().Get("/insight");
        visitor.Follow(Heart(visitor, k, id));
        Assert.Contains("$('.FxsdrWdthSwn').addClass('ActMvrSwnvr')", visitor.Html);
        // Signing in on the visitor's own browser keeps the session that clicked the heart.
        MemberTests.SignIn(email, "Secret1", visitor);
        Assert.Equal("/insight", visitor.Url.AbsolutePath);
        Assert.Equal("Item successfully added in wishlist.", Message(visitor, k));
        Assert.Contains("whislitfill.png", Heart(visitor, k, id).InnerHtml);
        Assert.Null(Message(visitor.Get("/insight"), k)); // shown once
    }

    /// <summary>
    /// Posts text, audience and user type as JSON with the browser's cookies, so a signed-in
    /// browser searches as its member. The reply's "d" array holds the result markup as its first
    /// string.
    /// </summary>
    static string Search(Browser b, string text, string audience = "1", string userType = "")
    {
        using var http = new HttpClient(new HttpClientHandler { CookieContainer = b.Cookies }) { BaseAddress = new Uri(Browser.Site) };
        var json = System.Text.Json.JsonSerializer.Serialize(new { SearchAutoText = text, DisplayForUserOrPublic = audience, UserType = userType });
        var body = http.PostAsync("/WebService2.asmx/GetAutoSearchCompleteData", new StringContent(json, Encoding.UTF8, "application/json")).Result.Content.ReadAsStringAsync().Result;
        return System.Text.Json.JsonDocument.Parse(body).RootElement.GetProperty("d")[0].GetString();
    }

    [Fact]
    public void TheSiteSearchFindsPapersWithLinksAndImagesAndMembersPapersOnlyForMembers()
    {
        var tag = Tag();
        var gold = AddUserType("Gold " + tag);
        var b = AddCategory(Browser.AdminLogin(), Analysis, "Srch " + tag);
        AddPaper(b, Analysis, CategoryId(b, Analysis, "Srch " + tag), "Open Find " + tag, image: true);
        // A title containing tags checks how results show markup.
        AddPaper(b, Analysis, CategoryId(b, Analysis, "Srch " + tag), "<b>Bold</b> Find " + tag);
        AddCategory(b, Conclusion, "Srch " + tag);
        AddPaper(b, Conclusion, CategoryId(b, Conclusion, "Srch " + tag), "Closed Find " + tag, userType: gold);

        var visitor = Search(new Browser(), "Find " + tag, "0", gold); // a visitor's claim to be a member is ignored
        // The public analysis paper is linked by kind path, category slug and title slug.
        Assert.Contains($"href='/analysis/srch-{tag}/open-find-{tag}'", visitor);
        Assert.Contains("/GalveNex/AnalysisAndOpinionPaperImage/", visitor);
        Assert.DoesNotContain("Closed Find", visitor);
        Assert.Contains($"<span>&lt;b&gt;Bold&lt;/b&gt; Find {tag}</span>", visitor); // a title's markup is shown as text
        var (member, _) = MemberTests.SignedInMember(gold);
        // The same request from a signed-in Gold member does find the members paper.
        var found = Search(member, "Find " + tag, "0", gold);
        Assert.Contains($"href='/conclusion/srch-{tag}/closed-find-{tag}'", found);
        Assert.Contains("<span>Conclusion Paper</span>", found);
        // A search that matches nothing returns the no-matches text.
        Assert.Contains("We didn't find any matches", Search(member, "Nothing " + tag, "0", gold));
    }
}
