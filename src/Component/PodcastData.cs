using System;
using System.Data;
using System.Data.SqlClient;
using System.Web.UI.WebControls;
using DataAccessLayer;

namespace Component
{
    public class PodcastData
    {
        public int PodcastID { get; set; }
        /// <summary>The name; for the list also the status filter ("ActiveStatus=1"), for the bulk update the action.</summary>
        public string PodcastName { get; set; }
        public string PodcastPunchLine { get; set; }
        public string PodcastNameURL { get; set; }
        public string PodcastImages { get; set; }
        public string PodcastAudioLink { get; set; }
        public string PodcastDescription { get; set; }
        public int DisplayOrder { get; set; }
        public int ActiveStatus { get; set; }
        public int DisplayOnHome { get; set; }
        /// <summary>1 for everyone, 0 for members of the chosen user types; on the public list 1 a visitor, 0 a member.</summary>
        public int DisplayForUserOrPublic { get; set; }
        /// <summary>The admin's name; for the list the search text, for the bulk update the IDs ("3,5"), on the public list the member's type.</summary>
        public string UpdatedBy { get; set; }

        public SqlDataReader SelectPodcastByID()
        {
            return SqlHelper.ExecuteReader(@"SELECT PodcastName, PodcastPunchLine, PodcastAudioLink, PodcastDescription, PodcastImages, DisplayOrder, ActiveStatus,
                DisplayOnHome, DisplayForUserOrPublic FROM Podcast WHERE PodcastID = @PodcastID", SqlHelper.Param("@PodcastID", PodcastID));
        }

        public int SelectMaxDisplayOrder()
        {
            return Convert.ToInt32(SqlHelper.ExecuteScalar("SELECT COALESCE(MAX(DisplayOrder), 0) FROM Podcast"));
        }

        bool NameTaken()
        {
            return Convert.ToInt32(SqlHelper.ExecuteScalar("SELECT COUNT(*) FROM Podcast WHERE PodcastName = @Name COLLATE NOCASE AND PodcastID <> @PodcastID",
                SqlHelper.Param("@Name", PodcastName), SqlHelper.Param("@PodcastID", PodcastID))) > 0;
        }

        SqlParameter[] Values()
        {
            return new[] { SqlHelper.Param("@PodcastName", PodcastName), SqlHelper.Param("@PodcastNameURL", PodcastNameURL),
                SqlHelper.Param("@PodcastPunchLine", PodcastPunchLine), SqlHelper.Param("@PodcastImages", PodcastImages),
                SqlHelper.Param("@PodcastAudioLink", PodcastAudioLink), SqlHelper.Param("@PodcastDescription", PodcastDescription),
                SqlHelper.Param("@DisplayOrder", DisplayOrder), SqlHelper.Param("@ActiveStatus", ActiveStatus), SqlHelper.Param("@DisplayOnHome", DisplayOnHome),
                SqlHelper.Param("@DisplayForUserOrPublic", DisplayForUserOrPublic), SqlHelper.Param("@UpdatedBy", UpdatedBy),
                SqlHelper.Param("@UpdatedOn", DateTime.Now), SqlHelper.Param("@PodcastID", PodcastID) };
        }

        /// <summary>The new podcast's ID, or -1 when the name is taken.</summary>
        public int SaveNewPodcast()
        {
            if (NameTaken()) return -1;
            return Convert.ToInt32(SqlHelper.ExecuteScalar(@"INSERT INTO Podcast (PodcastName, PodcastNameURL, PodcastPunchLine, PodcastImages, PodcastAudioLink, PodcastDescription,
                DisplayOrder, ActiveStatus, DisplayOnHome, DisplayForUserOrPublic, UpdatedBy, UpdatedOn) VALUES (@PodcastName, @PodcastNameURL, @PodcastPunchLine, @PodcastImages,
                @PodcastAudioLink, @PodcastDescription, @DisplayOrder, @ActiveStatus, @DisplayOnHome, @DisplayForUserOrPublic, @UpdatedBy, @UpdatedOn); SELECT last_insert_rowid();", Values()));
        }

        /// <summary>1 saved, -1 another podcast has the name.</summary>
        public int UpdatePodcastByID()
        {
            if (NameTaken()) return -1;
            SqlHelper.ExecuteNonQuery(@"UPDATE Podcast SET PodcastName = @PodcastName, PodcastNameURL = @PodcastNameURL, PodcastPunchLine = @PodcastPunchLine,
                PodcastImages = @PodcastImages, PodcastAudioLink = @PodcastAudioLink, PodcastDescription = @PodcastDescription, DisplayOrder = @DisplayOrder,
                ActiveStatus = @ActiveStatus, DisplayOnHome = @DisplayOnHome, DisplayForUserOrPublic = @DisplayForUserOrPublic, UpdatedOn = @UpdatedOn
                WHERE PodcastID = @PodcastID", Values());
            return 1;
        }

        /// <summary>Binds the list: PodcastName is the status filter as given ("" for all), UpdatedBy the search text.</summary>
        public void SelectAllPodcast(GridView grid)
        {
            SqlHelper.BindGridView(grid, @"SELECT PodcastID, PodcastName, PodcastImages, DisplayOrder, ActiveStatus, DisplayOnHome, DisplayForUserOrPublic, UpdatedOn
                FROM Podcast WHERE PodcastName LIKE @Search" + AdminList.Filter(PodcastName) + " ORDER BY DisplayOrder, PodcastID",
                SqlHelper.Param("@Search", "%" + UpdatedBy + "%"));
        }

        /// <summary>Rows deleted (its user-type links go with it).</summary>
        public int DeletPodcastByID()
        {
            return SqlHelper.ExecuteNonQueryOrRefusal("DELETE FROM Podcast WHERE PodcastID = @PodcastID", SqlHelper.Param("@PodcastID", PodcastID));
        }

        public int UpdatePodcastDisplayOrder()
        {
            return SqlHelper.ExecuteNonQuery("UPDATE Podcast SET DisplayOrder = @DisplayOrder WHERE PodcastID = @PodcastID",
                SqlHelper.Param("@DisplayOrder", DisplayOrder), SqlHelper.Param("@PodcastID", PodcastID));
        }

        /// <summary>PodcastName the action (Active, InActive, User, Public, DisplayOnHome, RemoveDisplayOnHome, Delete), UpdatedBy the IDs: 1 done.</summary>
        public int UpdateStatusInBulkByAdmin()
        {
            return AdminList.UpdateInBulk("Podcast", "PodcastID", PodcastName, UpdatedBy, "Active", "ActiveStatus = 1", "InActive", "ActiveStatus = 0",
                "User", "DisplayForUserOrPublic = 0", "Public", "DisplayForUserOrPublic = 1", "DisplayOnHome", "DisplayOnHome = 1", "RemoveDisplayOnHome", "DisplayOnHome = 0");
        }

        /// <summary>
        /// Active podcasts for the public list: a visitor (DisplayForUserOrPublic 1) gets the public ones, a member
        /// (0, UpdatedBy the member's type) also those for the member's user type.
        /// </summary>
        public DataSet SelectAllActivePodcastFroFrontEndListing()
        {
            return SqlHelper.ExecuteDataSet(@"SELECT PodcastID, PodcastName, PodcastNameURL, PodcastPunchLine, PodcastImages, PodcastAudioLink, PodcastDescription
                FROM Podcast p WHERE ActiveStatus = 1 AND (DisplayForUserOrPublic = 1 OR (@Flag = 0 AND EXISTS (SELECT 1 FROM PodcastUserType l
                JOIN UserType t ON t.UserTypeID = l.UserTypeID WHERE l.PodcastID = p.PodcastID AND t.UserTypeName = @Type))) ORDER BY DisplayOrder, PodcastID DESC",
                SqlHelper.Param("@Flag", DisplayForUserOrPublic), SqlHelper.Param("@Type", UpdatedBy ?? ""));
        }
    }
}
