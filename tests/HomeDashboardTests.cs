
/*
 * Each test publishes content through an admin session (Browser.AdminLogin) on the LordeRex
 * add/update forms, then loads the home page or a dashboard as a visitor or as a member
 * (MemberTests.SignedInMember) and checks the rendered HTML. Titles and emails carry a random tag
 * from Unique, so the assertions find this run's records among data left by earlier runs. The
 * helpers turn visible text into posted values: Option reads a dropdown value from its option
 * text, TypeBox reads a checkbox name from its label, and Follow fires a link inside a matched
 * block. Within a test the order matters: categories are saved before the items that pick them,
 * and content exists before any page is fetched.
 */
namespace Tests;

/// <summary>The home page (its blocks, Buy now, the newsletter) and the member dashboards.</summary>
public class HomeDashboardTests
{
    /// <summary>
    /// Format "N" gives 32 hex digits with no hyphens, and the first ten are kept as the tag.
    /// </summary>
    static string Unique() => Guid.NewGuid().ToString("N")[..10];

    /// <summary>
    /// This is an upload entry (form field, file name "p.png", the Browser.Png bytes), passed to
    /// Click after the field values.
    /// </summary>
    static (string, string, byte[]) Png(string field) => (field, "p.png", Browser.Png);

    /// <summary>
    /// The selector name$= matches a select whose name ends with list, so a prefixed control name
    /// still matches. First throws when no option's trimmed text equals text.
    /// </summary>
    static string Option(Browser b, string list, string text) =>
        b.Doc.QuerySelectorAll($"select[name$='{list}'] option").First(o => o.TextContent.Trim() == text).GetAttribute("value");

    /// <summary>Follows the LinkButton inside the first element matching the selector whose text holds the given text.</summary>
    static Browser Follow(Browser b, string selector, string text, string link = "a") =>
        b.Follow(b.Doc.QuerySelectorAll(selector).First(e => e.TextContent.Contains(text)).QuerySelector(link));

    /// <summary>A report priced 1000 (members 800) in a new category, shown on the home page; for everyone or members only.</summary>
    static void AddReport(Browser admin, string category, string title, bool isPublic = true)
    {
        // The category is saved first because the report form lists categories, and Option reads
        // the new one's value from that form.
        admin.Get("/LordeRex/addupd-best-selling-report-category").Click("btnSave", new { txtBestSellingReportCategory = category, txtDisplayOrder = "1", chkStatus = "on" });
        // The receiver admin.Get(...) is evaluated before Click's arguments, so Option reads the
        // report form that was just loaded. A null checkbox value means the box is sent unticked,
        // which makes the report members-only.
        admin.Get("/LordeRex/addupd-best-selling-report").Click("btnSave", new Dictionary<string, string>
        {
            ["DdBestSellingReportCategory"] = Option(admin, "DdBestSellingReportCategory", category), ["txtBestSellingReportTitle"] = title,
            ["txtBestSellingReportPrice"] = "1000", ["txtBestSellingReportPriceForMember"] = "800", ["chkStatus"] = "on", ["chkDisplayOnHome"] = "on",
            ["chkDisplayForUserOrPublic"] = isPublic ? "on" : null,
        }, Png("ThumbImg1"));
        // Only a successful save lands on the list page. A form that is refused stays on the
        // add/update URL.
        Assert.EndsWith("/LordeRex/best-selling-report", admin.Url.AbsolutePath);
    }

    /// <summary>The name of the admin form's checkbox for the user type.</summary>
    static string TypeBox(Browser b, string type) =>
        b.Doc.GetElementById(b.Doc.QuerySelectorAll("label").First(l => l.TextContent == type).GetAttribute("for")).GetAttribute("name");

