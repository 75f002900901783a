/*
 * Tests the admin's user types through Browser postbacks on the GvUserType grid, and customers
 * through the form plus the JSON page methods the customer list's script calls. The list page
 * method returns a string that, when rows exist, is XML with one Table element per customer;
 * Customers parses it, so tests can read fields such as CustomerID and ActiveStatus. Page-method
 * calls reuse the cookies of one admin Browser, signed in on first use. They can also use an empty
 * cookie jar, to show that callers without a session get an empty answer. A random tag in every
 * name, email and mobile keeps each test's records apart.
 */
using System.Net.Http.Json;
using System.Xml.Linq;
using AngleSharp.Dom;

namespace Tests;

/// <summary>The admin's user types (/LordeRex/user-type) and customers (/LordeRex/cutomer).</summary>
public class CustomerAdminTests
{
    /// <summary>
    /// Ten lowercase hex digits from a new GUID.
    /// </summary>
    static string Tag() => Guid.NewGuid().ToString("N")[..10];

    // chkStatus is ticked on the page; Browser posts a ticked box without a value attribute as "", which reads as unticked.
    static Browser AddUserType(Browser b, string name) =>
        b.Get("/LordeRex/addupd-user-type").Click("btnSave", new { txtUserType = name, chkStatus = "on" });

    /// <summary>The user-type list narrowed by the search text.</summary>
    static Browser SearchUserTypes(Browser b, string text) =>
        b.Get("/LordeRex/user-type").Click("btnSearch", new { txtSerachData = text });

    /// <summary>
    /// Compares only the second cell, the name column. Rows with fewer than two cells, such as
    /// pager rows, are skipped.
    /// </summary>
    static IElement Row(Browser b, string name) =>
        b.Doc.QuerySelectorAll("#GvUserType tr").FirstOrDefault(r => r.Children.Length > 1 && r.Children[1].TextContent.Trim() == name);

    /// <summary>
    /// Gives names in grid order: for each row's chkSelect box, the text of the cell after the one
    /// holding it. Header and pager rows have no box, so they drop out.
    /// </summary>
    static string[] Names(Browser b) =>
        b.Doc.QuerySelectorAll("#GvUserType input[name=chkSelect]").Select(c => c.ParentElement.NextElementSibling.TextContent.Trim()).ToArray();

    /// <summary>
    /// Throws when the row is missing.
    /// </summary>
    static string IdOf(Browser b, string name) => Row(b, name).QuerySelector("input[name=chkSelect]").GetAttribute("value");

    /// <summary>Follows a row's LinkButton (Edit, Delete) as its __doPostBack does.</summary>
    static Browser RowCommand(Browser b, string name, string link) =>
        b.Follow(Row(b, name).QuerySelector($"a[id$='{link}']"));

    /// <summary>
    /// Type "" adds a customer with no type. The fixed password Secret1 is the one later sign-ins
    /// use. Tests pass the tag as the mobile so it stays unique.
    /// </summary>
    static Browser AddCustomer(Browser b, string type, string email, string mobile, string name = "Ann Lee") =>
        b.Get("/LordeRex/addupd-customer").Click("btnSave", new
        {
            txtCustomerType = type, txtFullName = name, txtEmailID = email, txtMobileNo = mobile,
            txtCustomerPassword = "Secret1", txtCustomerCity = "Pune", txtCustomerCompany = "Acme",
        });

    /// <summary>
    /// A single admin sign-in shared by every PageMethod call in the run, made on the first call.
    /// </summary>
    static readonly Lazy<Browser> Admin = new(Browser.AdminLogin);

    /// <summary>Calls one of the customer list's page methods as its script does, in the admin's session unless asAdmin is false.</summary>
    static string PageMethod(string method, object args, bool asAdmin = true)
    {
        // Sharing the admin Browser's cookie jar makes the server see its session. asAdmin false
        // sends no cookies.
        using var http = new HttpClient(new HttpClientHandler { CookieContainer = asAdmin ? Admin.Value.Cookies : new System.Net.CookieContainer() }) { BaseAddress = new Uri(Browser.Site) };
        // The page method reads parameters from JSON properties named like them. A plain
        // JsonSerializerOptions keeps the names in PascalCase, where PostAsJsonAsync's defaults
        // would camel-case them.
        var response = http.PostAsJsonAsync("/LordeRex/ManageCutomer.aspx/" + method, args, new System.Text.Json.JsonSerializerOptions()).Result;
        // The method's return value arrives wrapped in the JSON property d.
        return response.Content.ReadFromJsonAsync<Dictionary<string, string>>().Result["d"];
    }

