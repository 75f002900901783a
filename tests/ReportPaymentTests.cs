using System.Text.RegularExpressions;

namespace Tests;

/// <summary>Best-selling reports: the admin's categories and reports, buying one through the gateway stand-in, the admin's orders.</summary>
public class ReportPaymentTests
{
    /// <summary>
    /// Appends the first eight hex digits of a new GUID in "N" form, which has no dashes, so
    /// Unique("Cat") gives something like "Cat" plus eight characters; repeated adds then avoid the
    /// site's duplicate checks.
    /// </summary>
    static string Unique(string prefix) => prefix + Guid.NewGuid().ToString("N")[..8];

    /// <summary>
    /// Saves the category form as active with display order 1 and returns the browser on the page
    /// after the save, so callers can read the success or duplicate message from its Html.
    /// </summary>
    static Browser AddCategory(Browser admin, string name) =>
        admin.Get("/LordeRex/addupd-best-selling-report-category").Click("btnSave", new { txtBestSellingReportCategory = name, txtDisplayOrder = "1", chkStatus = "on" });

    /// <summary>
    /// The select is matched by a name ending in the list name, because the rendered control name
    /// carries a container prefix. The option is matched by its trimmed text, and First throws if
    /// no option has that text.
    /// </summary>
    static string OptionValue(Browser b, string list, string text) =>
        b.Doc.QuerySelectorAll($"select[name$='{list}'] option").First(o => o.TextContent.Trim() == text).GetAttribute("value");

    /// <summary>A new active report (of the title, or a new one) in a new category, priced 1000 (members 800); its title.</summary>
    static string AddReport(Browser admin, string title = null)
    {
        // A new category on each call keeps the title check ("Title Already Exists in the same
        // category") from refusing a reused title.
        var category = Unique("Cat");
        AddCategory(admin, category);
        // A caller's title is kept as given, for example one containing "&"; otherwise a unique
        // one is made.
        title ??= Unique("Report ");
        admin.Get("/LordeRex/addupd-best-selling-report");
        // The URL slug is the lowercased title with spaces turned into hyphens, so "Report
        // 1a2b3c4d" gives "report-1a2b3c4d". A thumbnail and a small PDF are uploaded with the
        // form.
        admin.Click("btnSave", new Dictionary<string, string>
        {
            ["DdBestSellingReportCategory"] = OptionValue(admin, "DdBestSellingReportCategory", category), ["txtBestSellingReportTitle"] = title,
            ["txtTitleURL"] = title.ToLower().Replace(' ', '-'), ["txtBestSellingReportPrice"] = "1000", ["txtBestSellingReportPriceForMember"] = "800",
            ["txtBestSellingReportSmallDesc"] = "About " + title, ["chkStatus"] = "on", ["chkDisplayOnHome"] = "on", ["chkDisplayForUserOrPublic"] = "on",
        }, ("ThumbImg1", "s.png", Browser.Png), ("Dodument1", "b.pdf", "%PDF-1.4"u8.ToArray()));
        // A successful save returns to the report list, and that list page is what callers then
        // read for "Record Added Successfully".
        Assert.EndsWith("/LordeRex/best-selling-report", admin.Url.AbsolutePath);
        return title;
    }

    /// <summary>
    /// Searches the admin list for the title and takes the first checkbox value. When nothing
    /// matches, Groups[1].Value is the empty string, not null.
    /// </summary>
    static string ReportID(Browser admin, string title) =>
        Regex.Match(admin.Get("/LordeRex/best-selling-report").Click("btnSearch", new { txtSerachData = title }).Html,
            @"name=""chkSelect"" value='(\d+)'").Groups[1].Value;

