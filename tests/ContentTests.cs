/*
 * Drives the admin content pages and the public pages that show them, end to end through Browser.
 * Each test signs in and adds records whose names carry a random tag, so searches and row lookups
 * find only that test's rows among those left by earlier runs. It then reads lblMsg or lblError,
 * edits, reorders, filters and deletes the records, and fetches public pages with a fresh
 * anonymous Browser. Every Click and PostEvent posts back the page the Browser currently holds, so
 * the order of Get, search and postback calls in each test matters.
 */
using AngleSharp.Dom;

namespace Tests;

/// <summary>Site content: CMS pages, banners, testimonials, team, client logos, subscribers, and the public pages showing them.</summary>
public class ContentTests
{
    /// <summary>
    /// Ten hex digits from a new GUID's "N" form. They are lowercase, so slugs built from titles,
    /// such as a-page-{tag}, contain the tag unchanged.
    /// </summary>
    static string Tag() => Guid.NewGuid().ToString("N")[..10];

    /// <summary>
    /// A file part for Browser.Click. Postback matches the field name against the end of the form's
    /// input names. The uploaded file is always pic.png with the Png bytes, so the stored names
    /// asserted later come from the record, not from this name.
    /// </summary>
    static (string, string, byte[]) Image(string field) => (field, "pic.png", Browser.Png);

    /// <summary>
    /// Finds the first tr in the grid with this id that has a cell whose trimmed text equals the
    /// text exactly. It returns null when there is no such row, and the tests use that to assert a
    /// row is gone.
    /// </summary>
    static IElement Row(Browser b, string grid, string text) =>
        b.Doc.QuerySelectorAll($"#{grid} tr").FirstOrDefault(r => r.Children.Any(c => c.TextContent.Trim() == text));

    /// <summary>Follows a row's LinkButton (Edit, Delete) as its __doPostBack does.</summary>
    static Browser RowCommand(Browser b, string grid, string text, string link) =>
        b.Follow(Row(b, grid, text).QuerySelector($"a[id$='{link}']"));

    /// <summary>
    /// A row's record id is the value of its chkSelect checkbox. The bulk actions take these ids
    /// joined with commas in hdnIDData. This throws if the row is absent.
    /// </summary>
    static string IdOf(Browser b, string grid, string text) => Row(b, grid, text).QuerySelector("input[name=chkSelect]").GetAttribute("value");

    /// <summary>The image the page shows is served from where the admin uploaded it.</summary>
    static void Served(string html, string src)
    {
        // The src must appear in single quotes exactly as given. An anonymous fetch of that path
        // must then return 200 and the very bytes that were uploaded.
        Assert.Contains($"src='{src}'", html);
        var b = new Browser().Get(src);
        Assert.Equal(System.Net.HttpStatusCode.OK, b.Status);
        Assert.Equal(Browser.Png, b.Body);
    }

