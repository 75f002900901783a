using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Web.UI.WebControls;
using DataAccessLayer;

namespace Component
{
    public class ForumSessions
    {
        public int ForumSessionsID { get; set; }
        public string ForumSessionsType { get; set; }
        /// <summary>
        /// The title; on the list page the status filter ("ActiveStatus=1", "" for all), and for
        /// UpdateStatusInBulkByAdmin the action (Active, InActive, User, Public, DisplayOnHome, RemoveDisplayOnHome).
        /// </summary>
        public string ForumSessionsTitle { get; set; }
        public string ForumSessionsTitleUrl { get; set; }
        public string ForumSessionsSmallDescription { get; set; }
        public string ForumSessionsDescription { get; set; }
        public DateTime ForumSessionsDate { get; set; }
        public string ForumSessionsTime { get; set; }
        public string ForumSessionsSpeaker { get; set; }
        public string ForumSessionsLocation { get; set; }
        public string SmallImg { get; set; }
        public string LargeImage { get; set; }
        public string MetaTitle { get; set; }
        public string MetaKeywords { get; set; }
        public string MetaDescriptions { get; set; }
        public int DisplayOrder { get; set; }
        public int ActiveStatus { get; set; }
        public int DisplayOnHome { get; set; }
        /// <summary>1 for everyone, 0 for members only; on the public pages the audience (0 member, 1 visitor).</summary>
        public int DisplayForUserOrPublic { get; set; }
        /// <summary>The admin on update; the search text on the list page; the selected IDs ("3,5") for the bulk actions.</summary>
        public string UpdatedBy { get; set; }
        public DateTime UpdatedOn { get; set; }

        const string Columns = "ForumSessionsType, ForumSessionsTitle, ForumSessionsTitleUrl, ForumSessionsSmallDescription, ForumSessionsDescription, ForumSessionsDate, ForumSessionsTime, ForumSessionsSpeaker, ForumSessionsLocation, SmallImg, LargeImage, MetaTitle, MetaKeywords, MetaDescriptions, DisplayOrder, ActiveStatus, DisplayOnHome, DisplayForUserOrPublic, UpdatedBy, UpdatedOn";

        public SqlDataReader SelectForumSessionsDataByID()
        {
            return SqlHelper.ExecuteReader("SELECT ForumSessionsID, " + Columns + " FROM ForumSessions WHERE ForumSessionsID = @ForumSessionsID",
                SqlHelper.Param("@ForumSessionsID", ForumSessionsID));
        }

        bool TitleTaken()
        {
            return SqlHelper.ExecuteScalar("SELECT COUNT(*) FROM ForumSessions WHERE (ForumSessionsTitle = @Title COLLATE NOCASE OR ForumSessionsTitleUrl = @Url) AND ForumSessionsID <> @ForumSessionsID",
                SqlHelper.Param("@Title", ForumSessionsTitle), SqlHelper.Param("@Url", ForumSessionsTitleUrl), SqlHelper.Param("@ForumSessionsID", ForumSessionsID)).ToString() != "0";
        }

        SqlParameter[] Fields(object updatedOn)
        {
            return new[] {
                SqlHelper.Param("@ForumSessionsType", ForumSessionsType), SqlHelper.Param("@ForumSessionsTitle", ForumSessionsTitle),
                SqlHelper.Param("@ForumSessionsTitleUrl", ForumSessionsTitleUrl), SqlHelper.Param("@ForumSessionsSmallDescription", ForumSessionsSmallDescription),
                SqlHelper.Param("@ForumSessionsDescription", ForumSessionsDescription), SqlHelper.Param("@ForumSessionsDate", ForumSessionsDate),
                SqlHelper.Param("@ForumSessionsTime", ForumSessionsTime), SqlHelper.Param("@ForumSessionsSpeaker", ForumSessionsSpeaker),
                SqlHelper.Param("@ForumSessionsLocation", ForumSessionsLocation), SqlHelper.Param("@SmallImg", SmallImg), SqlHelper.Param("@LargeImage", LargeImage),
                SqlHelper.Param("@MetaTitle", MetaTitle), SqlHelper.Param("@MetaKeywords", MetaKeywords), SqlHelper.Param("@MetaDescriptions", MetaDescriptions),
                SqlHelper.Param("@DisplayOrder", DisplayOrder), SqlHelper.Param("@ActiveStatus", ActiveStatus), SqlHelper.Param("@DisplayOnHome", DisplayOnHome),
                SqlHelper.Param("@DisplayForUserOrPublic", DisplayForUserOrPublic), SqlHelper.Param("@UpdatedBy", UpdatedBy), SqlHelper.Param("@UpdatedOn", updatedOn),
                SqlHelper.Param("@ForumSessionsID", ForumSessionsID) };
        }

        /// <summary>1 saved, -1 when the title (or its address) is taken.</summary>
        public int SaveNewForumSessions()
        {
            if (TitleTaken()) return -1;
            SqlHelper.ExecuteNonQuery("INSERT INTO ForumSessions (" + Columns + ") VALUES (@" + Columns.Replace(", ", ", @") + ")", Fields(DateTime.Now));
            return 1;
        }

