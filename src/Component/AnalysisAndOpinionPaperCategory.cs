/*
 * Stores and lists analysis-and-opinion paper categories for the admin screens and resolves them
 * for the public pages. Several string properties change meaning per method: the name doubles as a
 * status filter or a bulk action keyword, and UpdatedBy as search text or an ID list, so callers
 * set them for each call. Save and update first check for a name clash that ignores letter case
 * and return -1 without writing. Single and bulk deletes pass back 547 when the database refuses
 * because other rows still point at the category.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Web.UI.WebControls;
using DataAccessLayer;

namespace Component
{
    public class AnalysisAndOpinionPaperCategory
    {
        public int AnalysisAndOpinionPaperCategoryID { get; set; }
        /// <summary>The name; for the list also the status filter ("ActiveStatus=1"), for the bulk update the action (Active/InActive/Delete).</summary>
        public string AnalysisAndOpinionPaperCategoryName { get; set; }
        /// <summary>
        /// The slug matched by SelectAnalysisAndOpinionPaperCategoryIDbyCategoryNameURL. NameTaken
        /// checks only the name, so two categories can hold the same URL name.
        /// </summary>
        public string AnalysisAndOpinionPaperCategoryNameURL { get; set; }
        public string MetaTitle { get; set; }
        public string MetaKeywords { get; set; }
        public string MetaDescriptions { get; set; }
        public string MetaSchema { get; set; }
        /// <summary>
        /// Sort key for every list here. Ties are broken by name in the drop-downs and by ID in the
        /// admin grid.
        /// </summary>
        public int DisplayOrder { get; set; }
        /// <summary>The status; for the public category list the audience (0 member, 1 visitor).</summary>
        public int ActiveStatus { get; set; }
        /// <summary>The admin's name; for the list the search text, for the bulk update the IDs ("3,5"); for the public list the member's type.</summary>
        public string UpdatedBy { get; set; }
        /// <summary>
        /// Read only by UpdateAnalysisAndOpinionPaperCategoryByID, so it must be set before an
        /// update or the default DateTime is written. A new category takes DateTime.Now instead.
        /// </summary>
        public DateTime UpdatedOn { get; set; }

        public SqlDataReader SelectAnalysisAndOpinionPaperCategoryByID()
        {
            // Reads by ID with no ActiveStatus check, so inactive categories load too. The ID
            // itself is not among the returned columns.
            return SqlHelper.ExecuteReader(@"SELECT AnalysisAndOpinionPaperCategoryName, DisplayOrder, MetaTitle, MetaKeywords, MetaDescriptions, MetaSchema, ActiveStatus
                FROM AnalysisAndOpinionPaperCategory WHERE AnalysisAndOpinionPaperCategoryID = @ID", SqlHelper.Param("@ID", AnalysisAndOpinionPaperCategoryID));
        }

        public int SelectMaxDisplayOrder()
        {
            // COALESCE turns the NULL that MAX gives on an empty table into 0. For example, orders
            // 1, 4 and 2 give 4.
            return Convert.ToInt32(SqlHelper.ExecuteScalar("SELECT COALESCE(MAX(DisplayOrder), 0) FROM AnalysisAndOpinionPaperCategory"));
        }

        /// <summary>1 saved, -1 the name exists.</summary>
        public int SaveNewAnalysisAndOpinionPaperCategory()
        {
            // The clash check runs first, so a taken name writes nothing. While
            // AnalysisAndOpinionPaperCategoryID is still 0, the ID test in NameTaken excludes no
            // stored row.
            if (NameTaken()) return -1;
            // The row is stamped with DateTime.Now rather than the UpdatedOn property.
            SqlHelper.ExecuteNonQuery(@"INSERT INTO AnalysisAndOpinionPaperCategory (AnalysisAndOpinionPaperCategoryName, AnalysisAndOpinionPaperCategoryNameURL, MetaTitle, MetaKeywords,
                MetaDescriptions, MetaSchema, DisplayOrder, ActiveStatus, UpdatedBy, UpdatedOn)
                VALUES (@Name, @NameURL, @MetaTitle, @MetaKeywords, @MetaDescriptions, @MetaSchema, @DisplayOrder, @ActiveStatus, @UpdatedBy, @UpdatedOn)", Values(DateTime.Now));
            return 1;
        }

        /// <summary>1 saved, -1 another category has the name.</summary>
        public int UpdateAnalysisAndOpinionPaperCategoryByID()
        {
            // NameTaken leaves out this row's own ID, so keeping the same name, even with a change
            // of letter case, is not a clash. Renaming to "Energy" while another category is named
            // "energy" returns -1.
            if (NameTaken()) return -1;
            SqlHelper.ExecuteNonQuery(@"UPDATE AnalysisAndOpinionPaperCategory SET AnalysisAndOpinionPaperCategoryName = @Name, AnalysisAndOpinionPaperCategoryNameURL = @NameURL,
                MetaTitle = @MetaTitle, MetaKeywords = @MetaKeywords, MetaDescriptions = @MetaDescriptions, MetaSchema = @MetaSchema, DisplayOrder = @DisplayOrder,
                ActiveStatus = @ActiveStatus, UpdatedBy = @UpdatedBy, UpdatedOn = @UpdatedOn WHERE AnalysisAndOpinionPaperCategoryID = @ID", Values(UpdatedOn));
            return 1;
        }

        /// <summary>
        /// Builds the single parameter set shared by insert and update. The argument lets each of
        /// them choose its own timestamp.
        /// </summary>
        SqlParameter[] Values(DateTime on)
        {
            return new[] {
                SqlHelper.Param("@Name", AnalysisAndOpinionPaperCategoryName), SqlHelper.Param("@NameURL", AnalysisAndOpinionPaperCategoryNameURL),
                SqlHelper.Param("@MetaTitle", MetaTitle), SqlHelper.Param("@MetaKeywords", MetaKeywords), SqlHelper.Param("@MetaDescriptions", MetaDescriptions),
                SqlHelper.Param("@MetaSchema", MetaSchema), SqlHelper.Param("@DisplayOrder", DisplayOrder), SqlHelper.Param("@ActiveStatus", ActiveStatus),
                SqlHelper.Param("@UpdatedBy", UpdatedBy), SqlHelper.Param("@UpdatedOn", on), SqlHelper.Param("@ID", AnalysisAndOpinionPaperCategoryID) };
        }

        bool NameTaken()
        {
            // COLLATE NOCASE makes the comparison ignore letter case, and the ID test stops a row
            // from clashing with itself. Any count above 0 means the name is taken.
            return Convert.ToInt32(SqlHelper.ExecuteScalar(@"SELECT COUNT(*) FROM AnalysisAndOpinionPaperCategory
                WHERE AnalysisAndOpinionPaperCategoryName = @Name COLLATE NOCASE AND AnalysisAndOpinionPaperCategoryID <> @ID",
                SqlHelper.Param("@Name", AnalysisAndOpinionPaperCategoryName), SqlHelper.Param("@ID", AnalysisAndOpinionPaperCategoryID))) > 0;
        }

        /// <summary>Every category, for the admin's lists.</summary>
        public void SelectAllAnalysisAndOpinionPaperCategoryForDD(DropDownList list, string textField, string valueField)
        {
            // Lists every row whatever its status, ordered by DisplayOrder and then by name. The
            // list binds whichever columns textField and valueField name.
            SqlHelper.BindDropDownList(list, textField, valueField,
                "SELECT AnalysisAndOpinionPaperCategoryID, AnalysisAndOpinionPaperCategoryName FROM AnalysisAndOpinionPaperCategory ORDER BY DisplayOrder, AnalysisAndOpinionPaperCategoryName");
        }

        /// <summary>The active categories, for the public list.</summary>
        public void SelectAllActiveAnalysisAndOpinionPaperCategoryForDD(DropDownList list, string textField, string valueField)
        {
            SqlHelper.BindDropDownList(list, textField, valueField,
                "SELECT AnalysisAndOpinionPaperCategoryID, AnalysisAndOpinionPaperCategoryName FROM AnalysisAndOpinionPaperCategory WHERE ActiveStatus = 1 ORDER BY DisplayOrder, AnalysisAndOpinionPaperCategoryName");
        }

        /// <summary>The active category's ID for its URL name, or 0.</summary>
        public object SelectAnalysisAndOpinionPaperCategoryIDbyCategoryNameURL(string categoryNameURL)
        {
            // MAX over no rows gives NULL and COALESCE turns it into 0, so an unknown or inactive
            // URL name yields 0 rather than null. If two active categories share a URL name, the
            // higher ID wins.
            return SqlHelper.ExecuteScalar(@"SELECT COALESCE(MAX(AnalysisAndOpinionPaperCategoryID), 0) FROM AnalysisAndOpinionPaperCategory
                WHERE AnalysisAndOpinionPaperCategoryNameURL = @NameURL AND ActiveStatus = 1", SqlHelper.Param("@NameURL", categoryNameURL));
        }

        /// <summary>Binds the list: AnalysisAndOpinionPaperCategoryName is the status filter as given ("" for all), UpdatedBy the search text.</summary>
        public void SelectAllAnalysisAndOpinionPaperCategory(GridView grid)
        {
            // Filter wraps a non-empty fragment as " AND (...)" and splices it into the SQL text
            // unchanged. An empty fragment adds nothing, so every status is listed.
            string where = AdminList.Filter(AnalysisAndOpinionPaperCategoryName);
            // The search text is passed as a parameter and wrapped in %, so "ene" becomes "%ene%".
            // An empty or null UpdatedBy gives "%%", which matches every non-null name.
            SqlHelper.BindGridView(grid, @"SELECT AnalysisAndOpinionPaperCategoryID, AnalysisAndOpinionPaperCategoryName, AnalysisAndOpinionPaperCategoryNameURL, DisplayOrder, ActiveStatus, UpdatedOn
                FROM AnalysisAndOpinionPaperCategory WHERE AnalysisAndOpinionPaperCategoryName LIKE @Search" + where + " ORDER BY DisplayOrder, AnalysisAndOpinionPaperCategoryID",
                SqlHelper.Param("@Search", "%" + UpdatedBy + "%"));
        }

        /// <summary>Rows deleted, or 547 when papers are in the category.</summary>
        public int DeletAnalysisAndOpinionPaperCategoryByID()
        {
            // Returns 0 when no row has the ID.
            return SqlHelper.ExecuteNonQueryOrRefusal("DELETE FROM AnalysisAndOpinionPaperCategory WHERE AnalysisAndOpinionPaperCategoryID = @ID",
                SqlHelper.Param("@ID", AnalysisAndOpinionPaperCategoryID));
        }

        public int UpdateAnalysisAndOpinionPaperCategoryDisplayOrder()
        {
            // Changes only the sort key and leaves UpdatedBy and UpdatedOn untouched. Other
            // categories keep their orders, so two can end up sharing one value.
            return SqlHelper.ExecuteNonQuery("UPDATE AnalysisAndOpinionPaperCategory SET DisplayOrder = @DisplayOrder WHERE AnalysisAndOpinionPaperCategoryID = @ID",
                SqlHelper.Param("@DisplayOrder", DisplayOrder), SqlHelper.Param("@ID", AnalysisAndOpinionPaperCategoryID));
        }

        /// <summary>AnalysisAndOpinionPaperCategoryName is Active, InActive or Delete, UpdatedBy the IDs ("3,5"): 1 done, 547 related records exist.</summary>
        public int UpdateStatusInBulkByAdmin()
        {
            // Keywords and SET fragments alternate in the arguments: "Active" sets ActiveStatus =
            // 1 and "InActive" sets it to 0. UpdateInBulk handles "Delete" before it looks at the
            // pairs. Any other keyword, or an empty ID list, returns 0 with nothing written.
            return AdminList.UpdateInBulk("AnalysisAndOpinionPaperCategory", "AnalysisAndOpinionPaperCategoryID", AnalysisAndOpinionPaperCategoryName, UpdatedBy, "Active", "ActiveStatus = 1", "InActive", "ActiveStatus = 0");
        }
    }
}
