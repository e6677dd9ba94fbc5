/*
 * Declares storage for StoreQuantity records keyed by int, plus a quantity lookup by item and
 * edition id.
 */
using Mars.Infrastructure;

namespace Mars.Model
{
    public interface IStoreQuantityRepository : IRepository<StoreQuantity, int>, IReadOnlyRepository<StoreQuantity, int>
    {
        int GetStoreQuantity(int itemId, int editionId);
    }
}
