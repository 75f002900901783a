/*
 * Sends a fixed thank-you email whenever this page is requested without a postback. Page_Load
 * calls SendMailToUser, which fills a Mail object with a set recipient, sender title and subject,
 * takes its HTML body from GetThankYouMailBody, and sends it. Nothing in the message depends on
 * the request, so every GET sends the same email to the same recipient. A failure is logged
 * through ManageException and swallowed, so the page still renders.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Configuration;
using Component;
using System.Data.SqlClient;
using System.Text;
using Utility;

namespace CyleVio
{
    /// <summary>
    /// Page with a single server form and no output of its own; its work is the side effect of
    /// sending mail.
    /// </summary>
    public class MailFormate : System.Web.UI.Page
    {
        protected HtmlForm form1;

        /// <summary>
        /// Error logger used only by the catch in SendMailToUser.
        /// </summary>
        ManageException ObjEx = new ManageException();
        protected void Page_Load(object sender, EventArgs e)
        {
            // Only the first GET sends mail; a postback of form1 sends nothing.
            if (!IsPostBack)
            {
                SendMailToUser();
            }
        }

        /// <summary>
        /// All four properties are set before SendMail. The body is built inside the try, so a
        /// failure while building it is logged the same way as a send failure.
        /// </summary>
        private void SendMailToUser()
        {
            Mail ObjMail = new Mail();

            try
            {
                ObjMail.MailTo = "jane.doe@mail.example";
                ObjMail.Title = "Example Org";
                ObjMail.Subject = "Thank you for signing up to our newsletter";
                ObjMail.Body = GetThankYouMailBody();
                ObjMail.SendMail();
            }
            catch (Exception ex)
            {
                // The exception is not rethrown, so the visitor sees no error and nothing retries
                // the send.
                ObjEx.PublishError("Error in procedure SendMailToUser()", ex);
            }

        }

        /// <summary>
        /// Builds the email body as one HTML string of nested tables with inline styles only, with
        /// no style block or script. Nothing is parameterized: the greeting, phone numbers and
        /// links are all literal text, so every recipient gets identical markup. The layout is an
        /// outer gray table holding a centered white card, with a gray footer section closing the
        /// card.
        /// </summary>
        private string GetThankYouMailBody()
        {
            // Each Append adds one tag or line of text, and tags open and close in strict pairs. A
            // new row needs its tr and td pairs at the same nesting depth as its neighbours.
            StringBuilder Sb = new StringBuilder();

            // Outer full-width gray wrapper; its single centered cell holds the card.
            Sb.Append("<table width='100%' cellspacing='0' cellpadding='0' border='0' style='background: #f2f2f2; border-top: 10px solid #f2f2f2;'>");
            Sb.Append("<tbody>");
            Sb.Append("<tr>");
            Sb.Append("<td valign='top' align='center'>");
            // White card capped at 650px wide. Its first tbody holds the content rows, and a
            // second tbody further down holds the gray footer.
            Sb.Append("<table width='100%' height='100%' cellspacing='0' cellpadding='0' border='0' style='max-width: 650px; background: #fff;'>");
            Sb.Append("<tbody style='border: 1px solid #e2e2e2;'>");
            Sb.Append("<tr>");
            // First row: a small gray line asking the reader to add the sender address to their
            // contacts.
            Sb.Append("<td colspan='2' style='text-align: center; font-size: 12px; color: #939598; padding-top: 12px;'>");
            Sb.Append("Please add <a style='color: inherit;' target='_blank' href='mailto:digital@portal.example'>digital@portal.example</a> to your address book to ensure delivery into your inbox.");
            Sb.Append("</td>");
            Sb.Append("</tr>");
            Sb.Append("<tr>");
            // Logo row, with the logo linked to the site home page.
            Sb.Append("<td colspan='2' valign='top' align='center' style='font: normal 14px arial; padding: 23px 0;'>");
            Sb.Append("<a href='https://test.portal.example' style='outline: none;' target='_blank'>");
            Sb.Append("<img src='https://test.portal.example/asset/images/email/email-logo.png' border='0' alt='Logo' title='test' style='display: block;' class='CToWUd' />");
            Sb.Append("</a>");
            Sb.Append("</td>");
            Sb.Append("</tr>");
            Sb.Append("<tr>");
            // Full-width banner image fixed at 215px tall; object-fit cover makes it crop rather
            // than stretch.
            Sb.Append("<td colspan='2' valign='top' style='background: #a0a0a0;'>");
            Sb.Append("<a href='https://test.portal.example' style='outline: none;' target='_blank'>");
            Sb.Append("<img src='https://test.portal.example/asset/images/email/email-banner.jpg' border='0' width='100%' height='215px' alt='' title='' style='display: block; object-fit: cover;' class='CToWUd' data-bit='iit' />");
            Sb.Append("</a>");
            Sb.Append("</td>");
            Sb.Append("</tr>");
            // Nested table holding a centered call line and an orange Contact Us button.
            Sb.Append("<tr>");
            Sb.Append("<td colspan='2' valign='top' align='center'>");
            Sb.Append("<table width='100%' cellpadding='0' cellspacing='0' border='0'>");
            Sb.Append("<tbody>");
            Sb.Append("<tr>");
            Sb.Append("<td valign='top' style='font: normal 16px arial; line-height: 19px; color: #51505d; text-align: center; padding-top: 26px; padding-right: 0; padding-bottom: 0px; padding-left: 0;'>");
            Sb.Append("To know more, Call <a style='color: inherit; text-decoration: none;' href='tel:+910000000000'>+91-0000000000</a>");
            Sb.Append("</td>");
            Sb.Append("</tr>");
            Sb.Append("<tr>");
            Sb.Append("<td valign='top' style='font: normal 14px arial; line-height: 17px; color: #51505d; text-align: center; padding-top: 12px; padding-right: 0; padding-bottom: 0; padding-left: 0;'>");
            Sb.Append("<a href='https://test.portal.example/contact-us' style='display: inline-block; outline: none; text-decoration: none; color: #fff; background:#f93; padding: 10px 28px; border-radius: 5px;' target='_blank'>Contact Us</a>");
            Sb.Append("</td>");
            Sb.Append("</tr>");
            Sb.Append("</tbody>");
            Sb.Append("</table>");
            Sb.Append("</td>");
            Sb.Append("</tr>");
            // Greeting and message block, padded 30px on each side; the greeting is fixed text and
            // not taken from any recipient data.
            Sb.Append("<tr>");
            Sb.Append("<td colspan='2' style='padding-top: 0; padding-right: 30px; padding-bottom: 14px; padding-left: 30px;'>");
            Sb.Append("<table width='100%' cellspacing='0' cellpadding='0' border='0'>");
            Sb.Append("<tbody>");
            Sb.Append("<tr>");
            Sb.Append("<td valign='top' style='font: normal 16px arial; line-height: 19px; color: #51505d; text-align: left; padding-top: 40px; padding-bottom: 24px;'>Hi Jane Doe,</td>");
            Sb.Append("</tr>");
            Sb.Append("<tr>");
            Sb.Append("<td valign='top' colspan='2' style='font: normal 16px arial; line-height: 19px; color: #51505d; text-align: left; word-wrap: nornal;'>We appreciate you for contacting us. We have taken due note of your query and shall revert back soon.</td>");
            Sb.Append("</tr>");
            Sb.Append("</tbody>");
            Sb.Append("</table>");
            Sb.Append("</td>");
            Sb.Append("</tr>");
            // Sign-off block, followed by a red bar containing the site address link.
            Sb.Append("<tr>");
            Sb.Append("<td colspan='2' valign='top' style='padding-top: 10px;'>");
            Sb.Append("<table width='100%' cellspacing='0' cellpadding='0' border='0'>");
            Sb.Append("<tbody>");
            Sb.Append("<tr>");
            Sb.Append("<td valign='top' style='font: normal 16px arial; line-height: 19px; color: #805e28; text-align: left; padding-right: 30px; padding-left: 30px;'>");
            Sb.Append("<table width='100%' cellspacing='0' cellpadding='0' border='0'>");
            Sb.Append("<tbody>");
            Sb.Append("<tr>");
            Sb.Append("<td valign='top' style='font: normal 16px arial; line-height: 19px; color: #51505d; text-align: left; padding-top: 6px; padding-bottom: 8px;'>");
            Sb.Append("<b>Warm Regards,</b><br /><b>Team Example Org</b>");
            Sb.Append("</td>");
            Sb.Append("</tr>");
            Sb.Append("</tbody>");
            Sb.Append("</table>");
            Sb.Append("</td>");
            Sb.Append("</tr>");
            Sb.Append("<tr>");
            Sb.Append("<td>");
            // The style declares background twice; in CSS the later declaration wins, so the bar
            // is red.
            Sb.Append("<div style='background: #000000; background: #ee3224; color: #fff; text-align: center; font-family: Verdana, Arial, Helvetica, sans-serif; font-size: 13px;'>");
            Sb.Append("<h2 style='color: #fff; font: normal 22px/1 Verdana, Helvetica; padding: 8px 0px; text-align: center; margin-bottom: 0;'>");
            Sb.Append("<a href='https://test.portal.example/' style='color: #fff; text-decoration: none; font-family: Verdana, Arial, Helvetica, sans-serif; font-size: 13px; display: block; padding: 7px 0;' target='_blank' >");
            Sb.Append("www.portal.example");
            Sb.Append("</a>");
            Sb.Append("</h2>");
            Sb.Append("</div>");
            Sb.Append("</td>");
            Sb.Append("</tr>");
            Sb.Append("</tbody>");
            Sb.Append("</table>");
            Sb.Append("</td>");
            Sb.Append("</tr>");
            Sb.Append("</tbody>");
            // Second tbody of the card, on a gray background: a help line on the left and social
            // icons on the right.
            Sb.Append("<tbody style='background: #f2f2f2;'>");
            Sb.Append("<tr>");
            Sb.Append("<td style='color:#808080; display: block; padding: 20px 0; font-size: 13px; text-align: left; font-family: arial;'>");
            Sb.Append("Need Help? Call Us at <a style='color: inherit; text-decoration: none;' href='tel:+910000000000'>+91-0000000000</a> Between 09:30 Am - 06:00 Pm");
            Sb.Append("</td>");
            Sb.Append("<td valign='middle' align='right' style='color: #eb1000; font-family: adobe-clean, Helvetica Neue, Helvetica, Verdana, Arial, sans-serif; font-size: 12px; line-height: 18px; padding-bottom: 0; text-align: right;' >");
            // Right-aligned row of four linked icons separated by 30px spacer cells.
            Sb.Append("<table align='right' width='auto' border='0' cellpadding='0' cellspacing='0' role='presentation'>");
            Sb.Append("<tbody>");
            Sb.Append("<tr>");
            Sb.Append("<td style='color: #959595; font-family: adobe-clean, Helvetica Neue, Helvetica, Verdana, Arial, sans-serif; font-size: 12px;'>");
            Sb.Append("<a href='https://business.facebook.com/to/000000000000000/' target='_blank'> <img alt='Facebook' src='https://test.portal.example/asset/images/email/facebook.png' width='9' height='17' border='0' hspace='0' vspace='0' style='display: block;' class='CToWUd' data-bit='iit' /> </a>");
            Sb.Append("</td>");
            Sb.Append("<td width='36' style='width: 30px;'></td>");
            Sb.Append("<td style='color: #959595; font-family: adobe-clean, Helvetica Neue, Helvetica, Verdana, Arial, sans-serif; font-size: 12px;'>");
            Sb.Append("<a href='https://twitter.com/exampleorg' target='_blank'> <img alt='Twitter' src='https://test.portal.example/asset/images/email/twitter.png' width='17' height='auto' border='0' hspace='0' vspace='0' style='display: block;' class='CToWUd' data-bit='iit' /> </a>");
            Sb.Append("</td>");
            Sb.Append("<td width='36' style='width: 30px;'></td>");
            Sb.Append("<td style='color: #959595; font-family: adobe-clean, Helvetica Neue, Helvetica, Verdana, Arial, sans-serif; font-size: 12px;'>");
            Sb.Append("<a href='https://www.instagram.com/exampleorg/' target='_blank'><img alt='Instagram' src='https://test.portal.example/asset/images/email/instagram.png' width='17' height='auto' border='0' hspace='0' vspace='0' style='display: block;' class='CToWUd' data-bit='iit' /> </a>");
            Sb.Append("</td>");
            Sb.Append("<td width='36' style='width: 30px;'></td>");
            Sb.Append("<td style='color: #959595; font-family: adobe-clean, Helvetica Neue, Helvetica, Verdana, Arial, sans-serif; font-size: 12px;'>");
            Sb.Append("<a href='https://www.linkedin.com/company/exampleorg' target='_blank'> <img alt='Youtube' src='https://test.portal.example/asset/images/email/linkedin.png' width='23' height='' border='0' hspace='0' vspace='0' style='display: block;' class='CToWUd' data-bit='iit' /> </a>");
            Sb.Append("</td>");
            Sb.Append("</tr>");
            Sb.Append("</tbody>");
            Sb.Append("</table>");
            Sb.Append("</td>");
            Sb.Append("</tr>");
            Sb.Append("</tbody>");
            Sb.Append("</table>");
            Sb.Append("</td>");
            Sb.Append("</tr>");
            Sb.Append("</tbody>");
            Sb.Append("</table>");

            // Returns the markup as one string, which SendMailToUser assigns to Mail.Body
            // unchanged.
            return Sb.ToString();

        }
    }
}
