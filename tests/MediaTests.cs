/*
 * Admin list and form pages for podcasts, videos, gallery and blog are tested together with the
 * public pages that show them to visitors and members. xUnit builds a new class instance per test,
 * so each test gets its own admin browser b and tag u. Grid helpers find a data row by a cell's
 * exact text, read its record id from the chkSelect checkbox, and fire its Edit or Delete link.
 * Bulk actions post hdnIDData as comma-joined ids together with a DDUpdateStatus command. The
 * totals panel is compared after collapsing runs of whitespace. Every helper reads b.Doc, so the
 * page with the grid or form must be loaded first.
 */
using System.Text.RegularExpressions;
using AngleSharp.Dom;

namespace Tests;

/// <summary>Podcasts, videos, the gallery and the blog: admin pages and the public lists.</summary>
public class MediaTests
{
    /// <summary>
    /// The login happens at construction, so each test starts signed in as admin.
    /// </summary>
    readonly Browser b = Browser.AdminLogin();
    /// <summary>
    /// These are eight hex digits of a GUID, added to every title so searches by u find only this
    /// test's rows.
    /// </summary>
    readonly string u = Guid.NewGuid().ToString("N")[..8];

    /// <summary>The data rows of a grid (those with an Edit link).</summary>
    static IElement[] Rows(Browser b, string grid) =>
        b.Doc.QuerySelectorAll($"#{grid} tr").Where(r => r.QuerySelector("a[id$='lnkEdit']") != null).ToArray();

    /// <summary>
    /// Single throws unless exactly one data row has a cell whose trimmed text equals text, so the
    /// rows must first be narrowed (e.g. by searching for u) to keep titles unique.
    /// </summary>
    static IElement Row(Browser b, string grid, string text) =>
        Rows(b, grid).Single(r => r.Children.Any(td => td.TextContent.Trim() == text));

    /// <summary>
    /// The chkSelect value is the record id that bulk actions expect in hdnIDData.
    /// </summary>
    static string Id(Browser b, string grid, string text) => Row(b, grid, text).QuerySelector("input[name=chkSelect]").GetAttribute("value");

    /// <summary>Follows a row's LinkButton (Edit, Delete) as its __doPostBack does.</summary>
    static Browser RowCommand(Browser b, string grid, string text, string link) =>
        b.Follow(Row(b, grid, text).QuerySelector($"a[id$='{link}']"));

    /// <summary>The name of the user-type check box labelled with the type.</summary>
    static string TypeBox(Browser b, string type) =>
        b.Doc.GetElementById(b.Doc.QuerySelectorAll("label").Single(l => l.TextContent == type).GetAttribute("for")).GetAttribute("name");

    /// <summary>
    /// The name is fixed per test, so a second call within the same test would post the same name
    /// again.
    /// </summary>
    string NewUserType()
    {
        b.Get("/LordeRex/addupd-user-type").Click("btnSave", new { txtUserType = "Type " + u, txtDisplayOrder = "1", chkStatus = "on" });
        return "Type " + u;
    }

