using System;
using System.Data;
using System.Data.SqlClient;
using System.Web.UI.WebControls;
using DataAccessLayer;

namespace Component
{
    public class VideoData
    {
        public int VideoID { get; set; }
        /// <summary>The name; for the list also the status filter ("ActiveStatus=1"), for the bulk update the action.</summary>
        public string VideoName { get; set; }
        public string VideoNameURL { get; set; }
        public string VideoLink { get; set; }
        public int DisplayOrder { get; set; }
        public int ActiveStatus { get; set; }
        /// <summary>1 for everyone, 0 for members of the chosen user types; on the public list 1 a visitor, 0 a member.</summary>
        public int DisplayForUserOrPublic { get; set; }
        /// <summary>The admin's name; for the list the search text, for the bulk update the IDs ("3,5"), on the public list the member's type.</summary>
        public string UpdatedBy { get; set; }

        public SqlDataReader SelectVideoByID()
        {
            return SqlHelper.ExecuteReader("SELECT VideoName, VideoLink, DisplayOrder, ActiveStatus, DisplayForUserOrPublic FROM Video WHERE VideoID = @VideoID",
                SqlHelper.Param("@VideoID", VideoID));
        }

        public int SelectMaxDisplayOrder()
        {
            return Convert.ToInt32(SqlHelper.ExecuteScalar("SELECT COALESCE(MAX(DisplayOrder), 0) FROM Video"));
        }

        bool NameTaken()
        {
            return Convert.ToInt32(SqlHelper.ExecuteScalar("SELECT COUNT(*) FROM Video WHERE VideoName = @Name COLLATE NOCASE AND VideoID <> @VideoID",
                SqlHelper.Param("@Name", VideoName), SqlHelper.Param("@VideoID", VideoID))) > 0;
        }

        SqlParameter[] Values()
        {
            return new[] { SqlHelper.Param("@VideoName", VideoName), SqlHelper.Param("@VideoNameURL", VideoNameURL), SqlHelper.Param("@VideoLink", VideoLink),
                SqlHelper.Param("@DisplayOrder", DisplayOrder), SqlHelper.Param("@ActiveStatus", ActiveStatus),
                SqlHelper.Param("@DisplayForUserOrPublic", DisplayForUserOrPublic), SqlHelper.Param("@UpdatedBy", UpdatedBy),
                SqlHelper.Param("@UpdatedOn", DateTime.Now), SqlHelper.Param("@VideoID", VideoID) };
        }

        /// <summary>The new video's ID, or -1 when the name is taken.</summary>
        public int SaveNewVideo()
        {
            if (NameTaken()) return -1;
            return Convert.ToInt32(SqlHelper.ExecuteScalar(@"INSERT INTO Video (VideoName, VideoNameURL, VideoLink, DisplayOrder, ActiveStatus, DisplayForUserOrPublic, UpdatedBy, UpdatedOn)
                VALUES (@VideoName, @VideoNameURL, @VideoLink, @DisplayOrder, @ActiveStatus, @DisplayForUserOrPublic, @UpdatedBy, @UpdatedOn); SELECT last_insert_rowid();", Values()));
        }

        /// <summary>1 saved, -1 another video has the name.</summary>
        public int UpdateVideoByID()
        {
            if (NameTaken()) return -1;
            SqlHelper.ExecuteNonQuery(@"UPDATE Video SET VideoName = @VideoName, VideoNameURL = @VideoNameURL, VideoLink = @VideoLink, DisplayOrder = @DisplayOrder,
                ActiveStatus = @ActiveStatus, DisplayForUserOrPublic = @DisplayForUserOrPublic, UpdatedOn = @UpdatedOn WHERE VideoID = @VideoID", Values());
            return 1;
        }

        /// <summary>Binds the list: VideoName is the status filter as given ("" for all), UpdatedBy the search text.</summary>
        public void SelectAllVideo(GridView grid)
        {
            SqlHelper.BindGridView(grid, @"SELECT VideoID, VideoName, VideoLink, DisplayOrder, ActiveStatus, DisplayForUserOrPublic, UpdatedOn
                FROM Video WHERE VideoName LIKE @Search" + AdminList.Filter(VideoName) + " ORDER BY DisplayOrder, VideoID",
                SqlHelper.Param("@Search", "%" + UpdatedBy + "%"));
        }

        /// <summary>Rows deleted (its user-type links go with it).</summary>
        public int DeletVideoByID()
        {
            return SqlHelper.ExecuteNonQueryOrRefusal("DELETE FROM Video WHERE VideoID = @VideoID", SqlHelper.Param("@VideoID", VideoID));
        }

        /// <summary>VideoName the action (Active, InActive, User, Public), UpdatedBy the IDs: 1 done.</summary>
        public int UpdateStatusInBulkByAdmin()
        {
            return AdminList.UpdateInBulk("Video", "VideoID", VideoName, UpdatedBy, "Active", "ActiveStatus = 1", "InActive", "ActiveStatus = 0",
                "User", "DisplayForUserOrPublic = 0", "Public", "DisplayForUserOrPublic = 1");
        }

        /// <summary>
        /// Active videos for the public list: a visitor (DisplayForUserOrPublic 1) gets the public ones, a member
        /// (0, UpdatedBy the member's type) also those for the member's user type.
        /// </summary>
        public DataSet SelectAllActiveideos()
        {
            return SqlHelper.ExecuteDataSet(@"SELECT VideoID, VideoName, VideoNameURL, VideoLink FROM Video v WHERE ActiveStatus = 1 AND (DisplayForUserOrPublic = 1
                OR (@Flag = 0 AND EXISTS (SELECT 1 FROM VideoUserType l JOIN UserType t ON t.UserTypeID = l.UserTypeID
                WHERE l.VideoID = v.VideoID AND t.UserTypeName = @Type))) ORDER BY DisplayOrder, VideoID DESC",
                SqlHelper.Param("@Flag", DisplayForUserOrPublic), SqlHelper.Param("@Type", UpdatedBy ?? ""));
        }

        /// <summary>
        /// The member's media: Tables[0] videos, Tables[1] podcasts, the five newest of each that are public or for the
        /// member's user type (UpdatedBy).
        /// </summary>
        public DataSet SelectTopActiveDataForDashboard()
        {
            return SqlHelper.ExecuteDataSet(@"SELECT VideoID, VideoName, VideoNameURL, VideoLink FROM Video v WHERE ActiveStatus = 1 AND (DisplayForUserOrPublic = 1
                OR EXISTS (SELECT 1 FROM VideoUserType l JOIN UserType t ON t.UserTypeID = l.UserTypeID WHERE l.VideoID = v.VideoID AND t.UserTypeName = @Type))
                ORDER BY VideoID DESC LIMIT 5;
                SELECT PodcastID, PodcastName, PodcastNameURL, PodcastPunchLine, PodcastImages, PodcastAudioLink FROM Podcast p WHERE ActiveStatus = 1 AND (DisplayForUserOrPublic = 1
                OR EXISTS (SELECT 1 FROM PodcastUserType l JOIN UserType t ON t.UserTypeID = l.UserTypeID WHERE l.PodcastID = p.PodcastID AND t.UserTypeName = @Type))
                ORDER BY PodcastID DESC LIMIT 5",
                SqlHelper.Param("@Type", UpdatedBy ?? ""));
        }
    }
}
