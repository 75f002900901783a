/*
 * Runs a sign-up form page. On the first load it sends away any session that already holds a
 * CustomerID, and fills a repeater with active user types. On submit it requires nine non-empty
 * text boxes, copies the form into a Component.CustomerData object and saves it. The integer the
 * save returns picks the outcome. A positive value sends a notice mail and a confirmation mail to
 * the applicant, stores a message in Session and redirects. The values -1, -2, -3 and any other
 * value each show a different error in a literal. Both mail bodies are HTML built by reading the
 * form controls directly, so they only make sense during the submit postback, and mail failures
 * are logged rather than thrown.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;

using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Utility;
using System.Text;

namespace CyleVio
{
    public partial class UserSignUpRequest : System.Web.UI.Page
    {
        /// <summary>
        /// Shared by both mail methods: their catch blocks hand failures to this object, so a mail
        /// error is recorded and the submit flow keeps going.
        /// </summary>
        ManageException ObjEx = new ManageException();

        /// <summary>
        /// Binding happens only on the first request, not on postbacks. The client-side click hook
        /// below is attached on every request, postbacks included.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {

            if (!IsPostBack)
            {
                // A session that already carries a CustomerID goes to the site root.
                // Response.Redirect with one argument ends the response, so the user-type list is
                // never bound for that visitor.
                if (Session["CustomerID"] != null)
                    Response.Redirect("/");
                BindAllActiveUserTypeForAdmin();
            }

            // The button's click returns the result of the client function
            // PageNewUserRegistration(). If that function returns false, the browser does not post
            // back. The emptiness test in btnSubmit_Click is then the server-side check.
            btnSubmit.Attributes.Add("OnClick", "return PageNewUserRegistration();");

        }
        #region UserType
        /// <summary>
        /// Loads the active user types and binds the first table of the returned data set to
        /// RtptUserTypeData. The code assumes the data set has at least one table, because it
        /// indexes Tables[0] without a check. When that table has zero rows, nothing is bound and
        /// the repeater and its panel keep the visibility the markup gives them.
        /// </summary>
        private void BindAllActiveUserTypeForAdmin()
        {
            Component.UserType objUserType = new Component.UserType();

            DataSet ds = objUserType.SelectAllActiveUserTypeForAdmin();
            if (ds.Tables[0].Rows.Count > 0)
            {
                // The repeater and PnlUserTypeData are only made visible once there is at least
                // one row to show.
                RtptUserTypeData.DataSource = ds.Tables[0];
                RtptUserTypeData.DataBind();
                RtptUserTypeData.Visible = true;
                PnlUserTypeData.Visible = true;
            }
            ds.Dispose();
            ds.Clear();
            objUserType = null;
        }
        #endregion

        /// <summary>
        /// Everything happens only when all nine text boxes differ from "". If any is empty, the
        /// method does nothing and shows no message. The test runs before trimming, so a box
        /// holding only spaces passes, for example "  " != "". Its value is then saved as an empty
        /// string after Trim where the code trims it.
        /// </summary>
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            if (txtCustomerName.Text != "" && txtCustomerLastName.Text != "" && txtCustomerDesignation.Text != "" && txtCustomerCompanyName.Text != "" && txtCustomerMobileNo.Text != "" && txtCustomerEmailID.Text != "" && txtNewCustomerPassword.Text != "" && txtCustomerPassword.Text != "" && txtCustomerCity.Text != "")
            {

                // Holds the save's result code. Zero stays possible and falls to the generic error
                // branch below.
                int output = 0;
                Component.CustomerData objCustomerData = new Component.CustomerData();

                // CustomerRegisterBy takes the posted value of the hdnUserType hidden field
                // unchanged. The admin mail shows the same value.
                objCustomerData.CustomerRegisterBy = hdnUserType.Value;
                // The stored name is the trimmed first name, one space, then the trimmed last
                // name. For example, " Jo " and "Doe " become "Jo Doe". Both mail bodies rebuild
                // the name with the same expression, so they match the saved value.
                objCustomerData.CustomerName = txtCustomerName.Text.Trim() + " " + txtCustomerLastName.Text.Trim();
                // Designation and company are stored as typed, without Trim, unlike the mobile
                // number, email, password and city below.
                objCustomerData.CustomerDesignation = txtCustomerDesignation.Text;
                objCustomerData.CustomerCompany = txtCustomerCompanyName.Text;
                objCustomerData.CustomerMobileNo = txtCustomerMobileNo.Text.Trim();
                objCustomerData.CustomerEmailID = txtCustomerEmailID.Text.Trim();
                objCustomerData.CustomerPassword = txtCustomerPassword.Text.Trim();
                objCustomerData.CustomerCity = txtCustomerCity.Text.Trim();
                // The mode comes from the first checked radio button, tested in the order Call,
                // Email, Meeting. If none is checked, the property is not assigned here and keeps
                // whatever value CustomerData holds.
                if (rdobtCall.Checked)
                    objCustomerData.CustomerModeOfCommunication = "Call";
                else if (rdobtEmail.Checked)
                    objCustomerData.CustomerModeOfCommunication = "Email";
                else if (rdobtMeeting.Checked)
                    objCustomerData.CustomerModeOfCommunication = "Meeting";
                // Every new sign-up is saved with ActiveStatus 0. RegistrationDate uses the
                // server's local clock (DateTime.Now), not UTC.
                objCustomerData.ActiveStatus = 0;
                objCustomerData.RegistrationDate = DateTime.Now;

                // The returned integer is the only signal of the outcome. Its sign and value
                // choose the branch below.
                output = objCustomerData.SaveNewUserSignupData();


                // Any positive result counts as success. A result of -1 reports a duplicate email,
                // -2 a duplicate mobile number and -3 an existing registration. Any other value,
                // such as 0 or -4, shows the generic try-again message. The error branches write
                // HTML straight into ltrRegistrationErrorMsg, and the form stays on the page.
                if (output > 0)
                {

                    #region Send Mail To Admin
                    //===============Send Mail To Admin
                    SendMailToAdmin();
                    //===============End Send Mail To Admin
                    #endregion

                    #region Send Mail To User
                    //===============Send Mail To User
                    SendMailToUser();
                    //===============End Send Mail To User
                    #endregion


                    #region Thank you page
                    //===============Thank you page
                    Session["Frontmsg"] = "Congratulations! You have successfully registered with Meridian Forum. We will validate your details as soon as possible. Once your account is verified, we will send you a notification on your registered email, After that, you can sign in as a member.";
                    // Passing false stops Response.Redirect from ending the response, so the rest
                    // of this method and the page lifecycle still run. The client is still sent to
                    // /thank-you. Both mails have already gone out by this point, and each one
                    // swallows its own exceptions, so a mail failure cannot stop the redirect.
                    Response.Redirect("/thank-you", false);
                    //================End Thank you page
                    #endregion
                }
                else if (output == -1)
                    ltrRegistrationErrorMsg.Text = "<p class='scsfll error'>Duplicate Records. Email ID already exists!!</p>";
                else if (output == -2)
                    ltrRegistrationErrorMsg.Text = "<p class='scsfll error'>Duplicate Records. Mobile No. already exists!!</p>";
                else if (output == -3)
                    ltrRegistrationErrorMsg.Text = "<p class='scsfll error'>Already registered with this information. Please contact info@registry.example</p>";
                else
                    ltrRegistrationErrorMsg.Text = "<p class='scsfll error'>Please try again after some time.</p>";

                objCustomerData = null;
            }
        }


        #region Send Mail To Admin
        /// <summary>
        /// Fills in title, subject and the HTML body, then sends. Any exception, whether from
        /// building the body or from SendMail, is caught and passed to ObjEx. SendMailToUser
        /// therefore still runs after a failure here.
        /// </summary>
        private void SendMailToAdmin()
        {
            Component.Mail objSend = new Component.Mail();

            try
            {
                objSend.Title = "Meridian Forum";
                objSend.Subject = "Registration Enquiry";
                // The body is built before SendMail is called, so an exception while building it
                // is caught by the same handler.
                objSend.Body = GetBodyRegistrationEnquiry();

                objSend.SendMail();
            }
            catch (Exception ex)
            {
                //================= Write Error Into Log=========
                ObjEx.PublishError("Error in procedure SendMailToAdmin()", ex);
                //=========== End Write Error Log==================
            }

        }

        /// <summary>
        /// Builds a full HTML document with a header banner, an outer table holding a greeting and
        /// an inner label : value table, a signature row and a footer link. Each user-supplied
        /// value goes through HttpUtility.HtmlEncode, so markup typed into the form shows as text.
        /// For example, a company "A&amp;B" appears as "A&amp;amp;B".
        /// </summary>
        private string GetBodyRegistrationEnquiry()
        {
            StringBuilder bodyContent = new StringBuilder();

            #region body-text
            bodyContent.Append("<html xmlns='https://www.w3.org/1999/xhtml'>");
            bodyContent.Append("<head>");
            bodyContent.Append("<meta http-equiv='Content-Type' content='text/html; charset=iso-8859-1' />");
            bodyContent.Append("<title>User Details of Contact Page</title>");
            bodyContent.Append("</head>");

            bodyContent.Append("<body>");
            #endregion



            #region header
            bodyContent.Append("<div style='padding-top:0px; background-color:#fff; width: 900px; margin:0 auto; border:1px solid #203266; margin-top: 30px;font-family:Verdana, Arial, Helvetica, sans-serif;font-size:13px;'>");

            bodyContent.Append("<div style='background: #000;border-left:solid #666 5px;border-right:solid #666 5px;box-shadow: 0px 5px 20px 0px #888888;color:#fff;'><h2 style='text-transform: uppercase;color: #fff;margin: 0 0 30px 0;letter-spacing: 4px;font: normal 22px/1 Verdana, Helvetica;position: relative;padding:8px 0px 8px 20px;'>Registration Enquiry : Visitor Details</h2></div>");

            #region table-body
            // The outer table has one row for the greeting and one row whose cell holds the inner
            // details table.
            bodyContent.Append("<table width='80%' border='0' cellspacing='10' cellpadding='10'>");

            bodyContent.Append("<tr>");
            bodyContent.Append("<td style='font-family:Verdana, Arial, Helvetica, sans-serif;font-size:13px; padding-left:15px;'>Dear Sir/Mam,</td>");
            bodyContent.Append("</tr>");
            bodyContent.Append("<tr>");
            bodyContent.Append("<td style='font-family:Verdana, Arial, Helvetica, sans-serif;font-size:13px;'>");
            // Inner table of three-cell rows: label, colon, value.
            bodyContent.Append("<table cellpadding='5' cellspacing='5' width='100%'>");
            bodyContent.Append("<tr style='font-family:Verdana, Arial, Helvetica, sans-serif;font-size:13px;'>");

            // Column widths of 23%, 2% and 75% are set only on this first row. The later rows
            // follow the column layout that these cells establish.
            bodyContent.Append("<td width='23%' style='font-family:Verdana, Arial, Helvetica, sans-serif;font-size:13px;'>User Type</td>");
            bodyContent.Append("<td width='2%' style='font-family:Verdana, Arial, Helvetica, sans-serif;font-size:13px;'>:</td>");
            // The hidden field's value is encoded like the text boxes, because it also comes from
            // the posted form.
            bodyContent.Append("<td width='75%' style='font-family:Verdana, Arial, Helvetica, sans-serif;font-size:13px;'>" + HttpUtility.HtmlEncode(hdnUserType.Value) + "</td>");
            bodyContent.Append("</tr>");

            bodyContent.Append("<tr style='font-family:Verdana, Arial, Helvetica, sans-serif;font-size:13px;'>");
            bodyContent.Append("<td width='23%' style='font-family:Verdana, Arial, Helvetica, sans-serif;font-size:13px;'>Full Name</td>");
            bodyContent.Append("<td width='2%' style='font-family:Verdana, Arial, Helvetica, sans-serif;font-size:13px;'>:</td>");
            bodyContent.Append("<td width='75%' style='font-family:Verdana, Arial, Helvetica, sans-serif;font-size:13px;'>" + HttpUtility.HtmlEncode(txtCustomerName.Text.Trim() + " " + txtCustomerLastName.Text.Trim()) + "</td>");
            bodyContent.Append("</tr>");
            bodyContent.Append("<tr style='font-family:Verdana, Arial, Helvetica, sans-serif;font-size:13px;'>");
            bodyContent.Append("<td style='font-family:Verdana, Arial, Helvetica, sans-serif;font-size:13px;'>Designation</td>");
            bodyContent.Append("<td style='font-family:Verdana, Arial, Helvetica, sans-serif;font-size:13px;'>:</td>");
            bodyContent.Append("<td style='font-family:Verdana, Arial, Helvetica, sans-serif;font-size:13px;'>" + HttpUtility.HtmlEncode(txtCustomerDesignation.Text) + "</td>");
            bodyContent.Append("</tr>");
            bodyContent.Append("<tr style='font-family:Verdana, Arial, Helvetica, sans-serif;font-size:13px;'>");
            bodyContent.Append("<td style='font-family:Verdana, Arial, Helvetica, sans-serif;font-size:13px;'>Company Name</td>");
            bodyContent.Append("<td style='font-family:Verdana, Arial, Helvetica, sans-serif;font-size:13px;'>:</td>");
            bodyContent.Append("<td style='font-family:Verdana, Arial, Helvetica, sans-serif;font-size:13px;'>" + HttpUtility.HtmlEncode(txtCustomerCompanyName.Text) + "</td>");
            bodyContent.Append("</tr>");
            bodyContent.Append("<tr style='font-family:Verdana, Arial, Helvetica, sans-serif;font-size:13px;'>");
            bodyContent.Append("<td style='font-family:Verdana, Arial, Helvetica, sans-serif;font-size:13px;'>Mobile Number</td>");
            bodyContent.Append("<td style='font-family:Verdana, Arial, Helvetica, sans-serif;font-size:13px;'>:</td>");
            // Mobile number and email are shown as typed, untrimmed, while the saved record holds
            // their trimmed forms. Spaces around them appear in this mail but not in the data.
            bodyContent.Append("<td style='font-family:Verdana, Arial, Helvetica, sans-serif;font-size:13px;'>" + HttpUtility.HtmlEncode(txtCustomerMobileNo.Text) + "</td>");
            bodyContent.Append("</tr>");
            bodyContent.Append("<tr style='font-family:Verdana, Arial, Helvetica, sans-serif;font-size:13px;'>");
            bodyContent.Append("<td style='font-family:Verdana, Arial, Helvetica, sans-serif;font-size:13px;'>Email ID</td>");
            bodyContent.Append("<td style='font-family:Verdana, Arial, Helvetica, sans-serif;font-size:13px;'>:</td>");
            bodyContent.Append("<td style='font-family:Verdana, Arial, Helvetica, sans-serif;font-size:13px;'>" + HttpUtility.HtmlEncode(txtCustomerEmailID.Text) + "</td>");
            bodyContent.Append("</tr>");
            bodyContent.Append("<tr style='font-family:Verdana, Arial, Helvetica, sans-serif;font-size:13px;'>");
            bodyContent.Append("<td style='font-family:Verdana, Arial, Helvetica, sans-serif;font-size:13px;'>City</td>");
            bodyContent.Append("<td style='font-family:Verdana, Arial, Helvetica, sans-serif;font-size:13px;'>:</td>");
            bodyContent.Append("<td style='font-family:Verdana, Arial, Helvetica, sans-serif;font-size:13px;'>" + HttpUtility.HtmlEncode(txtCustomerCity.Text) + "</td>");
            bodyContent.Append("</tr>");
            bodyContent.Append("<tr style='font-family:Verdana, Arial, Helvetica, sans-serif;font-size:13px;'>");
            bodyContent.Append("<td style='font-family:Verdana, Arial, Helvetica, sans-serif;font-size:13px;'>Communication Mode</td>");
            bodyContent.Append("<td style='font-family:Verdana, Arial, Helvetica, sans-serif;font-size:13px;'>:</td>");
            // The value cell is added only when one of the three radios is checked, in the same
            // order as the saved mode. If none is checked, this row has only its label and colon
            // cells.
            if (rdobtCall.Checked)
                bodyContent.Append("<td style='font-family:Verdana, Arial, Helvetica, sans-serif;font-size:13px;'>Call</td>");
            else if (rdobtEmail.Checked)
                bodyContent.Append("<td style='font-family:Verdana, Arial, Helvetica, sans-serif;font-size:13px;'>Email</td>");
            else if (rdobtMeeting.Checked)
                bodyContent.Append("<td style='font-family:Verdana, Arial, Helvetica, sans-serif;font-size:13px;'>Meeting</td>");
            bodyContent.Append("</tr>");

            // Empty rows before and after the signature act as vertical spacing.
            bodyContent.Append("<tr>");
            bodyContent.Append("<td style='font-family:Verdana, Arial, Helvetica, sans-serif;font-size:13px;'></td>");
            bodyContent.Append("</tr>");
            bodyContent.Append("<tr>");
            // The signature repeats the full name in the same trimmed first-space-last form as the
            // saved CustomerName, and it is encoded too.
            bodyContent.Append("<td style='font-family:Verdana, Arial, Helvetica, sans-serif;font-size:13px;'>Warm Regards,<br>" + HttpUtility.HtmlEncode(txtCustomerName.Text.Trim() + " " + txtCustomerLastName.Text.Trim()) + "</td>");
            bodyContent.Append("</tr>");
            bodyContent.Append("<tr>");
            bodyContent.Append("<td style='font-family:Verdana, Arial, Helvetica, sans-serif;font-size:13px;'></td>");
            bodyContent.Append("</tr>");
            // Closes the inner details table, then the outer cell, row and table, in reverse order
            // of opening.
            bodyContent.Append("</table>");
            bodyContent.Append(" </td>");
            bodyContent.Append("</tr>");
            bodyContent.Append("</table>");

            // The footer banner is fixed text with no user data.
            bodyContent.Append("<div style='background:#000;border-left:solid #666 5px;border-right:solid #666 5px;color:#000;text-align:center;font-family:Verdana, Arial, Helvetica, sans-serif;font-size:13px;'><h2 style='color:#000;letter-spacing:4px;font:normal 22px/1 Verdana, Arial, Helvetica, sans-serif;padding:8px 0px;text-align:center;'><a href='https://www.meridianforum.example/' style='color:#fff;text-decoration:none;font-family:Verdana, Arial, Helvetica, sans-serif;'>www.meridianforum.example</a></h2></div>");
            bodyContent.Append("</div>");

            #endregion
            #endregion


            // Closes the body and html elements opened at the start of the method, so the mail is
            // a complete document.
            bodyContent.Append("</body>");
            bodyContent.Append("</html>");


            return bodyContent.ToString();

        }

        #endregion

        #region Send Mail To User
        /// <summary>
        /// Sends the confirmation to whatever is in the email box, untrimmed, while the saved
        /// address is trimmed. Any exception is caught and passed to ObjEx. The redirect in
        /// btnSubmit_Click still happens after a failure.
        /// </summary>
        private void SendMailToUser()
        {
            Component.Mail objSend = new Component.Mail();

            try
            {
                objSend.MailTo = txtCustomerEmailID.Text;
                objSend.Title = "Meridian Forum";
                objSend.Subject = "Your Meridian Forum Registration Form Submit";
                // The body is built inside the try, so an exception while building it is logged
                // like a sending failure.
                objSend.Body = GetBodyRegistrationConfirmation();

                objSend.SendMail();
            }
            catch (Exception ex)
            {
                //================= Write Error Into Log=========
                ObjEx.PublishError("Error in procedure SendMailToUser()", ex);
                //=========== End Write Error Log==================
            }

        }

        /// <summary>
        /// Builds an HTML fragment made only of nested tables, with no html, head or body elements.
        /// The only user-supplied value is the applicant's encoded name. A grey outer table centres
        /// a white card at most 650 pixels wide. The card's rows hold an address-book note, a logo,
        /// a banner, a call-and-contact block, the greeting and message, a signature and a footer
        /// link. A second grey tbody holds the help line and the social icons.
        /// </summary>
        private string GetBodyRegistrationConfirmation()
        {
            StringBuilder bodyContent = new StringBuilder();

            #region body-text
            bodyContent.Append("<table width='100%' cellspacing='0' cellpadding='0' border='0' style='background: #f2f2f2; border-top: 10px solid #f2f2f2;'>");
            bodyContent.Append("<tbody>");
            bodyContent.Append("<tr>");
            bodyContent.Append("<td valign='top' align='center'>");
            // The inner card table. Its first tbody holds the main content, and a second tbody
            // opened further down holds the help and icon row.
            bodyContent.Append("<table width='100%' height='100%' cellspacing='0' cellpadding='0' border='0' style='max-width: 650px; background: #fff;'>");
            bodyContent.Append("<tbody style='border: 1px solid #e2e2e2;'>");
            bodyContent.Append("<tr>");
            bodyContent.Append("<td colspan='2' style='text-align: center; font-size: 12px; color: #939598; padding-top: 12px;'>");
            bodyContent.Append("Please add <a style='color: inherit;' target='_blank' href='mailto:digital@meridianforum.example'>digital@meridianforum.example</a> to your address book to ensure delivery into your inbox.");
            bodyContent.Append("</td>");
            bodyContent.Append("</tr>");
            bodyContent.Append("<tr>");
            bodyContent.Append("<td colspan='2' valign='top' align='center' style='font: normal 14px arial; padding: 23px 0;'>");
            bodyContent.Append("<a href='https://test.meridianforum.example' style='outline: none;' target='_blank'>");
            bodyContent.Append("<img src='https://test.meridianforum.example/asset/images/email/email-logo.png' border='0' alt='Northpeak' title='test' style='display: block;' class='CToWUd' />");
            bodyContent.Append("</a>");
            bodyContent.Append("</td>");
            bodyContent.Append("</tr>");
            bodyContent.Append("<tr>");
            bodyContent.Append("<td colspan='2' valign='top' style='background: #a0a0a0;'>");
            bodyContent.Append("<a href='https://test.meridianforum.example' style='outline: none;' target='_blank'>");
            bodyContent.Append("<img src='https://test.meridianforum.example/asset/images/email/email-banner.jpg' border='0' width='100%' height='215px' alt='' title='' style='display: block; object-fit: cover;' class='CToWUd' data-bit='iit' />");
            bodyContent.Append("</a>");
            bodyContent.Append("</td>");
            bodyContent.Append("</tr>");
            bodyContent.Append("<tr>");
            bodyContent.Append("<td colspan='2' valign='top' align='center'>");
            // A nested table centres the phone line and the contact button in two stacked rows.
            bodyContent.Append("<table width='100%' cellpadding='0' cellspacing='0' border='0'>");
            bodyContent.Append("<tbody>");
            bodyContent.Append("<tr>");
            bodyContent.Append("<td valign='top' style='font: normal 16px arial; line-height: 19px; color: #51505d; text-align: center; padding-top: 26px; padding-right: 0; padding-bottom: 0px; padding-left: 0;'>");
            bodyContent.Append("To know more, Call <a style='color: inherit; text-decoration: none;' href='tel:+910000000000'>+91-0000000000</a>");
            bodyContent.Append("</td>");
            bodyContent.Append("</tr>");
            bodyContent.Append("<tr>");
            bodyContent.Append("<td valign='top' style='font: normal 14px arial; line-height: 17px; color: #51505d; text-align: center; padding-top: 12px; padding-right: 0; padding-bottom: 0; padding-left: 0;'>");
            bodyContent.Append("<a href='https://test.meridianforum.example/contact-us' style='display: inline-block; outline: none; text-decoration: none; color: #fff; background:#f93; padding: 10px 28px; border-radius: 5px;' target='_blank'>Contact Us</a>");
            bodyContent.Append("</td>");
            bodyContent.Append("</tr>");
            bodyContent.Append("</tbody>");
            bodyContent.Append("</table>");
            bodyContent.Append("</td>");
            bodyContent.Append("</tr>");
            bodyContent.Append("<tr>");
            bodyContent.Append("<td colspan='2' style='padding-top: 0; padding-right: 30px; padding-bottom: 14px; padding-left: 30px;'>");
            bodyContent.Append("<table width='100%' cellspacing='0' cellpadding='0' border='0'>");
            bodyContent.Append("<tbody>");
            bodyContent.Append("<tr>");
            // The greeting is the only dynamic content in this mail. It uses the same trimmed
            // first-space-last name as the saved record and is HTML-encoded.
            bodyContent.Append("<td valign='top' style='font: normal 16px arial; line-height: 19px; color: #51505d; text-align: left; padding-top: 40px; padding-bottom: 24px;'>Hi " + HttpUtility.HtmlEncode(txtCustomerName.Text.Trim() + " " + txtCustomerLastName.Text.Trim()) + ",</td>");
            bodyContent.Append("</tr>");
            bodyContent.Append("<tr>");
            bodyContent.Append("<td valign='top' colspan='2' style='font: normal 16px arial; line-height: 19px; color: #51505d; text-align: left; word-wrap: nornal;'>Congratulations! You have successfully registered with Meridian Forum. We will validate your details as soon as possible. Once your account is verified, we will send you a notification on your registered email, After that, you can log-in.</td>");
            bodyContent.Append("</tr>");
            bodyContent.Append("</tbody>");
            bodyContent.Append("</table>");
            bodyContent.Append("</td>");
            bodyContent.Append("</tr>");
            bodyContent.Append("<tr>");
            bodyContent.Append("<td colspan='2' valign='top' style='padding-top: 10px;'>");
            // This table holds the signature row and the footer-link row. It closes again just
            // before the card's first tbody ends.
            bodyContent.Append("<table width='100%' cellspacing='0' cellpadding='0' border='0'>");
            bodyContent.Append("<tbody>");
            bodyContent.Append("<tr>");
            bodyContent.Append("<td valign='top' style='font: normal 16px arial; line-height: 19px; color: #805e28; text-align: left; padding-right: 30px; padding-left: 30px;'>");
            bodyContent.Append("<table width='100%' cellspacing='0' cellpadding='0' border='0'>");
            bodyContent.Append("<tbody>");
            bodyContent.Append("<tr>");
            bodyContent.Append("<td valign='top' style='font: normal 16px arial; line-height: 19px; color: #51505d; text-align: left; padding-top: 6px; padding-bottom: 8px;'>");
            bodyContent.Append("<b>Warm Regards,</b><br /><b>Team Meridian Forum</b>");
            bodyContent.Append("</td>");
            bodyContent.Append("</tr>");
            bodyContent.Append("</tbody>");
            bodyContent.Append("</table>");
            bodyContent.Append("</td>");
            bodyContent.Append("</tr>");
            // This row carries the coloured footer-link cell.
            bodyContent.Append("<tr>");

            bodyContent.Append("<td>");
            bodyContent.Append("<div style='background: #000000; background: #ee3224; color: #fff; text-align: center; font-family: Verdana, Arial, Helvetica, sans-serif; font-size: 13px;'>");
            bodyContent.Append("<h2 style='color: #fff; font: normal 22px/1 Verdana, Helvetica; padding: 8px 0px; text-align: center; margin-bottom: 0;'>");
            bodyContent.Append("<a href='https://test.meridianforum.example/' style='color: #fff; text-decoration: none; font-family: Verdana, Arial, Helvetica, sans-serif; font-size: 13px; display: block; padding: 7px 0;' target='_blank' >");
            bodyContent.Append("www.meridianforum.example");
            bodyContent.Append("</a>");
            bodyContent.Append("</h2>");
            bodyContent.Append("</div>");
            bodyContent.Append("</td>");
            bodyContent.Append("</tr>");
            bodyContent.Append("</tbody>");
            bodyContent.Append("</table>");
            bodyContent.Append("</td>");
            bodyContent.Append("</tr>");


            // Ends the card's first tbody. The second tbody gives the help line and icons a grey
            // background inside the same card table.
            bodyContent.Append("</tbody>");
            bodyContent.Append("<tbody style='background: #f2f2f2;'>");
            bodyContent.Append("<tr>");
            bodyContent.Append("<td style='color:#808080; display: block; padding: 20px 0; font-size: 13px; text-align: left; font-family: arial;'>");
            bodyContent.Append("Need Help? Call Us at <a style='color: inherit; text-decoration: none;' href='tel:+910000000000'>+91-0000000000</a> Between 09:30 Am - 06:00 Pm");
            bodyContent.Append("</td>");

            // The right-hand cell holds its own right-aligned table of icon links.
            bodyContent.Append("<td valign='middle' align='right' style='color: #eb1000; font-family: adobe-clean, Helvetica Neue, Helvetica, Verdana, Arial, sans-serif; font-size: 12px; line-height: 18px; padding-bottom: 0; text-align: right;' >");
            bodyContent.Append("<table align='right' width='auto' border='0' cellpadding='0' cellspacing='0' role='presentation'>");
            bodyContent.Append("<tbody>");
            bodyContent.Append("<tr>");

            bodyContent.Append("<td style='color: #959595; font-family: adobe-clean, Helvetica Neue, Helvetica, Verdana, Arial, sans-serif; font-size: 12px;'>");
            bodyContent.Append("<a href='https://business.facebook.com/to/100000000000000/' target='_blank'> <img alt='Facebook' src='https://test.meridianforum.example/asset/images/email/facebook.png' width='9' height='17' border='0' hspace='0' vspace='0' style='display: block;' class='CToWUd' data-bit='iit' /> </a>");
            bodyContent.Append("</td>");

            // Empty cells between the icon cells space the icons apart.
            bodyContent.Append("<td width='36' style='width: 30px;'></td>");

            bodyContent.Append("<td style='color: #959595; font-family: adobe-clean, Helvetica Neue, Helvetica, Verdana, Arial, sans-serif; font-size: 12px;'>");
            bodyContent.Append("<a href='https://twitter.com/meridianforum' target='_blank'> <img alt='Twitter' src='https://test.meridianforum.example/asset/images/email/twitter.png' width='17' height='auto' border='0' hspace='0' vspace='0' style='display: block;' class='CToWUd' data-bit='iit' /> </a>");
            bodyContent.Append("</td>");

            bodyContent.Append("<td width='36' style='width: 30px;'></td>");

            bodyContent.Append("<td style='color: #959595; font-family: adobe-clean, Helvetica Neue, Helvetica, Verdana, Arial, sans-serif; font-size: 12px;'>");
            bodyContent.Append("<a href='https://www.instagram.com/meridianforum/' target='_blank'><img alt='Instagram' src='https://test.meridianforum.example/asset/images/email/instagram.png' width='17' height='auto' border='0' hspace='0' vspace='0' style='display: block;' class='CToWUd' data-bit='iit' /> </a>");
            bodyContent.Append("</td>");

            bodyContent.Append("<td width='36' style='width: 30px;'></td>");

            bodyContent.Append("<td style='color: #959595; font-family: adobe-clean, Helvetica Neue, Helvetica, Verdana, Arial, sans-serif; font-size: 12px;'>");
            bodyContent.Append("<a href='https://www.linkedin.com/company/meridianforum' target='_blank'> <img alt='Youtube' src='https://test.meridianforum.example/asset/images/email/linkedin.png' width='23' height='' border='0' hspace='0' vspace='0' style='display: block;' class='CToWUd' data-bit='iit' /> </a>");
            bodyContent.Append("</td>");

            bodyContent.Append("</tr>");
            bodyContent.Append("</tbody>");
            bodyContent.Append("</table>");
            bodyContent.Append("</td>");
            bodyContent.Append("</tr>");

            bodyContent.Append("</tbody>");

            // Closes the card table, then its centring cell, row, tbody and the outer grey table.
            // This balances every element the method opened.
            bodyContent.Append("</table>");
            bodyContent.Append("</td>");
            bodyContent.Append("</tr>");

            bodyContent.Append("</tbody>");
            bodyContent.Append("</table>");
            #endregion

            // Returns the fragment as one string for Component.Mail's Body.
            return bodyContent.ToString();
        }
        #endregion


    }
}