    // Order 0 keeps this test's podcasts on the first page of the public list, before older ones.
    [Fact]
    public void PodcastsAreAddedForEveryoneOrForAUserTypeEditedAndListedToTheirAudience()
    {
        var type = NewUserType();
        // This podcast is public and has an image, so visitors should list it.
        b.Get("/LordeRex/addupd-podcast").Click("btnSave", new { txtPodcast = "Open " + u, txtDisplayOrder = "0", txtPodcastPunchLine = "Hear it", txtPodcastAudioLink = "https://a.test/1.mp3",
            textarea1 = "About", chkStatus = "on", chkDisplayForUserOrPublic = "on" }, ("txtCategoryImage", "p.png", Browser.Png));
        Assert.EndsWith("/LordeRex/podcast", b.Url.AbsolutePath);
        Assert.Equal("Podcast Added Successfully", b.Text("lblMsg"));
        var add = b.Get("/LordeRex/addupd-podcast");
        // The second podcast is limited to the new type by its labelled checkbox, with the public
        // box left unticked.
        add.Click("btnSave", new Dictionary<string, string> { ["txtPodcast"] = "Closed " + u, ["txtDisplayOrder"] = "0", ["chkStatus"] = "on", [TypeBox(add, type)] = "on" });

        // Searching for the tag narrows the grid so Row finds a single match.
        b.Click("btnSearch", new { txtSerachData = u });
        // Cell 4 is the audience column, and a podcast tied to a user type reads "Members".
        Assert.Equal("Members", Row(b, "GvPodcast", "Closed " + u).Children[4].TextContent.Trim());
        RowCommand(b, "GvPodcast", "Open " + u, "lnkEdit");
        Assert.Equal("Hear it", b.Field("txtPodcastPunchLine"));
        // The stored image is named after the title's slug, "Open u" becoming open-u. An anonymous
        // download must return the uploaded bytes unchanged.
        Assert.EndsWith($"/GalveNex/PodcastImage/open-{u}-JalreTra.png", b.Doc.QuerySelector("#CategoryImageThumb").GetAttribute("src"));
        Assert.Equal(Browser.Png, new Browser().Get($"/GalveNex/PodcastImage/open-{u}-JalreTra.png").Body);
        // While editing, taking another record's name is refused with "Dupicate Record". Adding a
        // name that differs only in case is refused below with "Duplicate Records". Both texts are
        // asserted exactly.
        b.Click("btnSave", new { txtPodcast = "Closed " + u });
        Assert.Equal("Dupicate Record", b.Text("lblError"));
        b.Click("btnSave", new { txtPodcast = "Opened " + u });
        Assert.Equal("Podcast Name Updated Successfully", b.Text("lblMsg"));
        b.Get("/LordeRex/addupd-podcast").Click("btnSave", new { txtPodcast = "OPENED " + u, chkStatus = "on" });
        Assert.Equal("Duplicate Records", b.Text("lblError"));
        // A non-numeric display order surfaces the .NET FormatException message in lblError.
        b.Get("/LordeRex/addupd-podcast").Click("btnSave", new { txtPodcast = "Odd " + u, txtDisplayOrder = "x" });
        Assert.Equal("Input string was not in a correct format.", b.Text("lblError"));

        var visitor = new Browser().Get("/podcasts").Html;
        Assert.Contains("Opened " + u, visitor);
        Assert.DoesNotContain("Closed " + u, visitor);
        // A member of the type sees both podcasts. A member of no type sees only the public one.
        var member = MemberTests.SignedInMember(type).Member.Get("/podcasts").Html;
        Assert.Contains("Closed " + u, member);
        Assert.Contains("Opened " + u, member);
        Assert.DoesNotContain("Closed " + u, MemberTests.SignedInMember().Member.Get("/podcasts").Html);

        b.Get("/LordeRex/podcast").Click("btnSearch", new { txtSerachData = u });
        RowCommand(b, "GvPodcast", "Closed " + u, "lnkEdit");
        // Reopening the typed podcast shows its type box checked. A non-numeric order is refused
        // on edit as well.
        Assert.Equal("checked", b.Doc.QuerySelector($"[name='{TypeBox(b, type)}']").GetAttribute("checked"));
        b.Click("btnSave", new { txtDisplayOrder = "x" });
        Assert.Equal("Input string was not in a correct format.", b.Text("lblError"));
    }

    [Fact]
    public void ThePublicPodcastListPagesByTwenty()
    {
        // Twenty-one podcasts is one more than a page holds, so a second page exists. {i:00} pads
        // the index, e.g. Page07.
        for (var i = 0; i < 21; i++)
            b.Get("/LordeRex/addupd-podcast").Click("btnSave", new { txtPodcast = $"Page{i:00} {u}", txtDisplayOrder = "0", chkStatus = "on", chkDisplayForUserOrPublic = "on" });
        var v = new Browser().Get("/podcasts");
        Assert.Equal(20, v.Doc.QuerySelectorAll("div.podcast").Length);
        var first = v.Doc.QuerySelector("div.podcast h3").TextContent;
        // The Next link moves to page two, where Previous becomes a live link.
        v.Follow(v.Doc.QuerySelector("[id$='lbNext']"));
        Assert.NotEqual(first, v.Doc.QuerySelector("div.podcast h3").TextContent);
        Assert.NotNull(v.Doc.QuerySelector("[id$='lbPrevious']").GetAttribute("href"));
        // rptPaging_ctl00 is the first page-number link, which returns to the first page.
        v.Follow(v.Doc.QuerySelector("[id$='rptPaging_ctl00_lbPaging']"));
        Assert.Equal(first, v.Doc.QuerySelector("div.podcast h3").TextContent);
    }

