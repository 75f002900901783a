/*
 * Manages the GalleryCategory rows for the admin pages and the category drop-down, with the caller
 * setting the properties before each call. Insert and update first run NameTaken, which rejects a
 * name already used by another category regardless of letter case. Both then take their parameters
 * from Values, which stamps the current time. The list, search and bulk actions reuse
 * GalleryCategoryName and UpdatedBy as filter and argument strings, so those two properties must
 * be set for the method being called and not left over from an earlier one.
 */
using System;
using System.Data.SqlClient;
using System.Web.UI.WebControls;
using DataAccessLayer;

namespace Component
{
    public class GalleryCategory
    {
        public int GalleryCategoryID { get; set; }
        /// <summary>The name; for the list also the status filter ("ActiveStatus=1"), for the bulk update the action.</summary>
        public string GalleryCategoryName { get; set; }
        public string GalleryCategoryNameURL { get; set; }
        public string GalleryCategoryImages { get; set; }
        public int DisplayOrder { get; set; }
        public int ActiveStatus { get; set; }
        /// <summary>The admin's name; for the list the search text, for the bulk update the IDs ("3,5").</summary>
        public string UpdatedBy { get; set; }

        public SqlDataReader SelectGalleryCategoryByID()
        {
            return SqlHelper.ExecuteReader("SELECT GalleryCategoryName, GalleryCategoryImages, DisplayOrder, ActiveStatus FROM GalleryCategory WHERE GalleryCategoryID = @ID",
                SqlHelper.Param("@ID", GalleryCategoryID));
        }

        public int SelectMaxDisplayOrder()
        {
            // COALESCE returns 0 when there are no categories, otherwise the largest DisplayOrder
            // in use.
            return Convert.ToInt32(SqlHelper.ExecuteScalar("SELECT COALESCE(MAX(DisplayOrder), 0) FROM GalleryCategory"));
        }

        bool NameTaken()
        {
            // Excluding the row's own ID lets an update keep its current name, and NOCASE makes
            // "Events" clash with "events".
            return Convert.ToInt32(SqlHelper.ExecuteScalar("SELECT COUNT(*) FROM GalleryCategory WHERE GalleryCategoryName = @Name COLLATE NOCASE AND GalleryCategoryID <> @ID",
                SqlHelper.Param("@Name", GalleryCategoryName), SqlHelper.Param("@ID", GalleryCategoryID))) > 0;
        }

        SqlParameter[] Values()
        {
            // UpdatedOn is taken from DateTime.Now on each call, since the class has no UpdatedOn
            // property of its own.
            return new[] { SqlHelper.Param("@Name", GalleryCategoryName), SqlHelper.Param("@URL", GalleryCategoryNameURL), SqlHelper.Param("@Images", GalleryCategoryImages),
                SqlHelper.Param("@DisplayOrder", DisplayOrder), SqlHelper.Param("@ActiveStatus", ActiveStatus), SqlHelper.Param("@UpdatedBy", UpdatedBy),
                SqlHelper.Param("@UpdatedOn", DateTime.Now), SqlHelper.Param("@ID", GalleryCategoryID) };
        }

        /// <summary>1 saved, -1 the name is taken.</summary>
        public int SaveNewGalleryCategory()
        {
            if (NameTaken()) return -1;
            SqlHelper.ExecuteNonQuery(@"INSERT INTO GalleryCategory (GalleryCategoryName, GalleryCategoryNameURL, GalleryCategoryImages, DisplayOrder, ActiveStatus, UpdatedBy, UpdatedOn)
                VALUES (@Name, @URL, @Images, @DisplayOrder, @ActiveStatus, @UpdatedBy, @UpdatedOn)", Values());
            return 1;
        }

        /// <summary>1 saved, -1 another category has the name.</summary>
        public int UpdateGalleryCategoryByID()
        {
            if (NameTaken()) return -1;
            // The stored UpdatedBy is left as it was; only UpdatedOn records the change.
            SqlHelper.ExecuteNonQuery(@"UPDATE GalleryCategory SET GalleryCategoryName = @Name, GalleryCategoryNameURL = @URL, GalleryCategoryImages = @Images,
                DisplayOrder = @DisplayOrder, ActiveStatus = @ActiveStatus, UpdatedOn = @UpdatedOn WHERE GalleryCategoryID = @ID", Values());
            return 1;
        }

        public void SelectAllGalleryCategoryForDD(DropDownList list, string textField, string valueField)
        {
            // Lists every category whatever its ActiveStatus, ordered by DisplayOrder and then by
            // name where orders are equal.
            SqlHelper.BindDropDownList(list, textField, valueField, "SELECT GalleryCategoryID, GalleryCategoryName FROM GalleryCategory ORDER BY DisplayOrder, GalleryCategoryName");
        }

        /// <summary>Binds the list: GalleryCategoryName is the status filter as given ("" for all), UpdatedBy the search text.</summary>
        public void SelectAllGalleryCategory(GridView grid)
        {
            // The search text is wrapped in wildcards, so "art" matches "Street Art"; a null
            // UpdatedBy concatenates as empty, giving "%%", which matches every name.
            SqlHelper.BindGridView(grid, @"SELECT GalleryCategoryID, GalleryCategoryName, GalleryCategoryImages, DisplayOrder, ActiveStatus, UpdatedOn FROM GalleryCategory
                WHERE GalleryCategoryName LIKE @Search" + AdminList.Filter(GalleryCategoryName) + " ORDER BY DisplayOrder, GalleryCategoryID",
                SqlHelper.Param("@Search", "%" + UpdatedBy + "%"));
        }

        /// <summary>Rows deleted, or 547 while images are in the category.</summary>
        public int DeletGalleryCategoryByID()
        {
            return SqlHelper.ExecuteNonQueryOrRefusal("DELETE FROM GalleryCategory WHERE GalleryCategoryID = @ID", SqlHelper.Param("@ID", GalleryCategoryID));
        }

        public int UpdateGalleryCategoryDisplayOrder()
        {
            // Changes only DisplayOrder for the one ID and returns the rows affected, 0 when the
            // ID does not exist.
            return SqlHelper.ExecuteNonQuery("UPDATE GalleryCategory SET DisplayOrder = @DisplayOrder WHERE GalleryCategoryID = @ID",
                SqlHelper.Param("@DisplayOrder", DisplayOrder), SqlHelper.Param("@ID", GalleryCategoryID));
        }

        /// <summary>GalleryCategoryName the action (Active, InActive, Delete), UpdatedBy the IDs: 1 done, 547 related records exist.</summary>
        public int UpdateStatusInBulkByAdmin()
        {
            // Only the Active and InActive actions are mapped here, each to the SET clause that
            // follows it in the argument list.
            return AdminList.UpdateInBulk("GalleryCategory", "GalleryCategoryID", GalleryCategoryName, UpdatedBy, "Active", "ActiveStatus = 1", "InActive", "ActiveStatus = 0");
        }
    }
}
