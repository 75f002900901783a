/*
 * Manages client logos in the ClientLogo table: admin saving, editing, ordering and deleting, plus
 * two read-only DataSet queries for public pages that return only active logos. The insert and the
 * update both take their parameters from Params. Both first check through NameTaken that no other
 * logo has the same name. Callers set the properties before each call.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web.UI.WebControls;
using DataAccessLayer;

namespace Component
{
    public class ClientLogo
    {
        public int ClientLogoID { get; set; }
        public string ClientLogoName { get; set; }
        public string ClientLogoNameURL { get; set; }
        public string ClientLogoImages { get; set; }
        public string ClientDescriptions { get; set; }
        public int DisplayOrder { get; set; }
        public int ActiveStatus { get; set; }
        /// <summary>
        /// A value of 1 puts an active logo into the home-page selection made by
        /// SelectTop25ActiveClientLogoByDisplayOnHome.
        /// </summary>
        public int DisplayOnHome { get; set; }
        public string UpdatedBy { get; set; }

        public SqlDataReader SelectClientLogoByID()
        {
            // Reads all columns by ID; an unknown ID yields a reader with no row.
            return SqlHelper.ExecuteReader("SELECT * FROM ClientLogo WHERE ClientLogoID = @ClientLogoID", SqlHelper.Param("@ClientLogoID", ClientLogoID));
        }

        public int SelectMaxDisplayOrder()
        {
            // Returns 0 for an empty table and otherwise the highest DisplayOrder; for example,
            // orders 3 and 9 give 9.
            return Convert.ToInt32(SqlHelper.ExecuteScalar("SELECT COALESCE(MAX(DisplayOrder), 0) FROM ClientLogo"));
        }

        SqlParameter[] Params()
        {
            // DateTime.Now is taken when Params runs, so both save and update stamp the time of
            // the call. @ClientLogoID is named only by the update's WHERE.
            return new[]
            {
                SqlHelper.Param("@ClientLogoID", ClientLogoID), SqlHelper.Param("@ClientLogoName", ClientLogoName),
                SqlHelper.Param("@ClientLogoNameURL", ClientLogoNameURL), SqlHelper.Param("@ClientLogoImages", ClientLogoImages),
                SqlHelper.Param("@ClientDescriptions", ClientDescriptions), SqlHelper.Param("@DisplayOrder", DisplayOrder),
                SqlHelper.Param("@ActiveStatus", ActiveStatus), SqlHelper.Param("@DisplayOnHome", DisplayOnHome),
                SqlHelper.Param("@UpdatedBy", UpdatedBy), SqlHelper.Param("@UpdatedOn", DateTime.Now),
            };
        }

        bool NameTaken()
        {
            // Uses an exact match without NOCASE. Excluding the logo's own ID lets an update keep
            // its name.
            return Convert.ToInt32(SqlHelper.ExecuteScalar("SELECT COUNT(*) FROM ClientLogo WHERE ClientLogoName = @ClientLogoName AND ClientLogoID <> @ClientLogoID",
                SqlHelper.Param("@ClientLogoName", ClientLogoName), SqlHelper.Param("@ClientLogoID", ClientLogoID))) > 0;
        }

        /// <summary>1 saved, -1 the name exists.</summary>
        public int SaveNewClientLogo()
        {
            if (NameTaken()) return -1;
            SqlHelper.ExecuteNonQuery(@"INSERT INTO ClientLogo (ClientLogoName, ClientLogoNameURL, ClientLogoImages, ClientDescriptions, DisplayOrder,
                ActiveStatus, DisplayOnHome, UpdatedBy, UpdatedOn) VALUES (@ClientLogoName, @ClientLogoNameURL, @ClientLogoImages, @ClientDescriptions,
                @DisplayOrder, @ActiveStatus, @DisplayOnHome, @UpdatedBy, @UpdatedOn)", Params());
            return 1;
        }

        /// <summary>1 saved, -1 another client has the name. The page sets no UpdatedBy here: the last one is kept.</summary>
        public int UpdateClientLogoByID()
        {
            if (NameTaken()) return -1;
            // UpdatedOn is reset to the current time even when UpdatedBy is kept. If UpdatedBy
            // reaches the database as NULL, COALESCE leaves the stored name in place.
            SqlHelper.ExecuteNonQuery(@"UPDATE ClientLogo SET ClientLogoName = @ClientLogoName, ClientLogoNameURL = @ClientLogoNameURL,
                ClientLogoImages = @ClientLogoImages, ClientDescriptions = @ClientDescriptions, DisplayOrder = @DisplayOrder, ActiveStatus = @ActiveStatus,
                DisplayOnHome = @DisplayOnHome, UpdatedBy = COALESCE(@UpdatedBy, UpdatedBy), UpdatedOn = @UpdatedOn WHERE ClientLogoID = @ClientLogoID", Params());
            // Returns 1 even when no row has this ClientLogoID, because the update count is not
            // read.
            return 1;
        }

        public void SelectAllClientLogo(GridView grid)
        {
            // Lists every logo, including inactive ones, with no search filter.
            SqlHelper.BindGridView(grid, "SELECT ClientLogoID, ClientLogoName, ClientLogoImages, DisplayOrder, ActiveStatus, DisplayOnHome FROM ClientLogo ORDER BY DisplayOrder, ClientLogoID");
        }

        /// <summary>Rows deleted, or 547 when related records exist.</summary>
        public int DeletClientLogoByID()
        {
            return SqlHelper.ExecuteNonQueryOrRefusal("DELETE FROM ClientLogo WHERE ClientLogoID = @ClientLogoID", SqlHelper.Param("@ClientLogoID", ClientLogoID));
        }

        public int UpdateClientLogoDisplayOrder()
        {
            // Changes only DisplayOrder and returns the number of rows changed, which is 0 for an
            // unknown ID.
            return SqlHelper.ExecuteNonQuery("UPDATE ClientLogo SET DisplayOrder = @DisplayOrder WHERE ClientLogoID = @ClientLogoID",
                SqlHelper.Param("@DisplayOrder", DisplayOrder), SqlHelper.Param("@ClientLogoID", ClientLogoID));
        }

        /// <summary>Up to 25 active logos marked for the home page.</summary>
        public DataSet SelectTop25ActiveClientLogoByDisplayOnHome()
        {
            // Sorting before LIMIT fixes which 25 rows come back: those with the lowest
            // DisplayOrder values, with ties going to the lowest ID.
            return SqlHelper.ExecuteDataSet("SELECT * FROM ClientLogo WHERE ActiveStatus = 1 AND DisplayOnHome = 1 ORDER BY DisplayOrder, ClientLogoID LIMIT 25");
        }

        public DataSet SelectAllActiveClientLogo()
        {
            // Uses the same order as the home list, but with no limit and regardless of
            // DisplayOnHome.
            return SqlHelper.ExecuteDataSet("SELECT * FROM ClientLogo WHERE ActiveStatus = 1 ORDER BY DisplayOrder, ClientLogoID");
        }
    }
}
