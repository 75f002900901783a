/*
 * Manages best-selling report categories: one record per category with its URL text, meta fields,
 * display order and status, plus the admin list, a drop-down and bulk status changes. Save and
 * update first reject a name held by another category and then send one shared parameter set. The
 * list page reuses the name and UpdatedBy properties for its status filter and search text, and
 * the bulk action reuses them for the action and the ID list, so callers set those properties for
 * the operation they are about to call.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Web.UI.WebControls;
using DataAccessLayer;

namespace Component
{
    public class BestSellingReportCategory
    {
        public int BestSellingReportCategoryID { get; set; }
        /// <summary>
        /// The category name; on the list page the status filter ("ActiveStatus=1", "" for all), and for
        /// UpdateStatusInBulkByAdmin the action (Active, InActive, Delete).
        /// </summary>
        public string BestSellingReportCategoryName { get; set; }
        public string BestSellingReportCategoryNameURL { get; set; }
        public string MetaTitle { get; set; }
        public string MetaKeywords { get; set; }
        public string MetaDescriptions { get; set; }
        public string MetaSchema { get; set; }
        /// <summary>The admin on save and update; the search text on the list page; the selected IDs ("3,5") for the bulk actions.</summary>
        public string UpdatedBy { get; set; }
        public int DisplayOrder { get; set; }
        public int ActiveStatus { get; set; }
        public DateTime UpdatedOn { get; set; }

        public SqlDataReader SelectBestSellingReportCategoryByID()
        {
            // The caller owns the returned reader and reads the single matching row from it; an
            // unknown ID gives no row.
            return SqlHelper.ExecuteReader(@"SELECT BestSellingReportCategoryID, BestSellingReportCategoryName, BestSellingReportCategoryNameURL, DisplayOrder, MetaTitle,
                MetaKeywords, MetaDescriptions, MetaSchema, ActiveStatus FROM BestSellingReportCategory WHERE BestSellingReportCategoryID = @ID",
                SqlHelper.Param("@ID", BestSellingReportCategoryID));
        }

        public int SelectMaxDisplayOrder()
        {
            // Gives 0 for an empty table instead of null, so the conversion to int does not fail
            // before the first category exists.
            return Convert.ToInt32(SqlHelper.ExecuteScalar("SELECT IFNULL(MAX(DisplayOrder), 0) FROM BestSellingReportCategory"));
        }

        bool NameTaken()
        {
            // Any count other than 0 means a clash. Under the NOCASE collation "Energy" and
            // "energy" count as the same name, and the ID test lets a category keep its own name
            // on update.
            return SqlHelper.ExecuteScalar(@"SELECT COUNT(*) FROM BestSellingReportCategory WHERE BestSellingReportCategoryName = @Name COLLATE NOCASE
                AND BestSellingReportCategoryID <> @ID", SqlHelper.Param("@Name", BestSellingReportCategoryName), SqlHelper.Param("@ID", BestSellingReportCategoryID)).ToString() != "0";
        }

        /// <summary>
        /// The timestamp is a parameter because the two callers differ: insert passes the current
        /// time, while update passes the UpdatedOn property, which the caller sets before updating.
        /// </summary>
        SqlParameter[] Fields(DateTime updatedOn)
        {
            return new[] {
                SqlHelper.Param("@Name", BestSellingReportCategoryName), SqlHelper.Param("@NameURL", BestSellingReportCategoryNameURL),
                SqlHelper.Param("@MetaTitle", MetaTitle), SqlHelper.Param("@MetaKeywords", MetaKeywords), SqlHelper.Param("@MetaDescriptions", MetaDescriptions),
                SqlHelper.Param("@MetaSchema", MetaSchema), SqlHelper.Param("@DisplayOrder", DisplayOrder), SqlHelper.Param("@ActiveStatus", ActiveStatus),
                SqlHelper.Param("@UpdatedBy", UpdatedBy), SqlHelper.Param("@UpdatedOn", updatedOn), SqlHelper.Param("@ID", BestSellingReportCategoryID) };
        }

        /// <summary>1 saved, -1 when the name is taken.</summary>
        public int SaveNewBestSellingReportCategory()
        {
            if (NameTaken()) return -1;
            SqlHelper.ExecuteNonQuery(@"INSERT INTO BestSellingReportCategory (BestSellingReportCategoryName, BestSellingReportCategoryNameURL, MetaTitle, MetaKeywords,
                MetaDescriptions, MetaSchema, DisplayOrder, ActiveStatus, UpdatedBy, UpdatedOn)
                VALUES (@Name, @NameURL, @MetaTitle, @MetaKeywords, @MetaDescriptions, @MetaSchema, @DisplayOrder, @ActiveStatus, @UpdatedBy, @UpdatedOn)", Fields(DateTime.Now));
            // 1 reports only that the name check passed and the insert did not throw; the
            // affected-row count is not read.
            return 1;
        }

        /// <summary>1 updated, -1 when another category has the name.</summary>
        public int UpdateBestSellingReportCategoryByID()
        {
            if (NameTaken()) return -1;
            SqlHelper.ExecuteNonQuery(@"UPDATE BestSellingReportCategory SET BestSellingReportCategoryName = @Name, BestSellingReportCategoryNameURL = @NameURL,
                MetaTitle = @MetaTitle, MetaKeywords = @MetaKeywords, MetaDescriptions = @MetaDescriptions, MetaSchema = @MetaSchema, DisplayOrder = @DisplayOrder,
                ActiveStatus = @ActiveStatus, UpdatedBy = @UpdatedBy, UpdatedOn = @UpdatedOn WHERE BestSellingReportCategoryID = @ID", Fields(UpdatedOn));
            return 1;
        }

        public void SelectAllBestSellingReportCategoryForDD(DropDownList list, string textField, string valueField)
        {
            // Name breaks ties in display order, so two categories at order 2 appear
            // alphabetically.
            SqlHelper.BindDropDownList(list, textField, valueField,
                "SELECT BestSellingReportCategoryID, BestSellingReportCategoryName FROM BestSellingReportCategory ORDER BY DisplayOrder, BestSellingReportCategoryName");
        }

        /// <summary>Categories matching the status filter in BestSellingReportCategoryName (as given) whose name contains the search text in UpdatedBy.</summary>
        public void SelectAllBestSellingReportCategory(GridView grid)
        {
            // A null search becomes "", and '%' || '' || '%' matches every non-null name. The text
            // from AdminList.Filter is appended to the WHERE clause as SQL, so when this is called
            // the name property holds a filter expression rather than a category name.
            SqlHelper.BindGridView(grid, @"SELECT BestSellingReportCategoryID, BestSellingReportCategoryName, DisplayOrder, ActiveStatus FROM BestSellingReportCategory
                WHERE BestSellingReportCategoryName LIKE '%' || @Search || '%'" + AdminList.Filter(BestSellingReportCategoryName)
                + " ORDER BY DisplayOrder, BestSellingReportCategoryName", SqlHelper.Param("@Search", UpdatedBy ?? ""));
        }

        /// <summary>1 deleted, 547 while reports refer to it.</summary>
        public int DeletBestSellingReportCategoryByID()
        {
            return SqlHelper.ExecuteNonQueryOrRefusal("DELETE FROM BestSellingReportCategory WHERE BestSellingReportCategoryID = @ID",
                SqlHelper.Param("@ID", BestSellingReportCategoryID));
        }

        public int UpdateBestSellingReportCategoryDisplayOrder()
        {
            // Changes DisplayOrder alone and returns the rows affected, 0 for an unknown ID.
            return SqlHelper.ExecuteNonQuery("UPDATE BestSellingReportCategory SET DisplayOrder = @DisplayOrder WHERE BestSellingReportCategoryID = @ID",
                SqlHelper.Param("@DisplayOrder", DisplayOrder), SqlHelper.Param("@ID", BestSellingReportCategoryID));
        }

        /// <summary>
        /// Applies the action in BestSellingReportCategoryName (Active, InActive, Delete) to the IDs listed in UpdatedBy:
        /// 1 done, 547 when a delete is refused for related records.
        /// </summary>
        public int UpdateStatusInBulkByAdmin()
        {
            // After the table and key column come the action, the ID list from UpdatedBy, and then
            // pairs of action name and SET clause: "Active" sets ActiveStatus = 1 and "InActive"
            // sets it to 0 on each listed ID.
            return AdminList.UpdateInBulk("BestSellingReportCategory", "BestSellingReportCategoryID", BestSellingReportCategoryName, UpdatedBy, "Active", "ActiveStatus = 1", "InActive", "ActiveStatus = 0");
        }
    }
}
