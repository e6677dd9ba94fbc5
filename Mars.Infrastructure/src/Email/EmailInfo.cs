/*
 * One mail for SendMessage; a null To goes to the from address.
 */
namespace Mars.Infrastructure.Email
{
    public class EmailInfo
    {
        public string To { get; set; }

        public string Subject { get; set; }

        public string Body { get; set; }
    }
}
