using System;
using System.Web.UI.WebControls;
using DataAccessLayer;

namespace Component
{
    public class Subscribe
    {
        public string EmailID { get; set; }
        public DateTime PostedDate { get; set; }

        /// <summary>1 subscribed, -1 when the address is already on the list.</summary>
        public int SaveNewSubscribeData()
        {
            if (SqlHelper.ExecuteScalar("SELECT COUNT(*) FROM Subscribe WHERE EmailID = @EmailID COLLATE NOCASE",
                SqlHelper.Param("@EmailID", EmailID)).ToString() != "0")
                return -1;
            SqlHelper.ExecuteNonQuery("INSERT INTO Subscribe (EmailID, PostedDate) VALUES (@EmailID, @PostedDate)",
                SqlHelper.Param("@EmailID", EmailID), SqlHelper.Param("@PostedDate", PostedDate));
            return 1;
        }

        public void SelectRecent5Subscriptiondata(GridView grid)
        {
            SqlHelper.BindGridView(grid, "SELECT EmailID, PostedDate FROM Subscribe ORDER BY SubscribeID DESC LIMIT 5");
        }
    }
}
