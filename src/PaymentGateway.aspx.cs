using System;
using System.Collections;
using System.Configuration;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using System.Web.UI.WebControls;

namespace CyleVio
{
    /// <summary>
    /// /pay-now: takes the gateway fields Payment left in Session["rechold"], adds the merchant key and the
    /// SHA-512 request hash (key|txnid|amount|productinfo|firstname|email|udf1..udf5||||||salt), and posts the
    /// form to the gateway. Key, salt and URL are the appSettings PayUKey, PayUSalt and PayUURL.
    /// </summary>
    public partial class PaymentGateway : System.Web.UI.Page
    {
        protected Literal ltrForm;

        protected void Page_Load(object sender, EventArgs e)
        {
            Hashtable fields = Session["rechold"] as Hashtable;
            if (fields == null)
            {
                Response.Redirect("/best-selling-report", false);
                return;
            }
            string key = ConfigurationManager.AppSettings["PayUKey"], salt = ConfigurationManager.AppSettings["PayUSalt"];
            fields["key"] = key;
            string text = key;
            foreach (string name in new[] { "txnid", "amount", "productinfo", "firstname", "email", "udf1", "udf2", "udf3", "udf4", "udf5" })
                text += "|" + Convert.ToString(fields[name]);
            text += "||||||" + salt;
            fields["hash"] = Sha512(text);

            StringBuilder form = new StringBuilder("<form id='payuForm' method='post' action='" + HttpUtility.HtmlAttributeEncode(ConfigurationManager.AppSettings["PayUURL"]) + "'>");
            foreach (DictionaryEntry field in fields)
                form.Append("<input type='hidden' name='" + HttpUtility.HtmlAttributeEncode(field.Key.ToString()) + "' value='" + HttpUtility.HtmlAttributeEncode(Convert.ToString(field.Value)) + "' />");
            form.Append("<input type='submit' name='btnPay' value='Continue to payment' /></form>");
            form.Append("<script type='text/javascript'>document.getElementById('payuForm').submit();</script>");
            ltrForm.Text = form.ToString();
        }

        /// <summary>
        /// Whether the answer the gateway posted back (to surl, furl or curl) is its own, for this order and customer:
        /// its hash sha512(salt|status||||||udf5|udf4|udf3|udf2|udf1|email|firstname|productinfo|amount|txnid|key)
        /// matches, txnid is the order number and udf1 the customer ID that Payment sent.
        /// </summary>
        public static bool AnswerFor(HttpRequest request, string orderNo, string customerId)
        {
            string key = ConfigurationManager.AppSettings["PayUKey"], salt = ConfigurationManager.AppSettings["PayUSalt"];
            string text = salt + "|" + request.Form["status"] + "||||||";
            foreach (string name in new[] { "udf5", "udf4", "udf3", "udf2", "udf1", "email", "firstname", "productinfo", "amount", "txnid" })
                text += Convert.ToString(request.Form[name]) + "|";
            text += key;
            return string.Equals(Sha512(text), request.Form["hash"], StringComparison.OrdinalIgnoreCase)
                && request.Form["txnid"] == orderNo && request.Form["udf1"] == customerId;
        }

        /// <summary>The SHA-512 of the text's UTF-8 bytes, in lower-case hex, as the gateway's hashes are written.</summary>
        static string Sha512(string text)
        {
            StringBuilder hash = new StringBuilder();
            using (SHA512 sha = SHA512.Create())
                foreach (byte b in sha.ComputeHash(Encoding.UTF8.GetBytes(text)))
                    hash.Append(b.ToString("x2"));
            return hash.ToString();
        }
    }
}
