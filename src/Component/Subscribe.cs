using System;
using System.Data;
using System.Web.UI.WebControls;
using DataAccessLayer;

namespace Component
{
    public class Subscribe
    {
        public int SubscribeID { get; set; }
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

        public void SelectAllSubscriptiondata(GridView grid)
        {
            SqlHelper.BindGridView(grid, "SELECT SubscribeID, EmailID, PostedDate FROM Subscribe ORDER BY SubscribeID DESC");
        }

        /// <summary>Rows deleted, or 547 when related records exist.</summary>
        public int DeleteSubscriptionDataBySubscriptionID()
        {
            return SqlHelper.ExecuteNonQueryOrRefusal("DELETE FROM Subscribe WHERE SubscribeID = @SubscribeID", SqlHelper.Param("@SubscribeID", SubscribeID));
        }

        /// <summary>Every subscriber for the Excel export: a serial number (sno, which the page drops), the e-mail and the date.</summary>
        public DataSet ExportEmailIDsintoExcel()
        {
            return SqlHelper.ExecuteDataSet("SELECT ROW_NUMBER() OVER (ORDER BY SubscribeID) AS sno, EmailID, PostedDate FROM Subscribe ORDER BY SubscribeID");
        }
    }
}
