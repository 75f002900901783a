/*
 * Runs the checkout for a single research report whose ID, title and prices were put in session
 * before the page is reached. The first load and the two radio-button handlers pick the member or
 * non-member price from session, add 18% GST and show the figures; choosing the member option
 * locks the buyer fields. Pay Now recomputes the price on the server, saves an order and passes
 * gateway fields to the pay-now page through session. The confirmation-mail and PDF-invoice
 * helpers share the order number, which names the invoice file the mail attaches. Totals live in
 * three instance fields that each handler sets before reading.
 */
using Component;
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Utility;
using System.Text;
using System.Web.Security;
using System.Data.SqlClient;
using iTextSharp.text.pdf;
using iTextSharp.text.html.simpleparser;
using iTextSharp.text.html;
using iTextSharp.text;
using System.Net;

namespace CyleVio
{
    public partial class Payment : System.Web.UI.Page
    {
        /// <summary>
        /// Fills the form only on the first GET; on postbacks the controls keep their posted or
        /// view-state values and only the client-side Pay Now check is attached again. Order
        /// matters here: prefilling a signed-in customer checks the member radio, and the price
        /// block below reads that radio to choose which session price to show.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Without a report ID nothing can be priced, so the else branch sends the visitor
                // back to the listing. Response.Redirect with one argument ends the request, so
                // AddMetaTags below runs only when a report is present.
                if(Session["BestSellingReportID"]!=null)
                {
                 if(Session["CustomerID"]!=null)///Directly fill Information for memeber Customer
                   {
                        // Assumes sign-in stored name, company, phone and email together with
                        // CustomerID; if any of them is null, ToString throws. Disabling the
                        // non-member option keeps a signed-in buyer on member pricing for the
                        // first render.
                        txtPaymentName.Text = Session["CustomerName"].ToString();
                        txtPaymentCompanyName.Text = Session["CustomerCompany"].ToString();
                        txtPaymentPhone.Text= Session["CustomerPhone"].ToString();
                        txtPaymentEmail.Text = Session["CustomerEmailID"].ToString();
                        rdoBtnMemeber.Checked= true;
                        rdoBtnNonMemeber.Checked = false;
                        rdoBtnNonMemeber.Enabled = false;
                    
                    }
                   
                    // The title is required: a null title in session throws here before any price
                    // is shown.
                    ltrReportName.Text = Session["BestSellingReportTitle"].ToString();
                    ///Payable Amount 
                    if (rdoBtnNonMemeber.Checked == true)
                    {
                        // Prices are whole units: the session string is parsed to a long and GST
                        // is 18% of it, rounded by Convert.ToInt32 to the nearest integer with
                        // ties going to the even value. For a price of 2500 the tax is 450 and the
                        // total 2950, which fills both total literals.
                        hdnMemberNonMemeber.Value = "Non Memeber";
                        TotalPayablewithCoupon = Convert.ToInt64(Session["BestSellingReportPrice"].ToString());
                        TotalTaxAmount = Convert.ToInt32(TotalPayablewithCoupon * 0.18);
                        TotalPayableAmount = TotalPayablewithCoupon + TotalTaxAmount;
                        ltrMRP.Text = TotalPayablewithCoupon.ToString();
                        ltrGSTCharges.Text = TotalTaxAmount.ToString();
                        ltrTotalPrice.Text =ltrTotalPayable.Text= TotalPayableAmount.ToString();

                    }
                    else if(rdoBtnMemeber.Checked == true)
                    {
                        // Same calculation as the non-member branch but from the member price key;
                        // the hidden field records which price was shown and posts back with the
                        // form.
                        hdnMemberNonMemeber.Value = "Memeber";
                        TotalPayablewithCoupon = Convert.ToInt64(Session["BestSellingReportPriceForMember"].ToString());
                        TotalTaxAmount = Convert.ToInt32(TotalPayablewithCoupon * 0.18);
                        TotalPayableAmount = TotalPayablewithCoupon + TotalTaxAmount;
                        ltrMRP.Text = TotalPayablewithCoupon.ToString();
                        ltrGSTCharges.Text = TotalTaxAmount.ToString();
                        ltrTotalPrice.Text = ltrTotalPayable.Text = TotalPayableAmount.ToString();
                    }
                    else
                    {
                        // Reached when neither radio is checked: tax and total come from the
                        // non-member price key, the member radio is then checked, and the hidden
                        // field is left unset.
                        TotalPayablewithCoupon = Convert.ToInt64(Session["BestSellingReportPrice"].ToString());
                        TotalTaxAmount = Convert.ToInt32(TotalPayablewithCoupon * 0.18);
                        TotalPayableAmount = TotalPayablewithCoupon + TotalTaxAmount;
                        rdoBtnMemeber.Checked = true;
                        rdoBtnNonMemeber.Checked = false;
                        ltrMRP.Text = TotalPayablewithCoupon.ToString();
                        ltrGSTCharges.Text = TotalTaxAmount.ToString();
                        ltrTotalPrice.Text = ltrTotalPayable.Text = TotalPayableAmount.ToString();
                    }

                }