    static List<XElement> Customers(string search, string type = "", int page = 1)
    {
        var d = PageMethod("GetAllDataCustomerDataByAjax", new { SearchKeyword = search, CustomerType = type, PageIndex = page });
        // Text starting with < is parsed as XML rows. Anything else, such as the 'No Customer
        // available' message, gives an empty list.
        return d.StartsWith("<") ? XDocument.Parse(d).Root.Elements("Table").ToList() : new List<XElement>();
    }

    [Fact]
    public void AdminAddsListsAndEditsAUserType()
    {
        var tag = Tag();
        var b = AddUserType(Browser.AdminLogin(), "Gold " + tag);
        Assert.EndsWith("/LordeRex/user-type", b.Url.AbsolutePath);
        Assert.Equal("User Type Added Successfully", b.Text("lblMsg"));

        SearchUserTypes(b, tag);
        Assert.Equal(new[] { "Gold " + tag }, Names(b));
        RowCommand(b, "Gold " + tag, "lnkEdit");
        Assert.Contains("/LordeRex/addupd-user-type?ID=", b.Url.PathAndQuery);
        Assert.Equal("Gold " + tag, b.Field("txtUserType"));

        // Clears the status while renaming. The grid's fourth cell must then read Inactive.
        b.Click("btnSave", new { txtUserType = "Platinum " + tag, chkStatus = (string)null });
        Assert.Equal("User Type Updated Successfully", b.Text("lblMsg"));
        SearchUserTypes(b, tag);
        Assert.Equal("Inactive", Row(b, "Platinum " + tag).Children[3].TextContent.Trim());

        var box = Row(b, "Platinum " + tag).QuerySelector("input[name$=txtDisplayOrder]");
        // A non-numeric order makes the page show the parse error in lblError. The box must keep
        // its old value.
        b.Click("btnUpdateOrder", new Dictionary<string, string> { [box.GetAttribute("name")] = "x" });
        Assert.Equal("Input string was not in a correct format.", b.Text("lblError"));
        Assert.Equal(box.GetAttribute("value"), Row(b, "Platinum " + tag).QuerySelector("input[name$=txtDisplayOrder]").GetAttribute("value"));
    }

    [Fact]
    public void AUserTypeNameCanBeUsedOnlyOnce()
    {
        var tag = Tag();
        var b = AddUserType(Browser.AdminLogin(), "A " + tag);
        AddUserType(b, "B " + tag);
        AddUserType(b, "A " + tag);
        Assert.EndsWith("/LordeRex/addupd-user-type", b.Url.AbsolutePath);
        Assert.Equal("Duplicate Records", b.Text("lblError"));

        // Every helper returns the same Browser, so b holds the edit form's result after this
        // chain.
        RowCommand(SearchUserTypes(b, tag), "B " + tag, "lnkEdit").Click("btnSave", new { txtUserType = "A " + tag });
        Assert.Equal("Dupicate Record", b.Text("lblError"));
    }

    [Fact]
    public void TheUserTypeListSortsAndPages()
    {
        var tag = Tag();
        var b = Browser.AdminLogin();
        // T00 … T10 are eleven types, one more than the first grid page holds.
        for (var i = 0; i < 11; i++) AddUserType(b, $"T{i:00} {tag}");

        SearchUserTypes(b, tag);
        Assert.Equal(10, Names(b).Length);
        Assert.Contains("Total no of UserType : 11", b.Html);
        b.PostEvent("GvUserType", "Sort$UserTypeName"); // the first sort is descending
        // Descending by name puts T10 first and leaves T00 alone on page 2.
        Assert.Equal($"T10 {tag}", Names(b)[0]);
        b.PostEvent("GvUserType", "Page$2");
        Assert.Equal(new[] { $"T00 {tag}" }, Names(b));
    }

    [Fact]
    public void AUserTypeThatCustomersUseIsNotDeleted()
    {
        var tag = Tag();
        var b = AddUserType(Browser.AdminLogin(), "Used " + tag);
        AddUserType(b, "Free " + tag);
        // A customer with this type makes it undeletable.
        AddCustomer(b, "Used " + tag, $"u{tag}@example.test", tag);
        Assert.Equal("Customer Added Successfully", b.Text("lblMsg"));

        RowCommand(SearchUserTypes(b, tag), "Used " + tag, "lnkDelete");
        // A single delete reports the refusal in lblMsg; the bulk delete below reports it in
        // lblError.
        Assert.Equal("Related Record Exist", b.Text("lblMsg"));
        b.Click("btnDelete", new { hdnIDData = IdOf(b, "Used " + tag) });
        Assert.Equal("Related Record Exist", b.Text("lblError"));
        RowCommand(b, "Free " + tag, "lnkDelete");
        Assert.Equal("Record Successfully Deleted", b.Text("lblMsg"));
        Assert.Equal(new[] { "Used " + tag }, Names(SearchUserTypes(b, tag)));
    }