    [Fact]
    public void TheAdminAddsEditsFiltersAndDeletesCategories()
    {
        // Covers the whole category life cycle: add, refuse a duplicate, edit, filter by status,
        // reorder and delete.
        var admin = Browser.AdminLogin();
        var name = Unique("Cat");
        Assert.Contains("BestSellingReport Category Added Successfully", AddCategory(admin, name).Html);
        Assert.Contains("Duplicate Records", AddCategory(admin, name).Html);
        var id = Regex.Match(admin.Get("/LordeRex/best-selling-report-category").Click("btnSearch", new { txtSerachData = name }).Html, @"name=""chkSelect"" value='(\d+)'").Groups[1].Value;
        admin.Get("/LordeRex/addupd-best-selling-report-category?ID=" + id);
        Assert.Equal(name, admin.Field("txtBestSellingReportCategory"));
        // Sending chkStatus as null leaves the box unchecked, so the renamed category becomes
        // inactive; the next two filters show it only under ActiveStatus=0.
        admin.Click("btnSave", new { txtBestSellingReportCategory = name + "x", chkStatus = (string)null });
        Assert.Contains("Updated Successfully", admin.Html);
        Assert.Contains(name + "x", admin.PostEvent("DdTeamType", "", new { DdTeamType = "ActiveStatus=0" }).Html);
        Assert.DoesNotContain(name + "x", admin.PostEvent("DdTeamType", "", new { DdTeamType = "ActiveStatus=1" }).Html);
        // Clearing the status filter before searching shows the inactive category again. The
        // search uses the old name, which is a prefix of the new one.
        admin.PostEvent("DdTeamType", "", new { DdTeamType = "" }).Click("btnSearch", new { txtSerachData = name });
        // admin.Name resolves the rendered name of the grid row's order box, so that row's display
        // order is posted as 7.
        admin.Click("btnUpdateOrder", new Dictionary<string, string> { [admin.Name("txtDisplayOrder")] = "7" });
        Assert.Equal("7", admin.PostEvent("GvBestSellingReportCategory", "Sort$DisplayOrder").Field("txtDisplayOrder"));
        admin.Click("btnDelete", new { hdnIDData = id });
        Assert.Contains("Record Successfully Delete", admin.Html);
        // Both messages appear on one page: the delete message, then the now-empty list.
        Assert.Contains("Record Not Found", admin.Html);
    }

