/*
 * Drives the member side of the site through the Browser helper and checks the results in rendered
 * HTML and in the .eml files the site writes to its mail pickup folder. NewMember makes a unique
 * e-mail and mobile pair, and SignUp posts them on the sign-up page. Activate has an administrator
 * switch the new customer on, and SignIn posts the master page's login form. SignedInMember chains
 * these in that order: sign-up, activation, sign-in. Each test makes its own members, so mail
 * lookups by address see only that test's mails, even though the folder can hold mails from other
 * tests and runs.
 */
using System.Text;
using System.Text.RegularExpressions;

namespace Tests;

/// <summary>Members: sign-up, sign-in, profile and password on the master page, and the plain pages on it.</summary>
public class MemberTests
{
    /// <summary>The site's mail pickup folder, src/App_Data/Mail of the checkout these tests run from.</summary>
    internal static string MailDir() => Path.Combine(ReportPaymentTests.SrcDir(), "App_Data", "Mail");

    /// <summary>The mails sent to the address so far.</summary>
    internal static string[] Mails(string to) => !Directory.Exists(MailDir()) ? Array.Empty<string>()
        : Directory.GetFiles(MailDir(), "*.eml").Select(File.ReadAllText).Where(m => m.Contains("To: " + to)).ToArray();

    internal static (string Email, string Mobile) NewMember()
    {
        // The "N" format writes a GUID as 32 lowercase hex digits without hyphens; the first 10
        // give an id unlikely to repeat across tests and runs.
        var id = Guid.NewGuid().ToString("N")[..10];
        // Each hex digit becomes one decimal digit by its char code modulo 10, giving a 10-digit
        // mobile: '3' (51) gives '1', 'a' (97) gives '7' and 'f' (102) gives '2'. The e-mail
        // reuses the same id behind an "m".
        return ($"m{id}@member.test", string.Concat(id.Select(c => (char)('0' + c % 10))));
    }

    /// <summary>
    /// Posts fixed name, designation, company and city values, the password twice for its
    /// confirmation field, and e-mail as the mode of communication. The type is a user type's value
    /// as offered on the sign-up page, and "" signs up with none. Returns the browser on whatever
    /// page the submit led to.
    /// </summary>
    internal static Browser SignUp(string email, string mobile, string password = "Secret1", string type = "") =>
        new Browser().Get("/user-request").Click("btnSubmit", new Dictionary<string, string>
        {
            ["txtCustomerName"] = "Asha", ["txtCustomerLastName"] = "Rao", ["txtCustomerDesignation"] = "CFO", ["txtCustomerCompanyName"] = "Acme",
            ["txtCustomerMobileNo"] = mobile, ["txtCustomerEmailID"] = email, ["txtNewCustomerPassword"] = password, ["txtCustomerPassword"] = password,
            ["txtCustomerCity"] = "Pune", ["SignUpModeOfCommunication"] = "rdobtEmail", ["ContentPlaceHolder1$hdnUserType"] = type, // the master has one too
        });

    /// <summary>Signs in with the master's form, on the browser's page (a new browser's /privacy-policy unless one is given).</summary>
    internal static Browser SignIn(string email, string password, Browser b = null) =>
        (b ?? new Browser().Get("/privacy-policy")).PostEvent("ctl00$BtnlnkLoginSubmit", "", new { txtUserEmailIDForLogIN = email, txtUserPasswordForLogIN = password });

