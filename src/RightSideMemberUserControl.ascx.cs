/*
 * Fills a side panel with the signed-in customer's name, type, phone, email, four earned-point
 * values and profile picture, all taken from session state, and hides the panel for anonymous
 * visitors. Each session value is HTML-encoded before it is written into a literal.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace CyleVio
{
    public class RightSideMemberUserControl : System.Web.UI.UserControl
    {
        protected HtmlGenericControl PnlLogIn;
        protected Literal ltrImage;
        protected Literal ltrUserName;
        protected Literal ltrUserType;
        protected Literal ltrUserPhone;
        protected Literal ltrUserEmail;
        protected Literal ltrearnPoints1;
        protected Literal ltrearnPoints2;
        protected Literal ltrearnPoints3;
        protected Literal ltrearnPoints4;

        /// <summary>
        /// Only the first request sets the panel; postbacks skip this block.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Once CustomerID is set, every other session key read below must be set too,
                // since ToString on a missing entry throws.
                if (Session["CustomerID"] != null)
                {
                    PnlLogIn.Visible = true;
                    // The encoded phone and email each serve both as the link target and as its
                    // text, and the encoded name fills both the alt and title of the picture.
                    string customerName = HttpUtility.HtmlEncode(Session["CustomerName"].ToString());
                    string customerPhone = HttpUtility.HtmlEncode(Session["CustomerPhone"].ToString());
                    string customerEmail = HttpUtility.HtmlEncode(Session["CustomerEmailID"].ToString());
                    ltrUserName.Text = customerName;
                    ltrUserType.Text = HttpUtility.HtmlEncode(Session["CustomerType"].ToString());
                    ltrUserPhone.Text = "<p>Phone No. : <a href='tel:" + customerPhone + "'>" + customerPhone + "</a></p>";
                    ltrUserEmail.Text = "<p>Email ID : <a href='mailto:" + customerEmail + "'>" + customerEmail + "</a></p>";
                    ltrearnPoints1.Text = HttpUtility.HtmlEncode(Session["CustomerEarned1"].ToString());
                    ltrearnPoints2.Text = HttpUtility.HtmlEncode(Session["CustomerEarned2"].ToString());
                    ltrearnPoints3.Text = HttpUtility.HtmlEncode(Session["CustomerEarned3"].ToString());
                    ltrearnPoints4.Text = HttpUtility.HtmlEncode(Session["CustomerEarned4"].ToString());
                    ltrImage.Text = "<img src='/DALTAVOImages/CustomerProfile/" + HttpUtility.HtmlEncode(Session["CustomerDP"].ToString()) + "' alt='" + customerName + "' title='" + customerName + "' />";
                }
                else
                    PnlLogIn.Visible = false;
            }
        }
    }
}
