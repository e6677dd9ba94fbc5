/*
 * Combines the generic repository and read-only repository contracts for Item_Station entities.
 */
using Mars.Infrastructure;

namespace Mars.Model
{
    public interface IItem_StationRepository : IRepository<Item_Station, int>, IReadOnlyRepository<Item_Station, int>
    {
    }
}