    [Fact]
    public void ThePodcastListFiltersCountsOrdersAndActsInBulk()
    {
        for (var i = 1; i <= 3; i++)
            b.Get("/LordeRex/addupd-podcast").Click("btnSave", new { txtPodcast = $"Cast{i} {u}", txtDisplayOrder = $"{i}", chkStatus = i < 3 ? "on" : null });
        b.Click("btnSearch", new { txtSerachData = u });
        Assert.Equal("Total no. of Podcast : 3", b.Text("lblTotalNoOFStore"));
        // Whitespace is collapsed and "Total: " removed, so "Total:\n 3,  active: 2" reads "3,
        // active: 2". All three count as members-only because no public box was sent.
        Assert.Equal("3, active: 2, inactive: 1, on home: 0, public: 0, members: 3", Regex.Replace(b.Text("PnlTotalData"), @"\s+", " ").Replace("Total: ", ""));
        // PostEvent raises the dropdown's auto-postback. The value "ActiveStatus=0" keeps only
        // inactive rows.
        b.PostEvent("DdTeamType", "", new { DdTeamType = "ActiveStatus=0" });
        Assert.Equal(new[] { $"Cast3 {u}" }, Rows(b, "GvPodcast").Select(r => r.Children[1].TextContent.Trim()));

        // The filter is cleared first, so both rows are present for Id. Their ids are joined with
        // a comma for one bulk "make public" action.
        b.PostEvent("DdTeamType", "", new { DdTeamType = "" }).Click("btnAction", new { hdnIDData = $"{Id(b, "GvPodcast", $"Cast1 {u}")},{Id(b, "GvPodcast", $"Cast3 {u}")}", DDUpdateStatus = "DisplayForUserOrPublic=0" });
        Assert.Equal("Record Successfully Public", b.Text("lblMsg"));
        Assert.Contains("public: 2, members: 1", Regex.Replace(b.Text("PnlTotalData"), @"\s+", " "));
        b.Click("btnAction", new { hdnIDData = Id(b, "GvPodcast", $"Cast2 {u}"), DDUpdateStatus = "DisplayOnHome=1" });
        Assert.Contains("on home: 1", Regex.Replace(b.Text("PnlTotalData"), @"\s+", " "));

        var box = Row(b, "GvPodcast", $"Cast1 {u}").QuerySelector("input[name$='txtDisplayOrder']").GetAttribute("name");
        // Setting Cast1's order to 9, above the others' 2 and 3, moves it to the last row.
        b.Click("btnUpdateOrder", new Dictionary<string, string> { [box] = "9" });
        Assert.Equal($"Cast1 {u}", Rows(b, "GvPodcast").Last().Children[1].TextContent.Trim());
        // After the PodcastName sort postback, Cast3 comes first.
        b.PostEvent("GvPodcast", "Sort$PodcastName");
        Assert.Equal($"Cast3 {u}", Rows(b, "GvPodcast")[0].Children[1].TextContent.Trim());

        RowCommand(b, "GvPodcast", $"Cast2 {u}", "lnkDelete");
        Assert.Equal("Record Successfully Deleted", b.Text("lblMsg"));
        // After Cast2 is deleted by its row link and Cast1 by a bulk action, only Cast3 remains.
        b.Click("btnAction", new { hdnIDData = Id(b, "GvPodcast", $"Cast1 {u}"), DDUpdateStatus = "Delete" });
        Assert.Equal(new[] { $"Cast3 {u}" }, Rows(b, "GvPodcast").Select(r => r.Children[1].TextContent.Trim()));
    }

