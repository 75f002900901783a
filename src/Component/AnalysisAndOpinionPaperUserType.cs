/*
 * Stores and reads the link rows that pair an analysis-and-opinion paper with the user types it is
 * for, keyed by the paper ID set on the instance. No method updates a row, so changing a paper's
 * types means deleting by paper ID and then saving one row per type, with UserTypeID set before
 * each save.
 */
using System.Data.SqlClient;
using DataAccessLayer;

namespace Component
{
    /// <summary>The user types a paper is for.</summary>
    public class AnalysisAndOpinionPaperUserType
    {
        public int AnalysisAndOpinionPaperID { get; set; }
        public int UserTypeID { get; set; }

        public SqlDataReader SelectAnalysisAndOpinionPaperUserTypeDataByAnalysisAndOpinionPaperID()
        {
            return SqlHelper.ExecuteReader("SELECT UserTypeID FROM AnalysisAndOpinionPaperUserType WHERE AnalysisAndOpinionPaperID = @ID",
                SqlHelper.Param("@ID", AnalysisAndOpinionPaperID));
        }

        public int SaveAnalysisAndOpinionPaperUserType()
        {
            return SqlHelper.ExecuteNonQuery("INSERT INTO AnalysisAndOpinionPaperUserType (AnalysisAndOpinionPaperID, UserTypeID) VALUES (@ID, @UserTypeID)",
                SqlHelper.Param("@ID", AnalysisAndOpinionPaperID), SqlHelper.Param("@UserTypeID", UserTypeID));
        }

        public int DeleteAnalysisAndOpinionPaperUserTypeDataByAnalysisAndOpinionPaperID()
        {
            // Removes every type row of the paper and returns how many went, 0 when the paper had
            // none.
            return SqlHelper.ExecuteNonQuery("DELETE FROM AnalysisAndOpinionPaperUserType WHERE AnalysisAndOpinionPaperID = @ID",
                SqlHelper.Param("@ID", AnalysisAndOpinionPaperID));
        }
    }
}
