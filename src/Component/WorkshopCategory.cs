using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Web.UI.WebControls;
using DataAccessLayer;

namespace Component
{
    public class WorkshopCategory
    {
        public int WorkshopCategoryID { get; set; }
        /// <summary>
        /// The category name; on the list page the status filter ("ActiveStatus=1", "" for all), and for
        /// UpdateStatusInBulkByAdmin the action (Active, InActive, Delete).
        /// </summary>
        public string WorkshopCategoryName { get; set; }
        public string WorkshopCategoryNameURL { get; set; }
        public string MetaTitle { get; set; }
        public string MetaKeywords { get; set; }
        public string MetaDescriptions { get; set; }
        public string MetaSchema { get; set; }
        public int DisplayOrder { get; set; }
        /// <summary>The status on save and update; -1 until set; the public workshop page sets it as its audience flag.</summary>
        public int ActiveStatus { get; set; } = -1;
        /// <summary>The admin on save and update; the search text on the list page; the selected IDs ("3,5") for the bulk actions.</summary>
        public string UpdatedBy { get; set; }
        public DateTime UpdatedOn { get; set; }

        public SqlDataReader SelectWorkshopCategoryByID()
        {
            return SqlHelper.ExecuteReader(@"SELECT WorkshopCategoryID, WorkshopCategoryName, DisplayOrder, MetaTitle, MetaKeywords, MetaDescriptions, MetaSchema, ActiveStatus
                FROM WorkshopCategory WHERE WorkshopCategoryID = @WorkshopCategoryID", SqlHelper.Param("@WorkshopCategoryID", WorkshopCategoryID));
        }

        public int SelectMaxDisplayOrder()
        {
            return Convert.ToInt32(SqlHelper.ExecuteScalar("SELECT IFNULL(MAX(DisplayOrder), 0) FROM WorkshopCategory"));
        }

        bool NameTaken()
        {
            return SqlHelper.ExecuteScalar("SELECT COUNT(*) FROM WorkshopCategory WHERE WorkshopCategoryName = @WorkshopCategoryName COLLATE NOCASE AND WorkshopCategoryID <> @WorkshopCategoryID",
                SqlHelper.Param("@WorkshopCategoryName", WorkshopCategoryName), SqlHelper.Param("@WorkshopCategoryID", WorkshopCategoryID)).ToString() != "0";
        }

        SqlParameter[] Fields(object updatedOn)
        {
            return new[] {
                SqlHelper.Param("@WorkshopCategoryName", WorkshopCategoryName), SqlHelper.Param("@WorkshopCategoryNameURL", WorkshopCategoryNameURL),
                SqlHelper.Param("@MetaTitle", MetaTitle), SqlHelper.Param("@MetaKeywords", MetaKeywords), SqlHelper.Param("@MetaDescriptions", MetaDescriptions),
                SqlHelper.Param("@MetaSchema", MetaSchema), SqlHelper.Param("@DisplayOrder", DisplayOrder), SqlHelper.Param("@ActiveStatus", ActiveStatus),
                SqlHelper.Param("@UpdatedBy", UpdatedBy), SqlHelper.Param("@UpdatedOn", updatedOn), SqlHelper.Param("@WorkshopCategoryID", WorkshopCategoryID) };
        }

        /// <summary>1 saved, -1 when the name is taken.</summary>
        public int SaveNewWorkshopCategory()
        {
            if (NameTaken()) return -1;
            SqlHelper.ExecuteNonQuery(@"INSERT INTO WorkshopCategory (WorkshopCategoryName, WorkshopCategoryNameURL, MetaTitle, MetaKeywords, MetaDescriptions, MetaSchema, DisplayOrder, ActiveStatus, UpdatedBy, UpdatedOn)
                VALUES (@WorkshopCategoryName, @WorkshopCategoryNameURL, @MetaTitle, @MetaKeywords, @MetaDescriptions, @MetaSchema, @DisplayOrder, @ActiveStatus, @UpdatedBy, @UpdatedOn)", Fields(DateTime.Now));
            return 1;
        }

        /// <summary>1 updated, -1 when another category has the name.</summary>
        public int UpdateWorkshopCategoryByID()
        {
            if (NameTaken()) return -1;
            SqlHelper.ExecuteNonQuery(@"UPDATE WorkshopCategory SET WorkshopCategoryName = @WorkshopCategoryName, WorkshopCategoryNameURL = @WorkshopCategoryNameURL, MetaTitle = @MetaTitle,
                MetaKeywords = @MetaKeywords, MetaDescriptions = @MetaDescriptions, MetaSchema = @MetaSchema, DisplayOrder = @DisplayOrder,
                ActiveStatus = @ActiveStatus, UpdatedBy = @UpdatedBy, UpdatedOn = @UpdatedOn WHERE WorkshopCategoryID = @WorkshopCategoryID", Fields(UpdatedOn));
            return 1;
        }

        /// <summary>
        /// Every category when ActiveStatus was not set (the admin pages), the active ones when the public
        /// workshop page has set it to its audience flag; by display order.
        /// </summary>
        public void SelectAllWorkshopCategoryForDD(DropDownList list, string textField, string valueField)
        {
            SqlHelper.BindDropDownList(list, textField, valueField, "SELECT WorkshopCategoryID, WorkshopCategoryName FROM WorkshopCategory"
                + (ActiveStatus == -1 ? "" : " WHERE ActiveStatus = 1") + " ORDER BY DisplayOrder, WorkshopCategoryName");
        }

        /// <summary>Categories matching the status filter in WorkshopCategoryName (as given) whose name contains the search text in UpdatedBy.</summary>
        public void SelectAllWorkshopCategory(GridView grid)
        {
            SqlHelper.BindGridView(grid, @"SELECT WorkshopCategoryID, WorkshopCategoryName, DisplayOrder, ActiveStatus FROM WorkshopCategory
                WHERE WorkshopCategoryName LIKE '%' || @Search || '%'" + AdminList.Filter(WorkshopCategoryName)
                + " ORDER BY DisplayOrder, WorkshopCategoryName", SqlHelper.Param("@Search", UpdatedBy ?? ""));
        }

        /// <summary>1 deleted, 547 while workshops refer to it.</summary>
        public int DeletWorkshopCategoryByID()
        {
            return SqlHelper.ExecuteNonQueryOrRefusal("DELETE FROM WorkshopCategory WHERE WorkshopCategoryID = @WorkshopCategoryID", SqlHelper.Param("@WorkshopCategoryID", WorkshopCategoryID));
        }

        public int UpdateWorkshopCategoryDisplayOrder()
        {
            return SqlHelper.ExecuteNonQuery("UPDATE WorkshopCategory SET DisplayOrder = @DisplayOrder WHERE WorkshopCategoryID = @WorkshopCategoryID",
                SqlHelper.Param("@DisplayOrder", DisplayOrder), SqlHelper.Param("@WorkshopCategoryID", WorkshopCategoryID));
        }

        /// <summary>
        /// Applies the action in WorkshopCategoryName (Active, InActive, Delete) to the IDs listed in UpdatedBy:
        /// 1 done, 547 when a delete is refused for related records.
        /// </summary>
        public int UpdateStatusInBulkByAdmin()
        {
            return AdminList.UpdateInBulk("WorkshopCategory", "WorkshopCategoryID", WorkshopCategoryName, UpdatedBy, "Active", "ActiveStatus = 1", "InActive", "ActiveStatus = 0");
        }
    }
}
