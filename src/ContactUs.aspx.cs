/*
 * Serves a contact page. On first load it reads one CMS record and fills the title, optional
 * banners, body HTML and head meta tags from it. On a posted enquiry it checks the form, stores
 * the enquiry, mails the site and the visitor, then redirects. Page_Load hands the reader to
 * filldata, which calls AddMetaTags once per row. btnNormalinquiry_Click fills the shared Contact
 * object and saves it; only on a save status other than -1 does it call SendMailToAdmin and
 * SendMailToUser, whose body builders read the form controls directly, and then it clears those
 * controls and redirects.
 */
using Component;
using System;
using System.Data.SqlClient;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Utility;
namespace CyleVio
{
    /// <summary>
    /// Code-behind page: the protected fields below are wired to markup controls by matching ID, so
    /// renaming a field needs the same ID change in the markup.
    /// </summary>
    public class ContactUs : System.Web.UI.Page
    {
        #region --------------VARIABLE DECLARATIONS--------------

        #region Page Controls

        /// <summary>
        /// Wraps both banner literals; filldata makes it visible only when the record has a small
        /// or a large image.
        /// </summary>
        protected HtmlGenericControl PnlBannerData;
        protected Literal ltrBanner1;
        protected Literal ltrBanner2;
        protected Panel PanelNormalinquiry;
        protected UpdatePanel UpdatePanelNormalinquiry;
        protected Literal ltrTitle;
        protected TextBox txtNormalEnquiryName;
        protected TextBox txtNormalEnquiryCompanyName;
        protected TextBox txtNormalEnquiryEmail;
        /// <summary>
        /// Not one of the enquiry values: the click handler goes on only when this box is empty,
        /// and its content is never saved or mailed.
        /// </summary>
        protected TextBox txtMainEmail1;
        protected TextBox txtNormalEnquiryPhone;
        /// <summary>
        /// The six topic boxes are read in this order to build the comma-separated enquiry type,
        /// and ChkSelectAll overrides all of them.
        /// </summary>
        protected HtmlInputCheckBox ChkCXOForumMembership;
        protected HtmlInputCheckBox ChkCustomizedResearch;
        protected HtmlInputCheckBox ChkBenchmarkingAndCasestudies;
        protected HtmlInputCheckBox ChkSponsorshipsAndAdvertisements;
        protected HtmlInputCheckBox ChkCareers;
        protected HtmlInputCheckBox ChkLimitedPreview;
        protected HtmlInputCheckBox ChkSelectAll;
        protected HtmlTextArea textarea1;
        protected Button btnNormalinquiry;
        protected RightSideBannerUserControlBottom RightBannerBottom1;
        protected Literal ltrData;

        #endregion

        #region Global Variables

        /// <summary>
        /// A new page instance is created for each request, so these helpers, and ObjContact in
        /// particular, start fresh on every postback and carry nothing between submissions.
        /// </summary>
        ManageException ObjEx = new ManageException();
        Contact ObjContact = new Contact();
        CMSData ObjCMSData = new CMSData();
        /// <summary>
        /// Only holds the reader between Page_Load and filldata; filldata's parameter of the same
        /// name shadows it.
        /// </summary>
        SqlDataReader SqlReader;


        #endregion

        #endregion

        #region --------------EVENTS------------------


        #region -------------PAGE LOAD-------------

        protected void Page_Load(object sender, EventArgs e)
        {
            // CMS content is loaded only on the first request; on postbacks the literals rely on
            // view state to keep the text set here.
            if (!IsPostBack)
            {

                // Selects the CMS record with ID 8; the returned reader is consumed and released
                // by filldata.
                ObjCMSData.CMSID = 8;
                SqlReader = ObjCMSData.SelectCMSDataByCMSID();
                filldata(SqlReader);
            }
            // Runs on every request, postbacks included, so the client check stays wired. The
            // browser runs PageCheckNormalEnquiryMaster first, and a false return cancels the
            // postback, so btnNormalinquiry_Click is reached only when that script returns true;
            // the server still rechecks the required fields itself.
            btnNormalinquiry.Attributes.Add("OnClick", "return PageCheckNormalEnquiryMaster();");

        }

