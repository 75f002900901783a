using System.Data.SqlClient;
using DataAccessLayer;

namespace Component
{
    public class BestSellingReportData
    {
        public int BestSellingReportID { get; set; }

        public SqlDataReader SelectBestSellingReportDataByBestSellingReportID()
        {
            return SqlHelper.ExecuteReader("SELECT BestSellingReportID, BestSellingReportTitle, BestSellingReportPrice, BestSellingReportPriceForMember FROM BestSellingReport WHERE BestSellingReportID = @BestSellingReportID",
                SqlHelper.Param("@BestSellingReportID", BestSellingReportID));
        }
    }
}
