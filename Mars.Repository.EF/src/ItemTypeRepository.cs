using System.Linq;

using Mars.Infrastructure;
using Mars.Model;

namespace Mars.Repository.EF
{
    /// <summary>
    /// Repository for ItemType rows; lookups go through the shared velteTra data context, and
    /// "ItemType" is the entity set name used when new rows are added.
    /// </summary>
    public class ItemTypeRepository : Repository<ItemType, int>, IItemTypeRepository
    {
        public ItemTypeRepository(EFUnitOfWork uow) : base(uow) { }

        public override string GetEntitySetName()
        {
            return "ItemType";
        }

        public override System.Linq.IQueryable<ItemType> GetObjectSet()
        {
            return DataContextFactory.Get30BookModelDataContext().CreateObjectSet<ItemType>();
        }

        public override ItemType FindBy(int Id)
        {
            // Returns null when no row has this ItemType_Id.
            return GetObjectSet().FirstOrDefault(it => it.ItemType_Id == Id);
        }
    }
}