        /// <summary>
        /// Copies every row of the reader into the page, and each row overwrites the previous one,
        /// so with several rows the last row's values win. With no rows the controls keep their
        /// markup defaults and no meta tags are set.
        /// </summary>
        private void filldata(SqlDataReader SqlReader)
        {
            while (SqlReader.Read())
            {

                // The title prefers CMSTitleURL and falls back to CMSTitle only when CMSTitleURL
                // is an empty string; a DBNull column also gives an empty string through ToString,
                // so it falls back too.
                if (SqlReader["CMSTitleURL"].ToString() != "") ltrTitle.Text = SqlReader["CMSTitleURL"].ToString();
                else ltrTitle.Text = SqlReader["CMSTitle"].ToString();

                // Banner markup is assembled from raw column values, with the SmallImg file name
                // appended to a fixed image folder and Banner1Heading and Banner1Punchline as the
                // text. With no SmallImg the literal is left as it was.
                if (SqlReader["SmallImg"].ToString() != "") ltrBanner1.Text = "<div class='BnrAbtMvrAbtMbr'> <div class='BnrAbtmnvrSwnAtrrMvr'><img src='/GalveNex/PageBannerImage/" + SqlReader["SmallImg"].ToString() + "' title='" + SqlReader["CMSTitle"].ToString() + "' alt='" + SqlReader["CMSTitleURL"].ToString() + "'/></div> <div class='SwnAbtMnrPsbam'> <h2>" + SqlReader["Banner1Heading"].ToString() + "</h2><p>" + SqlReader["Banner1Punchline"].ToString() + "</p></div> </div>";

                // Same layout as the first banner, but keyed on LargeImg and using the Banner2
                // heading and punchline.
                if (SqlReader["LargeImg"].ToString() != "") ltrBanner2.Text = "<div class='BnrAbtMvrAbtMbr'> <div class='BnrAbtmnvrSwnAtrrMvr'><img src='/GalveNex/PageBannerImage/" + SqlReader["LargeImg"].ToString() + "' title='" + SqlReader["CMSTitle"].ToString() + "' alt='" + SqlReader["CMSTitleURL"].ToString() + "'/></div> <div class='SwnAbtMnrPsbam'> <h2>" + SqlReader["Banner2Heading"].ToString() + "</h2><p>" + SqlReader["Banner2Punchline"].ToString() + "</p></div> </div>";

                // For example, SmallImg 'a.jpg' with an empty LargeImg shows the panel with only
                // the first banner filled, while both empty hides the panel.
                if (SqlReader["SmallImg"].ToString() != "" || SqlReader["LargeImg"].ToString() != "") PnlBannerData.Visible = true;
                else PnlBannerData.Visible = false;

                // Descriptions is assigned as is, so the stored value is rendered as page HTML
                // rather than as text.
                ltrData.Text = SqlReader["Descriptions"].ToString();

                // Called once per row, so later rows replace earlier meta values; the schema
                // script behaves differently, see AddMetaTags.
                AddMetaTags(SqlReader["MetaTitle"].ToString(), SqlReader["MetaKeywords"].ToString(), SqlReader["MetaDescriptions"].ToString(), SqlReader["MetaSchema"].ToString());


            }
            // The reader is released here, after the loop, so no caller may read from it
            // afterwards.
            SqlReader.Dispose();
            SqlReader.Close();
        }
        #endregion

        #region -----------FOR NORMAL INQUIRY---------

