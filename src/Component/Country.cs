/*
 * Maintains the Country table for the admin screens. It loads one country by ID, inserts or
 * updates with a case-insensitive name check, fills a drop-down and a searchable grid sorted by
 * name, and deletes. The name check is a separate query run before the write, and a clash returns
 * -1 with nothing written. UpdatedBy also serves as the grid's search text, so set it before
 * calling SelectAllCountry.
 */
using System;
using System.Data.SqlClient;
using System.Web.UI.WebControls;
using DataAccessLayer;

namespace Component
{
    public class Country
    {
        public int CountryID { get; set; }
        public string CountryName { get; set; }
        public string CountryAlias { get; set; }
        public int ActiveStatus { get; set; }
        /// <summary>The admin on save and update; the search text on the list page.</summary>
        public string UpdatedBy { get; set; }
        public DateTime UpdatedOn { get; set; }

        public SqlDataReader SelectCountryByCountryID()
        {
            return SqlHelper.ExecuteReader("SELECT CountryID, CountryName, ActiveStatus FROM Country WHERE CountryID = @CountryID",
                SqlHelper.Param("@CountryID", CountryID));
        }

        /// <summary>1 saved, -1 when the name is taken.</summary>
        public int SaveCountry()
        {
            // Compares names ignoring case, so "FRANCE" is refused when "France" exists. No ID is
            // excluded because the row is new.
            if (SqlHelper.ExecuteScalar("SELECT COUNT(*) FROM Country WHERE CountryName = @CountryName COLLATE NOCASE",
                SqlHelper.Param("@CountryName", CountryName)).ToString() != "0")
                return -1;
            // UpdatedOn is stamped with the current time here, so the UpdatedOn property plays no
            // part on insert.
            SqlHelper.ExecuteNonQuery("INSERT INTO Country (CountryName, CountryAlias, ActiveStatus, UpdatedBy, UpdatedOn) VALUES (@CountryName, @CountryAlias, @ActiveStatus, @UpdatedBy, @UpdatedOn)",
                SqlHelper.Param("@CountryName", CountryName), SqlHelper.Param("@CountryAlias", CountryAlias),
                SqlHelper.Param("@ActiveStatus", ActiveStatus), SqlHelper.Param("@UpdatedBy", UpdatedBy), SqlHelper.Param("@UpdatedOn", DateTime.Now));
            return 1;
        }

        /// <summary>1 updated, -1 when another country has the name.</summary>
        public int UpdateCountry()
        {
            // Excludes the row being edited, so saving a country under its own name, or a change
            // of case of it, passes.
            if (SqlHelper.ExecuteScalar("SELECT COUNT(*) FROM Country WHERE CountryName = @CountryName COLLATE NOCASE AND CountryID <> @CountryID",
                SqlHelper.Param("@CountryName", CountryName), SqlHelper.Param("@CountryID", CountryID)).ToString() != "0")
                return -1;
            // Unlike SaveCountry, this writes the UpdatedOn property as given, so the caller must
            // set it first.
            SqlHelper.ExecuteNonQuery("UPDATE Country SET CountryName = @CountryName, CountryAlias = @CountryAlias, ActiveStatus = @ActiveStatus, UpdatedBy = @UpdatedBy, UpdatedOn = @UpdatedOn WHERE CountryID = @CountryID",
                SqlHelper.Param("@CountryName", CountryName), SqlHelper.Param("@CountryAlias", CountryAlias), SqlHelper.Param("@ActiveStatus", ActiveStatus),
                SqlHelper.Param("@UpdatedBy", UpdatedBy), SqlHelper.Param("@UpdatedOn", UpdatedOn), SqlHelper.Param("@CountryID", CountryID));
            return 1;
        }

        public void BindDdCountry(DropDownList list, string textField, string valueField)
        {
            SqlHelper.BindDropDownList(list, textField, valueField, "SELECT CountryID, CountryName FROM Country ORDER BY CountryName");
        }

        /// <summary>Countries whose name contains the search text in UpdatedBy (all when it is empty).</summary>
        public void SelectAllCountry(GridView grid)
        {
            // The search text is bound as a parameter and wrapped in % inside the SQL. A null
            // UpdatedBy becomes "" and matches every row, and % or _ in the text still act as
            // wildcards.
            SqlHelper.BindGridView(grid, "SELECT CountryID, CountryName, ActiveStatus FROM Country WHERE CountryName LIKE '%' || @Search || '%' ORDER BY CountryName",
                SqlHelper.Param("@Search", UpdatedBy ?? ""));
        }

        /// <summary>1 deleted, 547 while states, cities or locations refer to it.</summary>
        public int DeleteCountryByID()
        {
            return SqlHelper.ExecuteNonQueryOrRefusal("DELETE FROM Country WHERE CountryID = @CountryID", SqlHelper.Param("@CountryID", CountryID));
        }
    }
}
