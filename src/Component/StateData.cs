using System;
using System.Data.SqlClient;
using System.Web.UI.WebControls;
using DataAccessLayer;

namespace Component
{
    public class StateData
    {
        public int StateID { get; set; }
        /// <summary>The state's name; on the list page the trash flag ("" lists every state).</summary>
        public string StateName { get; set; }
        public int CountryID { get; set; }
        public string StateAlias { get; set; }
        public int ActiveStatus { get; set; }
        /// <summary>The admin on save, update and delete; the search text on the list page.</summary>
        public string UpdatedBy { get; set; }
        public DateTime UpdatedOn { get; set; }

        public SqlDataReader SelectStateByStateID()
        {
            return SqlHelper.ExecuteReader("SELECT StateID, CountryID, StateName, ActiveStatus FROM State WHERE StateID = @StateID",
                SqlHelper.Param("@StateID", StateID));
        }

        /// <summary>1 saved, -1 when the country already has a state of that name.</summary>
        public int SaveState()
        {
            if (SqlHelper.ExecuteScalar("SELECT COUNT(*) FROM State WHERE StateName = @StateName COLLATE NOCASE AND CountryID = @CountryID",
                SqlHelper.Param("@StateName", StateName), SqlHelper.Param("@CountryID", CountryID)).ToString() != "0")
                return -1;
            SqlHelper.ExecuteNonQuery("INSERT INTO State (CountryID, StateName, StateAlias, ActiveStatus, UpdatedBy, UpdatedOn) VALUES (@CountryID, @StateName, @StateAlias, @ActiveStatus, @UpdatedBy, @UpdatedOn)",
                SqlHelper.Param("@CountryID", CountryID), SqlHelper.Param("@StateName", StateName), SqlHelper.Param("@StateAlias", StateAlias),
                SqlHelper.Param("@ActiveStatus", ActiveStatus), SqlHelper.Param("@UpdatedBy", UpdatedBy), SqlHelper.Param("@UpdatedOn", DateTime.Now));
            return 1;
        }

        /// <summary>1 updated, -1 when another state of the country has the name.</summary>
        public int UpdateState()
        {
            if (SqlHelper.ExecuteScalar("SELECT COUNT(*) FROM State WHERE StateName = @StateName COLLATE NOCASE AND CountryID = @CountryID AND StateID <> @StateID",
                SqlHelper.Param("@StateName", StateName), SqlHelper.Param("@CountryID", CountryID), SqlHelper.Param("@StateID", StateID)).ToString() != "0")
                return -1;
            SqlHelper.ExecuteNonQuery("UPDATE State SET CountryID = @CountryID, StateName = @StateName, StateAlias = @StateAlias, ActiveStatus = @ActiveStatus, UpdatedBy = @UpdatedBy, UpdatedOn = @UpdatedOn WHERE StateID = @StateID",
                SqlHelper.Param("@CountryID", CountryID), SqlHelper.Param("@StateName", StateName), SqlHelper.Param("@StateAlias", StateAlias),
                SqlHelper.Param("@ActiveStatus", ActiveStatus), SqlHelper.Param("@UpdatedBy", UpdatedBy), SqlHelper.Param("@UpdatedOn", UpdatedOn), SqlHelper.Param("@StateID", StateID));
            return 1;
        }

        /// <summary>The states of CountryID.</summary>
        public void BindDdState(DropDownList list, string textField, string valueField)
        {
            SqlHelper.BindDropDownList(list, textField, valueField, "SELECT StateID, StateName FROM State WHERE CountryID = @CountryID ORDER BY StateName",
                SqlHelper.Param("@CountryID", CountryID));
        }

        /// <summary>States of CountryID (every country when 0) whose name contains the search text in UpdatedBy.</summary>
        public void SelectAllState(GridView grid)
        {
            SqlHelper.BindGridView(grid, @"SELECT s.StateID, s.StateName, c.CountryName, s.ActiveStatus FROM State s JOIN Country c ON c.CountryID = s.CountryID
                WHERE (@CountryID = 0 OR s.CountryID = @CountryID) AND s.StateName LIKE '%' || @Search || '%' ORDER BY c.CountryName, s.StateName",
                SqlHelper.Param("@CountryID", CountryID), SqlHelper.Param("@Search", UpdatedBy ?? ""));
        }

        /// <summary>1 deleted, 547 while cities or locations refer to it.</summary>
        public int DeleteStateByID()
        {
            return SqlHelper.ExecuteNonQueryOrRefusal("DELETE FROM State WHERE StateID = @StateID", SqlHelper.Param("@StateID", StateID));
        }
    }
}
