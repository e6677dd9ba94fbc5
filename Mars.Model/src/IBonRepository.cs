/*
 * Combines the generic repository and read-only repository contracts for Bon entities.
 */
using Mars.Infrastructure;

namespace Mars.Model
{
    public interface IBonRepository : IRepository<Bon, int>, IReadOnlyRepository<Bon, int>
    {
    }
}
