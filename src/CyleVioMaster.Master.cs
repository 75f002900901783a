/*
 * Runs the master page shared by the site's content pages: it renders the header, the sign-in and
 * forgot-password panels and the profile editor. On the first load it fills these from session
 * values when a customer is signed in, or shows public links otherwise. Sign-in copies one
 * database row into a fixed set of session keys that Page_Load and the profile handlers read back.
 * The profile and picture handlers need CustomerID in session. Each handler sets properties on the
 * shared helper objects before calling one of their data methods, so values set earlier in the
 * same request stay on those objects.
 */
namespace CyleVio
{
    using System;
    using Component;
    using Utility;
    using System.Web;
    using System.IO;
    using System.Web.UI;
    using System.Net.Mail;
    using System.Text;
    using System.Data.SqlClient;

    public partial class CyleVioMaster : System.Web.UI.MasterPage
    {
        /// <summary>
        /// A new instance is created for each request of this page; the login, forgot-password and
        /// profile handlers all load their inputs into its properties before calling one of its
        /// data methods.
        /// </summary>
        CustomerData ObjCustomerData = new CustomerData();
        CommanFunction ObjCommanFunction = new CommanFunction();
        CustomerWishlist ObjCustomerWishlist = new CustomerWishlist();

        /// <summary>
        /// SqlReader holds the email-plus-password lookup during sign-in, and
        /// SqlReaderForgatePassword holds the email-only lookup used both by a failed sign-in and
        /// by the forgot-password handler.
        /// </summary>
        SqlDataReader SqlReader;
        SqlDataReader SqlReaderForgatePassword;
        public int WishListID { get; set; }

        /// <summary>
        /// Builds the header and profile panel from session state on the first request, and on
        /// every request attaches client-side validation to the form buttons.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Postbacks skip this block, so a postback does not rebuild the header or refill the
            // profile fields from session.
            if (!IsPostBack)
            {

                // CustomerID is the signed-in test; the other keys below are read with ToString
                // and no null check, so they must be set whenever CustomerID is, as the sign-in
                // handler does.
                if (Session["CustomerID"] != null)
                {
                    ltrAccount.Text = "<li class='DropDoWnArw'> <a href='javascript:void(0);'>My Account</a> <ul class='SubCatShow FirstcatSec'><li><a href='/dashboard'>My Account</a></li><li><a href='/dashboard-wishlist'>My Wishlist</a></li><li><a href='/log-out'>Log Out</a></li></ul></li>";
                    // The hidden field carries "0" for a signed-in customer and "1" for a public
                    // visitor into the rendered page.
                    hfnDisplayForUserOrPublic.Value = "0";
                    hdnUserType.Value = Session["CustomerType"].ToString();
                    txtUsername.Text = Session["CustomerName"].ToString();
                    txtCustomerDesignation.Text = Session["CustomerDesignation"].ToString();
                    txtCompanyName.Text = Session["CustomerCompany"].ToString();
                    // The type is shown with a suffix, so a stored type of "Gold" displays as
                    // "Gold Forum".
                    txtUserType.Text = Session["CustomerType"].ToString() + " Forum";
                    txtUserPhoneNo.Text = Session["CustomerPhone"].ToString();
                    txtUserEmailID.Text = Session["CustomerEmailID"].ToString();
                    txtCustomerCity.Text = Session["CustomerCity"].ToString();
                    // Only the exact values "Call", "Email" and "Meeting" tick a radio button; any
                    // other stored value leaves all three unticked.
                    if (Session["CustomerModeOfCommunication"].ToString() == "Call") rdobtCall.Checked = true; else if (Session["CustomerModeOfCommunication"].ToString() == "Email") rdobtEmail.Checked = true; else if (Session["CustomerModeOfCommunication"].ToString() == "Meeting") rdobtMeeting.Checked = true;
                    ltrBecomeDALTAVOMember.Text = "<li><a href='/dashboard'> DALTAVO Member </a></li>";
                    // The picture URL is the profile image folder plus the file name stored in
                    // session by sign-in or by ProfileUpload_Click; the customer name fills both
                    // alt and title.
                    ltrCustomerDP.Text = "<img class='imgpreview' src='/DALTAVOImages/CustomerProfile/" + Session["CustomerDP"].ToString() + "' alt='" + Session["CustomerName"].ToString() + "' title='" + Session["CustomerName"].ToString() + "' />";
                }
                else
                {
                    hfnDisplayForUserOrPublic.Value = "1";
                    hdnUserType.Value = "";
                    ltrAccount.Text = "<li class='MeSwhpSwn HdSwnvrMn lginclick'><a href='javascript:void(0);'>Member Sign In</a></li>";
                    ltrBecomeDALTAVOMember.Text = "<li><a href='/user-request'> Become a DALTAVO Member </a></li>";
                }
            }
            // These run on every request, postbacks included; each script's return value decides
            // whether the browser goes on with the postback.
            BtnlnkLoginSubmit.Attributes.Add("OnClick", "return PageCheckLogIn();");
            btnForgotPassword.Attributes.Add("OnClick", "return PageCheckForgotPassword();");
            btnUserUpdateProfile.Attributes.Add("OnClick", "return PageChecUpdateProfile();");
            ProfileUpload.Attributes.Add("onchange", "return ValidateUploadedProfile(this);");
        }

