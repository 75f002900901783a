using System.Text;
using System.Text.RegularExpressions;

namespace Tests;

/// <summary>The home page (its blocks, Buy now, the newsletter) and the member dashboards.</summary>
public class HomeDashboardTests
{
    static string MailDir()
    {
        var dir = new DirectoryInfo(AppContext.BaseDirectory);
        while (!File.Exists(Path.Combine(dir.FullName, "src", "CyleVio.csproj"))) dir = dir.Parent;
        return Path.Combine(dir.FullName, "src", "App_Data", "Mail");
    }

    static string[] Mails(string to) => !Directory.Exists(MailDir()) ? Array.Empty<string>()
        : Directory.GetFiles(MailDir(), "*.eml").Select(File.ReadAllText).Where(m => m.Contains("To: " + to)).ToArray();

    static string Unique() => Guid.NewGuid().ToString("N")[..10];

    /// <summary>A new member of the given user type, signed up, switched on by the admin and signed in.</summary>
    static Browser Member(string type = "")
    {
        var id = Unique();
        var email = $"d{id}@member.test";
        new Browser().Get("/user-request").Click("btnSubmit", new Dictionary<string, string>
        {
            ["txtCustomerName"] = "Ravi", ["txtCustomerLastName"] = "Iyer", ["txtCustomerDesignation"] = "CTO", ["txtCustomerCompanyName"] = "Acme",
            ["txtCustomerMobileNo"] = string.Concat(id.Select(c => (char)('0' + c % 10))), ["txtCustomerEmailID"] = email,
            ["txtNewCustomerPassword"] = "Secret1", ["txtCustomerPassword"] = "Secret1", ["txtCustomerCity"] = "Pune",
            ["SignUpModeOfCommunication"] = "rdobtEmail", ["ContentPlaceHolder1$hdnUserType"] = type,
        });
        var admin = Browser.AdminLogin();
        using var http = new HttpClient(new HttpClientHandler { CookieContainer = admin.Cookies }) { BaseAddress = new Uri(Browser.Site) };
        var json = http.PostAsync("/LordeRex/ManageCutomer.aspx/GetAllDataCustomerDataByAjax", new StringContent(
            $"{{\"SearchKeyword\":\"{email}\",\"CustomerType\":\"\",\"PageIndex\":1}}", Encoding.UTF8, "application/json")).Result.Content.ReadAsStringAsync().Result;
        json = System.Text.Json.JsonDocument.Parse(json).RootElement.GetProperty("d").GetString();
        var customerId = Regex.Match(json, @"<CustomerID>(\d+)</CustomerID>").Groups[1].Value;
        admin.Get("/LordeRex/addupd-customer?CustomerID=" + customerId).Click("btnSave", new { chkStatus = "on" });
        return new Browser().Get("/privacy-policy").PostEvent("ctl00$BtnlnkLoginSubmit", "", new { txtUserEmailIDForLogIN = email, txtUserPasswordForLogIN = "Secret1" });
    }

    [Fact]
    public void TheHomePageRendersWithItsNewsletterForm()
    {
        var b = new Browser().Get("/");
        Assert.Equal(System.Net.HttpStatusCode.OK, b.Status);
        Assert.Equal("return PageCheckSubscribe();", b.Doc.QuerySelector("[name$='btnSubmitSubscribe']").GetAttribute("onclick"));
        Assert.Contains("function PageCheckSubscribe", b.Html);
    }

    [Fact]
    public void TheNewsletterRefusesAnEmptyBoxAndTheHoneypotWelcomesANewAddressOnceAndKnowsAnOldOne()
    {
        var email = $"n{Unique()}@news.test";
        var b = new Browser().Get("/").Click("btnSubmitSubscribe", new { txtEmailIDSubscribeFooter = "" });
        Assert.Equal("Please Enter Email ID", b.Doc.QuerySelector(".error_msg")?.TextContent);
        b = new Browser().Get("/").Click("btnSubmitSubscribe", new { txtEmailID = "bot@spam.test", txtEmailIDSubscribeFooter = email });
        Assert.Contains("Please Enter Email ID", b.Html);
        Assert.Empty(Mails(email));

        b = new Browser().Get("/").Click("btnSubmitSubscribe", new { txtEmailIDSubscribeFooter = "  " + email });
        Assert.Contains("Thanks for subscribing.", b.Html);
        Assert.Equal("", b.Field("txtEmailIDSubscribeFooter") ?? "");
        var mail = Assert.Single(Mails(email));
        Assert.Contains("Thank you for signing up to our newsletter", mail);

        b = new Browser().Get("/").Click("btnSubmitSubscribe", new { txtEmailIDSubscribeFooter = email.ToUpperInvariant() });
        Assert.Contains("Already subscribed.", b.Html);
        Assert.Single(Mails(email));
    }

    [Theory]
    [InlineData("/dashboard")]
    [InlineData("/dashboard-media")]
    [InlineData("/dashboard-member-event")]
    [InlineData("/dashboard-wishlist")]
    public void AVisitorIsSentHomeFromTheDashboards(string path)
    {
        var b = new Browser().Get(path);
        Assert.Equal("/", b.Url.AbsolutePath);
        Assert.Contains("PageCheckSubscribe", b.Html);
    }

    [Fact]
    public void AMembersDashboardsOpenWithTheMemberMenuAndAnEmptyWishlist()
    {
        var b = Member();
        foreach (var path in new[] { "/dashboard", "/dashboard-media", "/dashboard-member-event" })
        {
            b.Get(path);
            Assert.Equal(path, b.Url.AbsolutePath);
            Assert.NotNull(b.Doc.QuerySelector("a[href='/dashboard-wishlist']"));
            Assert.Contains("Ravi", b.Text("RightMember1_PnlLogIn"));
        }
        b.Get("/dashboard-wishlist");
        Assert.Equal("/dashboard-wishlist", b.Url.AbsolutePath);
        Assert.Contains("You have no items in your wishlist.", b.Html);
        Assert.Null(b.Doc.QuerySelector("[id$='PnlAnalysisAndOpinionPaper']"));
    }
}