    [Fact]
    public void VideosAreAddedForAUserTypeEditedAndListedToTheirAudience()
    {
        var type = NewUserType();
        var add = b.Get("/LordeRex/addupd-video");
        // The video is tied only to the new type, with the public box unticked.
        add.Click("btnSave", new Dictionary<string, string> { ["txtVideo"] = "Film " + u, ["txtProductVideo"] = "https://v.test/" + u, ["chkStatus"] = "on", [TypeBox(add, type)] = "on" });
        Assert.Equal("Video Added Successfully", b.Text("lblMsg"));
        // A name differing only in case is refused as a duplicate.
        b.Get("/LordeRex/addupd-video").Click("btnSave", new { txtVideo = "FILM " + u, txtProductVideo = "x", chkStatus = "on" });
        Assert.Equal("Duplicate Records", b.Text("lblError"));

        b.Get("/LordeRex/video").Click("btnSearch", new { txtSerachData = u });
        RowCommand(b, "GvVideo", "Film " + u, "lnkEdit");
        // Editing reloads the stored video URL and the type's checked box.
        Assert.Equal("https://v.test/" + u, b.Field("txtProductVideo"));
        Assert.Equal("checked", b.Doc.QuerySelector($"[name='{TypeBox(b, type)}']").GetAttribute("checked"));
        var visitor = new Browser().Get("/videos").Html;
        // The visitor's videos page must not list the typed video, nor show the "Podcast Not
        // Found" text.
        Assert.DoesNotContain("Film " + u, visitor);
        Assert.DoesNotContain("Podcast Not Found", visitor);
        Assert.Contains("https://v.test/" + u, MemberTests.SignedInMember(type).Member.Get("/videos").Html);

        // Ticking the public box while editing makes the video visible to visitors.
        b.Click("btnSave", new { txtVideo = "Movie " + u, chkDisplayForUserOrPublic = "on" });
        Assert.Equal("Video Name Updated Successfully", b.Text("lblMsg"));
        Assert.Contains("Movie " + u, new Browser().Get("/videos").Html);
        // Marking the video inactive in bulk hides it from the public list.
        b.Click("btnSearch", new { txtSerachData = u }).Click("btnAction", new { hdnIDData = Id(b, "GvVideo", "Movie " + u), DDUpdateStatus = "ActiveStatus=0" });
        Assert.Equal("Record Successfully InActive", b.Text("lblMsg"));
        Assert.DoesNotContain("Movie " + u, new Browser().Get("/videos").Html);
        RowCommand(b, "GvVideo", "Movie " + u, "lnkDelete");
        Assert.Equal("Record Not Found", b.Text("lblError"));
    }
    /// <summary>The value of the option with the text in a select list.</summary>
    static string Option(Browser b, string list, string text) =>
        b.Doc.QuerySelectorAll($"select[name='{list}'] option").Single(o => o.TextContent.Trim() == text).GetAttribute("value");

    /// <summary>
    /// The category is saved with an image, then the gallery add form is loaded to read the new
    /// option's value. b is left on that form, which the next Click relies on.
    /// </summary>
    string NewGalleryCategory(string name)
    {
        b.Get("/LordeRex/addupd-gallery-category").Click("btnSave", new { txtGalleryCategory = name, chkStatus = "on" }, ("txtCategoryImage", "c.png", Browser.Png));
        return Option(b.Get("/LordeRex/addupd-gallery"), "DdGalleryCategory", name);
    }