        /// <summary>
        /// Checks the typed email and password against the database; on a match it fills the
        /// session and redirects, otherwise it tells a wrong password apart from an unknown email.
        /// </summary>
        protected void BtnlnkLoginSubmit_Click(object sender, EventArgs e)
        {
            // Both boxes must be non-empty before any database call is made.
            if (txtUserEmailIDForLogIN.Text != "" && txtUserPasswordForLogIN.Text != "")
            {
                int SignIn = 0;
                ObjCustomerData.CustomerEmailID = txtUserEmailIDForLogIN.Text;
                ObjCustomerData.CustomerPassword = txtUserPasswordForLogIN.Text;
                SqlReader = ObjCustomerData.SelectCustomerDataByCustomerEmailIDAndCustomerPassword();
                // Each row read means the credentials matched; every branch inside ends in a
                // redirect.
                while (SqlReader.Read())
                {
                    // SignIn stays 0 only when the reader returned no rows, which sends control to
                    // the email-only lookup below.
                    SignIn = 1;
                    Session["CustomerID"] = SqlReader["CustomerID"].ToString();
                    Session["CustomerDesignation"] = SqlReader["CustomerDesignation"].ToString();
                    Session["CustomerCompany"] = SqlReader["CustomerCompany"].ToString();
                    Session["CustomerName"] = SqlReader["CustomerName"].ToString();
                    // The session key is CustomerPhone while the column is CustomerMobileNo;
                    // Page_Load and the profile handler read the session key.
                    Session["CustomerPhone"] = SqlReader["CustomerMobileNo"].ToString();
                    Session["CustomerEmailID"] = SqlReader["CustomerEmailID"].ToString();
                    Session["CustomerCity"] = SqlReader["CustomerCity"].ToString();
                    Session["CustomerModeOfCommunication"] = SqlReader["CustomerModeOfCommunication"].ToString();
                    Session["CustomerType"] = SqlReader["CustomerType"].ToString();
                    Session["CustomerDP"] = SqlReader["CustomerDP"].ToString();
                    // These four session values are fixed texts set on every sign-in, not read
                    // from the row.
                    Session["CustomerEarned1"] = "10 Points Earned";
                    Session["CustomerEarned2"] = "15 Points Earned";
                    Session["CustomerEarned3"] = "20 Points Earned";
                    Session["CustomerEarned4"] = "25 Points Earned";

                    // A WishListID in session marks an item the visitor chose before signing in;
                    // WishListType and WishlistSection must have been set with it, because both
                    // are read here without a null check.
                    if (Session["WishListID"] != null)
                    {
                        int rowInserted = 0;
                        // The ID is parsed from its string form, so a non-numeric session value
                        // throws here.
                        int WistListId = Convert.ToInt32(Session["WishListID"].ToString());
                        ObjCustomerWishlist.CustomerID = Convert.ToInt32(Session["CustomerID"]);
                        ObjCustomerWishlist.WishListType = Session["WishListType"].ToString();
                        ObjCustomerWishlist.WishListID = WistListId;
                        rowInserted = ObjCustomerWishlist.SaveNewProductOfWishlistCustomerIDWise();
                        // A result of 1 means the row was saved; the message key depends on the
                        // type, with "Conclusion Paper" going to the conclusion-paper key and any
                        // other type to the analysis-paper key.
                        if (rowInserted == 1)
                            Session[Session["WishListType"].ToString() == "Conclusion Paper" ? "FrontMsgForConclusionPaperWishList" : "FrontMsgForAnalysisPaperWishList"] = "<p class='scsfll add_wishlist'>Item successfully added in wishlist.</p>";
                        // The pending item is cleared before redirecting, so a later sign-in in
                        // the same session does not save it again.
                        Session["WishListID"] = null;
                        Session["WishListType"] = null;
                        // Response.Redirect with one argument ends the response here, so the lines
                        // after the loop do not run on this path.
                        Response.Redirect(Session["WishlistSection"].ToString());
                    }
                    else if (Request.RawUrl.Contains("payment"))
                    {
                        // Redirecting to the same raw URL reloads the page with the new session,
                        // so a visitor who signs in on a payment page stays on it.
                        Response.Redirect(Request.RawUrl);
                    }
                    else 
                        Response.Redirect("/dashboard",false);
                }
                SqlReader.Dispose();
                SqlReader.Close();

                // A second lookup by email alone decides the message: a row means the account
                // exists and only the password was wrong.
                if (SignIn == 0)
                {
                    int EmailPasswordChange = 0;
                    ObjCustomerData.CustomerEmailID = txtUserEmailIDForLogIN.Text;
                    SqlReaderForgatePassword = ObjCustomerData.SelectCustomerPasswordBCustomerEmailIDForForgetPasword();
                    while (SqlReaderForgatePassword.Read())
                    {
                        EmailPasswordChange = 1;
                    }
                    SqlReaderForgatePassword.Dispose();
                    SqlReaderForgatePassword.Close();
                    if (EmailPasswordChange == 1)
                    {
                        ltrLgInMsg.Text = "<div class='TtlSwvrLngVr scsfll'><p style='color: red;'>Invalid password.</p></div>";
                    }
                    else
                        ltrLgInMsg.Text = "<div class='TtlSwvrLngVr scsfll'><p style='color: red;'>Unfortunately we couldn't find a DALTAVO account. Please sign up or call our customer care +91 100 000 0000 for any support.</p></div>";
                }

            }
            else
                ltrLgInMsg.Text = "<div class='TtlSwvrLngVr scsfll'><p style='color: red;'>Please fill all fieldset.</p></div>";
        }

