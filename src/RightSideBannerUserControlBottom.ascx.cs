/*
 * Shows the right-side banner stored under ID 8 as an image, loading it from the data layer on
 * every request, postbacks included.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Utility;
using Component;

namespace CyleVio
{
    public class RightSideBannerUserControlBottom : System.Web.UI.UserControl
    {
        BannerData ObjBannerData = new BannerData();
        private SqlDataReader SqlReader;
        protected Literal ltrBannerData;

        protected void Page_Load(object sender, EventArgs e)
        {
            ObjBannerData.BannerID = 8;
            SqlReader = ObjBannerData.SelectRightAddsBannerActiveBannerByBannerID();
            filldata(SqlReader);
        }

        /// <summary>
        /// Each row with a non-empty BannerImage overwrites the literal, so the last such row wins;
        /// with none the literal keeps its markup text. The reader is disposed afterwards.
        /// </summary>
        private void filldata(SqlDataReader SqlReader)
        {
            while (SqlReader.Read())
            {
                if (SqlReader["BannerImage"].ToString() != "")
                {
                    ltrBannerData.Text = "<img src='/GalveNex/BannerImages/" + SqlReader["BannerImage"].ToString() + "' />";
                }
            }
            SqlReader.Dispose();
            SqlReader.Close();
        }
    }
}
