/*
 * Handles the return from a payment that did not complete. It reads an order number and customer
 * ID from bookingdetails and picks the heading and message text from msg. It sends the team one
 * notice per order row found. When PaymentGateway.AnswerFor accepts the request for that order and
 * customer, it loads that customer into session. Page_Load drives all of this, only when the
 * request is not a postback. SendMailToUser builds each notice through GetBodyPaymentConfirmation,
 * and on a mail error it sets a redirect to the error page without stopping the load.
 */
using System;
using System.Data.SqlClient;
using System.Text;
using System.Web;

namespace CyleVio
{
    public partial class TransactionFailure : System.Web.UI.Page
    {
        /// <summary>
        /// Assigned only in the session branch of Page_Load, and released there after its rows are
        /// read.
        /// </summary>
        SqlDataReader SqlReaderCustomer;
        /// <summary>
        /// Created with the page instance, which ASP.NET makes per request. Page_Load sets its
        /// CustomerID before asking it for the customer's row.
        /// </summary>
        Component.CustomerData ObjCustomerData = new Component.CustomerData();

        protected void Page_Load(object sender, EventArgs e)
        {
            // A postback to this page sends no mail and changes no session values.
            if (!Page.IsPostBack)
            {
                // These start empty, and later steps test for empty. An empty orderno skips the
                // mail step, an empty CustomerID skips the sign-in step, and an empty
                // messagestatus leaves only the order number in the mail subject.
                string messagestatus = "";
                string orderno = "";
                string CustomerID = "";

                // An absent or empty bookingdetails leaves orderno and CustomerID empty, so
                // neither the mail step nor the sign-in step runs.
                if (Request.QueryString["bookingdetails"] != null && Request.QueryString["bookingdetails"] != "")
                {
                    string Values = Request.QueryString["bookingdetails"];
                    // The value is split on a fixed text separator and empty pieces are dropped.
                    // Writing the separator as ~, 42~7~x gives [42, 7, x], while 42~~7 gives [42,
                    // 7] because the empty middle piece is removed.
                    string[] strValues = Values.Split(new[] { "-daltavo-" }, StringSplitOptions.RemoveEmptyEntries);

                    // At least three pieces are required, so the two-piece result above leaves
                    // both values empty. The first piece becomes the order number and the second
                    // the customer ID, both still as text.
                    if (strValues.Length > 2 && strValues[0] != "" && strValues[1] != "" && strValues[2] != "")
                    {
                        orderno = strValues[0];
                        CustomerID = strValues[1];
                    }
                }

                // Any non-empty msg is kept for the mail subject and body. The page text changes
                // only for the two exact, case-sensitive values below; any other value leaves both
                // literals with their markup content.
                if (Request.QueryString["msg"] != null && Request.QueryString["msg"] != "")
                {
                    messagestatus = Request.QueryString["msg"];

                    if (Request.QueryString["msg"] == "Transaction failed")
                    {
                        // Literals write Text as markup, so the span and the call and mail links
                        // render as HTML, not as visible tags.
                        ltrMsgHeading.Text = "Transaction<span> Failed</span>";
                        ltrMsg.Text = "We could not process your payment. If you have any question please call us at <a href='tel:+910000000000'>+91 000 000 0000</a> or drop email at <a href='mailto:digital@daltavo-india.example'>digital@daltavo-india.example</a> and we will get back to you.";
                    }
                    else if (Request.QueryString["msg"] == "Transaction Cancelled")
                    {
                        ltrMsgHeading.Text = "Transaction<span> Cancelled</span>";
                        ltrMsg.Text = "Payment Cancelled by you. If you have any question please call us at <a href='tel:+910000000000'>+91 000 000 0000</a> or drop email at <a href='mailto:digital@daltavo-india.example'>digital@daltavo-india.example</a> and we will get back to you.";
                    }
                }

                // orderno must parse as a 32-bit integer. Text such as 12a makes Convert.ToInt32
                // throw FormatException, and a value above 2147483647 throws OverflowException,
                // both before any query runs.
                if (orderno != "")
                {
                    Component.CustomerOrder ObjCustomerOrder = new Component.CustomerOrder();
                    ObjCustomerOrder.OrderNo = Convert.ToInt32(orderno);
                    // OrderNo is set before the call, and the returned reader is read row by row.
                    // Each row sends one notice, so two rows send two mails and no rows send none.
                    SqlDataReader SqlReaderOrderDetails = ObjCustomerOrder.SelectOrderDetailsByOrderNo();
                    while (SqlReaderOrderDetails.Read())
                    {
                        // Each row must have CustomerName, CustomerEmailID and
                        // BestSellingReportTitle columns; reading a column the reader lacks by
                        // name throws IndexOutOfRangeException.
                        SendMailToUser(messagestatus, orderno, SqlReaderOrderDetails["CustomerName"].ToString(), SqlReaderOrderDetails["CustomerEmailID"].ToString(), SqlReaderOrderDetails["BestSellingReportTitle"].ToString());
                    }
                    // The reader is released once every row has been handled and before the
                    // sign-in step opens its own reader.
                    SqlReaderOrderDetails.Dispose();
                    SqlReaderOrderDetails.Close();
                    ObjCustomerOrder = null;
                }

                ///Sign the buyer back in only on the gateway's own answer for this order and customer, not on bookingdetails alone
                if (CustomerID != "0" && CustomerID != "" && PaymentGateway.AnswerFor(Request, orderno, CustomerID))
                {
                    // In the test above, AnswerFor is consulted only when the ID text is neither
                    // empty nor 0, and this conversion runs only after AnswerFor has accepted. A
                    // non-numeric ID passes the text checks but throws here.
                    ObjCustomerData.CustomerID = Convert.ToInt32(CustomerID);
                    // Each row read overwrites the same session keys, so with several rows the
                    // last one decides who is signed in. With no rows, the session is left as it
                    // was.
                    SqlReaderCustomer = ObjCustomerData.SelectCustomerDataByCustomerIDForFront();
                    while (SqlReaderCustomer.Read())
                    {
                        Session["CustomerID"] = SqlReaderCustomer["CustomerID"].ToString();
                        Session["CustomerName"] = SqlReaderCustomer["CustomerName"].ToString();
                        Session["CustomerCompany"] = SqlReaderCustomer["CustomerCompany"].ToString();
                        Session["CustomerPhone"] = SqlReaderCustomer["CustomerMobileNo"].ToString();
                        Session["CustomerEmailID"] = SqlReaderCustomer["CustomerEmailID"].ToString();
                        Session["CustomerType"] = SqlReaderCustomer["CustomerType"].ToString();
                        Session["CustomerDP"] = SqlReaderCustomer["CustomerDP"].ToString();
                        Session["CustomerDesignation"] = SqlReaderCustomer["CustomerDesignation"].ToString();
                        Session["CustomerCity"] = SqlReaderCustomer["CustomerCity"].ToString();
                        Session["CustomerModeOfCommunication"] = SqlReaderCustomer["CustomerModeOfCommunication"].ToString();
                        // The four earned-points entries are fixed text, not values taken from the
                        // row.
                        Session["CustomerEarned1"] = "10 Points Earned";
                        Session["CustomerEarned2"] = "15 Points Earned";
                        Session["CustomerEarned3"] = "20 Points Earned";
                        Session["CustomerEarned4"] = "25 Points Earned";

                    }
                    // The reader is released after the loop, once the session holds the customer's
                    // values.
                    SqlReaderCustomer.Dispose();
                    SqlReaderCustomer.Close();
                }
            }
        }


