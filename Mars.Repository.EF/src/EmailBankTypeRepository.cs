/*
 * Repository for email bank types keyed by Type_Id; FindBy runs on a new object set from the
 * shared data context and returns null when no type matches.
 */
#region

using System.Linq;
using Mars.Model;

#endregion

namespace Mars.Repository.EF
{
    public class EmailBankTypeRepository : Repository<EmailBankType, int>, IEmailBankTypeRepository
    {
        public EmailBankTypeRepository(EFUnitOfWork uow) : base(uow) { }

        public override EmailBankType FindBy(int Id)
        {
            return GetObjectSet().FirstOrDefault(it => it.Type_Id == Id);
        }

        public override string GetEntitySetName()
        {
            return "EmailBankType";
        }

        public override IQueryable<EmailBankType> GetObjectSet()
        {
            return DataContextFactory.Get30BookModelDataContext().CreateObjectSet<EmailBankType>();
        }
    }
}
