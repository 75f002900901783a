/*
 * Signs the customer out: clears the customer and earnings session entries, ends the session, and
 * registers a script that steps the browser back through its history and then loads the site root.
 */
using DataAccessLayer;
using System;
using System.Data.SqlClient;
using System.Web.UI;
using Component;
using System.Security;

namespace CyleVio
{
    public partial class UserDashboardLogout : System.Web.UI.Page
    {

        ///----------------------------------------- EVENT TO PERFORM PAGE LOAD SO AS TO INITIALIZE ALL COMPONENTS -------------------------------------   
        protected void Page_Load(object sender, EventArgs e)
        {
            Session["CustomerID"] = null;
            Session["CustomerName"] = null;
            Session["CustomerType"] = null;

            Session["CustomerEarned1"] = null;
            Session["CustomerEarned2"] = null;
            Session["CustomerEarned3"] = null;
            Session["CustomerEarned4"] = null;

            // Abandon ends the session once this request finishes, while Clear and RemoveAll empty
            // its items right away.
            Session.Abandon();
            Session.Clear();
            Session.RemoveAll();

            this.Page.ClientScript.RegisterStartupScript(typeof(Page), "logout", "<SCRIPT LANGUAGE='JAVASCRIPT'>history.go(-history.length);document.location.href='/'</SCRIPT>");
        }
    }
}
