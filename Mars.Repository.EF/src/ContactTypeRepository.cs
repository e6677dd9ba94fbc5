/*
 * Repository for contact types, found by ContactType_Id. It also runs the GetSiteData function
 * import on the shared data context and returns its rows.
 */
#region

using System.Collections.Generic;
using System.Linq;
using Mars.Model;

#endregion

namespace Mars.Repository.EF
{
    public class ContactTypeRepository : Repository<ContactTypeTbl, int>, IContactTypeRepository
    {
        public ContactTypeRepository(EFUnitOfWork uow) : base(uow) { }

        public override ContactTypeTbl FindBy(int Id)
        {
            return GetObjectSet().FirstOrDefault(it => it.ContactType_Id == Id);
        }

        public override string GetEntitySetName()
        {
            return "ContactTypeTbl";
        }

        public override IQueryable<ContactTypeTbl> GetObjectSet()
        {
            return DataContextFactory.Get30BookModelDataContext().CreateObjectSet<ContactTypeTbl>();
        }

        /// <summary>
        /// Calls GetSiteData with no parameters and maps each row to SiteData. ToList reads the
        /// result straight away, since an ObjectResult can be enumerated only once.
        /// </summary>
        public List<SiteData> getSiteData()
        {
            var result = DataContextFactory.Get30BookModelDataContext().ExecuteFunction<SiteData>("GetSiteData");
            return result.ToList();
        }
    }
}
