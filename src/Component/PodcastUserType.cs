/*
 * Reads, adds and removes the link rows that tie a podcast to the user types allowed to see it.
 * Each row holds one PodcastID and UserTypeID pair.
 */
using System.Data.SqlClient;
using DataAccessLayer;

namespace Component
{
    /// <summary>The user types a podcast is shown to.</summary>
    public class PodcastUserType
    {
        public int PodcastID { get; set; }
        public int UserTypeID { get; set; }

        public SqlDataReader SelectPodcastUserTypeDataByPodcastID()
        {
            return SqlHelper.ExecuteReader("SELECT UserTypeID FROM PodcastUserType WHERE PodcastID = @PodcastID", SqlHelper.Param("@PodcastID", PodcastID));
        }

        public int SavePodcastUserType()
        {
            // Nothing here checks for an existing pair. To replace a podcast's set, delete its
            // rows first and then insert each type.
            return SqlHelper.ExecuteNonQuery("INSERT INTO PodcastUserType (PodcastID, UserTypeID) VALUES (@PodcastID, @UserTypeID)",
                SqlHelper.Param("@PodcastID", PodcastID), SqlHelper.Param("@UserTypeID", UserTypeID));
        }

        public int DeletePodcastUserTypeDataByPodcastID()
        {
            // Removes every link of PodcastID and returns the number of rows removed.
            return SqlHelper.ExecuteNonQuery("DELETE FROM PodcastUserType WHERE PodcastID = @PodcastID", SqlHelper.Param("@PodcastID", PodcastID));
        }
    }
}
