/*
 * Combines the generic repository and read-only repository contracts for ItemType entities.
 */
using Mars.Infrastructure;

namespace Mars.Model
{
    public interface IItemTypeRepository : IRepository<ItemType, int>, IReadOnlyRepository<ItemType, int>
    {
    }
}