    [Fact]
    public void GalleryCategoriesAndImagesAreAddedEditedAndShownByCategory()
    {
        var cat = NewGalleryCategory("Events " + u);
        // The category image is stored under the name's slug, "Events u" becoming events-u.
        Assert.Equal(Browser.Png, new Browser().Get($"/GalveNex/GalleryCategoryImage/events-{u}-JalreTra.png").Body);
        // No Get comes first because NewGalleryCategory left b on the gallery add form.
        b.Click("btnSave", new { DdGalleryCategory = cat, txtGallery = "Stage " + u, chkStatus = "on", chkDisplayForUserOrPublic = "on" }, ("txtCategoryImage", "s.png", Browser.Png));
        Assert.EndsWith("/LordeRex/gallery", b.Url.AbsolutePath);
        Assert.Equal("Gallery Added Successfully", b.Text("lblMsg"));
        // Backstage has its public box unticked, so visitors should not see it.
        b.Get("/LordeRex/addupd-gallery").Click("btnSave", new { DdGalleryCategory = cat, txtGallery = "Backstage " + u, chkStatus = "on" });
        b.Get("/LordeRex/addupd-gallery").Click("btnSave", new { DdGalleryCategory = cat, txtGallery = "STAGE " + u, chkStatus = "on" });
        Assert.Equal("Duplicate Records", b.Text("lblError"));
        b.Get("/LordeRex/addupd-gallery").Click("btnSave", new { DdGalleryCategory = cat, txtGallery = "Wing " + u, txtDisplayOrder = "x" });
        Assert.Equal("Input string was not in a correct format.", b.Text("lblError"));
        b.Get("/LordeRex/addupd-gallery-category").Click("btnSave", new { txtGalleryCategory = "Odd " + u, txtDisplayOrder = "x" });
        Assert.Equal("Input string was not in a correct format.", b.Text("lblError"));

        var visitor = new Browser().Get("/gallery");
        Assert.Equal("Events " + u, visitor.Doc.QuerySelectorAll("h2").Single(h => h.TextContent.Contains(u)).TextContent);
        // The image path holds the slug and the category value, c followed by cat.
        Assert.Contains($"/GalveNex/GalleryImage/stage-{u}-c{cat}-Delta-Forum.png", visitor.Html);
        Assert.DoesNotContain("Backstage " + u, visitor.Html);
        Assert.Contains("Backstage " + u, MemberTests.SignedInMember().Member.Get("/gallery").Html);

        // Filtering the grid by the category leaves Stage and Backstage, giving a count of 2.
        b.Get("/LordeRex/gallery").PostEvent("DdGalleryCategory", "", new { DdGalleryCategory = cat });
        Assert.Equal("Total no. of Gallery : 2", b.Text("lblTotalNoOFStore"));
        RowCommand(b, "GvGallery", "Stage " + u, "lnkEdit");
        Assert.Equal(cat, b.Field("DdGalleryCategory"));
        b.Click("btnSave", new { txtGallery = "Backstage " + u });
        Assert.Equal("Dupicate Record", b.Text("lblError"));
        // A null chkStatus sends the box unticked, so the renamed image goes inactive and
        // disappears from the member gallery.
        b.Click("btnSave", new { txtGallery = "Podium " + u, chkStatus = (string)null });
        Assert.Equal("Gallery Name Updated Successfully", b.Text("lblMsg"));
        Assert.DoesNotContain("Podium " + u, MemberTests.SignedInMember().Member.Get("/gallery").Html);

        b.Get("/LordeRex/gallery-category").Click("btnSearch", new { txtSerachData = u });
        // Renaming the category changes the heading members see.
        RowCommand(b, "GvGalleryCategory", "Events " + u, "lnkEdit").Click("btnSave", new { txtGalleryCategory = "Shows " + u });
        Assert.Equal("Gallery Category Name Updated Successfully", b.Text("lblMsg"));
        Assert.Contains("Shows " + u, MemberTests.SignedInMember().Member.Get("/gallery").Html);
    }

    [Fact]
    public void AGalleryCategoryWithImagesIsNotDeletedAlonePerRowOrInBulk()
    {
        // Only "Full" receives an image, so it is the only category with a related record.
        var full = NewGalleryCategory("Full " + u);
        NewGalleryCategory("Empty " + u);
        NewGalleryCategory("Spare " + u);
        b.Get("/LordeRex/addupd-gallery").Click("btnSave", new { DdGalleryCategory = full, txtGallery = "Pic " + u, chkStatus = "on" });
        b.Get("/LordeRex/gallery-category").Click("btnSearch", new { txtSerachData = u });
        // A per-row delete of a category with images is refused, and the message appears in
        // lblMsg.
        RowCommand(b, "GvGalleryCategory", "Full " + u, "lnkDelete");
        Assert.Equal("Related Record Exist", b.Text("lblMsg"));
        // A bulk delete that includes Full is refused as a whole, in lblError. The count below
        // still shows 3, so Empty stays.
        b.Click("btnDelete", new { hdnIDData = $"{full},{Id(b, "GvGalleryCategory", "Empty " + u)}" });
        Assert.Equal("Related Record Exist", b.Text("lblError"));
        // Empty is made inactive, which gives active 2 and inactive 1.
        b.Click("btnInActive", new { hdnIDData = Id(b, "GvGalleryCategory", "Empty " + u) });
        Assert.Equal("3, active: 2, inactive: 1", Regex.Replace(b.Text("PnlTotalData"), @"\s+", " ").Replace("Total: ", ""));
        b.Click("btnDelete", new { hdnIDData = Id(b, "GvGalleryCategory", "Empty " + u) });
        // Deleting Empty on its own succeeds.
        Assert.Equal("Record Successfully Delete", b.Text("lblMsg"));
        RowCommand(b, "GvGalleryCategory", "Spare " + u, "lnkDelete");
        // After Spare is deleted by its row link, only Full is left.
        Assert.Equal(new[] { "Full " + u }, Rows(b, "GvGalleryCategory").Select(r => r.Children[1].TextContent.Trim()));
    }
    string NewBlogCategory(string name)
    {
        // Posting the name as an auto-postback makes the page fill in txtTitleURL before the save.
        b.Get("/LordeRex/addupd-blog-category").PostEvent("txtBlogCategory", "", new { txtBlogCategory = name });
        b.Click("btnSave", new { chkStatus = "on" });
        return Option(b.Get("/LordeRex/addupd-blog-data"), "DdBlogCategory", name);
    }

