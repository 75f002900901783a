/*
 * Shows the right-side banner stored under ID 7 as a title, an image and a booking link, reloading
 * it on every request, postbacks included.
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
    public class RightSideBannerUserControlMid : System.Web.UI.UserControl
    {
        BannerData ObjBannerData = new BannerData();
        private SqlDataReader SqlReader;
        protected Literal ltrData;

        protected void Page_Load(object sender, EventArgs e)
        {
            ObjBannerData.BannerID = 7;
            SqlReader = ObjBannerData.SelectRightAddsBannerActiveBannerByBannerID();
            filldata(SqlReader);
        }

        /// <summary>
        /// Each row rebuilds the whole literal, so only the last row read shows; unlike the top and
        /// bottom banners there is no check for an empty image name, and with no rows the literal
        /// keeps its markup text.
        /// </summary>
        private void filldata(SqlDataReader SqlReader)
        {
            while (SqlReader.Read())
            {
                ltrData.Text = "<div class='BookSwnvrMnvr'>" +
                                    " <div class='TheWrkSwn'> " +
                                         SqlReader["BannerTitle"].ToString() + " </div> <div class='ImgSwnMnvr'><img src='/GalveNex/BannerImages/" + SqlReader["BannerImage"].ToString() + "' /></div>" +
                                    "<div class='PreBolSwnIghtMn'>" +
                                        "<a href='" + SqlReader["BannerLink"].ToString() + "' target='_blank'> Pre-book Your Report NOW! </a></div></div>";
            }
            SqlReader.Dispose();
            SqlReader.Close();
        }
    }
}
