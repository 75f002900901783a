/*
 * Add and edit page for customer records, available only when an admin is in session. On the first
 * request, a CustomerID in the query string switches the page to update mode and loads that record
 * into the form, with the loaded active status kept in hdnData. On postback, btnSave_Click chooses
 * SaveCustomer or UpdateCustomer from the button caption, and both copy the form into
 * ObjCustomerData before calling its save or update method. The method's integer result picks
 * either a redirect to the customer list or an error text. An update that flips the active status
 * also sends an HTML mail built by GetBodyUserDetailsConfirmation.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;

namespace CyleVio.LordeRex
{
    public partial class AddUpdCustomer : System.Web.UI.Page
    {
        Utility.CommanFunction ObjComm = new Utility.CommanFunction();
        Utility.ManageException ObjEx = new Utility.ManageException();
        /// <summary>
        /// Carries the form values to the data layer; every save, update and lookup sets its
        /// properties first and then calls one of its methods. Page fields are rebuilt on each
        /// request, so nothing set here in Page_Load survives to a postback.
        /// </summary>
        Component.CustomerData ObjCustomerData = new Component.CustomerData();

        /// <summary>
        /// Holds the reader from the lookup only long enough to hand it to filldata, which closes
        /// it.
        /// </summary>
        private SqlDataReader SqlReader;
        protected void Page_Load(object sender, EventArgs e)
        {
            // Redirect without a second argument ends the request here, so no later line runs for
            // a visitor who is not an admin.
            if (Session["Admin"] == null) { Response.Redirect("/LordeRex/login"); }
            // One-shot message: it is shown once and cleared at once, so a refresh does not show
            // it again.
            lblMsg.Text = Convert.ToString(Session["msg"]);
            Session["msg"] = null;
            if (!IsPostBack)
            {
                // Update mode is driven only by the query string, for example ?CustomerID=42 loads
                // customer 42; with no parameter the form stays empty for a new customer.
                if (Request.QueryString["CustomerID"] != null)
                {
                    lblHeader.Text = "Update Customer";
                    // The caption is kept in view state across postbacks, and btnSave_Click uses
                    // it to tell a new record from an edit.
                    btnSave.Text = "Update";
                    ObjCustomerData.CustomerID = Convert.ToInt32(Request.QueryString["CustomerID"]);
                    SqlReader = ObjCustomerData.SelectCustomerByCustomerID();
                    filldata(SqlReader);
                }
            }
            // Runs on every load so the client-side check stays attached; if the script returns
            // false, the browser cancels the postback.
            btnSave.Attributes.Add("OnClick", "return pagecheckAddUpdCustomerProfile();");

        }

        private void filldata(SqlDataReader SqlReader)
        {
            // Each row overwrites the controls, so with several rows the last one wins, and with
            // none the form keeps its current values.
            while (SqlReader.Read())
            {
                DdCustomerType.SelectedValue = SqlReader["CustomerType"].ToString();
                txtCustomerType.Text = SqlReader["CustomerRegisterBy"].ToString();
                // A Google ID takes precedence, so a record with both IDs shows only the Google
                // one, and with neither the panel is hidden.
                if (SqlReader["GoogleID"].ToString() != "")
                {
                    PnlType.Visible = true;
                    ltrType.Text = "Google ID";
                    txtTypeID.Text = SqlReader["GoogleID"].ToString();
                }
                else if (SqlReader["FBID"].ToString() != "")
                {
                    PnlType.Visible = true;
                    ltrType.Text = "Facebook ID";
                    txtTypeID.Text = SqlReader["FBID"].ToString();
                }
                else PnlType.Visible = false;
                txtFullName.Text = SqlReader["CustomerName"].ToString();
                txtCustomerCompany.Text = SqlReader["CustomerCompany"].ToString();
                txtCustomerCity.Text = SqlReader["CustomerCity"].ToString();
                txtCustomerDesignation.Text = SqlReader["CustomerDesignation"].ToString();
                txtCustomerModeOfCommunication.Text = SqlReader["CustomerModeOfCommunication"].ToString();
                txtEmailID.Text = SqlReader["CustomerEmailID"].ToString();
                txtMobileNo.Text = SqlReader["CustomerMobileNo"].ToString();
                // hdnData keeps the status as loaded ("1" or "0"). UpdateCustomer compares it with
                // the checkbox on postback to detect an activation change.
                if (Convert.ToInt32(SqlReader["ActiveStatus"]) == 1)
                {
                    chkStatus.Checked = true;
                    hdnData.Value = "1";
                }
                else
                {
                    chkStatus.Checked = false;
                    hdnData.Value = "0";
                }
            }
            // Closed after the loop so the connection behind the reader is released once the form
            // is filled.
            SqlReader.Close();
        }

        protected void btnSave_Click(object sender, EventArgs e)
        {
            // A caption matching neither value does nothing, so the captions set here and in
            // Page_Load must stay the same.
            if (btnSave.Text == "Save")
                SaveCustomer();
            else if (btnSave.Text == "Update")
                UpdateCustomer();
        }

        private void SaveCustomer()
        {
            try
            {
                ObjCustomerData.CustomerRegisterBy = txtCustomerType.Text;
                ObjCustomerData.CustomerName = txtFullName.Text;
                ObjCustomerData.CustomerCompany = txtCustomerCompany.Text;
                ObjCustomerData.CustomerCity = txtCustomerCity.Text;
                ObjCustomerData.CustomerDesignation = txtCustomerDesignation.Text;
                ObjCustomerData.CustomerModeOfCommunication = txtCustomerModeOfCommunication.Text;
                ObjCustomerData.CustomerMobileNo = txtMobileNo.Text;
                ObjCustomerData.CustomerEmailID = txtEmailID.Text;
                ObjCustomerData.CustomerPassword = txtCustomerPassword.Text;
                if (chkStatus.Checked)
                    ObjCustomerData.ActiveStatus = 1;
                else
                    ObjCustomerData.ActiveStatus = 0;
                // The admin's session value is stored as the author of the change.
                ObjCustomerData.UpdatedBy = Convert.ToString(Session["Admin"]);
                // Result codes: any positive value is success; -1 or -3 means the email is taken,
                // -2 means the phone number is taken, and anything else, including 0, gets the
                // generic error.
                int o = ObjCustomerData.SaveNewUserSignupData();
                if (o > 0)
                {
                    Session["msg"] = "Customer Added Successfully";
                    // Passing false skips the thread abort that ending the response would raise,
                    // so the redirect is not caught by the catch below as an error.
                    Response.Redirect("/LordeRex/cutomer", false);
                }
                else if (o == -1 || o == -3)
                {
                    lblError.Text = "Duplicate Records. Customer Email already exists!!";
                }
                else if (o == -2)
                    lblError.Text = "Duplicate Records. Customer Phone Number already exists!!";
                else
                {
                    lblError.Text = "An error occured!! Please try after some time.";
                }
            }
            catch (Exception ex)
            {
                ObjEx.PublishError("Error in procedure SaveCustomer()", ex);
                // The exception text goes to the page as well as to the error publisher, so the
                // admin sees why the save failed.
                lblError.Text = ex.Message;
            }
        }
        private void UpdateCustomer()
        {
            try
            {
                // Read again from the query string because the ID set during the first request is
                // not kept on the rebuilt data object.
                ObjCustomerData.CustomerID = Convert.ToInt32(Request.QueryString["CustomerID"]);
                ObjCustomerData.CustomerName = txtFullName.Text;
                ObjCustomerData.CustomerCompany = txtCustomerCompany.Text;
                ObjCustomerData.CustomerCity = txtCustomerCity.Text;
                ObjCustomerData.CustomerDesignation = txtCustomerDesignation.Text;
                ObjCustomerData.CustomerModeOfCommunication = txtCustomerModeOfCommunication.Text;
                ObjCustomerData.CustomerMobileNo = txtMobileNo.Text;
                ObjCustomerData.CustomerEmailID = txtEmailID.Text;
                ObjCustomerData.CustomerPassword = txtCustomerPassword.Text;
                if (chkStatus.Checked)
                    ObjCustomerData.ActiveStatus = 1;
                else
                    ObjCustomerData.ActiveStatus = 0;
                ObjCustomerData.UpdatedBy = Convert.ToString(Session["Admin"]);
                // Stamped in UTC at the time of the click.
                ObjCustomerData.UpdatedOn = DateTime.UtcNow;
                // Only exactly 1 counts as success here. -1 and -2 map to email and phone
                // duplicates, and any other value, including -3, falls through to the generic
                // error.
                int o = ObjCustomerData.UpdateCustomerDataByCustomerIDAdmin();
                if (o == 1)
                {
                    // A mail goes out only when the status changes. For example, checked with
                    // hdnData "0" sends the activation mail, unchecked with "1" sends the
                    // deactivation mail, and an unchanged status sends none.
                    if (chkStatus.Checked == true && hdnData.Value == "0")
                    {
                        SendMailToUser(o.ToString(), txtCustomerPassword.Text);
                    }
                    else if (chkStatus.Checked == false && hdnData.Value == "1")
                    {
                        SendMailToUser(o.ToString(), txtCustomerPassword.Text);
                    }
                    // SendMailToUser handles its own exceptions, so a mail failure does not stop
                    // this message or the redirect.
                    Session["msg"] = "Customer Updated Successfully";
                    // false again keeps the redirect out of the catch block.
                    Response.Redirect("/LordeRex/cutomer", false);
                }
                else if (o == -1)
                    lblError.Text = "Dupicate Record. Customer Email already exists!!";
                else if (o == -2)
                    lblError.Text = "Dupicate Record. Customer Phone Number already exists!!";
                else
                    lblError.Text = "An error occured!! Please try after some time.";
            }
            catch (Exception ex)
            {
                ObjEx.PublishError("Error in procedure UpdateCustomer()", ex);
                lblError.Text = ex.Message;
            }
        }

        protected void btnBack_Click(object sender, EventArgs e)
        {
            Response.Redirect("/LordeRex/cutomer");
        }

        /// <summary>
        /// Sends to whatever address is currently in the email box, so an email edited in the same
        /// update receives the notice.
        /// </summary>
        private void SendMailToUser(string CustID, string CustPassword)
        {
            Component.Mail cMail = new Component.Mail();
            try
            {
                cMail.MailTo = txtEmailID.Text;
                cMail.Title = "Delta Forum";
                // The subject depends on the checkbox alone. The body inside
                // GetBodyUserDetailsConfirmation also checks hdnData, and the two agree only
                // because UpdateCustomer calls this method just when the status changed.
                if (chkStatus.Checked == true)
                    cMail.Subject = "Your Delta Forum Active Now, & Delta Forum Active Now Userid and Password";
                else
                    cMail.Subject = "Your Delta Forum de-active Now";
                cMail.Body = GetBodyUserDetailsConfirmation(CustID, CustPassword);
                cMail.SendMail();
            }
            catch (Exception em) { lblError.Text = "Error - " + em.Message; }
        }
        /// <summary>
        /// Builds the notice as one HTML string of nested tables with inline styles. Only the
        /// greeting name, the email and the password come from the form, and each is HTML-encoded
        /// so markup typed into them shows as plain text.
        /// </summary>
        private string GetBodyUserDetailsConfirmation(string CustID, string CustPassword)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append("<table width='100%' cellspacing='0' cellpadding='0' border='0' style='background: #f2f2f2; border-top: 10px solid #f2f2f2;'>");
            sb.Append("<tbody>");
            sb.Append("<tr>");
            sb.Append("<td valign='top' align='center'>");
            sb.Append("<table width='100%' height='100%' cellspacing='0' cellpadding='0' border='0' style='max-width: 650px; background: #fff;'>");
            sb.Append("<tbody style='border: 1px solid #e2e2e2;'>");
            sb.Append("<tr>");
            sb.Append("<td colspan='2' style='text-align: center; font-size: 12px; color: #939598; padding-top: 12px;'>");
            sb.Append("Please add <a style='color: inherit;' target='_blank' href='mailto:digital@deltaforum.example'>digital@deltaforum.example</a> to your address book to ensure delivery into your inbox.");
            sb.Append("</td>");
            sb.Append("</tr>");
            sb.Append("<tr>");
            sb.Append("<td colspan='2' valign='top' align='center' style='font: normal 14px arial; padding: 23px 0;'>");
            sb.Append("<a href='https://test.deltaforum.example' style='outline: none;' target='_blank'>");
            sb.Append("<img src='https://test.deltaforum.example/asset/images/email/email-logo.png' border='0' alt='Quadavo' title='test' style='display: block;' class='CToWUd' />");
            sb.Append("</a>");
            sb.Append("</td>");
            sb.Append("</tr>");

            sb.Append("<tr>");
            sb.Append("<td colspan='2' valign='top' style='background: #a0a0a0;'>");
            sb.Append("<a href='https://test.deltaforum.example' style='outline: none;' target='_blank'>");
            sb.Append("<img src='https://test.deltaforum.example/asset/images/email/email-banner.jpg' border='0' width='100%' height='215px' alt='' title='' style='display: block; object-fit: cover;' class='CToWUd' data-bit='iit' />");
            sb.Append("</a>");
            sb.Append("</td>");
            sb.Append("</tr>");
            sb.Append("<tr>");
            sb.Append("<td colspan='2' valign='top' align='center'>");
            sb.Append("<table width='100%' cellpadding='0' cellspacing='0' border='0'>");
            sb.Append("<tbody>");
            sb.Append("<tr>");
            sb.Append("<td valign='top' style='font: normal 16px arial; line-height: 19px; color: #51505d; text-align: center; padding-top: 26px; padding-right: 0; padding-bottom: 0px; padding-left: 0;'>");
            sb.Append("To know more, Call <a style='color: inherit; text-decoration: none;' href='tel:+915550100000'>+91-5550100000</a>");
            sb.Append("</td>");
            sb.Append("</tr>");

            sb.Append("<tr>");
            sb.Append("<td valign='top' style='font: normal 14px arial; line-height: 17px; color: #51505d; text-align: center; padding-top: 12px; padding-right: 0; padding-bottom: 0; padding-left: 0;'>");
            sb.Append("<a href='https://test.deltaforum.example/contact-us' style='display: inline-block; outline: none; text-decoration: none; color: #fff; background:#f93; padding: 10px 28px; border-radius: 5px;' target='_blank'>Contact Us</a>");
            sb.Append("</td>");
            sb.Append("</tr>");
            sb.Append("</tbody>");
            sb.Append("</table>");
            sb.Append("</td>");
            sb.Append("</tr>");
            sb.Append("<tr>");
            sb.Append("<td colspan='2' style='padding-top: 0; padding-right: 30px; padding-bottom: 14px; padding-left: 30px;'>");
            sb.Append("<table width='100%' cellspacing='0' cellpadding='0' border='0'>");
            sb.Append("<tbody>");
            sb.Append("<tr>");
            // Leading spaces are trimmed from the name, for example "  Asha" becomes "Hi Asha,".
            sb.Append("<td valign='top' style='font: normal 16px arial; line-height: 19px; color: #51505d; text-align: left; padding-top: 40px; padding-bottom: 24px;'>Hi " + HttpUtility.HtmlEncode(txtFullName.Text.TrimStart()) + ",</td>");
            sb.Append("</tr>");
            sb.Append("<tr>");
            // Uses the same status-change test as UpdateCustomer to choose activation or
            // deactivation wording. If neither case holds, this row is left without a cell and the
            // mail has no message line.
            if (chkStatus.Checked == true && hdnData.Value == "0")
                sb.Append("<td valign='top' colspan='2' style='font: normal 16px arial; line-height: 19px; color: #51505d; text-align: left; word-wrap: nornal;'>Thank you for enrolling with the Delta Forum. Your account has been activated. Now you can login here with your registered email id is - " + HttpUtility.HtmlEncode(txtEmailID.Text) + (txtCustomerPassword.Text != "" ? " and password is - " + HttpUtility.HtmlEncode(txtCustomerPassword.Text) : "") + ".</td>");
            else if (chkStatus.Checked == false && hdnData.Value == "1")
                sb.Append("<td valign='top' colspan='2' style='font: normal 16px arial; line-height: 19px; color: #51505d; text-align: left; word-wrap: nornal;'>Your Delta Forum account has been deactivated. You can no longer login with your registered email id - " + HttpUtility.HtmlEncode(txtEmailID.Text) + ".</td>");
            sb.Append("</tr>");
            sb.Append("</tbody>");
            sb.Append("</table>");
            sb.Append("</td>");
            sb.Append("</tr>");
            sb.Append("<tr>");
            sb.Append("<td colspan='2' valign='top' style='padding-top: 10px;'>");
            sb.Append("<table width='100%' cellspacing='0' cellpadding='0' border='0'>");
            sb.Append("<tbody>");
            sb.Append("<tr>");
            sb.Append("<td valign='top' style='font: normal 16px arial; line-height: 19px; color: #805e28; text-align: left; padding-right: 30px; padding-left: 30px;'>");
            sb.Append("<table width='100%' cellspacing='0' cellpadding='0' border='0'>");
            sb.Append("<tbody>");
            sb.Append("<tr>");
            sb.Append("<td valign='top' style='font: normal 16px arial; line-height: 19px; color: #51505d; text-align: left; padding-top: 6px; padding-bottom: 8px;'>");
            sb.Append("<b>Warm Regards,</b><br /><b>Team Delta Forum</b>");
            sb.Append("</td>");
            sb.Append("</tr>");
            sb.Append("</tbody>");
            sb.Append("</table>");
            sb.Append("</td>");
            sb.Append("</tr>");
            sb.Append("<tr>");
            sb.Append("<td>");
            sb.Append("<div style='background: #000000; background: #ee3224; color: #fff; text-align: center; font-family: Verdana, Arial, Helvetica, sans-serif; font-size: 13px;'>");
            sb.Append("<h2 style='color: #fff; font: normal 22px/1 Verdana, Helvetica; padding: 8px 0px; text-align: center; margin-bottom: 0;'>");
            sb.Append("<a href='https://test.deltaforum.example/' style='color: #fff; text-decoration: none; font-family: Verdana, Arial, Helvetica, sans-serif; font-size: 13px; display: block; padding: 7px 0;' target='_blank' >www.deltaforum.example</a>");
            sb.Append("</h2>");
            sb.Append("</div>");
            sb.Append("</td>");
            sb.Append("</tr>");
            sb.Append("</tbody>");
            sb.Append("</table>");
            sb.Append("</td>");
            sb.Append("</tr>");
            sb.Append("</tbody>");
            sb.Append("<tbody style='background: #f2f2f2;'>");
            sb.Append("<tr>");
            sb.Append("<td style='color:#808080; display: block; padding: 20px 0; font-size: 13px; text-align: left; font-family: arial;'>");
            sb.Append("Need Help? Call Us at <a style='color: inherit; text-decoration: none;' href='tel:+915550100000'>+91-5550100000</a> Between 09:30 Am - 06:00 Pm");
            sb.Append("</td>");
            sb.Append("<td valign='middle' align='right' style='color: #eb1000; font-family: adobe-clean, Helvetica Neue, Helvetica, Verdana, Arial, sans-serif; font-size: 12px; line-height: 18px; padding-bottom: 0; text-align: right;' >");
            sb.Append("<table align='right' width='auto' border='0' cellpadding='0' cellspacing='0' role='presentation'>");
            sb.Append("<tbody>");
            sb.Append("<tr>");
            sb.Append("<td style='color: #959595; font-family: adobe-clean, Helvetica Neue, Helvetica, Verdana, Arial, sans-serif; font-size: 12px;'>");
            sb.Append("<a href='https://business.facebook.com/to/deltaforum/' target='_blank'> <img alt='Facebook' src='https://test.deltaforum.example/asset/images/email/facebook.png' width='9' height='17' border='0' hspace='0' vspace='0' style='display: block;' class='CToWUd' data-bit='iit' /> </a>");
            sb.Append("</td>");
            sb.Append("<td width='36' style='width: 30px;'></td>");
            sb.Append("<td style='color: #959595; font-family: adobe-clean, Helvetica Neue, Helvetica, Verdana, Arial, sans-serif; font-size: 12px;'>");
            sb.Append("<a href='https://twitter.com/deltaforum' target='_blank'> <img alt='Twitter' src='https://test.deltaforum.example/asset/images/email/twitter.png' width='17' height='auto' border='0' hspace='0' vspace='0' style='display: block;' class='CToWUd' data-bit='iit' /> </a>");
            sb.Append("</td>");
            sb.Append("<td width='36' style='width: 30px;'></td>");
            sb.Append("<td style='color: #959595; font-family: adobe-clean, Helvetica Neue, Helvetica, Verdana, Arial, sans-serif; font-size: 12px;'>");
            sb.Append("<a href='https://www.instagram.com/deltaforum/' target='_blank'><img alt='Instagram' src='https://test.deltaforum.example/asset/images/email/instagram.png' width='17' height='auto' border='0' hspace='0' vspace='0' style='display: block;' class='CToWUd' data-bit='iit' /> </a>");
            sb.Append("</td>");
            sb.Append("<td width='36' style='width: 30px;'></td>");
            sb.Append("<td style='color: #959595; font-family: adobe-clean, Helvetica Neue, Helvetica, Verdana, Arial, sans-serif; font-size: 12px;'>");
            sb.Append("<a href='https://www.linkedin.com/company/deltaforum' target='_blank'> <img alt='Youtube' src='https://test.deltaforum.example/asset/images/email/linkedin.png' width='23' height='' border='0' hspace='0' vspace='0' style='display: block;' class='CToWUd' data-bit='iit' /> </a>");
            sb.Append("</td>");
            sb.Append("</tr>");
            sb.Append("</tbody>");
            sb.Append("</table>");
            sb.Append("</td>");
            sb.Append("</tr>");
            sb.Append("</tbody>");
            sb.Append("</table>");
            sb.Append("</td>");
            sb.Append("</tr>");
            sb.Append("</tbody>");
            sb.Append("</table>");

            // The string is handed back to SendMailToUser as the mail body.
            return sb.ToString();
        }
    }
}