    [Fact]
    public void BlogCategoriesAreAddedWithTheirUrlEditedOrderedAndKeptWhileTheyHavePosts()
    {
        // The generated URL turns & into "and" and spaces into hyphens, e.g. "Deep & Dive u"
        // becomes deep-and-dive-u.
        b.Get("/LordeRex/addupd-blog-category").PostEvent("txtBlogCategory", "", new { txtBlogCategory = "Deep & Dive " + u });
        Assert.Equal($"deep-and-dive-{u}", b.Field("txtTitleURL"));
        b.Click("btnSave", new { chkStatus = "on", txtMetaTitle = "Meta " + u });
        Assert.EndsWith("/LordeRex/blog-category", b.Url.AbsolutePath);
        Assert.Equal("Blog Category Added Successfully", b.Text("lblMsg"));
        var other = NewBlogCategory("Other " + u);
        // A name differing only in case is refused even with a different URL.
        b.Get("/LordeRex/addupd-blog-category").Click("btnSave", new { txtBlogCategory = "OTHER " + u, txtTitleURL = "x", chkStatus = "on" });
        Assert.Equal("Duplicate Records", b.Text("lblError"));

        b.Get("/LordeRex/blog-category").Click("btnSearch", new { txtSerachData = u });
        Assert.Equal("Total no of Blog Category : 2", b.Text("lblTotalNoOFStore"));
        var box = Row(b, "GvBlogCategory", "Deep & Dive " + u).QuerySelector("input[name$='txtDisplayOrder']").GetAttribute("name");
        b.Click("btnUpdateOrder", new Dictionary<string, string> { [box] = "999" });
        // In this grid the name sits in cell 0. Order 999 puts the category last.
        Assert.Equal("Deep & Dive " + u, Rows(b, "GvBlogCategory").Last().Children[0].TextContent.Trim());
        RowCommand(b, "GvBlogCategory", "Deep & Dive " + u, "lnkEdit");
        Assert.Equal("Meta " + u, b.Field("txtMetaTitle"));
        // Renaming to another category's name is refused while editing.
        b.Click("btnSave", new { txtBlogCategory = "Other " + u });
        Assert.Equal("Dupicate Record", b.Text("lblError"));
        b.Click("btnSave", new { txtBlogCategory = "Dive " + u });
        Assert.Equal("Blog Category Name Updated Successfully", b.Text("lblMsg"));

        // A post in Other gives it a related record, so its delete is refused, while Dive is
        // deleted.
        b.Get("/LordeRex/addupd-blog-data").Click("btnSave", new { DdBlogCategory = other, txtBlogTitle = "Post " + u, txtTitleURL = "post", chkStatus = "on" });
        b.Get("/LordeRex/blog-category").Click("btnSearch", new { txtSerachData = u });
        RowCommand(b, "GvBlogCategory", "Other " + u, "lnkDelete");
        Assert.Equal("Related Record Exist", b.Text("lblMsg"));
        RowCommand(b, "GvBlogCategory", "Dive " + u, "lnkDelete");
        Assert.Equal(new[] { "Other " + u }, Rows(b, "GvBlogCategory").Select(r => r.Children[0].TextContent.Trim()));
    }

