/*
 * Shows a signed-in customer's media page with videos, podcasts, analysis and opinion papers, and
 * conclusion papers. On the first request Page_Load sends visitors with no customer ID in session
 * to the site root. Otherwise it calls two binding methods, each querying its own DataSet whose
 * tables are taken by position. Each section's repeater and panel are shown when its table has
 * rows and hidden when it has none or when no table comes back.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.SqlClient;
using System.Security;

using DataAccessLayer;
using Component;

namespace CyleVio
{
    public partial class UserDashboardMedia : System.Web.UI.Page
    {
        protected global::CyleVio.MidUserUserControlOfLogIn MidContent1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl PnlVideos;
        protected global::System.Web.UI.WebControls.Repeater RptrVideos;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl PnlPodcast;
        protected global::System.Web.UI.WebControls.Repeater RptrPodcast;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl PnlAnalysisAndOpinionPaper;
        protected global::System.Web.UI.WebControls.Repeater RptrAnalysisAndOpinionPaper;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl PnlConclusionPaper;
        protected global::System.Web.UI.WebControls.Repeater RptrConclusionPaper;
        protected global::CyleVio.RightSideMemberUserControl RightMember1;
        protected global::CyleVio.RightSideBannerUserControlTop RightBannerTop1;
        protected global::CyleVio.RightSideBannerUserControlMid RightBannerMid1;
        protected global::CyleVio.RightSideBannerUserControlBottom RightBannerBottom1;



        ///----------------------------------------- EVENT TO PERFORM PAGE LOAD SO AS TO INITIALIZE ALL COMPONENTS -------------------------------------   
        protected void Page_Load(object sender, EventArgs e)
        {
            // Binding runs only on the first request; postbacks skip both queries.
            if(!IsPostBack)
            {           
                if (Session["CustomerID"] != null)
                {
                    BindTopActiveDataForDashboard();                            // For "Video" AND "Podcast" controls
                    BindTop5ActiveAnalysisAndOpinionPaperDataForInsight();      // For "Analysis And Opinion" AND "Conclusion Paper" controls
                }
                else
                {
                    // Response.Redirect ends the response here, so neither binding method runs for
                    // visitors without a customer ID.
                    Response.Redirect("/");
                }
            }
        }


        ///----------------------------------------- FUNCTION TO BIND TOP Active "Videos" AND "Podcast" DATA FOR DASHBOARD(CALLED FROM FUNCTION "Page_Load" ) -------------------------------------
        private void BindTopActiveDataForDashboard()
        {
            VideoData ObjVideoData = new VideoData();

            // The check on CustomerID always passes when called from Page_Load. CustomerType must
            // then be in session too, since ToString on a null entry throws.
            if (Session["CustomerID"] != null) ObjVideoData.UpdatedBy = Session["CustomerType"].ToString();
            DataSet ds = ObjVideoData.SelectTopActiveDataForDashboard();
            // Only the presence of some table is checked. After that, indexes 0 and 1 are both
            // read, so the query must return a video table followed by a podcast table.
            if (ds.Tables.Count>0)
            {
                if (ds.Tables[0].Rows.Count > 0)                //If record Found
                {
                    RptrVideos.DataSource = ds.Tables[0];
                    RptrVideos.DataBind();             //Binding the Data
                    RptrVideos.Visible = true;
                    PnlVideos.Visible = true;
                }
                else                                            //If record NOT Found
                {
                    RptrVideos.Visible = false;
                    PnlVideos.Visible = false;
                }

                if (ds.Tables[1].Rows.Count > 0)                //If record Found
                {
                    RptrPodcast.DataSource = ds.Tables[1];
                    RptrPodcast.DataBind();             //Binding the Data
                    RptrPodcast.Visible = true;
                    PnlPodcast.Visible = true;
                }
                else                                            //If record NOT Found
                {
                    RptrPodcast.Visible = false;
                    PnlPodcast.Visible = false;
                }
            }
            else
            {
                // With no table at all, both sections are hidden.
                RptrVideos.Visible = false;
                PnlVideos.Visible = false;

                RptrPodcast.Visible = false;
                PnlPodcast.Visible = false;
            }

            ds.Dispose();
            ds.Clear();
            ObjVideoData = null;
        }


        ///----------------------------------------- FUNCTION TO BIND TOP 5 Active "Analysis And Opinion Paper" AND "Conclusion Paper" DATA FOR INSIGHT(CALLED FROM FUNCTION "Page_Load" ) -------------------------------------
        private void BindTop5ActiveAnalysisAndOpinionPaperDataForInsight()
        {
            AnalysisAndOpinionPaperData ObjAnalysisAndOpinionPaperData = new AnalysisAndOpinionPaperData();

            // From Page_Load CustomerID is always present, so this branch runs there, and
            // CustomerType must be in session or ToString throws.
            if (Session["CustomerID"] != null)
            {
                ObjAnalysisAndOpinionPaperData.DisplayForUserOrPublic = 0;               //Use 0 for UserWise
                ObjAnalysisAndOpinionPaperData.UpdatedBy = Session["CustomerType"].ToString();
            }
            else
            {
                ObjAnalysisAndOpinionPaperData.DisplayForUserOrPublic = 1;               //Use 1 for Public
                ObjAnalysisAndOpinionPaperData.UpdatedBy = "";                           // No need to send “CustomerType” column
            }

            DataSet ds = ObjAnalysisAndOpinionPaperData.SelectTop5ActiveAnalysisAndOpinionPaperDataForInsight();
            // Table 0 feeds the analysis and opinion papers and table 1 the conclusion papers.
            // Both must exist once any table is returned, since only the table count is checked.
            if (ds.Tables.Count>0)
            {
                if (ds.Tables[0].Rows.Count > 0)                //If record Found
                {
                    RptrAnalysisAndOpinionPaper.DataSource = ds.Tables[0];
                    RptrAnalysisAndOpinionPaper.DataBind();             //Binding the Data
                    RptrAnalysisAndOpinionPaper.Visible = true;
                    PnlAnalysisAndOpinionPaper.Visible = true;
                }
                else                                            //If record NOT Found
                {
                    RptrAnalysisAndOpinionPaper.Visible = false;
                    PnlAnalysisAndOpinionPaper.Visible = false;
                }

                if (ds.Tables[1].Rows.Count > 0)                //If record Found
                {
                    RptrConclusionPaper.DataSource = ds.Tables[1];
                    RptrConclusionPaper.DataBind();             //Binding the Data
                    RptrConclusionPaper.Visible = true;
                    PnlConclusionPaper.Visible = true;
                }
                else                                            //If record NOT Found
                {
                    RptrConclusionPaper.Visible = false;
                    PnlConclusionPaper.Visible = false;
                }
            }
            else
            {
                RptrAnalysisAndOpinionPaper.Visible = false;
                PnlAnalysisAndOpinionPaper.Visible = false;

                RptrConclusionPaper.Visible = false;
                PnlConclusionPaper.Visible = false;
            }

            // The DataSet is released after both repeaters have bound from it.
            ds.Dispose();
            ds.Clear();
            ObjAnalysisAndOpinionPaperData = null;
        }


    }
}   //End of NameSpace