        /// <summary>
        /// Looks up the email typed in the forgot-password box, resets that account's password and
        /// mails the new one, then switches the client back to the sign-in panel.
        /// </summary>
        protected void btnForgotPassword_Click(object sender, EventArgs e)
        {
            if (txtUserPasswordForForgotPassword.Text != "")
            {
                int CountEmailPasswordChange = 0;
                // The text box named for a password holds the email address here; it is used both
                // as the lookup key and later as the mail recipient.
                ObjCustomerData.CustomerEmailID = txtUserPasswordForForgotPassword.Text;
                SqlReaderForgatePassword = ObjCustomerData.SelectCustomerPasswordBCustomerEmailIDForForgetPasword();
                while (SqlReaderForgatePassword.Read())
                {
                    // The email is copied into the sign-in box so it is already filled when the
                    // client script shows that panel again.
                    txtUserEmailIDForLogIN.Text = txtUserPasswordForForgotPassword.Text;
                    // The arguments run left to right: the name is read from the current row, then
                    // ResetCustomerPasswordByCustomerEmailID runs, and the string it returns is
                    // mailed as the new password. This happens once for each matching row.
                    SendMailToForgatePassword(SqlReaderForgatePassword["CustomerName"].ToString(), ObjCustomerData.ResetCustomerPasswordByCustomerEmailID());
                    CountEmailPasswordChange = 1;
                }
                SqlReaderForgatePassword.Dispose();
                SqlReaderForgatePassword.Close();
                // SendMailToForgatePassword handles its own exceptions, so the flag is set
                // whenever a row matched, whether or not the mail went out.
                if (CountEmailPasswordChange == 1)
                {
                    // The message goes to the sign-in literal, not the forgot-password one,
                    // because the script below shows the sign-in panel.
                    ltrLgInMsg.Text = "<div class='TtlSwvrLngVr scsfll'><p style='color: red;'>Password sent to " + txtUserPasswordForForgotPassword.Text + ".</p></div>";
                    // The client script slides the sign-in panel open and closes the
                    // forgot-password and one-time-code panels.
                    ScriptManager.RegisterClientScriptBlock(Page, this.GetType(), "addScript", "$('.loginWithNumber').slideDown('slow');$('.ForgotPassword').slideUp('slow');$('.LoginWithOtp').slideUp('slow');$('.EnterOptp').slideUp('slow');", true);
                }
                else
                    ltrLgInMsgForgotPassword.Text = "<div class='TtlSwvrLngVr scsfll'><p style='color: red;'>Unfortunately we couldn't find a DALTAVO account. Please sign up or call our customer care +91 100 000 0000 for any support.</p></div>";
            }
            else
                ltrLgInMsgForgotPassword.Text = "<div class='TtlSwvrLngVr scsfll'><p style='color: red;'>Please fill all fieldset.</p></div>";
        }