    /// <summary>The administrator finds the customer by e-mail and switches it on in the customer page.</summary>
    internal static void Activate(string email)
    {
        // The admin browser's cookies go into the HttpClient, so the JSON page-method call carries
        // that session without signing in again.
        var admin = Browser.AdminLogin();
        using var http = new HttpClient(new HttpClientHandler { CookieContainer = admin.Cookies }) { BaseAddress = new Uri(Browser.Site) };
        var json = http.PostAsync("/LordeRex/ManageCutomer.aspx/GetAllDataCustomerDataByAjax", new StringContent(
            $"{{\"SearchKeyword\":\"{email}\",\"CustomerType\":\"\",\"PageIndex\":1}}", Encoding.UTF8, "application/json")).Result.Content.ReadAsStringAsync().Result;
        // The page method's reply is wrapped in a "d" property whose string holds markup with
        // CustomerID elements. The first ID is taken, and searching by the member's unique e-mail
        // makes it the right one. With no match, Value is "" and the edit page opens with an empty
        // CustomerID.
        json = System.Text.Json.JsonDocument.Parse(json).RootElement.GetProperty("d").GetString();
        var id = Regex.Match(json, @"<CustomerID>(\d+)</CustomerID>").Groups[1].Value;
        // "on" is what a ticked checkbox posts, so this save switches the customer on.
        admin.Get("/LordeRex/addupd-customer?CustomerID=" + id).Click("btnSave", new { chkStatus = "on" });
        // Arriving at the customer list is taken as a completed save.
        Assert.EndsWith("/LordeRex/cutomer", admin.Url.AbsolutePath);
    }

    /// <summary>A new member of the user type ("" for none), switched on and signed in, on a page with the profile form.</summary>
    internal static (Browser Member, string Email) SignedInMember(string type = "")
    {
        var (email, mobile) = NewMember();
        SignUp(email, mobile, type: type);
        Activate(email);
        // Signs in with SignUp's default password, then opens /security, the page whose profile
        // form the profile tests post.
        return (SignIn(email, "Secret1").Get("/security"), email);
    }

    [Fact]
    public void AVisitorSignsUpIsThankedOnceAndTheAdminAndMemberAreMailed()
    {
        var (email, mobile) = NewMember();
        var b = SignUp(email, mobile);
        // A first sign-up ends on the thank-you page with the success message, read from ltrMsg
        // or, when Text returns null, from the whole page.
        Assert.EndsWith("/thank-you", b.Url.AbsolutePath);
        Assert.Contains("successfully registered", b.Text("ltrMsg") ?? b.Html);
        Assert.DoesNotContain("life partner", b.Html);
        // Exactly one mail reaches the new address, and its uniqueness keeps other tests' mails
        // out of the count.
        Assert.Single(Mails(email));
        // Among the administrator's mails, exactly one must be the registration enquiry naming
        // this member's e-mail.
        var adminMail = Assert.Single(Mails("admin@cylevio.test"), m => m.Contains("Registration Enquiry") && m.Contains(email));
        Assert.DoesNotContain("Secret1", adminMail); // the member's password is not mailed
        Assert.Equal("/", b.Get("/thank-you").Url.AbsolutePath); // the message shows once
    }

    /// <summary>
    /// Each case signs up once, then again with the first member's e-mail, mobile or both, taking
    /// the rest from a second fresh pair. The message tells which value clashed.
    /// </summary>
    [Theory]
    [InlineData(true, false, "Email ID already exists")]
    [InlineData(false, true, "Mobile No. already exists")]
    [InlineData(true, true, "Already registered with this information")]
    public void SignUpRefusesARegisteredEmailOrMobile(bool sameEmail, bool sameMobile, string message)
    {
        var (email, mobile) = NewMember();
        var (otherEmail, otherMobile) = NewMember();
        SignUp(email, mobile);
        var b = SignUp(sameEmail ? email : otherEmail, sameMobile ? mobile : otherMobile);
        // The refused sign-up stays on the sign-up page instead of reaching the thank-you page.
        Assert.EndsWith("/user-request", b.Url.AbsolutePath);
        Assert.Contains(message, b.Html);
    }

    [Fact]
    public void SignInTellsAnEmptyFormAnUnknownEmailAndAWrongPasswordApart()
    {
        var (email, mobile) = NewMember();
        // The member is never activated here, yet a wrong password is still reported as a wrong
        // password.
        SignUp(email, mobile);
        Assert.Contains("Please fill all fieldset.", SignIn("", "").Html);
        // The "x" prefix gives an address that was never signed up.
        Assert.Contains("couldn't find a DALTAVO account", SignIn("x" + email, "Secret1").Html);
        var b = SignIn(email, "wrong");
        Assert.Contains("Invalid password.", b.Html);
        Assert.Contains("Member Sign In", b.Html);
    }

