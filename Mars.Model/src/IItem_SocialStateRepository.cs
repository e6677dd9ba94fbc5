/*
 * Combines the generic repository and read-only repository contracts for Item_SocialState
 * entities.
 */
using Mars.Infrastructure;

namespace Mars.Model
{
    public interface IItem_SocialStateRepository : IRepository<Item_SocialState, int>, IReadOnlyRepository<Item_SocialState, int>
    {
    }
}