    /// <summary>
    /// Covers the CMS list's add, duplicate checks on add and on edit, search, sort, paging, edit
    /// and delete for one tagged set of pages.
    /// </summary>
    [Fact]
    public void AdminAddsSearchesSortsEditsAndDeletesACmsPage()
    {
        var tag = Tag();
        // A successful save redirects to the list, so lblMsg is read from /LordeRex/page rather
        // than from the form.
        var b = Browser.AdminLogin().Get("/LordeRex/addupd-page")
            .Click("btnSave", new { txtCMSTitle = "A page " + tag, textarea1 = "Body " + tag, chkStatus = "on" }, Image("ThumbImg1"));
        Assert.EndsWith("/LordeRex/page", b.Url.AbsolutePath);
        Assert.Equal("Record Added Successfully", b.Text("lblMsg"));
        // B page exists only so the edit below can collide with it. Re-adding A page must be
        // refused and leave the browser on the add form.
        b.Get("/LordeRex/addupd-page").Click("btnSave", new { txtCMSTitle = "B page " + tag });
        b.Get("/LordeRex/addupd-page").Click("btnSave", new { txtCMSTitle = "A page " + tag });
        Assert.Equal("Title Already Exists in the same Page", b.Text("lblError"));

        // Nine more pages make 11 tagged pages, one more than the grid's first page holds, which
        // the Page$2 step depends on.
        for (var i = 0; i < 9; i++) b.Get("/LordeRex/addupd-page").Click("btnSave", new { txtCMSTitle = $"P{i} page {tag}" });
        b.Get("/LordeRex/page").Click("btnSearch", new { txtSerachData = tag });
        Assert.Equal("Total no. of Page : 11", b.Text("lblTotalNoOFStore"));
        b.PostEvent("GvCMS", "Sort$CMSTitle"); // the first sort is descending
        // Row 0 is the header, and Children[1] is the title cell.
        Assert.Equal("P8 page " + tag, b.Doc.QuerySelectorAll("#GvCMS tr")[1].Children[1].TextContent.Trim());
        // Descending order is P8 … P0, then B page, then A page. With ten rows per page, page 2
        // holds only A page.
        b.PostEvent("GvCMS", "Page$2");
        Assert.Equal("A page " + tag, b.Doc.QuerySelectorAll("#GvCMS tr")[1].Children[1].TextContent.Trim());

        RowCommand(b, "GvCMS", "A page " + tag, "lnkEdit");
        Assert.Contains("/LordeRex/addupd-page?ID=", b.Url.PathAndQuery);
        // The edit form shows the slug made from the title, and the banner image stored under that
        // slug.
        Assert.Equal("a-page-" + tag, b.Field("txtTitleURL"));
        Assert.Equal("Body " + tag, b.Field("textarea1"));
        Assert.EndsWith($"/GalveNex/PageBannerImage/a-page-{tag}.png", b.Doc.QuerySelector("#Image1").GetAttribute("src"));
        b.Click("btnSave", new { txtCMSTitle = "B page " + tag });
        // The edit form refuses a duplicate with different wording from the add form.
        Assert.Equal("Page Title Already Exists in the same Page", b.Text("lblError"));
        b.Click("btnSave", new { txtCMSTitle = "C page " + tag, txtBanner1Heading = "Hello " + tag });
        Assert.Equal("File updated Successfully", b.Text("lblMsg"));

        // The save leaves the browser on the list, because btnSearch and GvCMS are found on the
        // page it returned.
        b.Click("btnSearch", new { txtSerachData = tag });
        RowCommand(b, "GvCMS", "C page " + tag, "lnkEdit");
        Assert.Equal("Hello " + tag, b.Field("txtBanner1Heading"));
        // Reloading the list makes the delete post from a fresh grid rather than from the edit
        // form.
        b.Get("/LordeRex/page").Click("btnSearch", new { txtSerachData = tag });
        RowCommand(b, "GvCMS", "C page " + tag, "lnkDelete");
        Assert.Equal("Record Successfully Deleted", b.Text("lblMsg"));
        Assert.Null(Row(b, "GvCMS", "C page " + tag));
        // Only the deleted row goes; B page, which has the same tag, stays.
        Assert.NotNull(Row(b, "GvCMS", "B page " + tag));
    }

    /// <summary>
    /// Relies on the seeded records with ID 8: the Contact Us CMS page and a Right Side Banner.
    /// Both are overwritten here.
    /// </summary>
    [Fact]
    public void TheContactPageShowsItsCmsRowAndTheBottomRightBanner()
    {
        var tag = Tag();
        var b = Browser.AdminLogin().Get("/LordeRex/addupd-page?ID=8");
        Assert.Equal("Contact Us", b.Field("txtCMSTitle"));
        b.Click("btnSave", new { textarea1 = "<p>Reach us " + tag + "</p>", txtBanner1Heading = "Talk " + tag }, Image("ThumbImg1"));
        Assert.Equal("File updated Successfully", b.Text("lblMsg"));

        b.Get("/LordeRex/addupd-banner-images?BannerID=8");
        Assert.Equal("Right Side Banner", b.Field("DdBannerType"));
        b.Click("btnSave", new { chkStatus = "on" }, Image("ThumbImg1"));
        Assert.Equal("File updated Successfully", b.Text("lblMsg"));

        // A fresh Browser has no admin cookies, so the page is seen as a visitor sees it.
        var page = new Browser().Get("/contact-us");
        Assert.Contains("<p>Reach us " + tag + "</p>", page.Html);
        Assert.Contains("<h2>Talk " + tag + "</h2>", page.Html);
        Served(page.Html, "/GalveNex/PageBannerImage/contact-us.png");
        Served(page.Html, "/GalveNex/BannerImages/right-side-banner-bottom-banner.png");
    }

