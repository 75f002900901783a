/*
 * Reads and writes rows of the StoreLocator table for one store, using the fields set on the
 * object before each call. Saving and updating both call TitleTaken first. If another row already
 * has the same title, ignoring case, they return -1 and write nothing; otherwise they send the
 * parameter array from Fields and return 1. StoreLocatorID picks the row for the single-row read,
 * the delete and the display-order change. TitleTaken leaves that row out, so a store keeps its
 * own title on update.
 */
using System.Data.SqlClient;
using System.Web.UI.WebControls;
using DataAccessLayer;

namespace Component
{
    public class StoreLocatorData
    {
        public int StoreLocatorID { get; set; }
        public string StoreLocatorTitle { get; set; }
        public string StorelocatorPhone { get; set; }
        public string StorelocatorEmail { get; set; }
        public string Address { get; set; }
        public string MapLink { get; set; }
        public string FSSAI { get; set; }
        /// <summary>
        /// Both coordinates are strings, so whatever text the caller set is stored as it is;
        /// nothing here checks that it is numeric.
        /// </summary>
        public string latitude { get; set; }
        public string longitude { get; set; }
        public int StateID { get; set; }
        public int CityID { get; set; }
        public int LocationID { get; set; }
        public int ActiveStatus { get; set; }
        public int DisplayOrder { get; set; }

        SqlParameter[] Fields()
        {
            return new[] {
                SqlHelper.Param("@StoreLocatorTitle", StoreLocatorTitle), SqlHelper.Param("@StorelocatorPhone", StorelocatorPhone),
                SqlHelper.Param("@StorelocatorEmail", StorelocatorEmail), SqlHelper.Param("@Address", Address), SqlHelper.Param("@MapLink", MapLink),
                SqlHelper.Param("@FSSAI", FSSAI), SqlHelper.Param("@latitude", latitude), SqlHelper.Param("@longitude", longitude),
                SqlHelper.Param("@StateID", StateID), SqlHelper.Param("@CityID", CityID), SqlHelper.Param("@LocationID", LocationID),
                SqlHelper.Param("@ActiveStatus", ActiveStatus), SqlHelper.Param("@DisplayOrder", DisplayOrder), SqlHelper.Param("@StoreLocatorID", StoreLocatorID) };
        }

        /// <summary>
        /// Counts other rows with the same title, ignoring case. For example, if row 9 is titled
        /// "Main Store", saving row 7 as "main store" counts 1 and is refused, while saving row 9
        /// itself counts 0. A new object keeps StoreLocatorID at 0, so every row with another ID is
        /// compared.
        /// </summary>
        bool TitleTaken()
        {
            return SqlHelper.ExecuteScalar("SELECT COUNT(*) FROM StoreLocator WHERE StoreLocatorTitle = @StoreLocatorTitle COLLATE NOCASE AND StoreLocatorID <> @StoreLocatorID",
                SqlHelper.Param("@StoreLocatorTitle", StoreLocatorTitle), SqlHelper.Param("@StoreLocatorID", StoreLocatorID)).ToString() != "0";
        }

        public SqlDataReader SelectStoreLocatorStoreLocatorID()
        {
            // The column order differs from the insert's column list, so read fields by name. The
            // caller must read and close the returned reader.
            return SqlHelper.ExecuteReader(@"SELECT StoreLocatorID, StoreLocatorTitle, StorelocatorPhone, StorelocatorEmail, MapLink, Address, longitude, latitude,
                StateID, CityID, FSSAI, LocationID, DisplayOrder, ActiveStatus FROM StoreLocator WHERE StoreLocatorID = @StoreLocatorID",
                SqlHelper.Param("@StoreLocatorID", StoreLocatorID));
        }

        public int SelectMaxDisplayOrder()
        {
            // On an empty table MAX gives NULL, which would not convert to int, so IFNULL turns it
            // into 0. Rows with orders 1, 2 and 5 give 5.
            return System.Convert.ToInt32(SqlHelper.ExecuteScalar("SELECT IFNULL(MAX(DisplayOrder), 0) FROM StoreLocator"));
        }

        /// <summary>1 saved, -1 when the title is taken.</summary>
        public int SaveNewStoreLocator()
        {
            if (TitleTaken()) return -1;
            SqlHelper.ExecuteNonQuery(@"INSERT INTO StoreLocator (StoreLocatorTitle, StorelocatorPhone, StorelocatorEmail, Address, MapLink, FSSAI, latitude, longitude,
                StateID, CityID, LocationID, ActiveStatus, DisplayOrder) VALUES (@StoreLocatorTitle, @StorelocatorPhone, @StorelocatorEmail, @Address, @MapLink, @FSSAI,
                @latitude, @longitude, @StateID, @CityID, @LocationID, @ActiveStatus, @DisplayOrder)", Fields());
            return 1;
        }

        /// <summary>1 updated, -1 when another store has the title.</summary>
        public int UpdateStoreLocatorBYStoreLocatorID()
        {
            if (TitleTaken()) return -1;
            // The count from ExecuteNonQuery is ignored, so this returns 1 even when no row has
            // this StoreLocatorID.
            SqlHelper.ExecuteNonQuery(@"UPDATE StoreLocator SET StoreLocatorTitle = @StoreLocatorTitle, StorelocatorPhone = @StorelocatorPhone, StorelocatorEmail = @StorelocatorEmail,
                Address = @Address, MapLink = @MapLink, FSSAI = @FSSAI, latitude = @latitude, longitude = @longitude, StateID = @StateID, CityID = @CityID,
                LocationID = @LocationID, ActiveStatus = @ActiveStatus, DisplayOrder = @DisplayOrder WHERE StoreLocatorID = @StoreLocatorID", Fields());
            return 1;
        }

        public void SelectAllStoreLocator(GridView grid)
        {
            // LEFT JOINs keep stores whose state, city or location has no matching row; those
            // names come back null. Stores with the same DisplayOrder are sorted by title.
            SqlHelper.BindGridView(grid, @"SELECT st.StoreLocatorID, st.StoreLocatorTitle, st.StorelocatorPhone, l.LocationName, ci.CityName, s.StateName, st.DisplayOrder, st.ActiveStatus
                FROM StoreLocator st LEFT JOIN Location l ON l.LocationID = st.LocationID LEFT JOIN City ci ON ci.CityID = st.CityID LEFT JOIN State s ON s.StateID = st.StateID
                ORDER BY st.DisplayOrder, st.StoreLocatorTitle");
        }

        public int DeletStoreLocatorByStoreLocatorID()
        {
            return SqlHelper.ExecuteNonQueryOrRefusal("DELETE FROM StoreLocator WHERE StoreLocatorID = @StoreLocatorID", SqlHelper.Param("@StoreLocatorID", StoreLocatorID));
        }

        public int UpdateStoreLocatorDisplayOrder()
        {
            // Changes only DisplayOrder; every other column and every other property on the object
            // is left alone.
            return SqlHelper.ExecuteNonQuery("UPDATE StoreLocator SET DisplayOrder = @DisplayOrder WHERE StoreLocatorID = @StoreLocatorID",
                SqlHelper.Param("@DisplayOrder", DisplayOrder), SqlHelper.Param("@StoreLocatorID", StoreLocatorID));
        }
    }
}
