using System.Data;
using DataAccessLayer;

namespace Component
{
    public class AnalysisAndOpinionPaperData
    {
        /// <summary>1 for a visitor (public items only), 0 for a signed-in member.</summary>
        public int DisplayForUserOrPublic { get; set; }
        /// <summary>On the front end: the member's CustomerType, for the items chosen for user types.</summary>
        public string UpdatedBy { get; set; }

        // The five newest active analysis papers and conclusion papers the reader may see: the public ones, and
        // for a member (flag 0) those chosen for the member's user type.
        const string Top5Papers =
            "SELECT p.AnalysisAndOpinionPaperID, p.AnalysisAndOpinionPaperTitle, p.AnalysisAndOpinionPaperTitleURL, p.SmallImg, p.SmallDescription, c.AnalysisAndOpinionPaperCategoryName, c.AnalysisAndOpinionPaperCategoryNameURL " +
            "FROM AnalysisAndOpinionPaper p JOIN AnalysisAndOpinionPaperCategory c ON c.AnalysisAndOpinionPaperCategoryID = p.AnalysisAndOpinionPaperCategoryID " +
            "WHERE p.ActiveStatus = 1 AND (p.DisplayForUserOrPublic = 1 OR (@DisplayForUserOrPublic = 0 AND p.AnalysisAndOpinionPaperID IN " +
            "(SELECT t.AnalysisAndOpinionPaperID FROM AnalysisAndOpinionPaperUserType t JOIN UserType u ON u.UserTypeID = t.UserTypeID WHERE u.UserTypeName = @UpdatedBy))) " +
            "ORDER BY p.AnalysisAndOpinionPaperID DESC LIMIT 5; " +
            "SELECT p.ConclusionPaperID, p.ConclusionPaperTitle, p.ConclusionPaperTitleURL, p.SmallImg, p.SmallDescription, c.ConclusionPaperCategoryName, c.ConclusionPaperCategoryNameURL " +
            "FROM ConclusionPaper p JOIN ConclusionPaperCategory c ON c.ConclusionPaperCategoryID = p.ConclusionPaperCategoryID " +
            "WHERE p.ActiveStatus = 1 AND (p.DisplayForUserOrPublic = 1 OR (@DisplayForUserOrPublic = 0 AND p.ConclusionPaperID IN " +
            "(SELECT t.ConclusionPaperID FROM ConclusionPaperUserType t JOIN UserType u ON u.UserTypeID = t.UserTypeID WHERE u.UserTypeName = @UpdatedBy))) " +
            "ORDER BY p.ConclusionPaperID DESC LIMIT 5";

        /// <summary>Tables[0] analysis papers, Tables[1] conclusion papers (see Top5Papers).</summary>
        public DataSet SelectTop5ActiveAnalysisAndOpinionPaperDataForInsight()
        {
            return SqlHelper.ExecuteDataSet(Top5Papers,
                SqlHelper.Param("@DisplayForUserOrPublic", DisplayForUserOrPublic), SqlHelper.Param("@UpdatedBy", UpdatedBy));
        }

        /// <summary>
        /// The member's dashboard: Tables[0] analysis papers, [1] conclusion papers (see Top5Papers), [2] the active
        /// best-selling reports with their category, [3] the five newest videos the member may see.
        /// </summary>
        public DataSet SelectTop5ActiveAnalysisAndOpinionPaperDataForDashboard()
        {
            return SqlHelper.ExecuteDataSet(Top5Papers + "; " +
                "SELECT r.BestSellingReportID, r.BestSellingReportTitle, r.BestSellingReportTitleURL, r.SmallImg, r.SmallDescription, r.BestSellingReportPrice, r.BestSellingReportPriceForMember, " +
                "c.BestSellingReportCategoryID, c.BestSellingReportCategoryName, c.BestSellingReportCategoryNameURL " +
                "FROM BestSellingReport r JOIN BestSellingReportCategory c ON c.BestSellingReportCategoryID = r.BestSellingReportCategoryID " +
                "WHERE r.ActiveStatus = 1 AND (r.DisplayForUserOrPublic = 1 OR @DisplayForUserOrPublic = 0) ORDER BY c.DisplayOrder, c.BestSellingReportCategoryID, r.BestSellingReportID DESC; " +
                "SELECT VideoID, VideoName, VideoNameURL, VideoLink FROM Video WHERE ActiveStatus = 1 AND (DisplayForUserOrPublic = 1 OR (@DisplayForUserOrPublic = 0 AND VideoID IN " +
                "(SELECT t.VideoID FROM VideoUserType t JOIN UserType u ON u.UserTypeID = t.UserTypeID WHERE u.UserTypeName = @UpdatedBy))) ORDER BY VideoID DESC LIMIT 5",
                SqlHelper.Param("@DisplayForUserOrPublic", DisplayForUserOrPublic), SqlHelper.Param("@UpdatedBy", UpdatedBy));
        }
    }
}
