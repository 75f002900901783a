/*
 * Admin dashboard. When the session has an AdminID, it shows the last login time, fills a set of
 * count labels from one dashboard query, and binds three small grids of recent customers,
 * enquiries and subscriptions; otherwise it redirects to login. Each grid helper hides its grid
 * when binding gave no rows, and otherwise shows the row count beside it. Nothing checks
 * IsPostBack, so the counters and grids are reloaded on every request.
 */
using System;
using Component;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
namespace CyleVio.LordeRex
{
    public partial class Home : System.Web.UI.Page
    {
        /// <summary>
        /// Supplies the dashboard counts; its result is read only in Page_Load.
        /// </summary>
        AdminLogin ObjAdminLogin = new AdminLogin();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["AdminID"] != null)
            {
                // Assumes LastLoginDate is set whenever AdminID is, since calling ToString on a
                // missing session value throws.
                litMsgg.Text = "You are logged in as Administrator.<br>Your last login date is " + Session["LastLoginDate"].ToString();
                DataSet ds = ObjAdminLogin.admindashboardreport();
                // Only the first row of the first table is read, and every named column must exist
                // in it or the indexer throws. With no rows, each counter keeps its default text.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    ltrTotalReports.Text = ds.Tables[0].Rows[0]["TotalBestSellingReportData"].ToString();                    
                    ltrConference.Text = ds.Tables[0].Rows[0]["totalConferenceData"].ToString();
                    ltrWorkshop.Text = ds.Tables[0].Rows[0]["totalWorkshopData"].ToString();
                    ltrForumSessions.Text = ds.Tables[0].Rows[0]["totalForumSessionsData"].ToString();
                    ltrConclusionPaper.Text = ds.Tables[0].Rows[0]["totalConclusionPaperData"].ToString();
                    ltrAnalysisPaper.Text = ds.Tables[0].Rows[0]["totalAnalysisAndOpinionPaperData"].ToString();
                    Literal13.Text = ds.Tables[0].Rows[0]["totalCustomerData"].ToString();
                    Literal14.Text = ds.Tables[0].Rows[0]["totalActiveStatusCustomerData"].ToString();
                    Literal15.Text = ds.Tables[0].Rows[0]["totalInActiveStatusCustomerData"].ToString();
                    Literal16.Text = ds.Tables[0].Rows[0]["totalBannerData"].ToString();
                    Literal10.Text = ds.Tables[0].Rows[0]["totalBestSellingReportCategoryCategoryData"].ToString(); 
                    Literal11.Text = ds.Tables[0].Rows[0]["totalConferenceCategoryData"].ToString();
                    Literal12.Text = ds.Tables[0].Rows[0]["totalWorkshopCategoryData"].ToString();
                    Label1.Text = ds.Tables[0].Rows[0]["totalConclusionPaperCategoryData"].ToString();
                    Label2.Text = ds.Tables[0].Rows[0]["totalAnalysisAndOpinionPaperCategoryData"].ToString();
                    ltrpodcast.Text = ds.Tables[0].Rows[0]["totalPodcastData"].ToString();
                    ltrGalleryCategory.Text = ds.Tables[0].Rows[0]["totalGalleryCategoryData"].ToString();
                    ltrGallery.Text = ds.Tables[0].Rows[0]["totalGalleryData"].ToString();
                    ltrVideo.Text = ds.Tables[0].Rows[0]["totalVideoData"].ToString();
                    ltrTestimonial.Text = ds.Tables[0].Rows[0]["totalTestimonialData"].ToString();
                    ltrteam.Text = ds.Tables[0].Rows[0]["totalTeamData"].ToString();                    
                    Label7.Text = ds.Tables[0].Rows[0]["totalContactUsData"].ToString();
                    Label8.Text = ds.Tables[0].Rows[0]["totalSubscribeData"].ToString();
                    lblCareer.Text = ds.Tables[0].Rows[0]["totalCareerData"].ToString();

                    Literal1.Text = ds.Tables[0].Rows[0]["totalCountryData"].ToString();
                    Literal2.Text = ds.Tables[0].Rows[0]["totalStateData"].ToString();
                    Literal3.Text = ds.Tables[0].Rows[0]["totalCityData"].ToString();

                    Literal4.Text = ds.Tables[0].Rows[0]["totalLocation"].ToString();
                }
                // These run whether or not the count row was found.
                BindTop5SelectAllCustomerData();
                BindContactGrid();
                BindSubscribeGrid();
            }
            else
            {
                Response.Redirect("/LordeRex/login");
            }
           
           
        } 
       
        private void BindContactGrid()
        {
            // A fresh data object per call; the method binds its results directly into the grid it
            // is given.
            Contact Objcontact = new Contact();
            Objcontact.SelectRecent5Enquiry(GvRecentInquiry);

            // The count shown is the number of rows the grid holds after binding, so it describes
            // this short list rather than a total. The other two grid helpers follow the same
            // pattern.
            if (GvRecentInquiry.Rows.Count == 0)
            {
                GvRecentInquiry.Visible = false;
            }
            else
            {
                GvRecentInquiry.Visible = true;
                Literal17.Text = GvRecentInquiry.Rows.Count.ToString();
            }
        } 
       
        private void BindTop5SelectAllCustomerData()
        {
            CustomerData ObjCustomerData = new CustomerData();
            ObjCustomerData.SelectTop5SelectAllCustomerData(GridView1);

            if (GridView1.Rows.Count == 0)
            {
                GridView1.Visible = false;
            }
            else
            {
                GridView1.Visible = true;
                Literal5.Text = GridView1.Rows.Count.ToString();
            }
        }

        private void BindSubscribeGrid()
        {
            Subscribe Objsubscribe = new Subscribe();
            Objsubscribe.SelectRecent5Subscriptiondata(GvRecentSubscribeData);
            if (GvRecentSubscribeData.Rows.Count == 0)
            {
                GvRecentSubscribeData.Visible = false;
            }
            else
            {
                GvRecentSubscribeData.Visible = true;
                ltrtotalSubscribtion.Text = GvRecentSubscribeData.Rows.Count.ToString();
            }
        }
    }
}