    [Fact]
    public void BlogPostsAreAddedWithImagesListedFilteredEditedAndRemoved()
    {
        string cat = NewBlogCategory("Notes " + u), other = NewBlogCategory("Memos " + u);
        // The title's auto-postback fills txtTitleURL with the slug.
        b.Get("/LordeRex/addupd-blog-data").PostEvent("txtBlogTitle", "", new { DdBlogCategory = cat, txtBlogTitle = "First Post " + u });
        Assert.Equal($"first-post-{u}", b.Field("txtTitleURL"));
        // Thumbnail and large images are uploaded together with the post.
        b.Click("btnSave", new { txtBlogSmallDesc = "Short", textarea1 = "Body", chkStatus = "on" }, ("ThumbImg1", "t.png", Browser.Png), ("LargeImg1", "l.png", Browser.Png));
        Assert.EndsWith("/LordeRex/blog-data", b.Url.AbsolutePath);
        Assert.Equal("Record Added Successfully", b.Text("lblMsg"));
        // The large image's path is the slug followed by the category value and the upload's file
        // name, l.
        Assert.Equal(Browser.Png, new Browser().Get($"/GalveNex/BlogImage/first-post-{u}{cat}-l.png").Body);
        b.Get("/LordeRex/addupd-blog-data").Click("btnSave", new { DdBlogCategory = cat, txtBlogTitle = "FIRST POST " + u, txtTitleURL = "x", chkStatus = "on" });
        // The same title in the same category, differing only in case, is refused.
        Assert.Equal("Title Already Exists in the same category", b.Text("lblError"));
        // Resubmitting the same form with the other category is accepted, so titles only need to
        // be unique within a category.
        b.Click("btnSave", new { DdBlogCategory = other });
        Assert.Equal("Record Added Successfully", b.Text("lblMsg"));
        // Second is saved inactive, which gives active 2 and inactive 1 in the totals below.
        b.Get("/LordeRex/addupd-blog-data").Click("btnSave", new { DdBlogCategory = cat, txtBlogTitle = "Second " + u, txtTitleURL = "second", chkStatus = (string)null });

        b.Get("/LordeRex/blog-data").Click("btnSearch", new { txtSerachData = u });
        Assert.Equal("3, active: 2, inactive: 1", Regex.Replace(b.Text("PnlTotalData"), @"\s+", " ").Replace("Total: ", ""));
        // Filtering by the category leaves First Post and Second. ActiveStatus=1 then keeps only
        // the active First Post.
        b.PostEvent("DdBlogCategory", "", new { DdBlogCategory = cat });
        Assert.Equal("Total no. of Blog : 2", b.Text("lblTotalNoOFStore"));
        b.PostEvent("DdTeamType", "", new { DdTeamType = "ActiveStatus=1" });
        Assert.Equal(new[] { "First Post " + u }, Rows(b, "GvBlogData").Select(r => r.Children[1].TextContent.Trim()));
        // With the status filter cleared, the BlogTitle sort puts Second first.
        b.PostEvent("DdTeamType", "", new { DdTeamType = "" }).PostEvent("GvBlogData", "Sort$BlogTitle");
        Assert.Equal("Second " + u, Rows(b, "GvBlogData")[0].Children[1].TextContent.Trim());

        RowCommand(b, "GvBlogData", "First Post " + u, "lnkEdit");
        Assert.Equal(cat, b.Field("DdBlogCategory"));
        Assert.Equal("Body", b.Field("textarea1"));
        // Renaming to a title already used in the same category is refused while editing.
        b.Click("btnSave", new { txtBlogTitle = "Second " + u });
        Assert.Equal("Blog Title Already Exists in the same category", b.Text("lblError"));
        b.Click("btnSave", new { txtBlogTitle = "Renamed " + u });
        Assert.Equal("File updated Successfully", b.Text("lblMsg"));

        // Second is activated in bulk, bringing the inactive count to 0.
        b.Click("btnSearch", new { txtSerachData = u }).Click("btnAction", new { hdnIDData = Id(b, "GvBlogData", "Second " + u), DDUpdateStatus = "ActiveStatus=1" });
        Assert.Equal("Record Successfully Active", b.Text("lblMsg"));
        Assert.Contains("inactive: 0", b.Text("PnlTotalData"));
        RowCommand(b, "GvBlogData", "Renamed " + u, "lnkDelete");
        Assert.Equal("Record Successfully Deleted", b.Text("lblMsg"));
        b.Click("btnAction", new { hdnIDData = Id(b, "GvBlogData", "Second " + u), DDUpdateStatus = "Delete" });
        // With Renamed and Second deleted, only the post in the other category, FIRST POST,
        // remains.
        Assert.Equal(new[] { "FIRST POST " + u }, Rows(b, "GvBlogData").Select(r => r.Children[1].TextContent.Trim()));
    }
}
