/*
 * Exercises the admin pages for countries, states, cities, locations, store locators and job
 * categories through an admin session. The geography records form a chain: a state belongs to a
 * country, a city to a state and a location to a city. NewCountry, NewState and NewCity each
 * create one level and return its ID from the drop-down on the next level's form. On those forms
 * the cascading lists must be posted in order (country, then state, then city) before the lower
 * list is filled. Every name carries the per-test suffix u, so searches and row lookups see only
 * this test's records.
 */
using AngleSharp.Dom;

namespace Tests;

/// <summary>Countries, states, cities, delivery locations, store locators and job categories in the admin panel.</summary>
public class GeographyTests
{
    /// <summary>
    /// A new admin session for each test instance.
    /// </summary>
    readonly Browser b = Browser.AdminLogin();
    /// <summary>
    /// The first eight lowercase hex digits of a fresh GUID, unique to each test.
    /// </summary>
    readonly string u = Guid.NewGuid().ToString("N")[..8];

    /// <summary>
    /// The select name must equal list exactly, and Single fails if two options share the text.
    /// </summary>
    static string Option(Browser b, string list, string text) =>
        b.Doc.QuerySelectorAll($"select[name='{list}'] option").Single(o => o.TextContent.Trim() == text).GetAttribute("value");

    /// <summary>
    /// The option texts in document order, including the placeholder first entry such as "Select
    /// State".
    /// </summary>
    static string[] Options(Browser b, string list) =>
        b.Doc.QuerySelectorAll($"select[name='{list}'] option").Select(o => o.TextContent.Trim()).ToArray();

    /// <summary>The data rows of a grid (those with an Edit button).</summary>
    static IElement[] Rows(Browser b, string grid) =>
        b.Doc.QuerySelectorAll($"#{grid} tr").Where(r => r.QuerySelector("input[value='Edit']") != null).ToArray();

    /// <summary>
    /// The trimmed text of cell i in every data row; the name sits in cell 0 on the geography grids
    /// and in cell 1 on the job grid.
    /// </summary>
    static string[] Column(Browser b, string grid, int i) => Rows(b, grid).Select(r => r.Children[i].TextContent.Trim()).ToArray();

    static IElement Row(Browser b, string grid, string text) =>
        Rows(b, grid).Single(r => r.Children.Any(td => td.TextContent.Trim() == text));

    /// <summary>
    /// Returns the name of the row's button with the given caption, for passing to Click.
    /// </summary>
    static string Button(Browser b, string grid, string text, string value) =>
        Row(b, grid, text).QuerySelector($"input[value='{value}']").GetAttribute("name");

    string NewCountry(string name)
    {
        // The new ID is read from the state form's country drop-down.
        b.Get("/LordeRex/addupd-country").Click("btnSave", new { txtCountry = name, chkStatus = "on" });
        return Option(b.Get("/LordeRex/addupd-state"), "DdCountry", name);
    }

    string NewState(string country, string name)
    {
        b.Get("/LordeRex/addupd-state").Click("btnSave", new { DdCountry = country, txtState = name, chkStatus = "on" });
        // The city form fills DdState only after a DdCountry change event, so that event is posted
        // before the option is looked up.
        return Option(b.Get("/LordeRex/addupd-city").PostEvent("DdCountry", "", new { DdCountry = country }), "DdState", name);
    }

    string NewCity(string country, string state, string name)
    {
        // The country event runs first, so that DdState offers the state being posted.
        b.Get("/LordeRex/addupd-city").PostEvent("DdCountry", "", new { DdCountry = country })
            .Click("btnSave", new { DdState = state, txtCity = name, chkStatus = "on" });
        return Option(b.Get("/LordeRex/addupd-location").PostEvent("DdCountry", "", new { DdCountry = country })
            .PostEvent("DdState", "", new { DdState = state }), "DdCity", name);
    }

    /// <summary>
    /// A location needs the full cascade. The pin code is fixed at 560001, which the edit test
    /// reads back.
    /// </summary>
    Browser NewLocation(string country, string state, string city, string name) =>
        b.Get("/LordeRex/addupd-location").PostEvent("DdCountry", "", new { DdCountry = country }).PostEvent("DdState", "", new { DdState = state })
            .Click("btnSave", new { DdCity = city, txtLocation = name, txtPinCode = "560001", chkStatus = "on" });

    /// <summary>
    /// Opens the country list filtered by the search text.
    /// </summary>
    Browser Countries(string search) => b.Get("/LordeRex/country").Click("btnSearch", new { txtSerachData = search });