                else { Response.Redirect("/best-selling-report"); }
                ///Adding MeataTag
                AddMetaTags();
            }

            // Added on every request, postbacks included; the browser runs PageCheckPayNowMaster
            // first and cancels the submit when it returns false, so btnPayNow_Click then never
            // runs.
            btnPayNow.Attributes.Add("OnClick", "return PageCheckPayNowMaster();");
        }

        /// <summary>
        /// Fires on the postback that follows the member option becoming checked. It recomputes the
        /// totals from the member price, records the choice and locks the buyer fields, which keep
        /// whatever they already hold. For a visitor with no CustomerID it also sends a script that
        /// toggles CSS classes on overlay elements rather than redirecting.
        /// </summary>
        protected void rdoBtnMemeber_CheckedChanged(object sender, EventArgs e)
        {

            if (rdoBtnMemeber.Checked == true)
            {
                TotalPayablewithCoupon = Convert.ToInt64(Session["BestSellingReportPriceForMember"].ToString());
                TotalTaxAmount = Convert.ToInt32(TotalPayablewithCoupon * 0.18);
                TotalPayableAmount = TotalPayablewithCoupon + TotalTaxAmount;
                ltrMRP.Text = TotalPayablewithCoupon.ToString();
                ltrGSTCharges.Text = TotalTaxAmount.ToString();
                ltrTotalPrice.Text = ltrTotalPayable.Text = TotalPayableAmount.ToString();

                hdnMemberNonMemeber.Value = "Memeber";
                txtPaymentName.Enabled = false;
                txtPaymentCompanyName.Enabled = false;
                txtPaymentEmail.Enabled = false;
                txtPaymentPhone.Enabled = false;
                DDStateName.Enabled = false;
                txtGSTNumber.Enabled = false;
                ///Call powrup Check if Logigeded else open login Page
                if (Session["CustomerID"] == null)
                {
                    // ScriptManager registration reaches the browser during UpdatePanel partial
                    // postbacks as well as full ones; the type and the key addScript together let
                    // only one such block register per request.
                    ScriptManager.RegisterClientScriptBlock(this.Page, this.GetType(), "addScript", "$('.ovalaybacground').addClass('Actmovlay');$('.FxsdrWdthSwn').addClass('ActMvrSwnvr');$('.EmployeeRgidtration').removeClass('ActmvrRgt');", true);
                }
            }
        }
        /// <summary>
        /// Mirror of the member handler: recomputes totals from the non-member price key and
        /// re-enables the buyer fields so a guest can type details. Values prefilled from a member
        /// session are not cleared.
        /// </summary>
        protected void rdoBtnNonMemeber_CheckedChanged(object sender, EventArgs e)
        {

            if (rdoBtnNonMemeber.Checked == true)
            {
                TotalPayablewithCoupon = Convert.ToInt64(Session["BestSellingReportPrice"].ToString());
                TotalTaxAmount = Convert.ToInt32(TotalPayablewithCoupon * 0.18);
                TotalPayableAmount = TotalPayablewithCoupon + TotalTaxAmount;
                ltrMRP.Text = TotalPayablewithCoupon.ToString();
                ltrGSTCharges.Text = TotalTaxAmount.ToString();
                ltrTotalPrice.Text = ltrTotalPayable.Text = TotalPayableAmount.ToString();
                hdnMemberNonMemeber.Value = "Non Memeber";
                txtPaymentName.Enabled = true;
                txtPaymentCompanyName.Enabled = true;
                txtPaymentEmail.Enabled = true;
                txtPaymentPhone.Enabled = true;
                DDStateName.Enabled = true;
                txtGSTNumber.Enabled = true;
            }
        }

        /// <summary>
        /// Server-side checkout: the displayed literals are not read back; price, tax and total are
        /// recomputed from session so the saved order and the gateway amount come from the same
        /// figures. Steps must stay in this order because Recordholder reads TotalPayableAmount and
        /// the hidden field that are set here in the same request.
        /// </summary>
        protected void btnPayNow_Click(object sender, EventArgs e)
        {
            if (Session["BestSellingReportID"] != null)
            {
                int result = 0;
                string TOrderNoValue = "";

                CustomerOrder _CustomerOrder = new CustomerOrder();
                //To Generate Order No
                HttpContext.Current.Session["TOrderNo"] = _CustomerOrder.GetLatestOrderNo();
                // GetLatestOrderNo supplies the order number, kept in session under TOrderNo and
                // as text for the gateway; it must parse as an int, or the conversion below throws
                // FormatException or OverflowException.
                TOrderNoValue = HttpContext.Current.Session["TOrderNo"].ToString();

                _CustomerOrder.OrderNo = Convert.ToInt32(Session["TOrderNo"].ToString());
                _CustomerOrder.OrderDate = DateTime.Now;
                ///Member pricing applies only to a signed-in customer
                bool isMember = rdoBtnMemeber.Checked && HttpContext.Current.Session["CustomerID"] != null;
                // A guest who checked the member radio is priced and saved as a non-member with
                // CustomerID 0, and the hidden field is overwritten to match. Recordholder relies
                // on this: the Memeber value is set only when CustomerID exists, so its session
                // lookup there always finds a value.
                hdnMemberNonMemeber.Value = isMember ? "Memeber" : "Non Memeber";
                TotalPayablewithCoupon = Convert.ToInt64(Session[isMember ? "BestSellingReportPriceForMember" : "BestSellingReportPrice"].ToString());
                TotalTaxAmount = Convert.ToInt32(TotalPayablewithCoupon * 0.18);
                TotalPayableAmount = TotalPayablewithCoupon + TotalTaxAmount;
                ltrMRP.Text = TotalPayablewithCoupon.ToString();
                ltrGSTCharges.Text = TotalTaxAmount.ToString();
                ltrTotalPrice.Text = ltrTotalPayable.Text = TotalPayableAmount.ToString();
                if (isMember)
                {
                    _CustomerOrder.CustomerID = Convert.ToInt32(HttpContext.Current.Session["CustomerID"].ToString());
                }
                else { _CustomerOrder.CustomerID = 0; }
                _CustomerOrder.CustomerName = txtPaymentName.Text;
                _CustomerOrder.CustomerMobileNo = txtPaymentPhone.Text;
                _CustomerOrder.CustomerEmailID = txtPaymentEmail.Text;
                _CustomerOrder.CustomerCompanyName = txtPaymentCompanyName.Text;
                _CustomerOrder.CustomerAddress = textarea1.Value;
                _CustomerOrder.CustomerState = DDStateName.SelectedValue;
                _CustomerOrder.CustomerGSTNo = txtGSTNumber.Text;
                _CustomerOrder.BestSellingReportID = Convert.ToInt32(Session["BestSellingReportID"]);
                _CustomerOrder.BestSellingReportTitle = Session["BestSellingReportTitle"].ToString();
                // The order totals are ints while the working totals are longs; Convert.ToInt32
                // throws OverflowException for values above Int32.MaxValue rather than truncating
                // them.
                _CustomerOrder.OrderTotalMRP = Convert.ToInt32(TotalPayablewithCoupon);
                _CustomerOrder.OrderTotalGST = TotalTaxAmount;
                _CustomerOrder.OrderTotalPayable = Convert.ToInt32(TotalPayableAmount);
                _CustomerOrder.PaymentOption = "Online";
                
                // A positive result means the order row was saved; zero or less skips the gateway
                // handoff, and the page simply renders again with no message.
                result = _CustomerOrder.SaveNewOrderOfCustomer();


                    if (result > 0)
                { 
                        Recordholder("Normal", TOrderNoValue, txtPaymentName.Text, txtPaymentPhone.Text, txtPaymentEmail.Text);
                }
            }

            else { Response.Redirect("/best-selling-report"); }
        }
        /// <summary>
        /// Packs the gateway request into a Hashtable kept in session. It must run after
        /// btnPayNow_Click has set TotalPayableAmount and the hidden field in the same request,
        /// because those fields are not carried between requests. Hashtable.Add throws
        /// ArgumentException on a repeated key, so each key may appear only once.
        /// </summary>
        public void Recordholder(string OrderType, string OrderNo, string ShippingName, string ShippingMObile, string ShippingEmailID)
        {
            Hashtable ht = new Hashtable();
            ht.Add("txnid", OrderNo.Trim());
            ht.Add("amount", TotalPayableAmount.ToString());
            ht.Add("firstname", ShippingName.Trim());
            ht.Add("email", ShippingEmailID.Trim());
            ht.Add("phone", ShippingMObile.Trim());
            ht.Add("productinfo", "Payment for " + OrderType + " Order No " + OrderNo.Trim() + "");
            // bookingdetails joins the order number, the customer ID (0 for guests), the report ID
            // and the title with a fixed separator, replacing spaces in the last two with
            // underscores. Order 105, customer 7, report 12 and the title Steel Market give 105,
            // 7, 12 and Steel_Market joined by that separator, which is then URL-encoded into each
            // return URL.
            string books="";
            if(hdnMemberNonMemeber.Value=="Memeber")
            {
                books = OrderNo + "-daltavo-" + HttpContext.Current.Session["CustomerID"].ToString()+ "-daltavo-" + Session["BestSellingReportID"].ToString().Replace(" ", "_") + "-daltavo-" + Session["BestSellingReportTitle"].ToString().Replace(" ", "_");
            }
            else { books = OrderNo + "-daltavo-" + "0" + "-daltavo-" + Session["BestSellingReportID"].ToString().Replace(" ", "_") + "-daltavo-" + Session["BestSellingReportTitle"].ToString().Replace(" ", "_"); }
            // SiteURL from appSettings prefixes every return address; a missing setting yields
            // paths without a host, because concatenation treats null as empty.
            string site = System.Configuration.ConfigurationManager.AppSettings["SiteURL"];
         // The success, failure and cancel URLs carry the same encoded booking details and differ
         // only in the path and the msg text.
         ht.Add("surl", site + "/transaction-succesfull?bookingdetails=" + HttpUtility.UrlEncode(books));
         ht.Add("furl", site + "/transaction-failed?msg=Transaction failed&bookingdetails=" + HttpUtility.UrlEncode(books));
            ht.Add("lastname", "");
            ht.Add("curl", site + "/transaction-failed?msg=Transaction Cancelled&bookingdetails=" + HttpUtility.UrlEncode(books));
            ht.Add("address1","");
            ht.Add("address2","");
            ht.Add("city","");
            ht.Add("state","");
            ht.Add("country","");
            ht.Add("zipcode","");
            ht.Add("service_provider","payu_paisa");
            ht.Add("udf1", hdnMemberNonMemeber.Value == "Memeber" ? HttpContext.Current.Session["CustomerID"].ToString() : "0"); // the customer of bookingdetails, signed by the gateway's answer
            ht.Add("udf2", "");
            ht.Add("udf3", "");
            ht.Add("udf4", "");
            ht.Add("udf5", "");
            ht.Add("pg","");
           
            // Hands the Hashtable on only through the rechold session key; a second checkout in
            // the same session replaces it.
            Session["rechold"] = ht;
            // Passing false sends the redirect without ending the response, so no
            // ThreadAbortException is raised and the rest of this request's page lifecycle still
            // runs.
            Response.Redirect("/pay-now", false);

        }
        /// <summary>
        /// Emails the address typed in the form, with the confirmation body and the invoice PDF
        /// attached. GenerateInvoice must have written OrderNo.pdf first, because the attachment
        /// path is built the same way. Any exception sends the visitor to the thank-you page with a
        /// session message and the error text in the query string.
        /// </summary>
        private void SendMailToUser(string TransactionID, string OrderNo, string CustomerInvoiceNo)
        {
            Mail ObjMail = new Mail();
            try
            {
                ObjMail.MailTo = txtPaymentEmail.Text;
                ObjMail.MailCc = "digital@reports.example";
                ObjMail.Title = "DALTAVO India";
                ObjMail.Subject = "Research Reports Payment Confirmation";
                ObjMail.Body = GetBodyPaymentConfirmation(TransactionID, OrderNo, CustomerInvoiceNo);

                // Path is ApplicationPath plus the invoice folder and OrderNo.pdf, matching the
                // file GenerateInvoice writes.
                ObjMail.SendMailInvoice(Server.MapPath(HttpContext.Current.Request.ApplicationPath + "/DALTAVOImages/InvoicePDF/" + OrderNo + ".pdf"));
            }
            catch (Exception ex)
            {
                // Redirect here ends the request by throwing ThreadAbortException from inside this
                // catch; UrlEncode keeps the exception message from breaking the query string.
                Session["Frontmsg"] = "Thank you to have purchased Research Reports: " + Session["BestSellingReportTitle"].ToString() + " on DALTAVO India.";
                Response.Redirect("/thank-you?mailerror=" + HttpUtility.UrlEncode(ex.Message));
            }
        }
        /// <summary>
        /// Returns one complete HTML document as a string. The buyer name comes from the textbox at
        /// send time, the report title from session, and the transaction and invoice numbers from
        /// the caller; a null title in session throws at ToString.
        /// </summary>
        private string GetBodyPaymentConfirmation(string TransactionID, string OrderNo, string CustomerInvoiceNo)
        {
            StringBuilder sbBody = new StringBuilder();
            sbBody.Append("<!DOCTYPE html>");
            sbBody.Append("<html>");
            sbBody.Append("<head>");
            sbBody.Append("<meta http-equiv='Content-Type' content='text/html; charset=utf-8'>");
            sbBody.Append("<meta name='viewport' content='width=device-width, initial-scale=1.0' />");
            sbBody.Append("<title>reportstore </title>");
            sbBody.Append("</head>");

            sbBody.Append("<body style='background: #fff;;'>");
            sbBody.Append("<div style='border:1px solid #e8e8e8;width:700px;'>");

            sbBody.Append("<table style='background:#f9f9f9; border: 1px solid #e8e8e8;' border='0' width='700' cellspacing='0' cellpadding='0'>");
            sbBody.Append("<tbody>");


            sbBody.Append("<tr>");
            sbBody.Append("<td>");
            sbBody.Append("<table style='width: 100%;' border='0' width='100%' cellspacing='5' cellpadding='5'>");
            sbBody.Append("<tbody>");
            sbBody.Append("<tr>");
            sbBody.Append("<td style='text-align:center;padding-top:0px;' >");
            sbBody.Append("<img src='https://test.reports.example/asset/images/logo.png' alt='site logo' width='131px'>");
            sbBody.Append("</td>");
            sbBody.Append("</tr>");
            sbBody.Append("</tbody>");
            sbBody.Append("</table>");
            sbBody.Append("</td>");
            sbBody.Append("</tr>");


            sbBody.Append("<tr>");
            sbBody.Append("<td>");
            sbBody.Append("<table style='width: 100%;' border='0' width='100%' cellspacing='5' cellpadding='5'>");
            sbBody.Append("<tbody>");
            sbBody.Append("<tr>");
            sbBody.Append("<td style='padding:10px 15px;'>");
            sbBody.Append("<p style='color:#000;font-weight:bold; padding-botton:20px;font-family:Verdana, Arial, Helvetica, sans-serif;font-size:13px;'>Dear " + txtPaymentName.Text + ",</p>");
            sbBody.Append("<p style='color:#000;font-family:Verdana, Arial, Helvetica, sans-serif;font-size:13px;margin-bottom: 35px;'>Thank you to have purchased Research Reports: " + Session["BestSellingReportTitle"].ToString() + " on DALTAVO India. Please find below the details of your order.<br/><br/>In addition, we have received your payment. Your Transaction ID is " + TransactionID + "<br/> and invoice No " + CustomerInvoiceNo + ".<br/><br/><br>Wish you a great journey with DALTAVO india, Please free to contact us at <a href='mailto:digital@reports.example' style='color:#000;'>digital@reports.example</a> or +91 000 000 0000. We are here to serve you, 24-hours a day, 7 days a week!</p>");

             sbBody.Append("<p><strong><span style='font-size:13px;font-family:Verdana,Arial,Helvetica,sans-serif;color:black'>Warm Regards<br/>Team DALTAVO India</span></strong></p>");
            sbBody.Append("</td>");
            sbBody.Append("</tr>");
            sbBody.Append("</tbody>");
            sbBody.Append("</table>");
            sbBody.Append("</td>");
            sbBody.Append("</tr>");

            sbBody.Append("<tr>");
            sbBody.Append("<td>");
            sbBody.Append("<table style='width: 100%;' border='0' width='100%' cellspacing='0' cellpadding='0'>");
            sbBody.Append("<tbody>");
            sbBody.Append("<tr>");
            sbBody.Append("<td style='border-top: 1px solid #b0b0b0; padding: 15px 0;'>");
            sbBody.Append("<div align='center'>");
            sbBody.Append("<table style='border-spacing: 0px;' border='0' cellspacing='0' cellpadding='0'>");
            sbBody.Append("<tbody>");
            sbBody.Append("</tbody>");
            sbBody.Append("</table>");
            sbBody.Append("</div>");
            sbBody.Append("</td>");
            sbBody.Append("</tr>");
            sbBody.Append("<tr>");
            sbBody.Append("<td style='background:#414141; padding:0;'>");
            sbBody.Append("<p style='text-align: center;' align='center'><span style='font-size: 13px;font-family:Verdana, Arial, Helvetica, sans-serif; color: white;'>© Copyright © 2022 DALTAVO. All rights reserved.</span></p>");
            sbBody.Append("</td>");
            sbBody.Append("</tr>");
            sbBody.Append("</tbody>");
            sbBody.Append("</table>");
            sbBody.Append("</td>");
            sbBody.Append("</tr>");


            sbBody.Append("</tbody>");
            sbBody.Append("</table>");

            sbBody.Append("</div>");
            sbBody.Append("</body>");
            sbBody.Append("</html>");
            return sbBody.ToString();
        }
        /// <summary>
        /// Builds the invoice as an HTML table, fills the line item and totals from the order rows
        /// read back by order number, then renders it with iTextSharp to OrderNo.pdf in the invoice
        /// folder that SendMailToUser attaches. Errors while writing the PDF are logged and not
        /// rethrown; errors while reading the order happen before the try block and do reach the
        /// caller.
        /// </summary>
        private void GenerateInvoice(string TransactionID, string OrderNo, string CustomerInvoiceNo)
        {
            CustomerData ObjCustRequest = new CustomerData();
            CustomerOrder _CustomerOrder = new CustomerOrder();
            ManageException objExRequest = new ManageException();
            SqlDataReader dr;

            // Set from the order row read below; they stay 0 if SelectOrderDetailsByOrderNo
            // returns no rows, and the invoice then shows zero amounts.
            long TotalSubTotal = 0;
            long TotalDiscounted = 0;
            long TotalCouponDiscounted = 0;
            long TotalGST = 0;
            long TotalPayable = 0;

            StringBuilder sbBody = new StringBuilder();
            sbBody.Append("<table width='95%' cellspacing='0' cellpadding='0' border='0'>");
            sbBody.Append("<tr>");
            sbBody.Append("<td colspan='2' style='width:100%;'>");
            sbBody.Append("<table border='0' cellspacing='10' cellpadding='10' width='100%' align='center'>");
            sbBody.Append("<tr>");
            sbBody.Append("<td valign='middle' align='left' style='width:50%;'><img src='https://test.reports.example/asset/images/logo.png' width='131' ></td>");
            sbBody.Append("<td valign='middle' align='right' style='width:50%;font-size:7px;color:#666;'>Tax Invoice<br>(Original for Recipient)</td>");
            sbBody.Append("</tr>");
            sbBody.Append("</table>");
            sbBody.Append("</td>");
            sbBody.Append("</tr>");


            sbBody.Append("<tr>");
            sbBody.Append("<td colspan='2' style='width:50%;font-size: 8px;'>");
            sbBody.Append("<table border='0' cellspacing='0' cellpadding='10' width='100%' align='left'>");
            sbBody.Append("<tr>");
            sbBody.Append("<td width='50%'>"
                             + "<strong style='width: 100%; font-size:10px;'>Name: </strong>" + txtPaymentName.Text + "<br>Tel: " + txtPaymentPhone.Text + "<br>Email: " + txtPaymentEmail.Text + "" +
                             "<br><br><strong> Invoice Number : </strong>" + CustomerInvoiceNo + "" +
                             "<br><strong> Invoice Date</strong> : " + DateTime.Now.ToString("dddd, dd MMMM yyyy") + "" +
                             "<br><strong>Mode of Payment</strong>Online" +
                             "</td>");
            sbBody.Append("<td width='50%'>"
                             + "<strong style='width: 100%; font-size:10px;'>Address billing questions and correspondence to:</strong><br>1, Example Building,<br/>Sample Road, Sector 1, <br/>Sample City, Sample State<br/>000000" +
                             "<br><strong>GSTIN </strong> : XXXXXXXXXXXXXXXX" +
                             "<br><strong>Contact</strong> : <a href='tel:" + "+910000000000" + "'>+91-000-000-0000</a>, <br><strong>Email</strong> : <a href='mailto:" + "digital@reports.example" + "'>digital@reports.example</ a>" +
                             "</td>");
            sbBody.Append("</tr>");
            sbBody.Append("</table>");
            sbBody.Append("</td>");
            sbBody.Append("</tr>");


            sbBody.Append("<tr>");
            sbBody.Append("<td colspan='2' style='width:100%;'><br><br><br></td>");
            sbBody.Append("</tr>");

            sbBody.Append("<tr>");
            sbBody.Append("<td colspan='2' style='width:100%;font-size:8px;'>");
            sbBody.Append("<table border='1' cellspacing='0' cellpadding='10' width='100%' align='left'>");
            sbBody.Append("<tr style='background-color:#e7e7e7;font-size:9px;'>");
            sbBody.Append("<th colspan='1' align='center'><strong>S.No</strong></th>");
            sbBody.Append("<th colspan='1' align='left' colspan='3'><strong>Description</strong></th>");
            sbBody.Append("<th colspan='1' align='center'><strong>Unit price(INR)</strong></th>");
            sbBody.Append("<th colspan='1' align='center'><strong>Amount(INR)</strong></th>");
            sbBody.Append("</tr>");


            // OrderNo must parse as an int; only this property is set on the fresh CustomerOrder
            // before the lookup.
            _CustomerOrder.OrderNo = Convert.ToInt32(OrderNo);
            dr = _CustomerOrder.SelectOrderDetailsByOrderNo();
            // Each row adds a line whose serial is always 1 and overwrites the totals, so with
            // several rows the summary shows the last row's figures. The amount column is the MRP
            // with .00 appended as text.
            while (dr.Read())
            {
                sbBody.Append("<tr>");
                sbBody.Append("<td colspan='1' align='center'>1. </td>");
                sbBody.Append("<td colspan='1' align='left' colspan='3'>" + dr["BestSellingReportTitle"].ToString() + "</td>");
                sbBody.Append("<td colspan='1' align='center'>" + dr["OrderTotalMRP"].ToString() + "</td>");
                sbBody.Append("<td colspan='1' align='center'>" + dr["OrderTotalMRP"].ToString() + ".00</td>");
                sbBody.Append("</tr>");
                ///Calculation here
                TotalSubTotal = Convert.ToInt64(dr["OrderTotalMRP"]);
                TotalGST = Convert.ToInt64(dr["OrderTotalGST"]);
                // Discount and coupon are set to 0 here, so the two conditional rows below are
                // skipped for every order.
                TotalDiscounted = 0;
                TotalCouponDiscounted = 0;
                TotalPayable = Convert.ToInt64(dr["OrderTotalPayable"]);

            }
            dr.Close();
            sbBody.Append("</table>");
            sbBody.Append("</td>");
            sbBody.Append("</tr>");

            sbBody.Append("<tr>");
            sbBody.Append("<td  style='width:100%;font-size:8px;'>&nbsp;</td>");
            sbBody.Append("<td  style='width:100%;font-size:8px;'>");
            sbBody.Append("<table border='0' cellspacing='5' cellpadding='0' width='100%' align='left'>");
            sbBody.Append("<tr>");
            sbBody.Append("<td align='left' style='font-size:8px;'>&nbsp;</td>");
            sbBody.Append("<td align='left' style='font-size:8px;'>&nbsp;</td>");
            sbBody.Append("<td align='left' style='font-size:8px;'>Subtotal</td>");
            sbBody.Append("<td align='right' style='font-size:8px;'>₹ " + TotalSubTotal.ToString() + ".00 /-&nbsp;</td>");
            sbBody.Append("</tr>");

            if (TotalDiscounted > 0)
            {
                sbBody.Append("<tr>");
                sbBody.Append("<td align='left' style='font-size:8px;'>&nbsp;</td>");
                sbBody.Append("<td align='left' style='font-size:8px;'>&nbsp;</td>");
                sbBody.Append("<td align='left' style='font-size:8px;'>Discount</td>");
                sbBody.Append("<td align='right' style='font-size:8px;'>₹ " + TotalDiscounted.ToString() + ".00 /-&nbsp;</td>");
                sbBody.Append("</tr>");
            }
            if (TotalCouponDiscounted > 0)
            {
                sbBody.Append("<tr>");
                sbBody.Append("<td align='left' style='font-size:8px;'>&nbsp;</td>");
                sbBody.Append("<td align='left' style='font-size:8px;'>&nbsp;</td>");
                sbBody.Append("<td align='left' style='font-size:8px;'>Coupon Amount</td>");
                sbBody.Append("<td align='right' style='font-size:8px;'>₹ " + TotalCouponDiscounted.ToString() + ".00 /-&nbsp;</td>");
                sbBody.Append("</tr>");
            }
            sbBody.Append("<tr>");
            sbBody.Append("<td align='left' style='font-size:8px;'>&nbsp;</td>");
            sbBody.Append("<td align='left' style='font-size:8px;'>&nbsp;</td>");
            sbBody.Append("<td align='left' style='font-size:8px;'>GST 18%</td>");
            sbBody.Append("<td align='right' style='font-size:8px;'>₹ " + TotalGST.ToString() + ".00 /-&nbsp;</td>");
            sbBody.Append("</tr>");

            sbBody.Append("<tr>");
            sbBody.Append("<td align='left' style='font-size:8px;'>&nbsp;</td>");
            sbBody.Append("<td align='left' style='font-size:8px;'>&nbsp;</td>");
            sbBody.Append("<td align='left' style='font-size:8px;'>Payable Amount</td>");
            sbBody.Append("<td align='right' style='font-size:8px;'>₹ " + TotalPayable.ToString() + ".00 /-&nbsp;</td>");
            sbBody.Append("</tr>");



            sbBody.Append("</table>");
            sbBody.Append("</td>");
            sbBody.Append("</tr>");

            sbBody.Append("<tr>");
            sbBody.Append("<td align='left' valign='top' style='width:50%;font-size:8px;'>"
                        + "<strong>Order Status Details :</strong>"
                        + "<br>Transaction ID : " + TransactionID + "" +
                        "<br>Transaction Status  : Sccess" +
                        "<br>Order Status  : Confirmed" +
                        "</td>");
            sbBody.Append("<td align='right' valign='top' style='width:50%;font-size:8px;'>&nbsp;</td>");
            sbBody.Append("</tr>");

            sbBody.Append("<tr>");
            sbBody.Append("<td colspan='2' style='width:100%;'>&nbsp;</td>");
            sbBody.Append("</tr>");
            sbBody.Append("<tr>");
            sbBody.Append("<td align='center' style='font-size:8px;border:1px solid #000;' width='100%' colspan='2'><br><br><b>Note:</b> This is a computer generated invoice and does not require signature. </td>");
            sbBody.Append("</tr>");

            sbBody.Append("<tr>");
            sbBody.Append("<td colspan='2' style='width:100%;'><hr/></td>");
            sbBody.Append("</tr>");
            sbBody.Append("</table>");
            try
            {
                // Sets the protocols on the process-wide ServicePointManager, so they apply to
                // every later HTTPS request in the application, not only to this method.
                System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Ssl3 | SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

                string HTMLCODE = sbBody.ToString();
                // The builder is emptied once its text is copied; only HTMLCODE is used from here
                // on.
                sbBody.Clear();

                String fileName = OrderNo + ".pdf";

                string RelativePathIMAURL = HttpContext.Current.Request.ApplicationPath;
                string InvoicePdfPath = Server.MapPath(RelativePathIMAURL + "/DALTAVOImages/InvoicePDF/" + fileName);
                // FileMode.Create replaces an earlier invoice with the same order number; a
                // missing invoice folder throws here, and the catch logs it.
                FileStream fs = new FileStream(InvoicePdfPath, FileMode.Create);
                StringReader srTet = new StringReader(HTMLCODE);

                // A4 page with 10-point margins on every side.
                Document document = new Document(PageSize.A4, 10f, 10f, 10f, 10f);

                HTMLWorker htmlparser = new HTMLWorker(document);
                // The writer must be attached before Open so that everything added afterwards is
                // written to fs.
                PdfWriter.GetInstance(document, fs);
                document.Open();
                // MapPath(".") resolves against the page's own folder, not the application root
                // used for the invoice path. The footer image is scaled to 70% and placed at
                // absolute position 0,0, the bottom-left corner, before the HTML flows onto the
                // page from the top.
                string footerpdfPath = Server.MapPath(".") + "/asset/images/footerpdf.png";
                iTextSharp.text.Image image = iTextSharp.text.Image.GetInstance(footerpdfPath);
                image.ScalePercent(70f);
                image.SetAbsolutePosition(0, 0);
                document.Add(image);
                htmlparser.Parse(srTet);
                document.Close();
            }
            catch (Exception exReq)
            {
                // Logs through ManageException and returns normally, so a caller cannot tell from
                // this method whether the PDF was written.
                objExRequest.PublishError("Error in SendMailInvoice()", exReq);
            }


        }
        /// <summary>
        /// Sets the page title and the meta and link tags held by the master page. Each FindControl
        /// result is cast and used directly, so the master must contain every one of these IDs or a
        /// NullReferenceException follows. The canonical and URL tags take the full request URL,
        /// query string included.
        /// </summary>
        private void AddMetaTags()
        {
            this.Page.Title = "Payment | DALTAVO India";
            HtmlMeta MetakeyWords1 = (HtmlMeta)Master.FindControl("keywords1");
            MetakeyWords1.Content = "DALTAVO, economic, business, market research, insights, analysis, strategy assessments, market studies, global marketing, policy decisions, DALTAVO India";

            HtmlMeta Metadescription1 = (HtmlMeta)Master.FindControl("description1");
            Metadescription1.Content = "DALTAVO provides diverse and innovative subscription services  to top management audiences in India through multiple channels.";

            HtmlMeta MetaTitleOG = (HtmlMeta)Master.FindControl("titleOG");
            MetaTitleOG.Content = "Payment | DALTAVO India";

            HtmlMeta MetaDescriptionOG = (HtmlMeta)Master.FindControl("descriptionOG");
            MetaDescriptionOG.Content = "DALTAVO provides diverse and innovative subscription services  to top management audiences in India through multiple channels.";

            HtmlMeta MetaDescriptionTwitter = (HtmlMeta)Master.FindControl("descriptiontwitter");
            MetaDescriptionTwitter.Content = "DALTAVO provides diverse and innovative subscription services  to top management audiences in India through multiple channels.";

            HtmlMeta MetaTitleTwitter = (HtmlMeta)Master.FindControl("titleTwitter");
            MetaTitleTwitter.Content = "Payment | DALTAVO India";

            HtmlLink LinkCanonicalURL = (HtmlLink)Master.FindControl("urlCanonical1");
            LinkCanonicalURL.Href = Request.Url.AbsoluteUri;

            HtmlMeta MetauRL1 = (HtmlMeta)Master.FindControl("url1");
            MetauRL1.Content = Request.Url.AbsoluteUri;

            HtmlMeta MetauRLOG = (HtmlMeta)Master.FindControl("urlOG");
            MetauRLOG.Content = Request.Url.AbsoluteUri;
        }

        /// <summary>
        /// Per-request working totals: each request gets a new page instance, so these start at 0
        /// and every handler computes them before reading them. The tax is an int, so
        /// Convert.ToInt32 throws OverflowException when 18% of a price exceeds the int range.
        /// </summary>
        private int TotalTaxAmount = 0;
        /// <summary>
        /// Price before tax, read from one of the two session price keys.
        /// </summary>
        private long TotalPayablewithCoupon = 0;
        /// <summary>
        /// Price plus tax; Recordholder sends it as the gateway amount, formatted without decimals.
        /// </summary>
        private long TotalPayableAmount = 0;
    }
}