    [Fact]
    public void TheDisplayOrderAndTheStatusChangeForManyAtOnce()
    {
        var tag = Tag();
        var b = AddUserType(Browser.AdminLogin(), "X " + tag);
        AddUserType(b, "Y " + tag);
        AddUserType(b, "Z " + tag);
        SearchUserTypes(b, tag);
        string Order(string name) => Row(b, name).QuerySelector("input[name$=txtDisplayOrder]").GetAttribute("name");
        // X gets Z's order plus one; if Z's box reads 5, X gets 6. X then sorts after Z, while Y
        // keeps its place before Z. Field takes the full name, which also matches as a name
        // ending.
        b.Click("btnUpdateOrder", new Dictionary<string, string> { [Order("X " + tag)] = (int.Parse(b.Field(Order("Z " + tag))) + 1).ToString() });
        Assert.Equal(new[] { "Y " + tag, "Z " + tag, "X " + tag }, Names(b));

        b.Click("btnInActive", new { hdnIDData = IdOf(b, "X " + tag) + "," + IdOf(b, "Y " + tag) });
        Assert.Equal("Record Successfully InActive", b.Text("lblMsg"));
        b.PostEvent("DdTeamType", "", new { DdTeamType = "ActiveStatus=0" });
        // With the inactive filter, X and Y appear in display order.
        Assert.Equal(new[] { "Y " + tag, "X " + tag }, Names(b));
        b.Click("btnActive", new { hdnIDData = IdOf(b, "X " + tag) });
        // The filter persists across the following postbacks, so activating X drops it from the
        // grid.
        Assert.Equal(new[] { "Y " + tag }, Names(b));
        b.Click("btnDelete", new { hdnIDData = IdOf(b, "Y " + tag) });
        Assert.Equal("Record Successfully Delete", b.Text("lblMsg"));
        // A fresh search reloads the list without the filter, showing the remaining Z and X.
        Assert.Equal(new[] { "Z " + tag, "X " + tag }, Names(SearchUserTypes(b, tag)));
    }

    [Fact]
    public void AdminAddsACustomerOnceForEachEmailAndMobile()
    {
        var tag = Tag();
        var b = AddCustomer(Browser.AdminLogin(), "", $"c{tag}@example.test", tag);
        Assert.EndsWith("/LordeRex/cutomer", b.Url.AbsolutePath);
        var c = Assert.Single(Customers(tag));
        Assert.Equal("Ann Lee", (string)c.Element("CustomerName"));
        // A customer added by the admin starts inactive.
        Assert.Equal("0", (string)c.Element("ActiveStatus"));

        // Same email with another mobile is refused by email. The next add, with the same mobile
        // and another email, is refused by mobile.
        AddCustomer(b, "", $"c{tag}@example.test", "x" + tag);
        Assert.Equal("Duplicate Records. Customer Email already exists!!", b.Text("lblError"));
        AddCustomer(b, "", $"d{tag}@example.test", tag);
        Assert.Equal("Duplicate Records. Customer Phone Number already exists!!", b.Text("lblError"));
    }

    [Fact]
    public void SwitchingACustomersStatusMailsTheCustomer()
    {
        var tag = Tag();
        var email = $"m{tag}@example.test";
        var b = AddCustomer(Browser.AdminLogin(), "", email, tag, "Mia " + tag);
        // A second customer whose email the last edit tries to take.
        AddCustomer(b, "", $"other{tag}@example.test", "o" + tag);
        var id = (string)Customers(email).Single().Element("CustomerID");

        b.Get("/LordeRex/addupd-customer?CustomerID=" + id);
        Assert.Equal("Mia " + tag, b.Field("txtFullName"));
        Assert.True(string.IsNullOrEmpty(b.Field("txtCustomerPassword"))); // the stored password stays out of the page
        b.Click("btnSave", new { chkStatus = "on", txtCustomerCity = "Goa" });
        Assert.Equal("Customer Updated Successfully", b.Text("lblMsg"));
        // Activation sends exactly one mail for this address. With the password box empty, the
        // mail contains no password line.
        Assert.DoesNotContain("password is", Assert.Single(MemberTests.Mails(email), m => m.Contains("Your account has been activated")));
        Assert.Equal("/dashboard", MemberTests.SignIn(email, "Secret1").Url.AbsolutePath); // an empty box kept the password
        Assert.Equal("Goa", b.Get("/LordeRex/addupd-customer?CustomerID=" + id).Field("txtCustomerCity"));

        // Clearing the status deactivates the customer and sends a separate deactivation mail
        // without a password.
        b.Click("btnSave", new { chkStatus = (string)null });
        var deactivated = Assert.Single(MemberTests.Mails(email), m => m.Contains("Your Delta Forum account has been deactivated"));
        Assert.DoesNotContain("has been activated", deactivated);
        Assert.DoesNotContain("password is", deactivated);
        Assert.Equal("0", (string)Customers(email).Single().Element("ActiveStatus"));

        // Activating with a new password puts that password in the mail and makes it the one
        // sign-in accepts.
        b.Get("/LordeRex/addupd-customer?CustomerID=" + id).Click("btnSave", new { chkStatus = "on", txtCustomerPassword = "Fresh77" });
        Assert.Contains(MemberTests.Mails(email), m => m.Contains("password is - Fresh77."));
        Assert.Equal("/dashboard", MemberTests.SignIn(email, "Fresh77").Url.AbsolutePath);

        b.Get("/LordeRex/addupd-customer?CustomerID=" + id).Click("btnSave", new { txtEmailID = $"other{tag}@example.test" });
        Assert.Equal("Dupicate Record. Customer Email already exists!!", b.Text("lblError"));
    }

