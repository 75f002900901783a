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

        b.Get("/LordeRex/logout");
        Assert.Contains("document.location.href='/LordeRex/login'", b.Html);
        b.Get("/LordeRex/home");
        Assert.EndsWith("/LordeRex/login", b.Url.AbsolutePath);
    }

    [Fact]
    public void TheDashboardShowsThePreviousLogin()
    {
        Browser.AdminLogin();
        var b = Browser.AdminLogin();
        Assert.Matches(@"Your last login date is \S+", b.Html);
    }

    [Theory]
    [InlineData("admin", "wrong", "Invalid user name or password")]
    [InlineData("", "", "Please enter user name and password")]
    public void AWrongOrEmptyLoginStaysWithAMessage(string user, string password, string message)
    {
        var b = new Browser().Get("/LordeRex/login").Click("btnLogin", new { txtUserName = user, txtPassword = password });
        Assert.EndsWith("/LordeRex/login", b.Url.AbsolutePath);
        Assert.Equal(message, b.Text("lblMsg"));
        Assert.EndsWith("/LordeRex/login", b.Get("/LordeRex/home").Url.AbsolutePath);
    }
}