    [Fact]
    public void ForgotPasswordMailsANewPasswordInsteadOfTheStoredOne()
    {
        var (email, mobile) = NewMember();
        // Signs up with a known password so the mail can be checked not to contain it.
        SignUp(email, mobile, "Kept#42");
        Activate(email);
        var b = new Browser().Get("/privacy-policy");
        Assert.Contains("Please fill all fieldset.", b.Click("btnForgotPassword").Html);
        Assert.Contains("couldn't find a DALTAVO account", b.Click("btnForgotPassword", new { txtUserPasswordForForgotPassword = "x" + email }).Html);
        b.Click("btnForgotPassword", new { txtUserPasswordForForgotPassword = email });
        Assert.Contains("Password sent to " + email, b.Html);
        // After sending, the address is filled into the sign-in e-mail box.
        Assert.Equal(email, b.Field("txtUserEmailIDForLogIN"));
        var mail = Assert.Single(Mails(email), m => m.Contains("account password"));
        Assert.DoesNotContain("Kept#42", mail);
        // Takes the word characters between the fixed phrase and the full stop. It therefore
        // expects the new password to hold only letters, digits or underscores.
        var password = Regex.Match(mail, @"Your new login password is (\w+)\.").Groups[1].Value;
        Assert.Equal("/dashboard", SignIn(email, password).Url.AbsolutePath);
        Assert.Contains("Invalid password.", SignIn(email, "Kept#42").Html);
    }

    [Fact]
    public void AnActivatedMemberSignsInIsKeptFromSignUpAndLogsOut()
    {
        var (email, mobile) = NewMember();
        SignUp(email, mobile);
        Activate(email);
        // Activation itself mails the member.
        Assert.Contains(Mails(email), m => m.Contains("Your account has been activated"));
        var b = SignIn(email, "Secret1");
        Assert.Equal("/dashboard", b.Url.AbsolutePath);
        b.Get("/security");
        Assert.Contains("href='/log-out'", b.Html);
        // The profile form is filled from the sign-up data, with first and last name joined by a
        // space.
        Assert.Equal("Asha Rao", b.Field("txtUsername"));
        Assert.Equal(email, b.Field("txtUserEmailID"));
        // A signed-in member asking for the sign-up page is sent home.
        Assert.Equal("/", b.Get("/user-request").Url.AbsolutePath);
        b.Get("/log-out").Get("/security");
        Assert.Contains("Member Sign In", b.Html);
        Assert.Null(b.Doc.QuerySelector("[name$=btnUserUpdateProfile]")); // the profile form is a member's only
    }

    [Fact]
    public void SignUpOffersTheActiveUserTypesAndTheMemberGetsTheChosenOne()
    {
        // A unique type name lets the sign-up page's radio for it be found by value.
        var type = "Type" + Guid.NewGuid().ToString("N")[..8];
        Browser.AdminLogin().Get("/LordeRex/addupd-user-type").Click("btnSave", new { txtUserType = type, txtDisplayOrder = "1", chkStatus = "on" });
        Assert.NotNull(new Browser().Get("/user-request").Doc.QuerySelector($"input[name='UserTypeChoice'][value='{type}']"));
        var (email, mobile) = NewMember();
        SignUp(email, mobile, type: type);
        Activate(email);
        // The profile shows the chosen type with " Forum" appended.
        Assert.Equal(type + " Forum", SignIn(email, "Secret1").Get("/security").Field("txtUserType"));
    }

    [Fact]
    public void AMemberUpdatesTheProfile()
    {
        var b = SignedInMember().Member;
        var (newEmail, newMobile) = NewMember();
        // Changes name, e-mail, phone, city and mode of communication in one post.
        b.Click("btnUserUpdateProfile", new { txtUsername = "Asha R", txtUserEmailID = newEmail, txtUserPhoneNo = newMobile, txtCustomerCity = "Goa", ModeOfCommunication = "rdobtMeeting" });
        Assert.Equal("Asha R", b.Field("txtUsername"));
        Assert.Equal(newEmail, b.Field("txtUserEmailID"));
        Assert.Equal("Goa", b.Field("txtCustomerCity"));
        Assert.NotNull(b.Doc.QuerySelector("input[value='rdobtMeeting'][checked]"));
        // The new e-mail becomes the sign-in address, still with the old password.
        Assert.Equal("/dashboard", SignIn(newEmail, "Secret1").Url.AbsolutePath);
    }