        /// <summary>
        /// Sends the reset mail through Component.Mail; any exception from building or sending the
        /// mail is caught and its message is shown in the forgot-password panel.
        /// </summary>
        private void SendMailToForgatePassword(String CustomerName, String CustomerPassword)
        {
            Component.Mail objMail = new Component.Mail();
            try
            {
                // The recipient is the address typed in the box, not an address read from the
                // database row.
                objMail.MailTo = txtUserPasswordForForgotPassword.Text;
                objMail.Title = "DALTAVO India";
                objMail.Subject = "DALTAVO India account password";
                objMail.Body = GetBodyForgatePassword(CustomerName, CustomerPassword);
                objMail.SendMail();
            }
            catch (Exception ex)
            {
                ltrLgInMsgForgotPassword.Text = "<div class='TtlSwvrLngVr scsfll'><p style='color: red;'>" + ex.Message + "</p></div>";
            }
        }

        /// <summary>
        /// Builds the whole reset mail as one HTML string of nested tables with inline styles; only
        /// CustomerName and CustomerPassword change between calls, and both are inserted as given
        /// into the greeting and the reset sentence.
        /// </summary>
        private string GetBodyForgatePassword(String CustomerName, String CustomerPassword)
        {
            StringBuilder body = new StringBuilder();

            // An outer full-width grey table centres an inner white table capped at 650px; every
            // later row sits inside that inner table.
            body.Append("<table width='100%' cellspacing='0' cellpadding='0' border='0' style='background: #f2f2f2; border-top: 10px solid #f2f2f2;'>");
            body.Append("<tbody>");
            body.Append("<tr>");
            body.Append("<td valign='top' align='center'>");
            body.Append("<table width='100%' height='100%' cellspacing='0' cellpadding='0' border='0' style='max-width: 650px; background: #fff;'>");
            body.Append("<tbody style='border: 1px solid #e2e2e2;'>");

            body.Append("<tr>");
            body.Append("<td colspan='2' style='text-align: center; font-size: 12px; color: #939598; padding-top: 12px;'>");
            body.Append("Please add <a style='color: inherit;' target='_blank' href='mailto:digital@portal.example'>digital@portal.example</a> to your address book to ensure delivery into your inbox.");
            body.Append("</td>");
            body.Append("</tr>");
            body.Append("<tr>");
            body.Append("<td colspan='2' valign='top' align='center' style='font: normal 14px arial; padding: 23px 0;'>");
            body.Append("<a href='https://test.portal.example' style='outline: none;' target='_blank'>");
            body.Append("<img src='https://test.portal.example/asset/images/email/email-logo.png' border='0' alt='Logo' title='test' style='display: block;' class='CToWUd' />");
            body.Append("</a>");
            body.Append("</td>");
            body.Append("</tr>");

            // Full-width banner image row below the logo.
            body.Append("<tr>");
            body.Append("<td colspan='2' valign='top' style='background: #a0a0a0;'>");
            body.Append("<a href='https://test.portal.example' style='outline: none;' target='_blank'>");
            body.Append("<img src='https://test.portal.example/asset/images/email/email-banner.jpg' border='0' width='100%' height='215px' alt='' title='' style='display: block; object-fit: cover;' class='CToWUd' data-bit='iit' />");
            body.Append("</a>");
            body.Append("</td>");
            body.Append("</tr>");

            // Contact block: a phone line above a Contact Us button, in its own nested table.
            body.Append("<tr>");
            body.Append("<td colspan='2' valign='top' align='center'>");
            body.Append("<table width='100%' cellpadding='0' cellspacing='0' border='0'>");
            body.Append("<tbody>");
            body.Append("<tr>");
            body.Append("<td valign='top' style='font: normal 16px arial; line-height: 19px; color: #51505d; text-align: center; padding-top: 26px; padding-right: 0; padding-bottom: 0px; padding-left: 0;'>");
            body.Append("To know more, Call <a style='color: inherit; text-decoration: none;' href='tel:+911000000000'>+91-1000000000</a>");
            body.Append("</td>");
            body.Append("</tr>");
            body.Append("<tr>");
            body.Append("<td valign='top' style='font: normal 14px arial; line-height: 17px; color: #51505d; text-align: center; padding-top: 12px; padding-right: 0; padding-bottom: 0; padding-left: 0;'>");
            body.Append("<a href='https://test.portal.example/contact-us' style='display: inline-block; outline: none; text-decoration: none; color: #fff; background:#f93; padding: 10px 28px; border-radius: 5px;' target='_blank'>Contact Us</a>");
            body.Append("</td>");
            body.Append("</tr>");
            body.Append("</tbody>");
            body.Append("</table>");
            body.Append("</td>");
            body.Append("</tr>");

            // The personal part of the mail: greeting by name, then the sentence that carries the
            // new password.
            body.Append("<tr>");
            body.Append("<td colspan='2' style='padding-top: 0; padding-right: 30px; padding-bottom: 14px; padding-left: 30px;'>");
            body.Append("<table width='100%' cellspacing='0' cellpadding='0' border='0'>");
            body.Append("<tbody>");
            body.Append("<tr>");
            body.Append("<td valign='top' style='font: normal 16px arial; line-height: 19px; color: #51505d; text-align: left; padding-top: 40px; padding-bottom: 24px;'>Hi " + CustomerName + ",</td>");
            body.Append("</tr>");
            body.Append("<tr>");
            body.Append("<td valign='top' colspan='2' style='font: normal 16px arial; line-height: 19px; color: #51505d; text-align: left; word-wrap: nornal;'>We received a request to reset the password for your DALTAVO account. Your new login password is " + CustomerPassword + ".</td>");
            body.Append("</tr>");
            body.Append("</tbody>");
            body.Append("</table>");
            body.Append("</td>");
            body.Append("</tr>");

            // Sign-off row, nested two tables deep to get the side padding.
            body.Append("<tr>");
            body.Append("<td colspan='2' valign='top' style='padding-top: 10px;'>");
            body.Append("<table width='100%' cellspacing='0' cellpadding='0' border='0'>");
            body.Append("<tbody>");
            body.Append("<tr>");
            body.Append("<td valign='top' style='font: normal 16px arial; line-height: 19px; color: #805e28; text-align: left; padding-right: 30px; padding-left: 30px;'>");
            body.Append("<table width='100%' cellspacing='0' cellpadding='0' border='0'>");
            body.Append("<tbody>");
            body.Append("<tr>");
            body.Append("<td valign='top' style='font: normal 16px arial; line-height: 19px; color: #51505d; text-align: left; padding-top: 6px; padding-bottom: 8px;'>");
            body.Append("<b>Warm Regards,</b><br /><b>Team DALTAVO India</b>");
            body.Append("</td>");
            body.Append("</tr>");
            body.Append("</tbody>");
            body.Append("</table>");
            body.Append("</td>");
            body.Append("</tr>");


            // Footer bar with the site link, still inside the white card's first tbody.
            body.Append("<tr>");
            body.Append("<td>");
            body.Append("<div style='background: #000000; background: #ee3224; color: #fff; text-align: center; font-family: Verdana, Arial, Helvetica, sans-serif; font-size: 13px;'>");
            body.Append("<h2 style='color: #fff; font: normal 22px/1 Verdana, Helvetica; padding: 8px 0px; text-align: center; margin-bottom: 0;'>");
            body.Append("<a href='https://test.portal.example/' style='color: #fff; text-decoration: none; font-family: Verdana, Arial, Helvetica, sans-serif; font-size: 13px; display: block; padding: 7px 0;' target='_blank' >");
            body.Append("www.portal.example");
            body.Append("</a>");
            body.Append("</h2>");
            body.Append("</div>");
            body.Append("</td>");
            body.Append("</tr>");

            body.Append("</tbody>");
            body.Append("</table>");
            body.Append("</td>");
            body.Append("</tr>");
            body.Append("</tbody>");
            // A second tbody with a grey background inside the 650px table holds the help line on
            // the left and the social icons on the right.
            body.Append("<tbody style='background: #f2f2f2;'>");
            body.Append("<tr>");
            body.Append("<td style='color:#808080; display: block; padding: 20px 0; font-size: 13px; text-align: left; font-family: arial;'>");
            body.Append("Need Help? Call Us at <a style='color: inherit; text-decoration: none;' href='tel:+911000000000'>+91-1000000000</a> Between 09:30 Am - 06:00 Pm");
            body.Append("</td>");
            body.Append("<td valign='middle' align='right' style='color: #eb1000; font-family: adobe-clean, Helvetica Neue, Helvetica, Verdana, Arial, sans-serif; font-size: 12px; line-height: 18px; padding-bottom: 0; text-align: right;' >");
            body.Append("<table align='right' width='auto' border='0' cellpadding='0' cellspacing='0' role='presentation'>");
            body.Append("<tbody>");
            body.Append("<tr>");
            body.Append("<td style='color: #959595; font-family: adobe-clean, Helvetica Neue, Helvetica, Verdana, Arial, sans-serif; font-size: 12px;'>");
            body.Append("<a href='https://business.facebook.com/to/000000000000000/' target='_blank'> <img alt='Facebook' src='https://test.portal.example/asset/images/email/facebook.png' width='9' height='17' border='0' hspace='0' vspace='0' style='display: block;' class='CToWUd' data-bit='iit' /> </a>");
            body.Append("</td>");
            body.Append("<td width='36' style='width: 30px;'></td>");
            body.Append("<td style='color: #959595; font-family: adobe-clean, Helvetica Neue, Helvetica, Verdana, Arial, sans-serif; font-size: 12px;'>");
            body.Append("<a href='https://twitter.com/exampleportal' target='_blank'> <img alt='Twitter' src='https://test.portal.example/asset/images/email/twitter.png' width='17' height='auto' border='0' hspace='0' vspace='0' style='display: block;' class='CToWUd' data-bit='iit' /> </a>");
            body.Append("</td>");
            body.Append("<td width='36' style='width: 30px;'></td>");
            body.Append("<td style='color: #959595; font-family: adobe-clean, Helvetica Neue, Helvetica, Verdana, Arial, sans-serif; font-size: 12px;'>");
            body.Append("<a href='https://www.instagram.com/exampleportal/' target='_blank'><img alt='Instagram' src='https://test.portal.example/asset/images/email/instagram.png' width='17' height='auto' border='0' hspace='0' vspace='0' style='display: block;' class='CToWUd' data-bit='iit' /> </a>");
            body.Append("</td>");
            body.Append("<td width='36' style='width: 30px;'></td>");
            body.Append("<td style='color: #959595; font-family: adobe-clean, Helvetica Neue, Helvetica, Verdana, Arial, sans-serif; font-size: 12px;'>");
            body.Append("<a href='https://www.linkedin.com/company/exampleportal' target='_blank'> <img alt='Youtube' src='https://test.portal.example/asset/images/email/linkedin.png' width='23' height='' border='0' hspace='0' vspace='0' style='display: block;' class='CToWUd' data-bit='iit' /> </a>");
            body.Append("</td>");
            body.Append("</tr>");
            body.Append("</tbody>");
            body.Append("</table>");
            body.Append("</td>");
            body.Append("</tr>");
            body.Append("</tbody>");
            body.Append("</table>");
            body.Append("</td>");
            body.Append("</tr>");
            body.Append("</tbody>");
            body.Append("</table>");

            // The closing tags above must stay balanced with the opening ones, because the string
            // is returned exactly as built.
            return body.ToString();
        }