        /// <summary>1 updated, -1 when another session has the title (or its address).</summary>
        public int UpdateForumSessionsByID()
        {
            if (TitleTaken()) return -1;
            List<string> set = new List<string>();
            foreach (string c in Columns.Split(','))
                set.Add(c.Trim() + " = @" + c.Trim());
            SqlHelper.ExecuteNonQuery("UPDATE ForumSessions SET " + string.Join(", ", set) + " WHERE ForumSessionsID = @ForumSessionsID", Fields(UpdatedOn));
            return 1;
        }

        /// <summary>Sessions matching the status filter in ForumSessionsTitle (as given) whose title contains the search text in UpdatedBy; latest first.</summary>
        public void SelectAllForumSessions(GridView grid)
        {
            SqlHelper.BindGridView(grid, @"SELECT ForumSessionsID, ForumSessionsType, ForumSessionsTitle, ForumSessionsDate, ForumSessionsTime, ForumSessionsSpeaker, DisplayOrder,
                ActiveStatus, DisplayOnHome, DisplayForUserOrPublic FROM ForumSessions WHERE ForumSessionsTitle LIKE '%' || @Search || '%'"
                + AdminList.Filter(ForumSessionsTitle) + " ORDER BY ForumSessionsDate DESC",
                SqlHelper.Param("@Search", UpdatedBy ?? ""));
        }

        /// <summary>1 deleted; 547 should rows ever refer to it.</summary>
        public int DeleteForumSessionsByID()
        {
            return SqlHelper.ExecuteNonQueryOrRefusal("DELETE FROM ForumSessions WHERE ForumSessionsID = @ForumSessionsID", SqlHelper.Param("@ForumSessionsID", ForumSessionsID));
        }

        /// <summary>
        /// Applies the action in ForumSessionsTitle to the IDs listed in UpdatedBy: Active / InActive set the status, User makes them
        /// members only (DisplayForUserOrPublic 0), Public shows them to everyone (1), DisplayOnHome / RemoveDisplayOnHome set the home flag. 1 done.
        /// </summary>
        public int UpdateStatusInBulkByAdmin()
        {
            return AdminList.UpdateInBulk("ForumSessions", "ForumSessionsID", ForumSessionsTitle, UpdatedBy, "Active", "ActiveStatus = 1", "InActive", "ActiveStatus = 0", "User", "DisplayForUserOrPublic = 0", "Public", "DisplayForUserOrPublic = 1",
                "DisplayOnHome", "DisplayOnHome = 1", "RemoveDisplayOnHome", "DisplayOnHome = 0");
        }

        /// <summary>The ID of the active session at this address that the audience in DisplayForUserOrPublic may see (null when none).</summary>
        public object SelectForumSessionsIDbyForumSessionsTitleUrl(string titleUrl)
        {
            return SqlHelper.ExecuteScalar("SELECT ForumSessionsID FROM ForumSessions WHERE ForumSessionsTitleUrl = @Url AND ActiveStatus = 1 AND (@Audience = 0 OR DisplayForUserOrPublic = 1)",
                SqlHelper.Param("@Url", titleUrl), SqlHelper.Param("@Audience", DisplayForUserOrPublic));
        }

        /// <summary>The session for the detail page; MetaSchema is empty, as forum sessions keep no schema script.</summary>
        public SqlDataReader SelectForumSessionsDataForFrontEndByForumSessionsID()
        {
            return SqlHelper.ExecuteReader(@"SELECT ForumSessionsID, ForumSessionsTitle, ForumSessionsTitleUrl, ForumSessionsDate, ForumSessionsTime, ForumSessionsSpeaker,
                ForumSessionsLocation, LargeImage, ForumSessionsDescription, MetaTitle, MetaKeywords, MetaDescriptions, '' AS MetaSchema FROM ForumSessions
                WHERE ForumSessionsID = @ForumSessionsID AND ActiveStatus = 1 AND (@Audience = 0 OR DisplayForUserOrPublic = 1)",
                SqlHelper.Param("@ForumSessionsID", ForumSessionsID), SqlHelper.Param("@Audience", DisplayForUserOrPublic));
        }

        /// <summary>Active sessions from today on that the audience in DisplayForUserOrPublic may see, soonest first.</summary>
        public DataSet SelectAllActiveUpcomingForumSessionsForListing()
        {
            return SqlHelper.ExecuteDataSet(@"SELECT ForumSessionsID, ForumSessionsType, ForumSessionsTitle, ForumSessionsTitleUrl, ForumSessionsSmallDescription, ForumSessionsDate,
                ForumSessionsTime, ForumSessionsSpeaker, ForumSessionsLocation, SmallImg FROM ForumSessions
                WHERE ActiveStatus = 1 AND ForumSessionsDate >= @Today AND (@Audience = 0 OR DisplayForUserOrPublic = 1) ORDER BY ForumSessionsDate, DisplayOrder",
                SqlHelper.Param("@Today", DateTime.Today), SqlHelper.Param("@Audience", DisplayForUserOrPublic));
        }

