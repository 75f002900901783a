using System.Data;
using System.Data.SqlClient;
using DataAccessLayer;

namespace Component
{
    public class BannerData
    {
        public int BannerID { get; set; }

        /// <summary>The right-hand advertisement banner with this ID, when it is active.</summary>
        public SqlDataReader SelectRightAddsBannerActiveBannerByBannerID()
        {
            return SqlHelper.ExecuteReader("SELECT BannerID, BannerTitle, BannerImage, BannerLink FROM Banner WHERE BannerID = @BannerID AND ActiveStatus = 1",
                SqlHelper.Param("@BannerID", BannerID));
        }

        /// <summary>The home page's carousel: the active main banners in display order.</summary>
        public DataSet SelectAllActiveBannerForFrontEnd()
        {
            return SqlHelper.ExecuteDataSet("SELECT BannerID, BannerTitle, BannerImage, BannerImage1, BannerSmallDecription, BannerLink FROM Banner WHERE BannerType = 'Main Banner For Home' AND ActiveStatus = 1 ORDER BY DisplayOrder, BannerID");
        }
    }
}