        /// <summary>
        /// Saves the edited profile fields for the signed-in customer and mirrors them into session
        /// on success; CustomerID must be in session or the conversion on the first line throws.
        /// </summary>
        protected void btnUserUpdateProfile_Click(object sender, EventArgs e)
        {
            int UpdateCustomerData = 0;
            ObjCustomerData.CustomerID = Convert.ToInt32(Session["CustomerID"].ToString());
            ObjCustomerData.CustomerName = txtUsername.Text;
            ObjCustomerData.CustomerMobileNo = txtUserPhoneNo.Text;
            ObjCustomerData.CustomerEmailID = txtUserEmailID.Text;
            ObjCustomerData.CustomerCompany = txtCompanyName.Text;
            ObjCustomerData.CustomerCity = txtCustomerCity.Text;
            ObjCustomerData.CustomerDesignation = txtCustomerDesignation.Text;
            // If no radio is ticked, this handler sets no mode of communication on the object
            // before the update.
            if (rdobtCall.Checked)
                ObjCustomerData.CustomerModeOfCommunication = "Call";
            else if (rdobtEmail.Checked)
                ObjCustomerData.CustomerModeOfCommunication = "Email";
            else if (rdobtMeeting.Checked)
                ObjCustomerData.CustomerModeOfCommunication = "Meeting";

            // The update returns 1 on success, -1 when the email already belongs to another record
            // and -2 for a duplicate phone; any other value shows no message.
            UpdateCustomerData = ObjCustomerData.UpdateCustomerDataByCustomerIDfromfrontend();
            if (UpdateCustomerData == 1)
            {
                // Session is updated only after a successful save, because Page_Load fills the
                // form from these keys after the redirect below.
                Session["CustomerName"] = txtUsername.Text;
                Session["CustomerDesignation"] = txtCustomerDesignation.Text;
                Session["CustomerCompany"] = txtCompanyName.Text;
                Session["CustomerPhone"] = txtUserPhoneNo.Text;
                Session["CustomerEmailID"] = txtUserEmailID.Text;
                Session["CustomerCity"] = txtCustomerCity.Text;
                if (rdobtCall.Checked)
                    Session["CustomerModeOfCommunication"] = "Call";
                else if (rdobtEmail.Checked)
                    Session["CustomerModeOfCommunication"] = "Email";
                else if (rdobtMeeting.Checked)
                    Session["CustomerModeOfCommunication"] = "Meeting";
                // Redirecting to the same URL turns the postback into a fresh first request, so
                // Page_Load's first-load branch refills the header and form from the updated
                // session.
                Response.Redirect(Request.RawUrl);
            }
            else if (UpdateCustomerData == -1)
            {
                ltrupdatemsg.Text = "<div class='TtlSwvrLngVr scsfll'><p style='color: red;'>Duplicate Records. Customer email; already exists!!.</p></div>";
            }
            else if (UpdateCustomerData == -2)
            {
                ltrupdatemsg.Text = "<div class='TtlSwvrLngVr scsfll'><p style='color: red;'>Duplicate Records. Customer phone already exists!!.</p></div>";
            }
        }