    [Fact]
    public void TheAdminAddsAReportWithFilesListsFiltersAndEditsIt()
    {
        var admin = Browser.AdminLogin();
        var title = AddReport(admin);
        Assert.Contains("Record Added Successfully", admin.Html);
        // An order placed by a stranger makes the report a related record, which is why the delete
        // at the end of this test is refused.
        BuyNow(new Browser(), title).Click("btnPayNow", new { txtPaymentName = "Kim", txtPaymentEmail = "kim@buyer.test", txtPaymentPhone = "9000000003" });
        var id = ReportID(admin, title);
        admin.Get("/LordeRex/addupd-best-selling-report?ID=" + id);
        Assert.Equal("1000", admin.Field("txtBestSellingReportPrice"));
        // The uploaded document is stored under a name ending in "-brochure.pdf", in
        // GalveNex/BestSellingReportImage under src.
        Assert.EndsWith("-brochure.pdf", admin.Text("lblDoc1"));
        Assert.True(File.Exists(Path.Combine(SrcDir(), "GalveNex", "BestSellingReportImage", admin.Text("lblDoc1"))));
        var category = admin.Field("DdBestSellingReportCategory");
        // Setting hndImage101 to "1" removes the stored document, so lblDoc1 comes back empty
        // after the save.
        admin.Click("btnSave", new { txtBestSellingReportPrice = "200000", hndImage101 = "1" });
        Assert.Contains("File updated Successfully", admin.Html);
        // The new price flows into the payment page: 18% of 200000 is 36000.
        Assert.Contains("GST 18%</td><td>36000<", BuyNow(new Browser(), title).Html);
        admin.Get("/LordeRex/addupd-best-selling-report?ID=" + id);
        Assert.Equal("200000", admin.Field("txtBestSellingReportPrice"));
        // The ?? "" covers the label being absent from the page as well as empty.
        Assert.Equal("", admin.Text("lblDoc1") ?? "");
        // a second report of the same title in the category is refused
        admin.Get("/LordeRex/addupd-best-selling-report").Click("btnSave", new Dictionary<string, string>
        {
            ["DdBestSellingReportCategory"] = category, ["txtBestSellingReportTitle"] = title, ["txtBestSellingReportPrice"] = "1", ["txtBestSellingReportPriceForMember"] = "1",
        });
        Assert.Contains("Title Already Exists in the same category", admin.Html);
        // the category list shows the names, and filters
        admin.Get("/LordeRex/best-selling-report");
        // The filter options show category names while their values are ids, so the name is found
        // by the id read from the edit form.
        var name = admin.Doc.QuerySelectorAll("select[name$='DdBestSellingReportCategory'] option").First(o => o.GetAttribute("value") == category).TextContent;
        Assert.StartsWith("Cat", name);
        Assert.Contains(title, admin.PostEvent("DdBestSellingReportCategory", "", new { DdBestSellingReportCategory = category }).Html);
        admin.Click("btnAction", new { DDUpdateStatus = "DisplayForUserOrPublic=1", hdnIDData = id }); // bulk "User": members only
        Assert.Matches(@"User: 1\s+Public: 0", admin.Html);
        Assert.Contains(title, admin.PostEvent("DdTeamType", "", new { DdTeamType = OptionValue(admin, "DdTeamType", "User") }).Html);
        admin.PostEvent("DdTeamType", "", new { DdTeamType = "" });
        admin.Click("btnAction", new { DDUpdateStatus = "ActiveStatus=0", hdnIDData = id });
        Assert.Contains("Record Successfully InActive", admin.Html);
        Assert.Contains(title, admin.PostEvent("DdTeamType", "", new { DdTeamType = "ActiveStatus=0" }).Html);
        // the category of a report, and a report with an order (above), are kept
        admin.Get("/LordeRex/best-selling-report-category");
        // The category still holds this report, so deleting the category is refused.
        Assert.Contains("Related Record Exist", admin.Click("btnDelete", new { hdnIDData = category }).Html);
        admin.Get("/LordeRex/best-selling-report").Click("btnSearch", new { txtSerachData = title });
        Assert.Contains("Related Record Exist", admin.Click(admin.Name("btnGvDelete")).Html);
    }

    /// <summary>Buy now on /best-selling-report for the report: the browser is then on /payment.</summary>
    static Browser BuyNow(Browser b, string title)
    {
        // Single throws when no listed report has this exact h3 text, or when more than one does.
        // This is why a report hidden from visitors cannot be bought by a new Browser.
        b.Get("/best-selling-report");
        var report = b.Doc.QuerySelectorAll("div.report").Single(d => d.QuerySelector("h3").TextContent == title);
        b.Follow(report.QuerySelector("a"));
        Assert.Equal("/payment", b.Url.AbsolutePath);
        return b;
    }

    /// <summary>Pay now, then on to the gateway stand-in and back: the browser is on the page the gateway returned to.</summary>
    static Browser PayThroughGateway(Browser b, object fields, bool approve, bool loseSession = false)
    {
        // Passing null fields posts the form as prefilled, which for a member includes the
        // account's e-mail. A successful post lands on /pay-now, where the gateway form is built.
        b.Click("btnPayNow", fields);
        Assert.Equal("/pay-now", b.Url.AbsolutePath);
        if (approve)
            new HttpClient().PostAsync(Environment.GetEnvironmentVariable("PAYU_URL") + "/approve-next", null).Result.EnsureSuccessStatusCode();
        b.Click("btnPay");
        Assert.Contains("payuResponse", b.Html);
        if (loseSession)
            foreach (System.Net.Cookie c in b.Cookies.GetAllCookies()) c.Expired = true;
        return b.Click("btnReturn");
    }

