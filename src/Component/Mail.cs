/*
 * Builds one HTML message from the properties and hands it to SmtpClient. SendMail and
 * SendMailInvoice differ only in whether a file is attached. Delivery settings come from the
 * system.net mailSettings section. A relative pickup folder is resolved against the application's
 * physical path and created before sending.
 */
using System;
using System.Configuration;
using System.IO;
using System.Net.Configuration;
using System.Net.Mail;
using System.Web.Hosting;

namespace Component
{
    /// <summary>
    /// Sends the site's HTML mails through System.Net.Mail with web.config's settings (here a pickup
    /// folder). A mail without MailTo goes to the admin address, appSettings "AdminMailID".
    /// </summary>
    public class Mail
    {
        public string MailTo { get; set; }
        public string MailCc { get; set; }
        public string Title { get; set; }
        public string Subject { get; set; }
        public string Body { get; set; }

        public void SendMail()
        {
            Send(null);
        }

        public void SendMailInvoice(string attachmentPath)
        {
            Send(attachmentPath);
        }

        void Send(string attachmentPath)
        {
            // Both are disposed when the block ends, and disposing the message also releases the
            // attachment's file.
            using (MailMessage message = new MailMessage())
            using (SmtpClient client = new SmtpClient())
            {
                // Keeps a sender the new message already carries; otherwise a fixed fallback
                // address is used. Title becomes the display name.
                message.From = new MailAddress(message.From == null ? "noreply@localhost" : message.From.Address, Title);
                // An empty or null MailTo sends the mail to the AdminMailID setting.
                message.To.Add(string.IsNullOrEmpty(MailTo) ? ConfigurationManager.AppSettings["AdminMailID"] : MailTo);
                if (!string.IsNullOrEmpty(MailCc)) message.CC.Add(MailCc);
                message.Subject = Subject;
                message.Body = Body;
                message.IsBodyHtml = true;
                if (attachmentPath != null) message.Attachments.Add(new Attachment(attachmentPath));
                // Mono's SmtpClient does not take the delivery method from the config: set it from there.
                SmtpSection smtp = (SmtpSection)ConfigurationManager.GetSection("system.net/mailSettings/smtp");
                if (smtp != null && smtp.DeliveryMethod == SmtpDeliveryMethod.SpecifiedPickupDirectory)
                {
                    client.DeliveryMethod = smtp.DeliveryMethod;
                    client.PickupDirectoryLocation = smtp.SpecifiedPickupDirectory.PickupDirectoryLocation;
                }
                // A relative setting such as "mail" becomes that folder under the application
                // root.
                if (client.DeliveryMethod == SmtpDeliveryMethod.SpecifiedPickupDirectory && !Path.IsPathRooted(client.PickupDirectoryLocation))
                    client.PickupDirectoryLocation = Path.Combine(HostingEnvironment.ApplicationPhysicalPath, client.PickupDirectoryLocation);
                // CreateDirectory does nothing when the folder already exists, so the folder is in
                // place before Send writes the file into it.
                if (client.PickupDirectoryLocation != null) Directory.CreateDirectory(client.PickupDirectoryLocation);
                client.Send(message);
            }
        }
    }
}