        /// <summary>
        /// Replaces the signed-in customer's profile picture: it stores a generated file name in
        /// the database first and writes the file to disk only if that update reports success.
        /// </summary>
        protected void ProfileUpload_Click(object sender, EventArgs e)
        {

            var FileNameCustomerDP = "";
            // An empty FileName means no file was chosen, and the handler does nothing.
            if (ProfileUpload.FileName != "")
            {
                ObjCustomerData.CustomerID = Convert.ToInt32(Session["CustomerID"]);
                ObjCustomerData.UpdatedBy = "Profile pic update by" + Session["CustomerName"].ToString() + "";
                // The stored name is whatever UniqueFileName returns plus the normalised
                // extension, so a unique part of "a1b2" with an upload named "Photo.JPEG" gives
                // "a1b2.jpg".
                FileNameCustomerDP = FileNameCustomerDP + ObjCommanFunction.UniqueFileName(Session);
                FileNameCustomerDP = FileNameCustomerDP + getContentType(ProfileUpload.FileName);
                ObjCustomerData.CustomerDP = FileNameCustomerDP;
                // A result of 1 is the only outcome that updates session and saves the file.
                int UpdateCustomerProfileImage = ObjCustomerData.UpdateCustomerProfileImageByCustomerID();
                if (UpdateCustomerProfileImage == 1)
                {
                    if (ProfileUpload.FileName != "")
                    {
                        Session["CustomerDP"] = FileNameCustomerDP;
                        Directory.CreateDirectory(Server.MapPath("~/DALTAVOImages/CustomerProfile")); // upload folders are made on demand
                        // Path.GetFileName keeps only the file-name part of the generated name, so
                        // the file lands directly in the profile folder under the name just stored
                        // in session and the database.
                        ProfileUpload.SaveAs(Server.MapPath("~/DALTAVOImages/CustomerProfile/" + Path.GetFileName(FileNameCustomerDP)));
                    }
                    Response.Redirect(Request.RawUrl);
                }
                else
                {
                    // On a failed update the client script only hides the progress indicator; no
                    // message is shown.
                    ScriptManager.RegisterClientScriptBlock(Page, this.GetType(), "addScript", "$('#UpdateProgress2').css('display', 'none');", true);
                }
            }
        }

        /// <summary>
        /// Returns a file extension, not a MIME type: the extension of the path is compared without
        /// regard to case, ".jpeg" maps to ".jpg", ".jpg", ".gif" and ".png" pass through, and
        /// anything else, including no extension, gives an empty string.
        /// </summary>
        private string getContentType(string strPath)
        {
            // Path.GetExtension includes the leading dot, so "me.PNG" yields ".PNG", which
            // lower-cases to ".png" and matches below.
            string fileExt = Path.GetExtension(strPath);
            string strContentType = "";
            if (fileExt.ToLower().Equals(".jpg"))
                strContentType = ".jpg";
            else if (fileExt.ToLower().Equals(".jpeg"))
                strContentType = ".jpg";
            else if (fileExt.ToLower().Equals(".gif"))
                strContentType = ".gif";
            else if (fileExt.ToLower().Equals(".png"))
                strContentType = ".png";
            return strContentType;
        }
    }
}
