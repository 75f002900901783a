/*
 * Builds the home page. On the first request it loads banners, testimonials, client logos and one
 * combined forum-session data set from data-access objects, binds each to a repeater, and hides
 * the matching section when its source has no rows. Upcoming sessions are turned into an HTML
 * string, grouped four per slide, and written to a literal. The same data set's second to fourth
 * tables feed the analysis, podcast and best-selling report repeaters. A report command stores the
 * chosen report in session state and redirects to payment. The subscribe button saves the footer
 * email, sends an HTML welcome mail and shows the outcome in a literal.
 */
using Component;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace CyleVio
{
    /// <summary>
    /// Code-behind page. ASP.NET fills the protected control fields below from the controls with
    /// matching IDs in the markup, so renaming a field means renaming the markup control too.
    /// </summary>
    public class index : System.Web.UI.Page
    {
        /// <summary>
        /// Each Pnl field wraps one home-page section. The binding methods set its Visible flag so
        /// that a section with no data renders no markup at all.
        /// </summary>
        protected HtmlGenericControl PnlHomePageBanner;
        protected Repeater RptrHomePageBanner;
        protected HtmlGenericControl PnlTestinomial;
        protected Repeater RptrTestinomial;
        protected HtmlGenericControl PnlClient;
        protected Repeater RptrClient;
        protected HtmlGenericControl PnlExplore;
        protected HtmlGenericControl PnlForumSession;
        /// <summary>
        /// Gets raw HTML built by hand in BindTop3ActiveUpcomingForumSessionsByDisplayOnHome rather
        /// than a repeater binding, so its markup structure lives in that method.
        /// </summary>
        protected Literal ltrUpCommingEvents;
        protected HtmlGenericControl PnlAnalysis;
        protected Repeater RptrAnalysis;
        protected HtmlGenericControl PnlPodcast;
        protected Repeater RptrPodcast;
        protected HtmlGenericControl PnlBestSellingReport;
        protected Repeater RptrBestSellingReport;
        /// <summary>
        /// Subscribe controls. A save happens only when txtEmailID is empty and the footer box has
        /// text; litMsg shows the result.
        /// </summary>
        protected UpdatePanel UpdtPnlForSubscribe;
        protected Panel PnlForSubscribe;
        protected TextBox txtEmailIDSubscribeFooter;
        protected TextBox txtEmailID;
        protected Button btnSubmitSubscribe;
        protected Literal litMsg;
        /// <summary>
        /// Bound to the same table as RptrClient, so each logo row is rendered by both repeaters.
        /// </summary>
        protected Repeater RptrClientData;

        /// <summary>
        /// Used only by SendMailToUser, to publish mail errors that are caught there and not
        /// rethrown.
        /// </summary>
        Utility.ManageException ObjEx = new Utility.ManageException();

        /// <summary>
        /// Data-access objects live as long as the page instance. ObjForumSessions has its filter
        /// properties set just before it is queried.
        /// </summary>
        BannerData ObjBannerData = new BannerData();
        TestimonialData ObjTestimonialData = new TestimonialData();
        ClientLogo ObjClientLogo = new ClientLogo();
        ForumSessions ObjForumSessions = new ForumSessions();

        protected void Page_Load(object sender, EventArgs e)
        {
            // Binding runs only on the initial request, so a postback from the subscribe button or
            // a report command does not query the data again.
            if (!IsPostBack)
            {
                BindAllActiveBannerForFrontEnd();
                BindTop5ActiveTestimonialByDisplayOnHome();
                BindTop25ActiveClientLogoByDisplayOnHome();
                BindTop3ActiveUpcomingForumSessionsByDisplayOnHome();
            }
            // Added on every request, including postbacks. If the client function
            // PageCheckSubscribe returns false, the browser cancels the click and no postback is
            // sent.
            btnSubmitSubscribe.Attributes.Add("OnClick", "return PageCheckSubscribe();");
        }

        /// <summary>
        /// Binds the banner repeater from the first table of the returned data set. The data set
        /// must contain at least one table, because Tables[0] is indexed without a check.
        /// </summary>
        private void BindAllActiveBannerForFrontEnd()
        {
            DataSet ds = ObjBannerData.SelectAllActiveBannerForFrontEnd();

            // With zero rows, both the repeater and its wrapping panel are hidden, so no empty
            // banner container is sent to the browser.
            if (ds.Tables[0].Rows.Count > 0)
            {
                RptrHomePageBanner.DataSource = ds.Tables[0];
                RptrHomePageBanner.DataBind();
                RptrHomePageBanner.Visible = true;
                PnlHomePageBanner.Visible = true;
            }
            else
            {
                RptrHomePageBanner.Visible = false;
                PnlHomePageBanner.Visible = false;
            }
            // The data set is not needed after DataBind has built the repeater items, so it is
            // released here.
            ds.Dispose();
            ds.Clear();
        }

        /// <summary>
        /// Same pattern as the banner binding, applied to testimonials: bind and show the section
        /// when the first table has rows, otherwise hide it.
        /// </summary>
        private void BindTop5ActiveTestimonialByDisplayOnHome()
        {
            DataSet ds = ObjTestimonialData.SelectTop5ActiveTestimonialByDisplayOnHome();

            if (ds.Tables[0].Rows.Count > 0)
            {
                RptrTestinomial.DataSource = ds.Tables[0];
                RptrTestinomial.DataBind();
                RptrTestinomial.Visible = true;
                PnlTestinomial.Visible = true;
            }
            else
            {
                RptrTestinomial.Visible = false;
                PnlTestinomial.Visible = false;
            }
            ds.Dispose();
            ds.Clear();
        }

        /// <summary>
        /// Binds the client logos to two repeaters from the same table. The else branch hides
        /// RptrClient and the panel that wraps the section.
        /// </summary>
        private void BindTop25ActiveClientLogoByDisplayOnHome()
        {
            DataSet ds = ObjClientLogo.SelectTop25ActiveClientLogoByDisplayOnHome();

            if (ds.Tables[0].Rows.Count > 0)
            {
                RptrClient.DataSource = ds.Tables[0];
                RptrClient.DataBind();
                RptrClient.Visible = true;

                RptrClientData.DataSource = ds.Tables[0];
                RptrClientData.DataBind();
                RptrClientData.Visible = true;
                PnlClient.Visible = true;
            }
            else
            {
                RptrClient.Visible = false;
                PnlClient.Visible = false;
            }
            ds.Dispose();
            ds.Clear();
        }

        /// <summary>
        /// Chooses an audience filter from session state, then makes one call that returns four
        /// tables, read by index as: upcoming sessions, analysis, podcasts and best-selling
        /// reports. Each table drives its own section's visibility.
        /// </summary>
        private void BindTop3ActiveUpcomingForumSessionsByDisplayOnHome()
        {
            // A logged-in visitor is detected by CustomerID in session. That visitor gets filter
            // value 0 and their CustomerType in UpdatedBy; anonymous visitors get 1 and an empty
            // string. CustomerType must be in session whenever CustomerID is, or the ToString call
            // throws.
            if (Session["CustomerID"] != null)
            {
                ObjForumSessions.DisplayForUserOrPublic = 0;
                ObjForumSessions.UpdatedBy = Session["CustomerType"].ToString();
            }
            else
            {
                ObjForumSessions.DisplayForUserOrPublic = 1;
                ObjForumSessions.UpdatedBy = "";
            }
            DataSet ds = ObjForumSessions.SelectTop3ActiveUpcomingForumSessionsByDisplayOnHome();
            // The check only covers a result with no tables. When any table is present, the code
            // reads indices 1 to 3 directly, so the call must return all four tables.
            if (ds.Tables.Count > 0)
            {
                if (ds.Tables[0].Rows.Count > 0)
                {
                    System.Text.StringBuilder stbUpCommingEvents = new System.Text.StringBuilder();
                    PnlForumSession.Visible = true;
                    stbUpCommingEvents.Append("<div class='owl-carousel SessionsSlider owl-theme'>");
                    // Rows are grouped into slides of four. With 6 rows: i=0 opens the first
                    // group, i=3 closes it (3 % 4 == 3), i=4 opens the second group, and i=5
                    // closes it because it is the last row. The result is slides of 4 and 2 items
                    // inside one carousel div.
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        if (i % 4 == 0)
                        {
                            stbUpCommingEvents.Append("<div class='owl_data'>");
                        }
                        stbUpCommingEvents.Append("<div class='RptCnmSwnWeNswn'>");
                        stbUpCommingEvents.Append("<span> Webinar </span>");
                        stbUpCommingEvents.Append("<h5>" + ds.Tables[0].Rows[i]["ForumSessionsTitle"]?.ToString() + "</h5>");
                        stbUpCommingEvents.Append("<i>" + ds.Tables[0].Rows[i]["ForumSessionsSpeaker"]?.ToString() + "</i>");
                        // The date column must convert through Convert.ToDateTime; a DBNull value
                        // throws. The format gives the full weekday name, two-digit day, full
                        // month name and four-digit year in the current culture. The link is
                        // rooted by putting "/" in front of the URL column.
                        stbUpCommingEvents.Append("<p>" + Convert.ToDateTime(ds.Tables[0].Rows[i]["ForumSessionsDate"]).ToString("dddd, dd MMMM yyyy") + ", " + ds.Tables[0].Rows[i]["ForumSessionsSmallDescription"]?.ToString() + " <a href='" + "/" + ds.Tables[0].Rows[i]["ForumSessionsTitleUrl"]?.ToString() + "'> More details </a></p>");
                        stbUpCommingEvents.Append("</div>");

                        // Closes a group either after its fourth item or at the final row, so a
                        // partial last slide is still closed.
                        if ((i % 4) == 3 || ds.Tables[0].Rows.Count == (i + 1))
                        {
                            stbUpCommingEvents.Append("</div>");
                        }
                    }
                    // Closes the outer carousel div opened before the loop. This runs only when at
                    // least one row exists.
                    stbUpCommingEvents.Append("</div>");
                    ltrUpCommingEvents.Text = stbUpCommingEvents.ToString();
                }
                else
                {
                    // With no sessions, the literal is cleared and the sessions panel is hidden.
                    ltrUpCommingEvents.Text = "";
                    PnlForumSession.Visible = false;
                }

                // The second table feeds the analysis section.
                if (ds.Tables[1].Rows.Count > 0)
                {
                    RptrAnalysis.DataSource = ds.Tables[1];
                    RptrAnalysis.DataBind();
                    RptrAnalysis.Visible = true;
                    PnlAnalysis.Visible = true;
                }
                else
                {
                    RptrAnalysis.Visible = false;
                    PnlAnalysis.Visible = false;
                }

                // The third table feeds the podcast section.
                if (ds.Tables[2].Rows.Count > 0)
                {
                    RptrPodcast.DataSource = ds.Tables[2];
                    RptrPodcast.DataBind();
                    RptrPodcast.Visible = true;
                    PnlPodcast.Visible = true;
                }
                else
                {
                    RptrPodcast.Visible = false;
                    PnlPodcast.Visible = false;
                }

                // The fourth table feeds the best-selling report section, whose buttons raise
                // RptrBestSellingReport_ItemCommand.
                if (ds.Tables[3].Rows.Count > 0)
                {
                    RptrBestSellingReport.DataSource = ds.Tables[3];
                    RptrBestSellingReport.DataBind();
                    RptrBestSellingReport.Visible = true;
                    PnlBestSellingReport.Visible = true;
                }
                else
                {
                    RptrBestSellingReport.Visible = false;
                    PnlBestSellingReport.Visible = false;
                }

                // The explore panel counts only sessions, analysis and podcasts. The best-selling
                // table does not affect it, so the panel is hidden when only reports have rows.
                if (ds.Tables[0].Rows.Count > 0 || ds.Tables[1].Rows.Count > 0 || ds.Tables[2].Rows.Count > 0)
                    PnlExplore.Visible = true;
                else
                    PnlExplore.Visible = false;
            }
            else
            {
                // When no tables come back, only the best-selling section and the client panel are
                // hidden. The other sections keep the visibility set in the markup.
                RptrBestSellingReport.Visible = false;
                PnlBestSellingReport.Visible = false;
                PnlClient.Visible = false;
            }
            ds.Dispose();
            ds.Clear();
        }

        /// <summary>
        /// Handles commands from the best-selling repeater. The clicked LinkButton's CommandName is
        /// the action and its CommandArgument is the report ID. The ID is parsed before the action
        /// is checked, so any command with a non-numeric argument throws here.
        /// </summary>
        protected void RptrBestSellingReport_ItemCommand(object source, RepeaterCommandEventArgs e)
        {
            BestSellingReportData BestSellingReportDataObj = new BestSellingReportData();
            string strName, strValue;

            LinkButton lnkbtnresult = e.CommandSource as LinkButton;
            strValue = lnkbtnresult.CommandName;
            strName = lnkbtnresult.CommandArgument;

            int BestSellingReportID = Convert.ToInt32(strName);

            // Only "Buy now" loads the report into session. The redirect below runs for every
            // command, so any other command reaches the payment page with whatever report values
            // are already in session.
            if (strValue == "Buy now")
            {
                SqlDataReader dr;
                // e.CommandArgument carries the same argument as the button's CommandArgument, so
                // Id equals BestSellingReportID.
                int Id = Convert.ToInt32(e.CommandArgument);

                BestSellingReportDataObj.BestSellingReportID = Id;
                dr = BestSellingReportDataObj.SelectBestSellingReportDataByBestSellingReportID();
                // Each row read overwrites the four session keys, so if several rows come back the
                // last one wins. If no row comes back, the keys keep their earlier values.
                while (dr.Read())
                {
                    Session["BestSellingReportID"] = dr["BestSellingReportID"].ToString();
                    Session["BestSellingReportTitle"] = dr["BestSellingReportTitle"].ToString();
                    Session["BestSellingReportPrice"] = dr["BestSellingReportPrice"].ToString();
                    Session["BestSellingReportPriceForMember"] = dr["BestSellingReportPriceForMember"].ToString();
                }

                dr.Dispose();
                dr.Close();
            }
            // Passing false means the response is not ended, so the rest of the page lifecycle
            // still runs before the browser follows the redirect.
            Response.Redirect("/payment", false);
        }

        /// <summary>
        /// Saves a newsletter subscription from the footer box, sends the welcome mail on success,
        /// and reports every outcome through litMsg.
        /// </summary>
        protected void btnSubmitSubscribe_Click(object sender, EventArgs e)
        {
            Subscribe ObjSubscribe = new Subscribe();
            int Status = 0;
            try
            {
                // Requires txtEmailID to be empty and the footer box to be non-empty; any other
                // combination shows the enter-email message. TrimStart removes leading whitespace
                // only, not trailing whitespace.
                if (txtEmailID.Text == "" && txtEmailIDSubscribeFooter.Text != "")
                {
                    ObjSubscribe.EmailID = txtEmailIDSubscribeFooter.Text.TrimStart();
                    ObjSubscribe.PostedDate = DateTime.UtcNow;
                    // A status of -1 is treated as already subscribed, and any other value as a
                    // new subscription.
                    Status = ObjSubscribe.SaveNewSubscribeData();
                    if (Status != -1)
                    {
                        // Must run before the footer box is cleared on the next lines, because
                        // SendMailToUser reads the address from that box. Mail failures are caught
                        // inside it, so the thank-you message still appears if sending fails.
                        SendMailToUser();
                        litMsg.Text = "<span class='success_msg'>Thanks for subscribing.</span>";
                        txtEmailIDSubscribeFooter.Text = "";
                    }
                    else
                    {
                        litMsg.Text = "<span class='error_msg'>Already subscribed.</span>";
                        txtEmailIDSubscribeFooter.Text = "";
                    }
                }
                else
                {
                    litMsg.Text = "<span class='error_msg'>Please Enter Email ID</span>";
                }
            }
            catch (Exception ex)
            {
                // Any exception from the save is shown to the visitor as its message text, without
                // the message styling spans.
                litMsg.Text = "Error : " + ex.Message;
            }
            ObjSubscribe = null;
        }

        /// <summary>
        /// Sends the fixed welcome mail to the address typed in the footer box. Errors are logged
        /// through ObjEx and swallowed, so callers never see a mail failure.
        /// </summary>
        private void SendMailToUser()
        {
            Mail ObjMail = new Mail();

            try
            {
                ObjMail.MailTo = txtEmailIDSubscribeFooter.Text;
                ObjMail.Title = "Contoso Forum";
                ObjMail.Subject = "Thank you for signing up to our newsletter";
                ObjMail.Body = GetWelcomeMailBody();
                ObjMail.SendMail();
            }
            catch (Exception ex)
            {
                ObjEx.PublishError("Error in procedure SendMailToUser()", ex);
            }
        }

        /// <summary>
        /// Builds a fixed HTML mail body with no per-user values. It uses nested tables with inline
        /// styles. A grey outer table centres a white inner table whose rows hold, in order: the
        /// address-book note, logo, banner, call and contact row, greeting and message, and the
        /// sign-off with a site link bar. A second grey tbody then holds the help line and social
        /// icons.
        /// </summary>
        private string GetWelcomeMailBody()
        {
            StringBuilder sbBudy = new StringBuilder();

            sbBudy.Append("<table width='100%' cellspacing='0' cellpadding='0' border='0' style='background: #f2f2f2; border-top: 10px solid #f2f2f2;'>");

            sbBudy.Append("<tbody>");

            sbBudy.Append("<tr>");
            sbBudy.Append("<td valign='top' align='center'>");
            // This inner table is limited in width and carries every content row. It stays open
            // until the closing tags near the end of the method.
            sbBudy.Append("<table width='100%' height='100%' cellspacing='0' cellpadding='0' border='0' style='max-width: 650px; background: #fff;'>");
            sbBudy.Append("<tbody style='border: 1px solid #e2e2e2;'>");
            sbBudy.Append("<tr>");
            sbBudy.Append("<td colspan='2' style='text-align: center; font-size: 12px; color: #939598; padding-top: 12px;'>");
            sbBudy.Append("Please add <a style='color: inherit;' target='_blank' href='mailto:digital@contoso-forum.example'>digital@contoso-forum.example</a> to your address book to ensure delivery into your inbox.");
            sbBudy.Append("</td>");
            sbBudy.Append("</tr>");

            sbBudy.Append("<tr>");
            sbBudy.Append("<td colspan='2' valign='top' align='center' style='font: normal 14px arial; padding: 23px 0;'>");
            sbBudy.Append("<a href='https://test.contoso-forum.example' style='outline: none;' target='_blank'>");
            sbBudy.Append("<img src='https://test.contoso-forum.example/asset/images/email/email-logo.png' border='0' alt='Fabrikam' title='test' style='display: block;' class='CToWUd' />");
            sbBudy.Append("</a>");
            sbBudy.Append("</td>");
            sbBudy.Append("</tr>");

            sbBudy.Append("<tr>");
            sbBudy.Append("<td colspan='2' valign='top' style='background: #a0a0a0;'>");
            sbBudy.Append("<a href='https://test.contoso-forum.example' style='outline: none;' target='_blank'>");
            sbBudy.Append("<img src='https://test.contoso-forum.example/asset/images/email/email-banner.jpg' border='0' width='100%' height='215px' alt='' title='' style='display: block; object-fit: cover;' class='CToWUd' data-bit='iit' />");
            sbBudy.Append("</a>");
            sbBudy.Append("</td>");
            sbBudy.Append("</tr>");

            // Nested table holding the phone line and the contact button, each in its own row.
            sbBudy.Append("<tr>");
            sbBudy.Append("<td colspan='2' valign='top' align='center'>");
            sbBudy.Append("<table width='100%' cellpadding='0' cellspacing='0' border='0'>");
            sbBudy.Append("<tbody>");
            sbBudy.Append("<tr>");
            sbBudy.Append("<td valign='top' style='font: normal 16px arial; line-height: 19px; color: #51505d; text-align: center; padding-top: 26px; padding-right: 0; padding-bottom: 0px; padding-left: 0;'>");
            sbBudy.Append("To know more, Call <a style='color: inherit; text-decoration: none;' href='tel:+915550100100'>+91-5550100100</a>");
            sbBudy.Append("</td>");
            sbBudy.Append("</tr>");
            sbBudy.Append("<tr>");
            sbBudy.Append("<td valign='top' style='font: normal 14px arial; line-height: 17px; color: #51505d; text-align: center; padding-top: 12px; padding-right: 0; padding-bottom: 0; padding-left: 0;'>");
            sbBudy.Append("<a href='https://test.contoso-forum.example/contact-us' style='display: inline-block; outline: none; text-decoration: none; color: #fff; background:#f93; padding: 10px 28px; border-radius: 5px;' target='_blank'>Contact Us</a>");
            sbBudy.Append("</td>");
            sbBudy.Append("</tr>");
            sbBudy.Append("</tbody>");
            sbBudy.Append("</table>");
            sbBudy.Append("</td>");
            sbBudy.Append("</tr>");

            // Greeting and welcome text, padded 30px on both sides.
            sbBudy.Append("<tr>");
            sbBudy.Append("<td colspan='2' style='padding-top: 0; padding-right: 30px; padding-bottom: 14px; padding-left: 30px;'>");
            sbBudy.Append("<table width='100%' cellspacing='0' cellpadding='0' border='0'>");
            sbBudy.Append("<tbody>");
            sbBudy.Append("<tr>");
            sbBudy.Append("<td valign='top' style='font: normal 16px arial; line-height: 19px; color: #51505d; text-align: left; padding-top: 40px; padding-bottom: 24px;'>Hi,</td>");
            sbBudy.Append("</tr>");
            sbBudy.Append("<tr>");
            sbBudy.Append("<td valign='top' colspan='2' style='font: normal 16px arial; line-height: 19px; color: #51505d; text-align: left; word-wrap: nornal;'>Thank you for signing up to our newsletter, we’re really excited to welcome you on board! Now that you’re on the list, you’ll be the first to hear about our updates.<br/>If you have any questions, just reply to this email. We’ll be happy to help!</td>");
            sbBudy.Append("</tr>");
            sbBudy.Append("</tbody>");
            sbBudy.Append("</table>");
            sbBudy.Append("</td>");
            sbBudy.Append("</tr>");

            // This row holds a nested table with the sign-off, followed by a second row with the
            // site link bar. That nested table is closed just before the footer tbody starts.
            sbBudy.Append("<tr>");
            sbBudy.Append("<td colspan='2' valign='top' style='padding-top: 10px;'>");
            sbBudy.Append("<table width='100%' cellspacing='0' cellpadding='0' border='0'>");
            sbBudy.Append("<tbody>");
            sbBudy.Append("<tr>");
            sbBudy.Append("<td valign='top' style='font: normal 16px arial; line-height: 19px; color: #805e28; text-align: left; padding-right: 30px; padding-left: 30px;'>");
            sbBudy.Append("<table width='100%' cellspacing='0' cellpadding='0' border='0'>");
            sbBudy.Append("<tbody>");
            sbBudy.Append("<tr>");
            sbBudy.Append("<td valign='top' style='font: normal 16px arial; line-height: 19px; color: #51505d; text-align: left; padding-top: 6px; padding-bottom: 8px;'>");
            sbBudy.Append("<b>Warm Regards,</b><br /><b>Team Contoso Forum</b>");
            sbBudy.Append("</td>");
            sbBudy.Append("</tr>");
            sbBudy.Append("</tbody>");
            sbBudy.Append("</table>");
            sbBudy.Append("</td>");
            sbBudy.Append("</tr>");

            sbBudy.Append("<tr>");
            sbBudy.Append("<td>");
            sbBudy.Append("<div style='background: #000000; background: #ee3224; color: #fff; text-align: center; font-family: Verdana, Arial, Helvetica, sans-serif; font-size: 13px;'>");
            sbBudy.Append("<h2 style='color: #fff; font: normal 22px/1 Verdana, Helvetica; padding: 8px 0px; text-align: center; margin-bottom: 0;'>");
            sbBudy.Append("<a href='https://test.contoso-forum.example/' style='color: #fff; text-decoration: none; font-family: Verdana, Arial, Helvetica, sans-serif; font-size: 13px; display: block; padding: 7px 0;' target='_blank' >");
            sbBudy.Append("www.contoso-forum.example");
            sbBudy.Append("</a>");
            sbBudy.Append("</h2>");
            sbBudy.Append("</div>");
            sbBudy.Append("</td>");
            sbBudy.Append("</tr>");

            sbBudy.Append("</tbody>");
            sbBudy.Append("</table>");
            sbBudy.Append("</td>");
            sbBudy.Append("</tr>");
            sbBudy.Append("</tbody>");

            // Second tbody of the inner white table, with a grey background. It holds the help
            // line in one cell and the social icons in a right-aligned cell.
            sbBudy.Append("<tbody style='background: #f2f2f2;'>");
            sbBudy.Append("<tr>");
            sbBudy.Append("<td style='color:#808080; display: block; padding: 20px 0; font-size: 13px; text-align: left; font-family: arial;'>");
            sbBudy.Append("Need Help? Call Us at <a style='color: inherit; text-decoration: none;' href='tel:+915550100100'>+91-5550100100</a> Between 09:30 Am - 06:00 Pm");
            sbBudy.Append("</td>");
            sbBudy.Append("<td valign='middle' align='right' style='color: #eb1000; font-family: adobe-clean, Helvetica Neue, Helvetica, Verdana, Arial, sans-serif; font-size: 12px; line-height: 18px; padding-bottom: 0; text-align: right;' >");
            // The social links sit in one row, separated by empty spacer cells between each icon
            // cell.
            sbBudy.Append("<table align='right' width='auto' border='0' cellpadding='0' cellspacing='0' role='presentation'>");
            sbBudy.Append("<tbody>");
            sbBudy.Append("<tr>");
            sbBudy.Append("<td style='color: #959595; font-family: adobe-clean, Helvetica Neue, Helvetica, Verdana, Arial, sans-serif; font-size: 12px;'>");
            sbBudy.Append("<a href='https://business.facebook.com/to/000000000000000/' target='_blank'> <img alt='Facebook' src='https://test.contoso-forum.example/asset/images/email/facebook.png' width='9' height='17' border='0' hspace='0' vspace='0' style='display: block;' class='CToWUd' data-bit='iit' /> </a>");
            sbBudy.Append("</td>");
            sbBudy.Append("<td width='36' style='width: 30px;'></td>");
            sbBudy.Append("<td style='color: #959595; font-family: adobe-clean, Helvetica Neue, Helvetica, Verdana, Arial, sans-serif; font-size: 12px;'>");
            sbBudy.Append("<a href='https://twitter.com/contosoforum' target='_blank'> <img alt='Twitter' src='https://test.contoso-forum.example/asset/images/email/twitter.png' width='17' height='auto' border='0' hspace='0' vspace='0' style='display: block;' class='CToWUd' data-bit='iit' /> </a>");
            sbBudy.Append("</td>");
            sbBudy.Append("<td width='36' style='width: 30px;'></td>");
            sbBudy.Append("<td style='color: #959595; font-family: adobe-clean, Helvetica Neue, Helvetica, Verdana, Arial, sans-serif; font-size: 12px;'>");
            sbBudy.Append("<a href='https://www.instagram.com/contosoforum/' target='_blank'><img alt='Instagram' src='https://test.contoso-forum.example/asset/images/email/instagram.png' width='17' height='auto' border='0' hspace='0' vspace='0' style='display: block;' class='CToWUd' data-bit='iit' /> </a>");
            sbBudy.Append("</td>");
            sbBudy.Append("<td width='36' style='width: 30px;'></td>");
            sbBudy.Append("<td style='color: #959595; font-family: adobe-clean, Helvetica Neue, Helvetica, Verdana, Arial, sans-serif; font-size: 12px;'>");
            sbBudy.Append("<a href='https://www.linkedin.com/company/contosoforum' target='_blank'> <img alt='Youtube' src='https://test.contoso-forum.example/asset/images/email/linkedin.png' width='23' height='' border='0' hspace='0' vspace='0' style='display: block;' class='CToWUd' data-bit='iit' /> </a>");
            sbBudy.Append("</td>");
            sbBudy.Append("</tr>");
            sbBudy.Append("</tbody>");
            sbBudy.Append("</table>");
            sbBudy.Append("</td>");
            sbBudy.Append("</tr>");
            sbBudy.Append("</tbody>");
            sbBudy.Append("</table>");
            sbBudy.Append("</td>");
            sbBudy.Append("</tr>");

            // Closes the outer grey table opened at the start, so the returned string is a single,
            // complete table element.
            sbBudy.Append("</tbody>");
            sbBudy.Append("</table>");

            return sbBudy.ToString();
        }

    }
}
