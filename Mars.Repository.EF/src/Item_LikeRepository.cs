/*
 * Reads and checks like records; each query builds a fresh Item_Like object set from the context
 * DataContextFactory returns. FindBy matches on Like_Id and yields null when nothing matches.
 */
using System.Linq;

using Mars.Infrastructure;
using Mars.Model;

namespace Mars.Repository.EF
{
    public class Item_LikeRepository : Repository<Item_Like, int>, IItem_LikeRepository
    {
        public Item_LikeRepository(EFUnitOfWork uow) : base(uow) { }

        public override string GetEntitySetName()
        {
            return "Item_Like";
        }

        public override System.Linq.IQueryable<Item_Like> GetObjectSet()
        {
            return DataContextFactory.Get30BookModelDataContext().CreateObjectSet<Item_Like>();
        }

        public override Item_Like FindBy(int Id)
        {
            return GetObjectSet().FirstOrDefault(it => it.Like_Id == Id);
        }

        /// <summary>
        /// True when any like row already exists for the same item id and the same member id.
        /// item.Member must be set, because its Member_Id is read to build the query.
        /// </summary>
        public bool HasItem_LikeByItem(Item_Like item)
        {
            return GetObjectSet().Any(it => it.Item.Item_Id == item.Item_Id && it.Member.Member_Id == item.Member.Member_Id);
        }
    }
}
