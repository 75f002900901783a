using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Web.UI.WebControls;
using DataAccessLayer;

namespace Component
{
    public class TeamData
    {
        public int TeamID { get; set; }
        /// <summary>The name; for the list the status and type filter as given ("" for all), for the bulk update the action.</summary>
        public string TeamName { get; set; }
        public string TeamNameURL { get; set; }
        public string TeamImages { get; set; }
        /// <summary>The text of the admin's team-type item (e.g. "Chairman and Editorial Director").</summary>
        public string TeamType { get; set; }
        public string TeamLinkedInLink { get; set; }
        public string TeamTwitterLink { get; set; }
        public string TeamMessage { get; set; }
        public int DisplayOrder { get; set; }
        public int ActiveStatus { get; set; }
        public int DisplayOnHome { get; set; }
        /// <summary>The admin's name; for the list the search text, for the bulk update the IDs ("3,5").</summary>
        public string UpdatedBy { get; set; }

        public SqlDataReader SelectTeamByID()
        {
            return SqlHelper.ExecuteReader("SELECT * FROM Team WHERE TeamID = @TeamID", SqlHelper.Param("@TeamID", TeamID));
        }

        public int SelectMaxDisplayOrder()
        {
            return Convert.ToInt32(SqlHelper.ExecuteScalar("SELECT COALESCE(MAX(DisplayOrder), 0) FROM Team"));
        }

        SqlParameter[] Params()
        {
            return new[]
            {
                SqlHelper.Param("@TeamID", TeamID), SqlHelper.Param("@TeamName", TeamName), SqlHelper.Param("@TeamNameURL", TeamNameURL),
                SqlHelper.Param("@TeamImages", TeamImages), SqlHelper.Param("@TeamType", TeamType),
                SqlHelper.Param("@TeamLinkedInLink", TeamLinkedInLink), SqlHelper.Param("@TeamTwitterLink", TeamTwitterLink),
                SqlHelper.Param("@TeamMessage", TeamMessage), SqlHelper.Param("@DisplayOrder", DisplayOrder), SqlHelper.Param("@ActiveStatus", ActiveStatus),
                SqlHelper.Param("@DisplayOnHome", DisplayOnHome), SqlHelper.Param("@UpdatedBy", UpdatedBy), SqlHelper.Param("@UpdatedOn", DateTime.Now),
            };
        }

        bool NameTaken()
        {
            return Convert.ToInt32(SqlHelper.ExecuteScalar("SELECT COUNT(*) FROM Team WHERE TeamName = @TeamName AND TeamID <> @TeamID",
                SqlHelper.Param("@TeamName", TeamName), SqlHelper.Param("@TeamID", TeamID))) > 0;
        }

        /// <summary>1 saved, -1 the name exists.</summary>
        public int SaveNewTeam()
        {
            if (NameTaken()) return -1;
            SqlHelper.ExecuteNonQuery(@"INSERT INTO Team (TeamName, TeamNameURL, TeamImages, TeamType, TeamLinkedInLink, TeamTwitterLink, TeamMessage,
                DisplayOrder, ActiveStatus, DisplayOnHome, UpdatedBy, UpdatedOn) VALUES (@TeamName, @TeamNameURL, @TeamImages, @TeamType, @TeamLinkedInLink,
                @TeamTwitterLink, @TeamMessage, @DisplayOrder, @ActiveStatus, @DisplayOnHome, @UpdatedBy, @UpdatedOn)", Params());
            return 1;
        }

        /// <summary>1 saved, -1 another member has the name. The page sets no UpdatedBy here: the last one is kept.</summary>
        public int UpdateTeamByID()
        {
            if (NameTaken()) return -1;
            SqlHelper.ExecuteNonQuery(@"UPDATE Team SET TeamName = @TeamName, TeamNameURL = @TeamNameURL, TeamImages = @TeamImages, TeamType = @TeamType,
                TeamLinkedInLink = @TeamLinkedInLink, TeamTwitterLink = @TeamTwitterLink, TeamMessage = @TeamMessage, DisplayOrder = @DisplayOrder,
                ActiveStatus = @ActiveStatus, DisplayOnHome = @DisplayOnHome, UpdatedBy = COALESCE(@UpdatedBy, UpdatedBy), UpdatedOn = @UpdatedOn
                WHERE TeamID = @TeamID", Params());
            return 1;
        }

        /// <summary>Binds the list: TeamName is the status and type filter as given ("" for all), UpdatedBy the search text.</summary>
        public void SelectAllTeam(GridView grid)
        {
            string where = AdminList.Filter(TeamName);
            SqlHelper.BindGridView(grid, "SELECT TeamID, TeamName, TeamImages, TeamType, DisplayOrder, ActiveStatus, DisplayOnHome FROM Team WHERE TeamName LIKE @Search"
                + where + " ORDER BY DisplayOrder, TeamID", SqlHelper.Param("@Search", "%" + UpdatedBy + "%"));
        }

        /// <summary>Rows deleted, or 547 when related records exist.</summary>
        public int DeletTeamByID()
        {
            return SqlHelper.ExecuteNonQueryOrRefusal("DELETE FROM Team WHERE TeamID = @TeamID", SqlHelper.Param("@TeamID", TeamID));
        }

        public int UpdateTeamDisplayOrder()
        {
            return SqlHelper.ExecuteNonQuery("UPDATE Team SET DisplayOrder = @DisplayOrder WHERE TeamID = @TeamID",
                SqlHelper.Param("@DisplayOrder", DisplayOrder), SqlHelper.Param("@TeamID", TeamID));
        }

        /// <summary>TeamName is the action (Active, InActive, DisplayOnHome, RemoveDisplayOnHome), UpdatedBy the IDs ("3,5"): 1 done, 0 nothing chosen.</summary>
        public int UpdateStatusInBulkByAdmin()
        {
            return AdminList.UpdateInBulk("Team", "TeamID", TeamName, UpdatedBy, "Active", "ActiveStatus = 1", "InActive", "ActiveStatus = 0", "DisplayOnHome", "DisplayOnHome = 1", "RemoveDisplayOnHome", "DisplayOnHome = 0");
        }

        /// <summary>The active members in display order; the page groups them by TeamType.</summary>
        public DataSet SelectAllActiveTeamDataForFrontEndListing()
        {
            return SqlHelper.ExecuteDataSet("SELECT * FROM Team WHERE ActiveStatus = 1 ORDER BY DisplayOrder, TeamID");
        }
    }
}
