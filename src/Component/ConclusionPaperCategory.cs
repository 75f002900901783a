/*
 * Manages the categories of conclusion papers: admin editing, ordering, deletion and bulk status
 * changes, plus lookups for the public pages. Several properties mean different things in
 * different methods, so a caller must set them to match the method it calls. The insert and the
 * update share NameTaken and Values. The admin list and the bulk update pass their filter and
 * action text to AdminList.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Web.UI.WebControls;
using DataAccessLayer;

namespace Component
{
    public class ConclusionPaperCategory
    {
        public int ConclusionPaperCategoryID { get; set; }
        /// <summary>The name; for the list also the status filter ("ActiveStatus=1"), for the bulk update the action (Active/InActive/Delete).</summary>
        public string ConclusionPaperCategoryName { get; set; }
        /// <summary>
        /// Matched by SelectConclusionPaperCategoryIDbyCategoryNameURL to resolve a public URL to a
        /// category.
        /// </summary>
        public string ConclusionPaperCategoryNameURL { get; set; }
        public string MetaTitle { get; set; }
        public string MetaKeywords { get; set; }
        public string MetaDescriptions { get; set; }
        public string MetaSchema { get; set; }
        /// <summary>
        /// Sort key for the drop-downs and the list. The drop-downs break ties by name and the
        /// admin list by ID.
        /// </summary>
        public int DisplayOrder { get; set; }
        /// <summary>The status; for the public category list the audience (0 member, 1 visitor).</summary>
        public int ActiveStatus { get; set; }
        /// <summary>The admin's name; for the list the search text, for the bulk update the IDs ("3,5"); for the public list the member's type.</summary>
        public string UpdatedBy { get; set; }
        /// <summary>
        /// Read only by the update, through Values; the insert stamps DateTime.Now instead.
        /// </summary>
        public DateTime UpdatedOn { get; set; }

        public SqlDataReader SelectConclusionPaperCategoryByID()
        {
            // The URL name is not among the columns read back.
            return SqlHelper.ExecuteReader(@"SELECT ConclusionPaperCategoryName, DisplayOrder, MetaTitle, MetaKeywords, MetaDescriptions, MetaSchema, ActiveStatus
                FROM ConclusionPaperCategory WHERE ConclusionPaperCategoryID = @ID", SqlHelper.Param("@ID", ConclusionPaperCategoryID));
        }

        public int SelectMaxDisplayOrder()
        {
            // Returns 0 when there are no categories and otherwise the largest DisplayOrder; for
            // orders 2, 5 and 6 it returns 6.
            return Convert.ToInt32(SqlHelper.ExecuteScalar("SELECT COALESCE(MAX(DisplayOrder), 0) FROM ConclusionPaperCategory"));
        }

        /// <summary>1 saved, -1 the name exists.</summary>
        public int SaveNewConclusionPaperCategory()
        {
            // The check runs before the insert; with an unset ID of 0, it counts every category
            // that has this name.
            if (NameTaken()) return -1;
            // Values also carries @ID, which this INSERT does not name.
            SqlHelper.ExecuteNonQuery(@"INSERT INTO ConclusionPaperCategory (ConclusionPaperCategoryName, ConclusionPaperCategoryNameURL, MetaTitle, MetaKeywords,
                MetaDescriptions, MetaSchema, DisplayOrder, ActiveStatus, UpdatedBy, UpdatedOn)
                VALUES (@Name, @NameURL, @MetaTitle, @MetaKeywords, @MetaDescriptions, @MetaSchema, @DisplayOrder, @ActiveStatus, @UpdatedBy, @UpdatedOn)", Values(DateTime.Now));
            return 1;
        }

        /// <summary>1 saved, -1 another category has the name.</summary>
        public int UpdateConclusionPaperCategoryByID()
        {
            if (NameTaken()) return -1;
            // UpdatedOn comes from the property here, so the caller must set it; left unset it is
            // DateTime.MinValue.
            SqlHelper.ExecuteNonQuery(@"UPDATE ConclusionPaperCategory SET ConclusionPaperCategoryName = @Name, ConclusionPaperCategoryNameURL = @NameURL,
                MetaTitle = @MetaTitle, MetaKeywords = @MetaKeywords, MetaDescriptions = @MetaDescriptions, MetaSchema = @MetaSchema, DisplayOrder = @DisplayOrder,
                ActiveStatus = @ActiveStatus, UpdatedBy = @UpdatedBy, UpdatedOn = @UpdatedOn WHERE ConclusionPaperCategoryID = @ID", Values(UpdatedOn));
            // Returns 1 even when no row has this ID, because the update's count is dropped.
            return 1;
        }

        SqlParameter[] Values(DateTime on)
        {
            // One array serves both statements, keyed by the short names @Name, @NameURL and @ID.
            // The on argument becomes @UpdatedOn, so each caller chooses the timestamp.
            return new[] {
                SqlHelper.Param("@Name", ConclusionPaperCategoryName), SqlHelper.Param("@NameURL", ConclusionPaperCategoryNameURL),
                SqlHelper.Param("@MetaTitle", MetaTitle), SqlHelper.Param("@MetaKeywords", MetaKeywords), SqlHelper.Param("@MetaDescriptions", MetaDescriptions),
                SqlHelper.Param("@MetaSchema", MetaSchema), SqlHelper.Param("@DisplayOrder", DisplayOrder), SqlHelper.Param("@ActiveStatus", ActiveStatus),
                SqlHelper.Param("@UpdatedBy", UpdatedBy), SqlHelper.Param("@UpdatedOn", on), SqlHelper.Param("@ID", ConclusionPaperCategoryID) };
        }

        bool NameTaken()
        {
            // COLLATE NOCASE treats "Biology" and "biology" as the same name.
            return Convert.ToInt32(SqlHelper.ExecuteScalar(@"SELECT COUNT(*) FROM ConclusionPaperCategory
                WHERE ConclusionPaperCategoryName = @Name COLLATE NOCASE AND ConclusionPaperCategoryID <> @ID",
                SqlHelper.Param("@Name", ConclusionPaperCategoryName), SqlHelper.Param("@ID", ConclusionPaperCategoryID))) > 0;
        }

        /// <summary>Every category, for the admin's lists.</summary>
        public void SelectAllConclusionPaperCategoryForDD(DropDownList list, string textField, string valueField)
        {
            // Includes inactive categories, ordered by DisplayOrder and then by name.
            SqlHelper.BindDropDownList(list, textField, valueField,
                "SELECT ConclusionPaperCategoryID, ConclusionPaperCategoryName FROM ConclusionPaperCategory ORDER BY DisplayOrder, ConclusionPaperCategoryName");
        }

        /// <summary>The active categories, for the public list.</summary>
        public void SelectAllAllActiveConclusionPaperCategoryForDD(DropDownList list, string textField, string valueField)
        {
            // Returns only rows with ActiveStatus = 1, in the same order as the admin drop-down.
            SqlHelper.BindDropDownList(list, textField, valueField,
                "SELECT ConclusionPaperCategoryID, ConclusionPaperCategoryName FROM ConclusionPaperCategory WHERE ActiveStatus = 1 ORDER BY DisplayOrder, ConclusionPaperCategoryName");
        }

        /// <summary>The active category's ID for its URL name, or 0.</summary>
        public object SelectConclusionPaperCategoryIDbyCategoryNameURL(string categoryNameURL)
        {
            // MAX picks the highest ID if several active categories share the URL name. COALESCE
            // turns a missing or inactive match into 0. The value comes back as object, so the
            // caller has to convert it.
            return SqlHelper.ExecuteScalar(@"SELECT COALESCE(MAX(ConclusionPaperCategoryID), 0) FROM ConclusionPaperCategory
                WHERE ConclusionPaperCategoryNameURL = @NameURL AND ActiveStatus = 1", SqlHelper.Param("@NameURL", categoryNameURL));
        }

        /// <summary>Binds the list: ConclusionPaperCategoryName is the status filter as given ("" for all), UpdatedBy the search text.</summary>
        public void SelectAllConclusionPaperCategory(GridView grid)
        {
            // The text returned by AdminList.Filter is appended verbatim after the LIKE test and
            // before ORDER BY.
            string where = AdminList.Filter(ConclusionPaperCategoryName);
            // The search runs over the name column using UpdatedBy, so "law" becomes "%law%". A
            // null UpdatedBy gives "%%", which matches every category.
            SqlHelper.BindGridView(grid, @"SELECT ConclusionPaperCategoryID, ConclusionPaperCategoryName, ConclusionPaperCategoryNameURL, DisplayOrder, ActiveStatus, UpdatedOn
                FROM ConclusionPaperCategory WHERE ConclusionPaperCategoryName LIKE @Search" + where + " ORDER BY DisplayOrder, ConclusionPaperCategoryID",
                SqlHelper.Param("@Search", "%" + UpdatedBy + "%"));
        }

        /// <summary>Rows deleted, or 547 when papers are in the category.</summary>
        public int DeletConclusionPaperCategoryByID()
        {
            // Compare the result with 547 before reading it as a count.
            return SqlHelper.ExecuteNonQueryOrRefusal("DELETE FROM ConclusionPaperCategory WHERE ConclusionPaperCategoryID = @ID",
                SqlHelper.Param("@ID", ConclusionPaperCategoryID));
        }

        public int UpdateConclusionPaperCategoryDisplayOrder()
        {
            // Only DisplayOrder changes; the result is the number of rows changed, which is 0 for
            // an unknown ID.
            return SqlHelper.ExecuteNonQuery("UPDATE ConclusionPaperCategory SET DisplayOrder = @DisplayOrder WHERE ConclusionPaperCategoryID = @ID",
                SqlHelper.Param("@DisplayOrder", DisplayOrder), SqlHelper.Param("@ID", ConclusionPaperCategoryID));
        }

        /// <summary>ConclusionPaperCategoryName is Active, InActive or Delete, UpdatedBy the IDs ("3,5"): 1 done, 547 related records exist.</summary>
        public int UpdateStatusInBulkByAdmin()
        {
            // The trailing arguments pair each action name with its assignment, so Active goes
            // with ActiveStatus = 1 and InActive with ActiveStatus = 0. Any other action in
            // ConclusionPaperCategoryName, such as Delete, is left to AdminList.
            return AdminList.UpdateInBulk("ConclusionPaperCategory", "ConclusionPaperCategoryID", ConclusionPaperCategoryName, UpdatedBy, "Active", "ActiveStatus = 1", "InActive", "ActiveStatus = 0");
        }
    }
}
