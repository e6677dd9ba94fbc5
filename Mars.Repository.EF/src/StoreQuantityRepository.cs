/*
 * Repository for StoreQuantity rows that reads the stock quantity for an item and edition,
 * optionally limited to one store.
 */
using System.Linq;
using Mars.Model;
using Mars.Infrastructure;
namespace Mars.Repository.EF
{
    public class StoreQuantityRepository : Repository<StoreQuantity, int>, IStoreQuantityRepository
    {
        public StoreQuantityRepository(EFUnitOfWork uow)
            : base(uow)
        {
        }

        public override StoreQuantity FindBy(int Id)
        {
            return GetObjectSet().FirstOrDefault(it => it.StoreQuantity_Id == Id);
        }

        public override string GetEntitySetName()
        {
            return "StoreQuantity";
        }

        public override IQueryable<StoreQuantity> GetObjectSet()
        {
            return DataContextFactory.Get30BookModelDataContext().CreateObjectSet<StoreQuantity>();
        }

        public int GetStoreQuantity(int itemId, int editionId)
        {
            // Expects a matching row to exist. With none, FirstOrDefault gives null and reading
            // Quantity throws NullReferenceException. With several, any one may be used, since the
            // query has no ordering.
            return GetObjectSet().FirstOrDefault(it => it.Item.Item_Id == itemId && it.Edition.Edition_Id == editionId).Quantity;
        }

        public int GetStoreQuantity(int itemId, int editionId,int storeId)
        {
            // Rows with no Store match any storeId, alongside rows for that specific store.
            return GetObjectSet().FirstOrDefault(it => it.Item.Item_Id == itemId && it.Edition.Edition_Id == editionId && (it.Store ==null ||it.Store.Store_Id ==storeId) ).Quantity;
        }
    }
}
