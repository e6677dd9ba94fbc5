using System.Collections.Generic;
using Mars.Infrastructure;

namespace Mars.Model
{
    /// <summary>
    /// A kind of newsletter list that e-mail bank entries belong to.
    /// </summary>
    public class EmailBankType : BaseEntity<int>, IAggregateRoot
    {
        public int Type_Id { get; set; }

        public virtual IList<EmailBank> EmailBanks { get; set; }
    }
}