    [Fact]
    public void ACountryIsAddedEditedAndDeleted()
    {
        b.Get("/LordeRex/addupd-country").Click("btnSave", new { txtCountry = "Land " + u, chkStatus = "on" });
        Assert.EndsWith("/LordeRex/country", b.Url.AbsolutePath);
        Assert.Equal("Country name added successfully", b.Text("lblMsg"));
        Countries(u);
        // On the country grid the status is in the second cell.
        Assert.Equal("Active", Row(b, "GvCountry", "Land " + u).Children[1].TextContent.Trim());

        b.Click(Button(b, "GvCountry", "Land " + u, "Edit"));
        // Edit opens the add form with CountryID in the query string and the header switched to
        // Update.
        Assert.Contains("CountryID=", b.Url.Query);
        Assert.Equal("Update Country", b.Text("lblHeader"));
        Assert.Equal("Land " + u, b.Field("txtCountry"));
        // A null value unticks status, so the renamed country shows as InActive.
        b.Click("btnSave", new { txtCountry = "Realm " + u, chkStatus = (string)null });
        Assert.Equal("Country Name Updated Successfully", b.Text("lblMsg"));
        Countries(u);
        Assert.Equal("InActive", Row(b, "GvCountry", "Realm " + u).Children[1].TextContent.Trim());

        b.Click(Button(b, "GvCountry", "Realm " + u, "Delete"));
        Assert.Equal("Record Successfully Deleted", b.Text("lblMsg"));
        // After the delete the page no longer contains the name anywhere.
        Assert.DoesNotContain("Realm " + u, b.Html);
    }

    [Fact]
    public void ADuplicateCountryNameIsRefusedOnAddAndUpdate()
    {
        NewCountry("Alpha " + u);
        NewCountry("Beta " + u);
        // The add check ignores case, so "ALPHA" is refused while "Alpha" exists.
        b.Get("/LordeRex/addupd-country").Click("btnSave", new { txtCountry = "ALPHA " + u });
        Assert.Equal("Duplicate Records", b.Text("lblError"));

        // Renaming Beta to Alpha is refused on update with its own message text.
        Countries(u).Click(Button(b, "GvCountry", "Beta " + u, "Edit")).Click("btnSave", new { txtCountry = "Alpha " + u });
        Assert.Equal("Dupicate Record", b.Text("lblError"));
    }

    [Fact]
    public void ACountryThatStillHasStatesIsNotDeleted()
    {
        // The state under Held blocks the delete, and the country stays in the grid.
        NewState(NewCountry("Held " + u), "Province " + u);
        Countries(u).Click(Button(b, "GvCountry", "Held " + u, "Delete"));
        Assert.Equal("Related Record Exist", b.Text("lblMsg"));
        Assert.Contains("Held " + u, Column(b, "GvCountry", 0));
    }

    [Fact]
    public void CountriesAreSearchedSortedAndPaged()
    {
        // Eleven countries, C00 to C10, are one more than a page of 10.
        for (int i = 0; i <= 10; i++) NewCountry($"{u} C{i:00}");
        Countries(u);
        Assert.Equal("Total No Of Country Data : 11", b.Text("lblTotalNoOFOrder"));
        Assert.Equal(10, Rows(b, "GvCountry").Length);

        // After this sort C10 is first and C00 is alone on page 2, so the names run in descending
        // order.
        b.PostEvent("GvCountry", "Sort$CountryName");
        Assert.Equal($"{u} C10", Column(b, "GvCountry", 0)[0]);
        b.PostEvent("GvCountry", "Page$2");
        Assert.Equal(new[] { $"{u} C00" }, Column(b, "GvCountry", 0));

        // A search that matches nothing puts "Record Not Found" in lblError.
        b.Click("btnSearch", new { txtSerachData = "nothing-" + u });
        Assert.Equal("Record Not Found", b.Text("lblError"));
    }