    [Fact]
    public void AVisitorBuysAReportUnpaidByDefaultThenPaidWhenTheGatewayApproves()
    {
        var admin = Browser.AdminLogin();
        var title = AddReport(admin);
        Assert.Contains(title, new Browser().Get("/best-selling-report").Html);
        // Opening /payment or /pay-now without choosing a report sends the browser back to the
        // report list.
        Assert.Equal("/best-selling-report", new Browser().Get("/payment").Url.AbsolutePath); // no report chosen
        Assert.Equal("/best-selling-report", new Browser().Get("/pay-now").Url.AbsolutePath);
        var b = BuyNow(new Browser(), title);
        Assert.Contains(title, b.Html);
        // The member-free price of 1000 gets 18% GST, which is 180, for a total of 1180.
        Assert.Equal(("1000", "180", "1180"), (Regex.Match(b.Html, @"MRP</td><td>(\d+)").Groups[1].Value,
            Regex.Match(b.Html, @"GST 18%</td><td>(\d+)").Groups[1].Value, Regex.Match(b.Html, @"Total payable</td><td>(\d+)").Groups[1].Value));
        var email = Unique("v") + "@buyer.test";
        var buyer = new { txtPaymentName = "Ravi", txtPaymentEmail = email, txtPaymentPhone = "9000000001", txtPaymentCompanyName = "Acme" };
        // unpaid: the gateway sends the buyer back to the failure page, and the admin is told
        b.Click("btnPayNow", buyer);
        Assert.Equal("1180", b.Field("amount"));
        Assert.Equal(128, b.Field("hash").Length);
        // The order number is taken from the success return address, whose bookingdetails value
        // starts with the order number followed by "-daltavo-0-daltavo-".
        var order = Regex.Match(b.Field("surl"), @"bookingdetails=(\d+)-daltavo-0-daltavo-").Groups[1].Value;
        Assert.StartsWith(Browser.Site + "/transaction-succesfull?", b.Field("surl"));
        b.Click("btnPay").Click("btnReturn");
        Assert.Equal("/transaction-failed", b.Url.AbsolutePath);
        Assert.Contains("Transaction<span> Failed</span>", b.Html);
        // a return to the success page that is not a success tells why on the error page
        Assert.Contains("Something Went Wrong , the PaymentFailed", new Browser().Get("/transaction-succesfull?bookingdetails=" + order + "-daltavo-0-daltavo-1").Html);
        // The message from the MSG query is shown as text, so the escaped tags appear literally in
        // the body text.
        Assert.Contains("Something Went Wrong , the <b>PaymentFailed</b>", new Browser().Get("/something-went-wrong?MSG=" + Uri.EscapeDataString("<b>PaymentFailed</b>")).Doc.Body.TextContent); // shown as text
        Assert.Contains(MemberTests.Mails("digital@daltavo-india.example"), m => m.Contains("Order no. " + order + " Transaction failed"));
        // when that mail cannot be sent, the buyer is still told the payment failed, not thanked for a purchase
        var failed = WithoutMail(() => new Browser().Get("/transaction-failed?msg=Transaction failed&bookingdetails=" + order + "-daltavo-0-daltavo-1"));
        Assert.Equal("/something-went-wrong", failed.Url.AbsolutePath);
        Assert.Contains("Something Went Wrong , the Transaction failed: ", failed.Html);
        admin.Get("/LordeRex/order").Click("btnSearch", new { txtSearchOrder = order });
        Assert.Contains(email, admin.Html);
        Assert.Contains("Not paid", admin.Html);
        // paid when the test approves: the order is marked paid, the invoice written and mailed to the buyer
        b = PayThroughGateway(BuyNow(b, title), buyer, approve: true);
        Assert.Equal("/thank-you", b.Url.AbsolutePath);
        Assert.Contains("Thank you to have purchased Research Reports: " + title, b.Html);
        // Going through BuyNow and Pay now again creates the next order, so the paid order is one
        // more than the unpaid one. This holds only if no other order is placed in between.
        var paid = (int.Parse(order) + 1).ToString();
        Assert.StartsWith("%PDF", File.ReadAllText(Path.Combine(SrcDir(), "GalveNex", "InvoicePDF", paid + ".pdf"))[..4]);
        var mail = Assert.Single(MemberTests.Mails(email));
        Assert.Contains("Payment Confirmation", mail);
        Assert.Contains("filename=" + paid + ".pdf", mail);
        admin.Get("/LordeRex/order").Click("btnSearch", new { txtSearchOrder = paid });
        Assert.Contains("Success", admin.Html);
        // The invoice number is "I" plus the order number padded to six digits, so order 42 shows
        // as "I000042".
        Assert.Contains("I" + paid.PadLeft(6, '0'), admin.Html); // the invoice number
        // paid with a mistyped e-mail the confirmation cannot go to: the buyer is still thanked
        b = PayThroughGateway(BuyNow(b, title), buyer with { txtPaymentEmail = "ravi.buyer.test" }, approve: true);
        Assert.Equal("/thank-you", b.Url.AbsolutePath);
        Assert.Contains("Thank you to have purchased Research Reports: " + title, b.Html);
    }