    /// <summary>
    /// Adds a main banner, checks the type filter and the order box, then edits and deletes the
    /// banner.
    /// </summary>
    [Fact]
    public void AdminAddsFiltersOrdersEditsAndDeletesABanner()
    {
        var tag = Tag();
        // Two image fields are uploaded. The edit page later shows the second one as Image2, under
        // a name ending in -M.
        var b = Browser.AdminLogin().Get("/LordeRex/addupd-banner-images").Click("btnSave", new
        {
            DdBannerType = "Main Banner For Home", txtBannerTitle = "Banner " + tag, txtDisplayOrder = "50", chkStatus = "on",
        }, Image("ThumbImg1"), Image("ThumbImg2"));
        Assert.EndsWith("/LordeRex/banner-images", b.Url.AbsolutePath);
        Assert.Equal("Record Added Successfully", b.Text("lblMsg"));

        // DdBannerType is posted back as the event target with its new value. This refilters the
        // grid: the new main banner must vanish while a seeded right-side row appears.
        b.PostEvent("DdBannerType", "", new { DdBannerType = "Right Side Banner" });
        Assert.Null(Row(b, "GvBanner", "Banner " + tag));
        Assert.NotNull(Row(b, "GvBanner", "Right side banner top"));
        b.PostEvent("DdBannerType", "", new { DdBannerType = "Main Banner For Home" });
        // The order boxes carry per-row generated names, so the full name is read from the row. It
        // is passed in a dictionary, which Values uses as it is.
        var order = Row(b, "GvBanner", "Banner " + tag).QuerySelector("input[name$=txtDisplayOrder]").GetAttribute("name");
        // btnUpdateOrder posts every row's box; only this row's box has changed.
        b.Click("btnUpdateOrder", new Dictionary<string, string> { [order] = "51" });
        Assert.Equal("Order Updated Successfully", b.Text("lblMsg"));
        Assert.Equal("51", Row(b, "GvBanner", "Banner " + tag).QuerySelector("input[name$=txtDisplayOrder]").GetAttribute("value"));

        RowCommand(b, "GvBanner", "Banner " + tag, "lnkEdit");
        Assert.Contains("/LordeRex/addupd-banner-images?BannerID=", b.Url.PathAndQuery);
        Assert.Equal("Main Banner For Home", b.Field("DdBannerType"));
        Assert.Contains("1366 X 600", b.Html);
        Assert.EndsWith($"banner-{tag}-banner-M.png", b.Doc.QuerySelector("#Image2").GetAttribute("src"));
        // Right side banner top is a seeded title, so renaming the new banner to it must be
        // refused.
        b.Click("btnSave", new { txtBannerTitle = "Right side banner top" });
        Assert.Equal("Banner title already exists in the data", b.Text("lblError"));
        b.Click("btnSave", new { txtBannerTitle = "Banner 2 " + tag });
        Assert.Equal("File updated Successfully", b.Text("lblMsg"));

        RowCommand(b, "GvBanner", "Banner 2 " + tag, "lnkDelete");
        Assert.Equal("Record Successfully Deleted", b.Text("lblMsg"));
        Assert.Null(Row(b, "GvBanner", "Banner 2 " + tag));
    }

