/*
 * Combines the generic repository and read-only repository contracts for Region entities.
 */
using Mars.Infrastructure;

namespace Mars.Model
{
    public interface IRegionRepository : IRepository<Region, int>, IReadOnlyRepository<Region, int>
    {
    }
}
