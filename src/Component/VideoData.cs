using System.Data;
using DataAccessLayer;

namespace Component
{
    public class VideoData
    {
        /// <summary>On the front end: the member's CustomerType, for the items chosen for user types.</summary>
        public string UpdatedBy { get; set; }

        /// <summary>
        /// The member's media: Tables[0] videos, Tables[1] podcasts, newest first: the public ones and those
        /// chosen for the member's user type.
        /// </summary>
        public DataSet SelectTopActiveDataForDashboard()
        {
            return SqlHelper.ExecuteDataSet(
                "SELECT VideoID, VideoName, VideoNameURL, VideoLink FROM Video WHERE ActiveStatus = 1 AND (DisplayForUserOrPublic = 1 OR VideoID IN " +
                "(SELECT t.VideoID FROM VideoUserType t JOIN UserType u ON u.UserTypeID = t.UserTypeID WHERE u.UserTypeName = @UpdatedBy)) ORDER BY VideoID DESC LIMIT 5; " +
                "SELECT PodcastID, PodcastName, PodcastNameURL, PodcastPunchLine, PodcastImages, PodcastAudioLink FROM Podcast WHERE ActiveStatus = 1 AND (DisplayForUserOrPublic = 1 OR PodcastID IN " +
                "(SELECT t.PodcastID FROM PodcastUserType t JOIN UserType u ON u.UserTypeID = t.UserTypeID WHERE u.UserTypeName = @UpdatedBy)) ORDER BY PodcastID DESC LIMIT 5",
                SqlHelper.Param("@UpdatedBy", UpdatedBy));
        }
    }
}
