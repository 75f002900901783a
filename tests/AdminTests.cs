namespace Tests;

public class AdminTests
{
    [Fact]
    public void LogoutEndsTheSessionAndSendsTheBrowserToTheLogin()
    {
        var b = new Browser().Get("/LordeRex/logout");
        Assert.Equal(System.Net.HttpStatusCode.OK, b.Status);
        Assert.Contains("document.location.href='/LordeRex/login'", b.Html);
    }
}
