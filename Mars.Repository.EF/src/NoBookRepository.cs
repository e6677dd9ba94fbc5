/*
 * Looks up NoBook rows, whose lookups all key on an item id rather than a separate id of their
 * own. Each method returns the first match or null.
 */
using System.Linq;

using Mars.Infrastructure;
using Mars.Model;

namespace Mars.Repository.EF
{
    public class NoBookRepository : Repository<NoBook, int>, INoBookRepository
    {
        public NoBookRepository(EFUnitOfWork uow) : base(uow) { }

        public override string GetEntitySetName()
        {
            return "NoBook";
        }

        public override System.Linq.IQueryable<NoBook> GetObjectSet()
        {
            return DataContextFactory.Get30BookModelDataContext().CreateObjectSet<NoBook>();
        }

        public override NoBook FindBy(int Id)
        {
            return GetObjectSet().FirstOrDefault(it => it.Item_Id == Id);
        }

        public NoBook GetNoBookDetails(int itemId)
        {
            // Matches through the Item navigation property's Item_Id rather than the NoBook row's
            // own Item_Id column.
            return GetObjectSet().Where(b => b.Item.Item_Id == itemId).FirstOrDefault();
        }

        /// <summary>
        /// Gives the same result as FindBy, since both compare the row's Item_Id with the argument.
        /// </summary>
        public NoBook FindByItem(int itemId)
        {
            return GetObjectSet().FirstOrDefault(it => it.Item_Id == itemId);
        }
    }
}
