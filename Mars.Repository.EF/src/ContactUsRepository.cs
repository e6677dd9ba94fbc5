/*
 * Repository for Contact records, matched on their Id property against a new object set from the
 * shared data context; FindBy returns null when nothing matches.
 */
#region

using System.Linq;
using Mars.Model;

#endregion

namespace Mars.Repository.EF
{
    public class ContactUsRepository : Repository<Contact, int>, IContactUsRepository
    {
        public ContactUsRepository(EFUnitOfWork uow) : base(uow) { }

        public override Contact FindBy(int Id)
        {
            return GetObjectSet().FirstOrDefault(it => it.Id == Id);
        }

        public override string GetEntitySetName()
        {
            return "Contact";
        }

        public override IQueryable<Contact> GetObjectSet()
        {
            return DataContextFactory.Get30BookModelDataContext().CreateObjectSet<Contact>();
        }
    }
}
