/*
 * Links videos to user types through the VideoUserType table. It reads the user type IDs of
 * VideoID, inserts one VideoID and UserTypeID pair, or deletes every pair of VideoID, each as one
 * parameterized statement through SqlHelper.
 */
using System.Data.SqlClient;
using DataAccessLayer;

namespace Component
{
    /// <summary>The user types a video is shown to.</summary>
    public class VideoUserType
    {
        public int VideoID { get; set; }
        public int UserTypeID { get; set; }

        /// <summary>
        /// The caller must close the returned reader, which also closes its connection.
        /// </summary>
        public SqlDataReader SelectVideoUserTypeDataByVideoID()
        {
            return SqlHelper.ExecuteReader("SELECT UserTypeID FROM VideoUserType WHERE VideoID = @VideoID", SqlHelper.Param("@VideoID", VideoID));
        }

        public int SaveVideoUserType()
        {
            return SqlHelper.ExecuteNonQuery("INSERT INTO VideoUserType (VideoID, UserTypeID) VALUES (@VideoID, @UserTypeID)",
                SqlHelper.Param("@VideoID", VideoID), SqlHelper.Param("@UserTypeID", UserTypeID));
        }

        public int DeleteVideoUserTypeDataByVideoID()
        {
            return SqlHelper.ExecuteNonQuery("DELETE FROM VideoUserType WHERE VideoID = @VideoID", SqlHelper.Param("@VideoID", VideoID));
        }
    }
}
