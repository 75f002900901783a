/*
 * Keeps cities in the City table, each under a state and a country, and binds them to admin
 * drop-down lists and grids through SqlHelper. Callers fill the properties and then call one
 * method. SaveCity and UpdateCity refuse a name that another city of the same state already has,
 * ignoring case, before they write anything.
 */
using System;
using System.Data.SqlClient;
using System.Web.UI.WebControls;
using DataAccessLayer;

namespace Component
{
    public class CityData
    {
        public int CityID { get; set; }
        public int CountryID { get; set; }
        public int StateID { get; set; }
        public string CityName { get; set; }
        public string CityAlias { get; set; }
        public int ActiveStatus { get; set; }
        /// <summary>The admin on save, update and delete; the search text on the list page.</summary>
        public string UpdatedBy { get; set; }
        public DateTime UpdatedOn { get; set; }

        public SqlDataReader SelectCityByCityID()
        {
            // CityAlias is not among the columns read, so a form filled from this reader gets no
            // alias.
            return SqlHelper.ExecuteReader("SELECT CityID, CountryID, StateID, CityName, ActiveStatus FROM City WHERE CityID = @CityID",
                SqlHelper.Param("@CityID", CityID));
        }

        /// <summary>1 saved, -1 when the state already has a city of that name.</summary>
        public int SaveCity()
        {
            // COLLATE NOCASE makes "Springfield" and "springfield" collide. The check is scoped to
            // StateID, so the same name may still exist in another state. The count is compared as
            // text against "0".
            if (SqlHelper.ExecuteScalar("SELECT COUNT(*) FROM City WHERE CityName = @CityName COLLATE NOCASE AND StateID = @StateID",
                SqlHelper.Param("@CityName", CityName), SqlHelper.Param("@StateID", StateID)).ToString() != "0")
                return -1;
            // Here UpdatedOn is stamped with DateTime.Now, and the UpdatedOn property is not read.
            SqlHelper.ExecuteNonQuery("INSERT INTO City (CountryID, StateID, CityName, CityAlias, ActiveStatus, UpdatedBy, UpdatedOn) VALUES (@CountryID, @StateID, @CityName, @CityAlias, @ActiveStatus, @UpdatedBy, @UpdatedOn)",
                SqlHelper.Param("@CountryID", CountryID), SqlHelper.Param("@StateID", StateID), SqlHelper.Param("@CityName", CityName), SqlHelper.Param("@CityAlias", CityAlias),
                SqlHelper.Param("@ActiveStatus", ActiveStatus), SqlHelper.Param("@UpdatedBy", UpdatedBy), SqlHelper.Param("@UpdatedOn", DateTime.Now));
            return 1;
        }

        /// <summary>1 updated, -1 when another city of the state has the name.</summary>
        public int UpdateCity()
        {
            if (SqlHelper.ExecuteScalar("SELECT COUNT(*) FROM City WHERE CityName = @CityName COLLATE NOCASE AND StateID = @StateID AND CityID <> @CityID",
                SqlHelper.Param("@CityName", CityName), SqlHelper.Param("@StateID", StateID), SqlHelper.Param("@CityID", CityID)).ToString() != "0")
                return -1;
            // This writes the UpdatedOn property rather than the current time, so the caller must
            // set it; left unset it is DateTime.MinValue.
            SqlHelper.ExecuteNonQuery("UPDATE City SET CountryID = @CountryID, StateID = @StateID, CityName = @CityName, CityAlias = @CityAlias, ActiveStatus = @ActiveStatus, UpdatedBy = @UpdatedBy, UpdatedOn = @UpdatedOn WHERE CityID = @CityID",
                SqlHelper.Param("@CountryID", CountryID), SqlHelper.Param("@StateID", StateID), SqlHelper.Param("@CityName", CityName), SqlHelper.Param("@CityAlias", CityAlias),
                SqlHelper.Param("@ActiveStatus", ActiveStatus), SqlHelper.Param("@UpdatedBy", UpdatedBy), SqlHelper.Param("@UpdatedOn", UpdatedOn), SqlHelper.Param("@CityID", CityID));
            // Returns 1 even when no row has this CityID, because the update count is dropped.
            return 1;
        }

        /// <summary>The cities of StateID (and of CountryID unless it is 0).</summary>
        public void BindDdCity(DropDownList list, string textField, string valueField)
        {
            // With StateID 5 and CountryID 0, the list holds every city of state 5. With CountryID
            // 2, it holds only those cities of state 5 that also belong to country 2.
            SqlHelper.BindDropDownList(list, textField, valueField, "SELECT CityID, CityName FROM City WHERE StateID = @StateID AND (@CountryID = 0 OR CountryID = @CountryID) ORDER BY CityName",
                SqlHelper.Param("@StateID", StateID), SqlHelper.Param("@CountryID", CountryID));
        }

        /// <summary>Cities of CountryID (every country when 0) whose name contains the search text in UpdatedBy.</summary>
        public void SelectAllCity(GridView grid)
        {
            // The inner joins leave out any city whose State or Country row is missing. The search
            // pattern is concatenated in SQL with ||, and ?? "" turns a null UpdatedBy into '%%',
            // which matches every name.
            SqlHelper.BindGridView(grid, @"SELECT ci.CityID, ci.CityName, s.StateName, c.CountryName, ci.ActiveStatus FROM City ci
                JOIN State s ON s.StateID = ci.StateID JOIN Country c ON c.CountryID = ci.CountryID
                WHERE (@CountryID = 0 OR ci.CountryID = @CountryID) AND ci.CityName LIKE '%' || @Search || '%' ORDER BY c.CountryName, s.StateName, ci.CityName",
                SqlHelper.Param("@CountryID", CountryID), SqlHelper.Param("@Search", UpdatedBy ?? ""));
        }

        /// <summary>1 deleted, 547 while locations or store locators refer to it.</summary>
        public int DeleteCityByID()
        {
            // The result is the code from ExecuteNonQueryOrRefusal, so compare it against 547
            // before reading it as a count.
            return SqlHelper.ExecuteNonQueryOrRefusal("DELETE FROM City WHERE CityID = @CityID", SqlHelper.Param("@CityID", CityID));
        }
    }
}
