namespace Mars.Infrastructure.Email
{
    public interface ISMSService
    {
        /// <summary>
        /// ارسال یک پیام کوتاه به تعدادی کاربر با شماره های موبایل معلوم
        /// </summary>
        OperationResult SendSMS(string subject,string[] to,string text);
    }
}
