/*
 * Reads and stamps admin login rows and gathers the admin dashboard's counters in one query. The
 * login lookup matches on AdminName and AdminPassword together, while the last-login stamp uses
 * only AdminID. AdminID must therefore be set, for instance from the looked-up row, before
 * UpdateAdminLastLoginDate runs. The dashboard query reads no properties and can run on its own at
 * any time.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DataAccessLayer;

namespace Component
{
    /// <summary>
    /// Holds the values the queries bind. Each method reads only the properties its own SQL names,
    /// so the rest may stay unset.
    /// </summary>
    public class AdminLogin
    {
        public int AdminID { get; set; }
        public string AdminName { get; set; }
        public string AdminPassword { get; set; }

        /// <summary>The admin row (AdminID, AdminName, LastLoginDate) for this user name and password.</summary>
        public SqlDataReader SelectAdminByAdminNameAndAdminPassword()
        {
            // No row comes back unless both the name and the password match. The returned reader
            // is left to the caller to read and close.
            return SqlHelper.ExecuteReader("SELECT AdminID, AdminName, LastLoginDate FROM AdminLogin WHERE AdminName = @AdminName AND AdminPassword = @AdminPassword",
                SqlHelper.Param("@AdminName", AdminName), SqlHelper.Param("@AdminPassword", AdminPassword));
        }

        public int UpdateAdminLastLoginDate()
        {
            // Stamps the server's local time (DateTime.Now), not UTC, on the row whose ID is
            // AdminID.
            return SqlHelper.ExecuteNonQuery("UPDATE AdminLogin SET LastLoginDate = @Now WHERE AdminID = @AdminID",
                SqlHelper.Param("@Now", DateTime.Now), SqlHelper.Param("@AdminID", AdminID));
        }

        /// <summary>The dashboard's counters, one row.</summary>
        public DataSet admindashboardreport()
        {
            // One round trip yields a single row whose columns are independent subqueries, so each
            // counter is read by its alias from that row. Customer is counted three times: in
            // total, with ActiveStatus 1 and with ActiveStatus 0. The last two need not add up to
            // the first when rows hold another status or NULL.
            return SqlHelper.ExecuteDataSet(@"SELECT
                (SELECT COUNT(*) FROM BestSellingReport) AS TotalBestSellingReportData,
                (SELECT COUNT(*) FROM Conference) AS totalConferenceData,
                (SELECT COUNT(*) FROM Workshop) AS totalWorkshopData,
                (SELECT COUNT(*) FROM ForumSessions) AS totalForumSessionsData,
                (SELECT COUNT(*) FROM ConclusionPaper) AS totalConclusionPaperData,
                (SELECT COUNT(*) FROM AnalysisAndOpinionPaper) AS totalAnalysisAndOpinionPaperData,
                (SELECT COUNT(*) FROM Customer) AS totalCustomerData,
                (SELECT COUNT(*) FROM Customer WHERE ActiveStatus = 1) AS totalActiveStatusCustomerData,
                (SELECT COUNT(*) FROM Customer WHERE ActiveStatus = 0) AS totalInActiveStatusCustomerData,
                (SELECT COUNT(*) FROM Banner) AS totalBannerData,
                (SELECT COUNT(*) FROM BestSellingReportCategory) AS totalBestSellingReportCategoryCategoryData,
                (SELECT COUNT(*) FROM ConferenceCategory) AS totalConferenceCategoryData,
                (SELECT COUNT(*) FROM WorkshopCategory) AS totalWorkshopCategoryData,
                (SELECT COUNT(*) FROM ConclusionPaperCategory) AS totalConclusionPaperCategoryData,
                (SELECT COUNT(*) FROM AnalysisAndOpinionPaperCategory) AS totalAnalysisAndOpinionPaperCategoryData,
                (SELECT COUNT(*) FROM Podcast) AS totalPodcastData,
                (SELECT COUNT(*) FROM GalleryCategory) AS totalGalleryCategoryData,
                (SELECT COUNT(*) FROM Gallery) AS totalGalleryData,
                (SELECT COUNT(*) FROM Video) AS totalVideoData,
                (SELECT COUNT(*) FROM Testimonial) AS totalTestimonialData,
                (SELECT COUNT(*) FROM Team) AS totalTeamData,
                (SELECT COUNT(*) FROM Contact) AS totalContactUsData,
                (SELECT COUNT(*) FROM Subscribe) AS totalSubscribeData,
                (SELECT COUNT(*) FROM Career) AS totalCareerData,
                (SELECT COUNT(*) FROM Country) AS totalCountryData,
                (SELECT COUNT(*) FROM State) AS totalStateData,
                (SELECT COUNT(*) FROM City) AS totalCityData,
                (SELECT COUNT(*) FROM Location) AS totalLocation");
        }
    }
}
