/*
 * Shows the PnlLogIn panel only when a CustomerID is in session, setting this on the first load of
 * the hosting page.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

using Component;

namespace CyleVio
{
    public class MidUserUserControlOfLogIn : System.Web.UI.UserControl
    {
        protected HtmlGenericControl PnlLogIn;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (Session["CustomerID"] != null)
                    PnlLogIn.Visible = true;
                else
                    PnlLogIn.Visible = false;
            }
        }
    }
}