    [Fact]
    public void AdminManagesTestimonialsThatThePublicPagesShow()
    {
        var tag = Tag();
        // Reloads the add form for each record. The home argument is either "on" or null, and the
        // about-us checks below expect only the record added with "on" to appear there.
        Browser Add(Browser b, string name, string home) => b.Get("/LordeRex/addupd-testimonial").Click("btnSave", new
        {
            txtTestimonial = name, txtTestimonialPunchline = "Great " + tag, txtTestimonialMessage = "Said " + tag, txtDisplayOrder = "0",
            chkStatus = "on", chkDisplayOnHome = home,
        }, Image("txtCategoryImage"));
        var b = Add(Browser.AdminLogin(), "Tess " + tag, "on");
        Assert.EndsWith("/LordeRex/testimonial", b.Url.AbsolutePath);
        Assert.Equal("Testimonial Added Successfully", b.Text("lblMsg"));
        Add(b, "Tom " + tag, null);
        Add(b, "Tess " + tag, null);
        // The second Tess is refused, so the tagged total stays at two.
        Assert.Equal("Duplicate Records", b.Text("lblError"));

        var list = new Browser().Get("/testimonials");
        Assert.Contains("Tom " + tag, list.Html);
        Served(list.Html, $"/GalveNex/TestimonialImage/tess-{tag}-JalreTra.png");
        var about = new Browser().Get("/about-us");
        Assert.Contains("Tess " + tag, about.Html);
        Assert.DoesNotContain("Tom " + tag, about.Html);

        // A new Get of the list, since the add form's postback left the browser elsewhere.
        b.Get("/LordeRex/testimonial").Click("btnSearch", new { txtSerachData = tag });
        Assert.Equal("Total no. of testimonial : 2", b.Text("lblTotalNoOFStore"));
        RowCommand(b, "GvTestimonial", "Tom " + tag, "lnkEdit");
        Assert.Equal("Said " + tag, b.Field("txtTestimonialMessage"));
        b.Click("btnSave", new { txtTestimonial = "Tess " + tag });
        // The edit form's duplicate message is spelled differently from the add form's.
        Assert.Equal("Dupicate Record", b.Text("lblError"));
        b.Click("btnSave", new { txtTestimonial = "Tim " + tag, txtTestimonialVideo = "https://video.example/t" });
        Assert.Equal("Testimonial Name Updated Successfully", b.Text("lblMsg"));

        b.Click("btnSearch", new { txtSerachData = tag });
        // The ids are joined with a comma, the form hdnIDData carries for checked rows.
        var ids = IdOf(b, "GvTestimonial", "Tess " + tag) + "," + IdOf(b, "GvTestimonial", "Tim " + tag);
        // Each DDUpdateStatus option names a column and a value. btnAction applies the chosen one
        // to every id in hdnIDData.
        b.Click("btnAction", new { DDUpdateStatus = "DisplayOnConferences=1", hdnIDData = ids });
        Assert.Equal("Record Successfully Display On Conference", b.Text("lblMsg"));
        b.Click("btnAction", new { DDUpdateStatus = "ActiveStatus=0", hdnIDData = IdOf(b, "GvTestimonial", "Tim " + tag) });
        Assert.Equal("Record Successfully InActive", b.Text("lblMsg"));
        // Tess is active and on home, Tim is inactive, and both are on conferences, giving total
        // 2, active 1, inactive 1, on home 1 and conferences 2.
        Assert.Matches(@"Total: 2,\s*active: 1,\s*inactive: 1,\s*on home: 1,\s*on conferences: 2", b.Text("PnlTotalData"));
        // The list's status filter is named DdTeamType on this page too. ActiveStatus=0 keeps only
        // inactive rows.
        b.PostEvent("DdTeamType", "", new { DdTeamType = "ActiveStatus=0" });
        Assert.NotNull(Row(b, "GvTestimonial", "Tim " + tag));
        Assert.Null(Row(b, "GvTestimonial", "Tess " + tag));
        Assert.DoesNotContain("Tim " + tag, new Browser().Get("/testimonials").Html);

        RowCommand(b, "GvTestimonial", "Tim " + tag, "lnkDelete");
        Assert.Equal("Record Successfully Deleted", b.Text("lblMsg"));
        // Deleting the only inactive tagged row leaves the filtered grid empty, which the page
        // reports in lblError alongside the delete message.
        Assert.Equal("Record Not Found", b.Text("lblError"));
    }

