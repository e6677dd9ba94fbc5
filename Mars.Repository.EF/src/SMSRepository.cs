/*
 * Repository for SMS entities keyed by the int SMS_Id, built on the shared Repository base and the
 * context from DataContextFactory.
 */
using System.Linq;
using Mars.Model;
using Mars.Infrastructure;
namespace Mars.Repository.EF
{
    public class SMSRepository : Repository<SMS, int>, ISMSRepository
    {
        public SMSRepository(EFUnitOfWork uow)
            : base(uow)
        {
        }


        public override SMS FindBy(int Id)
        {
            // Returns null when no SMS has that id.
            return GetObjectSet().FirstOrDefault(it => it.SMS_Id == Id);
        }

        public override string GetEntitySetName()
        {
            return "SMS";
        }

        public override IQueryable<SMS> GetObjectSet()
        {
            // Creates a new ObjectSet from the factory's context on every call, so callers can
            // compose queries on it before they run.
            return DataContextFactory.Get30BookModelDataContext().CreateObjectSet<SMS>();
        }
    }
}
