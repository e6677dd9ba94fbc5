/*
 * Repository for content pages keyed by Content_Id; each call builds a new object set from the
 * shared data context, and FindBy returns null when no page has the id.
 */
#region

using System.Linq;
using Mars.Model;

#endregion

namespace Mars.Repository.EF
{
    public class ContentPageRepository : Repository<ContentPage, int>, IContentPageRepository
    {
        public ContentPageRepository(EFUnitOfWork uow) : base(uow) { }

        public override ContentPage FindBy(int Id)
        {
            return GetObjectSet().FirstOrDefault(it => it.Content_Id == Id);
        }

        public override string GetEntitySetName()
        {
            return "ContentPage";
        }

        public override IQueryable<ContentPage> GetObjectSet()
        {
            return DataContextFactory.Get30BookModelDataContext().CreateObjectSet<ContentPage>();
        }
    }
}
