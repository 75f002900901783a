using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Web.UI.WebControls;
using DataAccessLayer;

namespace Component
{
    public class ConferenceData
    {
        public int ConferenceID { get; set; }
        public int ConferenceCategoryID { get; set; }
        /// <summary>
        /// The title; on the list page the status and category filter ("ActiveStatus=1 and ConferenceCategoryID IN (3)",
        /// "" for all), and for UpdateStatusInBulkByAdmin the action (Active, InActive, User, Public).
        /// </summary>
        public string ConferenceTitle { get; set; }
        public string ConferenceTitleURL { get; set; }
        public string ThirdPartyLink { get; set; }
        public string SmallImg { get; set; }
        public string LargeImg { get; set; }
        public string ConferenceTableOfContents { get; set; }
        public string ConferenceBrochure { get; set; }
        public int ConferencePrice { get; set; }
        public int ConferencePriceForMember { get; set; }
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

        const string Columns = "ConferenceCategoryID, ConferenceTitle, ConferenceTitleURL, ThirdPartyLink, SmallImg, LargeImg, ConferenceTableOfContents, ConferenceBrochure, ConferencePrice, ConferencePriceForMember, SmallDescription, Descriptions, MetaTitle, MetaKeywords, MetaDescriptions, MetaSchema, ActiveStatus, DisplayForUserOrPublic";

        public SqlDataReader SelectConferenceDataByConferenceID()
        {
            return SqlHelper.ExecuteReader("SELECT ConferenceID, " + Columns + " FROM Conference WHERE ConferenceID = @ConferenceID", SqlHelper.Param("@ConferenceID", ConferenceID));
        }

        bool TitleTaken()
        {
            return SqlHelper.ExecuteScalar(@"SELECT COUNT(*) FROM Conference WHERE ConferenceTitle = @ConferenceTitle COLLATE NOCASE AND ConferenceCategoryID = @ConferenceCategoryID AND ConferenceID <> @ConferenceID",
                SqlHelper.Param("@ConferenceTitle", ConferenceTitle), SqlHelper.Param("@ConferenceCategoryID", ConferenceCategoryID), SqlHelper.Param("@ConferenceID", ConferenceID)).ToString() != "0";
        }

        SqlParameter[] Fields()
        {
            return new[] {
                SqlHelper.Param("@ConferenceCategoryID", ConferenceCategoryID), SqlHelper.Param("@ConferenceTitle", ConferenceTitle), SqlHelper.Param("@ConferenceTitleURL", ConferenceTitleURL),
                SqlHelper.Param("@ThirdPartyLink", ThirdPartyLink), SqlHelper.Param("@SmallImg", SmallImg), SqlHelper.Param("@LargeImg", LargeImg),
                SqlHelper.Param("@ConferenceTableOfContents", ConferenceTableOfContents), SqlHelper.Param("@ConferenceBrochure", ConferenceBrochure),
                SqlHelper.Param("@ConferencePrice", ConferencePrice), SqlHelper.Param("@ConferencePriceForMember", ConferencePriceForMember),
                SqlHelper.Param("@SmallDescription", SmallDescription), SqlHelper.Param("@Descriptions", Descriptions),
                SqlHelper.Param("@MetaTitle", MetaTitle), SqlHelper.Param("@MetaKeywords", MetaKeywords), SqlHelper.Param("@MetaDescriptions", MetaDescriptions),
                SqlHelper.Param("@MetaSchema", MetaSchema), SqlHelper.Param("@ActiveStatus", ActiveStatus), SqlHelper.Param("@DisplayForUserOrPublic", DisplayForUserOrPublic),
                SqlHelper.Param("@UpdatedBy", UpdatedBy), SqlHelper.Param("@UpdatedOn", DateTime.Now), SqlHelper.Param("@ConferenceID", ConferenceID) };
        }

