/*
 * Handles the post-back from an online payment. It reads the order and customer numbers from the
 * query string and the gateway's posted fields, and marks the order paid only when the status is
 * "success" and PaymentGateway.AnswerFor agrees. After a paid update it copies the customer's row
 * into session. Then, for each order-detail row, it renders an HTML invoice into a PDF file and
 * mails a confirmation with that file attached, in that order, because the mail step reads the PDF
 * from the path GenerateInvoice wrote. A failed status or unconfirmed gateway answer redirects to
 * an error page, as does any exception caught in Page_Load, and Response.End closes the request on
 * all paths.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Net;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using iTextSharp.text.pdf;

namespace CyleVio {
    public class TransactionSuccessful : System.Web.UI.Page {
        string mode_T = string.Empty;

        /// <summary>
        /// Assigned in Page_Load and closed there after their read loops; GenerateInvoice uses its
        /// own local reader instead.
        /// </summary>
        SqlDataReader SqlReaderMsgAndEmail;
        SqlDataReader SqlReaderCustomer;
        /// <summary>
        /// Shared component instances for Page_Load; GenerateInvoice declares same-named locals
        /// that shadow these, so its query runs on separate objects.
        /// </summary>
        Utility.ManageException ObjEx = new Utility.ManageException();
        Component.CustomerData ObjCustomerData = new Component.CustomerData();
        Component.CustomerOrder ObjCustomerOrder = new Component.CustomerOrder();

        /// <summary>
        /// Filled from the posted form at the start of Page_Load so the failure and catch redirects
        /// can echo them. Each stays null unless the posted value is non-empty: a missing key
        /// yields null, and an empty one is skipped by the != "" check. Null fields concatenate as
        /// empty text in the redirect URLs.
        /// </summary>
        string status_T;
        string txnid_T;
        string BankRefID_T;
        string bankcodeOrPaymentMode_T;

        protected void Page_Load(object sender, EventArgs e) {
            try {
                // Both stay empty unless the split below yields at least three pieces.
                string OrderNo = "";
                string CustomerId = "";
                string BookingData = Request.QueryString["bookingdetails"];
                // Splits the bookingdetails query value on the literal separator and drops empty
                // pieces. Example: "123-daltavo-45-daltavo-7" gives ["123","45","7"], so OrderNo
                // is "123" and CustomerId is "45". A missing query value throws on Split, and
                // fewer than three pieces throw on indexing; both land in the catch redirect.
                string[] Data = BookingData.Split(new[] { "-daltavo-" }, StringSplitOptions.RemoveEmptyEntries);
                if (Data[0] != "" && Data[1] != "" && Data[2] != "") {
                    OrderNo = Data[0];
                    CustomerId = Data[1];
                }

                if (Request.Form["status"] != "") status_T = Request.Form["status"];
                if (Request.Form["txnid"] != "") txnid_T = Request.Form["txnid"];
                if (Request.Form["bank_ref_num"] != "") BankRefID_T = Request.Form["bank_ref_num"];
                if (Request.Form["bankcodeOrPaymentMode"] != "") bankcodeOrPaymentMode_T = Request.Form["bankcodeOrPaymentMode"];

                // The compare with "success" is exact and case-sensitive, and && short-circuits,
                // so AnswerFor is called only for that status. Its result then decides between
                // marking the order paid and the failure redirect.
                if (Request.Form["status"] == "success" && PaymentGateway.AnswerFor(Request, OrderNo, CustomerId)) {
                    //Update Oreder Booking for online Payment Confirmed
                    ObjCustomerOrder.OrderNo = Convert.ToInt32(OrderNo);
                    // Convert.ToInt32 runs on OrderNo at each use; a non-numeric or empty value
                    // has already thrown on the assignment above, sending the request to the catch
                    // redirect.
                    string OrderNoN = string.Empty;
                    // Builds a seven-character invoice number by zero-padding after "I": 7 gives
                    // "I000007", 42 gives "I000042" and 123456 gives "I123456". Values of 1000000
                    // or more match no branch and leave OrderNoN empty. A negative number takes
                    // the first branch, so -3 gives "I00000-3".
                    if (Convert.ToInt32(OrderNo) < 10) OrderNoN = "I00000" + OrderNo;
                    else if ((Convert.ToInt32(OrderNo) < 100 && Convert.ToInt32(OrderNo) >= 10)) OrderNoN = "I0000" + OrderNo;
                    else if ((Convert.ToInt32(OrderNo) < 1000 && Convert.ToInt32(OrderNo) >= 100)) OrderNoN = "I000" + OrderNo;
                    else if ((Convert.ToInt32(OrderNo) < 10000 && Convert.ToInt32(OrderNo) >= 1000)) OrderNoN = "I00" + OrderNo;
                    else if ((Convert.ToInt32(OrderNo) < 100000 && Convert.ToInt32(OrderNo) >= 10000)) OrderNoN = "I0" + OrderNo;
                    else if (Convert.ToInt32(OrderNo) < 1000000) OrderNoN = "I" + OrderNo;

                    // The update's return value is only compared with -1 below; any other value,
                    // zero included, counts as success.
                    int status = 0;
                    ObjCustomerOrder.OrderNo = Convert.ToInt32(OrderNo);
                    ObjCustomerOrder.TransactionID = txnid_T;
                    ObjCustomerOrder.InvoiceNo = OrderNoN;
                    ObjCustomerOrder.PaymentOption= "Online";
                    ObjCustomerOrder.TransactionStatus = "Success";
                    ObjCustomerOrder.UpdatedBy = "Online Payment";
                    ObjCustomerOrder.UpdatedOn = DateTime.Now;
                    status = ObjCustomerOrder.UpdateCustomerOnlinePaymentStatus();

                    // When the update returns -1, nothing further runs in this branch, so no
                    // redirect is issued before Response.End ends the request.
                    if (status != -1) {
                        //********************Get Customer Login Details on Thank you Page*******************************
                        if (CustomerId != "0" && CustomerId != "") {
                            // A CustomerId of "0" or empty skips this block, and a non-numeric
                            // value throws here into the catch. Each row read overwrites the same
                            // session keys, so with several rows the last one wins, and with none
                            // the session is left unchanged.
                            ObjCustomerData.CustomerID = Convert.ToInt32(CustomerId);
                            SqlReaderCustomer = ObjCustomerData.SelectCustomerDataByCustomerIDForFront();
                            while (SqlReaderCustomer.Read()) {
                                Session["CustomerID"] = SqlReaderCustomer["CustomerID"].ToString();
                                Session["CustomerCompany"] = SqlReaderCustomer["CustomerCompany"].ToString();
                                Session["CustomerName"] = SqlReaderCustomer["CustomerName"].ToString();
                                Session["CustomerPhone"] = SqlReaderCustomer["CustomerMobileNo"].ToString();
                                Session["CustomerEmailID"] = SqlReaderCustomer["CustomerEmailID"].ToString();
                                Session["CustomerType"] = SqlReaderCustomer["CustomerType"].ToString();
                                Session["CustomerDP"] = SqlReaderCustomer["CustomerDP"].ToString();
                                Session["CustomerDesignation"] = SqlReaderCustomer["CustomerDesignation"].ToString();
                                Session["CustomerCity"] = SqlReaderCustomer["CustomerCity"].ToString();
                                Session["CustomerModeOfCommunication"] = SqlReaderCustomer["CustomerModeOfCommunication"].ToString();
                                // These four earned-points values are fixed text, not read from
                                // the customer row.
                                Session["CustomerEarned1"] = "10 Points Earned";
                                Session["CustomerEarned2"] = "15 Points Earned";
                                Session["CustomerEarned3"] = "20 Points Earned";
                                Session["CustomerEarned4"] = "25 Points Earned";
                            }
                            SqlReaderCustomer.Dispose();
                            SqlReaderCustomer.Close();
                        }
                        //********************Get Customer Login Details on Thank you Page*******************************
                        ObjCustomerOrder.OrderNo = Convert.ToInt32(OrderNo);
                        // Order details are read by order number. For each row the invoice PDF is
                        // written, the mail is sent, the thank-you message is set and a redirect
                        // is queued. If no row comes back, none of this happens and the request
                        // ends without a redirect.
                        SqlReaderMsgAndEmail = ObjCustomerOrder.SelectOrderDetailsByOrderNo();
                        while (SqlReaderMsgAndEmail.Read()) {
                            // GenerateInvoice must run before SendMailToUser, since the mail
                            // attaches the PDF at the path GenerateInvoice writes. With several
                            // rows, each pass rewrites the same file.
                            GenerateInvoice(txnid_T, OrderNo, OrderNoN);
                            SendMailToUser(txnid_T, OrderNo, OrderNoN, SqlReaderMsgAndEmail["CustomerName"].ToString(), SqlReaderMsgAndEmail["CustomerEmailID"].ToString(), SqlReaderMsgAndEmail["BestSellingReportTitle"].ToString());
                            // The message reuses the report title from the current row;
                            // SendMailToUser sets the same text when mailing fails.
                            Session["Frontmsg"] = "Thank you to have purchased Research Reports: " + SqlReaderMsgAndEmail["BestSellingReportTitle"].ToString() + " on Northwind Insight.";
                            // Passing false leaves the request running, so the loop, reader
                            // disposal and the finally block still execute; Response.End there
                            // stops the page.
                            Response.Redirect("/thank-you", false);
                        }
                        SqlReaderMsgAndEmail.Dispose();
                        SqlReaderMsgAndEmail.Close();
                    }
                } else {
                    // The failure redirect echoes the gateway values as they are, with OrderNo as
                    // orderID; fields that stayed null appear as empty text.
                    Response.Redirect("/something-went-wrong?status=" + status_T + "&txnid=" + txnid_T + "&bank_ref_num=" + BankRefID_T + "&bankcodeOrPaymentMode=" + bankcodeOrPaymentMode_T + "&orderID=" + OrderNo + "&MSG=PaymentFailed", false);
                }
            } catch (Exception ex) {
                // The exception message is URL-encoded before it goes into the query string; the
                // other values are concatenated as they are.
                Response.Redirect("/something-went-wrong?status=" + status_T + "&txnid=" + txnid_T + "&bank_ref_num=" + BankRefID_T + "&bankcodeOrPaymentMode=" + bankcodeOrPaymentMode_T + "&orderID=" + txnid_T + "&MSG=" + HttpUtility.UrlEncode(ex.Message), false);
            } finally {
                // Runs on every path, whether a redirect was queued or not, and ends the response
                // so no page markup is rendered; on ASP.NET for .NET Framework it does so by
                // aborting the thread.
                Response.End();
            }            
        }

        /// <summary>
        /// Builds an HTML invoice for every row of the order and converts it into an A4 PDF named
        /// after the raw order number, using iTextSharp's HTMLWorker. The totals come straight from
        /// the row's MRP, GST and payable columns, and no tax or total is calculated here.
        /// Data-access errors propagate to Page_Load. Errors while writing the PDF are logged
        /// through PublishError and swallowed, so the caller goes on to send the mail either way.
        /// </summary>
        private void GenerateInvoice(string TransactionID, string OrderNo, string CustomerInvoiceNo) {
            // These locals shadow the page fields of the same names, so this method works on its
            // own component instances.
            Component.CustomerData ObjCustomerData = new Component.CustomerData();
            Component.CustomerOrder ObjCustomerOrder = new Component.CustomerOrder();
            Utility.ManageException ObjEx = new Utility.ManageException();
            SqlDataReader SqlReaderOrder;
            // Totals are held as long and printed as whole numbers with ".00" appended.
            long OrderSubtotal = 0;
            long DiscountRs = 0;
            long CoupanAmount = 0;
            long GstRs = 0;
            long pyableRs = 0;
            StringBuilder EmailBody = new StringBuilder();
            ObjCustomerOrder.OrderNo = Convert.ToInt32(OrderNo);
            SqlReaderOrder = ObjCustomerOrder.SelectOrderDetailsByOrderNo();
            // One complete invoice table is appended per row, so several rows would all land in
            // the same HTML and thus in the same PDF.
            while (SqlReaderOrder.Read()) {
                EmailBody.Append("<table width='95%' cellspacing='0' cellpadding='0' border='0'>");
                EmailBody.Append("<tr>");
                EmailBody.Append("<td colspan='2' style='width:100%;'>");

                    EmailBody.Append("<table border='0' cellspacing='10' cellpadding='10' width='100%' align='center'>");
                    EmailBody.Append("<tr>");
                    EmailBody.Append("<td valign='middle' align='left' style='width:50%;'><img src='https://test.northwind.example/asset/images/logo.png' width='131' ></td>");
                    EmailBody.Append("<td valign='middle' align='right' style='width:50%;font-size:7px;color:#666;'>Tax Invoice<br>(Original for Recipient)</td>");
                    EmailBody.Append("</tr>");
                    EmailBody.Append("</table>");

                EmailBody.Append("</td>");
                EmailBody.Append("</tr>");
                EmailBody.Append("<tr>");
                EmailBody.Append("<td colspan='2' style='width:50%;font-size: 8px;'>");
                    EmailBody.Append("<table border='0' cellspacing='0' cellpadding='10' width='100%' align='left'>");
                    EmailBody.Append("<tr>");
                    // The invoice date is the server's current time, formatted as weekday,
                    // two-digit day, full month name and four-digit year. The customer fields are
                    // inserted as read.
                    EmailBody.Append("<td width='50%'><strong style='width: 100%; font-size:10px;'>Name: </strong>" + SqlReaderOrder["CustomerName"].ToString() + "<br>Tel: " + SqlReaderOrder["CustomerMobileNo"].ToString() + "<br>Email: " + SqlReaderOrder["CustomerEmailID"].ToString() + "<br><br><strong> Invoice Number : </strong>" + CustomerInvoiceNo + "<br><strong> Invoice Date</strong> : " + DateTime.Now.ToString("dddd, dd MMMM yyyy") + "<br><strong>Mode of Payment</strong> : Online</td>");
                    EmailBody.Append("<td width='50%'><strong style='width: 100%; font-size:10px;'>Address billing questions and correspondence to:</strong><br>12, Example Tower,<br/>Sample Road, Sector 1, <br/>Sample City, Sample State<br/>000000<br><strong>GSTIN </strong> : XXXXXXXXXXXXXXXX<br><strong>Contact</strong> : <a href='tel:+910000000000'>+91-000-000-0000</a>, <br><strong>Email</strong> : <a href='mailto:digital@northwind.example'>digital@northwind.example</ a></td>");
                    EmailBody.Append("</tr>");
                    EmailBody.Append("</table>");
                EmailBody.Append("</td>");
                EmailBody.Append("</tr>");
                EmailBody.Append("<tr>");
                    EmailBody.Append("<td colspan='2' style='width:100%;'><br><br><br></td>");
                EmailBody.Append("</tr>");
                EmailBody.Append("<tr>");
                EmailBody.Append("<td colspan='2' style='width:100%;font-size:8px;'>");
                    EmailBody.Append("<table border='1' cellspacing='0' cellpadding='10' width='100%' align='left'>");
                    EmailBody.Append("<tr style='background-color:#e7e7e7;font-size:9px;'>");
                    EmailBody.Append("<th colspan='1' align='center'><strong>S.No</strong></th>");
                    EmailBody.Append("<th colspan='1' align='left' colspan='3'><strong>Description</strong></th>");
                    EmailBody.Append("<th colspan='1' align='center'><strong>Unit price(INR)</strong></th>");
                    EmailBody.Append("<th colspan='1' align='center'><strong>Amount(INR)</strong></th>");
                    EmailBody.Append("</tr>");
                    EmailBody.Append("<tr>");
                    EmailBody.Append("<td colspan='1' align='center'>1. </td>");
                    EmailBody.Append("<td colspan='1' align='left' colspan='3'>" + SqlReaderOrder["BestSellingReportTitle"].ToString() + "</td>");
                    // Unit price prints the raw column text, while the Amount cell adds ".00". If
                    // the column holds 4999, the cells show "4999" and "4999.00".
                    EmailBody.Append("<td colspan='1' align='center'>" + SqlReaderOrder["OrderTotalMRP"].ToString() + "</td>");
                    EmailBody.Append("<td colspan='1' align='center'>" + SqlReaderOrder["OrderTotalMRP"].ToString() + ".00</td>");
                    EmailBody.Append("</tr>");

                    // Convert.ToInt64 turns the column values into whole numbers for the summary
                    // rows below. A DBNull value makes it throw, and that exception escapes to
                    // Page_Load.
                    OrderSubtotal = Convert.ToInt64(SqlReaderOrder["OrderTotalMRP"]);
                    GstRs = Convert.ToInt64(SqlReaderOrder["OrderTotalGST"]);
                    // Discount and coupon are fixed at zero, so the Discount and Coupon Amount
                    // rows further down are skipped.
                    DiscountRs = 0;
                    CoupanAmount = 0;
                    pyableRs = Convert.ToInt64(SqlReaderOrder["OrderTotalPayable"]);
                    EmailBody.Append("</table>");

                EmailBody.Append("</td>");
                EmailBody.Append("</tr>");
                      EmailBody.Append("<tr>");
                    EmailBody.Append("<td style='width:100%;font-size:8px;'>&nbsp;</td>");
                    EmailBody.Append("<td style='width:100%;font-size:8px;'>");
                        EmailBody.Append("<table border='0' cellspacing='5' cellpadding='0' width='100%' align='left'>");
                        EmailBody.Append("<tr>");
                        EmailBody.Append("<td align='left' style='font-size:8px;'>&nbsp;</td>");
                        EmailBody.Append("<td align='left' style='font-size:8px;'>&nbsp;</td>");
                        EmailBody.Append("<td align='left' style='font-size:8px;'>Subtotal</td>");
                        // Example: a subtotal of 4999 prints as "₹ 4999.00 /-".
                        EmailBody.Append("<td align='right' style='font-size:8px;'>₹ " + OrderSubtotal.ToString() + ".00 /-&nbsp;</td>");
                        EmailBody.Append("</tr>");
                        if (DiscountRs > 0) {
                    EmailBody.Append("<tr>");
                    EmailBody.Append("<td align='left' style='font-size:8px;'>&nbsp;</td>");
                    EmailBody.Append("<td align='left' style='font-size:8px;'>&nbsp;</td>");
                    EmailBody.Append("<td align='left' style='font-size:8px;'>Discount</td>");
                    EmailBody.Append("<td align='right' style='font-size:8px;'>₹ " + DiscountRs.ToString() + ".00 /-&nbsp;</td>");
                    EmailBody.Append("</tr>");
                }
                if (CoupanAmount > 0) {
                    EmailBody.Append("<tr>");
                    EmailBody.Append("<td align='left' style='font-size:8px;'>&nbsp;</td>");
                    EmailBody.Append("<td align='left' style='font-size:8px;'>&nbsp;</td>");
                    EmailBody.Append("<td align='left' style='font-size:8px;'>Coupon Amount</td>");
                    EmailBody.Append("<td align='right' style='font-size:8px;'>₹ " + CoupanAmount.ToString() + ".00 /-&nbsp;</td>");
                    EmailBody.Append("</tr>");
                }
                EmailBody.Append("<tr>");
                EmailBody.Append("<td align='left' style='font-size:8px;'>&nbsp;</td>");
                EmailBody.Append("<td align='left' style='font-size:8px;'>&nbsp;</td>");
                // The 18% label is fixed text; the amount is whatever OrderTotalGST held, not a
                // value computed from the subtotal.
                EmailBody.Append("<td align='left' style='font-size:8px;'>GST 18%</td>");
                EmailBody.Append("<td align='right' style='font-size:8px;'>₹ " + GstRs.ToString() + ".00 /-&nbsp;</td>");
                EmailBody.Append("</tr>");
                EmailBody.Append("<tr>");
                EmailBody.Append("<td align='left' style='font-size:8px;'>&nbsp;</td>");
                EmailBody.Append("<td align='left' style='font-size:8px;'>&nbsp;</td>");
                // The payable amount is taken from OrderTotalPayable as is; it is not recomputed
                // from subtotal and GST.
                EmailBody.Append("<td align='left' style='font-size:8px;'>Payable Amount</td>");
                EmailBody.Append("<td align='right' style='font-size:8px;'>₹ " + pyableRs.ToString() + ".00 /-&nbsp;</td>");
                EmailBody.Append("</tr>");
                        EmailBody.Append("</table>");
                    EmailBody.Append("</td>");
                EmailBody.Append("</tr>");
                EmailBody.Append("<tr>");
                // The transaction ID comes from the caller; the status lines are fixed text.
                EmailBody.Append("<td align='left' valign='top' style='width:50%;font-size:8px;'><strong>Order Status Details :</strong><br>Transaction ID : " + TransactionID + "<br>Transaction Status  : Sccess<br>Order Status  : Confirmed</td>");
                EmailBody.Append("<td align='right' valign='top' style='width:50%;font-size:8px;'>&nbsp;</td>");
                EmailBody.Append("</tr>");
                EmailBody.Append("<tr>");
                EmailBody.Append("<td colspan='2' style='width:100%;'>&nbsp;</td>");
                EmailBody.Append("</tr>");
                EmailBody.Append("<tr>");
                EmailBody.Append("<td align='center' style='font-size:8px;border:1px solid #000;' width='100%' colspan='2'><br><br><b>Note:</b> This is a computer generated invoice and does not require signature. </td>");
                EmailBody.Append("</tr>");
                EmailBody.Append("<tr>");
                EmailBody.Append("<td colspan='2' style='width:100%;'><hr/></td>");
                EmailBody.Append("</tr>");
                EmailBody.Append("</table>");
            }
            // Closed here, outside the try, before the PDF work starts; an exception from the read
            // loop above skips this and goes straight to Page_Load.
            SqlReaderOrder.Dispose();
            SqlReaderOrder.Close();
            try {
                // ServicePointManager.SecurityProtocol is a process-wide static setting, so this
                // assignment affects every later outgoing connection made through
                // ServicePointManager in the application, not just this method.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Ssl3 | SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                string HTMLContent = EmailBody.ToString();
                // The builder is cleared once its text is copied, as only HTMLContent is used from
                // here on.
                EmailBody.Clear();

                // The file name uses the plain order number, not the I-prefixed invoice number,
                // and SendMailToUser rebuilds the same path, so both must change together.
                string SaveAs = OrderNo + ".pdf";
                string applicationPath = HttpContext.Current.Request.ApplicationPath;

                string path = Server.MapPath(applicationPath + "/GalveNex/InvoicePDF/" + SaveAs);
                // CreateDirectory does nothing when the folder already exists, so repeat runs do
                // not fail here.
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                // FileMode.Create replaces any earlier PDF for this order.
                var output = new FileStream(path, FileMode.Create);
                var reader = new StringReader(HTMLContent);
                // A4 page with 10-point margins on each side.
                var pdfDoc = new iTextSharp.text.Document(iTextSharp.text.PageSize.A4, 10, 10, 10, 10);
                var htmlparser = new iTextSharp.text.html.simpleparser.HTMLWorker(pdfDoc);
                // The writer must be attached before Open so that content added afterwards is
                // written to the file stream.
                PdfWriter.GetInstance(pdfDoc, output);
                pdfDoc.Open();

                // MapPath(".") resolves to the physical folder of the current request's page, so
                // the footer image is looked up relative to this page rather than the application
                // root.
                string ImageUrl = Server.MapPath(".") + "/asset/images/footerpdf.png";
                iTextSharp.text.Image footerImage = iTextSharp.text.Image.GetInstance(ImageUrl);
                footerImage.ScalePercent(70f);
                // PDF coordinates start at the bottom-left, so (0,0) pins the scaled image to the
                // page corner. It is added before the HTML and therefore lands on the first page.
                footerImage.SetAbsolutePosition(0, 0);
                pdfDoc.Add(footerImage);

                // HTMLWorker adds the parsed elements to pdfDoc; Close finishes the document and
                // writes out the file.
                htmlparser.Parse(reader);
                pdfDoc.Close();
            } catch (Exception ex) {
                // Errors here are logged and not rethrown, so Page_Load still calls
                // SendMailToUser, which then reads a file that may be missing or incomplete.
                ObjEx.PublishError("Error in SendMailInvoice()", ex);
            }
        }

        /// <summary>
        /// Sends the payment-confirmation mail to the customer with a fixed copy recipient and
        /// attaches the invoice PDF that GenerateInvoice wrote. Any exception is caught here: the
        /// handler sets the same thank-you message Page_Load sets and queues a redirect to the
        /// thank-you page with the URL-encoded error message in mailerror. A mail failure therefore
        /// never reaches Page_Load's catch.
        /// </summary>
        private void SendMailToUser(string TransactionID, string OrderNo, string CustomerInvoiceNo, string CustomerName, string CustomerEmailID, string BestSellingReportTitle) {
            Component.Mail ObjMail = new Component.Mail();
            try {
                ObjMail.MailTo = CustomerEmailID;
                ObjMail.MailCc = "digital@northwind.example";
                ObjMail.Title = "Northwind Insight";
                ObjMail.Subject = "Research Reports Payment Confirmation";
                // The body is built inside the try, so a failure while building it is caught by
                // the same handler.
                ObjMail.Body = GetBodyPaymentConfirmation(TransactionID, OrderNo, CustomerInvoiceNo, CustomerName, BestSellingReportTitle);

                // This path must match the one GenerateInvoice writes to, built from the
                // application path and the raw order number.
                ObjMail.SendMailInvoice(Server.MapPath(HttpContext.Current.Request.ApplicationPath + "/GalveNex/InvoicePDF/" + OrderNo + ".pdf"));
            } catch (Exception ex) {
                Session["Frontmsg"] = "Thank you to have purchased Research Reports: " + BestSellingReportTitle + " on Northwind Insight.";                
                Response.Redirect("/thank-you?mailerror=" + HttpUtility.UrlEncode(ex.Message), false);
            }
            
        }

        /// <summary>
        /// Returns the HTML confirmation body. The only parts that vary are the customer name,
        /// report title, transaction ID and invoice number; everything else is fixed markup.
        /// </summary>
        private string GetBodyPaymentConfirmation(string TransactionID, string OrderNo, string CustomerInvoiceNo, string CustomerName, string BestSellingReportTitle) {
            StringBuilder sb = new StringBuilder();
            sb.Append("<table width='100%' cellspacing='0' cellpadding='0' border='0' style='background: #f2f2f2; border-top: 10px solid #f2f2f2;'>");
            sb.Append("<tbody>");
            sb.Append("<tr>");
            sb.Append("<td valign='top' align='center'>");
            sb.Append("<table width='100%' height='100%' cellspacing='0' cellpadding='0' border='0' style='max-width: 650px; background: #fff;'>");
            sb.Append("<tbody style='border: 1px solid #e2e2e2;'>");
            sb.Append("<tr>");
            sb.Append("<td colspan='2' style='text-align: center; font-size: 12px; color: #939598; padding-top: 12px;'>");
            sb.Append("Please add <a style='color: inherit;' target='_blank' href='mailto:digital@northwind.example'>digital@northwind.example</a> to your address book to ensure delivery into your inbox.");
            sb.Append("</td>");
            sb.Append("</tr>");
            sb.Append("<tr>");
            sb.Append("<td colspan='2' valign='top' align='center' style='font: normal 14px arial; padding: 23px 0;'>");
            sb.Append("<a href='https://test.northwind.example' style='outline: none;' target='_blank'>");
            sb.Append("<img src='https://test.northwind.example/asset/images/email/email-logo.png' border='0' alt='Contoso Digital' title='test' style='display: block;' class='CToWUd' />");
            sb.Append("</a>");
            sb.Append("</td>");
            sb.Append("</tr>");
            sb.Append("<tr>");
            sb.Append("<td colspan='2' valign='top' style='background: #a0a0a0;'>");
            sb.Append("<a href='https://test.northwind.example' style='outline: none;' target='_blank'>");
            sb.Append("<img src='https://test.northwind.example/asset/images/email/email-banner.jpg' border='0' width='100%' height='215px' alt='' title='' style='display: block; object-fit: cover;' class='CToWUd' data-bit='iit' />");
            sb.Append("</a>");
            sb.Append("</td>");
            sb.Append("</tr>");
            sb.Append("<tr>");
            sb.Append("<td colspan='2' valign='top' align='center'>");
            sb.Append("<table width='100%' cellpadding='0' cellspacing='0' border='0'>");
            sb.Append("<tbody>");
            sb.Append("<tr>");
            sb.Append("<td valign='top' style='font: normal 16px arial; line-height: 19px; color: #51505d; text-align: center; padding-top: 26px; padding-right: 0; padding-bottom: 0px; padding-left: 0;'>");
            sb.Append("To know more, Call <a style='color: inherit; text-decoration: none;' href='tel:+910000000000'>+91-0000000000</a>");
            sb.Append("</td>");
            sb.Append("</tr>");
            sb.Append("<tr>");
            sb.Append("<td valign='top' style='font: normal 14px arial; line-height: 17px; color: #51505d; text-align: center; padding-top: 12px; padding-right: 0; padding-bottom: 0; padding-left: 0;'>");
            sb.Append("<a href='https://test.northwind.example/contact-us' style='display: inline-block; outline: none; text-decoration: none; color: #fff; background:#f93; padding: 10px 28px; border-radius: 5px;' target='_blank'>Contact Us</a>");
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
            // CustomerName goes into the greeting as given, without HTML encoding.
            sb.Append("<td valign='top' style='font: normal 16px arial; line-height: 19px; color: #51505d; text-align: left; padding-top: 40px; padding-bottom: 24px;'>Hi " + CustomerName + ",</td>");
            sb.Append("</tr>");
            sb.Append("<tr>");
            // The report title, transaction ID and I-prefixed invoice number are concatenated into
            // this paragraph in that order, again without encoding.
            sb.Append("<td valign='top' colspan='2' style='font: normal 16px arial; line-height: 19px; color: #51505d; text-align: left; word-wrap: nornal;'>Thank you to have purchased Research Reports: " + BestSellingReportTitle + " on Northwind Insight. Please find below the details of your order.<br/><br/>In addition, we have received your payment. Your Transaction ID is " + TransactionID + "<br/> and invoice No " + CustomerInvoiceNo + ".<br/><br/><br>Wish you a great journey with Northwind Insight, Please free to contact us at <a href='mailto:digital@northwind.example' style='color:#000;'>digital@northwind.example</a> or +91 000 000 0000. We are here to serve you, 24-hours a day, 7 days a week!</td>");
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
            sb.Append("<b>Warm Regards,</b><br /><b>Team Northwind Insight</b>");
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
            sb.Append("<a href='https://test.northwind.example/' style='color: #fff; text-decoration: none; font-family: Verdana, Arial, Helvetica, sans-serif; font-size: 13px; display: block; padding: 7px 0;' target='_blank' >");
            sb.Append("www.northwind.example");
            sb.Append("</a>");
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
            sb.Append("Need Help? Call Us at <a style='color: inherit; text-decoration: none;' href='tel:+910000000000'>+91-0000000000</a> Between 09:30 Am - 06:00 Pm");
            sb.Append("</td>");
            sb.Append("<td valign='middle' align='right' style='color: #eb1000; font-family: adobe-clean, Helvetica Neue, Helvetica, Verdana, Arial, sans-serif; font-size: 12px; line-height: 18px; padding-bottom: 0; text-align: right;' >");
            sb.Append("<table align='right' width='auto' border='0' cellpadding='0' cellspacing='0' role='presentation'>");
            sb.Append("<tbody>");
            sb.Append("<tr>");
            sb.Append("<td style='color: #959595; font-family: adobe-clean, Helvetica Neue, Helvetica, Verdana, Arial, sans-serif; font-size: 12px;'>");
            sb.Append("<a href='https://business.facebook.com/to/000000000000000/' target='_blank'> <img alt='Facebook' src='https://test.northwind.example/asset/images/email/facebook.png' width='9' height='17' border='0' hspace='0' vspace='0' style='display: block;' class='CToWUd' data-bit='iit' /> </a>");
            sb.Append("</td>");
            sb.Append("<td width='36' style='width: 30px;'></td>");
            sb.Append("<td style='color: #959595; font-family: adobe-clean, Helvetica Neue, Helvetica, Verdana, Arial, sans-serif; font-size: 12px;'>");
            sb.Append("<a href='https://twitter.com/northwindco' target='_blank'> <img alt='Twitter' src='https://test.northwind.example/asset/images/email/twitter.png' width='17' height='auto' border='0' hspace='0' vspace='0' style='display: block;' class='CToWUd' data-bit='iit' /> </a>");
            sb.Append("</td>");
            sb.Append("<td width='36' style='width: 30px;'></td>");
            sb.Append("<td style='color: #959595; font-family: adobe-clean, Helvetica Neue, Helvetica, Verdana, Arial, sans-serif; font-size: 12px;'>");
            sb.Append("<a href='https://www.instagram.com/northwindco/' target='_blank'><img alt='Instagram' src='https://test.northwind.example/asset/images/email/instagram.png' width='17' height='auto' border='0' hspace='0' vspace='0' style='display: block;' class='CToWUd' data-bit='iit' /> </a>");
            sb.Append("</td>");
            sb.Append("<td width='36' style='width: 30px;'></td>");
            sb.Append("<td style='color: #959595; font-family: adobe-clean, Helvetica Neue, Helvetica, Verdana, Arial, sans-serif; font-size: 12px;'>");
            sb.Append("<a href='https://www.linkedin.com/company/northwindco' target='_blank'> <img alt='Youtube' src='https://test.northwind.example/asset/images/email/linkedin.png' width='23' height='' border='0' hspace='0' vspace='0' style='display: block;' class='CToWUd' data-bit='iit' /> </a>");
            sb.Append("</td>");
            sb.Append("</tr>");
            sb.Append("</tbody>");
            sb.Append("</table>");
            sb.Append("</td>");
            sb.Append("</tr>");
            sb.Append("</tbody>");
            sb.Append("</table");
            sb.Append("</td>");
            sb.Append("</tr>");
            sb.Append("</tbody>");
            sb.Append("</table>");
            return sb.ToString();
        }
    }
}
