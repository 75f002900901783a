/*
 * Admin sign-in page. Page_Load wires the button to the client-side pagecheck(), so the form posts
 * only when that returns true. btnLogin_Click looks up the name and password through AdminLogin
 * and, on a match, fills the session the admin pages check before serving.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Component;
using Utility;

namespace CyleVio.LordeRex
{
    public partial class index : System.Web.UI.Page
    {
        ManageException ObjEx = new ManageException();
        AdminLogin ObjAdminLogin = new AdminLogin();

        protected void Page_Load(object sender, EventArgs e)
        {
            btnLogin.Attributes.Add("OnClick", "return pagecheck();");
        }

        /// <summary>
        /// A right user name and password fill the admin session (Admin, AdminID, and the previous
        /// login as LastLoginDate), record this login and open the dashboard.
        /// </summary>
        protected void btnLogin_Click(object sender, EventArgs e)
        {
            // Only the user name is trimmed; the password is passed on exactly as typed, spaces
            // included.
            if (txtUserName.Text.Trim() == "" || txtPassword.Text == "")
            {
                lblMsg.Text = "Please enter user name and password";
                return;
            }
            ObjAdminLogin.AdminName = txtUserName.Text.Trim();
            ObjAdminLogin.AdminPassword = txtPassword.Text;
            SqlDataReader SqlReader = ObjAdminLogin.SelectAdminByAdminNameAndAdminPassword();
            if (SqlReader.Read())
            {
                Session["Admin"] = SqlReader["AdminName"].ToString();
                Session["AdminID"] = SqlReader["AdminID"].ToString();
                Session["LastLoginDate"] = SqlReader["LastLoginDate"].ToString();
                SqlReader.Close();
                ObjAdminLogin.AdminID = Convert.ToInt32(Session["AdminID"]);
                ObjAdminLogin.UpdateAdminLastLoginDate();
                // Redirect with only a URL ends the response here.
                Response.Redirect("/LordeRex/home");
            }
            else
            {
                SqlReader.Close();
                lblMsg.Text = "Invalid user name or password";
            }
        }
    }
}
