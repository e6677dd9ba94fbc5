using System;
using System.Configuration;
using System.Net.Configuration;
using System.Net.Mail;
using System.Text;

namespace Mars.Infrastructure.Email
{
    /// <summary>
    /// Sends mail with System.Net.Mail as the system.net/mailSettings/smtp section says, to its from address when no
    /// recipient is given. The delivery method and pickup folder are set here, as Mono's SmtpClient does not read them.
    /// </summary>
    public class EmailService : IEmailService, IMessageSender
    {
        public OperationResult SendMessage(string to, string subject, string body)
        {
            var result = new OperationResult();
            try
            {
                SendMessage(new EmailInfo { To = to, Subject = subject, Body = body });
            }
            catch (Exception)
            {
                result.AddError(new Error { Description = "ارسال ایمیل با خطا مواجه شد" });
            }
            return result;
        }

        public void SendMessage(EmailInfo emailInfo)
        {
            var smtp = (SmtpSection)ConfigurationManager.GetSection("system.net/mailSettings/smtp");
            using (var message = new MailMessage(smtp.From, emailInfo.To ?? smtp.From, emailInfo.Subject, emailInfo.Body) { SubjectEncoding = Encoding.UTF8, BodyEncoding = Encoding.UTF8 })
            using (var client = new SmtpClient(smtp.Network.Host, smtp.Network.Port) { DeliveryMethod = smtp.DeliveryMethod, PickupDirectoryLocation = smtp.SpecifiedPickupDirectory.PickupDirectoryLocation })
                client.Send(message);
        }
    }
}
