/*
 * Contract for delivering one EmailInfo message, with no result returned.
 */
using System.Net.Mail;


namespace Mars.Infrastructure.Email
{
    public interface IMessageSender
    {
         void SendMessage(EmailInfo emailInfo);
    }
}
