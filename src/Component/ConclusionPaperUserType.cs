/*
 * Stores which user types a conclusion paper is meant for, as (ConclusionPaperID, UserTypeID)
 * pairs. The methods read a paper's type IDs, add one pair, or remove every pair for a paper. All
 * three key on ConclusionPaperID, so it must be set before any call.
 */
using System.Data.SqlClient;
using DataAccessLayer;

namespace Component
{
    /// <summary>The user types a paper is for.</summary>
    public class ConclusionPaperUserType
    {
        public int ConclusionPaperID { get; set; }
        public int UserTypeID { get; set; }

        public SqlDataReader SelectConclusionPaperUserTypeDataByConclusionPaperID()
        {
            return SqlHelper.ExecuteReader("SELECT UserTypeID FROM ConclusionPaperUserType WHERE ConclusionPaperID = @ID",
                SqlHelper.Param("@ID", ConclusionPaperID));
        }

        /// <summary>
        /// Inserts without looking for an existing pair, so calling twice with the same IDs adds a
        /// second row unless the table forbids it.
        /// </summary>
        public int SaveConclusionPaperUserType()
        {
            return SqlHelper.ExecuteNonQuery("INSERT INTO ConclusionPaperUserType (ConclusionPaperID, UserTypeID) VALUES (@ID, @UserTypeID)",
                SqlHelper.Param("@ID", ConclusionPaperID), SqlHelper.Param("@UserTypeID", UserTypeID));
        }

        public int DeleteConclusionPaperUserTypeDataByConclusionPaperID()
        {
            return SqlHelper.ExecuteNonQuery("DELETE FROM ConclusionPaperUserType WHERE ConclusionPaperID = @ID",
                SqlHelper.Param("@ID", ConclusionPaperID));
        }
    }
}