    [Fact]
    public void AStateIsAddedFilteredByCountryEditedAndDeleted()
    {
        string country = NewCountry("Federation " + u), other = NewCountry("Other " + u);
        // The other country gets a state named Elsewhere, used for the duplicate check at the end.
        NewState(other, "Elsewhere " + u);
        b.Get("/LordeRex/addupd-state").Click("btnSave", new { DdCountry = country, txtState = "Shire " + u, chkStatus = "on" });
        Assert.EndsWith("/LordeRex/state", b.Url.AbsolutePath);
        Assert.Equal("State name added successfully", b.Text("lblMsg"));

        // Adding a state returns to the state list, where choosing a country limits the grid to
        // that country's states.
        b.PostEvent("DdCountry", "", new { DdCountry = country });
        Assert.Equal(new[] { "Shire " + u }, Column(b, "GvState", 0));
        Assert.Equal("Total no of States : 1", b.Text("lblTotalNoOFOrder"));

        b.Click(Button(b, "GvState", "Shire " + u, "Edit"));
        // The edit form preselects the state's country.
        Assert.Equal(country, b.Field("DdCountry"));
        Assert.Equal("Shire " + u, b.Field("txtState"));
        b.Click("btnSave", new { txtState = "County " + u });
        Assert.Equal("State Name Updated Successfully", b.Text("lblMsg"));

        // The country filter is applied again before the delete; afterwards the filtered grid is
        // empty.
        b.PostEvent("DdCountry", "", new { DdCountry = country }).Click(Button(b, "GvState", "County " + u, "Delete"));
        Assert.Equal("Record Successfully Deleted", b.Text("lblMsg"));
        Assert.Equal("Record Not Found", b.Text("lblError"));

        // Adding Elsewhere again under the same country is refused.
        b.Get("/LordeRex/addupd-state").Click("btnSave", new { DdCountry = other, txtState = "Elsewhere " + u });
        Assert.Equal("Duplicate Records", b.Text("lblError"));
    }

    [Fact]
    public void ACityIsAddedThroughTheCountryAndItsStatesListedEditedAndDeleted()
    {
        string country = NewCountry("Nation " + u), state = NewState(country, "Region " + u);
        // A second country with its own state shows that the state list holds only the chosen
        // country's states.
        NewState(NewCountry("Far " + u), "Remote " + u);

        b.Get("/LordeRex/addupd-city");
        // Before a country is chosen, DdState holds only its placeholder.
        Assert.Equal(new[] { "Select State" }, Options(b, "DdState"));
        b.PostEvent("DdCountry", "", new { DdCountry = country });
        Assert.Equal(new[] { "Select State", "Region " + u }, Options(b, "DdState"));
        b.Click("btnSave", new { DdState = state, txtCity = "Town " + u, chkStatus = "on" });
        Assert.EndsWith("/LordeRex/city", b.Url.AbsolutePath);
        Assert.Equal("City Added Successfully", b.Text("lblMsg"));

        b.PostEvent("DdCountry", "", new { DdCountry = country });
        Assert.Equal("Total no of Cities : 1", b.Text("lblTotalNoOFOrder"));
        var row = Row(b, "GvCity", "Town " + u);
        // The first four cells of a city row are city, state, country and status.
        Assert.Equal(new[] { "Town " + u, "Region " + u, "Nation " + u, "Active" }, row.Children.Take(4).Select(c => c.TextContent.Trim()));

        b.Click(Button(b, "GvCity", "Town " + u, "Edit"));
        Assert.Equal("Update City", b.Text("lblHeader"));
        Assert.Equal((country, state, "Town " + u), (b.Field("DdCountry"), b.Field("DdState"), b.Field("txtCity")));
        b.Click("btnSave", new { txtCity = "Village " + u });
        Assert.Equal("City Updated Successfully", b.Text("lblMsg"));

        b.Click("btnSearch", new { txtSerachData = "Village " + u }).Click(Button(b, "GvCity", "Village " + u, "Delete"));
        Assert.Equal("Record Successfully Deleted", b.Text("lblMsg"));
        Assert.Equal("Record Not Found", b.Text("lblError"));

        // The Back button on the add form returns to the city list.
        Assert.EndsWith("/LordeRex/city", b.Get("/LordeRex/addupd-city").Click("btnBack").Url.AbsolutePath);
    }

    [Fact]
    public void ADuplicateCityInTheSameStateIsRefused()
    {
        string country = NewCountry("Dup " + u), state = NewState(country, "Dup " + u);
        NewCity(country, state, "Twin " + u);
        b.Get("/LordeRex/addupd-city").PostEvent("DdCountry", "", new { DdCountry = country })
            .Click("btnSave", new { DdState = state, txtCity = "Twin " + u });
        // The same city name in the same state is refused.
        Assert.Equal("Duplicate Records. City name already exists!!", b.Text("lblError"));
    }