        /// <summary>
        /// Sends one notice about the order to a fixed team address. For order 42 with msg
        /// Transaction failed, the subject reads Order no. 42 Transaction failed.
        /// </summary>
        private void SendMailToUser(string Transaction, string OrderNo, string CustomerName, string CustomerEmailID, string BestSellingReportTitle)
        {
            Component.Mail Mail = new Component.Mail();
            // The try covers setting the fields, building the body and sending, so a failure in
            // any of them takes the catch branch.
            try
            {
                Mail.MailTo = "digital@daltavo-india.example";
                Mail.Title = "DALTAVO India";
                Mail.Subject = "Order no. " + OrderNo + " " + Transaction;
                Mail.Body = GetBodyPaymentConfirmation(Transaction, OrderNo, CustomerName, BestSellingReportTitle);
                Mail.SendMail();
            }
            catch (Exception ex)
            {
                // Passing false keeps the request running. Page_Load goes on to further rows and
                // the sign-in step while the response is marked as a redirect. The status and
                // exception text are URL-encoded into MSG, and the error page HTML-encodes them
                // before showing.
                Response.Redirect("/something-went-wrong?MSG=" + HttpUtility.UrlEncode(Transaction + ": " + ex.Message), false);
            }
        }

        /// <summary>
        /// Builds the notice as nested tables with inline styles. Only OrderNo, Transaction and
        /// BestSellingReportTitle change between mails, and they appear in a single cell below the
        /// greeting.
        /// </summary>
        private string GetBodyPaymentConfirmation(string Transaction, string OrderNo, string CustomerName, string BestSellingReportTitle)
        {
            StringBuilder sbBody = new StringBuilder();

            sbBody.Append("<table width='100%' cellspacing='0' cellpadding='0' border='0' style='background: #f2f2f2; border-top: 10px solid #f2f2f2;'>");
            sbBody.Append("<tbody>");
            sbBody.Append("<tr>");
            sbBody.Append("<td valign='top' align='center'>");
            sbBody.Append("<table width='100%' height='100%' cellspacing='0' cellpadding='0' border='0' style='max-width: 650px; background: #fff;'>");
            sbBody.Append("<tbody style='border: 1px solid #e2e2e2;'>");
            sbBody.Append("<tr>");
            sbBody.Append("<td colspan='2' style='text-align: center; font-size: 12px; color: #939598; padding-top: 12px;'>");
            sbBody.Append("Please add <a style='color: inherit;' target='_blank' href='mailto:digital@daltavo-india.example'>digital@daltavo-india.example</a> to your address book to ensure delivery into your inbox.");
            sbBody.Append("</td>");
            sbBody.Append("</tr>");
            sbBody.Append("<tr>");
            sbBody.Append("<td colspan='2' valign='top' align='center' style='font: normal 14px arial; padding: 23px 0;'>");
            sbBody.Append("<a href='https://test.daltavo-india.example' style='outline: none;' target='_blank'>");
            sbBody.Append("<img src='https://test.daltavo-india.example/asset/images/email/email-logo.png' border='0' alt='Quadavo' title='test' style='display: block;' class='CToWUd' />");
            sbBody.Append("</a>");
            sbBody.Append("</td>");
            sbBody.Append("</tr>");
            sbBody.Append("<tr>");
            sbBody.Append("<td colspan='2' valign='top' style='background: #a0a0a0;'>");
            sbBody.Append("<a href='https://test.daltavo-india.example' style='outline: none;' target='_blank'>");
            sbBody.Append("<img src='https://test.daltavo-india.example/asset/images/email/email-banner.jpg' border='0' width='100%' height='215px' alt='' title='' style='display: block; object-fit: cover;' class='CToWUd' data-bit='iit' />");
            sbBody.Append("</a>");
            sbBody.Append("</td>");
            sbBody.Append("</tr>");
            sbBody.Append("<tr>");
            sbBody.Append("<td colspan='2' valign='top' align='center'>");
            sbBody.Append("<table width='100%' cellpadding='0' cellspacing='0' border='0'>");
            sbBody.Append("<tbody>");
            sbBody.Append("<tr>");
            sbBody.Append("<td valign='top' style='font: normal 16px arial; line-height: 19px; color: #51505d; text-align: center; padding-top: 26px; padding-right: 0; padding-bottom: 0px; padding-left: 0;'>");
            sbBody.Append("To know more, Call <a style='color: inherit; text-decoration: none;' href='tel:+910000000000'>+91-0000000000</a>");
            sbBody.Append("</td>");
            sbBody.Append("</tr>");
            sbBody.Append("<tr>");
            sbBody.Append("<td valign='top' style='font: normal 14px arial; line-height: 17px; color: #51505d; text-align: center; padding-top: 12px; padding-right: 0; padding-bottom: 0; padding-left: 0;'>");
            sbBody.Append("<a href='https://test.daltavo-india.example/contact-us' style='display: inline-block; outline: none; text-decoration: none; color: #fff; background:#f93; padding: 10px 28px; border-radius: 5px;' target='_blank'>Contact Us</a>");
            sbBody.Append("</td>");
            sbBody.Append("</tr>");
            sbBody.Append("</tbody>");
            sbBody.Append("</table>");
            sbBody.Append("</td>");
            sbBody.Append("</tr>");
            sbBody.Append("<tr>");
            sbBody.Append("<td colspan='2' style='padding-top: 0; padding-right: 30px; padding-bottom: 14px; padding-left: 30px;'>");
            sbBody.Append("<table width='100%' cellspacing='0' cellpadding='0' border='0'>");
            sbBody.Append("<tbody>");
            sbBody.Append("<tr>");
            sbBody.Append("<td valign='top' style='font: normal 16px arial; line-height: 19px; color: #51505d; text-align: left; padding-top: 40px; padding-bottom: 24px;'>Hi Team DALTAVO,</td>");
            sbBody.Append("</tr>");
            sbBody.Append("<tr>");
            // The three values are concatenated into the HTML without encoding. For order 42,
            // status Transaction failed and report title T, the cell shows Order No. - 42, then
            // Transaction failed, then Report Name - T on separate lines.
            sbBody.Append("<td valign='top' colspan='2' style='font: normal 16px arial; line-height: 19px; color: #51505d; text-align: left; word-wrap: nornal;'>Order No. - " + OrderNo + "<br/>" + Transaction + "<br/><br />Report Name - " + BestSellingReportTitle + "</td>");
            sbBody.Append("</tr>");
            sbBody.Append("</tbody>");
            sbBody.Append("</table>");
            sbBody.Append("</td>");
            sbBody.Append("</tr>");
            sbBody.Append("<tr>");
            sbBody.Append("<td colspan='2' valign='top' style='padding-top: 10px;'>");
            sbBody.Append("<table width='100%' cellspacing='0' cellpadding='0' border='0'>");
            sbBody.Append("<tbody>");
            sbBody.Append("<tr>");
            sbBody.Append("<td valign='top' style='font: normal 16px arial; line-height: 19px; color: #805e28; text-align: left; padding-right: 30px; padding-left: 30px;'>");
            sbBody.Append("<table width='100%' cellspacing='0' cellpadding='0' border='0'>");
            sbBody.Append("<tbody>");
            sbBody.Append("<tr>");
            sbBody.Append("<td valign='top' style='font: normal 16px arial; line-height: 19px; color: #51505d; text-align: left; padding-top: 6px; padding-bottom: 8px;'>");
            sbBody.Append("<b>Warm Regards,</b><br /><b>Team DALTAVO India</b>");
            sbBody.Append("</td>");
            sbBody.Append("</tr>");
            sbBody.Append("</tbody>");
            sbBody.Append("</table>");
            sbBody.Append("</td>");
            sbBody.Append("</tr>");
            sbBody.Append("<tr>");
            sbBody.Append("<td>");
            sbBody.Append("<div style='background: #000000; background: #ee3224; color: #fff; text-align: center; font-family: Verdana, Arial, Helvetica, sans-serif; font-size: 13px;'>");
            sbBody.Append("<h2 style='color: #fff; font: normal 22px/1 Verdana, Helvetica; padding: 8px 0px; text-align: center; margin-bottom: 0;'>");
            sbBody.Append("<a href='https://test.daltavo-india.example/' style='color: #fff; text-decoration: none; font-family: Verdana, Arial, Helvetica, sans-serif; font-size: 13px; display: block; padding: 7px 0;' target='_blank' >");
            sbBody.Append("www.daltavo-india.example");
            sbBody.Append("</a>");
            sbBody.Append("</h2>");
            sbBody.Append("</div>");
            sbBody.Append("</td>");
            sbBody.Append("</tr>");
            sbBody.Append("</tbody>");
            sbBody.Append("</table>");
            sbBody.Append("</td>");
            sbBody.Append("</tr>");
            sbBody.Append("</tbody>");
            // A second tbody with a grey background holds the footer row: the help line on the
            // left and the social icons table on the right.
            sbBody.Append("<tbody style='background: #f2f2f2;'>");
            sbBody.Append("<tr>");
            sbBody.Append("<td style='color:#808080; display: block; padding: 20px 0; font-size: 13px; text-align: left; font-family: arial;'>");
            sbBody.Append("Need Help? Call Us at <a style='color: inherit; text-decoration: none;' href='tel:+910000000000'>+91-0000000000</a> Between 09:30 Am - 06:00 Pm");
            sbBody.Append("</td>");
            sbBody.Append("<td valign='middle' align='right' style='color: #eb1000; font-family: adobe-clean, Helvetica Neue, Helvetica, Verdana, Arial, sans-serif; font-size: 12px; line-height: 18px; padding-bottom: 0; text-align: right;' >");
            sbBody.Append("<table align='right' width='auto' border='0' cellpadding='0' cellspacing='0' role='presentation'>");
            sbBody.Append("<tbody>");
            sbBody.Append("<tr>");
            sbBody.Append("<td style='color: #959595; font-family: adobe-clean, Helvetica Neue, Helvetica, Verdana, Arial, sans-serif; font-size: 12px;'>");
            sbBody.Append("<a href='https://business.facebook.com/to/100000000000000/' target='_blank'> <img alt='Facebook' src='https://test.daltavo-india.example/asset/images/email/facebook.png' width='9' height='17' border='0' hspace='0' vspace='0' style='display: block;' class='CToWUd' data-bit='iit' /> </a>");
            sbBody.Append("</td>");
            sbBody.Append("<td width='36' style='width: 30px;'></td>");
            sbBody.Append("<td style='color: #959595; font-family: adobe-clean, Helvetica Neue, Helvetica, Verdana, Arial, sans-serif; font-size: 12px;'>");
            sbBody.Append("<a href='https://twitter.com/imainsight' target='_blank'> <img alt='Twitter' src='https://test.daltavo-india.example/asset/images/email/twitter.png' width='17' height='auto' border='0' hspace='0' vspace='0' style='display: block;' class='CToWUd' data-bit='iit' /> </a>");
            sbBody.Append("</td>");
            sbBody.Append("<td width='36' style='width: 30px;'></td>");
            sbBody.Append("<td style='color: #959595; font-family: adobe-clean, Helvetica Neue, Helvetica, Verdana, Arial, sans-serif; font-size: 12px;'>");
            sbBody.Append("<a href='https://www.instagram.com/imainsight/' target='_blank'><img alt='Instagram' src='https://test.daltavo-india.example/asset/images/email/instagram.png' width='17' height='auto' border='0' hspace='0' vspace='0' style='display: block;' class='CToWUd' data-bit='iit' /> </a>");
            sbBody.Append("</td>");
            sbBody.Append("<td width='36' style='width: 30px;'></td>");
            sbBody.Append("<td style='color: #959595; font-family: adobe-clean, Helvetica Neue, Helvetica, Verdana, Arial, sans-serif; font-size: 12px;'>");
            sbBody.Append("<a href='https://www.linkedin.com/company/imaindia' target='_blank'> <img alt='Youtube' src='https://test.daltavo-india.example/asset/images/email/linkedin.png' width='23' height='' border='0' hspace='0' vspace='0' style='display: block;' class='CToWUd' data-bit='iit' /> </a>");
            sbBody.Append("</td>");
            sbBody.Append("</tr>");
            sbBody.Append("</tbody>");
            sbBody.Append("</table>");
            sbBody.Append("</td>");
            sbBody.Append("</tr>");
            sbBody.Append("</tbody>");
            sbBody.Append("</table");
            sbBody.Append("</td>");
            sbBody.Append("</tr>");
            sbBody.Append("</tbody>");
            sbBody.Append("</table>");

            // The whole markup is returned as one string, which SendMailToUser assigns to
            // Mail.Body.
            return sbBody.ToString();
        }
    }
}
