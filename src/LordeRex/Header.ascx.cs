/*
 * Guards every page that hosts it: when the session has no AdminID, the request is redirected to
 * the login page. Pages using this header therefore need AdminID set in addition to any check of
 * their own.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Utility;
using Component;

namespace CyleVio.LordeRex
{
    public partial class Header : System.Web.UI.UserControl
    {
        AdminLogin ObjAdminLogin = new AdminLogin();
        
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["AdminID"] != null)
            {
                if (!IsPostBack)
                {
                    if (Session["AdminID"] != null)
                    {

                    }
                }

            }
            else
            { Response.Redirect("/LordeRex/login"); }
        }
}
}