    /// <summary>Runs the request while the site's mail pickup folder cannot be written (a file stands in its place).</summary>
    static Browser WithoutMail(Func<Browser> request)
    {
        // The folder is created first so the Move succeeds even when no mail has been written yet.
        var dir = MemberTests.MailDir();
        Directory.CreateDirectory(dir);
        Directory.Move(dir, dir + ".off");
        // A file at the folder's path makes every write into the pickup folder fail for the
        // duration of the request.
        File.WriteAllText(dir, "");
        // The finally restores the folder even when the request throws, so later tests can read
        // mail again.
        try { return request(); }
        finally { File.Delete(dir); Directory.Move(dir + ".off", dir); }
    }

    [Fact]
    public void AMemberBuysAtTheMemberPriceAndIsSignedBackInOnReturn()
    {
        // The member price is 800 plus 18%, which is 944; the thumbnail and PDF make no difference
        // to the price.
        var (member, email) = MemberTests.SignedInMember();
        var admin = Browser.AdminLogin();
        var title = AddReport(admin);
        // a visitor choosing the member price is shown the sign-in form, and Pay now is refused until then
        var visitor = BuyNow(new Browser(), title);
        // Choosing the member price as a visitor opens the sign-in overlay, and
        // PageCheckPayNowMaster returns false until the visitor signs in.
        visitor.PostEvent("ctl00$ContentPlaceHolder1$rdoBtnMemeber", "", new { MemberOrNot = "rdoBtnMemeber" });
        Assert.Contains("$('.ovalaybacground').addClass('Actmovlay')", visitor.Html);
        Assert.False(visitor.CallScript("PageCheckPayNowMaster"));
        // a members-only report is listed for members only
        admin.Click("btnAction", new { DDUpdateStatus = "DisplayForUserOrPublic=1", hdnIDData = ReportID(admin, title) });
        Assert.DoesNotContain(title, new Browser().Get("/best-selling-report").Html);
        var b = BuyNow(member, title);
        Assert.Equal(email, b.Field("txtPaymentEmail"));
        Assert.True(b.CallScript("PageCheckPayNowMaster"));
        Assert.Contains("944", b.Html);
        // The member pays unapproved and loses the session, yet the failure return signs the
        // member back in, which /security shows.
        b = PayThroughGateway(b, null, approve: false, loseSession: true);
        Assert.Contains("Transaction<span> Failed</span>", b.Html);
        var failedAt = b.Url.PathAndQuery;
        Assert.Equal(email, b.Get("/security").Field("txtUserEmailID"));
        // Reusing the same return address in a fresh browser must not sign anyone in.
        Assert.NotEqual(email, new Browser().Get(failedAt).Get("/security").Field("txtUserEmailID")); // the address alone signs no one in
        b = PayThroughGateway(BuyNow(b, title), null, approve: true, loseSession: true);
        Assert.Equal("/thank-you", b.Url.AbsolutePath);
        Assert.Equal(email, b.Get("/security").Field("txtUserEmailID"));
    }

