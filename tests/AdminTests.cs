/*
 * xUnit tests that drive a scripted browser through the admin area under /LordeRex. They cover
 * logging in, reaching every admin menu route, logging out, the dashboard's previous-login time
 * and rejected logins. Each test gets its own browser session, so no test relies on another's
 * cookies.
 */
namespace Tests;

public class AdminTests
{
    [Fact]
    public void AdminLogsInSeesTheDashboardAndLogsOut()
    {
        var b = Browser.AdminLogin();
        Assert.EndsWith("/LordeRex/home", b.Url.AbsolutePath);
        Assert.Contains("You are logged in as Administrator", b.Html);
        Assert.Matches(@"Countries: [1-9][0-9]*</li>", b.Html); // the schema's country, and any other tests added
        var menu = b.Doc.QuerySelectorAll("#adminMenu a").Select(a => a.GetAttribute("href")).ToArray();
        foreach (var route in new[] { "best-selling-report-category", "best-selling-report", "conference-category", "conference", "workshop-category", "workshop",
            "forum-sessions", "conclusion-paper-category", "conclusion-paper", "analysis-and-opinion-paper-category", "analysis-and-opinion-paper", "podcast",
            "blog-category", "blog-data", "gallery-category", "gallery", "video", "page", "banner-images", "client", "testimonial", "team", "subscribe", "order" })
        {
            Assert.Contains("/LordeRex/" + route, menu);
            // The status and final path are compared as one tuple, so a redirect back to login
            // fails with both values shown. The tuple is evaluated left to right, so b.Url is read
            // after this Get.
            Assert.Equal((System.Net.HttpStatusCode.OK, "/LordeRex/" + route), (b.Get("/LordeRex/" + route).Status, b.Url.AbsolutePath));
        }

        b.Get("/LordeRex/logout");
        // Logout answers with a script redirect rather than an HTTP redirect, so the script text
        // is checked.
        Assert.Contains("document.location.href='/LordeRex/login'", b.Html);
        b.Get("/LordeRex/home");
        Assert.EndsWith("/LordeRex/login", b.Url.AbsolutePath);
    }

    [Fact]
    public void TheDashboardShowsThePreviousLogin()
    {
        // Subtracting one second allows for the shown time dropping fractions, as a login at
        // 10:00:00.7 displays 10:00:00.
        var before = DateTime.Now.AddSeconds(-1);
        Browser.AdminLogin();
        // The first login records a time, and this second one displays it as the previous login.
        var b = Browser.AdminLogin();
        var shown = System.Text.RegularExpressions.Regex.Match(b.Html, @"Your last login date is ([\d/]+ [\d:]+)<").Groups[1].Value;
        Assert.InRange(DateTime.ParseExact(shown, "M/d/yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture), before, DateTime.Now);
    }

    [Theory]
    [InlineData("admin", "wrong", "Invalid user name or password")]
    [InlineData("", "", "Please enter user name and password")]
    public void AWrongOrEmptyLoginStaysWithAMessage(string user, string password, string message)
    {
        var b = new Browser().Get("/LordeRex/login").Click("btnLogin", new { txtUserName = user, txtPassword = password });
        Assert.EndsWith("/LordeRex/login", b.Url.AbsolutePath);
        Assert.Equal(message, b.Text("lblMsg"));
        // Even after a failed attempt, the session still cannot reach home.
        Assert.EndsWith("/LordeRex/login", b.Get("/LordeRex/home").Url.AbsolutePath);
    }
}