    [Fact]
    public void AdminManagesTheTeamThatOurTeamShowsByType()
    {
        var tag = Tag();
        // Adds one member of the given type, using a fresh add form each time.
        Browser Add(Browser b, string type, string name) => b.Get("/LordeRex/addupd-team").Click("btnSave", new
        {
            DdTeamType = type, txtTeam = name, txtTeamMessage = "About " + name, chkStatus = "on",
        }, Image("txtCategoryImage"));
        var b = Add(Browser.AdminLogin(), "Chairman and Editorial Director", "Chair " + tag);
        Assert.EndsWith("/LordeRex/team", b.Url.AbsolutePath);
        Assert.Equal("Team Added Successfully", b.Text("lblMsg"));
        Add(b, "Research Team", "Rita " + tag);
        Add(b, "Research Team", "Rita " + tag);
        Assert.Equal("Duplicate Records", b.Text("lblError"));

        var page = new Browser().Get("/our-team");
        // The Chairman type shows in the first section. Other types appear in .team-type blocks,
        // each headed by an h2 with the type's name.
        Assert.Contains("Chair " + tag, page.Doc.QuerySelector("[id$=PnlOurTeamFristSection]").TextContent);
        var research = page.Doc.QuerySelectorAll(".team-type").Single(d => d.QuerySelector("h2").TextContent == "Research Team");
        Assert.Contains("Rita " + tag, research.TextContent);
        Assert.DoesNotContain("Chair " + tag, research.TextContent);
        Served(page.Html, $"/GalveNex/TeamImage/rita-{tag}-Sample-Org.png");

        b.Get("/LordeRex/team").Click("btnSearch", new { txtSerachData = tag });
        // Filtering by type after the search narrows the two tagged members to Rita.
        b.PostEvent("DdTeamType", "", new { DdTeamType = "Research Team" });
        Assert.Equal("Total no. of Team : 1", b.Text("lblTotalNoOFStore"));
        RowCommand(b, "GvTeam", "Rita " + tag, "lnkEdit");
        Assert.Equal("Research Team", b.Field("DdTeamType"));
        b.Click("btnSave", new { txtTeam = "Chair " + tag });
        Assert.Equal("Dupicate Record", b.Text("lblError"));
        // Renames the member and marks it for home, which the totals below count.
        b.Click("btnSave", new { txtTeam = "Ria " + tag, chkDisplayOnHome = "on" });
        Assert.Equal("Team Name Updated Successfully", b.Text("lblMsg"));

        b.Click("btnSearch", new { txtSerachData = tag });
        var ids = IdOf(b, "GvTeam", "Chair " + tag) + "," + IdOf(b, "GvTeam", "Ria " + tag);
        b.Click("btnAction", new { DDUpdateStatus = "ActiveStatus=0", hdnIDData = ids });
        Assert.Equal("Record Successfully InActive", b.Text("lblMsg"));
        // Both members are inactive and Ria is on home, giving total 2, active 0, inactive 2 and
        // on home 1.
        Assert.Matches(@"Total: 2,\s*active: 0,\s*inactive: 2,\s*on home: 1", b.Text("PnlTotalData"));
        // With no active member left, neither section shows.
        page = new Browser().Get("/our-team");
        Assert.Null(page.Doc.QuerySelector("[id$=PnlTeamType]"));
        Assert.Null(page.Doc.QuerySelector("[id$=PnlOurTeamFristSection]"));

        RowCommand(b, "GvTeam", "Chair " + tag, "lnkDelete");
        Assert.Equal("Record Successfully Deleted", b.Text("lblMsg"));
        Assert.Null(Row(b, "GvTeam", "Chair " + tag));
    }