        /// <summary>
        /// The home page in one call: Tables[0] the next three upcoming sessions for the home page, [1] analysis
        /// papers, [2] podcasts, [3] best-selling reports (those marked for the home page, newest first).
        /// A visitor gets the public items; a member also the members' items (papers and podcasts: of the
        /// member's user type).
        /// </summary>
        public DataSet SelectTop3ActiveUpcomingForumSessionsByDisplayOnHome()
        {
            return SqlHelper.ExecuteDataSet(
                "SELECT ForumSessionsID, ForumSessionsTitle, ForumSessionsTitleUrl, ForumSessionsSmallDescription, ForumSessionsDate, ForumSessionsTime, ForumSessionsSpeaker, SmallImg FROM ForumSessions " +
                "WHERE ActiveStatus = 1 AND DisplayOnHome = 1 AND ForumSessionsDate >= date('now', 'localtime') AND (DisplayForUserOrPublic = 1 OR @DisplayForUserOrPublic = 0) " +
                "ORDER BY ForumSessionsDate, ForumSessionsID DESC LIMIT 3; " +
                "SELECT p.AnalysisAndOpinionPaperID, p.AnalysisAndOpinionPaperTitle, p.AnalysisAndOpinionPaperTitleURL, p.SmallImg, p.SmallDescription, c.AnalysisAndOpinionPaperCategoryName, c.AnalysisAndOpinionPaperCategoryNameURL " +
                "FROM AnalysisAndOpinionPaper p JOIN AnalysisAndOpinionPaperCategory c ON c.AnalysisAndOpinionPaperCategoryID = p.AnalysisAndOpinionPaperCategoryID " +
                "WHERE p.ActiveStatus = 1 AND p.DisplayOnHome = 1 AND (p.DisplayForUserOrPublic = 1 OR (@DisplayForUserOrPublic = 0 AND p.AnalysisAndOpinionPaperID IN " +
                "(SELECT t.AnalysisAndOpinionPaperID FROM AnalysisAndOpinionPaperUserType t JOIN UserType u ON u.UserTypeID = t.UserTypeID WHERE u.UserTypeName = @UpdatedBy))) " +
                "ORDER BY p.AnalysisAndOpinionPaperID DESC LIMIT 3; " +
                "SELECT PodcastID, PodcastName, PodcastNameURL, PodcastPunchLine, PodcastImages, PodcastAudioLink FROM Podcast " +
                "WHERE ActiveStatus = 1 AND DisplayOnHome = 1 AND (DisplayForUserOrPublic = 1 OR (@DisplayForUserOrPublic = 0 AND PodcastID IN " +
                "(SELECT t.PodcastID FROM PodcastUserType t JOIN UserType u ON u.UserTypeID = t.UserTypeID WHERE u.UserTypeName = @UpdatedBy))) " +
                "ORDER BY DisplayOrder, PodcastID DESC LIMIT 3; " +
                "SELECT BestSellingReportID, BestSellingReportTitle, BestSellingReportTitleURL, SmallImg, SmallDescription, BestSellingReportPrice, BestSellingReportPriceForMember FROM BestSellingReport " +
                "WHERE ActiveStatus = 1 AND DisplayOnHome = 1 AND (DisplayForUserOrPublic = 1 OR @DisplayForUserOrPublic = 0) ORDER BY BestSellingReportID DESC LIMIT 3",
                SqlHelper.Param("@DisplayForUserOrPublic", DisplayForUserOrPublic), SqlHelper.Param("@UpdatedBy", UpdatedBy));
        }

        /// <summary>The member's events: Tables[0] the next upcoming sessions, [1] conferences, [2] workshops (newest).</summary>
        public DataSet SelectTopActiveDataForUserDashboard()
        {
            return SqlHelper.ExecuteDataSet(
                "SELECT ForumSessionsID, ForumSessionsTitle, ForumSessionsTitleUrl, ForumSessionsSmallDescription, ForumSessionsDate, ForumSessionsTime, ForumSessionsSpeaker, SmallImg FROM ForumSessions " +
                "WHERE ActiveStatus = 1 AND ForumSessionsDate >= date('now', 'localtime') ORDER BY ForumSessionsDate, ForumSessionsID DESC LIMIT 5; " +
                "SELECT ConferenceID, ConferenceTitle, ConferenceTitleURL, ThirdPartyLink, SmallImg, SmallDescription FROM Conference WHERE ActiveStatus = 1 ORDER BY ConferenceID DESC LIMIT 5; " +
                "SELECT WorkshopID, WorkshopTitle, WorkshopTitleURL, ThirdPartyLink, SmallImg, SmallDescription FROM Workshop WHERE ActiveStatus = 1 ORDER BY WorkshopID DESC LIMIT 5");
        }
    }
}