        /// <summary>1 saved, 0 when the title is taken in the category (the page reads -1 as an error).</summary>
        public int SaveNewConferenceData()
        {
            if (TitleTaken()) return 0;
            SqlHelper.ExecuteNonQuery("INSERT INTO Conference (" + Columns + ", UpdatedBy, UpdatedOn) VALUES (@" + Columns.Replace(", ", ", @") + ", @UpdatedBy, @UpdatedOn)", Fields());
            return 1;
        }

        /// <summary>1 updated, 0 when another one in the category has the title.</summary>
        public int UpdateConferenceDataByConferenceID()
        {
            if (TitleTaken()) return 0;
            List<string> set = new List<string>();
            foreach (string c in (Columns + ", UpdatedBy, UpdatedOn").Split(','))
                set.Add(c.Trim() + " = @" + c.Trim());
            SqlHelper.ExecuteNonQuery("UPDATE Conference SET " + string.Join(", ", set) + " WHERE ConferenceID = @ConferenceID", Fields());
            return 1;
        }

        /// <summary>The list matching the filter in ConferenceTitle (as given) whose title contains the search text in UpdatedBy.</summary>
        public void SelectAllConferenceByConferenceCategoryIDorNot(GridView grid)
        {
            SqlHelper.BindGridView(grid, @"SELECT * FROM (SELECT d.ConferenceID, d.ConferenceCategoryID, c.ConferenceCategoryName, d.ConferenceTitle, d.ConferencePrice, d.ConferencePriceForMember, d.ActiveStatus, d.DisplayForUserOrPublic
                FROM Conference d JOIN ConferenceCategory c ON c.ConferenceCategoryID = d.ConferenceCategoryID) WHERE ConferenceTitle LIKE '%' || @Search || '%'"
                + AdminList.Filter(ConferenceTitle) + " ORDER BY ConferenceID DESC", SqlHelper.Param("@Search", UpdatedBy ?? ""));
        }

        /// <summary>1 deleted; 547 should rows ever refer to it.</summary>
        public int DeleteConferenceByConferenceID()
        {
            return SqlHelper.ExecuteNonQueryOrRefusal("DELETE FROM Conference WHERE ConferenceID = @ConferenceID", SqlHelper.Param("@ConferenceID", ConferenceID));
        }

        /// <summary>
        /// Applies the action in ConferenceTitle to the IDs listed in UpdatedBy: Active / InActive set the status, User makes
        /// them members only (DisplayForUserOrPublic 0), Public shows them to everyone (1). 1 done.
        /// </summary>
        public int UpdateStatusInBulkByAdmin()
        {
            return AdminList.UpdateInBulk("Conference", "ConferenceID", ConferenceTitle, UpdatedBy, "Active", "ActiveStatus = 1", "InActive", "ActiveStatus = 0", "User", "DisplayForUserOrPublic = 0", "Public", "DisplayForUserOrPublic = 1");
        }

        /// <summary>
        /// The active ones in active categories, in the category ConferenceCategoryID (0 for all), newest first; a visitor
        /// (DisplayForUserOrPublic 1) gets only those shown to everyone.
        /// </summary>
        public DataSet SelectAllActiveConferenceDataForFrontEndListing()
        {
            return SqlHelper.ExecuteDataSet(@"SELECT d.ConferenceID, d.ConferenceTitle, d.ConferenceTitleURL, d.ThirdPartyLink, d.SmallImg, d.LargeImg, d.ConferenceTableOfContents, d.ConferenceBrochure,
                d.ConferencePrice, d.ConferencePriceForMember, d.SmallDescription, c.ConferenceCategoryName
                FROM Conference d JOIN ConferenceCategory c ON c.ConferenceCategoryID = d.ConferenceCategoryID
                WHERE d.ActiveStatus = 1 AND c.ActiveStatus = 1 AND (@ConferenceCategoryID = 0 OR d.ConferenceCategoryID = @ConferenceCategoryID)
                AND (@Audience = 0 OR d.DisplayForUserOrPublic = 1) ORDER BY d.ConferenceID DESC",
                SqlHelper.Param("@ConferenceCategoryID", ConferenceCategoryID), SqlHelper.Param("@Audience", DisplayForUserOrPublic));
        }
    }
}
