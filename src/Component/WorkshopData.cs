using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Web.UI.WebControls;
using DataAccessLayer;

namespace Component
{
    public class WorkshopData
    {
        public int WorkshopID { get; set; }
        public int WorkshopCategoryID { get; set; }
        /// <summary>
        /// The title; on the list page the status and category filter ("ActiveStatus=1 and WorkshopCategoryID IN (3)",
        /// "" for all), and for UpdateStatusInBulkByAdmin the action (Active, InActive, User, Public).
        /// </summary>
        public string WorkshopTitle { get; set; }
        public string WorkshopTitleURL { get; set; }
        public string ThirdPartyLink { get; set; }
        public string SmallImg { get; set; }
        public string LargeImg { get; set; }
        public string WorkshopTableOfContents { get; set; }
        public string WorkshopBrochure { get; set; }
        public int WorkshopPrice { get; set; }
        public int WorkshopPriceForMember { get; set; }
        public string SmallDescription { get; set; }
        public string Descriptions { get; set; }
        public string MetaTitle { get; set; }
        public string MetaKeywords { get; set; }
        public string MetaDescriptions { get; set; }
        public string MetaSchema { get; set; }
        public int ActiveStatus { get; set; }
        /// <summary>1 for everyone, 0 for members only; on the public page the audience (0 member, 1 visitor).</summary>
        public int DisplayForUserOrPublic { get; set; }
        /// <summary>The admin on save and update; the search text on the list page; the selected IDs ("3,5") for the bulk actions.</summary>
        public string UpdatedBy { get; set; }

        const string Columns = "WorkshopCategoryID, WorkshopTitle, WorkshopTitleURL, ThirdPartyLink, SmallImg, LargeImg, WorkshopTableOfContents, WorkshopBrochure, WorkshopPrice, WorkshopPriceForMember, SmallDescription, Descriptions, MetaTitle, MetaKeywords, MetaDescriptions, MetaSchema, ActiveStatus, DisplayForUserOrPublic";

        public SqlDataReader SelectWorkshopDataByWorkshopID()
        {
            return SqlHelper.ExecuteReader("SELECT WorkshopID, " + Columns + " FROM Workshop WHERE WorkshopID = @WorkshopID", SqlHelper.Param("@WorkshopID", WorkshopID));
        }

        bool TitleTaken()
        {
            return SqlHelper.ExecuteScalar(@"SELECT COUNT(*) FROM Workshop WHERE WorkshopTitle = @WorkshopTitle COLLATE NOCASE AND WorkshopCategoryID = @WorkshopCategoryID AND WorkshopID <> @WorkshopID",
                SqlHelper.Param("@WorkshopTitle", WorkshopTitle), SqlHelper.Param("@WorkshopCategoryID", WorkshopCategoryID), SqlHelper.Param("@WorkshopID", WorkshopID)).ToString() != "0";
        }

        SqlParameter[] Fields()
        {
            return new[] {
                SqlHelper.Param("@WorkshopCategoryID", WorkshopCategoryID), SqlHelper.Param("@WorkshopTitle", WorkshopTitle), SqlHelper.Param("@WorkshopTitleURL", WorkshopTitleURL),
                SqlHelper.Param("@ThirdPartyLink", ThirdPartyLink), SqlHelper.Param("@SmallImg", SmallImg), SqlHelper.Param("@LargeImg", LargeImg),
                SqlHelper.Param("@WorkshopTableOfContents", WorkshopTableOfContents), SqlHelper.Param("@WorkshopBrochure", WorkshopBrochure),
                SqlHelper.Param("@WorkshopPrice", WorkshopPrice), SqlHelper.Param("@WorkshopPriceForMember", WorkshopPriceForMember),
                SqlHelper.Param("@SmallDescription", SmallDescription), SqlHelper.Param("@Descriptions", Descriptions),
                SqlHelper.Param("@MetaTitle", MetaTitle), SqlHelper.Param("@MetaKeywords", MetaKeywords), SqlHelper.Param("@MetaDescriptions", MetaDescriptions),
                SqlHelper.Param("@MetaSchema", MetaSchema), SqlHelper.Param("@ActiveStatus", ActiveStatus), SqlHelper.Param("@DisplayForUserOrPublic", DisplayForUserOrPublic),
                SqlHelper.Param("@UpdatedBy", UpdatedBy), SqlHelper.Param("@UpdatedOn", DateTime.Now), SqlHelper.Param("@WorkshopID", WorkshopID) };
        }