    [Fact]
    public void AdminManagesClientLogosThatThePublicPagesShow()
    {
        var tag = Tag();
        // Every logo is added active and marked for home, each from a fresh add form.
        Browser Add(Browser b, string name) => b.Get("/LordeRex/addupd-client").Click("btnSave", new
        {
            txtClientLogo = name, textarea1 = "Partner " + tag, txtDisplayOrder = "0", chkStatus = "on", chkDisplayOnHome = "on",
        }, Image("txtCategoryImage"));
        var b = Add(Browser.AdminLogin(), "Acme " + tag);
        Assert.EndsWith("/LordeRex/client", b.Url.AbsolutePath);
        Assert.Equal("Client Added Successfully", b.Text("lblMsg"));
        Add(b, "Beta " + tag);
        Add(b, "Acme " + tag);
        Assert.Equal("Duplicate Records", b.Text("lblError"));

        var page = new Browser().Get("/partnered-engagement");
        Assert.Contains("Partner " + tag, page.Html);
        Served(page.Html, $"/GalveNex/ClientLogoImage/acme-{tag}-JalreTra.png");
        // The about page also lists logos, checked here through Beta's image path.
        Assert.Contains($"/GalveNex/ClientLogoImage/beta-{tag}-JalreTra.png", new Browser().Get("/about-us").Html);

        b.Get("/LordeRex/client");
        var order = Row(b, "GvClientLogo", "Beta " + tag).QuerySelector("input[name$=txtDisplayOrder]").GetAttribute("name");
        // The dictionary key is the row's generated box name; after the postback the grid must
        // show 7 in that row's box.
        b.Click("btnUpdateOrder", new Dictionary<string, string> { [order] = "7" });
        Assert.Equal("7", Row(b, "GvClientLogo", "Beta " + tag).QuerySelector("input[name$=txtDisplayOrder]").GetAttribute("value"));
        RowCommand(b, "GvClientLogo", "Beta " + tag, "lnkEdit");
        Assert.Contains("/LordeRex/addupd-client?ID=", b.Url.PathAndQuery);
        Assert.Equal("Beta " + tag, b.Field("txtClientLogo"));
        b.Click("btnSave", new { txtClientLogo = "Acme " + tag });
        Assert.Equal("Dupicate Record", b.Text("lblError"));
        // Null for chkStatus comes with the rename, and the test expects the renamed logo to leave
        // the public page.
        b.Click("btnSave", new { txtClientLogo = "Bolt " + tag, chkStatus = (string)null });
        Assert.Equal("Client Name Updated Successfully", b.Text("lblMsg"));
        Assert.DoesNotContain("Bolt " + tag, new Browser().Get("/partnered-engagement").Html);

        RowCommand(b, "GvClientLogo", "Bolt " + tag, "lnkDelete");
        Assert.Equal("Record Successfully Deleted", b.Text("lblMsg"));
        Assert.Null(Row(b, "GvClientLogo", "Bolt " + tag));
    }

    /// <summary>
    /// Fills and submits the public contact form as a visitor. txtMainEmail1 is the field the test
    /// treats as a honeypot and leaves empty by default. Both interest boxes are ticked, and the
    /// admin mail must list them.
    /// </summary>
    static Browser Enquire(string name, string email, string phone, string message = "Hello", string honeypot = "") =>
        new Browser().Get("/contact-us").Click("btnNormalinquiry", new
        {
            txtNormalEnquiryName = name, txtNormalEnquiryEmail = email, txtNormalEnquiryPhone = phone, textarea1 = message,
            txtMainEmail1 = honeypot, ChkCareers = "on", ChkLimitedPreview = "on",
        });

