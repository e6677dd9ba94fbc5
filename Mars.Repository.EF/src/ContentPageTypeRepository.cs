/*
 * Repository for content page types keyed by ContentType_Id; queries run on a new object set from
 * the shared data context, and FindBy returns null on an unknown id.
 */
#region

using System.Linq;
using Mars.Model;

#endregion

namespace Mars.Repository.EF
{
    public class ContentPageTypeRepository : Repository<ContentPageType, int>, IContentPageTypeRepository
    {
        public ContentPageTypeRepository(EFUnitOfWork uow) : base(uow) { }

        public override ContentPageType FindBy(int Id)
        {
            return GetObjectSet().FirstOrDefault(it => it.ContentType_Id == Id);
        }

        public override string GetEntitySetName()
        {
            return "ContentPageType";
        }

        public override IQueryable<ContentPageType> GetObjectSet()
        {
            return DataContextFactory.Get30BookModelDataContext().CreateObjectSet<ContentPageType>();
        }
    }
}
