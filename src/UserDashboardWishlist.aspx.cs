/*
 * Lists the signed-in customer's wishlist of analysis and opinion papers and conclusion papers,
 * and lets the customer remove entries. On the first request Page_Load redirects visitors without
 * a customer ID to the site root. It then binds both lists for the customer in session and shows,
 * then deletes, any one-time message left in session. Each repeater's remove command deletes the
 * entry through the page's shared wishlist object and stores a success or retry message in
 * session. It then redirects to the same URL, so the next request rebinds the list and shows the
 * message.
 */
using DataAccessLayer;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Web.UI;
using System.Web.UI.WebControls;
using Component;
using System.Security;

namespace CyleVio
{
    public partial class UserDashboardWishlist : System.Web.UI.Page
    {
        protected global::CyleVio.MidUserUserControlOfLogIn MidContent1;
        protected global::System.Web.UI.WebControls.Literal ltrMsg;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl PnlAnalysisAndOpinionPaper;
        protected global::System.Web.UI.WebControls.Repeater RptrAnalysisAndOpinionPaper;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl PnlConclusionPaper;
        protected global::System.Web.UI.WebControls.Repeater RptrConclusionPaper;
        protected global::System.Web.UI.WebControls.Literal ltrRecordNotFound;
        protected global::CyleVio.RightSideMemberUserControl RightMember1;
        protected global::CyleVio.RightSideBannerUserControlTop RightBannerTop1;
        protected global::CyleVio.RightSideBannerUserControlMid RightBannerMid1;
        protected global::CyleVio.RightSideBannerUserControlBottom RightBannerBottom1;

        /// <summary>
        /// One instance per page request, shared by the binding method and both command handlers;
        /// binding sets its CustomerID, and the handlers set CustomerWishListID.
        /// </summary>
        private CustomerWishlist ObjCustomerWishlist = new CustomerWishlist();




        ///----------------------------------------- EVENT TO PERFORM PAGE LOAD SO AS TO INITIALIZE ALL COMPONENTS -------------------------------------   
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (Session["CustomerID"] != null)
                {
                    BindAllWishlistDataByCustomerID();

                    // The message was stored by a command handler in the previous request. It is
                    // removed after being copied, so it shows on one page load only.
                    if (Session["DashBoardMsgWishlist"] != null)
                    {
                        ltrMsg.Text = Session["DashBoardMsgWishlist"].ToString();

                        Session["DashBoardMsgWishlist"] = null;
                        Session.Remove("DashBoardMsgWishlist");
                    }
                }
                else
                {
                    Response.Redirect("/");
                }
            }
        }


        ///----------------------------------------- FUNCTION TO BIND ALL Wishlist DATA BY CustomerID(CALLED FROM FUNCTION "Page_Load" ) -------------------------------------
        private void BindAllWishlistDataByCustomerID()
        {
            // The customer ID from session selects whose wishlist is read. Tables 0 and 1 must
            // both exist once any table is returned.
            ObjCustomerWishlist.CustomerID = Convert.ToInt32(Session["CustomerID"]);
            DataSet ds = ObjCustomerWishlist.SelectAllWishlistDataByCustomerID();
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

                // The empty-wishlist notice shows only when both tables are empty; for example,
                // zero papers and two conclusion papers clear it.
                if (ds.Tables[0].Rows.Count > 0 || ds.Tables[1].Rows.Count > 0)     ltrRecordNotFound.Text = "";
                else                                                                ltrRecordNotFound.Text = "<div class='wdth-pc'><div class='err_div'><div class='img_er'><img src='https://static.example/asset/images/Not-found.gif' style='margin-left: 98px;' alt=''></div><div class='msg_fst'><p class='hJKWmk'><b>You have no items in your wishlist.</b></p><span class='ShopNow'><a href='/insight'>Start adding</a></span></div></div></div>";
            }
            else
            {
                // No table at all is treated the same as an empty wishlist.
                ltrRecordNotFound.Text = "<div class='wdth-pc'><div class='err_div'><div class='img_er'><img src='https://static.example/asset/images/Not-found.gif' style='margin-left: 98px;' alt=''></div><div class='msg_fst'><p class='hJKWmk'><b>You have no items in your wishlist.</b></p><span class='ShopNow'><a href='/insight'>Start adding</a></span></div></div></div>";
                RptrAnalysisAndOpinionPaper.Visible = false;
                PnlAnalysisAndOpinionPaper.Visible = false;
                RptrConclusionPaper.Visible = false;
                PnlConclusionPaper.Visible = false;
            }

            ds.Dispose();
            ds.Clear();
        }








        /// <summary>
        /// Handles a LinkButton command from the analysis and opinion paper repeater, whose
        /// CommandArgument holds the wishlist entry ID. A non-numeric value throws before the
        /// command name is checked.
        /// </summary>
        protected void RptrAnalysisAndOpinionPaper_ItemCommand(object source, RepeaterCommandEventArgs e)
        {
            string id; string strCommandName;

            LinkButton lb = e.CommandSource as LinkButton;
            strCommandName = lb.CommandName;
            id = lb.CommandArgument;
            int ID = System.Convert.ToInt32(id);

            if (strCommandName == "Cancel")
            {
                int intCustomerWishListID = System.Convert.ToInt32(e.CommandArgument);
                ObjCustomerWishlist.CustomerWishListID= intCustomerWishListID;
                // A return of 1 counts as success, and any other return value gives the retry
                // message.
                int iR = ObjCustomerWishlist.DeleteCustomerWishlistByCustomerWishListIDForFrontEnd();
                if (iR == 1) //Delete successful
                {
                    Session["DashBoardMsgWishlist"] = "<p class='scsfll remove_wishlist'>Item has been succesfully removed.</p>";
                }
                else
                {
                    Session["DashBoardMsgWishlist"] = "<p class='scsfll remove_wishlist'>Please try after some time.</p>";
                }
            }

            // Postbacks skip binding in Page_Load, so redirecting to the same URL makes a fresh
            // request that rebinds the list and shows the stored message. Every command redirects,
            // not only Cancel.
            Response.Redirect(Request.RawUrl);
        }

        /// <summary>
        /// Same steps as the handler above, for the conclusion paper repeater. Both write the same
        /// session key, so the message shows in the same literal.
        /// </summary>
        protected void RptrConclusionPaper_ItemCommand(object source, RepeaterCommandEventArgs e)
        {
            string id; string strCommandName;

            LinkButton lb = e.CommandSource as LinkButton;
            strCommandName = lb.CommandName;
            id = lb.CommandArgument;
            int ID = System.Convert.ToInt32(id);

            if (strCommandName == "Cancel")
            {
                int intCustomerWishListID = System.Convert.ToInt32(e.CommandArgument);
                ObjCustomerWishlist.CustomerWishListID = intCustomerWishListID;
                int iR = ObjCustomerWishlist.DeleteCustomerWishlistByCustomerWishListIDForFrontEnd();
                if (iR == 1) //Delete successful
                {
                    Session["DashBoardMsgWishlist"] = "<p class='scsfll remove_wishlist'>Item has been succesfully removed.</p>";
                }
                else
                {
                    Session["DashBoardMsgWishlist"] = "<p class='scsfll remove_wishlist'>Please try after some time.</p>";
                }
            }

            // Redirects for the same reason as the other handler: the fresh request rebinds the
            // list.
            Response.Redirect(Request.RawUrl);
        }
    }




}   //End of NameSpace
