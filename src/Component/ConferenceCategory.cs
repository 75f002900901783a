using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Web.UI.WebControls;
using DataAccessLayer;

namespace Component
{
    public class ConferenceCategory
    {
        public int ConferenceCategoryID { get; set; }
        /// <summary>
        /// The category name; on the list page the status filter ("ActiveStatus=1", "" for all), and for
        /// UpdateStatusInBulkByAdmin the action (Active, InActive, Delete).
        /// </summary>
        public string ConferenceCategoryName { get; set; }
        public string ConferenceCategoryNameURL { get; set; }
        public string MetaTitle { get; set; }
        public string MetaKeywords { get; set; }
        public string MetaDescriptions { get; set; }
        public string MetaSchema { get; set; }
        public int DisplayOrder { get; set; }
        /// <summary>The status on save and update; the public conference page sets it as its audience flag.</summary>
        public int ActiveStatus { get; set; }
        /// <summary>The admin on save and update; the search text on the list page; the selected IDs ("3,5") for the bulk actions.</summary>
        public string UpdatedBy { get; set; }
        public DateTime UpdatedOn { get; set; }

        public SqlDataReader SelectConferenceCategoryByID()
        {
            return SqlHelper.ExecuteReader(@"SELECT ConferenceCategoryID, ConferenceCategoryName, DisplayOrder, MetaTitle, MetaKeywords, MetaDescriptions, MetaSchema, ActiveStatus
                FROM ConferenceCategory WHERE ConferenceCategoryID = @ConferenceCategoryID", SqlHelper.Param("@ConferenceCategoryID", ConferenceCategoryID));
        }

        public int SelectMaxDisplayOrder()
        {
            return Convert.ToInt32(SqlHelper.ExecuteScalar("SELECT IFNULL(MAX(DisplayOrder), 0) FROM ConferenceCategory"));
        }

        bool NameTaken()
        {
            return SqlHelper.ExecuteScalar("SELECT COUNT(*) FROM ConferenceCategory WHERE ConferenceCategoryName = @ConferenceCategoryName COLLATE NOCASE AND ConferenceCategoryID <> @ConferenceCategoryID",
                SqlHelper.Param("@ConferenceCategoryName", ConferenceCategoryName), SqlHelper.Param("@ConferenceCategoryID", ConferenceCategoryID)).ToString() != "0";
        }

        SqlParameter[] Fields(object updatedOn)
        {
            return new[] {
                SqlHelper.Param("@ConferenceCategoryName", ConferenceCategoryName), SqlHelper.Param("@ConferenceCategoryNameURL", ConferenceCategoryNameURL),
                SqlHelper.Param("@MetaTitle", MetaTitle), SqlHelper.Param("@MetaKeywords", MetaKeywords), SqlHelper.Param("@MetaDescriptions", MetaDescriptions),
                SqlHelper.Param("@MetaSchema", MetaSchema), SqlHelper.Param("@DisplayOrder", DisplayOrder), SqlHelper.Param("@ActiveStatus", ActiveStatus),
                SqlHelper.Param("@UpdatedBy", UpdatedBy), SqlHelper.Param("@UpdatedOn", updatedOn), SqlHelper.Param("@ConferenceCategoryID", ConferenceCategoryID) };
        }

        /// <summary>1 saved, -1 when the name is taken.</summary>
        public int SaveNewConferenceCategory()
        {
            if (NameTaken()) return -1;
            SqlHelper.ExecuteNonQuery(@"INSERT INTO ConferenceCategory (ConferenceCategoryName, ConferenceCategoryNameURL, MetaTitle, MetaKeywords, MetaDescriptions, MetaSchema, DisplayOrder, ActiveStatus, UpdatedBy, UpdatedOn)
                VALUES (@ConferenceCategoryName, @ConferenceCategoryNameURL, @MetaTitle, @MetaKeywords, @MetaDescriptions, @MetaSchema, @DisplayOrder, @ActiveStatus, @UpdatedBy, @UpdatedOn)", Fields(DateTime.Now));
            return 1;
        }

        /// <summary>1 updated, -1 when another category has the name.</summary>
        public int UpdateConferenceCategoryByID()
        {
            if (NameTaken()) return -1;
            SqlHelper.ExecuteNonQuery(@"UPDATE ConferenceCategory SET ConferenceCategoryName = @ConferenceCategoryName, ConferenceCategoryNameURL = @ConferenceCategoryNameURL, MetaTitle = @MetaTitle,
                MetaKeywords = @MetaKeywords, MetaDescriptions = @MetaDescriptions, MetaSchema = @MetaSchema, DisplayOrder = @DisplayOrder,
                ActiveStatus = @ActiveStatus, UpdatedBy = @UpdatedBy, UpdatedOn = @UpdatedOn WHERE ConferenceCategoryID = @ConferenceCategoryID", Fields(UpdatedOn));
            return 1;
        }

        /// <summary>Every category, by display order (the admin's conference form and list).</summary>
        public void SelectAllConferenceCategoryForDD(DropDownList list, string textField, string valueField)
        {
            SqlHelper.BindDropDownList(list, textField, valueField, "SELECT ConferenceCategoryID, ConferenceCategoryName FROM ConferenceCategory ORDER BY DisplayOrder, ConferenceCategoryName");
        }

        /// <summary>The active categories, by display order (the public conference page).</summary>
        public void SelectAllActiveConferenceCategoryForDD(DropDownList list, string textField, string valueField)
        {
            SqlHelper.BindDropDownList(list, textField, valueField, "SELECT ConferenceCategoryID, ConferenceCategoryName FROM ConferenceCategory WHERE ActiveStatus = 1 ORDER BY DisplayOrder, ConferenceCategoryName");
        }

        /// <summary>Categories matching the status filter in ConferenceCategoryName (as given) whose name contains the search text in UpdatedBy.</summary>
        public void SelectAllConferenceCategory(GridView grid)
        {
            SqlHelper.BindGridView(grid, @"SELECT ConferenceCategoryID, ConferenceCategoryName, DisplayOrder, ActiveStatus FROM ConferenceCategory
                WHERE ConferenceCategoryName LIKE '%' || @Search || '%'" + AdminList.Filter(ConferenceCategoryName)
                + " ORDER BY DisplayOrder, ConferenceCategoryName", SqlHelper.Param("@Search", UpdatedBy ?? ""));
        }

        /// <summary>1 deleted, 547 while conferences refer to it.</summary>
        public int DeletConferenceCategoryByID()
        {
            return SqlHelper.ExecuteNonQueryOrRefusal("DELETE FROM ConferenceCategory WHERE ConferenceCategoryID = @ConferenceCategoryID", SqlHelper.Param("@ConferenceCategoryID", ConferenceCategoryID));
        }

        public int UpdateConferenceCategoryDisplayOrder()
        {
            return SqlHelper.ExecuteNonQuery("UPDATE ConferenceCategory SET DisplayOrder = @DisplayOrder WHERE ConferenceCategoryID = @ConferenceCategoryID",
                SqlHelper.Param("@DisplayOrder", DisplayOrder), SqlHelper.Param("@ConferenceCategoryID", ConferenceCategoryID));
        }

        /// <summary>
        /// Applies the action in ConferenceCategoryName (Active, InActive, Delete) to the IDs listed in UpdatedBy:
        /// 1 done, 547 when a delete is refused for related records.
        /// </summary>
        public int UpdateStatusInBulkByAdmin()
        {
            return AdminList.UpdateInBulk("ConferenceCategory", "ConferenceCategoryID", ConferenceCategoryName, UpdatedBy, "Active", "ActiveStatus = 1", "InActive", "ActiveStatus = 0");
        }
    }
}
