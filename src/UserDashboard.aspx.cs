/*
 * Shows a signed-in customer's dashboard of analysis and opinion papers, conclusion papers,
 * best-selling reports grouped by category, and videos, and starts a report purchase. On the first
 * request Page_Load sends visitors with no customer ID in session to the site root and otherwise
 * calls the binding method once. That method reads one DataSet whose tables are taken by position.
 * It binds each table to its repeater and shows or hides that repeater and its panel by whether
 * rows came back. The item command handler copies the chosen report's ID, title and prices into
 * session and redirects to the payment page.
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
    public partial class UserDashboard : System.Web.UI.Page
    {
        protected global::CyleVio.MidUserUserControlOfLogIn MidContent1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl PnlAnalysisAndOpinionPaper;
        protected global::System.Web.UI.WebControls.Repeater RptrAnalysisAndOpinionPaper;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl PnlConclusionPaper;
        protected global::System.Web.UI.WebControls.Repeater RptrConclusionPaper;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl PnlBestSellingReport;
        protected global::System.Web.UI.WebControls.Repeater RptrBestSellingReportCatgeory;
        protected global::System.Web.UI.WebControls.Repeater RptrBestSellingReportCatgeory1;
        protected global::CyleVio.RightSideMemberUserControl RightMember1;
        protected global::CyleVio.RightSideBannerUserControlTop RightBannerTop1;
        protected global::CyleVio.RightSideBannerUserControlMid RightBannerMid1;
        protected global::CyleVio.RightSideBannerUserControlBottom RightBannerBottom1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl PnlVideos;
        protected global::System.Web.UI.WebControls.Repeater RptrVideos;


        ///----------------------------------------- EVENT TO PERFORM PAGE LOAD SO AS TO INITIALIZE ALL COMPONENTS -------------------------------------   
        protected void Page_Load(object sender, EventArgs e)
        {
            // Binding runs only on the first request; postbacks skip it, so a command postback
            // does not query the database again.
            if(!IsPostBack)
            {           
                if (Session["CustomerID"] != null)
                {
                    BindActiveAnalysisAndOpinionPaperDataForDashboard();        ///For "Analysis And Opinion Paper" AND "Conclusion Paper" AND "Best Selling Report" AND "Vedios" controls
                }
                else
                {
                    // Response.Redirect with one argument ends the response here, so nothing after
                    // it runs for visitors without a customer ID.
                    Response.Redirect("/");
                }
            }
        }


        ///----------------------------------------- FUNCTION TO BIND TOP 5 Active "Analysis And Opinion Paper" AND "Conclusion Paper" AND "Best Selling Report" DATA FOR DASHBOARD(CALLED FROM FUNCTION "Page_Load" ) -------------------------------------
        private void BindActiveAnalysisAndOpinionPaperDataForDashboard()
        {
            AnalysisAndOpinionPaperData ObjAnalysisAndOpinionPaperData = new AnalysisAndOpinionPaperData();

            ObjAnalysisAndOpinionPaperData.DisplayForUserOrPublic = 0;                  //Use 0 for UserWise
            // The customer type travels in UpdatedBy. It must be in session whenever CustomerID
            // is, since ToString on a null entry throws before any query runs.
            ObjAnalysisAndOpinionPaperData.UpdatedBy = Session["CustomerType"].ToString();
            DataSet ds = ObjAnalysisAndOpinionPaperData.SelectTop5ActiveAnalysisAndOpinionPaperDataForDashboard();
            // Only the presence of some table is checked. Once any table comes back, indexes 0 to
            // 3 are all read, so the query must return four tables in this order: analysis and
            // opinion papers, conclusion papers, best-selling reports, videos.
            if (ds.Tables.Count>0)
            {
                // Each section follows the same rule: rows bind the repeater and show it with its
                // panel, and no rows hide both.
                if (ds.Tables[0].Rows.Count > 0)                //If record Found
                {
                    RptrAnalysisAndOpinionPaper.DataSource = ds.Tables[0];
                    RptrAnalysisAndOpinionPaper.DataBind();             //Binding the Data
                    RptrAnalysisAndOpinionPaper.Visible = true;
                    PnlAnalysisAndOpinionPaper.Visible=true;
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
                    PnlConclusionPaper.Visible=true;
                }
                else                                            //If record NOT Found
                {
                    RptrConclusionPaper.Visible = false;
                    PnlConclusionPaper.Visible = false;
                }
                
                // When this table has no rows, the whole block is skipped, and the best-selling
                // repeaters and panel keep the visibility set in markup.
                if (ds.Tables[2].Rows.Count > 0)                //If record Found
                {
                    // Reduces the report rows to one row per distinct category ID, name and URL
                    // combination; for example, reports in categories 7, 7 and 9 yield two
                    // category rows.
                    System.Data.DataTable dt = ds.Tables[2].DefaultView.ToTable(/*distinct*/ true,
                                                                                "BestSellingReportCategoryID", "BestSellingReportCategoryName", "BestSellingReportCategoryNameURL");

                    if (dt.Rows.Count > 0)
                    {
                        RptrBestSellingReportCatgeory.DataSource = dt;
                        RptrBestSellingReportCatgeory.DataBind();           //Binding the Data
                        RptrBestSellingReportCatgeory.Visible = true;
                        PnlBestSellingReport.Visible = true;


                        // The second category repeater is bound to the same distinct list. Its
                        // items carry the hidden category ID and the nested report repeater that
                        // the loop below fills.
                        RptrBestSellingReportCatgeory1.DataSource = dt;
                        RptrBestSellingReportCatgeory1.DataBind();           //Binding the Data
                        RptrBestSellingReportCatgeory1.Visible = true;

                        foreach (RepeaterItem RptrBestSellingReportCatgeoryItems in RptrBestSellingReportCatgeory1.Items)
                        {
                            // Both controls must exist in every item's template; FindControl
                            // returns null otherwise, and the accesses below then fail.
                            HiddenField hdnBestSellingReportCategoryID = (HiddenField)RptrBestSellingReportCatgeoryItems.FindControl("hdnBestSellingReportCategoryID");
                            Repeater InnerRptrBestSellingReport = (Repeater)RptrBestSellingReportCatgeoryItems.FindControl("RptrBestSellingReport");

                            // DefaultView belongs to the table, so each pass overwrites the
                            // RowFilter left by the previous one. The category ID is spliced into
                            // the filter expression and must be numeric for it to parse.
                            DataView dv = ds.Tables[2].DefaultView;
                            dv.RowFilter = "BestSellingReportCategoryID=" + hdnBestSellingReportCategoryID.Value;
                            // ToTable copies only the rows that pass the filter; for category 7 in
                            // the example above, the nested repeater gets that category's two
                            // reports.
                            DataTable tblInnerRepeaterData = dv.ToTable();
                            if (tblInnerRepeaterData.Rows.Count > 0)
                            {
                                InnerRptrBestSellingReport.DataSource = tblInnerRepeaterData;
                                InnerRptrBestSellingReport.DataBind();                            //Binding the Data
                                InnerRptrBestSellingReport.Visible = true;
                            }
                            else                                                                        //If record NOT Found
                            {
                                InnerRptrBestSellingReport.Visible = false;
                            }
                            
                            // The per-category copy is discarded once the nested repeater has
                            // bound from it.
                            tblInnerRepeaterData.Dispose();
                            tblInnerRepeaterData.Clear();
                        }
                    }
                    else                                            //If record NOT Found
                    {
                        RptrBestSellingReportCatgeory.Visible = false;
                        RptrBestSellingReportCatgeory1.Visible = false;
                        PnlBestSellingReport.Visible = false;
                    }
                    
                    dt.Dispose();
                    dt.Clear();
                }

                if (ds.Tables[3].Rows.Count > 0)                //If record Found
                {
                    RptrVideos.DataSource = ds.Tables[3];
                    RptrVideos.DataBind();             //Binding the Data
                    RptrVideos.Visible = true;
                    PnlVideos.Visible = true;
                }
                else                                            //If record NOT Found
                {
                    RptrVideos.Visible = false;
                    PnlVideos.Visible = false;
                }
            }
            else 
            {
                // With no table at all, every section is hidden, including the best-selling ones
                // that the row-count path can leave untouched.
                RptrAnalysisAndOpinionPaper.Visible = false;
                PnlAnalysisAndOpinionPaper.Visible = false;

                RptrConclusionPaper.Visible = false;
                PnlConclusionPaper.Visible = false;

                RptrBestSellingReportCatgeory.Visible = false;
                RptrBestSellingReportCatgeory1.Visible = false;
                PnlBestSellingReport.Visible = false;

                RptrVideos.Visible = false;
                PnlVideos.Visible = false;
            }

            ds.Dispose();
            ds.Clear();
            ObjAnalysisAndOpinionPaperData = null;
        }









        /// <summary>
        /// Handles a repeater command raised by a LinkButton whose CommandArgument holds the report
        /// ID. A command from any other control leaves lb null, and a non-numeric argument makes
        /// the conversion throw before the command name is checked.
        /// </summary>
        protected void RptrBestSellingReport_ItemCommand(object source, RepeaterCommandEventArgs e)
        {
            BestSellingReportData ObjBestSellingReportData = new BestSellingReportData();

            string id; string strCommandName;

            LinkButton lb = e.CommandSource as LinkButton;
            strCommandName = lb.CommandName;
            id = lb.CommandArgument;
            int ID = System.Convert.ToInt32(id);

            // Only the "Buy now" command looks the report up, and the name must match this text
            // exactly, case included.
            if (strCommandName == "Buy now")
            {
                SqlDataReader dr;

                int intBestSellingReportID = System.Convert.ToInt32(e.CommandArgument);
                ObjBestSellingReportData.BestSellingReportID = intBestSellingReportID;
                dr = ObjBestSellingReportData.SelectBestSellingReportDataByBestSellingReportID();
                // Each row read overwrites the four session values, so with several matches the
                // last one wins. With no match, they keep whatever an earlier purchase left in
                // session.
                while (dr.Read())
                {
                    Session["BestSellingReportID"] = dr["BestSellingReportID"].ToString();
                    Session["BestSellingReportTitle"] = dr["BestSellingReportTitle"].ToString();
                    Session["BestSellingReportPrice"] = dr["BestSellingReportPrice"].ToString();
                    Session["BestSellingReportPriceForMember"] = dr["BestSellingReportPriceForMember"].ToString();
                }

                dr.Dispose(); dr.Close();
            }

            // Every command ends here with a redirect to the payment page. Passing false skips
            // Response.End, so the rest of the page lifecycle still runs after this handler.
            Response.Redirect("/payment", false);        ///////For AddPaymentPaymentPage on Click to BuyNow
        }


    }




}   //End of NameSpace
