using System.Data;
using DataAccessLayer;

namespace Component
{
    public class ForumSessions
    {
        /// <summary>1 for a visitor (public items only), 0 for a signed-in member.</summary>
        public int DisplayForUserOrPublic { get; set; }
        /// <summary>On the front end: the member's CustomerType, for the items chosen for user types.</summary>
        public string UpdatedBy { get; set; }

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