    /// <summary>An active paper on the home page ("AnalysisAndOpinionPaper" or "ConclusionPaper") in a new category; for everyone, or for the user type.</summary>
    static void AddPaper(Browser admin, string kind, string title, string type = null)
    {
        // Only the route depends on this choice. The field names are built from kind itself, e.g.
        // kind "ConclusionPaper" gives txtConclusionPaperCategory and DdConclusionPaperCategory.
        var route = kind == "ConclusionPaper" ? "conclusion-paper" : "analysis-and-opinion-paper";
        admin.Get($"/LordeRex/addupd-{route}-category").Click("btnSave", new Dictionary<string, string> { [$"txt{kind}Category"] = "Cat " + title, ["chkStatus"] = "on" });
        // The form is loaded before the fields are built, because Option and TypeBox read this
        // page.
        admin.Get($"/LordeRex/addupd-{route}");
        // The URL slug is the lower-cased title with spaces turned into hyphens, e.g. "Paper
        // 1a2b3c" becomes "paper-1a2b3c".
        var fields = new Dictionary<string, string>
        {
            [$"Dd{kind}Category"] = Option(admin, $"Dd{kind}Category", "Cat " + title), [$"txt{kind}Title"] = title, ["txtTitleURL"] = title.ToLower().Replace(' ', '-'),
            ["chkStatus"] = "on", ["chkDisplayOnHome"] = "on", ["chkDisplayForUserOrPublic"] = type == null ? "on" : null,
        };
        // For a user type the public box stays null, and the type's own checkbox is ticked
        // instead.
        if (type != null) fields[TypeBox(admin, type)] = "on";
        admin.Click("btnSave", fields);
    }

