/*
 * Reads and writes banner rows for the site's front end and admin pages, using the properties both
 * as the row's fields and as the query arguments. Save and update share one parameter set built
 * from the properties, and both refuse a title already held by another banner. The admin list
 * binds straight into a GridView, and display order can be changed alone without touching other
 * columns.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web.UI.WebControls;
using DataAccessLayer;

namespace Component
{
    public class BannerData
    {
        public int BannerID { get; set; }
        /// <summary>The type; for the admin list the type filter ("" for all).</summary>
        public string BannerType { get; set; }
        public string BannerTitle { get; set; }
        public string BannerImage { get; set; }
        public string BannerImage1 { get; set; }
        public string BannerSmallDecription { get; set; }
        public string BannerLink { get; set; }
        public int DisplayOrder { get; set; }
        public int ActiveStatus { get; set; }
        public string UpdatedBy { get; set; }

        /// <summary>The right-hand advertisement banner with this ID, when it is active.</summary>
        public SqlDataReader SelectRightAddsBannerActiveBannerByBannerID()
        {
            // Returns no row when the banner exists but is inactive, so callers get an empty
            // reader rather than an error.
            return SqlHelper.ExecuteReader("SELECT BannerID, BannerTitle, BannerImage, BannerLink FROM Banner WHERE BannerID = @BannerID AND ActiveStatus = 1",
                SqlHelper.Param("@BannerID", BannerID));
        }

        /// <summary>The home page's carousel: the active main banners in display order.</summary>
        public DataSet SelectAllActiveBannerForFrontEnd()
        {
            // BannerID breaks ties in display order: banners with DisplayOrder 1 and IDs 9 and 4
            // come out as 4, then 9. Only rows of type 'Main Banner For Home' are read here.
            return SqlHelper.ExecuteDataSet("SELECT BannerID, BannerTitle, BannerImage, BannerImage1, BannerSmallDecription, BannerLink FROM Banner WHERE BannerType = 'Main Banner For Home' AND ActiveStatus = 1 ORDER BY DisplayOrder, BannerID");
        }

        public SqlDataReader SelectBannerDataByBannerID()
        {
            return SqlHelper.ExecuteReader("SELECT * FROM Banner WHERE BannerID = @BannerID", SqlHelper.Param("@BannerID", BannerID));
        }

        /// <summary>
        /// Builds the parameters shared by insert and update. UpdatedOn is taken from the clock
        /// when this runs, so each save stamps its own time.
        /// </summary>
        SqlParameter[] Params()
        {
            return new[]
            {
                SqlHelper.Param("@BannerID", BannerID), SqlHelper.Param("@BannerType", BannerType), SqlHelper.Param("@BannerTitle", BannerTitle),
                SqlHelper.Param("@BannerImage", BannerImage), SqlHelper.Param("@BannerImage1", BannerImage1),
                SqlHelper.Param("@BannerSmallDecription", BannerSmallDecription), SqlHelper.Param("@BannerLink", BannerLink),
                SqlHelper.Param("@DisplayOrder", DisplayOrder), SqlHelper.Param("@ActiveStatus", ActiveStatus),
                SqlHelper.Param("@UpdatedBy", UpdatedBy), SqlHelper.Param("@UpdatedOn", DateTime.Now),
            };
        }

        /// <summary>
        /// Excluding the banner's own ID lets an update keep its title: banner 7 saved again as
        /// "Sale" counts only other rows titled "Sale", which is 0, so the update goes ahead.
        /// </summary>
        bool TitleTaken()
        {
            return Convert.ToInt32(SqlHelper.ExecuteScalar("SELECT COUNT(*) FROM Banner WHERE BannerTitle = @BannerTitle AND BannerID <> @BannerID",
                SqlHelper.Param("@BannerTitle", BannerTitle), SqlHelper.Param("@BannerID", BannerID))) > 0;
        }

        /// <summary>1 saved, 0 when another banner has the title.</summary>
        public int SaveNewBanner()
        {
            if (TitleTaken()) return 0;
            SqlHelper.ExecuteNonQuery(@"INSERT INTO Banner (BannerType, BannerTitle, BannerImage, BannerImage1, BannerSmallDecription, BannerLink, DisplayOrder,
                ActiveStatus, UpdatedBy, UpdatedOn) VALUES (@BannerType, @BannerTitle, @BannerImage, @BannerImage1, @BannerSmallDecription, @BannerLink,
                @DisplayOrder, @ActiveStatus, @UpdatedBy, @UpdatedOn)", Params());
            // The count from the insert is not read; 1 means only that the title check passed and
            // the statement ran without throwing.
            return 1;
        }

        /// <summary>1 updated, 0 when another banner has the title.</summary>
        public int UpdateBannerByBannerID()
        {
            if (TitleTaken()) return 0;
            SqlHelper.ExecuteNonQuery(@"UPDATE Banner SET BannerType = @BannerType, BannerTitle = @BannerTitle, BannerImage = @BannerImage,
                BannerImage1 = @BannerImage1, BannerSmallDecription = @BannerSmallDecription, BannerLink = @BannerLink, DisplayOrder = @DisplayOrder,
                ActiveStatus = @ActiveStatus, UpdatedBy = @UpdatedBy, UpdatedOn = @UpdatedOn WHERE BannerID = @BannerID", Params());
            return 1;
        }

        /// <summary>Binds the banners of the type in BannerType (all when it is empty).</summary>
        public void SelectAllBannerDataForAdmin(GridView grid)
        {
            // A null type becomes "", which makes the first test true for every row and lists all
            // banners; "Main Banner For Home" instead lists only that type.
            SqlHelper.BindGridView(grid, "SELECT BannerID, BannerType, BannerTitle, BannerImage, DisplayOrder, ActiveStatus FROM Banner WHERE @BannerType = '' OR BannerType = @BannerType ORDER BY DisplayOrder, BannerID",
                SqlHelper.Param("@BannerType", BannerType ?? ""));
        }

        /// <summary>Rows deleted, or 547 when related records exist.</summary>
        public int DeletBannerDataByBannerID()
        {
            return SqlHelper.ExecuteNonQueryOrRefusal("DELETE FROM Banner WHERE BannerID = @BannerID", SqlHelper.Param("@BannerID", BannerID));
        }

        public int UpdateBannerDisplayOrder()
        {
            // Touches DisplayOrder only, so the admin can reorder without resending the other
            // fields; returns 0 when no banner has the ID.
            return SqlHelper.ExecuteNonQuery("UPDATE Banner SET DisplayOrder = @DisplayOrder WHERE BannerID = @BannerID",
                SqlHelper.Param("@DisplayOrder", DisplayOrder), SqlHelper.Param("@BannerID", BannerID));
        }
    }
}