    [Fact]
    public void AVisitorsEnquiryIsSavedMailedAndListedOnTheDashboard()
    {
        var tag = Tag();
        var b = Enquire("Vic " + tag, $"v{tag}@example.test", "+91 98765 43210");
        Assert.EndsWith("/thank-you", b.Url.AbsolutePath);
        Assert.Contains("We appreciate you for contacting us", b.Html);
        // Exactly one admin mail has both this visitor's name and the enquiry subject.
        var admin = Assert.Single(MemberTests.Mails("admin@cylevio.test"), m => m.Contains("Vic " + tag) && m.Contains("Subject: Contact us enquiry"));
        Assert.Contains("Careers, Limited Preview", admin);
        Assert.Contains("Subject: Thank you for contacting us", Assert.Single(MemberTests.Mails($"v{tag}@example.test")));
        Assert.Contains("Vic " + tag, Browser.AdminLogin().Get("/LordeRex/home").Html);
    }

    [Fact]
    public void AnEnquiryWithAMissingFieldTheHoneypotOrLettersInThePhoneIsDropped()
    {
        var tag = Tag();
        // Each enquiry has one defect: an empty message, a filled honeypot, or letters in the
        // phone. Each must stay on /contact-us.
        foreach (var b in new[]
        {
            Enquire("Vic " + tag, $"e{tag}@example.test", "98765", message: ""),
            Enquire("Vic " + tag, $"e{tag}@example.test", "98765", honeypot: "bot@example.test"),
            Enquire("Vic " + tag, $"e{tag}@example.test", "98765abc"),
        })
            Assert.EndsWith("/contact-us", b.Url.AbsolutePath);
        // All three enquiries share one email address, so a single empty check covers them all.
        Assert.Empty(MemberTests.Mails($"e{tag}@example.test"));
        Assert.DoesNotContain(MemberTests.Mails("admin@cylevio.test"), m => m.Contains("Vic " + tag));
        Assert.DoesNotContain("Vic " + tag, Browser.AdminLogin().Get("/LordeRex/home").Html);
    }

    [Fact]
    public void AdminListsExportsAndDeletesSubscribers()
    {
        var tag = Tag();
        var email = $"s{tag}@example.test";
        var home = new Browser().Get("/");
        // Twenty extra addresses push the total past one grid page, so the export must include
        // rows the grid does not show. Each Click posts from the page the previous subscription
        // returned.
        for (int i = 0; i < 20; i++) home.Click("btnSubmitSubscribe", new { txtEmailIDSubscribeFooter = $"z{Tag()}@example.test" }); // more than a page
        home.Click("btnSubmitSubscribe", new { txtEmailIDSubscribeFooter = email });
        var b = Browser.AdminLogin().Get("/LordeRex/subscribe");
        Assert.NotNull(Row(b, "GvSubscription", email));

        // A separate admin session exports the unsearched list.
        var export = Browser.AdminLogin().Get("/LordeRex/subscribe").Click("btnDownload");
        Assert.Equal("application/vnd.ms-excel", export.ContentType);
        Assert.Contains(email, export.Html);
        Assert.DoesNotContain("sno", export.Html);
        // Counts '@' characters as rows, one address per row. That count must match the total the
        // list states.
        Assert.Equal("The total number of rows available are : " + export.Html.Count(c => c == '@'), b.Text("lblTotalNoOFRow"));

        RowCommand(b, "GvSubscription", email, "lnkDelete");
        Assert.Equal("Record Successfully Deleted", b.Text("lblMsg"));
        Assert.Null(Row(b, "GvSubscription", email));
        // Sorts by email, then keeps the first-column cells that hold an address.
        var emails = b.PostEvent("GvSubscription", "Sort$EmailID").Doc.QuerySelectorAll("#GvSubscription td:first-child").Select(td => td.TextContent).Where(e => e.Contains('@')).ToArray();
        // The first sort is descending, compared ordinally.
        Assert.Equal(emails.OrderByDescending(e => e, StringComparer.Ordinal), emails);
    }
}