    [Fact]
    public void LocationsAreAddedFilteredByCityAndTheFilterHoldsOnSearchAndSort()
    {
        string country = NewCountry("Loc " + u), state = NewState(country, "LocState " + u);
        string north = NewCity(country, state, "North " + u), south = NewCity(country, state, "South " + u);
        NewLocation(country, state, north, "Market " + u);
        Assert.EndsWith("/LordeRex/location", b.Url.AbsolutePath);
        Assert.Equal("Location Added Successfully", b.Text("lblMsg"));
        NewLocation(country, state, south, "Harbour " + u);

        // Choosing the country and then the state fills the city list, and the grid shows both
        // locations of that state.
        b.PostEvent("DdCountry", "", new { DdCountry = country });
        Assert.Equal(new[] { "Select State", "LocState " + u }, Options(b, "DdState"));
        b.PostEvent("DdState", "", new { DdState = state });
        Assert.Equal(new[] { "Select City", "North " + u, "South " + u }, Options(b, "DdCity"));
        Assert.Equal(2, Rows(b, "GvLocation").Length);
        // Choosing north narrows the grid to Market.
        b.PostEvent("DdCity", "", new { DdCity = north });
        Assert.Equal(new[] { "Market " + u }, Column(b, "GvLocation", 0));

        // Searching and sorting both keep the city filter, so only Market remains.
        b.Click("btnSearch", new { txtSerachData = u });
        Assert.Equal(new[] { "Market " + u }, Column(b, "GvLocation", 0));
        b.PostEvent("GvLocation", "Sort$LocationName");
        Assert.Equal(new[] { "Market " + u }, Column(b, "GvLocation", 0));
        Assert.Equal("The total number of row available is : 1", b.Text("lblTotalNoOFRow"));

        // Resetting the country to "0" empties the city list down to its placeholder and drops the
        // city filter, so both locations show again in that order.
        b.PostEvent("DdCountry", "", new { DdCountry = "0" });
        Assert.Equal(new[] { "Select City" }, Options(b, "DdCity"));
        Assert.Equal(new[] { "Market " + u, "Harbour " + u }, Column(b, "GvLocation", 0));
    }

    [Fact]
    public void ALocationIsEditedDeletedAndItsDuplicateRefused()
    {
        string country = NewCountry("Edit " + u), state = NewState(country, "EditState " + u), city = NewCity(country, state, "EditCity " + u);
        NewLocation(country, state, city, "Square " + u);
        NewLocation(country, state, city, "Square " + u);
        // The second location with the same name in the same city is refused.
        Assert.Equal("Duplicate Records. Location name already exists!!", b.Text("lblError"));

        b.Get("/LordeRex/location").Click("btnSearch", new { txtSerachData = "Square " + u }).Click(Button(b, "GvLocation", "Square " + u, "Edit"));
        Assert.Equal("Update Location", b.Text("lblHeader"));
        // The edit form preselects the whole cascade and the pin code.
        Assert.Equal((country, state, city, "560001"), (b.Field("DdCountry"), b.Field("DdState"), b.Field("DdCity"), b.Field("txtPinCode")));
        b.Click("btnSave", new { txtLocation = "Plaza " + u, txtPinCode = "400001" });
        Assert.Equal("Location Updated Successfully", b.Text("lblMsg"));

        b.Click("btnSearch", new { txtSerachData = "Plaza " + u });
        // The pin code is in the second cell of a location row.
        Assert.Equal("400001", Row(b, "GvLocation", "Plaza " + u).Children[1].TextContent.Trim());
        b.Click(Button(b, "GvLocation", "Plaza " + u, "Delete"));
        Assert.Equal("Record Successfully Deleted", b.Text("lblMsg"));
        Assert.Equal("Record Not Found", b.Text("lblError"));
    }

    [Fact]
    public void LocationsAreExportedWithoutTheSerialNumber()
    {
        string country = NewCountry("Exp " + u), state = NewState(country, "ExpState " + u);
        NewLocation(country, state, NewCity(country, state, "ExpCity " + u), "Depot " + u);
        // The download's content type is the Excel one. Its body, read through b.Html, holds the
        // location rows and a LocationName header but no sno cell.
        b.Click("btnDownload");
        Assert.Equal("application/vnd.ms-excel", b.ContentType);
        Assert.Contains("Depot " + u, b.Html);
        Assert.Contains("LocationName", b.Html);
        Assert.DoesNotContain(">sno<", b.Html);
    }