        /// <summary>
        /// Server-side gate: name, email, phone and message must all be non-empty and txtMainEmail1
        /// must be empty, otherwise the click returns with no message. Company name and the topic
        /// boxes are optional. The checks use the raw text, so a field of only spaces passes here
        /// but is then stored through TrimStart as an empty string.
        /// </summary>
        protected void btnNormalinquiry_Click(object sender, EventArgs e)
        {
            if ((txtMainEmail1.Text == "") && (txtNormalEnquiryName.Text != "") && (txtNormalEnquiryEmail.Text != "") && (txtNormalEnquiryPhone.Text != "") && (textarea1.Value != ""))
            {
                // Only assigned inside the try; the mail, message and redirect steps all depend on
                // it.
                int SaveStatus;

                // A letter of either case marks the phone as invalid. If it matches, the enquiry is
                // dropped as silently as a missing field. Digits, spaces, "+" and "-" pass.
                bool HasAlphabets = Regex.IsMatch(txtNormalEnquiryPhone.Text.TrimStart(), "[A-Za-z]");

                if (!HasAlphabets)
                {
                    try
                    {
                        // Kept in a local rather than only on ObjContact because the same string
                        // is passed to SendMailToAdmin; it stays empty when no topic is ticked.
                        string AllEnquiryType = "";
                        // Only leading spaces are removed from these values and trailing spaces
                        // remain; the message is stored untrimmed.
                        ObjContact.FullName = txtNormalEnquiryName.Text.TrimStart();
                        ObjContact.CompanyName = txtNormalEnquiryCompanyName.Text.TrimStart();
                        ObjContact.PhoneNo = txtNormalEnquiryPhone.Text.TrimStart();
                        ObjContact.EmailID = txtNormalEnquiryEmail.Text.TrimStart();
                        ObjContact.Message = textarea1.Value;
                        // Select-all wins over the single boxes and stores a fixed list of all six
                        // topics, whatever the other boxes say.
                        if (ChkSelectAll.Checked == true)
                        {
                            ObjContact.EnquiryType = AllEnquiryType = "CXO Forum Membership, Customized Research, Benchmarking & Case studies, Sponsorships & Advertisements, Careers, Limited Preview";
                        }
                        else
                        {
                            // Each ticked box appends its label, adding ', ' only when something
                            // came before it. For example, ticking Customized Research and Careers
                            // gives 'Customized Research, Careers'; the order follows these
                            // blocks, not the order of clicking.
                            if (ChkCXOForumMembership.Checked == true)
                            {
                                AllEnquiryType = "CXO Forum Membership";
                            }
                            if (ChkCustomizedResearch.Checked == true)
                            {
                                if (AllEnquiryType != "")
                                {
                                    AllEnquiryType += ", " + "Customized Research";
                                }
                                else
                                {
                                    AllEnquiryType = "Customized Research";
                                }
                            }
                            if (ChkBenchmarkingAndCasestudies.Checked == true)
                            {
                                if (AllEnquiryType != "")
                                {
                                    AllEnquiryType += ", " + "Benchmarking & Case studies";
                                }
                                else
                                {
                                    AllEnquiryType = "Benchmarking & Case studies";
                                }
                            }
                            if (ChkSponsorshipsAndAdvertisements.Checked == true)
                            {
                                if (AllEnquiryType != "")
                                {
                                    AllEnquiryType += ", " + "Sponsorships & Advertisements";
                                }
                                else
                                {
                                    AllEnquiryType = "Sponsorships & Advertisements";
                                }
                            }
                            if (ChkCareers.Checked == true)
                            {
                                if (AllEnquiryType != "")
                                {
                                    AllEnquiryType += ", " + "Careers";
                                }
                                else
                                {
                                    AllEnquiryType = "Careers";
                                }
                            }
                            if (ChkLimitedPreview.Checked == true)
                            {
                                if (AllEnquiryType != "")
                                {
                                    AllEnquiryType += ", " + "Limited Preview";
                                }
                                else
                                {
                                    AllEnquiryType = "Limited Preview";
                                }
                            }
                            ObjContact.EnquiryType = AllEnquiryType;
                        }

                        // The full request URL, query string included, is saved as the page the
                        // enquiry came from.
                        ObjContact.PageName = HttpContext.Current.Request.Url.AbsoluteUri;
                        // Stored in UTC, not in server local time.
                        ObjContact.PostedDate = DateTime.UtcNow;






                        // A return of -1 is treated as a failed save, and any other value counts
                        // as success.
                        SaveStatus = ObjContact.SaveNewEnquiry();

                        // On -1 nothing is mailed, no message is set and the filled form is shown
                        // again unchanged.
                        if (SaveStatus != -1)
                        {
                            // The two mails must go before the text boxes are cleared below.
                            // GetAdminMailBody and GetUserMailBody read the name, email, phone, company and
                            // message straight from the controls, so clearing them first would
                            // send empty mails.
                            SendMailToAdmin(AllEnquiryType);
                            SendMailToUser();
                            txtNormalEnquiryName.Text = "";
                            txtNormalEnquiryCompanyName.Text = "";
                            txtNormalEnquiryEmail.Text = "";
                            txtNormalEnquiryPhone.Text = "";
                            textarea1.Value = "";


                            // Set before redirecting so the text survives into the next request
                            // through session state.
                            Session["Frontmsg"] = "We appreciate you for contacting us. We have taken due note of your query and shall revert back soon.";
                            // The false argument lets the request keep running instead of ending
                            // it with a ThreadAbortException, which the catch below would
                            // otherwise trap and log as an error after a successful save.
                            Response.Redirect("/thank-you", false);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Failures in reading the controls, saving or redirecting are logged and
                        // swallowed; the visitor gets no message and the form keeps its values.
                        // Mail failures never reach here, because both senders catch their own.
                        ObjEx.PublishError("Error in procedure SaveData()", ex);
                    }
                }
            }
        }
        /// <summary>
        /// Sends the enquiry details to the site; unlike SendMailToUser, no MailTo is set here. A
        /// failure is logged and swallowed, so SendMailToUser still runs and the saved enquiry
        /// stands.
        /// </summary>
        private void SendMailToAdmin(string AllEnquiryType)
        {
            Mail ObjMail = new Mail();
            try
            {
                ObjMail.Title = "DALTAVO";
                ObjMail.Subject = "Contact us enquiry";
                // The body is built inside the try, so an error while building it is caught and
                // logged by the same handler.
                ObjMail.Body = GetAdminMailBody(AllEnquiryType);
                ObjMail.SendMail();
            }
            catch (Exception ex)
            {
                ObjEx.PublishError("Error in procedure SendMailToAdmin()", ex);
            }
        }
        /// <summary>
        /// Builds the body from the current control values, so it must run before the click handler
        /// clears them. It uses the raw control text, not the trimmed values saved on ObjContact.
        /// Every free-text value is HTML-encoded, so input such as '&lt;b&gt;' shows as text, while
        /// AllEnquiryType goes in unencoded because it is built only from the fixed topic labels.
        /// </summary>
        private string GetAdminMailBody(string AllEnquiryType)
        {





            StringBuilder strContent = new StringBuilder();
            strContent.Append("<html xmlns='https://www.w3.org/1999/xhtml'>");
            strContent.Append("<head>");
            strContent.Append("<meta http-equiv='Content-Type' content='text/html; charset=iso-8859-1' />");
            strContent.Append("<title>User Details of Contact Page</title>");
            strContent.Append("</head>");
            strContent.Append("<body>");
            strContent.Append("<div style='padding-top:0px; background-color:#fff; width: 900px; margin:0 auto; border:1px solid #203266; margin-top: 30px;font-family:Verdana, Arial, Helvetica, sans-serif;font-size:13px;'>");
            strContent.Append("<div style='background: #000;border-left:solid #666 5px;border-right:solid #666 5px;box-shadow: 0px 5px 20px 0px #888888;color:#fff;'><h2 style='text-transform: uppercase;color: #fff;margin: 0 0 30px 0;letter-spacing: 4px;font: normal 22px/1 Verdana, Helvetica;position: relative;padding:8px 0px 8px 20px;'>Contact Us Enquiry : Visitor Details</h2></div>");
            strContent.Append("<table width='80%' border='0' cellspacing='10' cellpadding='10'>");
            strContent.Append("<tr>");
            strContent.Append("<td style='font-family:Verdana, Arial, Helvetica, sans-serif;font-size:13px; padding-left:15px;'>Dear Sir/Mam,</td>");
            strContent.Append("</tr>");
            strContent.Append("<tr>");
            strContent.Append("<td style='font-family:Verdana, Arial, Helvetica, sans-serif;font-size:13px;'>");
            strContent.Append("<table cellpadding='5' cellspacing='5' width='100%'>");
            strContent.Append("<tr style='font-family:Verdana, Arial, Helvetica, sans-serif;font-size:13px;'>");
            // Each row is label, colon, value; the 23, 2 and 75 percent widths are set only on
            // this first row, and the later rows follow its columns.
            strContent.Append("<td width='23%' style='font-family:Verdana, Arial, Helvetica, sans-serif;font-size:13px;'>Full Name</td>");
            strContent.Append("<td width='2%' style='font-family:Verdana, Arial, Helvetica, sans-serif;font-size:13px;'>:</td>");
            strContent.Append("<td width='75%' style='font-family:Verdana, Arial, Helvetica, sans-serif;font-size:13px;'>" + HttpUtility.HtmlEncode(txtNormalEnquiryName.Text) + "</td>");
            strContent.Append("</tr>");
            strContent.Append("<tr style='font-family:Verdana, Arial, Helvetica, sans-serif;font-size:13px;'>");
            strContent.Append("<td style='font-family:Verdana, Arial, Helvetica, sans-serif;font-size:13px;'>Email ID</td>");
            strContent.Append("<td style='font-family:Verdana, Arial, Helvetica, sans-serif;font-size:13px;'>:</td>");
            strContent.Append("<td style='font-family:Verdana, Arial, Helvetica, sans-serif;font-size:13px;'>" + HttpUtility.HtmlEncode(txtNormalEnquiryEmail.Text) + "</td>");
            strContent.Append("</tr>");
            strContent.Append("<tr style='font-family:Verdana, Arial, Helvetica, sans-serif;font-size:13px;'>");
            strContent.Append("<td style='font-family:Verdana, Arial, Helvetica, sans-serif;font-size:13px;'>Mobile Number</td>");
            strContent.Append("<td style='font-family:Verdana, Arial, Helvetica, sans-serif;font-size:13px;'>:</td>");
            strContent.Append("<td style='font-family:Verdana, Arial, Helvetica, sans-serif;font-size:13px;'>" + HttpUtility.HtmlEncode(txtNormalEnquiryPhone.Text) + "</td>");
            strContent.Append("</tr>");
            strContent.Append("<tr style='font-family:Verdana, Arial, Helvetica, sans-serif;font-size:13px;'>");
            strContent.Append("<td style='font-family:Verdana, Arial, Helvetica, sans-serif;font-size:13px;'>Company Name</td>");
            strContent.Append("<td style='font-family:Verdana, Arial, Helvetica, sans-serif;font-size:13px;'>:</td>");
            strContent.Append("<td style='font-family:Verdana, Arial, Helvetica, sans-serif;font-size:13px;'>" + HttpUtility.HtmlEncode(txtNormalEnquiryCompanyName.Text) + "</td>");
            strContent.Append("</tr>");
            strContent.Append("<tr style='font-family:Verdana, Arial, Helvetica, sans-serif;font-size:13px;'>");
            strContent.Append("<td style='font-family:Verdana, Arial, Helvetica, sans-serif;font-size:13px;'>Enquiry Type</td>");
            strContent.Append("<td style='font-family:Verdana, Arial, Helvetica, sans-serif;font-size:13px;'>:</td>");
            // Empty when no topic box was ticked, which leaves this cell blank.
            strContent.Append("<td style='font-family:Verdana, Arial, Helvetica, sans-serif;font-size:13px;'>" + AllEnquiryType + "</td>");
            strContent.Append("</tr>");
            strContent.Append("<tr style='font-family:Verdana, Arial, Helvetica, sans-serif;font-size:13px;'>");
            strContent.Append("<td style='font-family:Verdana, Arial, Helvetica, sans-serif;font-size:13px;'>Message</td>");
            strContent.Append("<td style='font-family:Verdana, Arial, Helvetica, sans-serif;font-size:13px;'>:</td>");
            strContent.Append("<td style='font-family:Verdana, Arial, Helvetica, sans-serif;font-size:13px;'>" + HttpUtility.HtmlEncode(textarea1.Value) + "</td>");
            strContent.Append("</tr>");
            strContent.Append("<tr>");
            strContent.Append("<td style='font-family:Verdana, Arial, Helvetica, sans-serif;font-size:13px;'></td>");
            strContent.Append("</tr>");
            strContent.Append("<tr>");
            // Signs off with the visitor's own name, encoded again.
            strContent.Append("<td style='font-family:Verdana, Arial, Helvetica, sans-serif;font-size:13px;'>Warm Regards,<br>" + HttpUtility.HtmlEncode(txtNormalEnquiryName.Text) + "</td>");
            strContent.Append("</tr>");
            strContent.Append("<tr>");
            strContent.Append("<td style='font-family:Verdana, Arial, Helvetica, sans-serif;font-size:13px;'></td>");
            strContent.Append("</tr>");
            strContent.Append("</table>");
            strContent.Append(" </td>");
            strContent.Append("</tr>");
            strContent.Append("</table>");
            strContent.Append("<div style='background:#000;border-left:solid #666 5px;border-right:solid #666 5px;color:#000;text-align:center;font-family:Verdana, Arial, Helvetica, sans-serif;font-size:13px;'><h2 style='color:#000;letter-spacing:4px;font:normal 22px/1 Verdana, Arial, Helvetica, sans-serif;padding:8px 0px;text-align:center;'><a href='https://www.daltavo.example/' style='color:#fff;text-decoration:none;font-family:Verdana, Arial, Helvetica, sans-serif;'>www.daltavo.example</a></h2></div>");
            strContent.Append("</div>");
            strContent.Append("</body>");
            strContent.Append("</html>");
            return strContent.ToString();
        }

        /// <summary>
        /// Replies to the address typed into the form, taken unchanged from the text box, so the
        /// server only checked that it was non-empty. Errors are logged and swallowed, so a bad
        /// address leaves the saved enquiry and the redirect in place.
        /// </summary>
        private void SendMailToUser()
        {
            Mail ObjMail = new Mail();
            try
            {
                // The user's mail is sent only after the admin mail, because the click handler
                // calls SendMailToAdmin before this method.
                ObjMail.MailTo = txtNormalEnquiryEmail.Text;
                ObjMail.Title = "DALTAVO";
                ObjMail.Subject = "Thank you for contacting us";
                ObjMail.Body = GetUserMailBody();
                ObjMail.SendMail();
            }
            catch (Exception ex)
            {
                ObjEx.PublishError("Error in procedure SendMailToUser()", ex);
            }
        }

        /// <summary>
        /// Mostly fixed markup: the only visitor value is the name, trimmed of leading spaces and
        /// HTML-encoded. Rows span two columns so that the footer row can put help text on the left
        /// and social icons on the right.
        /// </summary>
        private string GetUserMailBody()
        {


            StringBuilder strContent = new StringBuilder();

            // A grey outer table centres a white inner table of at most 650px, which holds every
            // section below.
            strContent.Append("<table width='100%' cellspacing='0' cellpadding='0' border='0' style='background: #f2f2f2; border-top: 10px solid #f2f2f2;'>");
            strContent.Append("<tbody>");
            strContent.Append("<tr>");
            strContent.Append("<td valign='top' align='center'>");
            strContent.Append("<table width='100%' height='100%' cellspacing='0' cellpadding='0' border='0' style='max-width: 650px; background: #fff;'>");
            strContent.Append("<tbody style='border: 1px solid #e2e2e2;'>");
            strContent.Append("<tr>");
            strContent.Append("<td colspan='2' style='text-align: center; font-size: 12px; color: #939598; padding-top: 12px;'>");
            strContent.Append("Please add <a style='color: inherit;' target='_blank' href='mailto:digital@daltavo.example'>digital@daltavo.example</a> to your address book to ensure delivery into your inbox.");
            strContent.Append("</td>");
            strContent.Append("</tr>");
            strContent.Append("<tr>");
            strContent.Append("<td colspan='2' valign='top' align='center' style='font: normal 14px arial; padding: 23px 0;'>");
            strContent.Append("<a href='https://test.daltavo.example' style='outline: none;' target='_blank'>");
            strContent.Append("<img src='https://test.daltavo.example/asset/images/email/email-logo.png' border='0' alt='Quadavo' title='test' style='display: block;' class='CToWUd' />");
            strContent.Append("</a>");
            strContent.Append("</td>");
            strContent.Append("</tr>");
            strContent.Append("<tr>");
            strContent.Append("<td colspan='2' valign='top' style='background: #a0a0a0;'>");
            strContent.Append("<a href='https://test.daltavo.example' style='outline: none;' target='_blank'>");
            strContent.Append("<img src='https://test.daltavo.example/asset/images/email/email-banner.jpg' border='0' width='100%' height='215px' alt='' title='' style='display: block; object-fit: cover;' class='CToWUd' data-bit='iit' />");
            strContent.Append("</a>");
            strContent.Append("</td>");
            strContent.Append("</tr>");
            strContent.Append("<tr>");
            strContent.Append("<td colspan='2' valign='top' align='center'>");
            strContent.Append("<table width='100%' cellpadding='0' cellspacing='0' border='0'>");
            strContent.Append("<tbody>");
            strContent.Append("<tr>");
            strContent.Append("<td valign='top' style='font: normal 16px arial; line-height: 19px; color: #51505d; text-align: center; padding-top: 26px; padding-right: 0; padding-bottom: 0px; padding-left: 0;'>");
            strContent.Append("To know more, Call <a style='color: inherit; text-decoration: none;' href='tel:+911200000000'>+91-1200000000</a>");
            strContent.Append("</td>");
            strContent.Append("</tr>");
            strContent.Append("<tr>");
            strContent.Append("<td valign='top' style='font: normal 14px arial; line-height: 17px; color: #51505d; text-align: center; padding-top: 12px; padding-right: 0; padding-bottom: 0; padding-left: 0;'>");
            strContent.Append("<a href='https://test.daltavo.example/contact-us' style='display: inline-block; outline: none; text-decoration: none; color: #fff; background:#f93; padding: 10px 28px; border-radius: 5px;' target='_blank'>Contact Us</a>");
            strContent.Append("</td>");
            strContent.Append("</tr>");
            strContent.Append("</tbody>");
            strContent.Append("</table>");
            strContent.Append("</td>");
            strContent.Append("</tr>");
            strContent.Append("<tr>");
            strContent.Append("<td colspan='2' style='padding-top: 0; padding-right: 30px; padding-bottom: 14px; padding-left: 30px;'>");
            strContent.Append("<table width='100%' cellspacing='0' cellpadding='0' border='0'>");
            strContent.Append("<tbody>");
            strContent.Append("<tr>");
            // The one dynamic cell: for example, a name of '  Jo' becomes 'Hi Jo,' because leading
            // spaces are trimmed before encoding.
            strContent.Append("<td valign='top' style='font: normal 16px arial; line-height: 19px; color: #51505d; text-align: left; padding-top: 40px; padding-bottom: 24px;'>Hi " + HttpUtility.HtmlEncode(txtNormalEnquiryName.Text.TrimStart()) + ",</td>");
            strContent.Append("</tr>");
            strContent.Append("<tr>");
            strContent.Append("<td valign='top' colspan='2' style='font: normal 16px arial; line-height: 19px; color: #51505d; text-align: left; word-wrap: nornal;'>We appreciate you for contacting us. We have taken due note of your query and shall revert back soon.</td>");
            strContent.Append("</tr>");
            strContent.Append("</tbody>");
            strContent.Append("</table>");
            strContent.Append("</td>");
            strContent.Append("</tr>");
            strContent.Append("<tr>");
            strContent.Append("<td colspan='2' valign='top' style='padding-top: 10px;'>");
            strContent.Append("<table width='100%' cellspacing='0' cellpadding='0' border='0'>");
            strContent.Append("<tbody>");
            strContent.Append("<tr>");
            strContent.Append("<td valign='top' style='font: normal 16px arial; line-height: 19px; color: #805e28; text-align: left; padding-right: 30px; padding-left: 30px;'>");
            strContent.Append("<table width='100%' cellspacing='0' cellpadding='0' border='0'>");
            strContent.Append("<tbody>");
            strContent.Append("<tr>");
            strContent.Append("<td valign='top' style='font: normal 16px arial; line-height: 19px; color: #51505d; text-align: left; padding-top: 6px; padding-bottom: 8px;'>");
            strContent.Append("<b>Warm Regards,</b><br /><b>Team DALTAVO</b>");
            strContent.Append("</td>");
            strContent.Append("</tr>");
            strContent.Append("</tbody>");
            strContent.Append("</table>");
            strContent.Append("</td>");
            strContent.Append("</tr>");
            strContent.Append("<tr>");
            strContent.Append("<td>");
            strContent.Append("<div style='background: #000000; background: #ee3224; color: #fff; text-align: center; font-family: Verdana, Arial, Helvetica, sans-serif; font-size: 13px;'>");
            strContent.Append("<h2 style='color: #fff; font: normal 22px/1 Verdana, Helvetica; padding: 8px 0px; text-align: center; margin-bottom: 0;'>");
            strContent.Append("<a href='https://test.daltavo.example/' style='color: #fff; text-decoration: none; font-family: Verdana, Arial, Helvetica, sans-serif; font-size: 13px; display: block; padding: 7px 0;' target='_blank' >");
            strContent.Append("www.daltavo.example");
            strContent.Append("</a>");
            strContent.Append("</h2>");
            strContent.Append("</div>");
            strContent.Append("</td>");
            strContent.Append("</tr>");
            strContent.Append("</tbody>");
            strContent.Append("</table>");
            strContent.Append("</td>");
            strContent.Append("</tr>");
            strContent.Append("</tbody>");
            // A second tbody in the inner table forms the grey footer, with the help cell and the
            // icon cell side by side.
            strContent.Append("<tbody style='background: #f2f2f2;'>");

            strContent.Append("<tr>");
            strContent.Append("<td style='color:#808080; display: block; padding: 20px 0; font-size: 13px; text-align: left; font-family: arial;'>");
            strContent.Append("Need Help? Call Us at <a style='color: inherit; text-decoration: none;' href='tel:+911200000000'>+91-1200000000</a> Between 09:30 Am - 06:00 Pm");
            strContent.Append("</td>");
            strContent.Append("<td valign='middle' align='right' style='color: #eb1000; font-family: adobe-clean, Helvetica Neue, Helvetica, Verdana, Arial, sans-serif; font-size: 12px; line-height: 18px; padding-bottom: 0; text-align: right;' >");
            strContent.Append("<table align='right' width='auto' border='0' cellpadding='0' cellspacing='0' role='presentation'>");
            strContent.Append("<tbody>");
            strContent.Append("<tr>");
            strContent.Append("<td style='color: #959595; font-family: adobe-clean, Helvetica Neue, Helvetica, Verdana, Arial, sans-serif; font-size: 12px;'>");
            strContent.Append("<a href='https://business.facebook.com/to/000000000000000/' target='_blank'> <img alt='Facebook' src='https://test.daltavo.example/asset/images/email/facebook.png' width='9' height='17' border='0' hspace='0' vspace='0' style='display: block;' class='CToWUd' data-bit='iit' /> </a>");
            strContent.Append("</td>");
            strContent.Append("<td width='36' style='width: 30px;'></td>");
            strContent.Append("<td style='color: #959595; font-family: adobe-clean, Helvetica Neue, Helvetica, Verdana, Arial, sans-serif; font-size: 12px;'>");
            strContent.Append("<a href='https://twitter.com/daltavo' target='_blank'> <img alt='Twitter' src='https://test.daltavo.example/asset/images/email/twitter.png' width='17' height='auto' border='0' hspace='0' vspace='0' style='display: block;' class='CToWUd' data-bit='iit' /> </a>");
            strContent.Append("</td>");
            strContent.Append("<td width='36' style='width: 30px;'></td>");
            strContent.Append("<td style='color: #959595; font-family: adobe-clean, Helvetica Neue, Helvetica, Verdana, Arial, sans-serif; font-size: 12px;'>");
            strContent.Append("<a href='https://www.instagram.com/daltavo/' target='_blank'><img alt='Instagram' src='https://test.daltavo.example/asset/images/email/instagram.png' width='17' height='auto' border='0' hspace='0' vspace='0' style='display: block;' class='CToWUd' data-bit='iit' /> </a>");
            strContent.Append("</td>");
            strContent.Append("<td width='36' style='width: 30px;'></td>");
            strContent.Append("<td style='color: #959595; font-family: adobe-clean, Helvetica Neue, Helvetica, Verdana, Arial, sans-serif; font-size: 12px;'>");
            strContent.Append("<a href='https://www.linkedin.com/company/daltavo' target='_blank'> <img alt='Youtube' src='https://test.daltavo.example/asset/images/email/linkedin.png' width='23' height='' border='0' hspace='0' vspace='0' style='display: block;' class='CToWUd' data-bit='iit' /> </a>");
            strContent.Append("</td>");
            strContent.Append("</tr>");
            strContent.Append("</tbody>");
            strContent.Append("</table>");
            strContent.Append("</td>");
            strContent.Append("</tr>");
            strContent.Append("</tbody>");
            strContent.Append("</table>");
            strContent.Append("</td>");
            strContent.Append("</tr>");
            strContent.Append("</tbody>");
            strContent.Append("</table>");
            return strContent.ToString();

        }

        #endregion
        #region ------Add Meta Tags-------

        /// <summary>
        /// Writes the record's meta values into head controls of the master page. Each FindControl
        /// result is cast directly, so the master must contain controls with these exact IDs and
        /// types, or the method throws at the first missing one.
        /// </summary>
        private void AddMetaTags(string MetaTitle, string MetaKeywords, string MetaDescriptions, string MetaSchema)
        {
            // MetaTitle feeds the page title, the og title and the twitter title; MetaDescriptions
            // likewise feeds three tags.
            Page.Title = MetaTitle;

            HtmlMeta keyword = (HtmlMeta)Master.FindControl("keywords1");
            keyword.Content = MetaKeywords;

            HtmlMeta description = (HtmlMeta)Master.FindControl("description1");
            description.Content = MetaDescriptions;

            HtmlMeta ogtitle = (HtmlMeta)Master.FindControl("titleOG");
            ogtitle.Content = MetaTitle;

            HtmlMeta ogdescription = (HtmlMeta)Master.FindControl("descriptionOG");
            ogdescription.Content = MetaDescriptions;

            HtmlMeta twitterdescription = (HtmlMeta)Master.FindControl("descriptiontwitter");
            twitterdescription.Content = MetaDescriptions;

            HtmlMeta twittertitle = (HtmlMeta)Master.FindControl("titleTwitter");
            twittertitle.Content = MetaTitle;

            // The canonical link, url and og url all take the full request URL, query string
            // included, so each variant of the URL names itself.
            HtmlLink canonicalurl = (HtmlLink)Master.FindControl("urlCanonical1");
            canonicalurl.Href = Request.Url.AbsoluteUri;

            HtmlMeta actualurl = (HtmlMeta)Master.FindControl("url1");
            actualurl.Content = Request.Url.AbsoluteUri;

            HtmlMeta ogurl = (HtmlMeta)Master.FindControl("urlOG");
            ogurl.Content = Request.Url.AbsoluteUri;
            // Registered under the key 'callfn' with type Page, and a second registration with the
            // same key and type in one request is ignored, so when filldata reads several rows
            // only the first non-empty schema is emitted. The false argument means MetaSchema must
            // carry its own script tags.
            if (MetaSchema != "") ScriptManager.RegisterStartupScript(this, typeof(Page), "callfn", MetaSchema, false);
        }

        #endregion

        #endregion
    }
}
