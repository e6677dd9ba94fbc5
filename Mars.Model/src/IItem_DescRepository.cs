/*
 * Combines the generic repository and read-only repository contracts for Item_Desc entities.
 */
using Mars.Infrastructure;

namespace Mars.Model
{
    public interface IItem_DescRepository : IRepository<Item_Desc, int>, IReadOnlyRepository<Item_Desc, int>
    {
    }
}