    [Fact]
    public void AStoreLocatorIsAddedEditedOrderedAndDeletedAndHoldsItsLocation()
    {
        // The store-locator form begins by posting a state, so this chain is built under the
        // country whose option value is "1".
        string india = "1", state = NewState(india, "StoreState " + u), city = NewCity(india, state, "StoreCity " + u);
        NewLocation(india, state, city, "Mall " + u);
        b.Get("/LordeRex/addupd-store-locator").PostEvent("DdState", "", new { DdState = state });
        Assert.Equal(new[] { "Select City", "StoreCity " + u }, Options(b, "DdCity"));
        b.PostEvent("DdCity", "", new { DdCity = city });
        string location = Option(b, "DdLocation", "Mall " + u);
        // The same anonymous object is posted twice, so the second post is an exact duplicate.
        var store = new { txtStorelocatorTitle = "Store " + u, txtPhone = "12345", txtEmail = "s@x.test", DdLocation = location, txtDisplayOrder = "5", chkStatus = "on" };
        b.Click("btnSave", store);
        Assert.EndsWith("/LordeRex/store-locator", b.Url.AbsolutePath);
        // The first five cells of a store row are title, phone, location, city and state.
        Assert.Equal(new[] { "Store " + u, "12345", "Mall " + u, "StoreCity " + u, "StoreState " + u }, Row(b, "GvStorelocator", "Store " + u).Children.Take(5).Select(c => c.TextContent.Trim()));

        b.Get("/LordeRex/addupd-store-locator").PostEvent("DdState", "", new { DdState = state }).PostEvent("DdCity", "", new { DdCity = city }).Click("btnSave", store);
        // A second store with the same details is refused, with the same message text the location
        // form uses.
        Assert.Equal("Duplicate Records. Location name already exists!!", b.Text("lblError"));

        b.Get("/LordeRex/store-locator").Click(Button(b, "GvStorelocator", "Store " + u, "Edit"));
        // The edit form preselects state, city and location and keeps the phone number.
        Assert.Equal((state, city, location, "12345"), (b.Field("DdState"), b.Field("DdCity"), b.Field("DdLocation"), b.Field("txtPhone")));
        b.Click("btnSave", new { txtPhone = "67890" });
        Assert.Equal("Location Updated Successfully", b.Text("lblMsg"));

        var order = Row(b, "GvStorelocator", "Store " + u).QuerySelector("input[name$='txtDisplayOrder']").GetAttribute("name");
        // A negative display order is accepted and shown as entered.
        b.Click("btnUpdateOrder", new Dictionary<string, string> { [order] = "-7" });
        Assert.Equal("-7", Row(b, "GvStorelocator", "Store " + u).QuerySelector("input[name$='txtDisplayOrder']").GetAttribute("value"));
        // The box name is read again from the re-rendered grid before the next post.
        order = Row(b, "GvStorelocator", "Store " + u).QuerySelector("input[name$='txtDisplayOrder']").GetAttribute("name");
        b.Click("btnUpdateOrder", new Dictionary<string, string> { [order] = "x" });
        Assert.Equal("Input string was not in a correct format.", b.Text("lblError"));
        // A non-numeric order gives the FormatException message and leaves -7 in place.
        Assert.Equal("-7", Row(b, "GvStorelocator", "Store " + u).QuerySelector("input[name$='txtDisplayOrder']").GetAttribute("value"));

        // The location is used by the store, so its delete is refused.
        b.Get("/LordeRex/location").Click("btnSearch", new { txtSerachData = "Mall " + u }).Click(Button(b, "GvLocation", "Mall " + u, "Delete"));
        Assert.Equal("Related Record Exist", b.Text("lblMsg"));

        b.Get("/LordeRex/store-locator").Click(Button(b, "GvStorelocator", "Store " + u, "Delete"));
        Assert.Equal("Record Successfully Deleted", b.Text("lblMsg"));
        Assert.DoesNotContain("Store " + u, b.Html);
    }

    /// <summary>
    /// Submits the job add form with a fixed location, experience and description; openings
    /// defaults to "3".
    /// </summary>
    Browser NewJob(string name, string openings = "3") =>
        b.Get("/LordeRex/addupd-job-category").Click("btnSave", new { txtJobPositions = name, txtJobNoOfOpening = openings, txtJObLocation = "Pune", txtExperience = "2 years", textarea1 = "Builds things", chkStatus = "on" });

    Browser Jobs() => b.Get("/LordeRex/job-category").Click("btnSearch", new { txtSerachData = u });

