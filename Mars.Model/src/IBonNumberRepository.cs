/*
 * Combines the generic repository and read-only repository contracts for BonNumber entities.
 */
using Mars.Infrastructure;

namespace Mars.Model
{
    public interface IBonNumberRepository : IRepository<BonNumber, int>, IReadOnlyRepository<BonNumber, int>
    {
    }
}
