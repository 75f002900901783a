/*
 * Shows a signed-in customer's event page listing forum sessions, conferences and workshops. On
 * the first request only, Page_Load sends visitors without a customer ID in session to the site
 * root. Otherwise it binds one DataSet whose three tables are taken by position. Each table is
 * shown with its panel when it has rows and hidden with it when it has none.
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
    public partial class UserDashboardMemberEvent : System.Web.UI.Page
    {
        protected global::CyleVio.MidUserUserControlOfLogIn MidContent1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl PnlForumSessions;
        protected global::System.Web.UI.WebControls.Repeater RptrForumSessions;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl PnlConference;
        protected global::System.Web.UI.WebControls.Repeater RptrConference;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl PnlWorkshop;
        protected global::System.Web.UI.WebControls.Repeater RptrWorkshop;
        protected global::CyleVio.RightSideMemberUserControl RightMember1;
        protected global::CyleVio.RightSideBannerUserControlTop RightBannerTop1;
        protected global::CyleVio.RightSideBannerUserControlMid RightBannerMid1;
        protected global::CyleVio.RightSideBannerUserControlBottom RightBannerBottom1;



        ///----------------------------------------- EVENT TO PERFORM PAGE LOAD SO AS TO INITIALIZE ALL COMPONENTS -------------------------------------   
        protected void Page_Load(object sender, EventArgs e)
        {
            // Postbacks skip the query and binding.
            if (!IsPostBack)
            {           
                if (Session["CustomerID"] != null)
                {
                    BindTopActiveDataForUserDashboard();        ///For "Forum Session" AND "Conference" AND "Workshop" controls
                }
                else
                {
                    // Response.Redirect ends the response here, so nothing is bound for visitors
                    // without a customer ID.
                    Response.Redirect("/");
                }
            }
        }


        ///----------------------------------------- FUNCTION TO BIND TOP Active "Forum Sessions" AND "Conference" AND "Workshop" DATA FOR DASHBOARD(CALLED FROM FUNCTION "Page_Load" ) -------------------------------------
        private void BindTopActiveDataForUserDashboard()
        {
            ForumSessions ObjForumSessions = new ForumSessions();

            // No customer ID or type is set on the query object before this call, unlike the other
            // dashboard pages.
            DataSet ds = ObjForumSessions.SelectTopActiveDataForUserDashboard();
            // Only the presence of some table is checked. Indexes 0, 1 and 2 are then read, so the
            // query must return forum sessions, conferences and workshops in that order.
            if (ds.Tables.Count > 0)
            {
                // A table with no rows hides both its repeater and its panel, so neither renders.
                if (ds.Tables[0].Rows.Count > 0)                //If record Found
                {
                    RptrForumSessions.DataSource = ds.Tables[0];
                    RptrForumSessions.DataBind();             //Binding the Data
                    RptrForumSessions.Visible = true;
                    PnlForumSessions.Visible = true;
                }
                else                                            //If record NOT Found
                {
                    RptrForumSessions.Visible = false;
                    PnlForumSessions.Visible = false;
                }

                if (ds.Tables[1].Rows.Count > 0)                //If record Found
                {
                    RptrConference.DataSource = ds.Tables[1];
                    RptrConference.DataBind();             //Binding the Data
                    RptrConference.Visible = true;
                    PnlConference.Visible = true;
                }
                else                                            //If record NOT Found
                {
                    RptrConference.Visible = false;
                    PnlConference.Visible = false;
                }

                if (ds.Tables[2].Rows.Count > 0)                //If record Found
                {
                    RptrWorkshop.DataSource = ds.Tables[2];
                    RptrWorkshop.DataBind();             //Binding the Data
                    RptrWorkshop.Visible = true;
                    PnlWorkshop.Visible = true;
                }
                else                                            //If record NOT Found
                {
                    RptrWorkshop.Visible = false;
                    PnlWorkshop.Visible = false;
                }
            }
            else
            {
                // With no table at all, all three sections are hidden.
                RptrForumSessions.Visible = false;
                PnlForumSessions.Visible = false;

                RptrConference.Visible = false;
                PnlConference.Visible = false;

                RptrWorkshop.Visible = false;
                PnlWorkshop.Visible = false;
            }

            // The DataSet is released after all three repeaters have bound from it.
            ds.Dispose();
            ds.Clear();
            ObjForumSessions = null;
        }


    }
}   //End of NameSpace
