/*
 * Repository for email bank entries, found by Email_Id or by exact address on a new object set
 * from the shared data context.
 */
#region

using System.Linq;
using Mars.Model;

#endregion

namespace Mars.Repository.EF
{
    public class EmailBankRepository : Repository<EmailBank, int>, IEmailBankRepository
    {
        public EmailBankRepository(EFUnitOfWork uow) : base(uow) { }

        public override EmailBank FindBy(int Id)
        {
            return GetObjectSet().FirstOrDefault(it => it.Email_Id == Id);
        }

        /// <summary>
        /// Matching follows the database's string comparison. If several rows share the address,
        /// which one comes back is not fixed, since no order is given.
        /// </summary>
        public EmailBank FindByEmail(string email)
        {
            return GetObjectSet().FirstOrDefault(it => it.Email == email);
        }

        public override string GetEntitySetName()
        {
            return "EmailBank";
        }

        public override IQueryable<EmailBank> GetObjectSet()
        {
            return DataContextFactory.Get30BookModelDataContext().CreateObjectSet<EmailBank>();
        }
    }
}
