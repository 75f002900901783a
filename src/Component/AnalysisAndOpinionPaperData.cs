/*
 * Stores analysis-and-opinion papers for the admin screens and serves them, with other kinds of
 * content, to the public pages. Admin saves look for the same title in the same category before
 * writing and return 2 on a clash; a SqlException while writing becomes -1. The public queries
 * take the audience from DisplayForUserOrPublic (1 visitor, 0 member) and the member's user type
 * from UpdatedBy, or from the title property in the search. The dashboard call reuses the insight
 * query and appends two more tables to its DataSet.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Web.UI.WebControls;
using DataAccessLayer;

namespace Component
{
    public class AnalysisAndOpinionPaperData
    {
        /// <summary>
        /// Overwritten by SaveNewAnalysisAndOpinionPaperData with the new row's ID. The update,
        /// delete, detail and clash queries all key on it.
        /// </summary>
        public int AnalysisAndOpinionPaperID { get; set; }
        /// <summary>
        /// Scopes the title clash check and the URL lookup. In the public listing, 0 means every
        /// category.
        /// </summary>
        public int AnalysisAndOpinionPaperCategoryID { get; set; }
        /// <summary>The title; for the admin list the status/category filter as given, for the bulk update the action; for the search the member's type.</summary>
        public string AnalysisAndOpinionPaperTitle { get; set; }
        public string AnalysisAndOpinionPaperTitleURL { get; set; }
        /// <summary>
        /// Stored as given. Listings, insight and search read SmallImg, and the detail query reads
        /// LargeImg.
        /// </summary>
        public string SmallImg { get; set; }
        public string LargeImg { get; set; }
        public string SmallDescription { get; set; }
        public string Descriptions { get; set; }
        public string MetaTitle { get; set; }
        public string MetaKeywords { get; set; }
        public string MetaDescriptions { get; set; }
        public string MetaSchema { get; set; }
        /// <summary>
        /// Only rows at 1 reach the public queries; the admin list shows every status.
        /// </summary>
        public int ActiveStatus { get; set; }
        /// <summary>
        /// Set to 1 or 0 by the DisplayOnHome and RemoveDisplayOnHome bulk actions. No query here
        /// filters on it.
        /// </summary>
        public int DisplayOnHome { get; set; }
        /// <summary>1 for everyone, 0 members only; for the public pages the audience (0 member, 1 visitor).</summary>
        public int DisplayForUserOrPublic { get; set; }
        /// <summary>The admin's name; for the admin list the search text, for the bulk update the IDs ("3,5"); for the public pages the member's type, for the search its text.</summary>
        public string UpdatedBy { get; set; }

        /// <summary>
        /// The papers the audience sees: papers for everyone, and for a member (@Public = 0) also the
        /// members' papers of the member's user type (@UserType).
        /// </summary>
        const string Audience = @" AND (p.DisplayForUserOrPublic = 1 OR (@Public = 0 AND EXISTS (SELECT 1 FROM AnalysisAndOpinionPaperUserType ut
            JOIN UserType t ON t.UserTypeID = ut.UserTypeID WHERE ut.AnalysisAndOpinionPaperID = p.AnalysisAndOpinionPaperID AND t.UserTypeName = @UserType)))";
        const string ConclusionAudience = @" AND (p.DisplayForUserOrPublic = 1 OR (@Public = 0 AND EXISTS (SELECT 1 FROM ConclusionPaperUserType ut
            JOIN UserType t ON t.UserTypeID = ut.UserTypeID WHERE ut.ConclusionPaperID = p.ConclusionPaperID AND t.UserTypeName = @UserType)))";

        public SqlDataReader SelectAnalysisAndOpinionPaperDataByAnalysisAndOpinionPaperID()
        {
            // Loads every editable column by ID, with no status or audience check, so inactive and
            // members' papers load too.
            return SqlHelper.ExecuteReader(@"SELECT AnalysisAndOpinionPaperCategoryID, AnalysisAndOpinionPaperTitle, AnalysisAndOpinionPaperTitleURL, SmallImg, LargeImg, SmallDescription,
                Descriptions, MetaTitle, MetaKeywords, MetaDescriptions, MetaSchema, ActiveStatus, DisplayOnHome, DisplayForUserOrPublic
                FROM AnalysisAndOpinionPaper WHERE AnalysisAndOpinionPaperID = @ID", SqlHelper.Param("@ID", AnalysisAndOpinionPaperID));
        }

        /// <summary>1 saved (AnalysisAndOpinionPaperID is then the new paper's), -1 error, 2 the title exists in the category.</summary>
        public int SaveNewAnalysisAndOpinionPaperData()
        {
            // The clash check runs outside the try, so an exception thrown there reaches the
            // caller instead of becoming -1.
            if (TitleTaken()) return 2;
            try
            {
                // The trailing SELECT last_insert_rowid() returns the ID the INSERT just created,
                // and it overwrites AnalysisAndOpinionPaperID. If the INSERT throws, the property
                // keeps its old value.
                AnalysisAndOpinionPaperID = Convert.ToInt32(SqlHelper.ExecuteScalar(@"INSERT INTO AnalysisAndOpinionPaper (AnalysisAndOpinionPaperCategoryID, AnalysisAndOpinionPaperTitle,
                    AnalysisAndOpinionPaperTitleURL, SmallImg, LargeImg, SmallDescription, Descriptions, MetaTitle, MetaKeywords, MetaDescriptions, MetaSchema, ActiveStatus,
                    DisplayOnHome, DisplayForUserOrPublic, UpdatedBy, UpdatedOn)
                    VALUES (@CategoryID, @Title, @TitleURL, @SmallImg, @LargeImg, @SmallDescription, @Descriptions, @MetaTitle, @MetaKeywords, @MetaDescriptions, @MetaSchema,
                    @ActiveStatus, @DisplayOnHome, @DisplayForUserOrPublic, @UpdatedBy, @UpdatedOn); SELECT last_insert_rowid();", Values()));
                return 1;
            }
            catch (SqlException)
            {
                // Only SqlException is turned into -1; any other exception reaches the caller.
                return -1;
            }
        }

        /// <summary>1 saved, -1 error, 2 another paper of the category has the title.</summary>
        public int UpdateAnalysisAndOpinionPaperDataByAnalysisAndOpinionPaperID()
        {
            // Runs the same category-scoped check but leaves out the paper's own ID, so saving
            // with the title unchanged is allowed. Moving a paper into a category that already
            // holds its title returns 2.
            if (TitleTaken()) return 2;
            try
            {
                // Overwrites every column, so all properties must be filled, not just the changed
                // ones. UpdatedOn comes from DateTime.Now inside Values.
                SqlHelper.ExecuteNonQuery(@"UPDATE AnalysisAndOpinionPaper SET AnalysisAndOpinionPaperCategoryID = @CategoryID, AnalysisAndOpinionPaperTitle = @Title,
                    AnalysisAndOpinionPaperTitleURL = @TitleURL, SmallImg = @SmallImg, LargeImg = @LargeImg, SmallDescription = @SmallDescription, Descriptions = @Descriptions,
                    MetaTitle = @MetaTitle, MetaKeywords = @MetaKeywords, MetaDescriptions = @MetaDescriptions, MetaSchema = @MetaSchema, ActiveStatus = @ActiveStatus,
                    DisplayOnHome = @DisplayOnHome, DisplayForUserOrPublic = @DisplayForUserOrPublic, UpdatedBy = @UpdatedBy, UpdatedOn = @UpdatedOn
                    WHERE AnalysisAndOpinionPaperID = @ID", Values());
                return 1;
            }
            catch (SqlException)
            {
                return -1;
            }
        }

        SqlParameter[] Values()
        {
            // Shared by insert and update. @UpdatedOn is taken from DateTime.Now at call time, and
            // @ID is used in the update's WHERE clause.
            return new[] {
                SqlHelper.Param("@CategoryID", AnalysisAndOpinionPaperCategoryID), SqlHelper.Param("@Title", AnalysisAndOpinionPaperTitle),
                SqlHelper.Param("@TitleURL", AnalysisAndOpinionPaperTitleURL), SqlHelper.Param("@SmallImg", SmallImg), SqlHelper.Param("@LargeImg", LargeImg),
                SqlHelper.Param("@SmallDescription", SmallDescription), SqlHelper.Param("@Descriptions", Descriptions), SqlHelper.Param("@MetaTitle", MetaTitle),
                SqlHelper.Param("@MetaKeywords", MetaKeywords), SqlHelper.Param("@MetaDescriptions", MetaDescriptions), SqlHelper.Param("@MetaSchema", MetaSchema),
                SqlHelper.Param("@ActiveStatus", ActiveStatus), SqlHelper.Param("@DisplayOnHome", DisplayOnHome),
                SqlHelper.Param("@DisplayForUserOrPublic", DisplayForUserOrPublic), SqlHelper.Param("@UpdatedBy", UpdatedBy),
                SqlHelper.Param("@UpdatedOn", DateTime.Now), SqlHelper.Param("@ID", AnalysisAndOpinionPaperID) };
        }

        bool TitleTaken()
        {
            // COLLATE NOCASE makes the match ignore letter case, and the match is limited to the
            // paper's category, so one title may appear in two categories. A new paper whose ID is
            // still 0 is compared against every row of its category.
            return Convert.ToInt32(SqlHelper.ExecuteScalar(@"SELECT COUNT(*) FROM AnalysisAndOpinionPaper WHERE AnalysisAndOpinionPaperTitle = @Title COLLATE NOCASE
                AND AnalysisAndOpinionPaperCategoryID = @CategoryID AND AnalysisAndOpinionPaperID <> @ID",
                SqlHelper.Param("@Title", AnalysisAndOpinionPaperTitle), SqlHelper.Param("@CategoryID", AnalysisAndOpinionPaperCategoryID),
                SqlHelper.Param("@ID", AnalysisAndOpinionPaperID))) > 0;
        }

        /// <summary>Binds the admin list: AnalysisAndOpinionPaperTitle is the status/category filter as given ("" for all), UpdatedBy the search text.</summary>
        public void SelectAllAnalysisAndOpinionPaperByAnalysisAndOpinionPaperCategoryIDorNot(GridView grid)
        {
            // The filter is spliced in as SQL text after the parameterized search. For example, "
            // AND (ActiveStatus=1)" lists only active papers.
            string where = AdminList.Filter(AnalysisAndOpinionPaperTitle);
            // The derived table lets the search and the filter refer to the joined category name
            // as a plain column. The inner JOIN leaves out papers whose category row is missing.
            // Results are ordered newest first by ID.
            SqlHelper.BindGridView(grid, @"SELECT * FROM (SELECT p.AnalysisAndOpinionPaperID, p.AnalysisAndOpinionPaperCategoryID, p.AnalysisAndOpinionPaperTitle,
                c.AnalysisAndOpinionPaperCategoryName, p.ActiveStatus, p.DisplayOnHome, p.DisplayForUserOrPublic, p.UpdatedOn
                FROM AnalysisAndOpinionPaper p JOIN AnalysisAndOpinionPaperCategory c ON c.AnalysisAndOpinionPaperCategoryID = p.AnalysisAndOpinionPaperCategoryID)
                WHERE AnalysisAndOpinionPaperTitle LIKE @Search" + where + " ORDER BY AnalysisAndOpinionPaperID DESC",
                SqlHelper.Param("@Search", "%" + UpdatedBy + "%"));
        }

        public int DeleteAnalysisAndOpinionPaperByAnalysisAndOpinionPaperID()
        {
            // The result comes back exactly as ExecuteNonQueryOrRefusal gives it, with 547 when
            // related rows block the delete.
            return SqlHelper.ExecuteNonQueryOrRefusal("DELETE FROM AnalysisAndOpinionPaper WHERE AnalysisAndOpinionPaperID = @ID", SqlHelper.Param("@ID", AnalysisAndOpinionPaperID));
        }


        /// <summary>AnalysisAndOpinionPaperTitle is the action (Active, InActive, User, Public, DisplayOnHome, RemoveDisplayOnHome), UpdatedBy the IDs ("3,5"): 1 done.</summary>
        public int UpdateStatusInBulkByAdmin()
        {
            // Six keyword and fragment pairs. "User" and "Public" flip the audience flag, not
            // ActiveStatus. UpdateInBulk takes "Delete" before it searches the pairs, and an
            // unknown keyword returns 0.
            return AdminList.UpdateInBulk("AnalysisAndOpinionPaper", "AnalysisAndOpinionPaperID", AnalysisAndOpinionPaperTitle, UpdatedBy, "Active", "ActiveStatus = 1", "InActive", "ActiveStatus = 0", "User", "DisplayForUserOrPublic = 0", "Public", "DisplayForUserOrPublic = 1",
                "DisplayOnHome", "DisplayOnHome = 1", "RemoveDisplayOnHome", "DisplayOnHome = 0");
        }

        /// <summary>The ID of the active paper with the URL title in AnalysisAndOpinionPaperCategoryID that the audience (DisplayForUserOrPublic) may see, or 0.</summary>
        public object SelectAnalysisAndOpinionPaperIDbyCategoryIDAndNameURL(string titleURL)
        {
            // For a member (@Public = 0), this test admits any members' paper whatever its user
            // type, unlike the Audience fragment. The category's own status is not checked.
            // COALESCE over MAX gives 0 when nothing matches.
            return SqlHelper.ExecuteScalar(@"SELECT COALESCE(MAX(AnalysisAndOpinionPaperID), 0) FROM AnalysisAndOpinionPaper WHERE AnalysisAndOpinionPaperCategoryID = @CategoryID
                AND AnalysisAndOpinionPaperTitleURL = @TitleURL AND ActiveStatus = 1 AND (DisplayForUserOrPublic = 1 OR @Public = 0)",
                SqlHelper.Param("@CategoryID", AnalysisAndOpinionPaperCategoryID), SqlHelper.Param("@TitleURL", titleURL), SqlHelper.Param("@Public", DisplayForUserOrPublic));
        }

        public SqlDataReader SelectAnalysisAndOpinionPaperDataForFrontEndByAnalysisAndOpinionPaperID()
        {
            // Applies no status or audience check; those run only in
            // SelectAnalysisAndOpinionPaperIDbyCategoryIDAndNameURL. The inner join returns no row
            // if the category row is missing.
            return SqlHelper.ExecuteReader(@"SELECT c.AnalysisAndOpinionPaperCategoryName, p.AnalysisAndOpinionPaperTitle, p.AnalysisAndOpinionPaperTitleURL, p.LargeImg, p.Descriptions,
                p.MetaTitle, p.MetaKeywords, p.MetaDescriptions, p.MetaSchema
                FROM AnalysisAndOpinionPaper p JOIN AnalysisAndOpinionPaperCategory c ON c.AnalysisAndOpinionPaperCategoryID = p.AnalysisAndOpinionPaperCategoryID
                WHERE p.AnalysisAndOpinionPaperID = @ID", SqlHelper.Param("@ID", AnalysisAndOpinionPaperID));
        }

        /// <summary>The active papers of AnalysisAndOpinionPaperCategoryID (0 all) that the audience sees, newest first.</summary>
        public DataSet SelectAllActiveAnalysisAndOpinionPaperDataForFrontEndListing()
        {
            // Both the paper and its category must be active. @CategoryID = 0 switches off the
            // category test: 0 lists every category and 7 lists only category 7. UpdatedBy
            // supplies @UserType here.
            return SqlHelper.ExecuteDataSet(@"SELECT p.AnalysisAndOpinionPaperID, p.AnalysisAndOpinionPaperTitle, p.AnalysisAndOpinionPaperTitleURL, p.SmallImg, p.SmallDescription,
                c.AnalysisAndOpinionPaperCategoryName, c.AnalysisAndOpinionPaperCategoryNameURL
                FROM AnalysisAndOpinionPaper p JOIN AnalysisAndOpinionPaperCategory c ON c.AnalysisAndOpinionPaperCategoryID = p.AnalysisAndOpinionPaperCategoryID
                WHERE p.ActiveStatus = 1 AND c.ActiveStatus = 1 AND (@CategoryID = 0 OR p.AnalysisAndOpinionPaperCategoryID = @CategoryID)" + Audience + @"
                ORDER BY p.AnalysisAndOpinionPaperID DESC",
                SqlHelper.Param("@CategoryID", AnalysisAndOpinionPaperCategoryID), SqlHelper.Param("@Public", DisplayForUserOrPublic), SqlHelper.Param("@UserType", UpdatedBy));
        }

        /// <summary>The five newest papers the audience sees: Tables[0] analysis papers, Tables[1] conclusion papers.</summary>
        public DataSet SelectTop5ActiveAnalysisAndOpinionPaperDataForInsight()
        {
            // Two statements in one call produce two tables. Both read @Public and @UserType from
            // the same properties, and each applies its own LIMIT 5.
            return SqlHelper.ExecuteDataSet(@"SELECT p.AnalysisAndOpinionPaperID, p.AnalysisAndOpinionPaperTitle, p.AnalysisAndOpinionPaperTitleURL, p.SmallImg, p.SmallDescription,
                c.AnalysisAndOpinionPaperCategoryName, c.AnalysisAndOpinionPaperCategoryNameURL
                FROM AnalysisAndOpinionPaper p JOIN AnalysisAndOpinionPaperCategory c ON c.AnalysisAndOpinionPaperCategoryID = p.AnalysisAndOpinionPaperCategoryID
                WHERE p.ActiveStatus = 1 AND c.ActiveStatus = 1" + Audience + @" ORDER BY p.AnalysisAndOpinionPaperID DESC LIMIT 5;
                SELECT p.ConclusionPaperID, p.ConclusionPaperTitle, p.ConclusionPaperTitleURL, p.SmallImg, p.SmallDescription,
                c.ConclusionPaperCategoryName, c.ConclusionPaperCategoryNameURL
                FROM ConclusionPaper p JOIN ConclusionPaperCategory c ON c.ConclusionPaperCategoryID = p.ConclusionPaperCategoryID
                WHERE p.ActiveStatus = 1 AND c.ActiveStatus = 1" + ConclusionAudience + " ORDER BY p.ConclusionPaperID DESC LIMIT 5",
                SqlHelper.Param("@Public", DisplayForUserOrPublic), SqlHelper.Param("@UserType", UpdatedBy));
        }

        /// <summary>
        /// The site search: active papers, conclusion papers, conferences, workshops, reports and forum sessions whose
        /// title holds UpdatedBy, members' items only for a member (DisplayForUserOrPublic 0, papers of the member's type
        /// AnalysisAndOpinionPaperTitle). Columns Type, CategoryUrl (a forum session's date), TitleUrl, Images, Title, Category.
        /// </summary>
        public DataSet AutoSearchTextResultForData()
        {
            // Conferences, workshops, reports and forum sessions use this wider rule: a member
            // sees every members' item whatever the user type. Their categories' status is not
            // checked.
            const string Member = " AND (p.DisplayForUserOrPublic = 1 OR @Public = 0)";
            // UNION ALL keeps duplicates and takes its column names from the first SELECT, so each
            // later SELECT must list its values in the same order. Conferences and workshops put
            // ThirdPartyLink into TitleUrl. Here UpdatedBy is the search text ("energy" becomes
            // "%energy%") and the title property is the user type, unlike the listing, where
            // UpdatedBy is the user type.
            return SqlHelper.ExecuteDataSet(@"SELECT 'AnalysisAndOpinionPaper' AS Type, c.AnalysisAndOpinionPaperCategoryNameURL AS CategoryUrl, p.AnalysisAndOpinionPaperTitleURL AS TitleUrl,
                p.SmallImg AS Images, p.AnalysisAndOpinionPaperTitle AS Title, c.AnalysisAndOpinionPaperCategoryName AS Category
                FROM AnalysisAndOpinionPaper p JOIN AnalysisAndOpinionPaperCategory c ON c.AnalysisAndOpinionPaperCategoryID = p.AnalysisAndOpinionPaperCategoryID
                WHERE p.ActiveStatus = 1 AND c.ActiveStatus = 1 AND p.AnalysisAndOpinionPaperTitle LIKE @Search" + Audience + @"
                UNION ALL SELECT 'ConclusionPaper', c.ConclusionPaperCategoryNameURL, p.ConclusionPaperTitleURL, p.SmallImg, p.ConclusionPaperTitle, c.ConclusionPaperCategoryName
                FROM ConclusionPaper p JOIN ConclusionPaperCategory c ON c.ConclusionPaperCategoryID = p.ConclusionPaperCategoryID
                WHERE p.ActiveStatus = 1 AND c.ActiveStatus = 1 AND p.ConclusionPaperTitle LIKE @Search" + ConclusionAudience + @"
                UNION ALL SELECT 'Conference', c.ConferenceCategoryNameURL, p.ThirdPartyLink, p.SmallImg, p.ConferenceTitle, c.ConferenceCategoryName
                FROM Conference p JOIN ConferenceCategory c ON c.ConferenceCategoryID = p.ConferenceCategoryID
                WHERE p.ActiveStatus = 1 AND p.ConferenceTitle LIKE @Search" + Member + @"
                UNION ALL SELECT 'Workshop', c.WorkshopCategoryNameURL, p.ThirdPartyLink, p.SmallImg, p.WorkshopTitle, c.WorkshopCategoryName
                FROM Workshop p JOIN WorkshopCategory c ON c.WorkshopCategoryID = p.WorkshopCategoryID
                WHERE p.ActiveStatus = 1 AND p.WorkshopTitle LIKE @Search" + Member + @"
                UNION ALL SELECT 'Reports', c.BestSellingReportCategoryNameURL, p.BestSellingReportTitleURL, p.SmallImg, p.BestSellingReportTitle, c.BestSellingReportCategoryName
                FROM BestSellingReport p JOIN BestSellingReportCategory c ON c.BestSellingReportCategoryID = p.BestSellingReportCategoryID
                WHERE p.ActiveStatus = 1 AND p.BestSellingReportTitle LIKE @Search" + Member + @"
                UNION ALL SELECT 'ForumSessions', p.ForumSessionsDate, p.ForumSessionsTitleUrl, p.SmallImg, p.ForumSessionsTitle, p.ForumSessionsSpeaker
                FROM ForumSessions p WHERE p.ActiveStatus = 1 AND p.ForumSessionsTitle LIKE @Search" + Member,
                SqlHelper.Param("@Search", "%" + UpdatedBy + "%"), SqlHelper.Param("@Public", DisplayForUserOrPublic), SqlHelper.Param("@UserType", AnalysisAndOpinionPaperTitle));
        }

        /// <summary>
        /// The member's dashboard: Tables[0] and [1] the papers of SelectTop5ActiveAnalysisAndOpinionPaperDataForInsight,
        /// [2] the active best-selling reports with their category, [3] the five newest videos the reader may see.
        /// </summary>
        public DataSet SelectTop5ActiveAnalysisAndOpinionPaperDataForDashboard()
        {
            // Starts from the insight DataSet, so its two paper tables keep positions 0 and 1.
            DataSet ds = SelectTop5ActiveAnalysisAndOpinionPaperDataForInsight();
            // Reports use the wider audience test and are ordered by category display order, then
            // newest report first. Videos use the user-type rule through their own link table.
            DataSet more = SqlHelper.ExecuteDataSet(@"SELECT r.BestSellingReportID, r.BestSellingReportTitle, r.BestSellingReportTitleURL, r.SmallImg, r.SmallDescription,
                r.BestSellingReportPrice, r.BestSellingReportPriceForMember, c.BestSellingReportCategoryID, c.BestSellingReportCategoryName, c.BestSellingReportCategoryNameURL
                FROM BestSellingReport r JOIN BestSellingReportCategory c ON c.BestSellingReportCategoryID = r.BestSellingReportCategoryID
                WHERE r.ActiveStatus = 1 AND (r.DisplayForUserOrPublic = 1 OR @Public = 0) ORDER BY c.DisplayOrder, c.BestSellingReportCategoryID, r.BestSellingReportID DESC;
                SELECT VideoID, VideoName, VideoNameURL, VideoLink FROM Video v WHERE ActiveStatus = 1 AND (DisplayForUserOrPublic = 1 OR (@Public = 0 AND EXISTS
                (SELECT 1 FROM VideoUserType ut JOIN UserType t ON t.UserTypeID = ut.UserTypeID WHERE ut.VideoID = v.VideoID AND t.UserTypeName = @UserType)))
                ORDER BY VideoID DESC LIMIT 5",
                SqlHelper.Param("@Public", DisplayForUserOrPublic), SqlHelper.Param("@UserType", UpdatedBy));
            // A DataTable can belong to only one DataSet at a time, so each table is removed from
            // the second set before it is added to ds. Taking Tables[0] on every pass moves the
            // tables across in order until the set is empty.
            while (more.Tables.Count > 0)
            {
                DataTable table = more.Tables[0];
                more.Tables.Remove(table);
                // Gives each moved table a name not yet used in ds, since adding a table whose
                // name already exists throws. With two tables already in ds, the reports become
                // "Table2" and the videos "Table3".
                table.TableName = "Table" + ds.Tables.Count;
                ds.Tables.Add(table);
            }
            return ds;
        }
    }
}