    [Theory]
    [InlineData(true, "Customer email; already exists")]
    [InlineData(false, "Customer phone already exists")]
    public void TheProfileRefusesAnotherMembersEmailOrPhone(bool email, string message)
    {
        var b = SignedInMember().Member;
        var (otherEmail, otherMobile) = NewMember();
        // The other member is signed up but never activated, so the clash check counts members not
        // yet switched on.
        SignUp(otherEmail, otherMobile);
        // The cast to object gives the conditional's two different anonymous types a common type;
        // each case posts only the clashing field.
        b.Click("btnUserUpdateProfile", email ? new { txtUserEmailID = otherEmail } : (object)new { txtUserPhoneNo = otherMobile });
        Assert.Contains(message, b.Html);
    }

    [Fact]
    public void AMemberUploadsAProfilePicture()
    {
        var b = SignedInMember().Member;
        // The upload is given as field name, file name and bytes.
        b.Click("btnUploadData", null, ("ProfileUpload", "me.png", Browser.Png));
        var src = b.Doc.QuerySelector("img.imgpreview").GetAttribute("src");
        Assert.Matches(@"^/DALTAVOImages/CustomerProfile/\w+\.png$", src);
        // A fresh browser with no session gets back the very bytes uploaded.
        Assert.Equal(Browser.Png, new Browser().Get(src).Body);
    }

    [Theory]
    [InlineData("/networking", "Networking | DALTAVO India")]
    [InlineData("/peer-group-forums", "Peer Group Forums | DALTAVO India")]
    [InlineData("/privacy-policy", "Privacy Policy | DALTAVO India")]
    [InlineData("/proprietary-research-and-consulting", "Proprietary Research & Consulting | DALTAVO India")]
    [InlineData("/security", "Security | DALTAVO India")]
    [InlineData("/terms-and-conditions", "Terms & Conditions | DALTAVO India")]
    public void APlainPageRendersInsideTheMaster(string path, string title)
    {
        var b = new Browser().Get(path);
        Assert.Equal(System.Net.HttpStatusCode.OK, b.Status);
        Assert.Equal(title, b.Doc.Title.Trim());
        if (path != "/networking") Assert.Equal(title, b.Doc.QuerySelector("meta[property='og:title']").GetAttribute("content")); // its code sets no tags
        Assert.Contains("href='/user-request'", b.Html);
        // The master's sign-in e-mail box is on each plain page, under its ctl00-prefixed name.
        Assert.NotNull(b.Doc.QuerySelector("[name='ctl00$txtUserEmailIDForLogIN']"));
        Assert.All(new[] { "about-us", "networking", "contact-us", "partnered-engagement", "proprietary-research-and-consulting", "peer-group-forums", "our-team",
            "testimonials", "privacy-policy", "security", "terms-and-conditions", "best-selling-report", "conferences", "workshops", "forum-session", "podcasts",
            "videos", "gallery", "insight", "analysis-and-opinion-papers", "conclusion-papers" }, route => Assert.NotNull(b.Doc.QuerySelector($"#menu a[href='/{route}']")));
    }

    [Fact]
    public void TheMessagePagesShowTheirMessageAndTheMailPageSendsItsMail()
    {
        // The MSG query value is appended to the fixed apology text.
        Assert.Contains("Oops Sorry! Something Went Wrong , the disk is full", new Browser().Get("/something-went-wrong?MSG=disk is full").Html);
        Assert.Equal("/", new Browser().Get("/thank-you").Url.AbsolutePath);
        // Counting before and after shows that one request to the mail page adds exactly one mail
        // for its fixed address.
        var before = Mails("jane.doe@mail.example").Length;
        new Browser().Get("/MailFormate.aspx");
        Assert.Equal(before + 1, Mails("jane.doe@mail.example").Length);
    }
}
