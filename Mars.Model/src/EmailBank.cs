/*
 * One newsletter e-mail address, keyed by Email_Id and filed under an EmailBankType list.
 */
using Mars.Infrastructure;

namespace Mars.Model
{
    /// <summary>
    /// A newsletter address.
    /// </summary>
    public class EmailBank : BaseEntity<int>, IAggregateRoot
    {
        public int Email_Id { get; set; }

        public string Email { get; set; }

        public virtual EmailBankType EmailBankType { get; set; }
    }
}
