/*
 * Gives access to News rows through the generic Repository base. The set is made from the
 * DataContextFactory context, and FindBy returns the row with the given News_Id, or null.
 */
using System.Linq;

using Mars.Infrastructure;
using Mars.Model;

namespace Mars.Repository.EF
{
    public class NewsRepository : Repository<News, int>, INewsRepository
    {
        public NewsRepository(EFUnitOfWork uow) : base(uow) { }

        public override string GetEntitySetName()
        {
            return "News";
        }

        public override System.Linq.IQueryable<News> GetObjectSet()
        {
            return DataContextFactory.Get30BookModelDataContext().CreateObjectSet<News>();
        }

        public override News FindBy(int Id)
        {
            return GetObjectSet().FirstOrDefault(it => it.News_Id == Id);
        }
    }
}