    [Fact]
    public void TheAdminPagesFiltersSearchesAndExportsTheOrders()
    {
        var admin = Browser.AdminLogin();
        // The "&" in the title tests that the title survives inside the gateway return address.
        var title = AddReport(admin, Unique("R&D "));
        var b = BuyNow(new Browser(), title);
        var email = Unique("o") + "@buyer.test";
        // Thirty-one unpaid orders are enough to push the order list onto a second page.
        for (int i = 0; i < 31; i++) // unpaid orders, enough for a second page
        {
            b.Get("/payment").Click("btnPayNow", new { txtPaymentName = "Order " + i, txtPaymentEmail = email, txtPaymentPhone = "9000000002" });
            Assert.Equal("/pay-now", b.Url.AbsolutePath);
        }
        var last = Regex.Match(b.Field("surl"), @"bookingdetails=(\d+)-").Groups[1].Value;
        // ParseQueryString decodes the value, so the title, with spaces as underscores, ends
        // bookingdetails only if the "&" was encoded rather than splitting the query.
        Assert.EndsWith("-daltavo-" + title.Replace(" ", "_"), System.Web.HttpUtility.ParseQueryString(new Uri(b.Field("surl")).Query)["bookingdetails"]); // the & stays in the return address
        admin.Get("/LordeRex/order");
        Assert.StartsWith("Page 1 of ", admin.Text("lblpage"));
        admin.PostEvent("lbNext");
        Assert.StartsWith("Page 2 of ", admin.Text("lblpage"));
        // Changing the status filter goes back to page 1.
        admin.PostEvent("DdOrderStatus", "", new { DdOrderStatus = "IFNULL(TransactionStatus,'')<>'Success'" });
        Assert.StartsWith("Page 1 of ", admin.Text("lblpage"));
        Assert.Contains("Order 30", admin.Html);
        // The last order is unpaid, so searching for it under the Success filter finds nothing,
        // and the page label is cleared.
        Assert.Contains("No record found", admin.PostEvent("DdOrderStatus", "", new { DdOrderStatus = "TransactionStatus='Success'", txtSearchOrder = last }).Html);
        Assert.Equal("", admin.Text("lblpage")); // no page label left from the list before
        admin.PostEvent("DdOrderStatus", "", new { DdOrderStatus = "" });
        // The search for the last order stays in place while the status filter is cleared, leaving
        // exactly one row.
        Assert.Single(admin.Doc.QuerySelectorAll("tr.order"));
        admin.Click("btnDownload");
        Assert.Equal("application/vnd.ms-excel", admin.ContentType);
        Assert.Contains(email, admin.Html);
        // The export is an Excel content type without the list's "sno" column.
        Assert.DoesNotContain("sno", admin.Html);
        Assert.Contains("No record found", admin.Get("/LordeRex/order").Click("btnSearch", new { txtSearchOrder = "abc" }).Html); // no order number, no order
    }

    /// <summary>src/ of the checkout these tests run from.</summary>
    internal static string SrcDir()
    {
        // Climbs from the test binaries until a parent holds src/CyleVio.csproj. If none does,
        // Parent becomes null at the root and the loop throws.
        var dir = new DirectoryInfo(AppContext.BaseDirectory);
        while (!File.Exists(Path.Combine(dir.FullName, "src", "CyleVio.csproj"))) dir = dir.Parent;
        return Path.Combine(dir.FullName, "src");
    }
}
