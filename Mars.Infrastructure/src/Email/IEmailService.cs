namespace Mars.Infrastructure.Email
{
    public interface IEmailService
    {
        /// <summary>
        /// ارسال ایمیل
        /// </summary>
        /// <param name="to"></param>
        /// <param name="subject"></param>
        /// <param name="body"></param>
        /// <returns></returns>
        OperationResult SendMessage(string to, string subject, string body);

    }
}
