/*
 * Reads and writes rows of the Location table for the admin pages and the city drop-down. Callers
 * set the properties first and then call a method, and each method builds its parameters from the
 * property values at that moment. Save and update reject a name already used in the same city. The
 * grid list and the export share the Columns and Joins constants, so both show the same columns,
 * with the city, state and country names resolved.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web.UI.WebControls;
using DataAccessLayer;

namespace Component
{
    public class Location
    {
        public int LocationID { get; set; }
        public int CountryID { get; set; }
        public int StateID { get; set; }
        public int CityID { get; set; }
        /// <summary>The location's name; on the list page the trash flag ("" lists every location).</summary>
        public string LocationName { get; set; }
        public string LocationPinCode { get; set; }
        public string LocationAlias { get; set; }
        public int ActiveStatus { get; set; }
        /// <summary>The admin on save, update and delete; the search text on the list page.</summary>
        public string UpdatedBy { get; set; }
        public DateTime UpdatedOn { get; set; }

        /// <summary>
        /// Shared by SelectAllLocation and ExportLocationsIntoExcel, so a change here changes the
        /// columns of both outputs.
        /// </summary>
        const string Columns = "l.LocationID, l.LocationName, l.LocationPincode, ci.CityName, s.StateName, c.CountryName, l.ActiveStatus";
        /// <summary>
        /// These are inner joins, so a location whose city, state or country row is missing appears
        /// in neither the list nor the export.
        /// </summary>
        const string Joins = " FROM Location l JOIN City ci ON ci.CityID = l.CityID JOIN State s ON s.StateID = l.StateID JOIN Country c ON c.CountryID = l.CountryID";

        public SqlDataReader SelectLocationByLocationID()
        {
            return SqlHelper.ExecuteReader("SELECT LocationID, CountryID, StateID, CityID, LocationName, LocationPincode, ActiveStatus FROM Location WHERE LocationID = @LocationID",
                SqlHelper.Param("@LocationID", LocationID));
        }

        /// <summary>1 saved, -1 when the city already has a location of that name.</summary>
        public int SaveLocation()
        {
            // The name check ignores case through COLLATE NOCASE and is limited to CityID: "MG
            // Road" in city 4 blocks "mg road" in city 4 but not in city 7. The count is compared
            // as text against "0".
            if (SqlHelper.ExecuteScalar("SELECT COUNT(*) FROM Location WHERE LocationName = @LocationName COLLATE NOCASE AND CityID = @CityID",
                SqlHelper.Param("@LocationName", LocationName), SqlHelper.Param("@CityID", CityID)).ToString() != "0")
                return -1;
            SqlHelper.ExecuteNonQuery(@"INSERT INTO Location (CountryID, StateID, CityID, LocationName, LocationPincode, LocationAlias, ActiveStatus, UpdatedBy, UpdatedOn)
                VALUES (@CountryID, @StateID, @CityID, @LocationName, @LocationPincode, @LocationAlias, @ActiveStatus, @UpdatedBy, @UpdatedOn)",
                SqlHelper.Param("@CountryID", CountryID), SqlHelper.Param("@StateID", StateID), SqlHelper.Param("@CityID", CityID),
                SqlHelper.Param("@LocationName", LocationName), SqlHelper.Param("@LocationPincode", LocationPinCode), SqlHelper.Param("@LocationAlias", LocationAlias),
                SqlHelper.Param("@ActiveStatus", ActiveStatus), SqlHelper.Param("@UpdatedBy", UpdatedBy), SqlHelper.Param("@UpdatedOn", DateTime.Now));
            return 1;
        }

        /// <summary>1 updated, -1 when another location of the city has the name.</summary>
        public int UpdateLocation()
        {
            // This is the same check as in SaveLocation but it leaves out this LocationID, so
            // saving a location under its unchanged name does not return -1.
            if (SqlHelper.ExecuteScalar("SELECT COUNT(*) FROM Location WHERE LocationName = @LocationName COLLATE NOCASE AND CityID = @CityID AND LocationID <> @LocationID",
                SqlHelper.Param("@LocationName", LocationName), SqlHelper.Param("@CityID", CityID), SqlHelper.Param("@LocationID", LocationID)).ToString() != "0")
                return -1;
            // The timestamp comes from the UpdatedOn property, so the caller must set it;
            // SaveLocation stamps DateTime.Now itself.
            SqlHelper.ExecuteNonQuery(@"UPDATE Location SET CountryID = @CountryID, StateID = @StateID, CityID = @CityID, LocationName = @LocationName, LocationPincode = @LocationPincode,
                LocationAlias = @LocationAlias, ActiveStatus = @ActiveStatus, UpdatedBy = @UpdatedBy, UpdatedOn = @UpdatedOn WHERE LocationID = @LocationID",
                SqlHelper.Param("@CountryID", CountryID), SqlHelper.Param("@StateID", StateID), SqlHelper.Param("@CityID", CityID),
                SqlHelper.Param("@LocationName", LocationName), SqlHelper.Param("@LocationPincode", LocationPinCode), SqlHelper.Param("@LocationAlias", LocationAlias),
                SqlHelper.Param("@ActiveStatus", ActiveStatus), SqlHelper.Param("@UpdatedBy", UpdatedBy), SqlHelper.Param("@UpdatedOn", UpdatedOn), SqlHelper.Param("@LocationID", LocationID));
            return 1;
        }

        /// <summary>
        /// Locations of CountryID, StateID and CityID (0 leaves that level open) whose name or pincode contains
        /// the search text in UpdatedBy.
        /// </summary>
        public void SelectAllLocation(GridView grid)
        {
            // Any ID equal to 0 makes its condition true: CountryID 2 with StateID 0 and CityID 0
            // lists every location in country 2. A null search becomes "", and '%' || '' || '%'
            // then matches any name.
            SqlHelper.BindGridView(grid, "SELECT " + Columns + Joins + @" WHERE (@CountryID = 0 OR l.CountryID = @CountryID) AND (@StateID = 0 OR l.StateID = @StateID)
                AND (@CityID = 0 OR l.CityID = @CityID) AND (l.LocationName LIKE '%' || @Search || '%' OR l.LocationPincode LIKE '%' || @Search || '%')
                ORDER BY c.CountryName, s.StateName, ci.CityName, l.LocationName",
                SqlHelper.Param("@CountryID", CountryID), SqlHelper.Param("@StateID", StateID), SqlHelper.Param("@CityID", CityID), SqlHelper.Param("@Search", UpdatedBy ?? ""));
        }

        /// <summary>1 deleted, 547 while a store locator refers to it.</summary>
        public int DeleteLocationByLocationID()
        {
            return SqlHelper.ExecuteNonQueryOrRefusal("DELETE FROM Location WHERE LocationID = @LocationID", SqlHelper.Param("@LocationID", LocationID));
        }

        /// <summary>Every location for the download; Tables[0] starts with the serial number column "sno".</summary>
        public DataSet ExportLocationsIntoExcel()
        {
            // ROW_NUMBER uses the same order as the list, so sno runs 1, 2, 3 through country,
            // state, city and name. No filter is applied.
            return SqlHelper.ExecuteDataSet("SELECT ROW_NUMBER() OVER (ORDER BY c.CountryName, s.StateName, ci.CityName, l.LocationName) AS sno, " + Columns + Joins
                + " ORDER BY sno");
        }

        /// <summary>The locations of CityID.</summary>
        public void BindDdLocation(DropDownList list, string textField, string valueField)
        {
            // A city with no locations gives the query no rows to add to the list.
            SqlHelper.BindDropDownList(list, textField, valueField, "SELECT LocationID, LocationName FROM Location WHERE CityID = @CityID ORDER BY LocationName",
                SqlHelper.Param("@CityID", CityID));
        }
    }
}
