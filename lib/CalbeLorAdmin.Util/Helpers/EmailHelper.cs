using System.Net;
using System.Net.Mail;

namespace CalbeLorAdmin.Util.Helpers
{
    public static class EmailHelper
    {
        /// <summary>
        /// Sends one message through the SMTP server given; the login is used where one is given. Failures reach the
        /// caller (SmtpException, FormatException for an address that is not valid).
        /// </summary>
        public static void SendEmail(string to, string from, string replyTo, string subject, string body, string smtpServer, int port,
            string userLogin, string userPassword, bool useSsl, bool isBodyHtml)
        {
            using (MailMessage message = new MailMessage(from, to, subject, body) { IsBodyHtml = isBodyHtml })
            using (SmtpClient client = new SmtpClient(smtpServer, port) { EnableSsl = useSsl })
            {
                if (!string.IsNullOrEmpty(replyTo))
                    message.ReplyToList.Add(replyTo);
                if (!string.IsNullOrEmpty(userLogin))
                    client.Credentials = new NetworkCredential(userLogin, userPassword);
                client.Send(message);
            }
        }
    }
}