        /// <summary>1 saved, 0 when the title is taken in the category (the page reads -1 as an error).</summary>
        public int SaveNewWorkshopData()
        {
            if (TitleTaken()) return 0;
            SqlHelper.ExecuteNonQuery("INSERT INTO Workshop (" + Columns + ", UpdatedBy, UpdatedOn) VALUES (@" + Columns.Replace(", ", ", @") + ", @UpdatedBy, @UpdatedOn)", Fields());
            return 1;
        }

        /// <summary>1 updated, 0 when another one in the category has the title.</summary>
        public int UpdateWorkshopDataByWorkshopID()
        {
            if (TitleTaken()) return 0;
            List<string> set = new List<string>();
            foreach (string c in (Columns + ", UpdatedBy, UpdatedOn").Split(','))
                set.Add(c.Trim() + " = @" + c.Trim());
            SqlHelper.ExecuteNonQuery("UPDATE Workshop SET " + string.Join(", ", set) + " WHERE WorkshopID = @WorkshopID", Fields());
            return 1;
        }

        /// <summary>The list matching the filter in WorkshopTitle (as given) whose title contains the search text in UpdatedBy.</summary>
        public void SelectAllWorkshopByWorkshopCategoryIDorNot(GridView grid)
        {
            SqlHelper.BindGridView(grid, @"SELECT * FROM (SELECT d.WorkshopID, d.WorkshopCategoryID, c.WorkshopCategoryName, d.WorkshopTitle, d.WorkshopPrice, d.WorkshopPriceForMember, d.ActiveStatus, d.DisplayForUserOrPublic
                FROM Workshop d JOIN WorkshopCategory c ON c.WorkshopCategoryID = d.WorkshopCategoryID) WHERE WorkshopTitle LIKE '%' || @Search || '%'"
                + AdminList.Filter(WorkshopTitle) + " ORDER BY WorkshopID DESC", SqlHelper.Param("@Search", UpdatedBy ?? ""));
        }

        /// <summary>1 deleted; 547 should rows ever refer to it.</summary>
        public int DeleteWorkshopByWorkshopID()
        {
            return SqlHelper.ExecuteNonQueryOrRefusal("DELETE FROM Workshop WHERE WorkshopID = @WorkshopID", SqlHelper.Param("@WorkshopID", WorkshopID));
        }

        /// <summary>
        /// Applies the action in WorkshopTitle to the IDs listed in UpdatedBy: Active / InActive set the status, User makes
        /// them members only (DisplayForUserOrPublic 0), Public shows them to everyone (1). 1 done.
        /// </summary>
        public int UpdateStatusInBulkByAdmin()
        {
            return AdminList.UpdateInBulk("Workshop", "WorkshopID", WorkshopTitle, UpdatedBy, "Active", "ActiveStatus = 1", "InActive", "ActiveStatus = 0", "User", "DisplayForUserOrPublic = 0", "Public", "DisplayForUserOrPublic = 1");
        }

        /// <summary>
        /// The active ones in active categories, in the category WorkshopCategoryID (0 for all), newest first; a visitor
        /// (DisplayForUserOrPublic 1) gets only those shown to everyone.
        /// </summary>
        public DataSet SelectAllActiveWorkshopDataForFrontEndListing()
        {
            return SqlHelper.ExecuteDataSet(@"SELECT d.WorkshopID, d.WorkshopTitle, d.WorkshopTitleURL, d.ThirdPartyLink, d.SmallImg, d.LargeImg, d.WorkshopTableOfContents, d.WorkshopBrochure,
                d.WorkshopPrice, d.WorkshopPriceForMember, d.SmallDescription, c.WorkshopCategoryName
                FROM Workshop d JOIN WorkshopCategory c ON c.WorkshopCategoryID = d.WorkshopCategoryID
                WHERE d.ActiveStatus = 1 AND c.ActiveStatus = 1 AND (@WorkshopCategoryID = 0 OR d.WorkshopCategoryID = @WorkshopCategoryID)
                AND (@Audience = 0 OR d.DisplayForUserOrPublic = 1) ORDER BY d.WorkshopID DESC",
                SqlHelper.Param("@WorkshopCategoryID", WorkshopCategoryID), SqlHelper.Param("@Audience", DisplayForUserOrPublic));
        }
    }
}