    /// <summary>
    /// Splitting with a null separator splits on any whitespace, so the panel text collapses to
    /// single spaces, for example "Total: 2 Active: 2 InActive: 0".
    /// </summary>
    string Totals() => string.Join(" ", b.Doc.QuerySelector("#PnlTotalData").TextContent.Split((char[])null, StringSplitOptions.RemoveEmptyEntries));

    /// <summary>
    /// The chkSelect checkbox value is the job's ID.
    /// </summary>
    string JobID(string name) => Row(b, "GvJobCategory", name).QuerySelector("input[name='chkSelect']").GetAttribute("value");

    [Fact]
    public void AJobCategoryIsAddedAndUpdatedWithItsOpeningsKept()
    {
        b.Get("/LordeRex/addupd-job-category");
        // The add form pre-fills a positive whole number as the display order.
        Assert.Matches("^[1-9][0-9]*$", b.Field("txtDisplayOrder"));
        NewJob("Engineer " + u, "4");
        Assert.EndsWith("/LordeRex/job-category", b.Url.AbsolutePath);
        Assert.Equal("Job Category Added Successfully", b.Text("lblMsg"));

        Jobs().Click(Button(b, "GvJobCategory", "Engineer " + u, "Edit"));
        // The edit form reloads the openings, location and description that were saved.
        Assert.Equal(("4", "Pune", "Builds things"), (b.Field("txtJobNoOfOpening"), b.Field("txtJObLocation"), b.Field("textarea1")));
        b.Click("btnSave", new { txtJobPositions = "Architect " + u });
        Assert.Equal("Job Category Name Updated Successfully", b.Text("lblMsg"));
        Jobs();
        // Only the title is changed, and the sixth cell still shows 4 openings.
        Assert.Equal("4", Row(b, "GvJobCategory", "Architect " + u).Children[5].TextContent.Trim());

        NewJob("Architect " + u);
        Assert.Equal("Duplicate Records", b.Text("lblError"));
        // Saving with empty openings produces the FormatException message in lblError.
        Jobs().Click(Button(b, "GvJobCategory", "Architect " + u, "Edit")).Click("btnSave", new { txtJobNoOfOpening = "" });
        Assert.Equal("Input string was not in a correct format.", b.Text("lblError"));
    }

    [Fact]
    public void JobCategoriesAreFilteredOrderedAndChangedInBulk()
    {
        NewJob("Analyst " + u);
        NewJob("Tester " + u);
        Jobs();
        string ids = JobID("Analyst " + u) + "," + JobID("Tester " + u);
        // Both new jobs are active, and the collapsed totals text confirms it.
        Assert.Equal("Total: 2 Active: 2 InActive: 0", Totals());
        Assert.Equal("Total no of Job Positions : 2", b.Text("lblTotalNoOFOrder"));

        b.Click("btnInActive", new { hdnIDData = ids });
        Assert.Equal("Record Successfully InActive", b.Text("lblMsg"));
        Assert.Equal("Total: 2 Active: 0 InActive: 2", Totals());
        // Filtering for active while both jobs are inactive shows no rows, and neither the totals
        // panel nor the action panel is rendered.
        b.PostEvent("DdTeamType", "", new { DdTeamType = "ActiveStatus=1" });
        Assert.Equal("Record Not Found", b.Text("lblError"));
        Assert.Null(b.Doc.QuerySelector("#PnlTotalData"));
        Assert.Null(b.Doc.QuerySelector("#PnlAction"));

        // The filter is cleared first so that both jobs are in the grid again before they are
        // activated.
        b.PostEvent("DdTeamType", "", new { DdTeamType = "" }).Click("btnActive", new { hdnIDData = ids });
        Assert.Equal("Record Successfully Active", b.Text("lblMsg"));

        var order = Row(b, "GvJobCategory", "Tester " + u).QuerySelector("input[name$='txtDisplayOrder']").GetAttribute("name");
        // An order of -1 puts Tester in the first row; names are in cell 1 of this grid.
        b.Click("btnUpdateOrder", new Dictionary<string, string> { [order] = "-1" });
        Assert.Equal("Tester " + u, Column(b, "GvJobCategory", 1)[0]);

        // A bulk delete of both IDs leaves the filtered grid empty.
        b.Click("btnDelete", new { hdnIDData = ids });
        Assert.Equal("Record Successfully Delete", b.Text("lblMsg"));
        Assert.Equal("Record Not Found", b.Text("lblError"));
    }
}
