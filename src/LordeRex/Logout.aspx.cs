/*
 * Ends the admin session and sends the browser to the login page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace CyleVio.LordeRex
{
    public partial class Logout : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Session.Abandon();
            Session.Clear();
            Session.RemoveAll();

            // No-cache headers ask the browser not to show this response again from its history
            // after logout.
            Response.Cache.SetCacheability(HttpCacheability.NoCache);
            Response.Cache.SetAllowResponseInBrowserHistory(false);

          this.Page.ClientScript.RegisterStartupScript(typeof(Page), "logout", "<SCRIPT LANGUAGE='JAVASCRIPT'>history.go(-history.length);document.location.href='/LordeRex/login';</SCRIPT>");
        }
    }
}