    [Fact]
    public void TheCustomerListFindsFiltersByTypeAndPages()
    {
        var tag = Tag();
        var b = AddUserType(Browser.AdminLogin(), "Silver " + tag);
        // Only the first customer gets the Silver type. All eleven mobiles differ by their leading
        // digit.
        for (var i = 0; i < 11; i++) AddCustomer(b, i == 0 ? "Silver " + tag : "", $"p{i}{tag}@example.test", $"{i}{tag}");

        Assert.Equal(10, Customers(tag).Count);
        // Page 2 holds only the first customer added, so the list puts newer customers first.
        Assert.Equal($"p0{tag}@example.test", (string)Customers(tag, "", 2).Single().Element("CustomerEmailID"));
        Assert.Equal($"p0{tag}@example.test", (string)Customers(tag, "Silver " + tag).Single().Element("CustomerEmailID"));
        // An empty result is the plain message, not XML.
        Assert.Equal("No Customer available", PageMethod("GetAllDataCustomerDataByAjax", new { SearchKeyword = "none" + tag, CustomerType = "", PageIndex = 1 }));
    }

    [Fact]
    public void TheCustomerListSwitchesStatusAndDeletes()
    {
        var tag = Tag();
        AddCustomer(Browser.AdminLogin(), "", $"s{tag}@example.test", tag);
        var id = (string)Customers(tag).Single().Element("CustomerID");

        // These page methods answer with message text, and the change shows in the next list call.
        Assert.Equal("Record Successfully Updated", PageMethod("UpdateDataStatusByAjaxType", new { WhereIDData = id, WhereActiveStatus = "1" }));
        Assert.Equal("1", (string)Customers(tag).Single().Element("ActiveStatus"));
        Assert.Equal("Record Successfully Deleted", PageMethod("DeleteDataByAjaxType", new { WhereIDData = id }));
        Assert.Empty(Customers(tag));
    }

    [Fact]
    public void TheCustomerListsPageMethodsRefuseACallerWithoutAnAdminSession()
    {
        var tag = Tag();
        AddCustomer(Browser.AdminLogin(), "", $"r{tag}@example.test", tag);
        var id = (string)Customers(tag).Single().Element("CustomerID");

        // Without a session, each method returns an empty string and changes nothing. The check
        // below confirms the customer is still inactive.
        Assert.Equal("", PageMethod("GetAllDataCustomerDataByAjax", new { SearchKeyword = tag, CustomerType = "", PageIndex = 1 }, asAdmin: false));
        Assert.Equal("", PageMethod("UpdateDataStatusByAjaxType", new { WhereIDData = id, WhereActiveStatus = "1" }, asAdmin: false));
        Assert.Equal("", PageMethod("DeleteDataByAjaxType", new { WhereIDData = id }, asAdmin: false));
        Assert.Equal("0", (string)Customers(tag).Single().Element("ActiveStatus"));
    }

    [Fact]
    public void TheDownloadExportsTheCustomersFound()
    {
        var tag = Tag();
        var b = AddCustomer(Browser.AdminLogin(), "", $"e{tag}@example.test", tag);
        // After AddCustomer the browser is on the customer list, whose btnDownload exports the
        // rows matching the search text.
        b.Click("btnDownload", new { txtSerachData = tag });
        Assert.Equal("application/vnd.ms-excel", b.ContentType);
        Assert.Contains($"e{tag}@example.test", b.Html);

        b.Get("/LordeRex/cutomer").Click("btnDownload", new { txtSerachData = "none" + tag });
        // A search with no match gives the message in lblError instead of a file.
        Assert.Equal("No record(s) to export", b.Text("lblError"));
    }
}
