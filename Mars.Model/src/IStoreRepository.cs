/*
 * Store repository contract, adding a FindBy lookup that takes a short id.
 */
using Mars.Infrastructure;

namespace Mars.Model
{
    public interface IStoreRepository : IRepository<Store, int>, IReadOnlyRepository<Store, int>
    {
        Store FindBy(short id);
    }
}
