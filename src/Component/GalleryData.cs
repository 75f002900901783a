using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI.WebControls;
using DataAccessLayer;

namespace Component
{
    public class GalleryData
    {
        public int GalleryID { get; set; }
        public int GalleryCategoryID { get; set; }
        /// <summary>The name; for the list also the status and category filter ("ActiveStatus=1 and GalleryCategoryID IN (3)"), for the bulk update the action.</summary>
        public string GalleryName { get; set; }
        public string GalleryNameURL { get; set; }
        public string GalleryImage { get; set; }
        public int DisplayOrder { get; set; }
        public int ActiveStatus { get; set; }
        /// <summary>1 for everyone, 0 for members only.</summary>
        public int DisplayForUserOrPublic { get; set; }
        /// <summary>The admin's name; for the list the search text, for the bulk update the IDs ("3,5").</summary>
        public string UpdatedBy { get; set; }

        public SqlDataReader SelectGalleryByID()
        {
            return SqlHelper.ExecuteReader("SELECT GalleryCategoryID, GalleryName, GalleryImage, DisplayOrder, ActiveStatus, DisplayForUserOrPublic FROM Gallery WHERE GalleryID = @ID",
                SqlHelper.Param("@ID", GalleryID));
        }

        public int SelectMaxDisplayOrder()
        {
            return Convert.ToInt32(SqlHelper.ExecuteScalar("SELECT COALESCE(MAX(DisplayOrder), 0) FROM Gallery"));
        }

        /// <summary>Whether another image of the category has the name.</summary>
        bool NameTaken()
        {
            return Convert.ToInt32(SqlHelper.ExecuteScalar("SELECT COUNT(*) FROM Gallery WHERE GalleryName = @Name COLLATE NOCASE AND GalleryCategoryID = @CategoryID AND GalleryID <> @ID",
                SqlHelper.Param("@Name", GalleryName), SqlHelper.Param("@CategoryID", GalleryCategoryID), SqlHelper.Param("@ID", GalleryID))) > 0;
        }

        SqlParameter[] Values()
        {
            return new[] { SqlHelper.Param("@CategoryID", GalleryCategoryID), SqlHelper.Param("@Name", GalleryName), SqlHelper.Param("@URL", GalleryNameURL),
                SqlHelper.Param("@Image", GalleryImage), SqlHelper.Param("@DisplayOrder", DisplayOrder), SqlHelper.Param("@ActiveStatus", ActiveStatus),
                SqlHelper.Param("@Flag", DisplayForUserOrPublic), SqlHelper.Param("@UpdatedBy", UpdatedBy), SqlHelper.Param("@UpdatedOn", DateTime.Now),
                SqlHelper.Param("@ID", GalleryID) };
        }

        /// <summary>1 saved, -1 the category has an image of that name.</summary>
        public int SaveNewGallery()
        {
            if (NameTaken()) return -1;
            SqlHelper.ExecuteNonQuery(@"INSERT INTO Gallery (GalleryCategoryID, GalleryName, GalleryNameURL, GalleryImage, DisplayOrder, ActiveStatus, DisplayForUserOrPublic, UpdatedBy, UpdatedOn)
                VALUES (@CategoryID, @Name, @URL, @Image, @DisplayOrder, @ActiveStatus, @Flag, @UpdatedBy, @UpdatedOn)", Values());
            return 1;
        }

        /// <summary>1 saved, -1 another image of the category has the name.</summary>
        public int UpdateGalleryByID()
        {
            if (NameTaken()) return -1;
            SqlHelper.ExecuteNonQuery(@"UPDATE Gallery SET GalleryCategoryID = @CategoryID, GalleryName = @Name, GalleryNameURL = @URL, GalleryImage = @Image,
                DisplayOrder = @DisplayOrder, ActiveStatus = @ActiveStatus, DisplayForUserOrPublic = @Flag, UpdatedOn = @UpdatedOn WHERE GalleryID = @ID", Values());
            return 1;
        }

        /// <summary>Binds the list: GalleryName is the status and category filter as given ("" for all), UpdatedBy the search text.</summary>
        public void SelectAllGallery(GridView grid)
        {
            SqlHelper.BindGridView(grid, @"SELECT GalleryID, GalleryCategoryID, (SELECT GalleryCategoryName FROM GalleryCategory c WHERE c.GalleryCategoryID = g.GalleryCategoryID)
                AS GalleryCategoryName, GalleryName, GalleryImage, DisplayOrder, ActiveStatus, DisplayForUserOrPublic, UpdatedOn FROM Gallery g
                WHERE GalleryName LIKE @Search" + AdminList.Filter(GalleryName) + " ORDER BY DisplayOrder, GalleryID",
                SqlHelper.Param("@Search", "%" + UpdatedBy + "%"));
        }

        public int DeletGalleryByID()
        {
            return SqlHelper.ExecuteNonQueryOrRefusal("DELETE FROM Gallery WHERE GalleryID = @ID", SqlHelper.Param("@ID", GalleryID));
        }

        public int UpdateGalleryDisplayOrder()
        {
            return SqlHelper.ExecuteNonQuery("UPDATE Gallery SET DisplayOrder = @DisplayOrder WHERE GalleryID = @ID",
                SqlHelper.Param("@DisplayOrder", DisplayOrder), SqlHelper.Param("@ID", GalleryID));
        }

        /// <summary>GalleryName the action (Active, InActive, User, Public), UpdatedBy the IDs: 1 done.</summary>
        public int UpdateStatusInBulkByAdmin()
        {
            return AdminList.UpdateInBulk("Gallery", "GalleryID", GalleryName, UpdatedBy, "Active", "ActiveStatus = 1", "InActive", "ActiveStatus = 0",
                "User", "DisplayForUserOrPublic = 0", "Public", "DisplayForUserOrPublic = 1");
        }

        /// <summary>
        /// The active images of the active categories, one row each with its category's columns; a signed-in
        /// member (the session's CustomerID) also gets the members-only ones.
        /// </summary>
        public DataSet SelectAllActiveGalleryDataForFrontEndListing()
        {
            HttpContext context = HttpContext.Current;
            bool member = context != null && context.Session != null && context.Session["CustomerID"] != null;
            return SqlHelper.ExecuteDataSet(@"SELECT c.GalleryCategoryID, c.GalleryCategoryName, c.GalleryCategoryNameURL, c.GalleryCategoryImages, g.GalleryID, g.GalleryName,
                g.GalleryNameURL, g.GalleryImage FROM Gallery g JOIN GalleryCategory c ON c.GalleryCategoryID = g.GalleryCategoryID
                WHERE c.ActiveStatus = 1 AND g.ActiveStatus = 1 AND (g.DisplayForUserOrPublic = 1 OR @Member = 1)
                ORDER BY c.DisplayOrder, c.GalleryCategoryID, g.DisplayOrder, g.GalleryID", SqlHelper.Param("@Member", member ? 1 : 0));
        }
    }
}