    /// <summary>
    /// The invariant culture keeps the MM/dd/yyyy date text the same on any machine culture.
    /// </summary>
    static void AddSession(Browser admin, string title) =>
        admin.Get("/LordeRex/addupd-forum-sessions").Click("btnSave", new
        {
            txtForumSessionsTitle = title, txtForumSessionsDate = DateTime.Today.ToString("MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture),
            txtForumSessionsSpeaker = "Dr. Rao", txtSmallDescription = "Short " + title, txtDisplayOrder = "1", chkStatus = "on", chkDisplayOnHome = "on", chkDisplayForUserOrPublic = "on",
        });

    [Fact]
    public void TheNewsletterRefusesAnEmptyBoxAndTheHoneypotWelcomesANewAddressOnceAndKnowsAnOldOne()
    {
        var email = $"n{Unique()}@news.test";
        // An empty footer box posts back with the error shown in .error_msg.
        var b = new Browser().Get("/").Click("btnSubmitSubscribe", new { txtEmailIDSubscribeFooter = "" });
        Assert.Equal("Please Enter Email ID", b.Doc.QuerySelector(".error_msg")?.TextContent);
        // Filling txtEmailID as well (the honeypot) is refused with the same error even though the
        // footer address is valid, and no mail is sent.
        b = new Browser().Get("/").Click("btnSubmitSubscribe", new { txtEmailID = "bot@spam.test", txtEmailIDSubscribeFooter = email });
        Assert.Contains("Please Enter Email ID", b.Html);
        Assert.Empty(MemberTests.Mails(email));

        // Leading spaces are trimmed: the mail arrives for the bare address, and the box is
        // cleared after success.
        b = new Browser().Get("/").Click("btnSubmitSubscribe", new { txtEmailIDSubscribeFooter = "  " + email });
        Assert.Contains("Thanks for subscribing.", b.Html);
        Assert.Equal("", b.Field("txtEmailIDSubscribeFooter") ?? "");
        var mail = Assert.Single(MemberTests.Mails(email));
        Assert.Contains("Thank you for signing up to our newsletter", mail);

        // The upper-cased address counts as already subscribed, so the match ignores case, and no
        // second mail is sent.
        b = new Browser().Get("/").Click("btnSubmitSubscribe", new { txtEmailIDSubscribeFooter = email.ToUpperInvariant() });
        Assert.Contains("Already subscribed.", b.Html);
        Assert.Single(MemberTests.Mails(email));
    }

    [Theory]
    [InlineData("/dashboard")]
    [InlineData("/dashboard-media")]
    [InlineData("/dashboard-member-event")]
    [InlineData("/dashboard-wishlist")]
    public void AVisitorIsSentHomeFromTheDashboards(string path)
    {
        // Each dashboard sends an anonymous visitor to "/". PageCheckSubscribe in the HTML
        // confirms the home page was rendered.
        var b = new Browser().Get(path);
        Assert.Equal("/", b.Url.AbsolutePath);
        Assert.Contains("PageCheckSubscribe", b.Html);
    }

    [Fact]
    public void AMembersDashboardsOpenWithTheMemberMenuAndAnEmptyWishlist()
    {
        var b = MemberTests.SignedInMember().Member;
        foreach (var path in new[] { "/dashboard", "/dashboard-media", "/dashboard-member-event" })
        {
            b.Get(path);
            Assert.Equal(path, b.Url.AbsolutePath);
            // The wishlist link is part of the member menu on each dashboard.
            Assert.NotNull(b.Doc.QuerySelector("a[href='/dashboard-wishlist']"));
            Assert.Contains("Asha", b.Text("RightMember1_PnlLogIn"));
        }
        b.Get("/dashboard-wishlist");
        Assert.Equal("/dashboard-wishlist", b.Url.AbsolutePath);
        Assert.Contains("You have no items in your wishlist.", b.Html);
        // With nothing wished for, the paper panel is not rendered at all.
        Assert.Null(b.Doc.QuerySelector("[id$='PnlAnalysisAndOpinionPaper']"));
    }

    [Fact]
    public void TheHomePageShowsWhatTheAdminPublishesMembersAlsoTheirReportsAndBuyNowGoesToPayment()
    {
        var u = Unique();
        var admin = Browser.AdminLogin();
        // The home banner takes two images, ThumbImg1 and ThumbImg2. Display order 0 is used for
        // each item here.
        admin.Get("/LordeRex/addupd-banner-images").Click("btnSave", new { DdBannerType = "Main Banner For Home", txtBannerTitle = "Banner " + u, txtDisplayOrder = "0", chkStatus = "on" }, Png("ThumbImg1"), Png("ThumbImg2"));
        admin.Get("/LordeRex/addupd-testimonial").Click("btnSave", new { txtTestimonial = "Tess " + u, txtTestimonialMessage = "Said " + u, txtDisplayOrder = "0", chkStatus = "on", chkDisplayOnHome = "on" }, Png("txtCategoryImage"));
        admin.Get("/LordeRex/addupd-client").Click("btnSave", new { txtClientLogo = "Acme " + u, txtDisplayOrder = "0", chkStatus = "on", chkDisplayOnHome = "on" }, Png("txtCategoryImage"));
        admin.Get("/LordeRex/addupd-podcast").Click("btnSave", new { txtPodcast = "Cast " + u, txtDisplayOrder = "0", chkStatus = "on", chkDisplayOnHome = "on", chkDisplayForUserOrPublic = "on" });
        AddSession(admin, "Home " + u);
        AddPaper(admin, "AnalysisAndOpinionPaper", "Paper " + u);
        AddReport(admin, "Cat " + u, "Report " + u);
        // The second report has its public box unticked, so only members should see it.
        AddReport(admin, "Inner " + u, "Inner report " + u, isPublic: false);

        var v = new Browser().Get("/");
        foreach (var text in new[] { "Banner " + u, "Tess " + u, "Acme " + u, "Cast " + u, "Home " + u, "Paper " + u, "Report " + u })
            Assert.Contains(text, v.Html);
        Assert.NotNull(v.Doc.QuerySelector($"#ctl00_ContentPlaceHolder1_PnlClient img[src$='.png'][title='Acme {u}']"));
        // The session titled "Home " + u is linked by its slug, /home-u.
        Assert.NotNull(v.Doc.QuerySelector($".owl_data a[href='/home-{u}']"));
        Assert.DoesNotContain("Inner report " + u, v.Html);
        // A signed-in member's home page shows the members-only report that visitors miss.
        Assert.Contains("Inner report " + u, MemberTests.SignedInMember().Member.Get("/").Html);

        // The report block's link is the Buy now action. It leads to /payment, which names the
        // report.
        Follow(v, "div.Report", "Report " + u);
        Assert.Equal("/payment", v.Url.AbsolutePath);
        Assert.Contains("Report: Report " + u, v.Doc.Body.TextContent);
    }

    [Fact]
    public void AMembersDashboardsListTheirItemsAndBuyNowGoesToPayment()
    {
        var u = Unique();
        var admin = Browser.AdminLogin();
        // This user type is created first, because AddPaper and the video form tick its checkbox
        // by label.
        admin.Get("/LordeRex/addupd-user-type").Click("btnSave", new { txtUserType = "Type " + u, txtDisplayOrder = "1", chkStatus = "on" });
        AddPaper(admin, "AnalysisAndOpinionPaper", "Typed " + u, "Type " + u);
        AddPaper(admin, "ConclusionPaper", "Ending " + u);
        AddReport(admin, "Cat " + u, "Report " + u);
        AddSession(admin, "Meet " + u);
        // This podcast leaves DisplayOnHome off, since it is checked on the media dashboard, not
        // the home page.
        admin.Get("/LordeRex/addupd-podcast").Click("btnSave", new { txtPodcast = "Cast " + u, txtDisplayOrder = "0", chkStatus = "on", chkDisplayForUserOrPublic = "on" });
        admin.Get("/LordeRex/addupd-video").Click("btnSave", new Dictionary<string, string>
            { ["txtVideo"] = "Clip " + u, ["txtProductVideo"] = "https://video.test/" + u, ["txtDisplayOrder"] = "0", ["chkStatus"] = "on", [TypeBox(admin, "Type " + u)] = "on" });
        // Each pair holds the route segment and the stem of the field names, e.g. ("conference",
        // "Conference") gives txtConferenceCategory.
        foreach (var (kind, K) in new[] { ("conference", "Conference"), ("workshop", "Workshop") })
        {
            admin.Get($"/LordeRex/addupd-{kind}-category").Click("btnSave", new Dictionary<string, string> { [$"txt{K}Category"] = K + " cat " + u, ["chkStatus"] = "on" });
            admin.Get($"/LordeRex/addupd-{kind}").Click("btnSave", new Dictionary<string, string>
            {
                [$"Dd{K}Category"] = Option(admin, $"Dd{K}Category", K + " cat " + u), [$"txt{K}Title"] = K + " " + u, [$"txt{K}Price"] = "5", [$"txt{K}PriceForMember"] = "3", ["chkStatus"] = "on",
            });
        }

        var m = MemberTests.SignedInMember("Type " + u).Member;
        var other = MemberTests.SignedInMember().Member; // of no user type: the typed paper and video are not for them
        // Both dashboards' HTML is joined so one check covers both pages.
        var html = other.Get("/dashboard").Html + other.Get("/dashboard-media").Html;
        Assert.DoesNotContain("Typed " + u, html);
        Assert.DoesNotContain("Clip " + u, html);
        m.Get("/dashboard");
        // Only the member of the new type sees the typed paper and video. Items marked public show
        // as well.
        foreach (var text in new[] { "Typed " + u, "Ending " + u, "Cat " + u, "Report " + u, "Clip " + u })
            Assert.Contains(text, m.Html);
        m.Get("/dashboard-media");
        foreach (var text in new[] { "Typed " + u, "Ending " + u, "Cast " + u, "Clip " + u })
            Assert.Contains(text, m.Html);
        m.Get("/dashboard-member-event");
        foreach (var text in new[] { "Meet " + u, "Conference " + u, "Workshop " + u })
            Assert.Contains(text, m.Html);

        Follow(m.Get("/dashboard"), "div.Report", "Report " + u);
        Assert.Equal("/payment", m.Url.AbsolutePath);
        Assert.Contains("Report: Report " + u, m.Doc.Body.TextContent);
    }

    [Fact]
    public void AMemberRemovesWishlistItemsOfBothKinds()
    {
        var u = Unique();
        var admin = Browser.AdminLogin();
        AddPaper(admin, "AnalysisAndOpinionPaper", "Liked " + u);
        AddPaper(admin, "ConclusionPaper", "Kept " + u);
        var m = MemberTests.SignedInMember().Member;
        // The wishlist button sits inside the paper's block on /insight. The second Follow runs on
        // the page returned by the first postback.
        Follow(m.Get("/insight"), "div.paper", "Liked " + u, "a[id$=btnWishList]");
        Follow(m, "div.paper", "Kept " + u, "a[id$=btnWishList]");

        m.Get("/dashboard-wishlist");
        Assert.Contains("Liked " + u, m.Text("PnlAnalysisAndOpinionPaper"));
        Assert.Contains("Kept " + u, m.Text("PnlConclusionPaper"));
        // Removing an item posts back to the wishlist, which shows the message and no longer lists
        // the item.
        Follow(m, "div.Wishlist", "Kept " + u, "a[id$=lnkRemove]");
        Assert.Equal("/dashboard-wishlist", m.Url.AbsolutePath);
        Assert.Contains("Item has been succesfully removed.", m.Html);
        Assert.DoesNotContain("Kept " + u, m.Html);
        // Removing the last item leaves the empty-wishlist text.
        Follow(m, "div.Wishlist", "Liked " + u, "a[id$=lnkRemove]");
        Assert.Contains("Item has been succesfully removed.", m.Html);
        Assert.Contains("You have no items in your wishlist.", m.Html);
        Assert.DoesNotContain("succesfully removed", m.Get("/dashboard-wishlist").Html); // the message shows once
    }
}
